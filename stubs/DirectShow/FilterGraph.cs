// Stand-in for the DirectShow Filter Graph Manager (CLSID_FilterGraph: IGraphBuilder, IMediaControl,
// IMediaSeeking, IMediaEventEx, IBasicAudio) and its default DirectSound audio renderer. DirectShow is a
// Windows component and is not rebuilt here. This graph renders PCM WAV files only (the duration comes from
// the file's header); anything else fails with an HRESULT as DirectShow does for a file it cannot render.
// It keeps the graph state, advances the position with a clock times the rate while running, keeps volume
// and balance, and queues EC_COMPLETE at the end, posting the notify message to the window given to
// SetNotifyWindow. No sound is played. When the graph holds a renderer that does not follow the clock
// (ZentalioWRendererDst), Run streams the PCM samples to it as fast as it can take them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// FILTER_STATE
/// </summary>
public enum FILTER_STATE
{
    State_Stopped = 0,
    State_Paused = 1,
    State_Running = 2,
}

/// <summary>
/// AM_SEEKING_SEEKING_FLAGS
/// </summary>
[Flags]
public enum AM_SEEKING_SEEKING_FLAGS
{
    AM_SEEKING_NoPositioning = 0,
    AM_SEEKING_AbsolutePositioning = 1,
    AM_SEEKING_PositioningBitsMask = 3,
}

/// <summary>
/// イベントコード（evcode.h のうち使うもの）
/// </summary>
public static class EventCode
{
    public const int EC_COMPLETE = 0x01;
    public const int EC_ERRORABORT = 0x03;
    public const int EC_DVD_DOMAIN_CHANGE = 0x101;
    public const int EC_DVD_TITLE_CHANGE = 0x102;
}

/// <summary>
/// 時間フォーマット
/// </summary>
public static class TimeFormat
{
    /// <summary>TIME_FORMAT_MEDIA_TIME（100ナノ秒単位）</summary>
    public static readonly Guid MEDIA_TIME = new Guid("7b785574-8c82-11cf-bc0c-00aa00ac74f6");
}

/// <summary>IGraphBuilder</summary>
public unsafe struct IGraphBuilder
{
    private IntPtr unknown;
    private FilterGraph Graph { get { return (FilterGraph)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int AddFilter(IBaseFilter* pFilter, string name) { return Graph.AddFilter(pFilter->Filter, name); }
    /// <summary>
    /// The playList argument is ignored here; in DirectShow it is reserved and must be null. This
    /// stub also builds a graph only for PCM WAV files, where DirectShow would try the filters that
    /// are registered for the file's format.
    /// </summary>
    public int RenderFile(string file, string playList) { return Graph.RenderFile(file); }
}

/// <summary>IMediaControl</summary>
public unsafe struct IMediaControl
{
    private IntPtr unknown;
    private FilterGraph Graph { get { return (FilterGraph)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int Run() { return Graph.Run(); }
    public int Pause() { return Graph.Pause(); }
    public int Stop() { return Graph.Stop(); }
    /// <summary>
    /// The msTimeout argument is ignored, so the state comes back at once and with S_OK. DirectShow
    /// can return VFW_S_STATE_INTERMEDIATE while a state change is still in progress.
    /// </summary>
    public int GetState(int msTimeout, out FILTER_STATE state) { return Graph.GetState(out state); }
}

/// <summary>IMediaSeeking</summary>
public unsafe struct IMediaSeeking
{
    private IntPtr unknown;
    private FilterGraph Graph { get { return (FilterGraph)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetTimeFormat(Guid format) { return format == TimeFormat.MEDIA_TIME ? HResult.S_OK : HResult.E_INVALIDARG; }
    public int GetDuration(out long duration) { return Graph.GetDuration(out duration); }
    public int GetCurrentPosition(out long current) { return Graph.GetCurrentPosition(out current); }
    /// <summary>
    /// The pStop and stopFlags arguments are dropped, so the stop position is never applied and
    /// playback always runs to the end of the file. DirectShow applies the stop position given in
    /// pStop.
    /// </summary>
    public int SetPositions(long* pCurrent, AM_SEEKING_SEEKING_FLAGS currentFlags, long* pStop, AM_SEEKING_SEEKING_FLAGS stopFlags) { return Graph.SetPositions(pCurrent, currentFlags); }
    public int SetRate(double rate) { return Graph.SetRate(rate); }
    public int GetRate(out double rate) { return Graph.GetRate(out rate); }
}

/// <summary>IMediaEventEx</summary>
public unsafe struct IMediaEventEx
{
    private IntPtr unknown;
    private FilterGraph Graph { get { return (FilterGraph)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int SetNotifyWindow(IntPtr hwnd, int msg, IntPtr instanceData) { return Graph.SetNotifyWindow(hwnd, msg, instanceData); }
    public int GetEvent(out int eventCode, out IntPtr param1, out IntPtr param2, int msTimeout) { return Graph.GetEvent(out eventCode, out param1, out param2, msTimeout); }
    /// <summary>
    /// The empty body returns S_OK. DirectShow frees the memory that some event codes attach to
    /// their parameters. None of the events that this stub queues carry such memory.
    /// </summary>
    public int FreeEventParams(int eventCode, IntPtr param1, IntPtr param2) { return HResult.S_OK; }
    public int WaitForCompletion(int msTimeout, out int eventCode) { return Graph.WaitForCompletion(msTimeout, out eventCode); }
}

/// <summary>IBasicAudio</summary>
public unsafe struct IBasicAudio
{
    private IntPtr unknown;
    private FilterGraph Graph { get { return (FilterGraph)ComObject.Of(unknown); } }

    public int QueryInterface<T>(out T* ppv) where T : unmanaged { return ComObject.Of(unknown).QueryInterface(out ppv); }
    public uint Release() { return ComObject.Of(unknown).Release(); }
    public int put_Volume(int volume) { return Graph.SetVolume(volume); }
    public int get_Volume(out int volume) { return Graph.GetVolume(out volume); }
    public int put_Balance(int balance) { return Graph.SetBalance(balance); }
}

/// <summary>
/// フィルタグラフマネージャの実体
/// </summary>
internal sealed unsafe class FilterGraph : ComObject
{
    private const long UNITS = 10000000;     // 1秒あたりの100ナノ秒

    /// <summary>グラフとその中のフィルタが共有するロック</summary>
    internal readonly object Sync = new object();
    /// <summary>DVD のグラフのときのナビゲータ</summary>
    internal DvdNavigator Navigator;

    private readonly List<BaseFilter> filters = new List<BaseFilter>();
    private readonly Queue<IntPtr[]> events = new Queue<IntPtr[]>();
    private readonly ManualResetEvent completion = new ManualResetEvent(false);
    private readonly System.Threading.Timer completionTimer;
    private WaveSource source;
    private AudioRenderer audioRenderer;
    private WaveRendererDstFilter writer;
    private FILTER_STATE state = FILTER_STATE.State_Stopped;
    private long position;                   // 停止・一時停止中の位置、再生中は runStart 時点の位置
    private long runStart;                   // 再生を始めた（位置を決めた）時刻（Stopwatch）
    private double rate = 1.0;
    private bool completed;
    private int completionCode;
    private Thread streamThread;
    private bool isSeeked;
    private Control notifyControl;
    private IntPtr notifyWindow;
    private int notifyMessage;
    private IntPtr notifyParam;

    internal FilterGraph()
    {
        completionTimer = new System.Threading.Timer(OnCompletionTimer);
    }

    protected override bool Implements(Type t)
    {
        return t == typeof(IGraphBuilder) || t == typeof(IMediaControl) || t == typeof(IMediaSeeking)
            || t == typeof(IMediaEventEx) || t == typeof(IBasicAudio);
    }

    protected override void FinalRelease()
    {
        Stop();
        completionTimer.Dispose();
    }

    #region グラフの構築

    internal int AddFilter(BaseFilter filter, string name)
    {
        lock (Sync)
        {
            if (filter.Graph != null)
                return HResult.E_INVALIDARG;
            filter.Graph = this;
            filter.Name = name;
            filters.Add(filter);
            if (filter is WaveRendererDstFilter)
                writer = (WaveRendererDstFilter)filter;
            return HResult.S_OK;
        }
    }

    /// <summary>ファイルを描画する（グラフ内に書き出しレンダラがあれば音声をそこへつなぐ）</summary>
    internal int RenderFile(string file)
    {
        lock (Sync)
        {
            if (source != null)
                return HResult.VFW_E_WRONG_STATE;
            if (!File.Exists(file))
                return HResult.E_FILE_NOT_FOUND;
            WaveSource opened;
            var hr = WaveSource.Open(file, out opened);
            if (hr < 0)
                return hr;
            if (writer == null)
            {
                audioRenderer = new AudioRenderer();
                AddFilter(audioRenderer, "Default DirectSound Device");
            }
            source = opened;
            return HResult.S_OK;
        }
    }

    private long Duration { get { return source == null ? 0 : source.Duration; } }

    #endregion

    #region 状態と位置

    internal int Run()
    {
        lock (Sync)
        {
            if (Navigator != null)
                Navigator.OnRun();
            if (state == FILTER_STATE.State_Running)
                return HResult.S_OK;
            var hr = Activate();
            if (hr < 0)
                return hr;
            state = FILTER_STATE.State_Running;
            runStart = Stopwatch.GetTimestamp();
            if (writer != null && source != null)
            {
                if (streamThread == null)
                {
                    streamThread = new Thread(Stream) { IsBackground = true };
                    streamThread.Start();
                }
                Monitor.PulseAll(Sync);
            }
            else
            {
                // 終端で再び走らせると、すぐにまた終わる
                completed = false;
                completion.Reset();
                ScheduleCompletion();
            }
            return HResult.S_OK;
        }
    }

    internal int Pause()
    {
        lock (Sync)
        {
            var hr = Activate();
            if (hr < 0)
                return hr;
            position = CurrentTime();
            runStart = Stopwatch.GetTimestamp();
            state = FILTER_STATE.State_Paused;
            completionTimer.Change(Timeout.Infinite, Timeout.Infinite);
            if (Navigator != null)
                Navigator.OnPause();
            return HResult.S_OK;
        }
    }

    /// <summary>停止中からの起動で、書き出しレンダラにファイルを開かせる（今の位置から流す）</summary>
    private int Activate()
    {
        if (state != FILTER_STATE.State_Stopped || writer == null || source == null)
            return HResult.S_OK;
        isSeeked = true;
        return writer.Start(source);
    }

    internal int Stop()
    {
        Thread thread;
        lock (Sync)
        {
            position = CurrentTime();
            state = FILTER_STATE.State_Stopped;
            completionTimer.Change(Timeout.Infinite, Timeout.Infinite);
            completed = false;
            completion.Reset();
            if (Navigator != null)
                Navigator.OnStop();
            thread = streamThread;
            streamThread = null;
            Monitor.PulseAll(Sync);
        }
        // 書き出しは流し終えてから閉じる
        if (thread != null && thread != Thread.CurrentThread)
            thread.Join();
        if (writer != null)
            writer.Stop();
        return HResult.S_OK;
    }

    internal int GetState(out FILTER_STATE filterState)
    {
        lock (Sync)
        {
            filterState = state;
            return HResult.S_OK;
        }
    }

    /// <summary>今の位置（再生中は時計×速度で進む。終端を超えない）</summary>
    private long CurrentTime()
    {
        var time = position;
        if (state == FILTER_STATE.State_Running && writer == null)
            time += (long)((Stopwatch.GetTimestamp() - runStart) * (double)UNITS / Stopwatch.Frequency * rate);
        return Math.Min(time, Duration);
    }

    internal int GetDuration(out long duration)
    {
        lock (Sync)
        {
            duration = Duration;
            return HResult.S_OK;
        }
    }

    internal int GetCurrentPosition(out long current)
    {
        lock (Sync)
        {
            current = CurrentTime();
            return HResult.S_OK;
        }
    }

    internal int SetPositions(long* pCurrent, AM_SEEKING_SEEKING_FLAGS flags)
    {
        // Any positioning mode other than absolute is ignored and returns S_OK. This includes
        // AM_SEEKING_RelativePositioning (value 2), which is left out of the enum above.
        // DirectShow moves the position relative to the current one in that mode.
        if ((flags & AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_PositioningBitsMask) != AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_AbsolutePositioning)
            return HResult.S_OK;
        if (pCurrent == null || *pCurrent < 0)
            return HResult.E_INVALIDARG;
        lock (Sync)
        {
            position = Math.Min(*pCurrent, Duration);
            runStart = Stopwatch.GetTimestamp();
            isSeeked = true;
            completed = false;
            completion.Reset();
            if (state == FILTER_STATE.State_Running && writer == null)
                ScheduleCompletion();
            return HResult.S_OK;
        }
    }

    internal int SetRate(double newRate)
    {
        if (newRate <= 0 || double.IsNaN(newRate))
            return HResult.E_INVALIDARG;
        lock (Sync)
        {
            position = CurrentTime();
            runStart = Stopwatch.GetTimestamp();
            rate = newRate;
            if (state == FILTER_STATE.State_Running && writer == null)
                ScheduleCompletion();
            return HResult.S_OK;
        }
    }

    internal int GetRate(out double currentRate)
    {
        lock (Sync)
        {
            currentRate = rate;
            return HResult.S_OK;
        }
    }

    /// <summary>終端に着く時刻にタイマーを合わせる</summary>
    private void ScheduleCompletion()
    {
        if (source == null || completed)
            return;
        var remaining = Duration - CurrentTime();
        var due = remaining <= 0 ? 0 : (long)Math.Ceiling(remaining / 10000.0 / rate);
        completionTimer.Change(due, Timeout.Infinite);
    }

    private void OnCompletionTimer(object state)
    {
        lock (Sync)
        {
            if (this.state != FILTER_STATE.State_Running || completed)
                return;
            if (CurrentTime() < Duration)
                ScheduleCompletion();
            else
                Complete(EventCode.EC_COMPLETE, HResult.S_OK);
        }
    }

    private void Complete(int code, int hr)
    {
        completed = true;
        completionCode = code;
        completion.Set();
        QueueEvent(code, new IntPtr(hr), IntPtr.Zero);
    }

    /// <summary>時計に合わせないレンダラへ、データを先頭（またはシーク位置）から流す</summary>
    private void Stream()
    {
        try
        {
            var buffer = new byte[Math.Max(1, 65536 / source.BlockAlign) * source.BlockAlign];
            long frame = 0;
            using (var file = new FileStream(source.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                while (true)
                {
                    int count;
                    lock (Sync)
                    {
                        while (state == FILTER_STATE.State_Paused)
                            Monitor.Wait(Sync);
                        if (state == FILTER_STATE.State_Stopped || completed)
                            return;
                        if (isSeeked)
                            frame = position * source.SamplesPerSec / UNITS;
                        isSeeked = false;
                        count = (int)Math.Min(buffer.Length, source.DataLength - frame * source.BlockAlign) / source.BlockAlign * source.BlockAlign;
                        if (count <= 0)
                        {
                            Complete(EventCode.EC_COMPLETE, HResult.S_OK);
                            return;
                        }
                    }
                    file.Position = source.DataOffset + frame * source.BlockAlign;
                    var read = 0;
                    while (read < count)
                    {
                        var n = file.Read(buffer, read, count - read);
                        if (n == 0)
                            throw new EndOfStreamException();
                        read += n;
                    }
                    writer.Receive(buffer, count);
                    frame += count / source.BlockAlign;
                    lock (Sync)
                    {
                        if (!isSeeked)
                            position = frame * UNITS / source.SamplesPerSec;
                    }
                }
            }
        }
        catch (Exception e)
        {
            lock (Sync)
                Complete(EventCode.EC_ERRORABORT, e.HResult);
        }
    }

    #endregion

    #region イベント

    internal int SetNotifyWindow(IntPtr hwnd, int msg, IntPtr instanceData)
    {
        lock (Sync)
        {
            notifyWindow = hwnd;
            notifyMessage = msg;
            notifyParam = instanceData;
            // Control.FromHandle gives null for a window handle that no Windows Forms control
            // owns. Such a window then gets no notify message, unlike DirectShow, which posts to
            // any window handle.
            notifyControl = hwnd == IntPtr.Zero ? null : Control.FromHandle(hwnd);
            for (var i = 0; i < events.Count; i++)
                Notify();
            return HResult.S_OK;
        }
    }

    internal void QueueEvent(int code, IntPtr param1, IntPtr param2)
    {
        events.Enqueue(new[] { new IntPtr(code), param1, param2 });
        Monitor.PulseAll(Sync);
        Notify();
    }

    /// <summary>通知先のウィンドウにメッセージを送る（PostMessage の代わり）</summary>
    private void Notify()
    {
        var control = notifyControl;
        if (control == null)
            return;
        var message = Message.Create(notifyWindow, notifyMessage, IntPtr.Zero, notifyParam);
        try
        {
            control.BeginInvoke((MethodInvoker)(() => control.WindowTarget.OnMessage(ref message)));
        }
        catch (InvalidOperationException)
        {
            // ウィンドウがもうない
        }
    }

    internal int GetEvent(out int eventCode, out IntPtr param1, out IntPtr param2, int msTimeout)
    {
        lock (Sync)
        {
            if (events.Count == 0 && msTimeout != 0)
                Monitor.Wait(Sync, msTimeout);
            if (events.Count == 0)
            {
                eventCode = 0;
                param1 = IntPtr.Zero;
                param2 = IntPtr.Zero;
                return HResult.E_ABORT;
            }
            var e = events.Dequeue();
            eventCode = e[0].ToInt32();
            param1 = e[1];
            param2 = e[2];
            return HResult.S_OK;
        }
    }

    internal int WaitForCompletion(int msTimeout, out int eventCode)
    {
        lock (Sync)
        {
            if (state != FILTER_STATE.State_Running)
            {
                eventCode = 0;
                return HResult.VFW_E_WRONG_STATE;
            }
        }
        if (!completion.WaitOne(msTimeout))
        {
            eventCode = 0;
            return HResult.E_ABORT;
        }
        eventCode = completionCode;
        return HResult.S_OK;
    }

    #endregion

    #region 音声

    internal int SetVolume(int volume)
    {
        lock (Sync)
        {
            if (audioRenderer == null)
                return HResult.E_NOTIMPL;
            if (volume < -10000 || volume > 0)
                return HResult.E_INVALIDARG;
            audioRenderer.Volume = volume;
            return HResult.S_OK;
        }
    }

    internal int GetVolume(out int volume)
    {
        lock (Sync)
        {
            volume = audioRenderer == null ? 0 : audioRenderer.Volume;
            return audioRenderer == null ? HResult.E_NOTIMPL : HResult.S_OK;
        }
    }

    internal int SetBalance(int balance)
    {
        lock (Sync)
        {
            if (audioRenderer == null)
                return HResult.E_NOTIMPL;
            if (balance < -10000 || balance > 10000)
                return HResult.E_INVALIDARG;
            audioRenderer.Balance = balance;
            return HResult.S_OK;
        }
    }

    #endregion
}

/// <summary>
/// 既定の音声レンダラ（音量と左右バランスを持つ。音は出さない）
/// </summary>
internal sealed class AudioRenderer : BaseFilter
{
    internal int Volume;
    internal int Balance;

    protected override bool Implements(Type t) { return t == typeof(IBaseFilter); }
}

/// <summary>
/// PCM の WAV ファイル（ヘッダから形式とデータの位置を読む）
/// </summary>
internal sealed class WaveSource
{
    internal string FileName;
    internal int Channels;
    internal int SamplesPerSec;
    internal int BitsPerSample;
    internal int BlockAlign;
    internal long DataOffset;
    internal long DataLength;

    /// <summary>長さ（100ナノ秒）</summary>
    internal long Duration { get { return DataLength / BlockAlign * 10000000L / SamplesPerSec; } }

    internal static int Open(string fileName, out WaveSource source)
    {
        source = null;
        var wave = new WaveSource { FileName = fileName };
        var formatTag = 0;
        try
        {
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                var stream = reader.BaseStream;
                if (stream.Length < 12 || new string(reader.ReadChars(4)) != "RIFF")
                    return HResult.VFW_E_UNSUPPORTED_STREAM;
                reader.ReadInt32();
                if (new string(reader.ReadChars(4)) != "WAVE")
                    return HResult.VFW_E_UNSUPPORTED_STREAM;
                while (stream.Position + 8 <= stream.Length && wave.DataLength == 0)
                {
                    var tag = new string(reader.ReadChars(4));
                    long size = reader.ReadUInt32();
                    var next = stream.Position + size + (size & 1);
                    if (tag == "fmt " && size >= 16)
                    {
                        formatTag = reader.ReadUInt16();
                        wave.Channels = reader.ReadUInt16();
                        wave.SamplesPerSec = reader.ReadInt32();
                        reader.ReadInt32();
                        wave.BlockAlign = reader.ReadUInt16();
                        wave.BitsPerSample = reader.ReadUInt16();
                        // WAVE_FORMAT_EXTENSIBLE はサブフォーマットの先頭が形式
                        if (formatTag == 0xFFFE && size >= 40)
                        {
                            reader.ReadBytes(8);
                            formatTag = reader.ReadUInt16();
                        }
                    }
                    else if (tag == "data")
                    {
                        wave.DataOffset = stream.Position;
                        wave.DataLength = Math.Min(size, stream.Length - stream.Position);
                    }
                    stream.Position = next;
                }
            }
        }
        catch (IOException e)
        {
            return e.HResult;
        }
        catch (UnauthorizedAccessException e)
        {
            return e.HResult;
        }
        if (formatTag != 1 || wave.Channels <= 0 || wave.SamplesPerSec <= 0
            || (wave.BitsPerSample != 8 && wave.BitsPerSample != 16 && wave.BitsPerSample != 24 && wave.BitsPerSample != 32)
            || wave.BlockAlign != wave.Channels * wave.BitsPerSample / 8 || wave.DataOffset == 0)
            return HResult.VFW_E_UNSUPPORTED_STREAM;
        source = wave;
        return HResult.S_OK;
    }
}
