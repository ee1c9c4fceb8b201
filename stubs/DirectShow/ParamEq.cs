// Stand-in for the DirectShow DMO Wrapper Filter (CLSID_DMOWrapperFilter: IDMOWrapperFilter) holding
// DirectSound's parametric equalizer effect (GUID_DSFX_STANDARD_PARAMEQ: IDirectSoundFXParamEq). Both are
// Windows components and are not rebuilt here. The stand-in checks and keeps the equalizer's centre,
// bandwidth and gain; it processes no sound.
using System;

/// <summary>IDMOWrapperFilter</summary>
public unsafe struct IDMOWrapperFilter
{
    private IntPtr unknown;
    private DmoWrapperFilter Wrapper { get { return (DmoWrapperFilter)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int Init(Guid clsidDMO, Guid catDMO) { return Wrapper.Init(clsidDMO, catDMO); }
}

/// <summary>DSFXParamEq（中心周波数 Hz、帯域幅 半音、ゲイン dB）</summary>
public struct DSFXParamEq
{
    public float fCenter;
    public float fBandwidth;
    public float fGain;
}

/// <summary>IDirectSoundFXParamEq</summary>
public unsafe struct IDirectSoundFXParamEq
{
    private IntPtr unknown;
    private DmoWrapperFilter Wrapper { get { return (DmoWrapperFilter)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetAllParameters(DSFXParamEq* pParams) { return Wrapper.SetAllParameters(pParams); }
    public int GetAllParameters(DSFXParamEq* pParams) { return Wrapper.GetAllParameters(pParams); }
}

/// <summary>
/// DMO ラッパーフィルタの実体（DirectSound のパラメトリックイコライザだけを包める。値を持つだけで音は加工しない）
/// </summary>
internal sealed unsafe class DmoWrapperFilter : BaseFilter
{
    private bool isParamEq;
    private DSFXParamEq parameters = new DSFXParamEq { fCenter = 8000, fBandwidth = 12, fGain = 0 };

    protected override bool Implements(Type t)
    {
        return t == typeof(IBaseFilter) || t == typeof(IDMOWrapperFilter) || (isParamEq && t == typeof(IDirectSoundFXParamEq));
    }

    internal int Init(Guid clsidDMO, Guid catDMO)
    {
        // Any DMO other than DirectSound's parametric equalizer in the audio-effect category gives
        // REGDB_E_CLASSNOTREG in this stub, whereas the Windows DMO Wrapper Filter can hold any
        // registered DMO.
        if (clsidDMO != CLSID.DSFX_STANDARD_PARAMEQ || catDMO != CLSID.DMOCATEGORY_AUDIO_EFFECT)
            return HResult.REGDB_E_CLASSNOTREG;
        isParamEq = true;
        return HResult.S_OK;
    }

    internal int SetAllParameters(DSFXParamEq* pParams)
    {
        // DSFXPARAMEQ_CENTER 80～16000、BANDWIDTH 1～36、GAIN -15～15
        if (pParams == null || pParams->fCenter < 80 || pParams->fCenter > 16000 || pParams->fBandwidth < 1 || pParams->fBandwidth > 36
            || pParams->fGain < -15 || pParams->fGain > 15)
            return HResult.E_INVALIDARG;
        parameters = *pParams;
        return HResult.S_OK;
    }

    internal int GetAllParameters(DSFXParamEq* pParams)
    {
        if (pParams == null)
            return HResult.E_INVALIDARG;
        *pParams = parameters;
        return HResult.S_OK;
    }
}
