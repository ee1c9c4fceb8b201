/*
 * Holds one guide narration clip and plays it through a SoundControler: where its media file is,
 * when on the timeline it starts, and its speed and voice. Title, Start, FileName, Phonetic, Speed
 * and Voice are what XmlSerializer writes; StartTime and VoiceEnum are excluded and reach the XML
 * through Start and Voice. Callers set the directory and event identifier with
 * SetAssistantDirectoryName and SetParameter, then call SetSound or Play, which renders the file
 * on first use. Graph notifications come back through OnEvent, which acts only when the identifier
 * matches. Every property and method catches its own exceptions, reports them through ErrMsg.Show
 * and returns a fallback value.
 */
using SyveRex;
using EvsaZo;
using SeldaVex;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZaltaLix
{
	/// <summary>
	/// ヘルパーが再生するメディアファイル（１フレーズのみ再生する場合もある）
	/// </summary>
	[Serializable]
	public class GuideEvent
	{
		#region 定数

		// ナレーション音源のXML表記
		protected const string AQTK_F1       = "f1";
		protected const string AQTK_F2       = "f2";
		protected const string AQTK_M1       = "m1";
		protected const string AQTK_M2       = "m2";
		protected const string AQTK_IMD1     = "imd1";
		protected const string AQTK_R1       = "r1";
		protected const string AQTK_DVD      = "dvd";
		protected const string AQTK_JGR      = "jgr";
		#endregion

		#region メンバ変数

		/// <summary>
		/// The constructor sets the defaults: an empty start, empty file names, speed 100 and voice
		/// F1.
		/// </summary>
		protected int                title;
		protected PlayTime           start;
		protected string             fileName;
		protected string             phonetic;
		protected int                speed;
		protected EnumVoice          voice;

		/// <summary>
		/// Replaced with a new instance whenever FileName, Phonetic, Speed or VoiceEnum is set.
		/// After that, IsRendered, IsPlaying and Duration read from the new instance until SetSound
		/// renders it.
		/// </summary>
		protected SoundControler     sound;			// メディアファイル再生

		/// <summary>
		/// Compared in OnEvent against the identifier from a graph event. It stays IntPtr.Zero
		/// until SetParameter is called.
		/// </summary>
		protected IntPtr             param;			// グラフのイベント識別子（任意の値を指定できます）
		/// <summary>
		/// Second place AbsoluteFilePath looks for fileName. If it is still null when used, the
		/// joined path is just a backslash followed by fileName.
		/// </summary>
		protected string             assistantDirectoryName;

		#endregion

		#region メンバプロパティ

		/// <summary>
		/// タイトルインデックス（配列処理用）
		/// </summary>
		public int Title
		{
			get
			{
				try
				{
					return( title );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( 0 );
				}
			}
			set
			{
				try
				{
					title = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// ガイドが再生開始する時間
		/// </summary>
		[XmlIgnore]
		public PlayTime StartTime
		{
			get
			{
				try
				{
					return( start );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( PlayTime.Empty );
				}
			}
			set
			{
				try
				{
					start = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// ガイドが再生開始する時間（XMLシリアライズ用）
		/// </summary>
		public double? Start
		{
			get
			{
				try
				{
					// Returns null for an empty start, so the XML form carries no value rather
					// than an empty time.
					if( !start.IsEmpty() )
					{
						return( start.Value );
					}
					else
					{
						return( null );

					}
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( null );
				}
			}
			set
			{
				try
				{
					// A null from the XML is stored as NaN instead of leaving the previous start
					// in place.
					start.Value = ( value != null ) ? value.Value : double.NaN;;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		// シリアライズ時の制御
		public bool ShouldSerializeStart()
		{
			try
			{
				// XmlSerializer calls ShouldSerializeStart by naming convention; returning false
				// leaves the Start element out of the XML when no start time is set.
				return( !start.IsEmpty() );
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				return( false );
			}
		}

		/// <summary>
		/// ヘルパーが再生するメディアファイル名（Assistantを基準としたパス）
		/// </summary>
		public string FileName
		{
			get
			{
				try
				{
					return( fileName );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( string.Empty );
				}
			}
			set
			{
				try
				{
					// Discarding the current SoundControler means the IsRendered check in SetSound
					// is made against a fresh instance, so the changed file is rendered again.
					sound = new SoundControler();
					fileName = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// 音声波形ファイル名（Assistantを基準としたパス）
		/// </summary>
		public string Phonetic
		{
			get
			{
				try
				{
					return( phonetic );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( string.Empty );
				}
			}
			set
			{
				try
				{
					// Same reset as FileName: a change here makes the next SetSound render again.
					sound = new SoundControler();
					phonetic = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// 再生速度
		/// </summary>
		public int Speed
		{
			get
			{
				try
				{
					return( speed );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( 100 );
				}
			}
			set
			{
				try
				{
					// Same reset as FileName, so a new speed takes effect at the next render.
					sound = new SoundControler();
					speed = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// ナレーション音源
		/// </summary>
		[XmlIgnore]
		public EnumVoice VoiceEnum
		{
			get
			{
				try
				{
					return( voice );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( EnumVoice.F1 );
				}
			}
			set
			{
				try
				{
					sound = new SoundControler();
					voice = value;
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// ナレーション音源（XMLシリアライズ用）
		/// </summary>
		public string Voice
		{
			get
			{
				try
				{
					// Maps each EnumVoice to its XML string; a value with no case falls back to
					// f1.
					switch( voice )
					{
						case EnumVoice.F1:		return( AQTK_F1 );
						case EnumVoice.F2:		return( AQTK_F2 );
						case EnumVoice.M1:		return( AQTK_M1 );
						case EnumVoice.M2:		return( AQTK_M2 );
						case EnumVoice.IMD1:	return( AQTK_IMD1 );
						case EnumVoice.R1:		return( AQTK_R1 );
						case EnumVoice.DVD:		return( AQTK_DVD );
						case EnumVoice.JGR:		return( AQTK_JGR );

						default:				return( AQTK_F1 );
					}
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( AQTK_F1 );
				}
			}
			set
			{
				try
				{
					// A string matching none of the cases leaves voice unchanged. During
					// deserialization, an unrecognized value therefore keeps the F1 default set by
					// the constructor.
					switch( value )
					{
						case AQTK_F1:		voice = EnumVoice.F1;		break;
						case AQTK_F2:		voice = EnumVoice.F2;		break;
						case AQTK_M1:		voice = EnumVoice.M1;		break;
						case AQTK_M2:		voice = EnumVoice.M2;		break;
						case AQTK_IMD1:		voice = EnumVoice.IMD1;		break;
						case AQTK_R1:		voice = EnumVoice.R1;		break;
						case AQTK_DVD:		voice = EnumVoice.DVD;		break;
						case AQTK_JGR:		voice = EnumVoice.JGR;		break;
					}
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
				}
			}
		}

		/// <summary>
		/// メディアファイルのパス
		/// </summary>
		public string AbsoluteFilePath
		{
			get
			{
				try
				{
					// 見つからない場合はnullではなく.Emptyを返す。
					if( File.Exists( fileName ) )
					{
						// fileName is first tried exactly as given, which covers absolute paths
						// and paths relative to the current directory. Only then is it joined to
						// assistantDirectoryName with a backslash. Each read checks the file
						// system again.
						return( fileName );
					}
					else if( File.Exists( assistantDirectoryName + @"\" + fileName ) )
					{
						return( assistantDirectoryName + @"\" + fileName );
					}
					else
					{
						return( string.Empty );
					}
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( string.Empty );
				}
			}
		}

		/// <summary>
		/// 再生中かどうか
		/// </summary>
		public bool IsPlaying
		{
			get
			{
				try
				{
					return( sound.IsPlaying );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( false );
				}
			}
		}

		/// <summary>
		/// メディアファイルをレンダリング済みかどうか
		/// </summary>
		public bool IsRendered
		{
			get
			{
				try
				{
					return( sound.IsRendered );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( false );
				}
			}
		}

		public SeldaVex.TimeSpan Duration
		{
			get
			{
				try
				{
					return( sound.Duration );
				}
				catch( Exception e )
				{
					ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
					return( SeldaVex.TimeSpan.Zero );
				}
			}
		}

		#endregion


		#region コンストラクタ

		public GuideEvent()
		{
			try
			{
				start = PlayTime.Empty;
				sound = new SoundControler();
				fileName = string.Empty;
				phonetic = string.Empty;
				speed = 100;
				voice = EnumVoice.F1;
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		#endregion


		#region  パブリック メソッド

		/// <summary>
		/// グラフイベントの識別子を設定する
		/// メッセージの受信時に複数のオーディオを判別するためのパラメータ。
		/// </summary>
		public void SetParameter( int i )
		{
			try
			{
				// The integer is wrapped as an IntPtr so it can be compared with the identifier
				// passed to OnEvent. Giving each guide on a window its own value lets their events
				// be told apart.
				param = new IntPtr( i );
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// ガイドのディレクトリパスを設定する
		/// </summary>
		public void SetAssistantDirectoryName( string value )
		{
			try
			{
				assistantDirectoryName = value;
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// メディアファイルをレンダリングする
		/// </summary>
		/// <param name="control">グラフ表示先のコントロール</param>
		public void SetSound( Control control, int wm )
		{
			try
			{
				// Rendering happens once per SoundControler instance; the property setters replace
				// that instance, which lets this method run again.
				if( IsRendered ) return;	// 2回目は処理しない
				// When neither lookup in AbsoluteFilePath finds the file, SetMedia is not called
				// and sound is left as it was.
				if( AbsoluteFilePath != string.Empty )
				{
					sound.SetMedia( AbsoluteFilePath, control, wm, param );	// メディアファイルをレンダリングする
				}
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// メディアファイルを再生
		/// </summary>
		/// <param name="control">グラフ表示先のコントロール</param>
		/// <param name="currentPosition">現在の再生位置</param>
		/// <param name="volume">音量</param>
		public void Play( Control control, int wm, PlayTime currentPosition, int volume )
		{
			try
			{
				// A call made while playing is ignored, so position and volume are not changed
				// mid-play.
				if( IsPlaying )	return;		// 再生中は処理しない
				if( !IsRendered )		// レンダリング前の場合はレンダリングする
				{
					SetSound( control, wm );		// メディアファイルをレンダリングする
				}
				// Converts the timeline position into an offset inside the clip. For example, with
				// start at 10 and currentPosition at 12.5, the media begins 2.5 into the file.
				sound.CurrentPosition = PlayTime.Zero + ( currentPosition - start );	// 現在の再生位置に応じてメディアファイルの再生位置を変更する
				sound.Volume = volume;					// 音量を設定する
				sound.Play();							// 再生する
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// 再生を停止する
		/// </summary>
		public void Stop()
		{
			try
			{
				// Stop on a clip that was never rendered does nothing.
				if( !IsRendered ) return;	// まだレンダリングされてない場合
				sound.Stop();
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// グラフイベントが発生した場合に呼び出す
		/// </summary>
		/// <param name="_param">グラフイベントの識別子</param>
		public void OnEvent( IntPtr _param )
		{
			try
			{
				if( !IsRendered ) return;

				// Several guides can share one window message, so only the guide whose param
				// equals the incoming identifier passes it on. The file must also still be found.
				if( ( _param == param ) && ( AbsoluteFilePath != string.Empty ) )	// このメディアファイルが対象かどうかを確認する
				{
					sound.OnEvent( param );		// データを更新する
				}
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// 音量を設定する
		/// </summary>
		/// <param name="value">音量</param>
		public void SetVolume( int value )
		{
			try
			{
				// Unlike Play, this sets the volume whether or not the media is rendered or
				// playing.
				sound.Volume = value;	// 音量を設定する
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// ファイルを解放する
		/// </summary>
		public void Dispose()
		{
			try
			{
				// Releases only the current SoundControler; fields such as fileName, start and
				// param are kept.
				sound.Dispose();
			}
			catch( Exception e )
			{
				ErrMsg.Show( e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod() );
			}
		}

		#endregion
	}
}
