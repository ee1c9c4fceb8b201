/*
 * Panel that shows the played video and routes two custom window messages from the playback
 * graphs. Video completion goes to the DshowControler and audio completion goes to the Assistant.
 * Initialize must supply both before these messages arrive. AspectRatio gives the video's
 * height-to-width ratio.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SyveRex;
using BrariDex;
using SeldaVex;

namespace ZaltaLix
{
	/// <summary>
	/// 再生した動画を表示するパネル
	/// </summary>
	public class ScreenPanel : Panel
	{
		#region 定数

		public const int MEDIA_COMPLETE_WINDOW_MSG = 0x1400;		// グラフ内で再生完了した場合に、このメッセージが飛んでくる
		public const int AUDIO_COMPLETE_WINDOW_MSG = 0x2400;		// グラフ内の音声再生完了時のイベント

		#endregion


		#region インスタンス変数

		private DshowControler	dshow;			// 動画ファイル再生用クラス
		private Assistant		assistant;		// 音声ファイル再生用クラス

		// ビデオ画像とパネルの隙間の大きさ（上下左右の最低値）
		protected int			BORDER_WIDTH = 5;
				
		#endregion



		#region インスタンスプロパティ

		/// <summary>
		/// ビデオのアスペクト比
		/// </summary>
		public double AspectRatio
		{
			get
			{
				try
				{
					if( dshow == null ) return( 1 );	// 初期化前は正方形を返す
					// Height over width, so a 1920x1080 video gives 0.5625. The casts to double
					// keep the division from being truncated to 0.
					return( (double)dshow.AspectRatio.Height / (double)dshow.AspectRatio.Width );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( 1 );
				}
			}
		}

		#endregion



		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		public void Initialize( DshowControler _dshow, Assistant _assistant )
		{
			try
			{
				dshow		= _dshow;
				assistant	= _assistant;
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}


		/// <summary>
		/// ウィンドウがメッセージを受信した場合
		/// </summary>
		/// <param name="m">Messageオブジェクト</param>
		protected override void WndProc( ref Message m )
		{
			try
			{
				// The base handler runs first, so standard panel messages are processed before the
				// completion messages are dispatched.
				base.WndProc( ref m );

				switch ( m.Msg )
				{
					case MEDIA_COMPLETE_WINDOW_MSG:			// グラフ内で動画が再生完了した場合
					{
						// If Initialize has not been called, dshow is null and the resulting
						// exception is reported through ErrMsg.Show.
						dshow.OnEvent();	// グラフの終了処理を実行する
						break;
					}
					case AUDIO_COMPLETE_WINDOW_MSG:			// グラフ内で音声が再生完了した場合
					{
						// LParam is handed to the assistant unchanged.
						assistant.OnGuideEvent( m.LParam );	// ガイドの終了処理を実行する
						break;
					}
				}
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}
	}
}
