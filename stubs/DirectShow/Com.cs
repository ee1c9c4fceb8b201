// Stand-in for Windows COM as DirectShow uses it: ole32's CoCreateInstance, IUnknown reference counting
// (QueryInterface/Release), the HRESULT codes and the class ids of the DirectShow objects. COM and DirectShow
// exist only on Windows and are not rebuilt here; these types let the pointer-based code of BrariDex, EvsaZo
// and MivaVex run unchanged. An interface pointer is a small unmanaged block holding a GCHandle to the
// managed object behind it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// HRESULT の値（winerror.h / vfwmsgs.h のうち使うもの）
/// </summary>
public static class HResult
{
    public const int S_OK = 0;
    public const int S_FALSE = 1;
    public const int E_NOTIMPL = unchecked((int)0x80004001);
    public const int E_NOINTERFACE = unchecked((int)0x80004002);
    public const int E_ABORT = unchecked((int)0x80004004);
    public const int E_FAIL = unchecked((int)0x80004005);
    public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
    public const int E_INVALIDARG = unchecked((int)0x80070057);
    /// <summary>HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND)</summary>
    public const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);
    public const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
    public const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);
    public const int VFW_E_WRONG_STATE = unchecked((int)0x80040227);
    public const int VFW_E_UNSUPPORTED_STREAM = unchecked((int)0x80040265);
    public const int VFW_E_DVD_OPERATION_INHIBITED = unchecked((int)0x80040276);
    public const int VFW_E_DVD_INVALIDDOMAIN = unchecked((int)0x80040277);
    public const int VFW_E_DVD_NO_BUTTON = unchecked((int)0x80040278);
    public const int VFW_E_DVD_GRAPHNOTREADY = unchecked((int)0x80040279);
    public const int VFW_E_DVD_RENDERFAIL = unchecked((int)0x8004027A);
}

/// <summary>
/// クラスID（CLSID）と DMO の分類
/// </summary>
public static class CLSID
{
    public static readonly Guid FilterGraph = new Guid("e436ebb3-524f-11ce-9f53-0020af0ba770");
    public static readonly Guid VideoMixingRenderer9 = new Guid("51b4abf3-748f-4e3b-a276-c828330e926a");
    public static readonly Guid DvdGraphBuilder = new Guid("fcc152b7-f372-11d0-8e00-00c04fd7c08b");
    public static readonly Guid DMOWrapperFilter = new Guid("94297043-bd82-4dfd-b0de-8177739c6d20");
    /// <summary>音声波形の書き出しレンダラ（BrariDex.ZentalioWRendererDst）</summary>
    public static readonly Guid ZentalioWRendererDst = new Guid("bf7aa9bb-3329-4c09-aff5-4b4ca0499da8");
    /// <summary>GUID_DSFX_STANDARD_PARAMEQ（DirectSound のパラメトリックイコライザ DMO）</summary>
    public static readonly Guid DSFX_STANDARD_PARAMEQ = new Guid("120ced89-3bf4-4173-a132-3cb406cf3231");
    /// <summary>DMOCATEGORY_AUDIO_EFFECT</summary>
    public static readonly Guid DMOCATEGORY_AUDIO_EFFECT = new Guid("f3602b3f-0592-48df-a4cd-674721e7ebeb");
}

/// <summary>
/// ole32.dll の CoCreateInstance の代わり
/// </summary>
public static unsafe class Ole32
{
    /// <summary>クラスIDのオブジェクトを作り、求めるインターフェイスを返す</summary>
    public static int CoCreateInstance<T>(Guid clsid, out T* ppv) where T : unmanaged
    {
        ComObject obj;
        // Only the five class ids tested here can be created in this stub, and it reads nothing
        // from the registry. On Windows, CoCreateInstance looks the class up in the registry and
        // can create any class registered there, and it gives REGDB_E_CLASSNOTREG only when the
        // class is not found.
        if (clsid == CLSID.FilterGraph)
            obj = new FilterGraph();
        else if (clsid == CLSID.VideoMixingRenderer9)
            obj = new VideoMixingRenderer9();
        else if (clsid == CLSID.DvdGraphBuilder)
            obj = new DvdGraphBuilder();
        else if (clsid == CLSID.DMOWrapperFilter)
            obj = new DmoWrapperFilter();
        else if (clsid == CLSID.ZentalioWRendererDst)
            obj = new WaveRendererDstFilter();
        else
        {
            ppv = null;
            return HResult.REGDB_E_CLASSNOTREG;
        }
        return obj.QueryInterface(out ppv);
    }
}

/// <summary>
/// IUnknown の実体（参照カウントとインターフェイスポインタの管理）
/// </summary>
internal abstract unsafe class ComObject
{
    private readonly Dictionary<Type, IntPtr> interfaces = new Dictionary<Type, IntPtr>();
    private GCHandle self;
    private int refCount;

    /// <summary>そのインターフェイスを持つかどうか</summary>
    protected abstract bool Implements(Type interfaceType);

    /// <summary>最後の Release で呼ばれる</summary>
    protected virtual void FinalRelease() { }

    internal int QueryInterface<T>(out T* ppv) where T : unmanaged
    {
        lock (interfaces)
        {
            if (!Implements(typeof(T)))
            {
                ppv = null;
                return HResult.E_NOINTERFACE;
            }
            IntPtr block;
            if (!interfaces.TryGetValue(typeof(T), out block))
            {
                if (refCount == 0)
                    self = GCHandle.Alloc(this);
                // インターフェイスポインタの指す先は、オブジェクトへのハンドルひとつだけ
                block = Marshal.AllocHGlobal(sizeof(T));
                *(IntPtr*)block = GCHandle.ToIntPtr(self);
                interfaces.Add(typeof(T), block);
            }
            refCount++;
            ppv = (T*)block;
            return HResult.S_OK;
        }
    }

    internal uint Release()
    {
        lock (interfaces)
        {
            if (--refCount > 0)
                return (uint)refCount;
            foreach (var block in interfaces.Values)
                Marshal.FreeHGlobal(block);
            interfaces.Clear();
            self.Free();
        }
        FinalRelease();
        return 0;
    }

    /// <summary>インターフェイスポインタの中身からオブジェクトを得る</summary>
    internal static ComObject Of(IntPtr unknown)
    {
        return (ComObject)GCHandle.FromIntPtr(unknown).Target;
    }
}

/// <summary>
/// IBaseFilter（グラフに加えるフィルタ）
/// </summary>
public unsafe struct IBaseFilter
{
    private IntPtr unknown;

    internal BaseFilter Filter { get { return (BaseFilter)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
}

/// <summary>
/// フィルタの実体の基底（どのグラフに、どの名前で加えられたか）
/// </summary>
internal abstract class BaseFilter : ComObject
{
    internal FilterGraph Graph;
    internal string Name;
}
