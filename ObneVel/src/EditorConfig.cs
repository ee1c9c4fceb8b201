/*
 * Holds every editor setting, gives each a default, and keeps the editor's parts in step with it.
 * Values arrive either from the edition-aware constructor or from a parameterless constructor that
 * XmlSerializer needs, followed by the public setters that a load drives. Initialize must then run
 * once. It wires in the Editor, DshowControler, DataManager, ToolControl and SpeedRatioForm, fills
 * missing defaults, applies edition overrides and pushes every stored value to those parts. After
 * that, most setters store the new value and forward it to whichever part is already non-null.
 * Typed values such as fonts, colours, spans and SecondsAndFrames are XmlIgnore and persisted
 * through string or number companions. Every member catches its own exceptions and reports them
 * through ErrMsg.Show, and getters then return a fixed fallback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZaltaLix;
using BrariDex;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	/// <summary>
	/// Extends ViewerConfig and writes many inherited fields alongside its own: edition, player,
	/// dshow, assistant, timeShiftForm, fontSizeForm, volumeForm, shiftSpan, and the window, volume
	/// and subtitle-font values. player is held as the inherited type and cast back with "as
	/// Editor" at each use. If it is not an Editor the cast yields null, and the call that follows
	/// throws into the local catch.
	/// </summary>
	public class EditorConfig : ViewerConfig
	{               
		/// <summary>
		/// Hides the base class's static Current with a field of this type. By language rules,
		/// assigning EditorConfig.Current does not assign ViewerConfig.Current, so code that reads
		/// one does not see the other.
		/// </summary>
		static public new EditorConfig Current;
		
		/// <summary>
		/// Guide text font family. Both constructors default it to the resource font family used
		/// for every other font here, and no collaborator is told when it changes.
		/// </summary>
		protected string guideFontFamily;
		
		/// <summary>
		/// Guide font size, default 24.0. The getter's fallback is also 24.0, so a fault reads the
		/// same as the default.
		/// </summary>
		protected float guideFontSize;
		
		/// <summary>
		/// Guide panel flag. Initialize sends it to Editor.SetGuidePanelVisible, and so does every
		/// later set once player exists.
		/// </summary>
		protected bool isGuidePanelVisible;
		
		/// <summary>
		/// Playback rate. The SpeedRatio property keeps it within 0.1 to 4.0 and treats anything
		/// else as 1.0. No public serialized property exposes this field, so each load starts from
		/// the constructor's 1.0.
		/// </summary>
		protected double speedRatio;
		
		/// <summary>
		/// Sent to Editor.SetSkipSpan. It is persisted through SkipSpanValue because the SkipSpan
		/// property is XmlIgnore.
		/// </summary>
		protected TimeSpan skipSpan;
		
		/// <summary>
		/// Sent to dataManager.SetBackspaceSpan in Initialize and by both the BackspaceSpan and
		/// BackspaceSpanValue setters.
		/// </summary>
		protected TimeSpan backspaceSpan;
		
		/// <summary>
		/// Stored and persisted through TimeToAutoScrollValue. No collaborator call in this class
		/// receives it.
		/// </summary>
		protected TimeSpan timeToAutoScroll;
		
		/// <summary>
		/// Mirrored into toolControl.IsLoopEnabled by Initialize and by the property setter.
		/// </summary>
		protected bool isLoopEnabled;
		
		/// <summary>
		/// Defaults to the two characters backslash and D, the same string as one of the
		/// length-dictionary keys. SubstituteForDashIntoText treats this default, like an empty
		/// string, as no custom dash.
		/// </summary>
		protected string dashString;
		
		/// <summary>
		/// Used by SubstituteForDashIntoText only when dashString is empty or still the default.
		/// When this is empty as well, that property returns its built-in two-character dash.
		/// </summary>
		protected string substituteForDash;
			
		/// <summary>
		/// A HorizontalAlignment used as a channel selector. The UsingChannel string property maps
		/// Left and Right to "left" and "right", and every other value to "center", for storage.
		/// </summary>
		protected HorizontalAlignment usingChannel;
		
		/// <summary>
		/// Text-box wrap flag, forwarded to dataManager.SetTextWordWrap.
		/// </summary>
		protected bool isTextWordWrap;
		
		/// <summary>
		/// Text-box font, forwarded to dataManager.SetTextFont and persisted as a FontConverter
		/// string through TextFontString.
		/// </summary>
		protected Font textFont;
		
		/// <summary>
		/// Pushed to dataManager and toolControl inside Initialize. The IsWritingLengthVisible
		/// setter itself only stores it.
		/// </summary>
		protected bool isWritingLengthVisible;
		
		/// <summary>
		/// Grid wrap flag, forwarded to Editor.SetGridWordWrap.
		/// </summary>
		protected bool isGridWordWrap;
		
		/// <summary>
		/// Grid font, forwarded to Editor.SetGridFont and persisted through GridFontString.
		/// </summary>
		protected Font gridFont;
		
		/// <summary>
		/// The six cell colours from here on each go to the matching dataManager setter. Each is
		/// persisted as a ColorConverter string through its ...String companion property.
		/// </summary>
		protected Color defaultCellColor;
		
		protected Color currentCellColor;
		
		protected Color errorCellColor;
		
		protected Color overlappedSubCellColor;
		
		protected Color previousSubCellColor;
		
		protected Color memoCellColor;
		
		/// <summary>
		/// Forwarded to both dataManager and toolControl, the same two targets that receive
		/// moveUpSpan.
		/// </summary>
		protected bool isMoveUpEnabled;
		
		/// <summary>
		/// Whole seconds plus a sub-second count whose unit follows timeCode. The TimeCode setter
		/// rescales only the frame part. For example, 300 under MilliSeconds (unit 1000) becomes 3
		/// under DeciSeconds (unit 10), both being 0.3 of a second.
		/// </summary>
		protected SecondsAndFrames moveUpSpan;
		
		/// <summary>
		/// Same seconds-plus-frames form, sent to dataManager only. Its frame part is rescaled with
		/// the others when the time code changes.
		/// </summary>
		protected SecondsAndFrames autoInsertInterval;
			
		/// <summary>
		/// Always sent to dataManager.SetMinPageInterval together with allowZeroInPageInterval, so
		/// a change to either field re-sends both.
		/// </summary>
		protected SecondsAndFrames minPageInterval;
		
		/// <summary>
		/// The flag that travels with minPageInterval in that single dataManager call.
		/// </summary>
		protected bool allowZeroInPageInterval;
		
		/// <summary>
		/// Lower duration bound, default zero, sent to dataManager.SetMinDuration.
		/// </summary>
		protected SecondsAndFrames minDuration;
		
		/// <summary>
		/// Upper duration bound, default 20 seconds. It is sent together with isEnabledMaxDuration
		/// in one dataManager call.
		/// </summary>
		protected SecondsAndFrames maxDuration;
		
		/// <summary>
		/// The on/off switch that accompanies maxDuration whenever either of them is sent.
		/// </summary>
		protected bool isEnabledMaxDuration;
		
		/// <summary>
		/// Limit forwarded to dataManager.SetMaxLengthPerSec with no range check. Default 6.0,
		/// getter fallback 1.0.
		/// </summary>
		protected double maxLengthPerSec;
		
		/// <summary>
		/// Per-line limit for horizontal text, default 16.5, forwarded unchanged.
		/// </summary>
		protected float maxLengthALine;
		
		/// <summary>
		/// Per-line limit for vertical text, default 13.5, forwarded unchanged.
		/// </summary>
		protected float maxLengthAVerticalLine;
		
		/// <summary>
		/// Per-string length weights handed to dataManager as the same object. Initialize fills it
		/// with defaults only when it is empty, and ReflectCollections sends it again on request.
		/// </summary>
		protected SerializableDictionary<string, float> lengthDictionary;
		
		/// <summary>
		/// Line-count limit per page, default 3, forwarded to dataManager with no range check.
		/// </summary>
		protected int maxLinesCountAPage;
		
		/// <summary>
		/// Stored as an int and cast to KanjiLearningGrade at each send. The default is the
		/// AllKanji member's numeric value.
		/// </summary>
		protected int learnedGrade;
		
		/// <summary>
		/// Auto-backup switch, forwarded to Editor.SetAutoBackupEnabled.
		/// </summary>
		protected bool isAutoBackupEnabled;
		
		/// <summary>
		/// Auto-backup interval, forwarded to Editor.SetAutoBackupInterval and persisted through
		/// AutoBackupIntervalValue.
		/// </summary>
		protected TimeSpan autoBackupInterval;
		
		/// <summary>
		/// Backup file name. The default extension depends on whether the edition is
		/// OkosukeCommunity. Nothing in this class reads it back.
		/// </summary>
		protected string backupFileName;

		/// <summary>
		/// Stored and persisted only. No call in this class acts on it.
		/// </summary>
		protected bool doesCheckNewestVersion;
		
		/// <summary>
		/// Should be changed through the TimeCode property so that the frame-count settings are
		/// rescaled. The constructors and Initialize write this field directly, and those writes do
		/// not rescale.
		/// </summary>
		protected TimeCode timeCode;
		
		/// <summary>
		/// Stored only. Two editions force it to Normal in both the setter and Initialize.
		/// </summary>
		protected FrameUnit frameUnit;
		
		/// <summary>
		/// Column positions for subtitle spreadsheet data, stored with no range or duplicate check.
		/// Most defaults run from 1 to 10, while duration, length and original text default to
		/// negative values.
		/// </summary>
		protected int subSpreadsheetIdColumnIndex;
		
		protected int subSpreadsheetTrackColumnIndex;
		
		protected int subSpreadsheetStartColumnIndex;
		
		protected int subSpreadsheetEndColumnIndex;
		
		protected int subSpreadsheetDurationColumnIndex;
		
		protected int subSpreadsheetLengthColumnIndex;
		
		protected int subSpreadsheetTextColumnIndex;
		
		protected int subSpreadsheetItalicColumnIndex;
		
		protected int subSpreadsheetAlignmentColumnIndex;
		
		protected int subSpreadsheetArrangementColumnIndex;
		
		protected int subSpreadsheetOrientationColumnIndex;
		
		protected int subSpreadsheetOriginalTextColumnIndex;
		
		protected int subSpreadsheetCommentColumnIndex;
		
		/// <summary>
		/// Column positions for guide spreadsheet data, defaulting to 1 through 8 in the order the
		/// fields are declared.
		/// </summary>
		protected int guideSpreadsheetInfoIdColumnIndex;
		
		protected int guideSpreadsheetStartColumnIndex;
		
		protected int guideSpreadsheetEndColumnIndex;
		
		protected int guideSpreadsheetDurationColumnIndex;
		
		protected int guideSpreadsheetMemoColumnIndex;
		
		protected int guideSpreadsheetGuideIdColumnIndex;
		
		protected int guideSpreadsheetTextColumnIndex;
		
		protected int guideSpreadsheetCommentColumnIndex;
		
		/// <summary>
		/// The four dialog start folders default to the desktop path read at construction. Loaded
		/// values replace them as given, without checking that the folder exists.
		/// </summary>
		protected string oxkDialogDirectory;
		
		protected string importAndExportDialogDirectory;
		
		protected string mediaDialogDirectory;

		protected string configDialogDirectory;
		
		/// <summary>
		/// Starts null and is handed to dataManager.SetDialogColors as is, whether null or an
		/// array.
		/// </summary>
		protected int[] dialogColors;
		
		/// <summary>
		/// Main layout splitter positions, stored and persisted with no checks.
		/// </summary>
		protected int splitterDistance;
		
		protected int screenSplitterDistance;

		/// <summary>
		/// The only layout value with a check: Initialize caps it at 95 percent of
		/// heightOnShownWave.
		/// </summary>
		protected int waveSplitterDistance;

		/// <summary>
		/// Size used for the screen shown when wave is displayed. Its height also feeds the
		/// waveSplitterDistance cap in Initialize.
		/// </summary>
		protected int widthOnShownWave;

		protected int heightOnShownWave;

		protected int splitterDistanceOnShownWave;

		protected int screenSplitterDistanceOnShownWave;

		protected bool isMaximizedOnShownWave;
		
		/// <summary>
		/// Subtitle list column widths, stored only. Id and Title default to 5, the narrowest
		/// values here.
		/// </summary>
		protected int subIdColumnWidth;

		protected int subTitleColumnWidth;
		
		protected int subStartColumnWidth;
		
		protected int subEndColumnWidth;
		
		protected int subDurationColumnWidth;
		
		protected int subOriginalTextColumnWidth;
		
		protected int subTextColumnWidth;
		
		protected int subCommentColumnWidth;
		
		/// <summary>
		/// Sign clip list column widths, with the same defaults as the matching subtitle columns.
		/// </summary>
		protected int signIdColumnWidth;
		
		protected int signTitleColumnWidth;
		
		protected int signStartColumnWidth;
		
		protected int signEndColumnWidth;
		
		protected int signDurationColumnWidth;
		
		protected int signStartInSignVideoColumnWidth;
		
		protected int signFileNameColumnWidth;
		
		protected int signCommentColumnWidth;
		
		/// <summary>
		/// Guide media list column widths. Voice and Speed default to 45 and 40, and the other
		/// columns follow the subtitle pattern.
		/// </summary>
		protected int guideMediaIdColumnWidth;
		
		protected int guideMediaTitleColumnWidth;
		
		protected int guideMediaStartColumnWidth;
		
		protected int guideMediaFileNameColumnWidth;
		
		protected int guideMediaPhoneticColumnWidth;
		
		protected int guideMediaVoiceColumnWidth;
		
		protected int guideMediaSpeedColumnWidth;
		
		protected int guideMediaCommentColumnWidth;
		
		/// <summary>
		/// Assigned only by Initialize. Every setter checks it for null, so values set during
		/// deserialization are just stored and reach dataManager through Initialize.
		/// </summary>
		protected DataManager dataManager;
		
		/// <summary>
		/// Assigned only by Initialize, and checked for null by the setters and by the TimeCode
		/// setter before each use.
		/// </summary>
		protected ToolControl toolControl;
		
		/// <summary>
		/// Assigned only by Initialize. SpeedRatio refreshes it through SetValue after each
		/// accepted rate.
		/// </summary>
		protected SpeedRatioForm speedRatioForm;

		/// <summary>
		/// Parameterless constructor for XML deserialization. Unlike the edition constructor, it
		/// leaves subEnabled, signEnabled and isGuideMute unset, and its time code is always
		/// MilliSeconds. Loaded values then overwrite these defaults through the public setters.
		/// </summary>
		public EditorConfig()
		{
			// Any throw in this block is reported and leaves every later field at its CLR default,
			// with the font handlers unattached. The order of the assignments below therefore
			// decides which defaults survive a failure.
			try
			{
				// 画面
				width = 1280;
				height = 720;
				isMaximized = false;
				isFullScreen = false;
				screenRatio = 0.7;
				
				// 音量
				videoVolume = 100;
				isVideoMute = false;
				guideVolume = 100;
				
				// 字幕の表示設定
				subFontFamily = ObneVel.Properties.Resources.DefaultFontFamily;
				// The inherited subtitle font fields are written directly, and the font handlers
				// are attached only at the end. So these defaults never reach
				// EditorConfig_SubFontChanged.
				subFontSize = 24.0f;
				isOverlayingSubbed = false;
				useNarrowRuby = true;
				
				// ガイドの表示設定
				guideFontFamily = ObneVel.Properties.Resources.DefaultFontFamily;
				guideFontSize = 24.0f;
				isGuidePanelVisible = false;
				
				//
				// 編集画面
				//
				
				skipSpan = new TimeSpan(5.0);
				backspaceSpan = new TimeSpan(3.0);
				timeToAutoScroll = new TimeSpan(5.0);
				
				// スピード
				speedRatio = 1.0;
				
				// ループ
				isLoopEnabled = false;
				
				// 時間軸やリストの初期表示方法の指定
				dashString = "\\D";
				// Empty, so with the default dashString, SubstituteForDashIntoText returns its
				// built-in dash.
				substituteForDash = string.Empty;
				usingChannel = HorizontalAlignment.Center;
				
				// テキスト
				isTextWordWrap = false;
				// The text and grid fonts are two separate Font objects built from the same family
				// at 12.0. Replacing one later leaves the other as it is.
				textFont = new Font(
					ObneVel.Properties.Resources.DefaultFontFamily, 12.0f);
				
				// リスト
				isWritingLengthVisible = true;
				isGridWordWrap = false;
				gridFont = new Font(
					ObneVel.Properties.Resources.DefaultFontFamily, 12.0f);
				defaultCellColor = Color.White;
				currentCellColor = Color.Yellow;
				errorCellColor = Color.Magenta;
				overlappedSubCellColor = Color.Coral;
				previousSubCellColor = Color.Turquoise;
				memoCellColor = Color.Chocolate;
				
				// リスト（誤字脱字検知機能のため）
				isMoveUpEnabled = false;
				// edition here is the inherited field, which this constructor never assigns, so it
				// picks 3 or 300 frames from whatever value the field holds now. Under each
				// edition's time code the two values are the same 0.3 of a second.
				moveUpSpan = new SecondsAndFrames(0,
					(edition == EnumEdition.OkosukeCommunity ? 3 : 300));
				// As above, 1 DeciSeconds unit and 100 MilliSeconds units are both 0.1 of a
				// second.
				autoInsertInterval = new SecondsAndFrames(0,
					(edition == EnumEdition.OkosukeCommunity ? 1 : 100));
				minPageInterval = new SecondsAndFrames(0, 0);
				allowZeroInPageInterval = false;
				minDuration = new SecondsAndFrames(0, 0);
				// Twenty whole seconds and zero frames. isEnabledMaxDuration then switches this
				// limit on.
				maxDuration = new SecondsAndFrames(20, 0);
				isEnabledMaxDuration = true;
				maxLengthPerSec = 6.0;
				maxLengthALine = 16.5f;
				maxLengthAVerticalLine = 13.5f;
				// Starts empty so that Initialize's Count check adds the defaults. A non-empty
				// dictionary loaded through the LengthDictionary setter replaces this object and
				// is kept as loaded.
				lengthDictionary = new SerializableDictionary<string, float>(); // 保持用
				maxLinesCountAPage = 3;
				// The enum value is stored as its int so the public LearnedGrade property can hold
				// it as a plain number.
				learnedGrade = (int)KanjiLearningGrade.AllKanji;
				
				// 自動保存
				isAutoBackupEnabled = true;
				autoBackupInterval = new TimeSpan(300.0);
				
				// The edition chosen here decides the default extension. A loaded BackupFileName
				// overwrites it.
				backupFileName = ((edition == EnumEdition.OkosukeCommunity) ? "Backup.oxc" : "Backup.oxk");

				doesCheckNewestVersion = true;
				
				// タイムコード
				timeCode = TimeCode.MilliSeconds;
				
				// ファインダー
				frameUnit = FrameUnit.Normal;
				
				// 字幕
				subSpreadsheetIdColumnIndex = 1;
				subSpreadsheetTrackColumnIndex = 2;
				subSpreadsheetStartColumnIndex = 3;
				subSpreadsheetEndColumnIndex = 4;
				subSpreadsheetDurationColumnIndex = - 11;
				subSpreadsheetLengthColumnIndex = - 12;
				subSpreadsheetTextColumnIndex = 5;
				subSpreadsheetItalicColumnIndex = 6;
				subSpreadsheetAlignmentColumnIndex = 8;
				subSpreadsheetArrangementColumnIndex = 9;
				subSpreadsheetOrientationColumnIndex = 10;
				subSpreadsheetOriginalTextColumnIndex = - 13;
				subSpreadsheetCommentColumnIndex = 7;
				
				// ラジオ
				guideSpreadsheetInfoIdColumnIndex = 1;
				guideSpreadsheetStartColumnIndex = 2;
				guideSpreadsheetEndColumnIndex = 3;
				guideSpreadsheetDurationColumnIndex = 4;
				guideSpreadsheetMemoColumnIndex = 5;
				guideSpreadsheetGuideIdColumnIndex = 6;
				guideSpreadsheetTextColumnIndex = 7;
				guideSpreadsheetCommentColumnIndex = 8;
				
				// ダイアログの初期ディレクトリ
				oxkDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				// Environment.GetFolderPath is evaluated now, so each default is the desktop of
				// the user running the process at construction.
				importAndExportDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				mediaDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				configDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				// No colours by default. Initialize forwards the null unchanged.
				dialogColors = null;
	
				// 画面の分割位置
				splitterDistance = 630;
				screenSplitterDistance = 400;
				waveSplitterDistance = 540;

				// 音声取り込み画面の表示サイズ
				widthOnShownWave = 1280;
				// With this height, Initialize's cap on waveSplitterDistance is 684, above the 540
				// default, so the default passes unchanged.
				heightOnShownWave = 720;

				// 音声取り込み画面の分割位置
				splitterDistanceOnShownWave = 630;
				screenSplitterDistanceOnShownWave = 400;

				// 音声取り込み画面の最大化状態
				isMaximizedOnShownWave = false;
				
				// 字幕リスト
				subIdColumnWidth = 5;
				// These widths are only stored here. The lists that use them read them back
				// through the properties.
				subTitleColumnWidth = 5;
				subStartColumnWidth = 50;
				subEndColumnWidth = 50;
				subDurationColumnWidth = 50;
				subOriginalTextColumnWidth = 300;
				subTextColumnWidth = 300;
				subCommentColumnWidth = 200;
				
				// 手話クリップリスト
				signIdColumnWidth = 5;
				signTitleColumnWidth = 5;
				signStartColumnWidth = 50;
				signEndColumnWidth = 50;
				signDurationColumnWidth = 50;
				signStartInSignVideoColumnWidth = 50;
				signFileNameColumnWidth = 300;
				signCommentColumnWidth = 200;
				
				// ガイドリスト
				guideMediaIdColumnWidth = 5;
				guideMediaTitleColumnWidth = 5;
				guideMediaStartColumnWidth = 50;
				guideMediaFileNameColumnWidth = 300;
				guideMediaPhoneticColumnWidth = 300;
				guideMediaVoiceColumnWidth = 45;
				guideMediaSpeedColumnWidth = 40;
				guideMediaCommentColumnWidth = 200;
				
				//
				// Events
				//
				
				// 字幕のフォントが変更された時のイベントを発生させるイベント
				SubFontFamilyChanged +=
					new EventHandler(EditorConfig_SubFontChanged);
				// Both events go to one handler, which rebuilds a single Font from the current
				// family and size. A change to either one therefore reaches dataManager with both
				// values.
				SubFontSizeChanged +=
					new EventHandler(EditorConfig_SubFontChanged);
			}
			catch (Exception exception)
			{
				// The failure is reported with the executing assembly and the current method
				// instead of being rethrown. A caller such as XmlSerializer still receives an
				// object, though later fields may be unset.
				ErrMsg.Show(exception,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Edition-aware constructor. The switch sets the subtitle, sign and guide-mute flags, and
		/// Tako starts with DeciSeconds instead of MilliSeconds.
		/// </summary>
		public EditorConfig(EnumEdition edition)
		{
			// Inside this constructor edition names the parameter, which hides the inherited
			// field. That field is first assigned in Initialize, so until then setters that test
			// edition read its earlier value.
			try
			{
				// Every listed edition turns subtitles on and leaves the guide unmuted.
				// OkosukeForDvd has its own case but sets the same three values. Any edition not
				// listed gets subtitles off and guide muted, and sign stays off in all branches.
				switch (edition)
				{
				case EnumEdition.OkosukePro3:
				case EnumEdition.OkosukeCommunity:
				case EnumEdition.BarriorFreeEditorForLibrary:
				case EnumEdition.OkosukePro:
				case EnumEdition.OkosukeForGuide:
					subEnabled = true;
					signEnabled = false;
					isGuideMute = false;
					break;
				case EnumEdition.OkosukeForDvd:
					subEnabled = true;
					signEnabled = false;
					isGuideMute = false;
					break;
				default:
					subEnabled = false;
					signEnabled = false;
					isGuideMute = true;
					break;
				}
				
				// 画面
				width = 1280;
				height = 720;
				isMaximized = false;
				isFullScreen = false;
				screenRatio = 0.7;
				
				// 音量
				videoVolume = 100;
				isVideoMute = false;
				guideVolume = 100;
				
				// 字幕の表示設定
				subFontFamily = ObneVel.Properties.Resources.DefaultFontFamily;
				subFontSize = 24.0f;
				isOverlayingSubbed = false;
				useNarrowRuby = true;
				
				// ガイドの表示設定
				guideFontFamily = ObneVel.Properties.Resources.DefaultFontFamily;
				guideFontSize = 24.0f;
				isGuidePanelVisible = false;
				
				//
				// 編集画面
				//
				
				skipSpan = new TimeSpan(5.0);
				backspaceSpan = new TimeSpan(3.0);
				timeToAutoScroll = new TimeSpan(5.0);
				
				// スピード
				speedRatio = 1.0;
				
				// ループ
				isLoopEnabled = false;
				
				// 時間軸やリストの初期表示方法の指定
				dashString = "\\D";
				substituteForDash = string.Empty;
				usingChannel = HorizontalAlignment.Center;

				// テキスト
				isTextWordWrap = false;
				textFont = new Font(
					ObneVel.Properties.Resources.DefaultFontFamily, 12.0f);
				
				// リスト
				isWritingLengthVisible = true;
				isGridWordWrap = false;
				gridFont = new Font(
					ObneVel.Properties.Resources.DefaultFontFamily, 12.0f);
				defaultCellColor = Color.White;
				currentCellColor = Color.Yellow;
				errorCellColor = Color.Magenta;
				overlappedSubCellColor = Color.Coral;
				previousSubCellColor = Color.Turquoise;
				memoCellColor = Color.Chocolate;
				
				// リスト（誤字脱字検知機能のため）
				isMoveUpEnabled = false;
				// These ternaries read the parameter. Passing OkosukeCommunity yields 3 and 1
				// frames, which matches the DeciSeconds time code this constructor picks for it.
				// Other editions get 300 and 100 frames under MilliSeconds.
				moveUpSpan = new SecondsAndFrames(0,
					(edition == EnumEdition.OkosukeCommunity ? 3 : 300));
				autoInsertInterval = new SecondsAndFrames(0,
					(edition == EnumEdition.OkosukeCommunity ? 1 : 100));
				minPageInterval = new SecondsAndFrames(0, 0);
				allowZeroInPageInterval = false;
				minDuration = new SecondsAndFrames(0, 0);
				maxDuration = new SecondsAndFrames(20, 0);
				isEnabledMaxDuration = true;
				maxLengthPerSec = 6.0;
				maxLengthALine = 16.5f;
				maxLengthAVerticalLine = 13.5f;
				lengthDictionary = new SerializableDictionary<string, float>(); // 保持用
				maxLinesCountAPage = 3;
				learnedGrade = (int)KanjiLearningGrade.AllKanji;
				
				// 自動保存
				isAutoBackupEnabled = true;
				autoBackupInterval = new TimeSpan(300.0);
				
				// Same rule as in the other constructor. Only OkosukeCommunity gets the first
				// extension.
				backupFileName = ((edition == EnumEdition.OkosukeCommunity) ? "Backup.oxc" : "Backup.oxk");

				doesCheckNewestVersion = true;
				
				// タイムコード
				timeCode = ((edition == EnumEdition.OkosukeCommunity) ?
					TimeCode.DeciSeconds : TimeCode.MilliSeconds);
				
				// ファインダー
				frameUnit = FrameUnit.Normal;
				
				// 字幕
				subSpreadsheetIdColumnIndex = 1;
				subSpreadsheetTrackColumnIndex = 2;
				subSpreadsheetStartColumnIndex = 3;
				subSpreadsheetEndColumnIndex = 4;
				subSpreadsheetDurationColumnIndex = - 11;
				subSpreadsheetLengthColumnIndex = - 12;
				subSpreadsheetTextColumnIndex = 5;
				subSpreadsheetItalicColumnIndex = 6;
				subSpreadsheetAlignmentColumnIndex = 8;
				subSpreadsheetArrangementColumnIndex = 9;
				subSpreadsheetOrientationColumnIndex = 10;
				subSpreadsheetOriginalTextColumnIndex = - 13;
				subSpreadsheetCommentColumnIndex = 7;
				
				// ラジオ
				guideSpreadsheetInfoIdColumnIndex = 1;
				guideSpreadsheetStartColumnIndex = 2;
				guideSpreadsheetEndColumnIndex = 3;
				guideSpreadsheetDurationColumnIndex = 4;
				guideSpreadsheetMemoColumnIndex = 5;
				guideSpreadsheetGuideIdColumnIndex = 6;
				guideSpreadsheetTextColumnIndex = 7;
				guideSpreadsheetCommentColumnIndex = 8;
				
				// ダイアログの初期ディレクトリ
				oxkDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				importAndExportDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				mediaDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				configDialogDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.Desktop);
				dialogColors = null;
	
				// 画面の分割位置
				splitterDistance = 630;
				screenSplitterDistance = 400;
				waveSplitterDistance = 540;

				// 音声取り込み画面の表示サイズ
				widthOnShownWave = 1280;
				heightOnShownWave = 720;

				// 音声取り込み画面の分割位置
				splitterDistanceOnShownWave = 630;
				screenSplitterDistanceOnShownWave = 400;

				// 音声取り込み画面の最大化状態
				isMaximizedOnShownWave = false;
				
				// 字幕リスト
				subIdColumnWidth = 5;
				subTitleColumnWidth = 5;
				subStartColumnWidth = 50;
				subEndColumnWidth = 50;
				subDurationColumnWidth = 50;
				subOriginalTextColumnWidth = 300;
				subTextColumnWidth = 300;
				subCommentColumnWidth = 200;
				
				// 手話クリップリスト
				signIdColumnWidth = 5;
				signTitleColumnWidth = 5;
				signStartColumnWidth = 50;
				signEndColumnWidth = 50;
				signDurationColumnWidth = 50;
				signStartInSignVideoColumnWidth = 50;
				signFileNameColumnWidth = 300;
				signCommentColumnWidth = 200;
				
				// ガイドリスト
				guideMediaIdColumnWidth = 5;
				guideMediaTitleColumnWidth = 5;
				guideMediaStartColumnWidth = 50;
				guideMediaFileNameColumnWidth = 300;
				guideMediaPhoneticColumnWidth = 300;
				guideMediaVoiceColumnWidth = 45;
				guideMediaSpeedColumnWidth = 40;
				guideMediaCommentColumnWidth = 200;

				//
				// Events
				//

				// 字幕のフォントが変更された時のイベントを発生させるイベント
				SubFontFamilyChanged +=
					new EventHandler(EditorConfig_SubFontChanged);
				// Attached last here too, after all the defaults, so the subtitle font defaults
				// above do not run the handler.
				SubFontSizeChanged +=
					new EventHandler(EditorConfig_SubFontChanged);
			}
			catch (Exception exception)
			{
				ErrMsg.Show(exception,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Must follow construction or deserialization: it stores the collaborators, repairs and
		/// fills values, then pushes each setting to them. Setters reach those parts only after
		/// this has run. Calling it again replaces the collaborators and re-sends everything, but
		/// it does not refill a dictionary that already has entries.
		/// </summary>
		public void Initialize(
			EnumEdition _edition,
			Editor _editor,
			DshowControler _dshow,
			Assistant _assistant,
			DataManager _dataManager,
			ZaltaLix.TimeShiftForm _timeShiftForm,
			FontSizeForm _fontSizeForm,
			VolumeForm _volumeForm,
			ToolControl _toolControl,
			SpeedRatioForm _speedRatioForm)
		{
			// A throw at any step is reported and skips every push after it. A null _editor,
			// _dataManager or _toolControl, for example, leaves every collaborator further down
			// the list unset.
			try
			{
				// 各DLLやフォームへの伝達
				edition = _edition;
				player = _editor;
				dshow = _dshow;
				assistant = _assistant;
				dataManager = _dataManager;
				timeShiftForm = _timeShiftForm;
				fontSizeForm = _fontSizeForm;
				volumeForm = _volumeForm;
				toolControl = _toolControl;
				speedRatioForm = _speedRatioForm;
		
				// 音声取り込み画面の分割位置を調整（古いバージョンとの互換性を考慮）
				if (waveSplitterDistance >= heightOnShownWave * 0.95)
				{
					waveSplitterDistance = (int)(heightOnShownWave * 0.95);
				}
				
				// 文字数指定の初期設定
				if (lengthDictionary.Count <= 0)
				{
					// The escape entries come first. Backslash-N weighs 0.0 and backslash-D, the
					// same string as the default dashString, weighs 1.5. Backslash-comma and the
					// two-backslash entry weigh 0.5.
					lengthDictionary.Add("\\N", 0.0f);
					lengthDictionary.Add("\\D", 1.5f);
					lengthDictionary.Add("\\,", 0.5f);
					lengthDictionary.Add("\\\\", 0.5f);
					// Each printable ASCII character from space through tilde weighs 0.5. Keys are
					// whole strings, so the single-backslash key added in this run is separate
					// from the two-backslash escape entry above.
					lengthDictionary.Add(" ", 0.5f);
					lengthDictionary.Add("!", 0.5f);
					lengthDictionary.Add("\"", 0.5f);
					lengthDictionary.Add("#", 0.5f);
					lengthDictionary.Add("$", 0.5f);
					lengthDictionary.Add("%", 0.5f);
					lengthDictionary.Add("&", 0.5f);
					lengthDictionary.Add("'", 0.5f);
					lengthDictionary.Add("(", 0.5f);
					lengthDictionary.Add(")", 0.5f);
					lengthDictionary.Add("*", 0.5f);
					lengthDictionary.Add("+", 0.5f);
					lengthDictionary.Add(",", 0.5f);
					lengthDictionary.Add("-", 0.5f);
					lengthDictionary.Add(".", 0.5f);
					lengthDictionary.Add("/", 0.5f);
					lengthDictionary.Add("0", 0.5f);
					lengthDictionary.Add("1", 0.5f);
					lengthDictionary.Add("2", 0.5f);
					lengthDictionary.Add("3", 0.5f);
					lengthDictionary.Add("4", 0.5f);
					lengthDictionary.Add("5", 0.5f);
					lengthDictionary.Add("6", 0.5f);
					lengthDictionary.Add("7", 0.5f);
					lengthDictionary.Add("8", 0.5f);
					lengthDictionary.Add("9", 0.5f);
					lengthDictionary.Add(":", 0.5f);
					lengthDictionary.Add(";", 0.5f);
					lengthDictionary.Add("<", 0.5f);
					lengthDictionary.Add("=", 0.5f);
					lengthDictionary.Add(">", 0.5f);
					lengthDictionary.Add("?", 0.5f);
					lengthDictionary.Add("@", 0.5f);
					lengthDictionary.Add("A", 0.5f);
					lengthDictionary.Add("B", 0.5f);
					lengthDictionary.Add("C", 0.5f);
					lengthDictionary.Add("D", 0.5f);
					lengthDictionary.Add("E", 0.5f);
					lengthDictionary.Add("F", 0.5f);
					lengthDictionary.Add("G", 0.5f);
					lengthDictionary.Add("H", 0.5f);
					lengthDictionary.Add("I", 0.5f);
					lengthDictionary.Add("J", 0.5f);
					lengthDictionary.Add("K", 0.5f);
					lengthDictionary.Add("L", 0.5f);
					lengthDictionary.Add("M", 0.5f);
					lengthDictionary.Add("N", 0.5f);
					lengthDictionary.Add("O", 0.5f);
					lengthDictionary.Add("P", 0.5f);
					lengthDictionary.Add("Q", 0.5f);
					lengthDictionary.Add("R", 0.5f);
					lengthDictionary.Add("S", 0.5f);
					lengthDictionary.Add("T", 0.5f);
					lengthDictionary.Add("U", 0.5f);
					lengthDictionary.Add("V", 0.5f);
					lengthDictionary.Add("W", 0.5f);
					lengthDictionary.Add("X", 0.5f);
					lengthDictionary.Add("Y", 0.5f);
					lengthDictionary.Add("Z", 0.5f);
					lengthDictionary.Add("[", 0.5f);
					lengthDictionary.Add(@"\", 0.5f);
					lengthDictionary.Add("]", 0.5f);
					lengthDictionary.Add("^", 0.5f);
					lengthDictionary.Add("_", 0.5f);
					lengthDictionary.Add("`", 0.5f);
					lengthDictionary.Add("a", 0.5f);
					lengthDictionary.Add("b", 0.5f);
					lengthDictionary.Add("c", 0.5f);
					lengthDictionary.Add("d", 0.5f);
					lengthDictionary.Add("e", 0.5f);
					lengthDictionary.Add("f", 0.5f);
					lengthDictionary.Add("g", 0.5f);
					lengthDictionary.Add("h", 0.5f);
					lengthDictionary.Add("i", 0.5f);
					lengthDictionary.Add("j", 0.5f);
					lengthDictionary.Add("k", 0.5f);
					lengthDictionary.Add("l", 0.5f);
					lengthDictionary.Add("m", 0.5f);
					lengthDictionary.Add("n", 0.5f);
					lengthDictionary.Add("o", 0.5f);
					lengthDictionary.Add("p", 0.5f);
					lengthDictionary.Add("q", 0.5f);
					lengthDictionary.Add("r", 0.5f);
					lengthDictionary.Add("s", 0.5f);
					lengthDictionary.Add("t", 0.5f);
					lengthDictionary.Add("u", 0.5f);
					lengthDictionary.Add("v", 0.5f);
					lengthDictionary.Add("w", 0.5f);
					lengthDictionary.Add("x", 0.5f);
					lengthDictionary.Add("y", 0.5f);
					lengthDictionary.Add("z", 0.5f);
					lengthDictionary.Add("{", 0.5f);
					lengthDictionary.Add("|", 0.5f);
					lengthDictionary.Add("}", 0.5f);
					lengthDictionary.Add("~", 0.5f);
					// The half-width katakana block, from the half-width full stop through the
					// half-width N, also weighs 0.5 per character.
					lengthDictionary.Add("｡", 0.5f);
					lengthDictionary.Add("｢", 0.5f);
					lengthDictionary.Add("｣", 0.5f);
					lengthDictionary.Add("､", 0.5f);
					lengthDictionary.Add("･", 0.5f);
					lengthDictionary.Add("ｦ", 0.5f);
					lengthDictionary.Add("ｧ", 0.5f);
					lengthDictionary.Add("ｨ", 0.5f);
					lengthDictionary.Add("ｩ", 0.5f);
					lengthDictionary.Add("ｪ", 0.5f);
					lengthDictionary.Add("ｫ", 0.5f);
					lengthDictionary.Add("ｬ", 0.5f);
					lengthDictionary.Add("ｭ", 0.5f);
					lengthDictionary.Add("ｮ", 0.5f);
					lengthDictionary.Add("ｯ", 0.5f);
					lengthDictionary.Add("ｰ", 0.5f);
					lengthDictionary.Add("ｱ", 0.5f);
					lengthDictionary.Add("ｲ", 0.5f);
					lengthDictionary.Add("ｳ", 0.5f);
					lengthDictionary.Add("ｴ", 0.5f);
					lengthDictionary.Add("ｵ", 0.5f);
					lengthDictionary.Add("ｶ", 0.5f);
					lengthDictionary.Add("ｷ", 0.5f);
					lengthDictionary.Add("ｸ", 0.5f);
					lengthDictionary.Add("ｹ", 0.5f);
					lengthDictionary.Add("ｺ", 0.5f);
					lengthDictionary.Add("ｻ", 0.5f);
					lengthDictionary.Add("ｼ", 0.5f);
					lengthDictionary.Add("ｽ", 0.5f);
					lengthDictionary.Add("ｾ", 0.5f);
					lengthDictionary.Add("ｿ", 0.5f);
					lengthDictionary.Add("ﾀ", 0.5f);
					lengthDictionary.Add("ﾁ", 0.5f);
					lengthDictionary.Add("ﾂ", 0.5f);
					lengthDictionary.Add("ﾃ", 0.5f);
					lengthDictionary.Add("ﾄ", 0.5f);
					lengthDictionary.Add("ﾅ", 0.5f);
					lengthDictionary.Add("ﾆ", 0.5f);
					lengthDictionary.Add("ﾇ", 0.5f);
					lengthDictionary.Add("ﾈ", 0.5f);
					lengthDictionary.Add("ﾉ", 0.5f);
					lengthDictionary.Add("ﾊ", 0.5f);
					lengthDictionary.Add("ﾋ", 0.5f);
					lengthDictionary.Add("ﾌ", 0.5f);
					lengthDictionary.Add("ﾍ", 0.5f);
					lengthDictionary.Add("ﾎ", 0.5f);
					lengthDictionary.Add("ﾏ", 0.5f);
					lengthDictionary.Add("ﾐ", 0.5f);
					lengthDictionary.Add("ﾑ", 0.5f);
					lengthDictionary.Add("ﾒ", 0.5f);
					lengthDictionary.Add("ﾓ", 0.5f);
					lengthDictionary.Add("ﾔ", 0.5f);
					lengthDictionary.Add("ﾕ", 0.5f);
					lengthDictionary.Add("ﾖ", 0.5f);
					lengthDictionary.Add("ﾗ", 0.5f);
					lengthDictionary.Add("ﾘ", 0.5f);
					lengthDictionary.Add("ﾙ", 0.5f);
					lengthDictionary.Add("ﾚ", 0.5f);
					lengthDictionary.Add("ﾛ", 0.5f);
					lengthDictionary.Add("ﾜ", 0.5f);
					lengthDictionary.Add("ﾝ", 0.5f);
					// The half-width voiced and semi-voiced sound marks weigh 0.0, unlike the
					// katakana before them.
					lengthDictionary.Add("ﾞ", 0.0f);
					lengthDictionary.Add("ﾟ", 0.0f);
				}
				
				// edition による設定反映
				if (edition == EnumEdition.OkosukeCommunity)
				{
					timeCode = TimeCode.DeciSeconds;
					frameUnit = FrameUnit.Normal;
				}
				else if (edition == EnumEdition.BarriorFreeEditorForLibrary)
				{
					timeCode = TimeCode.MilliSeconds;
					frameUnit = FrameUnit.Normal;
				}
				
				// shiftSpan is an inherited field. Every call to Initialize resets it to zero.
				shiftSpan = TimeSpan.Zero;

				// EditorControl へ反映
				(player as Editor).SetGuidePanelVisible(isGuidePanelVisible);
				(player as Editor).SetGridWordWrap(isGridWordWrap);
				(player as Editor).SetGridFont(gridFont);
				
				// データマネージャへの反映
				dataManager.SetEdition(edition);
				// Each list, check and colour setting goes to dataManager in its own call. The
				// page interval and the maximum duration are each sent together with their flag,
				// the same way their property setters send them.
				dataManager.SetIsWritingLengthVisible(isWritingLengthVisible);
				dataManager.SetBackspaceSpan(backspaceSpan);
				dataManager.SetDefaultCellColor(defaultCellColor);
				dataManager.SetCurrentCellColor(currentCellColor);
				dataManager.SetErrorCellColor(errorCellColor);
				dataManager.SetOverlappedSubCellColor(overlappedSubCellColor);
				dataManager.SetPreviousSubCellColor(previousSubCellColor);
				dataManager.SetMemoCellColor(memoCellColor);
				dataManager.SetMoveUpEnabled(isMoveUpEnabled);
				dataManager.SetMoveUpSpan(moveUpSpan);
				dataManager.SetAutoInsertInterval(autoInsertInterval);
				dataManager.SetMinPageInterval(minPageInterval, allowZeroInPageInterval);
				dataManager.SetMinDuration(minDuration);
				dataManager.SetMaxDuration(maxDuration, isEnabledMaxDuration);
				dataManager.SetMaxLengthPerSec(maxLengthPerSec);
				dataManager.SetMaxLengthALine(maxLengthALine);
				dataManager.SetMaxLengthAVerticalLine(maxLengthAVerticalLine);
				// The dictionary object itself is passed. Edits made later through
				// LengthDictionary are what ReflectCollections sends again.
				dataManager.SetLengthDictionary(lengthDictionary);
				dataManager.SetMaxLinesCountAPage(maxLinesCountAPage);
				// The cast back to KanjiLearningGrade accepts any int, whether or not it names a
				// defined grade.
				dataManager.SetLearnedGrade((KanjiLearningGrade)
					learnedGrade);
				// A new Font is built from the inherited subtitle family and size, the same way
				// EditorConfig_SubFontChanged rebuilds it on later changes.
				dataManager.SetFont(new Font(subFontFamily, subFontSize));
				// Forwarded even when null, which is the constructor default.
				dataManager.SetDialogColors(dialogColors);
				dataManager.SetTextWordWrap(isTextWordWrap);
				dataManager.SetTextFont(textFont);
				
				// Editorへの反映
				(player as Editor).SetSkipSpan(skipSpan);
				(player as Editor).SetAutoBackupEnabled(isAutoBackupEnabled);
				(player as Editor).SetAutoBackupInterval(
					autoBackupInterval);
				
				// 字幕情報への反映
				(player as Editor).SetUsingChannel(usingChannel);
				// The channel goes to both the Editor and dataManager, the same pair that the
				// UsingChannelEnum setter updates.
				dataManager.SetUsingChannel(usingChannel);

				// ツールコントロールへの反映
				toolControl.IsWritingLengthVisible = isWritingLengthVisible;
				// toolControl gets the loop and move-up values that its own property setters also
				// mirror.
				toolControl.IsLoopEnabled = isLoopEnabled;
				toolControl.IsMoveUpEnabled = isMoveUpEnabled;
				toolControl.MoveUpSpan = moveUpSpan;
				// Receives the time code left after the edition override above.
				toolControl.SetTimeCode(timeCode);
				
				// SpeedRatioFormへの反映
				speedRatioForm.SetValue();
			}
			catch (Exception exception)
			{
				ErrMsg.Show(exception,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Runs on either inherited subtitle font event. Before Initialize supplies dataManager the
		/// change stays only in the inherited fields and reaches dataManager later through
		/// Initialize. Each run builds a new Font from the current family and size.
		/// </summary>
		private void EditorConfig_SubFontChanged(object sender, EventArgs e)
		{
			try
			{
				// 字幕情報編集ダイアログへの反映
				if (dataManager != null)
				{
					dataManager.SetFont(new Font(subFontFamily, subFontSize));
				}
			}
			catch (Exception exception)
			{
				ErrMsg.Show(exception,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		//
		// set/get
		//

		public TimeCode TimeCode
		{
			// Returns the stored field. MilliSeconds is only the fallback after a reported fault.
			get
			{
				try
				{
					return timeCode;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return TimeCode.MilliSeconds;
				}
			}
			// Changing the code also converts the frame part of MoveUpSpan, AutoInsertInterval,
			// MinPageInterval, MinDuration and MaxDuration to the new unit. Their whole-second
			// parts are left alone.
			set
			{
				try
				{
					// Tako is forced to DeciSeconds and BarriorFreeEditorForLibrary to MilliSeconds. They return before
					// any rescaling, so no listener is told and the frame-count settings stay as
					// they are.
					if (edition == EnumEdition.OkosukeCommunity)
					{
						timeCode = TimeCode.DeciSeconds;
						return;
					}
					else if (edition == EnumEdition.BarriorFreeEditorForLibrary)
					{
						timeCode = TimeCode.MilliSeconds;
						return;
					}
					
					// Rescales the frame-count settings when the time code changes. The unit for
					// each time code is 30, 24 or 25 for the frame-rate kinds, 10 for DeciSeconds
					// and 1000 for everything else, MilliSeconds included.
					double oldUnit;
					switch (timeCode)
					{
					case TimeCode.NonDropFrames29_97:
					case TimeCode.DropFrames29_97:
						oldUnit = 30.0;
						break;
					case TimeCode.NonDropFrames23_976:
					case TimeCode.NonDropFrames24_0:
						oldUnit = 24.0;
						break;
					case TimeCode.NonDropFrames25_0:
						oldUnit = 25.0;
						break;
					case TimeCode.DeciSeconds:
						oldUnit = 10.0;
						break;
					default:
						oldUnit = 1000.0;
						break;
					}
					
					double newUnit;
					switch (value)
					{
					case TimeCode.NonDropFrames29_97:
					case TimeCode.DropFrames29_97:
						newUnit = 30.0;
						break;
					case TimeCode.NonDropFrames23_976:
					case TimeCode.NonDropFrames24_0:
						newUnit = 24.0;
						break;
					case TimeCode.NonDropFrames25_0:
						newUnit = 25.0;
						break;
					case TimeCode.DeciSeconds:
						newUnit = 10.0;
						break;
					default:
						newUnit = 1000.0;
						break;
					}
					
					// The field changes before the listeners run, so toolControl and
					// Editor.Current see the new code first. The rescaled values come afterwards
					// through the ...Frm setters, which send each span to dataManager, and
					// MoveUpSpan also to toolControl.
					timeCode = value;
					
					// ToolControlへの反映
					if (toolControl != null)
					{
						toolControl.SetTimeCode(value);
					}
					
					// 登録されているEditorControlへ反映
					if (Editor.Current != null)
					{
						// Uses the static Editor.Current rather than player. When it is null, only
						// this notification is skipped.
						Editor.Current.OnTimeCodeChanged(value);
					}
					
					// Values are scaled whenever either side is MilliSeconds or DeciSeconds.
					// MilliSeconds to DeciSeconds turns 300 into round(300 × 10 / 1000) = 3. 30 to
					// 10 turns 15 into 5, and DeciSeconds to 25 turns 4 into 10. Math.Round sends
					// halves to the even neighbour, so 250 becomes 2, not 3. The same code set
					// again scales by 1.
					if (oldUnit >= 1000.0 || newUnit >= 1000.0
						|| oldUnit <= 10.0 || newUnit <= 10.0)
					{
						MoveUpSpanFrm =
							(int)Math.Round(MoveUpSpanFrm * newUnit / oldUnit);
						AutoInsertIntervalFrm =
							(int)Math.Round(AutoInsertIntervalFrm * newUnit / oldUnit);
						MinPageIntervalFrm =
							(int)Math.Round(MinPageIntervalFrm * newUnit / oldUnit);
						MinDurationFrm =
							(int)Math.Round(MinDurationFrm * newUnit / oldUnit);
						MaxDurationFrm =
							(int)Math.Round(MaxDurationFrm * newUnit / oldUnit);
					}
					else
					{
						// Between two frame-rate codes, values are capped at one below the new
						// unit rather than scaled. Going from 30 to 24, 29 becomes 23 and 10 stays
						// 10. Setting the same frame-rate code again also caps, at 29 for a unit
						// of 30.
						MoveUpSpanFrm =
							(int)Math.Round(Math.Min(MoveUpSpanFrm, newUnit - 1));
						AutoInsertIntervalFrm =
							(int)Math.Round(Math.Min(AutoInsertIntervalFrm, newUnit - 1));
						MinPageIntervalFrm =
							(int)Math.Round(Math.Min(MinPageIntervalFrm, newUnit - 1));
						MinDurationFrm =
							(int)Math.Round(Math.Min(MinDurationFrm, newUnit - 1));
						MaxDurationFrm =
							(int)Math.Round(Math.Min(MaxDurationFrm, newUnit - 1));
					}
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public FrameUnit FrameUnit
		{
			get
			{
				try
				{
					return frameUnit;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return FrameUnit.Normal;
				}
			}
			// Unlike TimeCode, this neither notifies toolControl or Editor.Current nor rescales
			// any span. It only stores the unit.
			set
			{
				try
				{
					// As with TimeCode, the Tako and BarriorFreeEditorForLibrary editions ignore the requested unit and
					// keep a fixed one.
					if (edition == EnumEdition.OkosukeCommunity)
					{
						frameUnit = FrameUnit.Normal;
					}
					else if (edition == EnumEdition.BarriorFreeEditorForLibrary)
					{
						frameUnit = FrameUnit.Normal;
					}
					else
					{
						frameUnit = value;
					}
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// A plain stored value. Changing the guide font updates no collaborator from this class.
		/// </summary>
		public string GuideFontFamily
		{
			get
			{
				try
				{
					return guideFontFamily;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					guideFontFamily = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Stored as given with no range check. The fallback of 24.0 matches the constructor
		/// default.
		/// </summary>
		public float GuideFontSize
		{
			get
			{
				try
				{
					return guideFontSize;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 24.0f;
				}
			}
			set
			{
				try
				{
					guideFontSize = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsGuidePanelVisible
		{
			get
			{
				try
				{
					return isGuidePanelVisible;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Before Initialize, player is null, so the value only waits in the field. Initialize
			// then sends it to the Editor.
			set
			{
				try
				{
					isGuidePanelVisible = value;
					if (player != null) (player as Editor).SetGuidePanelVisible(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. SkipSpanValue carries it instead, and that setter routes through this
		/// one so the Editor is updated as well.
		/// </summary>
		[XmlIgnore]
		public TimeSpan SkipSpan
		{
			get
			{
				try
				{
					return skipSpan;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return TimeSpan.Zero;
				}
			}
			set
			{
				try
				{
					skipSpan = value;
					if (player != null) (player as Editor).SetSkipSpan(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public double SkipSpanValue
		{
			get
			{
				try
				{
					return SkipSpan.Value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0.0;
				}
			}
			// Builds a new TimeSpan from the double and passes it through SkipSpan. A loaded 5.0
			// therefore gives the same span as the constructor default and reaches the Editor once
			// player exists.
			set
			{
				try
				{
					SkipSpan = new TimeSpan(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		[XmlIgnore]
		public TimeSpan BackspaceSpan
		{
			get
			{
				try
				{
					return backspaceSpan;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return TimeSpan.Zero;
				}
			}
			// Forwards to dataManager only when it has been wired. Otherwise Initialize sends the
			// stored span.
			set
			{
				try
				{
					backspaceSpan = value;
					if (dataManager != null) dataManager.SetBackspaceSpan(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public double BackspaceSpanValue
		{
			get
			{
				try
				{
					return backspaceSpan.Value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0.0;
				}
			}
			// Changes Value on the stored backspaceSpan instead of building a new span as
			// SkipSpanValue does, then sends that same field to dataManager.
			set
			{
				try
				{
					backspaceSpan.Value = value;
					if (dataManager != null)
						dataManager.SetBackspaceSpan(backspaceSpan);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML and only stored. TimeToAutoScrollValue persists it.
		/// </summary>
		[XmlIgnore]
		public TimeSpan TimeToAutoScroll
		{
			get
			{
				try
				{
					return timeToAutoScroll;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return TimeSpan.Zero;
				}
			}
			set
			{
				try
				{
					timeToAutoScroll = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public double TimeToAutoScrollValue
		{
			get
			{
				try
				{
					return timeToAutoScroll.Value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0.0;
				}
			}
			// Updates Value on the stored timeToAutoScroll in place. Nothing is forwarded.
			set
			{
				try
				{
					timeToAutoScroll.Value = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML with no companion property, so each load starts at the constructor's
		/// 1.0 until something sets it.
		/// </summary>
		[XmlIgnore]
		public double SpeedRatio
		{
			get
			{
				try
				{
					// The getter re-checks the range, so a field outside 0.1 to 4.0 reads as 1.0.
					// For example, 0.05 and 5.0 both read 1.0, while 0.1 and 4.0 pass.
					if (speedRatio >= 0.1 && speedRatio <= 4.0)
					{
						return speedRatio;
					}
					return 1.0;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 1.0;
				}
			}
			set
			{
				try
				{
					// An out-of-range request falls back to 1.0, not to the nearest bound: asking
					// for 8.0 gives 1.0.
					if (value >= 0.1 && value <= 4.0)
					{
						speedRatio = value;
					}
					else
					{
						speedRatio = 1.0;
					}
					
					if (dshow != null)
					{
						// The rate is read back after it is written. If dshow reports a different
						// value, the setter calls itself with that value, so the field matches the
						// reported rate. That inner call updates speedRatioForm, and the outer
						// call then returns. A request of 3.0 read back as 2.0 ends with
						// speedRatio at 2.0.
						dshow.Rate = speedRatio;
						if (dshow.Rate != speedRatio)
						{
							SpeedRatio = dshow.Rate;
							return;
						}
					}
					// Without dshow, or when the read-back matches, the form is refreshed here
					// once.
					if (speedRatioForm != null) speedRatioForm.SetValue();
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public bool IsLoopEnabled
		{
			get
			{
				try
				{
					return isLoopEnabled;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Mirrors the flag into toolControl once Initialize has supplied it.
			set
			{
				try
				{
					isLoopEnabled = value;
					if (toolControl != null) toolControl.IsLoopEnabled = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Stored only. SubstituteForDashIntoText reads it, and a non-default, non-empty value wins
		/// over SubstituteForDash.
		/// </summary>
		public string DashString
		{
			get
			{
				try
				{
					return dashString;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					dashString = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Stored only. It matters only while DashString is empty or still the default.
		/// </summary>
		public string SubstituteForDash
		{
			get
			{
				try
				{
					return substituteForDash;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					substituteForDash = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Read-only and XmlIgnore. With the defaults (backslash-D and an empty substitute) it
		/// returns the built-in two-character dash. With dashString "-" it returns "-" whatever
		/// substituteForDash holds. With dashString empty and substitute "~" it returns "~".
		/// </summary>
		[XmlIgnore]
		public string SubstituteForDashIntoText
		{
			get
			{
				try
				{
					if (!string.IsNullOrEmpty(dashString)
						&& dashString != "\\D")
					{
						return dashString;
					}
					else
					{
						return (!string.IsNullOrEmpty(substituteForDash) ?
							substituteForDash : "――");
					}
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		[XmlIgnore]
		public HorizontalAlignment UsingChannelEnum
		{
			get
			{
				try
				{
					return usingChannel;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return HorizontalAlignment.Center;
				}
			}
			// Updates the Editor and dataManager in turn, each only when already wired.
			set
			{
				try
				{
					usingChannel = value;
					
					// EditorControlへの反映
					if (player != null) (player as Editor).SetUsingChannel(value);
					
					// EditorDataへの反映
					if (dataManager != null) dataManager.SetUsingChannel(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// The form stored in XML for the channel. The setter compares after ToLower, so "LEFT"
		/// selects Left, while any unknown text, such as "centre", selects Center. A null value
		/// throws inside the switch, is reported, and leaves the channel as it was.
		/// </summary>
		public string UsingChannel
		{
			get
			{
				try
				{
					switch (UsingChannelEnum)
					{
					case HorizontalAlignment.Left:
						return @"left";
					case HorizontalAlignment.Right:
						return @"right";
					default:
						return @"center";
					}
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					switch (value.ToLower())
					{
					case @"left":
						UsingChannelEnum = HorizontalAlignment.Left;
						return;
					case @"right":
						UsingChannelEnum = HorizontalAlignment.Right;
						return;
					default:
						UsingChannelEnum = HorizontalAlignment.Center;
						return;
					}
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsTextWordWrap
		{
			get
			{
				try
				{
					return isTextWordWrap;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Forwarded to dataManager when wired, otherwise sent later by Initialize.
			set
			{
				try
				{
					isTextWordWrap = value;
					if (dataManager != null) dataManager.SetTextWordWrap(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. TextFontString persists it.
		/// </summary>
		[XmlIgnore]
		public Font TextFont
		{
			get
			{
				try
				{
					return textFont;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					textFont = value;
					if (dataManager != null) dataManager.SetTextFont(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Round-trips the font through FontConverter's string form. Text that the converter cannot
		/// parse throws inside the setter, is reported, and leaves TextFont unchanged.
		/// </summary>
		public string TextFontString
		{
			get
			{
				try
				{
					return new FontConverter().ConvertToString(TextFont);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					TextFont = (Font)new FontConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// The setter only stores the flag. dataManager and toolControl receive it in Initialize.
		/// </summary>
		public bool IsWritingLengthVisible
		{
			get
			{
				try
				{
					return isWritingLengthVisible;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					isWritingLengthVisible = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsGridWordWrap
		{
			get
			{
				try
				{
					return isGridWordWrap;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Forwarded to the Editor only once player exists.
			set
			{
				try
				{
					isGridWordWrap = value;
					if (player != null) (player as Editor).SetGridWordWrap(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. GridFontString persists it through the same FontConverter round trip
		/// as TextFontString.
		/// </summary>
		[XmlIgnore]
		public Font GridFont
		{
			get
			{
				try
				{
					return gridFont;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					gridFont = value;
					if (player != null) (player as Editor).SetGridFont(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string GridFontString
		{
			get
			{
				try
				{
					return new FontConverter().ConvertToString(GridFont);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			// A successful parse goes through GridFont, so the Editor receives the font once
			// player is set.
			set
			{
				try
				{
					GridFont = (Font)new FontConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Each cell colour follows one pattern. The Color property is XmlIgnore and forwards to
		/// dataManager, and its ...String companion converts through ColorConverter for XML, so a
		/// named colour such as the White default is written as its name.
		/// </summary>
		[XmlIgnore]
		public Color DefaultCellColor
		{
			get
			{
				try
				{
					return defaultCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					// Transparent is only the fallback after a reported fault. It never comes from
					// the stored defaults.
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					defaultCellColor = value;
					if (dataManager != null) dataManager.SetDefaultCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string DefaultCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(DefaultCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			// Parsing goes through the DefaultCellColor setter, so a loaded colour reaches
			// dataManager once that exists. Text that cannot be parsed is reported, and the
			// previous colour stays.
			set
			{
				try
				{
					DefaultCellColor = (Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Same pattern as DefaultCellColor, forwarded to dataManager.SetCurrentCellColor.
		/// </summary>
		[XmlIgnore]
		public Color CurrentCellColor
		{
			get
			{
				try
				{
					return currentCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					currentCellColor = value;
					if (dataManager != null) dataManager.SetCurrentCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string CurrentCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(CurrentCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					CurrentCellColor = (Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Same pattern, forwarded to dataManager.SetErrorCellColor.
		/// </summary>
		[XmlIgnore]
		public Color ErrorCellColor
		{
			get
			{
				try
				{
					return errorCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					errorCellColor = value;
					if (dataManager != null) dataManager.SetErrorCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string ErrorCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(ErrorCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					ErrorCellColor = (Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Same pattern, forwarded to dataManager.SetOverlappedSubCellColor.
		/// </summary>
		[XmlIgnore]
		public Color OverlappedSubCellColor
		{
			get
			{
				try
				{
					return overlappedSubCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					overlappedSubCellColor = value;
					if (dataManager != null) dataManager.SetOverlappedSubCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string OverlappedSubCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(OverlappedSubCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					OverlappedSubCellColor =
						(Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Same pattern, forwarded to dataManager.SetPreviousSubCellColor.
		/// </summary>
		[XmlIgnore]
		public Color PreviousSubCellColor
		{
			get
			{
				try
				{
					return previousSubCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					previousSubCellColor = value;
					if (dataManager != null) dataManager.SetPreviousSubCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string PreviousSubCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(PreviousSubCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					PreviousSubCellColor = (Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Same pattern, forwarded to dataManager.SetMemoCellColor.
		/// </summary>
		[XmlIgnore]
		public Color MemoCellColor
		{
			get
			{
				try
				{
					return memoCellColor;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return Color.Transparent;
				}
			}
			set
			{
				try
				{
					memoCellColor = value;
					if (dataManager != null) dataManager.SetMemoCellColor(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public string MemoCellColorString
		{
			get
			{
				try
				{
					return new ColorConverter().ConvertToString(MemoCellColor);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					MemoCellColor = (Color)new ColorConverter().ConvertFromString(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public bool IsMoveUpEnabled
		{
			get
			{
				try
				{
					return isMoveUpEnabled;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Updates both dataManager and toolControl, each only when wired.
			set
			{
				try
				{
					isMoveUpEnabled = value;
					if (dataManager != null) dataManager.SetMoveUpEnabled(value);
					if (toolControl != null) toolControl.IsMoveUpEnabled = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. It is persisted as MoveUpSpanSec and MoveUpSpanFrm, and both of those
		/// setters route back through this one.
		/// </summary>
		[XmlIgnore]
		public SecondsAndFrames MoveUpSpan
		{
			get
			{
				try
				{
					return moveUpSpan;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return new SecondsAndFrames();
				}
			}
			set
			{
				try
				{
					moveUpSpan = value;
					if (dataManager != null) dataManager.SetMoveUpSpan(moveUpSpan);
					if (toolControl != null) toolControl.MoveUpSpan = moveUpSpan;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MoveUpSpanSec
		{
			get
			{
				try
				{
					return MoveUpSpan.Seconds;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Builds a new SecondsAndFrames that keeps the current frames, so the two halves load
			// correctly in either order. Setting 2 seconds on (0, 300) gives (2, 300).
			set
			{
				try
				{
					MoveUpSpan = new SecondsAndFrames(value, MoveUpSpan.Frames);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MoveUpSpanFrm
		{
			get
			{
				try
				{
					return MoveUpSpan.Frames;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// The TimeCode rescaling writes through this setter, so a time-code change reaches
			// dataManager and toolControl by way of MoveUpSpan.
			set
			{
				try
				{
					MoveUpSpan = new SecondsAndFrames(MoveUpSpan.Seconds, value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. Only dataManager receives changes.
		/// </summary>
		[XmlIgnore]
		public SecondsAndFrames AutoInsertInterval
		{
			get
			{
				try
				{
					return autoInsertInterval;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return new SecondsAndFrames();
				}
			}
			set
			{
				try
				{
					autoInsertInterval = value;
					if (dataManager != null)
						dataManager.SetAutoInsertInterval(autoInsertInterval);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int AutoInsertIntervalSec
		{
			get
			{
				try
				{
					return AutoInsertInterval.Seconds;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the current frame part and replaces only the seconds.
			set
			{
				try
				{
					AutoInsertInterval = new SecondsAndFrames(
						value, AutoInsertInterval.Frames);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int AutoInsertIntervalFrm
		{
			get
			{
				try
				{
					return AutoInsertInterval.Frames;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the seconds. The TimeCode setter uses this to rescale the frame part.
			set
			{
				try
				{
					AutoInsertInterval = new SecondsAndFrames(
						AutoInsertInterval.Seconds, value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		[XmlIgnore]
		public SecondsAndFrames MinPageInterval
		{
			get
			{
				try
				{
					return minPageInterval;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return new SecondsAndFrames();
				}
			}
			// Always sent together with the current allowZeroInPageInterval.
			set
			{
				try
				{
					minPageInterval = value;
					if (dataManager != null) dataManager.SetMinPageInterval(minPageInterval, allowZeroInPageInterval);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MinPageIntervalSec
		{
			get
			{
				try
				{
					return MinPageInterval.Seconds;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the frames. Setting 1 on (0, 5) gives (1, 5).
			set
			{
				try
				{
					MinPageInterval = new SecondsAndFrames(value, MinPageInterval.Frames);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MinPageIntervalFrm
		{
			get
			{
				try
				{
					return MinPageInterval.Frames;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the seconds. The TimeCode setter rescales through here.
			set
			{
				try
				{
					MinPageInterval = new SecondsAndFrames(MinPageInterval.Seconds, value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public bool AllowZeroInPageInterval
		{
			get
			{
				try
				{
					return allowZeroInPageInterval;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Re-sends the current minPageInterval along with the new flag, since dataManager
			// takes both in one call.
			set
			{
				try
				{
					allowZeroInPageInterval = value;
					if (dataManager != null) dataManager.SetMinPageInterval(minPageInterval, allowZeroInPageInterval);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		[XmlIgnore]
		public SecondsAndFrames MinDuration
		{
			get
			{
				try
				{
					return minDuration;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return new SecondsAndFrames();
				}
			}
			// Excluded from XML. Persisted as MinDurationSec and MinDurationFrm.
			set
			{
				try
				{
					minDuration = value;
					if (dataManager != null) dataManager.SetMinDuration(minDuration);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MinDurationSec
		{
			get
			{
				try
				{
					return MinDuration.Seconds;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the frames and replaces only the seconds.
			set
			{
				try
				{
					MinDuration = new SecondsAndFrames(value, MinDuration.Frames);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MinDurationFrm
		{
			get
			{
				try
				{
					return MinDuration.Frames;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the seconds. The TimeCode setter rescales through here.
			set
			{
				try
				{
					MinDuration = new SecondsAndFrames(MinDuration.Seconds, value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		[XmlIgnore]
		public SecondsAndFrames MaxDuration
		{
			get
			{
				try
				{
					return maxDuration;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return new SecondsAndFrames();
				}
			}
			// Sent together with the current isEnabledMaxDuration.
			set
			{
				try
				{
					maxDuration = value;
					if (dataManager != null) dataManager.SetMaxDuration(maxDuration, isEnabledMaxDuration);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int MaxDurationSec
		{
			get
			{
				try
				{
					return MaxDuration.Seconds;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the frames. Setting 10 on the default (20, 0) gives (10, 0).
			set
			{
				try
				{
					MaxDuration = new SecondsAndFrames(value, MaxDuration.Frames);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MaxDurationFrm
		{
			get
			{
				try
				{
					return MaxDuration.Frames;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Keeps the seconds. The TimeCode setter rescales through here.
			set
			{
				try
				{
					MaxDuration = new SecondsAndFrames(MaxDuration.Seconds, value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public bool IsEnabledMaxDuration
		{
			get
			{
				try
				{
					return isEnabledMaxDuration;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Re-sends the current maxDuration along with the new flag.
			set
			{
				try
				{
					isEnabledMaxDuration = value;
					if (dataManager != null) dataManager.SetMaxDuration(maxDuration, isEnabledMaxDuration);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public double MaxLengthPerSec
		{
			get
			{
				try
				{
					return maxLengthPerSec;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 1.0;
				}
			}
			// Forwarded with no range check. Zero or a negative value reaches dataManager as
			// given.
			set
			{
				try
				{
					maxLengthPerSec = value;
					if (dataManager != null) dataManager.SetMaxLengthPerSec(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public float MaxLengthALine
		{
			get
			{
				try
				{
					return maxLengthALine;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 1.0f;
				}
			}
			// Forwarded as given. The getter's fallback of 1.0 differs from the 16.5 default.
			set
			{
				try
				{
					maxLengthALine = value;
					if (dataManager != null) dataManager.SetMaxLengthALine(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public float MaxLengthAVerticalLine
		{
			get
			{
				try
				{
					return maxLengthAVerticalLine;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 1.0f;
				}
			}
			// Forwarded as given. The getter's fallback of 1.0 differs from the 13.5 default.
			set
			{
				try
				{
					maxLengthAVerticalLine = value;
					if (dataManager != null) dataManager.SetMaxLengthAVerticalLine(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Public so the dictionary is serialized. Replacing it only stores the new object, and
		/// dataManager keeps the previous one until ReflectCollections or Initialize sends the new
		/// one.
		/// </summary>
		public SerializableDictionary<string, float> LengthDictionary
		{
			get
			{
				try
				{
					return lengthDictionary;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					lengthDictionary = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int MaxLinesCountAPage
		{
			get
			{
				try
				{
					return maxLinesCountAPage;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 1;
				}
			}
			set
			{
				try
				{
					maxLinesCountAPage = value;
					if (dataManager != null) dataManager.SetMaxLinesCountAPage(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int LearnedGrade
		{
			get
			{
				try
				{
					return learnedGrade;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			// Each set casts the int to KanjiLearningGrade for dataManager, without checking that
			// it names a defined grade.
			set
			{
				try
				{
					learnedGrade = value;
					if (dataManager != null) dataManager.SetLearnedGrade(
						(KanjiLearningGrade)value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public bool IsAutoBackupEnabled
		{
			get
			{
				try
				{
					return isAutoBackupEnabled;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			// Forwarded to the Editor only once player exists.
			set
			{
				try
				{
					isAutoBackupEnabled = value;
					if (player != null) (player as Editor).SetAutoBackupEnabled(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Excluded from XML. AutoBackupIntervalValue persists it.
		/// </summary>
		[XmlIgnore]
		public TimeSpan AutoBackupInterval
		{
			get
			{
				try
				{
					return autoBackupInterval;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return TimeSpan.Zero;
				}
			}
			set
			{
				try
				{
					autoBackupInterval = value;
					if (player != null) (player as Editor).SetAutoBackupInterval(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
        public double AutoBackupIntervalValue
        {
			get
			{
				try
				{
					return AutoBackupInterval.Value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0.0;
				}
			}
			// Builds a new TimeSpan and routes it through AutoBackupInterval, so the Editor is
			// updated once wired.
			set
			{
				try
				{
					AutoBackupInterval = new TimeSpan(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Stored only. The default was picked by edition in the constructor.
		/// </summary>
		public string BackupFileName
		{
			get
			{
				try
				{
					return backupFileName;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					backupFileName = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		/// <summary>
		/// Stored and persisted only.
		/// </summary>
		public bool DoesCheckNewestVersion
		{
			get
			{
				try
				{
					return doesCheckNewestVersion;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					doesCheckNewestVersion = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		/// <summary>
		/// The subtitle spreadsheet indices from here on are plain stored values. Nothing checks
		/// their range or whether two columns share an index, no collaborator is told, and the
		/// fallback after a fault is 0.
		/// </summary>
		public int SubSpreadsheetIdColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetIdColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetIdColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SubSpreadsheetTrackColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetTrackColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetTrackColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetStartColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetStartColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetStartColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetEndColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetEndColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetEndColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		/// <summary>
		/// Defaults to a negative value, as do the length and original-text indices. The setter
		/// accepts negatives unchanged.
		/// </summary>
		public int SubSpreadsheetDurationColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetDurationColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetDurationColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int SubSpreadsheetLengthColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetLengthColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetLengthColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SubSpreadsheetTextColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetTextColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetTextColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetItalicColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetItalicColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetItalicColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetAlignmentColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetAlignmentColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetAlignmentColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetArrangementColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetArrangementColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetArrangementColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetOrientationColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetOrientationColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetOrientationColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int SubSpreadsheetOriginalTextColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetOriginalTextColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetOriginalTextColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubSpreadsheetCommentColumnIndex
		{
			get
			{
				try
				{
					return subSpreadsheetCommentColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subSpreadsheetCommentColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// The guide spreadsheet indices follow the same plain pattern, defaulting to 1 through 8.
		/// </summary>
		public int GuideSpreadsheetInfoIdColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetInfoIdColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetInfoIdColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetStartColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetStartColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetStartColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetEndColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetEndColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetEndColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetDurationColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetDurationColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetDurationColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetMemoColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetMemoColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetMemoColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetGuideIdColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetGuideIdColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetGuideIdColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int GuideSpreadsheetTextColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetTextColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetTextColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideSpreadsheetCommentColumnIndex
		{
			get
			{
				try
				{
					return guideSpreadsheetCommentColumnIndex;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideSpreadsheetCommentColumnIndex = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		/// <summary>
		/// The four dialog directories are stored as given. The fallback after a fault is an empty
		/// string.
		/// </summary>
		public string OxkDialogDirectory
		{
			get
			{
				try
				{
					return oxkDialogDirectory;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					oxkDialogDirectory = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public string ImportAndExportDialogDirectory
		{
			get
			{
				try
				{
					return importAndExportDialogDirectory;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					importAndExportDialogDirectory = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public string MediaDialogDirectory
		{
			get
			{
				try
				{
					return mediaDialogDirectory;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					mediaDialogDirectory = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public string ConfigDialogDirectory
		{
			get
			{
				try
				{
					return configDialogDirectory;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
			set
			{
				try
				{
					configDialogDirectory = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int[] DialogColors
		{
			get
			{
				try
				{
					return dialogColors;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return null;
				}
			}
			// Forwarded to dataManager on each set once wired. Null is accepted, and the array
			// reference is passed on as is.
			set
			{
				try
				{
					dialogColors = value;
					if (dataManager != null) dataManager.SetDialogColors(value);
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Layout values from here on are only stored and persisted. Of these, only
		/// waveSplitterDistance gets a check, and that check is made in Initialize.
		/// </summary>
		public int SplitterDistance
		{
			get
			{
				try
				{
					return splitterDistance;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					splitterDistance = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int ScreenSplitterDistance
		{
			get
			{
				try
				{
					return screenSplitterDistance;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					screenSplitterDistance = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// The setter does not cap. A value set after Initialize is stored as given, even above 95
		/// percent of HeightOnShownWave.
		/// </summary>
		public int WaveSplitterDistance
		{
			get
			{
				try
				{
					return waveSplitterDistance;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					waveSplitterDistance = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Stored only, default 1280, paired with HeightOnShownWave.
		/// </summary>
		public int WidthOnShownWave
		{
			get
			{
				try
				{
					return widthOnShownWave;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}	
			set
			{
				try
				{
					widthOnShownWave = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Initialize reads this to cap WaveSplitterDistance, so the saved height must be loaded
		/// before Initialize runs.
		/// </summary>
		public int HeightOnShownWave
		{
			get
			{
				try
				{
					return heightOnShownWave;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					heightOnShownWave = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SplitterDistanceOnShownWave
		{
			get
			{
				try
				{
					return splitterDistanceOnShownWave;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					splitterDistanceOnShownWave = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int ScreenSplitterDistanceOnShownWave
		{
			get
			{
				try
				{
					return screenSplitterDistanceOnShownWave;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					screenSplitterDistanceOnShownWave = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Stored only. It is kept apart from the inherited isMaximized flag.
		/// </summary>
		public bool IsMaximizedOnShownWave
		{
			get
			{
				try
				{
					return isMaximizedOnShownWave;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					isMaximizedOnShownWave = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Subtitle list widths from here on are stored with no minimum. Zero or negative values
		/// pass through.
		/// </summary>
		public int SubIdColumnWidth
		{
			get
			{
				try
				{
					return subIdColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subIdColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
 
		public int SubTitleColumnWidth
		{
			get
			{
				try
				{
					return subTitleColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subTitleColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SubStartColumnWidth
		{
			get
			{
				try
				{
					return subStartColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subStartColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubEndColumnWidth
		{
			get
			{
				try
				{
					return subEndColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subEndColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SubDurationColumnWidth
		{
			get
			{
				try
				{
					return subDurationColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subDurationColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Default 300, the same as the text column width.
		/// </summary>
		public int SubOriginalTextColumnWidth
		{
			get
			{
				try
				{
					return subOriginalTextColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subOriginalTextColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SubTextColumnWidth
		{
			get
			{
				try
				{
					return subTextColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subTextColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int SubCommentColumnWidth
		{
			get
			{
				try
				{
					return subCommentColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					subCommentColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Sign clip list widths, stored only, with defaults matching the subtitle list.
		/// </summary>
		public int SignIdColumnWidth
		{
			get
			{
				try
				{
					return signIdColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signIdColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int SignTitleColumnWidth
		{
			get
			{
				try
				{
					return signTitleColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signTitleColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SignStartColumnWidth
		{
			get
			{
				try
				{
					return signStartColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signStartColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SignEndColumnWidth
		{
			get
			{
				try
				{
					return signEndColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signEndColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SignDurationColumnWidth
		{
			get
			{
				try
				{
					return signDurationColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signDurationColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SignStartInSignVideoColumnWidth
		{
			get
			{
				try
				{
					return signStartInSignVideoColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signStartInSignVideoColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int SignFileNameColumnWidth
		{
			get
			{
				try
				{
					return signFileNameColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signFileNameColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int SignCommentColumnWidth
		{
			get
			{
				try
				{
					return signCommentColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					signCommentColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Guide media list widths, stored only.
		/// </summary>
		public int GuideMediaIdColumnWidth
		{
			get
			{
				try
				{
					return guideMediaIdColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaIdColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int GuideMediaTitleColumnWidth
		{
			get
			{
				try
				{
					return guideMediaTitleColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaTitleColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
        
		public int GuideMediaStartColumnWidth
		{
			get
			{
				try
				{
					return guideMediaStartColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaStartColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int GuideMediaFileNameColumnWidth
		{
			get
			{
				try
				{
					return guideMediaFileNameColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaFileNameColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int GuideMediaPhoneticColumnWidth
		{
			get
			{
				try
				{
					return guideMediaPhoneticColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaPhoneticColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Default 45, narrower than the 300 used for file name and phonetic.
		/// </summary>
		public int GuideMediaVoiceColumnWidth
		{
			get
			{
				try
				{
					return guideMediaVoiceColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaVoiceColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		/// <summary>
		/// Default 40, the narrowest of the columns wider than the Id and Title ones.
		/// </summary>
		public int GuideMediaSpeedColumnWidth
		{
			get
			{
				try
				{
					return guideMediaSpeedColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaSpeedColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}
		
		public int GuideMediaCommentColumnWidth
		{
			get
			{
				try
				{
					return guideMediaCommentColumnWidth;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return 0;
				}
			}
			set
			{
				try
				{
					guideMediaCommentColumnWidth = value;
				}
				catch (Exception exception)
				{
					ErrMsg.Show(exception,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Sends lengthDictionary to dataManager again. Call it after editing entries or after
		/// replacing the dictionary through LengthDictionary. Before Initialize it does nothing,
		/// and Initialize sends the dictionary itself.
		/// </summary>
		public void ReflectCollections()
		{
			try
			{
				// リストが参照渡しのため、最新の変更分を再登録します
				if (dataManager != null)
					dataManager.SetLengthDictionary(lengthDictionary);
			}
			catch (Exception exception)
			{
				ErrMsg.Show(exception,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}
	}
}
