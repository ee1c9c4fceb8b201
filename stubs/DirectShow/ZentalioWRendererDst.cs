// Stand-in for ZentalioWRendererDst, the native DirectShow renderer filter that DshowControler uses to
// extract the sound of a media file into the waveform cache. The native filter is a Windows DirectShow
// component and is not rebuilt here. Like it, this renderer does not follow the graph clock (the graph
// streams to it as fast as it takes the samples) and writes what it receives to the file given by
// SetFileName as 8-bit unsigned PCM WAV with the input's channels and sample rate, the format the waveform
// view (WaveControl.DrawWave) reads. The file is opened when the graph starts and closed, with the RIFF and
// data sizes filled in, when the graph stops.
using System;
using System.IO;

namespace BrariDex
{
    /// <summary>
    /// 音声波形の書き出しレンダラ
    /// </summary>
    public unsafe struct ZentalioWRendererDst
    {
        private IntPtr unknown;
        private WaveRendererDstFilter Renderer { get { return (WaveRendererDstFilter)ComObject.Of(unknown); } }

        public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
        public uint Release() { return ComObject.Of(unknown).Release(); }
        /// <summary>書き出し先のファイル名を設定する</summary>
        public int SetFileName(string fileName) { return Renderer.SetFileName(fileName); }
    }
}

/// <summary>
/// 書き出しレンダラの実体
/// </summary>
internal sealed class WaveRendererDstFilter : BaseFilter
{
    private const int HEADER_SIZE = 44;

    private string fileName;
    private BinaryWriter writer;
    private int bytesPerSample;
    private long dataLength;

    protected override bool Implements(Type t)
    {
        return t == typeof(IBaseFilter) || t == typeof(BrariDex.ZentalioWRendererDst);
    }

    internal int SetFileName(string name)
    {
        if (string.IsNullOrEmpty(name))
            return HResult.E_INVALIDARG;
        if (writer != null)
            return HResult.VFW_E_WRONG_STATE;
        fileName = name;
        return HResult.S_OK;
    }

    /// <summary>ファイルを作り、ヘッダを書く（サイズは閉じるときに埋める）</summary>
    internal int Start(WaveSource source)
    {
        if (fileName == null)
            return HResult.E_UNEXPECTED;
        try
        {
            writer = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read));
        }
        catch (IOException e)
        {
            return e.HResult;
        }
        catch (UnauthorizedAccessException e)
        {
            return e.HResult;
        }
        bytesPerSample = source.BitsPerSample / 8;
        dataLength = 0;
        writer.Write("RIFF".ToCharArray());
        writer.Write(0);
        writer.Write("WAVE".ToCharArray());
        writer.Write("fmt ".ToCharArray());
        writer.Write(16);
        writer.Write((short)1);                                 // PCM
        writer.Write((short)source.Channels);
        writer.Write(source.SamplesPerSec);
        writer.Write(source.SamplesPerSec * source.Channels);   // 1サンプル1バイト
        writer.Write((short)source.Channels);
        writer.Write((short)8);
        writer.Write("data".ToCharArray());
        writer.Write(0);
        return HResult.S_OK;
    }

    /// <summary>受け取ったサンプルを 8 ビットにして書く（各サンプルの上位バイト。符号付きは 128 ずらす）</summary>
    internal void Receive(byte[] buffer, int count)
    {
        var samples = count / bytesPerSample;
        var output = new byte[samples];
        for (var i = 0; i < samples; i++)
        {
            if (bytesPerSample == 1)
                output[i] = buffer[i];
            else
                output[i] = (byte)(buffer[i * bytesPerSample + bytesPerSample - 1] ^ 0x80);
        }
        writer.Write(output);
        dataLength += samples;
    }

    /// <summary>サイズを埋めてファイルを閉じる</summary>
    internal void Stop()
    {
        if (writer == null)
            return;
        if ((dataLength & 1) != 0)
            writer.Write((byte)0);
        writer.Seek(4, SeekOrigin.Begin);
        writer.Write((int)(HEADER_SIZE - 8 + dataLength + (dataLength & 1)));
        writer.Seek(HEADER_SIZE - 4, SeekOrigin.Begin);
        writer.Write((int)dataLength);
        writer.Close();
        writer = null;
    }
}
