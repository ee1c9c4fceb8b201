// Stand-in for the DirectShow Video Mixing Renderer 9 (CLSID_VideoMixingRenderer9: IVMRFilterConfig9,
// IVMRWindowlessControl9, IVMRMixerBitmap9). The VMR-9 is a Windows (Direct3D) renderer and is not rebuilt
// here. This stand-in keeps the rendering mode, checks the clipping window, video position and alpha bitmap
// it is given, and draws no video frames. The stand-in graph decodes no video, so the renderer's input stays
// unconnected and GetNativeVideoSize answers VFW_E_NOT_CONNECTED, as an unconnected VMR-9 does.
using System;

/// <summary>VMR9Mode</summary>
public enum VMR9Mode
{
    VMR9Mode_Windowed = 1,
    VMR9Mode_Windowless = 2,
    VMR9Mode_Renderless = 4,
}

/// <summary>VMR9AlphaBitmapFlags</summary>
[Flags]
public enum VMR9AlphaBitmapFlags
{
    VMR9AlphaBitmap_Disable = 0x1,
    VMR9AlphaBitmap_hDC = 0x2,
    VMR9AlphaBitmap_SrcColorKey = 0x8,
}

/// <summary>RECT</summary>
public struct RECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;

    public RECT(int left, int top, int right, int bottom)
    {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }
}

/// <summary>NORMALIZEDRECT（0～1 で表した矩形）</summary>
public struct NORMALIZEDRECT
{
    public float left;
    public float top;
    public float right;
    public float bottom;

    public NORMALIZEDRECT(float left, float top, float right, float bottom)
    {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }
}

/// <summary>VMR9AlphaBitmap（映像に重ねるビットマップ）</summary>
public struct VMR9AlphaBitmap
{
    public VMR9AlphaBitmapFlags dwFlags;
    public IntPtr hdc;
    /// <summary>
    /// The Windows VMR9AlphaBitmap has a Direct3D surface field (pDDS) right after hdc, and this
    /// stub has none, so the layouts differ, and a bitmap without the hDC flag is accepted here
    /// with no image source at all.
    /// </summary>
    public RECT rSrc;
    public NORMALIZEDRECT rDest;
    public float fAlpha;
    public int clrSrcKey;
}

/// <summary>IVMRFilterConfig9</summary>
public unsafe struct IVMRFilterConfig9
{
    private IntPtr unknown;
    private VideoMixingRenderer9 Renderer { get { return (VideoMixingRenderer9)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetRenderingMode(VMR9Mode mode) { return Renderer.SetRenderingMode(mode); }
}

/// <summary>IVMRWindowlessControl9</summary>
public unsafe struct IVMRWindowlessControl9
{
    private IntPtr unknown;
    private VideoMixingRenderer9 Renderer { get { return (VideoMixingRenderer9)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetVideoClippingWindow(IntPtr hwnd) { return Renderer.SetVideoClippingWindow(hwnd); }
    public int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight) { return Renderer.GetNativeVideoSize(out width, out height, out arWidth, out arHeight); }
    public int SetVideoPosition(RECT* pSource, RECT* pDestination) { return Renderer.SetVideoPosition(pSource, pDestination); }
}

/// <summary>IVMRMixerBitmap9</summary>
public unsafe struct IVMRMixerBitmap9
{
    private IntPtr unknown;
    private VideoMixingRenderer9 Renderer { get { return (VideoMixingRenderer9)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetAlphaBitmap(VMR9AlphaBitmap* pBitmap) { return Renderer.SetAlphaBitmap(pBitmap); }
}

/// <summary>
/// VMR-9 の実体
/// </summary>
internal sealed unsafe class VideoMixingRenderer9 : BaseFilter
{
    private VMR9Mode mode = VMR9Mode.VMR9Mode_Windowed;

    protected override bool Implements(Type t)
    {
        return t == typeof(IBaseFilter) || t == typeof(IVMRFilterConfig9) || t == typeof(IVMRWindowlessControl9) || t == typeof(IVMRMixerBitmap9);
    }

    internal int SetRenderingMode(VMR9Mode newMode)
    {
        if (newMode != VMR9Mode.VMR9Mode_Windowed && newMode != VMR9Mode.VMR9Mode_Windowless && newMode != VMR9Mode.VMR9Mode_Renderless)
            return HResult.E_INVALIDARG;
        mode = newMode;
        return HResult.S_OK;
    }

    internal int SetVideoClippingWindow(IntPtr hwnd)
    {
        if (mode != VMR9Mode.VMR9Mode_Windowless)
            return HResult.VFW_E_WRONG_STATE;
        if (hwnd == IntPtr.Zero)
            return HResult.E_INVALIDARG;
        return HResult.S_OK;
    }

    internal int GetNativeVideoSize(out int width, out int height, out int arWidth, out int arHeight)
    {
        // 映像を復号しないので、入力ピンはつながらない
        width = 0;
        height = 0;
        arWidth = 0;
        arHeight = 0;
        return HResult.VFW_E_NOT_CONNECTED;
    }

    internal int SetVideoPosition(RECT* pSource, RECT* pDestination)
    {
        if (mode != VMR9Mode.VMR9Mode_Windowless)
            return HResult.VFW_E_WRONG_STATE;
        if ((pSource != null && (pSource->right <= pSource->left || pSource->bottom <= pSource->top))
            || (pDestination != null && (pDestination->right < pDestination->left || pDestination->bottom < pDestination->top)))
            return HResult.E_INVALIDARG;
        // The rectangles are only checked and then dropped in this stub, while the Windows VMR-9
        // keeps them as the source and destination of the frames it draws.
        return HResult.S_OK;
    }

    internal int SetAlphaBitmap(VMR9AlphaBitmap* pBitmap)
    {
        if (pBitmap == null)
            return HResult.E_INVALIDARG;
        var b = *pBitmap;
        if ((b.dwFlags & VMR9AlphaBitmapFlags.VMR9AlphaBitmap_Disable) == 0
            && (((b.dwFlags & VMR9AlphaBitmapFlags.VMR9AlphaBitmap_hDC) != 0 && b.hdc == IntPtr.Zero)
                || b.fAlpha < 0 || b.fAlpha > 1 || b.rDest.right <= b.rDest.left || b.rDest.bottom <= b.rDest.top))
            return HResult.E_INVALIDARG;
        // The bitmap is only checked and then dropped in this stub, so nothing is blended, while
        // the Windows VMR-9 keeps it and mixes it over the video.
        return HResult.S_OK;
    }
}
