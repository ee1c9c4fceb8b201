/*
 * Plays one audio file through a DirectShow filter graph that RenderFile builds, and offers play,
 * stop, seek, volume and a running-state query. SetMedia releases any earlier graph, builds a new
 * one, keeps the audio, control, seeking and event interfaces in fields and reads the duration.
 * Every other member checks its pointer for null and does nothing while no graph is loaded. The
 * graph posts a window message to the given control, and OnEvent empties the event queue and stops
 * at the end of the stream. ReleaseInterfaces stops and releases everything, and sets isReleasing
 * so that OnEvent ignores events in the meantime.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SeldaVex;
using SyveRex;
using static BrariDex.DshowControler;
using TimeSpan = SeldaVex.TimeSpan;
namespace EvsaZo
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗ処理クラス（音声メディアの再生）
    /// </summary>
    public unsafe partial class SoundControler
    {
        #region 音声メディアを開いて操作する作業

        /// <summary>再生中かどうか</summary>
        public bool IsPlaying
        {
            get
            {
                bool isPlaying;
                try
                {
                    // With no graph the state stays Stopped, so IsPlaying reports false instead of
                    // failing.
                    FILTER_STATE state = FILTER_STATE.State_Stopped;
                    // GetState waits up to STATE_TIMEOUT (100 ms) for a pending state change to
                    // settle before it answers.
                    if (pMediaControl != null)
                        ThrowIfFailed(pMediaControl->GetState(STATE_TIMEOUT, out state), FAILED_TO_GET_FILTER_STATE);
                    isPlaying = state == FILTER_STATE.State_Running;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    // A failed query is reported through ErrMsg.Show and counts as not playing.
                    isPlaying = false;
                }
                return isPlaying;
            }
        }

        /// <summary>
        /// 音声メディアをレンダリングする（再生が終わるとcontrolにwmが届く。LParamはparam）
        /// </summary>
        /// <param name="fileName">メディアファイル名</param>
        /// <param name="control">イベントの通知先</param>
        /// <param name="wm">イベント通知用メッセージ</param>
        /// <param name="param">イベントの識別子</param>
        public void SetMedia(string fileName, Control control, int wm, IntPtr param)
        {
            // failedFileName is set on a COM failure and a later success does not clear it, so
            // asking again for that name returns at once and leaves whatever graph is loaded
            // untouched.
            try
            {
                // 開けなかったメディアは開き直さない（再生のたびに同じエラーを出さない）
                if (fileName == failedFileName)
                    return;
                // The earlier graph is stopped and released before a new one is built.
                ReleaseInterfaces();

                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.FilterGraph, out pFilterGraph), FAILED_TO_CREATE_FILTER_GRAPH);
                // RenderFile lets DirectShow choose and connect the decoders and the default audio
                // renderer for the file.
                ThrowIfFailed(pFilterGraph->RenderFile(fileName, null), FAILED_TO_RENDER);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pBasicAudio), FAILED_TO_GET_BASIC_AUDIO);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaControl), FAILED_TO_GET_MEDIA_CONTROL);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaSeeking), FAILED_TO_GET_MEDIA_SEEKING);
                // MEDIA_TIME makes positions and the duration use 100-nanosecond units, the units
                // From100NanoSec and To100NanoSec work in; a 3-minute file reports 1,800,000,000.
                ThrowIfFailed(pMediaSeeking->SetTimeFormat(TimeFormat.MEDIA_TIME), FAILED_TO_SET_TIME_FORMAT);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaEventEx), FAILED_TO_GET_MEDIA_EVENT_EX);
                // From here on the graph posts wm to the control's window with param as LParam
                // when events are queued, and the owner answers by calling OnEvent.
                ThrowIfFailed(pMediaEventEx->SetNotifyWindow(control.Handle, wm, param), FAILED_TO_SET_NOTIFY_WINDOW);
                long time;
                ThrowIfFailed(pMediaSeeking->GetDuration(out time), FAILED_TO_GET_DURATION);
                // CurrentPosition clamps seeks against this duration.
                duration = TimeSpan.From100NanoSec(time);
                // isRendered becomes true only after every step above has completed.
                isRendered = true;
            }
            catch (COMException e)
            {
                // A COM failure part way through releases whatever was already acquired, remembers
                // the name so that the same file is not retried, and shows the error text.
                ReleaseInterfaces();
                failedFileName = fileName;
                MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is only reported, and the name is not recorded.
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>再生位置（[0, デュレーション]にまるめる）</summary>
        public PlayTime CurrentPosition
        {
            set
            {
                try
                {
                    if (pMediaSeeking == null)
                        return;
                    // The value is clamped into [0, duration]: with a 90-second duration, 120 s
                    // becomes 90 s and -5 s becomes 0.
                    if (value > PlayTime.Zero + duration)
                        value = PlayTime.Zero + duration;
                    if (value < PlayTime.Zero)
                        value = PlayTime.Zero;
                    // In 100-ns units, 1.5 s becomes 15,000,000.
                    var time = (long)value.To100NanoSec();
                    // Only the start position moves; NoPositioning leaves the stop position as it
                    // was.
                    ThrowIfFailed(pMediaSeeking->SetPositions(&time, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_AbsolutePositioning, null, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_NoPositioning), FAILED_TO_SET_CURRENT_POSITION);
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>音量（0～100）</summary>
        public int Volume
        {
            set
            {
                try
                {
                    if (pBasicAudio == null)
                        return;
                    // IBasicAudio takes attenuation in hundredths of a decibel, from -10000
                    // (silent) to 0 (full), so the 0–100 value passes through ToAttenuation first.
                    ThrowIfFailed(pBasicAudio->put_Volume(BrariDex.DshowControler.ToAttenuation(value)), FAILED_TO_SET_VOLUME);
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>再生</summary>
        public void Play()
        {
            try
            {
                // Without a graph this silently does nothing, so Play before SetMedia has no
                // effect.
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Run(), FAILED_TO_RUN);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>停止</summary>
        public void Stop()
        {
            try
            {
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Stop(), FAILED_TO_STOP);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// グラフのイベントを処理する（終わりまで再生したら停止する）
        /// </summary>
        /// <param name="param">イベントの識別子</param>
        public void OnEvent(IntPtr param)
        {
            try
            {
                // 解放中（ファイナライザから）に届いた通知は捨てる
                if (pMediaEventEx == null || isReleasing)
                    return;
                int eventCode;
                IntPtr param1, param2;
                // With a zero timeout GetEvent returns a failure code as soon as the queue is
                // empty, which ends the loop, so one call handles every queued event.
                while (pMediaEventEx->GetEvent(out eventCode, out param1, out param2, 0) >= 0)
                {
                    // EC_COMPLETE means the streams have reached their end; stopping puts the
                    // graph in Stopped, so IsPlaying then reports false.
                    if (eventCode == EventCode.EC_COMPLETE)
                        Stop();
                    // Each event's parameters are freed after GetEvent, whatever the event code.
                    pMediaEventEx->FreeEventParams(eventCode, param1, param2);
                }
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// フィルタなどを開放する
        /// </summary>
        public void ReleaseInterfaces()
        {
            // The flag is set before anything is stopped, so OnEvent ignores the queue if it runs
            // during the release.
            isReleasing = true;
            // The finally block clears isReleasing even when a release step throws.
            try
            {
                // The graph is stopped before any interface is released.
                if (pMediaControl != null)
                    pMediaControl->Stop();
                if (pMediaEventEx != null)
                {
                    // The notify window is detached first, so no more messages are posted for a
                    // graph that is going away.
                    pMediaEventEx->SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
                    pMediaEventEx->Release();
                }
                if (pMediaSeeking != null)
                    pMediaSeeking->Release();
                if (pMediaControl != null)
                    pMediaControl->Release();
                if (pBasicAudio != null)
                    pBasicAudio->Release();
                // The filter graph itself is released last, after the interfaces queried from it.
                if (pFilterGraph != null)
                    pFilterGraph->Release();
                // The pointers are set to null, so the null checks in every member treat the
                // instance as having no media.
                pFilterGraph = null;
                pBasicAudio = null;
                pMediaControl = null;
                pMediaSeeking = null;
                pMediaEventEx = null;
                duration = TimeSpan.Zero;
                isRendered = false;
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            finally
            { isReleasing = false; }
        }

        #endregion 音声メディアを開いて操作する作業

        #region クラス内部で使用するフィールドとメソッド

        /// <summary>レンダリングできなかったメディア</summary>
        protected string failedFileName;

        /// <summary>状態の取得で待つ時間（ミリ秒）</summary>
        protected static int STATE_TIMEOUT = 100;

        #endregion クラス内部で使用するフィールドとメソッド
    }
}
