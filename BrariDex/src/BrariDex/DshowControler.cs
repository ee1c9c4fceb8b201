/*
 * Builds and drives DirectShow playback graphs for a media file or a DVD volume, drawing video
 * windowless through VMR9 into ownerControl and adding eight parametric-equalizer DMOs to file
 * graphs. OpenMediaFile and OpenDvd each call ReleaseInterfaces first, build a graph, then call
 * TakePlaybackInterfaces and ApplyAudioSettings, which fill the shared COM pointer fields and
 * flags that every later member reads. The playback members test the pointers they need for null
 * and do nothing, or return a default, when no media is open. Volume, balance, rate and gains are
 * kept in fields even without media and pushed into each new graph. Public members catch their own
 * exceptions and show them through ErrMsg or a message box, while ConvertSoundWaveFile builds a
 * separate graph that writes the audio to a WAV file for a BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SeldaVex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;
namespace BrariDex
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗのメソッド集クラス（再生系の構築と操作）
    /// </summary>
    public unsafe partial class DshowControler
    {
        #region メディアの開閉

        /// <summary>
        /// 映像/音声ファイルを開く（開けなかったときは理由を表示して、メディアなしに戻す）
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public void OpenMediaFile(string fileName)
        {
            try
            {
                // Dropping the previous graph first means a failure further down leaves the
                // controller with no media rather than a half-replaced one.
                ReleaseInterfaces();

                // The renderer and equalizers are put into the graph before RenderFile so that
                // rendering the file can use them when it connects the file's streams.
                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.FilterGraph, out pFilterGraph), FAILED_TO_CREATE_FILTER_GRAPH);
                AddVideoRenderer();
                AddEqualizers();
                ThrowIfFailed(pFilterGraph->RenderFile(fileName, null), FAILED_TO_RENDER);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaSeeking), FAILED_TO_GET_MEDIA_SEEKING);
                // MEDIA_TIME is in 100-nanosecond units, the unit that CurrentPosition and
                // Duration convert with From100NanoSec.
                ThrowIfFailed(pMediaSeeking->SetTimeFormat(TimeFormat.MEDIA_TIME), FAILED_TO_SET_TIME_FORMAT);
                // Needs pWindowlessControl from AddVideoRenderer, since it probes the native video
                // size to set hasVideo.
                TakePlaybackInterfaces();

                openedFileName = fileName;
                ApplyAudioSettings();
                // Assigning the stored rate pushes the speed chosen before opening into the new
                // graph; if the graph rejects it, the setter reads back the rate actually in use.
                Rate = rate;

                // 最初の画を出しておく
                ThrowIfFailed(pMediaControl->Pause(), FAILED_TO_PAUSE);
                // The position timer starts only once every earlier step has succeeded.
                positionTimer.Enabled = true;
            }
            catch (COMException e)
            {
                // A COM failure carries the message built by ThrowIfFailed, so it is shown as is
                // after the half-built graph is released; other exceptions go to ErrMsg without a
                // release.
                ReleaseInterfaces();
                MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// DVDを開く（ディスクがないなど開けなかったときは理由を表示して、メディアなしに戻す）
        /// </summary>
        /// <param name="path">VIDEO_TSフォルダ</param>
        public void OpenDvd(string path)
        {
            // Held only to set the rendering mode, and released in finally whether or not opening
            // succeeds.
            IVMRFilterConfig9* pConfig = null;
            try
            {
                ReleaseInterfaces();

                // The DVD graph builder builds the graph itself, so neither AddVideoRenderer nor
                // AddEqualizers is called for a DVD.
                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.DvdGraphBuilder, out pDvdGraphBuilder), FAILED_TO_CREATE_DVD_GRAPH_BUILDER);
                // 描画前にVMR9をウィンドウレスにしておく
                ThrowIfFailed(pDvdGraphBuilder->GetDvdInterface(out pConfig), FAILED_TO_GET_FILTER_CONFIG);
                ThrowIfFailed(pConfig->SetRenderingMode(VMR9Mode.VMR9Mode_Windowless), FAILED_TO_SET_RENDERING_MODE);
                // 一部のストリームが描画できなくても（S_FALSE）ナビゲーションはできるので、開いたものとする
                AM_DVD_RENDERSTATUS status;
                // status is not inspected; S_FALSE is non-negative so ThrowIfFailed lets it
                // through, and NOT_FOUND_DVD is the message for a real failure such as a missing
                // disc.
                ThrowIfFailed(pDvdGraphBuilder->RenderDvdVideoVolume(path, AM_DVD_GRAPH_FLAGS.AM_DVD_VMR9_ONLY, out status), NOT_FOUND_DVD);
                // Each interface handed back here carries its own reference, which
                // ReleaseInterfaces releases later.
                ThrowIfFailed(pDvdGraphBuilder->GetFiltergraph(out pFilterGraph), FAILED_TO_GET_FILTER_GRAPH);
                ThrowIfFailed(pDvdGraphBuilder->GetDvdInterface(out pDvdControl), FAILED_TO_GET_DVD_CONTROL);
                ThrowIfFailed(pDvdGraphBuilder->GetDvdInterface(out pDvdInfo), FAILED_TO_GET_DVD_INFO);
                ThrowIfFailed(pDvdGraphBuilder->GetDvdInterface(out pWindowlessControl), FAILED_TO_GET_WINDOWLESS_CONTROL);
                // Windowless VMR9 draws into ownerControl's window; pMixerBitmap then lets
                // MixBitmap overlay images on DVD video as well.
                ThrowIfFailed(pWindowlessControl->SetVideoClippingWindow(ownerControl.Handle), FAILED_TO_SET_VIDEO_CLIPPING_WINDOW);
                ThrowIfFailed(pDvdGraphBuilder->GetDvdInterface(out pMixerBitmap), FAILED_TO_GET_MIXER_BITMAP);
                // Unlike OpenMediaFile there is no pMediaSeeking, time format, Rate or initial
                // Pause here; position and duration for a DVD come from pDvdInfo.
                TakePlaybackInterfaces();

                openedDvdPath = path;
                ApplyAudioSettings();
                positionTimer.Enabled = true;
            }
            catch (COMException e)
            {
                ReleaseInterfaces();
                MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
            finally
            {
                if (pConfig != null)
                    pConfig->Release();
            }
        }

        /// <summary>
        /// フィルタなどを開放して、メディアなしに戻す
        /// </summary>
        public void ReleaseInterfaces()
        {
            try
            {
                // Timers are switched off first so their ticks stop before the pointers below are
                // released.
                positionTimer.Enabled = false;
                frameTimer.Enabled = false;
                // The graph is stopped before any of its interfaces is released.
                if (pMediaControl != null)
                    pMediaControl->Stop();
                if (pMediaEventEx != null)
                {
                    // Clearing the notify window stops the graph posting event messages to
                    // ownerControl, so OnEvent is not asked to read an event interface that is
                    // being released.
                    pMediaEventEx->SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
                    pMediaEventEx->Release();
                }
                if (pDvdInfo != null)
                    pDvdInfo->Release();
                if (pDvdControl != null)
                    pDvdControl->Release();
                if (pMediaSeeking != null)
                    pMediaSeeking->Release();
                if (pMediaControl != null)
                    pMediaControl->Release();
                if (pBasicAudio != null)
                    pBasicAudio->Release();
                // All eight equalizer slots are checked and empty ones skipped, which covers a DVD
                // graph where no equalizers were added.
                for (var i = 0; i < 8; i++)
                    if (ppEqualizers[i] != null)
                        ppEqualizers[i]->Release();
                if (pMixerBitmap != null)
                    pMixerBitmap->Release();
                // pMixerBitmap is nulled here directly; the other pointers are handled by
                // TakeInterfacesNull below.
                pMixerBitmap = null;
                if (pWindowlessControl != null)
                    pWindowlessControl->Release();
                // The graph and its builder are released after every interface obtained from them.
                if (pFilterGraph != null)
                    pFilterGraph->Release();
                if (pDvdGraphBuilder != null)
                    pDvdGraphBuilder->Release();
                TakeInterfacesNull();

                // Resetting hasVideo and hasAudio makes SetVideoSize, MixBitmap, Volume and
                // Balance skip their COM calls until the next open.
                openedDvdPath = null;
                hasVideo = false;
                hasAudio = false;
                currentTitle = 0;
                currentPosition = PlayTime.Zero;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 音声の波形変換（メディアの音声を、作業フォルダの「元のファイル名_フルパスの値.wav」に8ビットのWAVで書き出す）
        /// </summary>
        /// <param name="directoryName">作業フォルダ</param>
        /// <param name="fileName">メディアファイル名</param>
        /// <param name="worker">進み具合の通知先</param>
        /// <param name="e">中断（エラーも含む）のときはCancelをtrueにする</param>
        public void ConvertSoundWaveFile(string directoryName, string fileName, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The graph interfaces here are locals, kept apart from the playback pointer fields
            // and released in finally; pRendererDst is the one field used, and it is set back to
            // null at the end.
            IGraphBuilder* pGraph = null;
            IBaseFilter* pRenderer = null;
            IMediaControl* pControl = null;
            IMediaSeeking* pSeeking = null;
            IMediaEventEx* pEvent = null;
            try
            {
                // Joins the file's base name with the eight-digit hexadecimal hash of its full
                // path, so same-named files in different folders normally get different WAV names.
                var waveFileName = Path.Combine(directoryName, Path.GetFileNameWithoutExtension(fileName) + "_" + Path.GetFullPath(fileName).GetHashCode().ToString("X8") + ".wav");

                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.FilterGraph, out pGraph), FAILED_TO_CREATE_FILTER_GRAPH);
                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.ZentalioWRendererDst, out pRendererDst), FAILED_TO_CREATE_WAVE_RENDERER);
                ThrowIfFailed(pRendererDst->SetFileName(waveFileName), FAILED_TO_SET_FILE_NAME);
                // AddFilter takes the renderer's IBaseFilter; WAVE_RENDERER is the filter's name
                // inside the graph.
                ThrowIfFailed(pRendererDst->QueryInterface(out pRenderer), FAILED_TO_ADD_WAVE_RENDERER);
                ThrowIfFailed(pGraph->AddFilter(pRenderer, WAVE_RENDERER), FAILED_TO_ADD_WAVE_RENDERER);
                // 書き出しレンダラがグラフにあるので、音声はそこへつながる
                ThrowIfFailed(pGraph->RenderFile(fileName, null), FAILED_TO_RENDER);
                ThrowIfFailed(pGraph->QueryInterface(out pControl), FAILED_TO_GET_MEDIA_CONTROL);
                ThrowIfFailed(pGraph->QueryInterface(out pSeeking), FAILED_TO_GET_MEDIA_SEEKING);
                ThrowIfFailed(pGraph->QueryInterface(out pEvent), FAILED_TO_GET_MEDIA_EVENT_EX);
                long duration;
                // The duration is read before running so progress can be given as a percentage; a
                // zero duration just turns progress reports off.
                ThrowIfFailed(pSeeking->GetDuration(out duration), FAILED_TO_GET_DURATION);

                // 書き出しレンダラは時計に合わせないので、グラフはできるだけ速く流れる
                ThrowIfFailed(pControl->Run(), FAILED_TO_RUN);
                // Each pass waits at most PROGRESS_INTERVAL ms, then reports progress and checks
                // again for cancellation, so a cancel request is noticed within about one
                // interval.
                while (true)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    int eventCode;
                    // WaitForCompletion returns E_ABORT when the wait times out before the graph
                    // finishes.
                    var hr = pEvent->WaitForCompletion(PROGRESS_INTERVAL, out eventCode);
                    long position;
                    // Example: a position of 30 s and a duration of 120 s in 100 ns units give
                    // 300000000*100/1200000000 = 25 percent. Reports are skipped when the worker
                    // does not take them, when the duration is zero, or when the position cannot
                    // be read.
                    if (worker.WorkerReportsProgress && duration > 0 && pSeeking->GetCurrentPosition(out position) >= 0)
                        worker.ReportProgress((int)(position * 100 / duration));
                    // Any result other than a timeout ends the loop: a failing HRESULT throws, and
                    // a finish by any event other than EC_COMPLETE is turned into E_FAIL so it
                    // throws too.
                    if (hr != HResult.E_ABORT)
                    {
                        ThrowIfFailed(hr, FAILED_TO_CONVERT_SOUND_WAVE);
                        if (eventCode != EventCode.EC_COMPLETE)
                            ThrowIfFailed(HResult.E_FAIL, FAILED_TO_CONVERT_SOUND_WAVE);
                        break;
                    }
                }
                // 停止で書き出しレンダラがファイルを閉じる
                ThrowIfFailed(pControl->Stop(), FAILED_TO_STOP);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // 失敗も中断として返し、呼び出し側に不完全なファイルを消させる
                e.Cancel = true;
            }
            finally
            {
                if (pEvent != null)
                    pEvent->Release();
                if (pSeeking != null)
                    pSeeking->Release();
                if (pControl != null)
                    pControl->Release();
                if (pRenderer != null)
                    pRenderer->Release();
                // pRendererDst is a field, so after release it is set to null rather than left
                // pointing at a released object.
                if (pRendererDst != null)
                    pRendererDst->Release();
                pRendererDst = null;
                if (pGraph != null)
                    pGraph->Release();
            }
        }

        #endregion メディアの開閉

        #region 再生の操作

        /// <summary>再生</summary>
        public void Play()
        {
            try
            {
                // With no media open, Play does nothing.
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Run(), FAILED_TO_RUN);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>一時停止</summary>
        public void Pause()
        {
            try
            {
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Pause(), FAILED_TO_PAUSE);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>停止（ファイルは先頭に戻す。DVDは停止ドメインになる）</summary>
        public void Stop()
        {
            try
            {
                // With no graph there is nothing to stop.
                if (pMediaControl == null)
                    return;
                ThrowIfFailed(pMediaControl->Stop(), FAILED_TO_STOP);
                // pMediaSeeking is obtained only in OpenMediaFile, so only a file is sought back
                // to zero; that goes through the CurrentPosition setter, which clamps and records
                // the position.
                if (pMediaSeeking != null)
                    CurrentPosition = PlayTime.Zero;
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// グラフのイベントを処理する（通知メッセージを受けたときに呼ぶ）
        /// </summary>
        public void OnEvent()
        {
            try
            {
                if (pMediaEventEx == null)
                    return;
                // Drains the queue: GetEvent with a zero timeout returns E_ABORT once no event is
                // left, which ends the loop.
                while (true)
                {
                    int eventCode;
                    IntPtr param1, param2;
                    var hr = pMediaEventEx->GetEvent(out eventCode, out param1, out param2, 0);
                    if (hr == HResult.E_ABORT)
                        break;
                    ThrowIfFailed(hr, FAILED_TO_GET_EVENT);
                    switch (eventCode)
                    {
                        case EventCode.EC_COMPLETE:
                            // 終端まで再生したら、終端で一時停止しておく
                            Pause();
                            break;
                        // For a title change, param1 carries the new title number, cached in
                        // currentTitle for CurrentTitle to return when the DVD location cannot be
                        // read.
                        case EventCode.EC_DVD_TITLE_CHANGE:
                            currentTitle = param1.ToInt32();
                            break;
                    }
                    // Every event retrieved is freed, including ones the switch does not handle.
                    ThrowIfFailed(pMediaEventEx->FreeEventParams(eventCode, param1, param2), FAILED_TO_FREE_EVENT_PARAMS);
                }
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>グラフの状態</summary>
        public EnumFilterState FilterState
        {
            get
            {
                EnumFilterState filterState;
                try
                {
                    // With no graph the state stays State_Stopped, so no media reads as Stopped.
                    FILTER_STATE state = FILTER_STATE.State_Stopped;
                    // GetState waits up to STATE_TIMEOUT ms for a graph that is changing state.
                    if (pMediaControl != null)
                        ThrowIfFailed(pMediaControl->GetState(STATE_TIMEOUT, out state), FAILED_TO_GET_FILTER_STATE);
                    // Any state other than running or paused maps to Stopped.
                    if (state == FILTER_STATE.State_Running)
                        filterState = EnumFilterState.Running;
                    else if (state == FILTER_STATE.State_Paused)
                        filterState = EnumFilterState.Paused;
                    else
                        filterState = EnumFilterState.Stopped;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    filterState = EnumFilterState.Stopped;
                }
                return filterState;
            }
        }

        /// <summary>
        /// 再生位置（DVDはタイトル内の時間。取得できないとき、たとえばDVDのメニュー中は最後に取得できた位置）
        /// </summary>
        public PlayTime CurrentPosition
        {
            get
            {
                PlayTime position;
                try
                {
                    // A DVD is checked first; its position is the HMSF time code inside the
                    // current title, and the frame-rate flags it reports are kept in timeCode so
                    // the setter converts back at the same rate.
                    if (pDvdInfo != null)
                    {
                        DVD_PLAYBACK_LOCATION2 location;
                        // When the location cannot be read, for example in a menu, currentPosition
                        // keeps its last value.
                        if (pDvdInfo->GetCurrentLocation(out location) >= 0)
                        {
                            timeCode = ToTimeCode(location.TimeCodeFlags);
                            currentPosition = PlayTime.FromHmsf(location.TimeCode.bHours, location.TimeCode.bMinutes, location.TimeCode.bSeconds, location.TimeCode.bFrames, timeCode);
                        }
                    }
                    else if (pMediaSeeking != null)
                    {
                        long time;
                        // File positions are in 100 ns units because OpenMediaFile sets
                        // MEDIA_TIME.
                        if (pMediaSeeking->GetCurrentPosition(out time) >= 0)
                            currentPosition = PlayTime.From100NanoSec(time);
                    }
                    position = currentPosition;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    position = PlayTime.Zero;
                }
                return position;
            }
            set
            {
                try
                {
                    //[0, 終端]にまるめる
                    var end = PlayTime.Zero + Duration;
                    // Example: with a 90-minute Duration, a request for 95 minutes becomes 90
                    // minutes and one for -5 seconds becomes zero.
                    if (value > end)
                        value = end;
                    if (value < PlayTime.Zero)
                        value = PlayTime.Zero;

                    if (pDvdControl != null)
                    {
                        DVD_HMSF_TIMECODE time;
                        // The time is split into hours, minutes, seconds and frames using the
                        // timeCode saved by the last position read.
                        value.ToHmsf(out time.bHours, out time.bMinutes, out time.bSeconds, out time.bFrames, timeCode);
                        // If the disc forbids the jump, CheckDvdResult tells the user and the
                        // setter returns without updating currentPosition.
                        if (!CheckDvdResult(pDvdControl->PlayAtTime(&time, DVD_CMD_FLAGS.DVD_CMD_FLAG_None), FAILED_TO_SET_CURRENT_POSITION))
                            return;
                    }
                    else if (pMediaSeeking != null)
                    {
                        // Only the start position is set, as an absolute time; NoPositioning
                        // leaves the stop position unchanged.
                        var time = (long)value.To100NanoSec();
                        ThrowIfFailed(pMediaSeeking->SetPositions(&time, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_AbsolutePositioning, null, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_NoPositioning), FAILED_TO_SET_CURRENT_POSITION);
                    }
                    // The cached position changes only after a successful seek, or directly when
                    // no media is open.
                    currentPosition = value;
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>デュレーション（DVDは今のタイトルの長さ）</summary>
        public TimeSpan Duration
        {
            get
            {
                TimeSpan duration = TimeSpan.Zero;
                try
                {
                    // For a DVD this is the total time of the current title, read with its own
                    // frame-rate flags; a failing read leaves zero without an error message.
                    if (pDvdInfo != null)
                    {
                        DVD_HMSF_TIMECODE time;
                        uint flags;
                        if (pDvdInfo->GetTotalTitleTime(out time, out flags) >= 0)
                            duration = TimeSpan.FromHmsf(time.bHours, time.bMinutes, time.bSeconds, time.bFrames, ToTimeCode(flags));
                    }
                    else if (pMediaSeeking != null)
                    {
                        long time;
                        // For a file, a failing GetDuration throws, shows the error and returns
                        // zero.
                        ThrowIfFailed(pMediaSeeking->GetDuration(out time), FAILED_TO_GET_DURATION);
                        duration = TimeSpan.From100NanoSec(time);
                    }
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    duration = TimeSpan.Zero;
                }
                return duration;
            }
        }

        /// <summary>音量（0～100）</summary>
        public int Volume
        {
            set
            {
                try
                {
                    // The value is kept even without audio so ApplyAudioSettings can apply it on
                    // the next open; ToAttenuation maps it to the attenuation that put_Volume
                    // takes.
                    volume = value;
                    if (pBasicAudio != null && hasAudio)
                        ThrowIfFailed(pBasicAudio->put_Volume(ToAttenuation(value)), FAILED_TO_SET_VOLUME);
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>使うチャンネル（左だけ、右だけ、両方）</summary>
        public HorizontalAlignment Balance
        {
            set
            {
                try
                {
                    // Stored first for the same reason as the volume, then mapped by ToBalance.
                    balance = value;
                    if (pBasicAudio != null && hasAudio)
                        ThrowIfFailed(pBasicAudio->put_Balance(ToBalance(value)), FAILED_TO_SET_BALANCE);
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>
        /// 再生速度（グラフが受け付けなかった速度を設定したときは、実際の速度が読める）
        /// </summary>
        public double Rate
        {
            get
            {
                double r;
                try
                {
                    // Reads the graph's actual rate back into the rate field, so after a rejected
                    // setting the getter reports the rate in use; without a graph it returns the
                    // stored value.
                    if (pMediaSeeking != null)
                        ThrowIfFailed(pMediaSeeking->GetRate(out rate), FAILED_TO_GET_RATE);
                    r = rate;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    r = 1.0;
                }
                return r;
            }
            set
            {
                try
                {
                    // Without a graph the requested rate is only stored, and OpenMediaFile applies
                    // it to the next graph.
                    if (pMediaSeeking == null)
                        rate = value;
                    // 受け付けられない速度では今の速度のまま
                    else if (pMediaSeeking->SetRate(value) < 0)
                        ThrowIfFailed(pMediaSeeking->GetRate(out rate), FAILED_TO_GET_RATE);
                    else
                        rate = value;
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>イコライザの各帯域のゲイン（dB、-15～15。帯域はEQUALIZER_CENTERSの順）</summary>
        public float[] Gains
        {
            set
            {
                try
                {
                    // Stored before applying so a new graph receives the same gains through
                    // ApplyAudioSettings; ApplyGains ignores a null array.
                    gains = value;
                    ApplyGains();
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        #endregion 再生の操作

        #region 映像

        /// <summary>
        /// 映像を描画先コントロールの大きさに合わせる
        /// </summary>
        public void SetVideoSize()
        {
            try
            {
                if (pWindowlessControl == null || !hasVideo)
                    return;
                int width, height, arWidth, arHeight;
                ThrowIfFailed(pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight), FAILED_TO_GET_VIDEO_SIZE);
                // The source is the full native frame and the destination the full client area, so
                // the video is stretched to the control; GetNativeAspectRatio gives the native
                // ratio separately.
                var source = new RECT(0, 0, width, height);
                var destination = new RECT(0, 0, ownerControl.ClientSize.Width, ownerControl.ClientSize.Height);
                ThrowIfFailed(pWindowlessControl->SetVideoPosition(&source, &destination), FAILED_TO_SET_VIDEO_SIZE);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// 映像に字幕画像を重ねる（COLOR_KEYの色は透ける。nullで重ねるのをやめる）
        /// </summary>
        /// <param name="bitmap">映像と同じ大きさの画像</param>
        public void MixBitmap(Bitmap bitmap)
        {
            try
            {
                if (pMixerBitmap == null || !hasVideo)
                    return;
                var alpha = new VMR9AlphaBitmap();
                // A null bitmap sends a disable request, which removes the overlay.
                if (bitmap == null)
                {
                    alpha.dwFlags = VMR9AlphaBitmapFlags.VMR9AlphaBitmap_Disable;
                    ThrowIfFailed(pMixerBitmap->SetAlphaBitmap(&alpha), FAILED_TO_MIX_BITMAP);
                    return;
                }
                using (var g = Graphics.FromImage(bitmap))
                {
                    // The bitmap is handed over through a device context, released in finally so
                    // the Graphics can be disposed even when SetAlphaBitmap fails.
                    var hdc = g.GetHdc();
                    try
                    {
                        // SrcColorKey makes pixels of COLOR_KEY transparent; rDest from 0 to 1 in
                        // normalized coordinates covers the whole video, and fAlpha 1.0 draws the
                        // remaining pixels fully opaque.
                        alpha.dwFlags = VMR9AlphaBitmapFlags.VMR9AlphaBitmap_hDC | VMR9AlphaBitmapFlags.VMR9AlphaBitmap_SrcColorKey;
                        alpha.hdc = hdc;
                        alpha.rSrc = new RECT(0, 0, bitmap.Width, bitmap.Height);
                        alpha.rDest = new NORMALIZEDRECT(0, 0, 1, 1);
                        alpha.fAlpha = 1.0f;
                        alpha.clrSrcKey = ColorTranslator.ToWin32(COLOR_KEY);
                        ThrowIfFailed(pMixerBitmap->SetAlphaBitmap(&alpha), FAILED_TO_MIX_BITMAP);
                    }
                    finally
                    {
                        g.ReleaseHdc(hdc);
                    }
                }
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion 映像

        #region DVD

        /// <summary>タイトル番号（ファイルでは設定された値。DVDでは設定するとそのタイトルを再生する）</summary>
        public int CurrentTitle
        {
            get
            {
                int title;
                try
                {
                    DVD_PLAYBACK_LOCATION2 location;
                    // On a DVD the title is read from the current location and cached; otherwise,
                    // or when the read fails, the cached value is returned.
                    if (pDvdInfo != null && pDvdInfo->GetCurrentLocation(out location) >= 0)
                        currentTitle = (int)location.TitleNum;
                    title = currentTitle;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    title = 0;
                }
                return title;
            }
            set
            {
                try
                {
                    // Without DVD control the number is only stored. On a DVD, zero or negative
                    // numbers and the title already playing are ignored; the comparison reads
                    // CurrentTitle from the disc, and a forbidden PlayTitle leaves currentTitle
                    // unchanged.
                    if (pDvdControl == null)
                        currentTitle = value;
                    else if (value > 0 && value != CurrentTitle
                        && CheckDvdResult(pDvdControl->PlayTitle((uint)value, DVD_CMD_FLAGS.DVD_CMD_FLAG_None), FAILED_TO_PLAY_TITLE))
                        currentTitle = value;
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>チャプター番号（DVD以外は0）</summary>
        public int CurrentChapter
        {
            get
            {
                int chapter = 0;
                try
                {
                    DVD_PLAYBACK_LOCATION2 location;
                    if (pDvdInfo != null && pDvdInfo->GetCurrentLocation(out location) >= 0)
                        chapter = (int)location.ChapterNum;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    chapter = 0;
                }
                return chapter;
            }
        }

        /// <summary>今のタイトルのチャプター数（DVD以外は0）</summary>
        public int ChapterCount
        {
            get
            {
                int count = 0;
                try
                {
                    uint chapters;
                    // Counts the chapters of the title returned by CurrentTitle, which on a DVD is
                    // read fresh from the disc.
                    if (pDvdInfo != null && pDvdInfo->GetNumberOfChapters((uint)CurrentTitle, out chapters) >= 0)
                        count = (int)chapters;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    count = 0;
                }
                return count;
            }
        }

        /// <summary>DVDのドメイン（DVD以外はUnknown）</summary>
        public EnumDvdDomain DvdDomain
        {
            get
            {
                EnumDvdDomain dvdDomain = EnumDvdDomain.Unknown;
                try
                {
                    DVD_DOMAIN domain;
                    if (pDvdInfo != null && pDvdInfo->GetCurrentDomain(out domain) >= 0)
                    {
                        // The video manager menu maps to Root and the title set menu to
                        // Subpicture; any domain not listed, such as first play, stays Unknown.
                        switch (domain)
                        {
                            case DVD_DOMAIN.DVD_DOMAIN_VideoManagerMenu: dvdDomain = EnumDvdDomain.Root; break;
                            case DVD_DOMAIN.DVD_DOMAIN_VideoTitleSetMenu: dvdDomain = EnumDvdDomain.Subpicture; break;
                            case DVD_DOMAIN.DVD_DOMAIN_Title: dvdDomain = EnumDvdDomain.Title; break;
                            case DVD_DOMAIN.DVD_DOMAIN_Stop: dvdDomain = EnumDvdDomain.Stop; break;
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    dvdDomain = EnumDvdDomain.Unknown;
                }
                return dvdDomain;
            }
        }

        /// <summary>前のチャプターを再生</summary>
        public void PlayPrevChapter()
        {
            try
            {
                // A prohibited chapter jump is reported to the user by CheckDvdResult; its boolean
                // result is not needed here.
                if (pDvdControl != null)
                    CheckDvdResult(pDvdControl->PlayPrevChapter(DVD_CMD_FLAGS.DVD_CMD_FLAG_None), FAILED_TO_PLAY_CHAPTER);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>次のチャプターを再生</summary>
        public void PlayNextChapter()
        {
            try
            {
                if (pDvdControl != null)
                    CheckDvdResult(pDvdControl->PlayNextChapter(DVD_CMD_FLAGS.DVD_CMD_FLAG_None), FAILED_TO_PLAY_CHAPTER);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>今のチャプターを頭から再生</summary>
        public void ReplayChapter()
        {
            try
            {
                if (pDvdControl != null)
                    CheckDvdResult(pDvdControl->ReplayChapter(DVD_CMD_FLAGS.DVD_CMD_FLAG_None), FAILED_TO_PLAY_CHAPTER);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>DVDのメニューを表示する</summary>
        public void ShowDvdMenu(EnumDvdMenu menu)
        {
            try
            {
                if (pDvdControl == null)
                    return;
                DVD_MENU_ID menuId;
                // Any menu value not listed, including Root, shows the root menu.
                switch (menu)
                {
                    case EnumDvdMenu.Title: menuId = DVD_MENU_ID.DVD_MENU_Title; break;
                    case EnumDvdMenu.Subpicture: menuId = DVD_MENU_ID.DVD_MENU_Subpicture; break;
                    case EnumDvdMenu.Audio: menuId = DVD_MENU_ID.DVD_MENU_Audio; break;
                    case EnumDvdMenu.Chapter: menuId = DVD_MENU_ID.DVD_MENU_Chapter; break;
                    case EnumDvdMenu.Angle: menuId = DVD_MENU_ID.DVD_MENU_Angle; break;
                    default: menuId = DVD_MENU_ID.DVD_MENU_Root; break;
                }
                var hr = pDvdControl->ShowMenu(menuId, DVD_CMD_FLAGS.DVD_CMD_FLAG_None);
                // VFW_E_DVD_INVALIDDOMAIN is shown as the menu not existing rather than as an
                // error carrying an HRESULT.
                if (hr == HResult.VFW_E_DVD_INVALIDDOMAIN)
                    MessageBox.Show(MENU_DOES_NOT_EXIST);
                else
                    CheckDvdResult(hr, FAILED_TO_SHOW_MENU);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>マウス位置のメニューボタンを選ぶ</summary>
        /// <param name="x">描画先コントロール上のX座標</param>
        /// <param name="y">描画先コントロール上のY座標</param>
        public void SelectMenuButton(int x, int y)
        {
            try
            {
                if (pDvdControl == null)
                    return;
                // Mouse coordinates are converted to video coordinates by ToVideoPoint before the
                // button is looked up.
                var hr = pDvdControl->SelectAtPosition(ToVideoPoint(x, y));
                // ボタンのない所はいつものことなので知らせない
                if (hr != HResult.VFW_E_DVD_NO_BUTTON)
                    CheckDvdResult(hr, FAILED_TO_OPERATE_MENU_BUTTON);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>マウス位置のメニューボタンを押す</summary>
        /// <param name="x">描画先コントロール上のX座標</param>
        /// <param name="y">描画先コントロール上のY座標</param>
        public void ActivateMenuButton(int x, int y)
        {
            try
            {
                if (pDvdControl == null)
                    return;
                // Same button lookup as SelectMenuButton, but the button found is activated.
                var hr = pDvdControl->ActivateAtPosition(ToVideoPoint(x, y));
                if (hr != HResult.VFW_E_DVD_NO_BUTTON)
                    CheckDvdResult(hr, FAILED_TO_OPERATE_MENU_BUTTON);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion DVD

        #region クラス内部で使用するフィールドとメソッド

        /// <summary>
        /// HRESULTが失敗を表すときは、メッセージとHRESULTを載せた例外を投げる
        /// </summary>
        protected internal static void ThrowIfFailed(int hr, string message)
        {
            // Negative HRESULTs are failures; success codes such as S_FALSE pass. Example: E_FAIL
            // (0x80004005) gives the message, a new line, HRESULT_HEAD and 80004005, and the
            // HRESULT becomes the exception's ErrorCode.
            if (hr < 0)
                throw new COMException(message + Environment.NewLine + HRESULT_HEAD + hr.ToString("X8"), hr);
        }

        /// <summary>
        /// DVDの操作結果を調べる（製作者が禁止した操作はそう知らせてfalseを返す）
        /// </summary>
        protected static bool CheckDvdResult(int hr, string message)
        {
            // An operation the disc prohibits gets UOP_FORBID_OPERATION and false, so callers skip
            // their follow-up update; every other failure throws.
            if (hr == HResult.VFW_E_DVD_OPERATION_INHIBITED)
            {
                MessageBox.Show(UOP_FORBID_OPERATION);
                return false;
            }
            ThrowIfFailed(hr, message);
            return true;
        }

        /// <summary>
        /// VMR9（ウィンドウレス）をグラフに加え、描画先をownerControlにする
        /// </summary>
        protected void AddVideoRenderer()
        {
            // pVmr and pConfig are released when done, because the graph holds the filter after
            // AddFilter, and pWindowlessControl and pMixerBitmap keep their own references from
            // QueryInterface.
            IBaseFilter* pVmr = null;
            IVMRFilterConfig9* pConfig = null;
            try
            {
                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.VideoMixingRenderer9, out pVmr), FAILED_TO_CREATE_VMR9);
                ThrowIfFailed(pFilterGraph->AddFilter(pVmr, VMR9), FAILED_TO_ADD_VMR9);
                ThrowIfFailed(pVmr->QueryInterface(out pConfig), FAILED_TO_GET_FILTER_CONFIG);
                // Windowless mode has to be chosen before the renderer's input is connected, which
                // is why this runs before RenderFile in OpenMediaFile.
                ThrowIfFailed(pConfig->SetRenderingMode(VMR9Mode.VMR9Mode_Windowless), FAILED_TO_SET_RENDERING_MODE);
                ThrowIfFailed(pVmr->QueryInterface(out pWindowlessControl), FAILED_TO_GET_WINDOWLESS_CONTROL);
                ThrowIfFailed(pWindowlessControl->SetVideoClippingWindow(ownerControl.Handle), FAILED_TO_SET_VIDEO_CLIPPING_WINDOW);
                ThrowIfFailed(pVmr->QueryInterface(out pMixerBitmap), FAILED_TO_GET_MIXER_BITMAP);
            }
            finally
            {
                if (pConfig != null)
                    pConfig->Release();
                if (pVmr != null)
                    pVmr->Release();
            }
        }

        /// <summary>
        /// 音声の経路に8帯域のイコライザ（DirectSoundのパラメトリックイコライザ）を加える
        /// </summary>
        protected void AddEqualizers()
        {
            // Eight DMO wrapper filters named PARAM_EQ plus the index, ParamEq0 to ParamEq7, each
            // wrapping the standard parametric equalizer; band i is centered at
            // EQUALIZER_CENTERS[i] with EQUALIZER_BANDWIDTH and starts at 0 dB gain.
            for (var i = 0; i < 8; i++)
            {
                IBaseFilter* pDmo = null;
                IDMOWrapperFilter* pWrapper = null;
                try
                {
                    ThrowIfFailed(Ole32.CoCreateInstance(CLSID.DMOWrapperFilter, out pDmo), FAILED_TO_CREATE_EQUALIZER);
                    ThrowIfFailed(pDmo->QueryInterface(out pWrapper), FAILED_TO_CREATE_EQUALIZER);
                    ThrowIfFailed(pWrapper->Init(CLSID.DSFX_STANDARD_PARAMEQ, CLSID.DMOCATEGORY_AUDIO_EFFECT), FAILED_TO_CREATE_EQUALIZER);
                    ThrowIfFailed(pFilterGraph->AddFilter(pDmo, PARAM_EQ + i), FAILED_TO_ADD_EQUALIZER);
                    // ppEqualizers[i] keeps its own reference, so the local pDmo and pWrapper can
                    // be released in finally; a failure on band i throws with the earlier bands
                    // already in the graph.
                    ThrowIfFailed(pDmo->QueryInterface(out ppEqualizers[i]), FAILED_TO_CREATE_EQUALIZER);
                    var param = new DSFXParamEq { fCenter = EQUALIZER_CENTERS[i], fBandwidth = EQUALIZER_BANDWIDTH, fGain = 0 };
                    ThrowIfFailed(ppEqualizers[i]->SetAllParameters(&param), FAILED_TO_SET_GAIN);
                }
                finally
                {
                    if (pWrapper != null)
                        pWrapper->Release();
                    if (pDmo != null)
                        pDmo->Release();
                }
            }
        }

        /// <summary>
        /// 再生の操作に使うインターフェイスを取り、映像と音声の有無を調べる
        /// </summary>
        protected void TakePlaybackInterfaces()
        {
            ThrowIfFailed(pFilterGraph->QueryInterface(out pBasicAudio), FAILED_TO_GET_BASIC_AUDIO);
            // 音声レンダラがなければ音量は取れない（E_NOTIMPL）
            int attenuation;
            hasAudio = pBasicAudio->get_Volume(out attenuation) >= 0;
            // The graph posts the message wm to ownerControl's window when events are queued, and
            // OnEvent drains them.
            ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaControl), FAILED_TO_GET_MEDIA_CONTROL);
            ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaEventEx), FAILED_TO_GET_MEDIA_EVENT_EX);
            ThrowIfFailed(pMediaEventEx->SetNotifyWindow(ownerControl.Handle, wm, IntPtr.Zero), FAILED_TO_SET_NOTIFY_WINDOW);
            // VMR9の入力がつながっていなければ映像はない
            int width, height, arWidth, arHeight;
            // pWindowlessControl must already be set by AddVideoRenderer or OpenDvd; a zero width
            // or height also counts as no video.
            hasVideo = pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight) >= 0 && width > 0 && height > 0;
        }

        /// <summary>
        /// 開く前に設定された音量・バランス・イコライザを新しいグラフにも効かせる
        /// </summary>
        protected void ApplyAudioSettings()
        {
            // Without an audio renderer none of the settings can be applied; they stay stored for
            // the next open.
            if (!hasAudio)
                return;
            ThrowIfFailed(pBasicAudio->put_Volume(ToAttenuation(volume)), FAILED_TO_SET_VOLUME);
            ThrowIfFailed(pBasicAudio->put_Balance(ToBalance(balance)), FAILED_TO_SET_BALANCE);
            ApplyGains();
        }

        /// <summary>イコライザのゲインを設定する</summary>
        protected void ApplyGains()
        {
            if (gains == null)
                return;
            // Applies min(8, gains.Length) bands: a five-element array changes bands 0 to 4 and
            // leaves the rest as they are, and elements beyond the eighth are ignored.
            for (var i = 0; i < 8 && i < gains.Length; i++)
            {
                if (ppEqualizers[i] == null)
                    continue;
                DSFXParamEq param;
                // Reading all parameters first keeps each band's center and bandwidth while only
                // the gain is replaced.
                ThrowIfFailed(ppEqualizers[i]->GetAllParameters(&param), FAILED_TO_SET_GAIN);
                param.fGain = gains[i];
                ThrowIfFailed(ppEqualizers[i]->SetAllParameters(&param), FAILED_TO_SET_GAIN);
            }
        }

        /// <summary>
        /// 映像本来のアスペクト比（映像がなければ空）
        /// </summary>
        protected Size GetNativeAspectRatio()
        {
            if (pWindowlessControl == null || !hasVideo)
                return Size.Empty;
            int width, height, arWidth, arHeight;
            ThrowIfFailed(pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight), FAILED_TO_GET_VIDEO_SIZE);
            // Returns the aspect-ratio pair from GetNativeVideoSize, not the pixel size.
            return new Size(arWidth, arHeight);
        }

        /// <summary>描画先コントロールの座標を映像の座標にする</summary>
        protected Point ToVideoPoint(int x, int y)
        {
            int width, height, arWidth, arHeight;
            // Without video, a sized control or a readable native size, the point is passed
            // through unchanged.
            if (pWindowlessControl == null || !hasVideo || ownerControl.Width <= 0 || ownerControl.Height <= 0
                || pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight) < 0)
                return new Point(x, y);
            // Scales by native size over control size: x 320 on a 640-wide control with 720-wide
            // video gives 320*720/640 = 360; integer division truncates.
            return new Point(x * width / ownerControl.Width, y * height / ownerControl.Height);
        }

        /// <summary>DVDのタイムコードのフラグに合うタイムコード</summary>
        protected static TimeCode ToTimeCode(uint flags)
        {
            // The 25 fps flag is tested first, then drop frame; with neither set, 29.97 non-drop
            // is assumed.
            if ((flags & (uint)DVD_TIMECODE_FLAGS.DVD_TC_FLAG_25fps) != 0)
                return TimeCode.NonDropFrames25_0;
            if ((flags & (uint)DVD_TIMECODE_FLAGS.DVD_TC_FLAG_DropFrame) != 0)
                return TimeCode.DropFrames29_97;
            return TimeCode.NonDropFrames29_97;
        }

        /// <summary>音量（0～100）を減衰量（1/100 dB、-10000～0）にする</summary>
        internal static int ToAttenuation(int value)
        {
            // Maps volume on a log scale, 20 dB per decade in 1/100 dB: 50 gives 2000*log10(0.5),
            // about -602, 10 gives -2000 and 1 gives -4000; 0 and below clamp to the minimum
            // -10000, 100 and above to 0.
            if (value <= 0)
                return -10000;
            if (value >= 100)
                return 0;
            return (int)(2000 * Math.Log10(value / 100.0));
        }

        /// <summary>使うチャンネルをバランス（-10000：左だけ ～ 10000：右だけ）にする</summary>
        protected static int ToBalance(HorizontalAlignment value)
        {
            // Center, and any other value, gives 0 so both channels play equally.
            if (value == HorizontalAlignment.Left)
                return -10000;
            if (value == HorizontalAlignment.Right)
                return 10000;
            return 0;
        }

        /// <summary>
        /// Stored settings kept across opens and closes and pushed into each new graph by
        /// ApplyAudioSettings and OpenMediaFile; gains stays null until Gains is set, and until
        /// then ApplyGains does nothing.
        /// </summary>
        protected int volume = 100;
        protected HorizontalAlignment balance = HorizontalAlignment.Center;
        protected double rate = 1.0;
        protected float[] gains;

        /// <summary>イコライザの各帯域の中心周波数（Hz、1オクターブごと）</summary>
        protected static float[] EQUALIZER_CENTERS = { 100, 200, 400, 800, 1600, 3200, 6400, 12800 };
        /// <summary>イコライザの帯域幅（半音、12で1オクターブ）</summary>
        protected static float EQUALIZER_BANDWIDTH = 12;
        /// <summary>重ねる字幕画像で透けさせる色（Assistantが背景を塗る色）</summary>
        protected static Color COLOR_KEY = Color.DarkSlateGray;
        /// <summary>状態の取得で待つ時間（ミリ秒）</summary>
        protected static int STATE_TIMEOUT = 100;
        /// <summary>波形変換の進み具合を知らせる間隔（ミリ秒）</summary>
        protected static int PROGRESS_INTERVAL = 100;

        /// <summary>
        /// PARAM_EQ gets the band index appended for each equalizer's filter name; WAVE_RENDERER
        /// names the file renderer in the conversion graph.
        /// </summary>
        protected static string PARAM_EQ = "ParamEq";
        protected static string WAVE_RENDERER = "ZentalioWRendererDst";

        //エラーメッセージ

        protected static string FAILED_TO_CREATE_FILTER_GRAPH = "フィルタグラフの作成に失敗しました。";
        protected static string FAILED_TO_CREATE_VMR9 = "VMR9の作成に失敗しました。";
        protected static string FAILED_TO_ADD_VMR9 = "VMR9のフィルタグラフへの追加に失敗しました。";
        protected static string FAILED_TO_GET_FILTER_CONFIG = "フィルタコンフィグの取得に失敗しました。";
        protected static string FAILED_TO_SET_RENDERING_MODE = "レンダリングモードの設定に失敗しました。";
        protected static string FAILED_TO_GET_WINDOWLESS_CONTROL = "ウィンドウレスコントロールの取得に失敗しました。";
        protected static string FAILED_TO_SET_VIDEO_CLIPPING_WINDOW = "映像の描画先の設定に失敗しました。";
        protected static string FAILED_TO_GET_MIXER_BITMAP = "ミキサービットマップの取得に失敗しました。";
        protected static string FAILED_TO_CREATE_EQUALIZER = "イコライザの作成に失敗しました。";
        protected static string FAILED_TO_ADD_EQUALIZER = "イコライザのフィルタグラフへの追加に失敗しました。";
        /// <summary>
        /// Shared by OpenMediaFile and ConvertSoundWaveFile when RenderFile fails.
        /// </summary>
        protected static string FAILED_TO_RENDER = "レンダリングに失敗しました。";
        protected static string FAILED_TO_GET_BASIC_AUDIO = "基本音声の取得に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_CONTROL = "メディアコントロールの取得に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_SEEKING = "メディアシーキングの取得に失敗しました。";
        protected static string FAILED_TO_SET_TIME_FORMAT = "時間フォーマットの設定に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_EVENT_EX = "メディアイベントExの取得に失敗しました。";
        protected static string FAILED_TO_SET_NOTIFY_WINDOW = "イベント通知先の設定に失敗しました。";
        protected static string FAILED_TO_CREATE_DVD_GRAPH_BUILDER = "DVDグラフビルダの作成に失敗しました。";
        protected static string FAILED_TO_GET_FILTER_GRAPH = "フィルタグラフの取得に失敗しました。";
        protected static string FAILED_TO_GET_DVD_CONTROL = "DVDコントロールの取得に失敗しました。";
        protected static string FAILED_TO_GET_DVD_INFO = "DVD情報の取得に失敗しました。";
        protected static string FAILED_TO_CREATE_WAVE_RENDERER = "波形レンダラの作成に失敗しました。";
        protected static string FAILED_TO_SET_FILE_NAME = "出力ファイル名の設定に失敗しました。";
        protected static string FAILED_TO_ADD_WAVE_RENDERER = "波形レンダラのフィルタグラフへの追加に失敗しました。";
        /// <summary>
        /// Also used when the conversion graph finishes with an event other than EC_COMPLETE.
        /// </summary>
        protected static string FAILED_TO_CONVERT_SOUND_WAVE = "音声波形の変換に失敗しました。";
        protected static string FAILED_TO_RUN = "再生に失敗しました。";
        protected static string FAILED_TO_PAUSE = "一時停止に失敗しました。";
        protected static string FAILED_TO_STOP = "停止に失敗しました。";
        protected static string FAILED_TO_GET_FILTER_STATE = "フィルタの状態の取得に失敗しました。";
        protected static string FAILED_TO_GET_DURATION = "デュレーションの取得に失敗しました。";
        protected static string FAILED_TO_SET_CURRENT_POSITION = "再生位置の設定に失敗しました。";
        protected static string FAILED_TO_SET_VOLUME = "音量の設定に失敗しました。";
        protected static string FAILED_TO_SET_BALANCE = "左右バランスの設定に失敗しました。";
        protected static string FAILED_TO_GET_RATE = "再生速度の取得に失敗しました。";
        /// <summary>
        /// Used for reading and writing equalizer parameters in ApplyGains and for the initial gain
        /// in AddEqualizers.
        /// </summary>
        protected static string FAILED_TO_SET_GAIN = "イコライザの設定に失敗しました。";
        protected static string FAILED_TO_SET_VIDEO_SIZE = "映像サイズの設定に失敗しました。";
        protected static string FAILED_TO_MIX_BITMAP = "字幕画像の合成に失敗しました。";
        protected static string FAILED_TO_GET_EVENT = "イベントの取得に失敗しました。";
        protected static string FAILED_TO_FREE_EVENT_PARAMS = "イベントパラメータの解放に失敗しました。";
        protected static string FAILED_TO_PLAY_TITLE = "タイトルの再生に失敗しました。";
        protected static string FAILED_TO_PLAY_CHAPTER = "チャプターの移動に失敗しました。";
        protected static string FAILED_TO_SHOW_MENU = "メニューの表示に失敗しました。";
        /// <summary>
        /// Shared by SelectMenuButton and ActivateMenuButton.
        /// </summary>
        protected static string FAILED_TO_OPERATE_MENU_BUTTON = "メニューボタンの操作に失敗しました。";

        #endregion クラス内部で使用するフィールドとメソッド
    }
}
