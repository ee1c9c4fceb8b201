/*
 * Plays a sign-language video with its sound muted, drawn into a WinForms control by a Video
 * Mixing Renderer 9 in windowless mode. SetMediaFile releases any earlier graph, adds the renderer
 * before RenderFile so that the video connects to it, and silences the audio. It keeps the
 * control, seeking, event and windowless-control pointers in fields and releases its temporary
 * renderer, config and audio pointers on exit. Play fits the picture to the control again when the
 * control or its client size has changed, and OnEvent empties the event queue and pauses at the
 * end. ReleaseInterfaces stops and releases the graph, then TakeInterfacesNull clears the fields
 * and sizes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SeldaVex;
using SyveRex;
using static BrariDex.DshowControler;
using TimeSpan = SeldaVex.TimeSpan;
namespace MivaVex
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗ処理クラス（手話映像の再生）
    /// </summary>
    public unsafe partial class SignPlayer
    {
        #region 描画先画像を開いて字幕メディアプロパティを操作する作業

        /// <summary>再生中かどうか</summary>
        public bool IsPlaying
        {
            get
            {
                bool isPlaying;
                try
                {
                    // With no graph the state stays Stopped, so the answer is false instead of an
                    // error.
                    FILTER_STATE state = FILTER_STATE.State_Stopped;
                    // GetState waits up to STATE_TIMEOUT (100 ms) for a pending state change to
                    // settle.
                    if (pMediaControl != null)
                        ThrowIfFailed(pMediaControl->GetState(STATE_TIMEOUT, out state), FAILED_TO_GET_FILTER_STATE);
                    isPlaying = state == FILTER_STATE.State_Running;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    // A failed query is reported and counts as not playing.
                    isPlaying = false;
                }
                return isPlaying;
            }
        }

        /// <summary>映像本来の大きさ（取得できなければ空）</summary>
        public Size NativeVideoSize
        {
            get
            {
                // The answer is Size.Empty when there is no renderer or the call returns a failure
                // code; that failure is not thrown.
                Size size = Size.Empty;
                try
                {
                    int width, height, arWidth, arHeight;
                    // The aspect-ratio outputs are ignored, and only the native pixel width and
                    // height are returned.
                    if (pWindowlessControl != null && pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight) >= 0)
                        size = new Size(width, height);
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    size = Size.Empty;
                }
                return size;
            }
        }

        /// <summary>
        /// 手話映像をレンダリングする（音声は消す。再生が終わるとcontrolにwmが届く。LParamはparam）
        /// </summary>
        /// <param name="fileName">メディアファイル名</param>
        /// <param name="control">描画先コントロール</param>
        /// <param name="wm">イベント通知用メッセージ</param>
        /// <param name="param">イベントの識別子</param>
        public void SetMediaFile(string fileName, Control control, int wm, IntPtr param)
        {
            // These three pointers are needed only while the graph is built and are released in
            // finally on every path; pWindowlessControl, queried from the renderer, is kept
            // instead.
            IBaseFilter* pVmr = null;
            IVMRFilterConfig9* pConfig = null;
            IBasicAudio* pBasicAudio = null;
            // The steps run in order, and a step that throws skips all the steps after it.
            try
            {
                // 開けなかったメディアは開き直さない（再生のたびに同じエラーを出さない）
                if (fileName == failedFileName)
                    return;
                // Releasing first also resets videoSize, which makes the next Play fit the
                // picture.
                ReleaseInterfaces();
                // Play compares against ownerControl to decide whether the picture must be fitted
                // again.
                ownerControl = control;
                this.wm = wm;

                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.FilterGraph, out pFilterGraph), FAILED_TO_CREATE_FILTER_GRAPH);
                ThrowIfFailed(Ole32.CoCreateInstance(CLSID.VideoMixingRenderer9, out pVmr), FAILED_TO_CREATE_VMR9);
                // The renderer is added before RenderFile, so the video stream connects to this
                // renderer and not to a default video window.
                ThrowIfFailed(pFilterGraph->AddFilter(pVmr, VMR9), FAILED_TO_ADD_VMR9);
                ThrowIfFailed(pVmr->QueryInterface(out pConfig), FAILED_TO_GET_FILTER_CONFIG);
                // Windowless mode has to be chosen before the renderer's pins are connected, which
                // means before RenderFile.
                ThrowIfFailed(pConfig->SetRenderingMode(VMR9Mode.VMR9Mode_Windowless), FAILED_TO_SET_RENDERING_MODE);
                ThrowIfFailed(pVmr->QueryInterface(out pWindowlessControl), FAILED_TO_GET_WINDOWLESS_CONTROL);
                // The video is drawn inside the control's window, clipped to it.
                ThrowIfFailed(pWindowlessControl->SetVideoClippingWindow(control.Handle), FAILED_TO_SET_VIDEO_CLIPPING_WINDOW);
                ThrowIfFailed(pFilterGraph->RenderFile(fileName, null), FAILED_TO_RENDER);

                // 手話映像の音は出さない（音声のない映像ではE_NOTIMPLになる）
                ThrowIfFailed(pFilterGraph->QueryInterface(out pBasicAudio), FAILED_TO_GET_BASIC_AUDIO);
                // -10000 is the lowest IBasicAudio value, in hundredths of a decibel, which is
                // silence.
                var hr = pBasicAudio->put_Volume(-10000);
                // Only E_NOTIMPL is tolerated; any other failure ends the setup.
                if (hr != HResult.E_NOTIMPL)
                    ThrowIfFailed(hr, FAILED_TO_SET_VOLUME);

                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaControl), FAILED_TO_GET_MEDIA_CONTROL);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaSeeking), FAILED_TO_GET_MEDIA_SEEKING);
                // MEDIA_TIME puts positions and the duration in 100-nanosecond units; a 2-minute
                // clip reports 1,200,000,000.
                ThrowIfFailed(pMediaSeeking->SetTimeFormat(TimeFormat.MEDIA_TIME), FAILED_TO_SET_TIME_FORMAT);
                ThrowIfFailed(pFilterGraph->QueryInterface(out pMediaEventEx), FAILED_TO_GET_MEDIA_EVENT_EX);
                // From here on the graph posts wm to the control with param as LParam, and the
                // owner answers by calling OnEvent.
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
                // A COM failure releases what was already acquired, remembers the name so that it
                // is not retried, and shows the error text.
                ReleaseInterfaces();
                failedFileName = fileName;
                MessageBox.Show(e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is only reported, and the name is not recorded.
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
            finally
            {
                // Releasing these local references does not close the graph, because the graph and
                // pWindowlessControl hold their own references to the renderer.
                if (pBasicAudio != null)
                    pBasicAudio->Release();
                if (pConfig != null)
                    pConfig->Release();
                if (pVmr != null)
                    pVmr->Release();
            }
        }

        /// <summary>
        /// 映像を描画先コントロールの大きさに合わせる
        /// </summary>
        /// <param name="control">描画先コントロール</param>
        public void SetVideoSize(Control control)
        {
            try
            {
                // Without a windowless control, that is with no media loaded, this does nothing.
                if (pWindowlessControl == null)
                    return;
                // The control is recorded so that Play treats it as the current target.
                ownerControl = control;
                int width, height, arWidth, arHeight;
                ThrowIfFailed(pWindowlessControl->GetNativeVideoSize(out width, out height, out arWidth, out arHeight), FAILED_TO_GET_VIDEO_SIZE);
                // The source rectangle is the whole native frame, so nothing is cropped.
                var source = new RECT(0, 0, width, height);
                // Each call passes null for the other rectangle, and IVMRWindowlessControl9 leaves
                // that rectangle unchanged.
                ThrowIfFailed(pWindowlessControl->SetVideoPosition(&source, null), FAILED_TO_SET_SRC_RECT);
                // The destination is the whole client area, so the picture is stretched without
                // keeping its aspect ratio: a 640x480 video in a 320x180 control is drawn at
                // 320x180.
                var destination = new RECT(0, 0, control.ClientSize.Width, control.ClientSize.Height);
                ThrowIfFailed(pWindowlessControl->SetVideoPosition(null, &destination), FAILED_TO_SET_DST_RECT);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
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
                    // The value is clamped into [0, duration]: with a 60-second clip, 75 s becomes
                    // 60 s and -2 s becomes 0.
                    if (value > PlayTime.Zero + duration)
                        value = PlayTime.Zero + duration;
                    if (value < PlayTime.Zero)
                        value = PlayTime.Zero;
                    // In 100-ns units, 2.5 s becomes 25,000,000.
                    var time = (long)value.To100NanoSec();
                    // Only the start position moves; the stop position is left as it was.
                    ThrowIfFailed(pMediaSeeking->SetPositions(&time, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_AbsolutePositioning, null, AM_SEEKING_SEEKING_FLAGS.AM_SEEKING_NoPositioning), FAILED_TO_SET_CURRENT_POSITION);
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>
        /// 再生（描画先コントロールの大きさが変わっていれば合わせてから）
        /// </summary>
        /// <param name="control">描画先コントロール</param>
        public void Play(Control control)
        {
            try
            {
                if (pMediaControl == null)
                    return;
                // The picture is fitted again when the control differs from the last one or its
                // client size differs from videoSize. videoSize is Empty after loading, so the
                // first Play always fits unless the client area is 0x0. For example, if the
                // picture was fitted at 320x180, a resize to 400x225 fits it again.
                if (control != ownerControl || !control.ClientSize.Equals(videoSize))
                {
                    SetVideoSize(control);
                    // videoSize is recorded after fitting, so an unchanged size skips the work
                    // next time.
                    videoSize = control.ClientSize;
                }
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
                // Without a graph this does nothing.
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Pause(), FAILED_TO_PAUSE);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>停止</summary>
        public void Stop()
        {
            try
            {
                // Without a graph this does nothing.
                if (pMediaControl != null)
                    ThrowIfFailed(pMediaControl->Stop(), FAILED_TO_STOP);
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// グラフのイベントを処理する（終わりまで再生したら、最後の画のまま一時停止する）
        /// </summary>
        /// <param name="param">イベントの識別子</param>
        public void OnEvent(IntPtr param)
        {
            try
            {
                if (pMediaEventEx == null)
                    return;
                // With a zero timeout GetEvent returns E_ABORT once the queue is empty, which is
                // the normal exit; any other failure is thrown and reported, which also ends the
                // loop.
                while (true)
                {
                    int eventCode;
                    IntPtr param1, param2;
                    var hr = pMediaEventEx->GetEvent(out eventCode, out param1, out param2, 0);
                    if (hr == HResult.E_ABORT)
                        break;
                    ThrowIfFailed(hr, FAILED_TO_GET_EVENT);
                    // Pause leaves the graph in Paused instead of Stopped, so IsPlaying reports
                    // false.
                    if (eventCode == EventCode.EC_COMPLETE)
                        Pause();
                    // Each event's parameters are freed before the next GetEvent, and a failure
                    // here ends the loop too.
                    ThrowIfFailed(pMediaEventEx->FreeEventParams(eventCode, param1, param2), FAILED_TO_FREE_EVENT_PARAMS);
                }
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// ポインタを忘れる（Releaseはしない）。何も開いていない状態になる
        /// </summary>
        public void TakeInterfacesNull()
        {
            try
            {
                // Nothing is released here; ReleaseInterfaces calls this only after it has
                // released each pointer.
                pFilterGraph = null;
                pWindowlessControl = null;
                pMediaControl = null;
                pMediaSeeking = null;
                pMediaEventEx = null;
                duration = TimeSpan.Zero;
                isRendered = false;
                // Resetting videoSize makes the next Play fit the picture again; ownerControl, wm
                // and failedFileName are left as they are.
                videoSize = Size.Empty;
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// フィルタなどを開放する
        /// </summary>
        public void ReleaseInterfaces()
        {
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
                if (pWindowlessControl != null)
                    pWindowlessControl->Release();
                // The filter graph is released last, after the interfaces queried from it.
                if (pFilterGraph != null)
                    pFilterGraph->Release();
                // Both ways of forgetting the media reset the same state through
                // TakeInterfacesNull.
                TakeInterfacesNull();
            }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion 描画先画像を開いて字幕メディアプロパティを操作する作業

        #region クラス内部で使用するフィールドとメソッド

        /// <summary>レンダリングできなかったメディア</summary>
        protected string failedFileName;
        /// <summary>映像を合わせた描画先の大きさ</summary>
        protected Size videoSize;

        /// <summary>状態の取得で待つ時間（ミリ秒）</summary>
        protected static int STATE_TIMEOUT = 100;

        /// <summary>
        /// Message passed along with a failing Pause result.
        /// </summary>
        protected static string FAILED_TO_PAUSE = "一時停止に失敗しました。";

        #endregion クラス内部で使用するフィールドとメソッド
    }
}
