/*
 * Construction, disposal and read-only properties of a DirectShow player for signs or subtitles.
 * The constructor calls TakeInterfacesNull inside a try, so a failure there is shown through
 * ErrMsg and the object is still created. Dispose() and the finalizer both end in
 * ReleaseInterfaces, and only the explicit path catches and reports errors and suppresses
 * finalization. AspectRatio reads NativeVideoSize only when a filter graph exists. It returns
 * height divided by width and falls back to 1 whenever the size is unusable or an exception
 * occurs.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using SeldaVex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;
namespace MivaVex
{
    /// <summary>
    /// ＤｉｒｅｃｔＳｈｏｗ処理クラス（一通りの作業）
    /// </summary>
    public unsafe partial class SignPlayer : IDisposable
    {
        
        #region 初期化メソッド
       
        /// <summary>
        /// 字幕再生系を初期化する
        /// </summary>
        public SignPlayer()
        {
            // Construction does not stop on a failure here. The exception is shown and the
            // instance is returned as it stands.
            try { TakeInterfacesNull(); }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        #endregion

        #region 内部処理（Dispose）

        //フィルタなどを開放する（アプリ終了時にも呼ぶ）
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose() passes true, so errors are caught and shown by DisposeInterfaces. The
            // finalizer passes false and calls ReleaseInterfaces with no catch in this method.
            if (disposing)
                DisposeInterfaces();
            else
                ReleaseInterfaces();
        }

        ~SignPlayer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the explicit release keeps ReleaseInterfaces from
            // running a second time from the finalizer.
            GC.SuppressFinalize(this);
        }

        private void DisposeInterfaces()
        {
            try { ReleaseInterfaces(); }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #endregion

        #region 描画先画像を開いて字幕メディアプロパティを操作する作業

        /// <summary>
        /// 現在カーソルが指している字幕ウィンドウの描画結果を表示済かどうか
        /// </summary>
        public bool IsRendered
        {
            get
            {
                bool isRendered;
                // The field reads false until other code sets it.
                try { isRendered = this.isRendered; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    isRendered = false;
                }
                return isRendered;
            }
        }

        /// <summary>アスペクト比</summary>
        /// <returns>アスペクト比</returns>
        public double AspectRatio
        {
            get
            {
                double aspectRatio;
                try
                {
                    // Without a filter graph there is no video to measure, so the ratio is 1.
                    if (pFilterGraph == null)
                        aspectRatio = 1;
                    else
                    {
                        var videoSize = NativeVideoSize;
                        // The ratio is height over width, computed in double to avoid integer
                        // division. A 1920×1080 size gives 1080/1920 = 0.5625, and 640×480 gives
                        // 0.75.
                        if (videoSize.Width > 0 && videoSize.Height > 0)
                            aspectRatio = (double)videoSize.Height / videoSize.Width;
                        else
                        {
                // A width or height of zero or less shows FAILED_TO_GET_VIDEO_SIZE in a message
                // box on every read and returns 1. Because of this check, the division above never
                // runs with a zero width.
                System.Windows.Forms.MessageBox.Show(FAILED_TO_GET_VIDEO_SIZE);
                            aspectRatio = 1;
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    aspectRatio = 1;
                }
                return aspectRatio;
            }
        }
        /// <summary>デュレーション（再生時間）</summary>
        public TimeSpan Duration
        {
            get
            {
                TimeSpan d;
                // This returns the stored duration; the field is zero until other code assigns it.
                try { d = duration; }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    d = TimeSpan.Zero;
                }
                return d;
            }
        }


        #endregion 描画先画像を開いて字幕メディアプロパティを操作する作業

        #region クラス内部で使用するフィールドとメソッド
        /// <summary>
        /// These graph interface pointers are tested for null, as the AspectRatio getter does with
        /// pFilterGraph.
        /// </summary>
        protected IGraphBuilder* pFilterGraph;
        protected IVMRWindowlessControl9* pWindowlessControl;
        protected IMediaControl* pMediaControl;
        protected IMediaSeeking* pMediaSeeking;
        protected IMediaEventEx* pMediaEventEx;
        protected System.Windows.Forms.Control ownerControl;
        protected TimeSpan duration;
        protected bool isRendered;
        protected int wm;

        /// <summary>
        /// These name and message strings are static but not readonly, so every instance shares
        /// them and they can be reassigned at run time.
        /// </summary>
        protected static string VMR9 = "VMR9";
        //文字列共通項目
        protected static string HRESULT_HEAD = "HResult = 0x";

        //↓文字列の出力先はメインフォーム

        //エラーメッセージ（ただしパフォーマンスの悪いものは省く）
        protected static string FAILED_TO_GET_FILTER_STATE = "フィルタの状態の取得に失敗しました。";
        protected static string FAILED_TO_GET_VIDEO_SIZE = "映像サイズの取得に失敗しました。";
        protected static string FAILED_TO_GET_DURATION = "デュレーションの取得に失敗しました。";
        protected static string FAILED_TO_GET_CURRENT_POSITION = "再生位置の取得に失敗しました。";
        protected static string FAILED_TO_SET_CURRENT_POSITION = "再生位置の設定に失敗しました。";

        //以下は再生画像ファイル初期化時の文字列

        protected static string FAILED_TO_CREATE_FILTER_GRAPH = "フィルタグラフの作成に失敗しました。";
        protected static string FAILED_TO_CREATE_VMR9 = "VMR9の作成に失敗しました。";
        protected static string FAILED_TO_ADD_VMR9 = "VMR9のフィルタグラフへの追加に失敗しました。";
        protected static string FAILED_TO_GET_FILTER_CONFIG = "フィルタコンフィグの取得に失敗しました。";
        protected static string FAILED_TO_SET_RENDERING_MODE = "レンダリングモードの設定に失敗しました。";
        protected static string FAILED_TO_GET_WINDOWLESS_CONTROL = "ウィンドウレスコントロールの取得に失敗しました。";
        protected static string FAILED_TO_SET_VIDEO_CLIPPING_WINDOW = "映像の描画先の設定に失敗しました。";
        protected static string FAILED_TO_RENDER = "レンダリングに失敗しました。";

        //以下は再生系初期化時の文字列

        protected static string FAILED_TO_GET_BASIC_AUDIO = "基本音声の取得に失敗しました。";
        protected static string FAILED_TO_SET_VOLUME = "音量の設定に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_CONTROL = "メディアコントロールの取得に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_SEEKING = "メディアシーキングの取得に失敗しました。";
        protected static string FAILED_TO_SET_TIME_FORMAT = "時間フォーマットの設定に失敗しました。";
        protected static string FAILED_TO_GET_MEDIA_EVENT_EX = "メディアイベントExの取得に失敗しました。";
        protected static string FAILED_TO_SET_NOTIFY_WINDOW = "イベント通知先の設定に失敗しました。";

        //再生位置を描画先矩形に合わてく更新するときの変数名

        protected static string FAILED_TO_SET_SRC_RECT = "転送元の矩形の設定に失敗しました。";
        protected static string FAILED_TO_SET_DST_RECT = "転送先の矩形の設定に失敗しました。";
        protected static string FAILED_TO_SET_VIDEO_SIZE = "映像サイズの設定に失敗しました。";

        //以下は字幕停止中の文字列


        protected static string FAILED_TO_RUN = "再生に失敗しました。";
        protected static string FAILED_TO_STOP = "停止に失敗しました。";

        //送られてきた個別のメッセージ（ただしパフォーマンスの悪いものは省く）

        protected static string FAILED_TO_GET_EVENT = "イベントの取得に失敗しました。";
        protected static string FAILED_TO_FREE_EVENT_PARAMS = "イベントパラメータの解放に失敗しました。";
        #endregion 
    }
}
