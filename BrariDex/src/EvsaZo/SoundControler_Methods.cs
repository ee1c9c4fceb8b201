/*
 * Construction, disposal and two read-only properties of a DirectShow sound controller. The
 * constructor sets the graph interface pointers and the data buffer pointer to null and the
 * duration to zero. Any exception there is shown through ErrMsg rather than thrown. Dispose() and
 * the finalizer both end in ReleaseInterfaces: the explicit path goes through DisposeInterfaces,
 * which reports exceptions, and then suppresses finalization, while the finalizer calls it
 * directly. Duration and IsRendered return their stored fields, falling back to zero or false if
 * the read throws.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using SeldaVex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;
namespace EvsaZo
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗ処理クラス（一通りの作業）
    /// </summary>
    [Serializable]
    public unsafe partial class SoundControler : IDisposable
    {
        #region 初期化メソッド

        /// <summary>
        /// 音声系を初期化する
        /// </summary>
        public unsafe SoundControler()
        {
            try
            {
                // Until other code assigns them, these starting values make Duration read zero.
                // IsRendered reads false because the runtime leaves the bool at its default.
                pFilterGraph = null;
                pBasicAudio = null;
                pMediaControl = null;
                pMediaSeeking = null;
                pMediaEventEx = null;
                pData = null;
                duration = TimeSpan.Zero;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region 内部処理（Dispose）

        //フィルタなどを開放する（アプリ終了時にも呼ぶ）
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose() passes true and routes through DisposeInterfaces, which catches and shows
            // errors. The finalizer passes false, and ReleaseInterfaces then runs with no catch in
            // this method.
            if (disposing)
                DisposeInterfaces();
            else
                ReleaseInterfaces();
        }

        ~SoundControler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the explicit release keeps ReleaseInterfaces from
            // running again from the finalizer.
            GC.SuppressFinalize(this);
        }

        private void DisposeInterfaces()
        {
            try { ReleaseInterfaces(); }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion

        #region 音声メディアプロパティを操作する作業

        /// <summary>デュレーション（再生時間）</summary>
        public TimeSpan Duration
        {
            // This returns the stored duration, which is zero from construction until something
            // assigns it.
            get
            {
                TimeSpan d;
                try { d = duration; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    d = TimeSpan.Zero;
                }
                return d;
            }
        }


        /// <summary>
        /// 現在カーソルが指している音声データの再生準備ができているかどうか
        /// </summary>
        public bool IsRendered
        {
            get
            {
                bool isRendered;
                try { isRendered = this.isRendered; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    isRendered = false;
                }
                return isRendered;
            }
        }
        #endregion 音声メディアプロパティを操作する作業

        #region クラス内部で使用するフィールドとメソッド

        protected IGraphBuilder* pFilterGraph;
        protected IBasicAudio* pBasicAudio;
        protected IMediaControl* pMediaControl;
        protected IMediaSeeking* pMediaSeeking;
        protected IMediaEventEx* pMediaEventEx;
        /// <summary>
        /// The constructor does not touch these handles, so they start as IntPtr.Zero.
        /// </summary>
        protected IntPtr moduleAqtk;
        protected IntPtr moduleWavSrcFlt;
        /// <summary>
        /// pData points to unmanaged bytes and dataSize holds their count. The constructor sets
        /// pData to null and leaves dataSize at 0.
        /// </summary>
        protected byte* pData;
        protected int dataSize;
        protected TimeSpan duration;
        protected bool isAqtk;
        protected bool isRendered;
        protected bool isReleasing;

        //文字列共通項目 

        protected static string HRESULT_HEAD = "HResult = 0x";

        //↓文字列の出力先はメインフォーム

        //エラーメッセージ（ただしパフォーマンスの悪いものは省く）

        protected static string FAILED_TO_GET_FILTER_STATE = "フィルタの状態の取得に失敗しました。";
        /// <summary>
        /// These message texts are shown to the user on failure. Like the name strings below, they
        /// are static and not readonly, so all instances share them.
        /// </summary>
        protected static string FAILED_TO_GET_DURATION = "デュレーションの取得に失敗しました。";
        protected static string FAILED_TO_GET_CURRENT_POSITION = "再生位置の取得に失敗しました。";
        protected static string FAILED_TO_SET_CURRENT_POSITION = "再生位置の設定に失敗しました。";
        protected static string FAILED_TO_GET_VOLUME = "音量の取得に失敗しました。";
        protected static string FAILED_TO_SET_VOLUME = "音量の設定に失敗しました。";

        //以下は合成管理のフィールドの処理で

        protected static string AQTK_DIR = "AquesTalk\\";
        protected static string AQTK_DLL = "\\AquesTalk.dll";
        protected static string AQTK_SYNTHE = "AquesTalk_Synthe";
        protected static string AQTK_FREE_WAVE = "AquesTalk_FreeWave";
        //WaveSourceFilter関連
        protected static string WAVSRCFLT = "WaveSourceFilter";
        //ピン名
        protected static string OUTPUT_PIN = "output";

        protected static string FAILED_TO_LOAD_LIBRARY = "DLLの読み込みに失敗しました。";
        protected static string FAILED_TO_GET_PROC_ADDRESS = "プロシージャアドレスの取得に失敗しました。";
        protected static string FAILED_TO_SYNTHE = "音声の合成に失敗しました。";

        //再生系の構築メソッドで

        protected static string FAILED_TO_CREATE_FILTER_GRAPH = "フィルタグラフの作成に失敗しました。";
        protected static string FAILED_TO_CREATE_WAVSRCFLT = "WaveSourceFilterの作成に失敗しました。";
        protected static string FAILED_TO_ADD_WAVSRCFLT = "WaveSourceFilterのフィルタグラフへの追加に失敗しました。";
        protected static string FAILED_TO_GET_WAVSRCFLT = "WaveSourceFilterの取得に失敗しました。";
        protected static string FAILED_TO_LOAD_DATA = "データの読み込みに失敗しました。";
        protected static string FAILED_TO_GET_ENUM_PINS = "ピン集合の取得に失敗しました。";
        protected static string FAILED_TO_GET_OUTPUT_PIN = "出力ピンの取得に失敗しました。";
        protected static string FAILED_TO_RENDER = "レンダリングに失敗しました。";
        protected static string FAILED_TO_GET_BASIC_AUDIO = "基本音声の取得に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_CONTROL = "メディアコントロールの取得に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_SEEKING = "メディアシーキングの取得に失敗しました。";
        protected static string FAILED_TO_SET_TIME_FORMAT = "時間フォーマットの設定に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_EVENT_EX = "メディアイベントExの取得に失敗しました。";
        protected static string FAILED_TO_SET_NOTIFY_WINDOW = "イベント通知先の設定に失敗しました。";

        protected static string FAILED_TO_RUN = "再生に失敗しました。";
        protected static string FAILED_TO_STOP = "停止に失敗しました。";

        #endregion クラス内部で使用するフィールドとメソッド
    }
}
