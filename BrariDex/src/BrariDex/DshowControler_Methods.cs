/*
 * Construction, disposal, state properties and position stepping for a DirectShow playback
 * controller that can hold either a media file or a DVD. The constructor creates a disabled frame
 * timer wired to FrameTimer_Tick, stores the owner control, position timer and message number,
 * clears every COM interface pointer and allocates an eight-slot equalizer pointer array.
 * MediaKind is worked out from which pointers are set, and Rewind, Skip and the frame steps check
 * it first, doing nothing when no media is open. Positions go through CurrentPosition and
 * Duration; ShiftedSpan adds an offset and frameRate sets the frame step. Single-frame playback
 * takes two steps: PlayUntilNextFrame starts playback and the timer, then FrameTimer_Tick pauses
 * and seeks to the stored target.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using SeldaVex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;
namespace BrariDex
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗのメソッド集クラス（一通りの作業）
    /// </summary>
    public unsafe partial class DshowControler : IDisposable
    {
        #region 初期化メソッド

        /// <summary>
        /// 再生系を初期化する
        /// </summary>
        /// <param name="_ownerControl">描画先コントロール</param>
        /// <param name="_positionTimer">再生位置更新用タイマー</param>
        /// <param name="_wm">イベント通知用メッセージ</param>
        public DshowControler(Control _ownerControl, ref Timer _positionTimer, int _wm)
        {
            // Every failure in this constructor is shown through ErrMsg and not rethrown, so a
            // half-initialised controller can still be returned.
            try
            {
                // The frame timer starts disabled. PlayUntilNextFrame enables it, and
                // FrameTimer_Tick disables it again on its first tick.
                var timer = new Timer();
                frameTimer = timer;
                timer.Enabled = false;
                frameTimer.Tick += new EventHandler(FrameTimer_Tick);
                ownerControl = _ownerControl;
                // Only the reference passed in is kept. The constructor neither starts nor
                // configures this timer.
                positionTimer = _positionTimer;
                wm = _wm;
                pDvdGraphBuilder = null;
                pFilterGraph = null;
                pWindowlessControl = null;
                pMixerBitmap = null;
                pBasicAudio = null;
                pMediaControl = null;
                pMediaSeeking = null;
                pMediaEventEx = null;
                pDvdControl = null;
                pDvdInfo = null;
                // This default applies until SetFrameRate is called. It sets the length of one
                // frame step and the grid that ShiftedSpan is rounded to.
                frameRate = 29.97;
                currentPosition = PlayTime.Zero;
                shiftedSpan = TimeSpan.Zero;
                openedFileName = null;
                // This takes eight pointer-sized slots from the unmanaged heap. AllocHGlobal does
                // not zero the memory, so the loop writes null into each slot. TakeInterfacesNull
                // later indexes the same eight slots.
                ppEqualizers = (IDirectSoundFXParamEq**)Marshal.AllocHGlobal(IntPtr.Size * 8);
                for (var i = 0; i < 8; i++)
                    ppEqualizers[i] = null;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion 初期化メソッド

        #region メディアの開閉

        /// <summary>開いたメディアを閉じる</summary>
        //フィルタなどを開放する（アプリ終了時にも呼ぶ）
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose() passes true, and errors from the release are then caught and shown by
            // DisposeInterfaces. The finalizer passes false and calls ReleaseInterfaces directly,
            // so an exception on that path is not caught in this method.
            if (disposing)
                DisposeInterfaces();
            else
                ReleaseInterfaces();
        }

        ~DshowControler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the interfaces have been released explicitly, the finalizer is suppressed so
            // the garbage collector does not run ReleaseInterfaces a second time.
            GC.SuppressFinalize(this);
        }

        private void DisposeInterfaces()
        {
            try { ReleaseInterfaces(); }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion メディアの開閉

        #region メディアプロパティ

        /// <summary>メディアの種類</summary>
        public EnumMediaKind MediaKind
        {
            get
            {
                EnumMediaKind mediaKind;
                try
                {
                    // The kind is read only from which pointers are set. No filter graph means
                    // None, a graph without a DVD builder means a file, and both mean DVD.
                    // Pointers left set after closing would misreport the kind.
                    if (pFilterGraph == null)
                        mediaKind = EnumMediaKind.None;
                    else if (pDvdGraphBuilder == null)
                        mediaKind = EnumMediaKind.MediaFile;
                    else
                        mediaKind = EnumMediaKind.Dvd;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    mediaKind = EnumMediaKind.None;
                }
                return mediaKind;
            }
        }

        /// <summary>画面サイズの設定</summary>
        public Size AspectRatio
        {
            get
            {
                // An empty stored size means no ratio is forced, so each read asks
                // GetNativeAspectRatio. A non-empty size stored by the setter is returned as it
                // is.
                Size size;
                try
                { size = aspectRatio.IsEmpty ? GetNativeAspectRatio() : aspectRatio; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    size = Size.Empty;
                }
                return size;
            }
            set
            {
                // Storing Size.Empty, with width and height both zero, clears the forced ratio.
                // Any other size counts as forced, even one such as 0×5.
                try
                { aspectRatio = value; }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>画面サイズ変更の有無</summary>
        public bool DoesForceAspectRatio
        {
            get
            {
                bool doesForceAspectRatio;
                try
                {
                    // This is true exactly when the stored size is not Size.Empty, which is the
                    // same test the AspectRatio getter uses to choose its branch.
                    doesForceAspectRatio = aspectRatio.IsEmpty == false;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    doesForceAspectRatio = false;
                }
                return doesForceAspectRatio;
            }
        }
        /// <summary>再生位置</summary>
        public PlayTime ShiftedCurrentPosition
        {
            get
            {
                PlayTime shiftedCurrentPosition;
                // Example: with shiftedSpan at 2 and CurrentPosition at 8, this returns 10.
                try
                {
                    //再生位置ずれ幅と現在の実再生位置の合計
                    shiftedCurrentPosition = CurrentPosition + shiftedSpan;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    shiftedCurrentPosition = PlayTime.Zero;
                }

                return shiftedCurrentPosition;
            }
            set
            {
                // This is the inverse of the getter. Writing 10 while shiftedSpan is 2 sends 8 to
                // CurrentPosition, so reading back gives 10 unless CurrentPosition clamps the
                // value.
                try
                {
                    //valueをずれ幅から再生位置に換算し（引き算で再生位置が負値になっても構わない）、
                    //再生位置に登録する＋[0, 終端]にまるめておく
                    CurrentPosition = value - shiftedSpan;
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>再生位置ずれ幅</summary>
        public TimeSpan ShiftedSpan
        {
            get
            {
                TimeSpan ss;
                try
                { ss = shiftedSpan; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    ss = TimeSpan.Zero;
                }
                return ss;
            }
            set
            {
                try
                {
                    //frameRateの単位でまるめる
                    value.Value = value.Value - Math.IEEERemainder(value.Value, 1 / frameRate);
                    // The span is rounded only at the moment it is set. A later SetFrameRate does
                    // not round the stored value again.
                    shiftedSpan = value;
                }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>開いたファイル名</summary>
        public string OpenedFileName
        {
            get
            {
                String fileName;
                try
                { fileName = openedFileName; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    fileName = null;
                }
                return fileName;
            }
            set
            {
                try
                { openedFileName = value; }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }

        /// <summary>開いたDVDのディレクトリ名</summary>
        public string OpenedDvdPath
        {
            get
            {
                String path;
                try
                { path = openedDvdPath; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    path = null;
                }
                return path;
            }
            set
            {
                try
                { openedDvdPath = value; }
                catch (Exception e)
                { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
            }
        }
        #region 前後移動

        /// <summary>
        /// 現在位置を戻す（0未満にはならない）
        /// </summary>
        /// <param name="span">時間差</param>
        public void Rewind(TimeSpan span)
        {
            try
            {
                // Subtracting PlayTime.Zero turns the position into an elapsed span that can be
                // compared with span. At position 3, a span of 5 clamps to zero, while a span of 2
                // gives 1.
                if (MediaKind != EnumMediaKind.None)
                    if (CurrentPosition - PlayTime.Zero < span)
                        CurrentPosition = PlayTime.Zero;
                    else
                    {
                        CurrentPosition = CurrentPosition - span;
                    }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在位置を進める（デュレーションを超えない）
        /// </summary>
        /// <param name="span">時間差</param>
        public void Skip(TimeSpan span)
        {
            try
            {
                // This compares the remaining time, Duration minus elapsed, with span. With
                // Duration 60 at position 58, a span of 5 jumps to the end at PlayTime.Zero +
                // Duration, and a span of 1 lands on 59.
                if (MediaKind != EnumMediaKind.None)
                    if (Duration - (CurrentPosition - PlayTime.Zero) < span)
                    {
                        CurrentPosition = PlayTime.Zero + Duration;
                    }
                    else
                    {
                        CurrentPosition = CurrentPosition + span;
                    }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>現在位置をひと時刻戻す</summary>
        public void BackToPrevFrame()
        {
            try
            {
                // Frame steps apply to media files only, so nothing happens for a DVD. One step is
                // TimeSpan.Get1Frame(frameRate), and the result is clamped so it never goes below
                // PlayTime.Zero.
                if (MediaKind == EnumMediaKind.MediaFile)
                {
                    var timeSpan = TimeSpan.Get1Frame(frameRate);
                    var p = CurrentPosition - timeSpan;

                    PlayTime s;
                    if (p > PlayTime.Zero)
                        s = p;
                    else
                        s = PlayTime.Zero;
                    CurrentPosition = s;
                }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在位置をひと時刻進める
        /// </summary>
        public void GoToNextFrame()
        {
            try
            {
                // This mirrors BackToPrevFrame going forward. A step that would reach or pass the
                // end lands exactly on PlayTime.Zero + Duration.
                if (MediaKind == EnumMediaKind.MediaFile)
                {
                    var timeSpan = TimeSpan.Get1Frame(frameRate);
                    var p = CurrentPosition + timeSpan;

                    PlayTime s;
                    if (p < PlayTime.Zero + Duration)
                        s = p;
                    else
                        s = PlayTime.Zero + Duration;
                    CurrentPosition = s;
                }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ひと時刻分再生した後、現在位置から現在位置オフセット時刻後の位置で停止する
        /// </summary>
        /// <param name="returnPositionOffset"></param>
        public void PlayUntilNextFrame(int returnPositionOffset)
        {
            try
            {
                // Playback needs more than one frame of remaining time. With one frame or less
                // left, nothing starts, the timer is never enabled and the position stays where it
                // is.
                if (MediaKind == EnumMediaKind.MediaFile)
                {
                    var oneFrame = TimeSpan.Get1Frame(frameRate);

                    //デュレーションに近い場合はフレーム再生しない
                    if (Duration - (CurrentPosition - PlayTime.Zero) > oneFrame)
                    {
                        // The target is computed from the position at call time, before playback
                        // starts. An offset of 0 returns to the starting frame, 1 goes to the next
                        // frame and −1 to the previous one.
                        returnPosition = CurrentPosition + oneFrame * (double)returnPositionOffset;
                        // The interval is one frame's length as given by ToMilliSec. Windows Forms
                        // throws if the interval is zero or less; that exception is caught below,
                        // before Play is reached.
                        frameTimer.Interval = oneFrame.ToMilliSec();

                        //再生開始
                        Play();
                        //再生終了タイミング検出用のタイマー始動
                        frameTimer.Enabled = true;
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// フレームタイマー動作
        /// </summary>
        public void FrameTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabling the timer first makes this handler run once per PlayUntilNextFrame
                // call. Pausing and then setting returnPosition snaps to the computed frame
                // however far playback actually ran.
                frameTimer.Enabled = false;
                Pause();
                CurrentPosition = returnPosition;
            }
            catch (Exception ee)
            { ErrMsg.Show(ee, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        #endregion 前後移動

        /// <summary>
        /// Only forgets the stored pointers and calls no Release, so anything still held must be
        /// released before this runs. Afterwards MediaKind reports None. It dereferences
        /// ppEqualizers, so the constructor's allocation must have happened.
        /// </summary>
        public unsafe void TakeInterfacesNull()
        {
            try
            {
                pDvdGraphBuilder = null;
                pFilterGraph = null;
                pWindowlessControl = null;
                pMixerBitmap = null;
                pBasicAudio = null;
                pMediaControl = null;
                pMediaSeeking = null;
                pMediaEventEx = null;
                pDvdControl = null;
                pDvdInfo = null;
                
                for (int i = 0; i < 8; i++)
                    ppEqualizers[i] = null;
                
                // openedFileName is cleared too, so OpenedFileName then reads null. openedDvdPath
                // keeps its value.
                openedFileName = null;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// フレームレートを格納する
        /// </summary>
        /// <param name="value"></param>
        public void SetFrameRate(double value)
        {
            try
            {
                // No range check is made. The value feeds Get1Frame in the frame methods and
                // 1/frameRate in ShiftedSpan. With 0, 1/frameRate is infinite and IEEERemainder
                // returns its first argument, so every ShiftedSpan that is set becomes zero.
                frameRate = value;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }


        /// <summary>音声の波形変換を止める</summary>
        public void StopConvertSoundWave()
        {
            try { }
            catch (Exception e)
            { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        #endregion メディアプロパティ

        #region クラス内部で使用するフィールドとメソッド

        public static DshowControler Current;

        /// <summary>
        /// This is non-null only while a DVD is open. Together with pFilterGraph it decides what
        /// MediaKind reports.
        /// </summary>
        protected IDvdGraphBuilder* pDvdGraphBuilder;
        protected IGraphBuilder* pFilterGraph;
        protected IVMRWindowlessControl9* pWindowlessControl;
        protected IVMRMixerBitmap9* pMixerBitmap;
        protected IBasicAudio* pBasicAudio;
        /// <summary>
        /// This is the unmanaged array of eight interface pointers allocated in the constructor.
        /// Each slot is nulled there and again in TakeInterfacesNull.
        /// </summary>
        protected IDirectSoundFXParamEq** ppEqualizers;
        protected IMediaControl* pMediaControl;
        protected IMediaSeeking* pMediaSeeking;
        protected IMediaEventEx* pMediaEventEx;
        protected IDvdControl2* pDvdControl;
        protected IDvdInfo2* pDvdInfo;
        protected Control ownerControl;
        protected Timer positionTimer;
        protected Timer frameTimer;
        /// <summary>
        /// PlayUntilNextFrame writes this target and FrameTimer_Tick reads it.
        /// </summary>
        protected PlayTime returnPosition;
        protected bool hasVideo;
        protected bool hasAudio;
        /// <summary>
        /// Size.Empty means no forced ratio; AspectRatio and DoesForceAspectRatio both test for it.
        /// </summary>
        protected Size aspectRatio;
        /// <summary>
        /// This is 29.97 after construction and changed by SetFrameRate. It sets the frame-step
        /// length and the rounding grid of shiftedSpan.
        /// </summary>
        protected double frameRate;
        protected TimeCode timeCode;
        protected PlayTime currentPosition;
        protected int currentTitle;
        /// <summary>
        /// ShiftedCurrentPosition adds this offset to CurrentPosition. The ShiftedSpan setter keeps
        /// it a multiple of 1/frameRate.
        /// </summary>
        protected TimeSpan shiftedSpan;
        protected int wm;
        protected string openedFileName;
        protected ZentalioWRendererDst* pRendererDst;
        protected string openedDvdPath;

        //描画先画像では以下のフィールドとメソッドを使用
        protected static string SAMPLE_GRABBER = "SampleGrabber";
        /// <summary>
        /// These filter and pin name strings are static but not readonly, so every instance shares
        /// them and they can be reassigned at run time.
        /// </summary>
        protected static string VMR9 = "VMR9";
        protected static string DVD_NAVIGATOR = "DvdNavigator";
        protected static string VMR9_INPUT_PIN0 = "VMR Input0";
        protected static string VMR9_INPUT_PIN1 = "VMR Input1";
        protected static string DVD_VIDEO_OUTPUT_PIN = "Video";
        protected static string DVD_AUDIO_OUTPUT_PIN = "AC3";
        protected static string DVD_SUB_OUTPUT_PIN = "SubPicture";
        protected static string NOT_FOUND_DVD = "DVDを認識できません。";
        protected static string UOP_FORBID_OPERATION = "この操作はDVD製作者によって禁止されています。";
        protected static string MENU_DOES_NOT_EXIST = "指定されたメニューが存在しません。";
        /// <summary>
        /// This prefix goes before an HRESULT written in hexadecimal. The strings around it are the
        /// message texts shown to the user.
        /// </summary>
        protected static string HRESULT_HEAD = "HResult = 0x";
        protected static string FAILED_TO_GET_VIDEO_SIZE = "映像サイズの取得に失敗しました。";

        #endregion クラス内部で使用するフィールドとメソッド
    }
}
