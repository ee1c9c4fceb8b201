/*
 * Runs the main window of a media player that reads timed subtitles, audio guides and sign images
 * from an assistant file and plays them alongside a DVD, audio CD or media file. The constructor
 * stores the form's controls, loads the edition's ViewerConfig from XML, creates the DirectShow
 * wrapper, the Assistant and the adjustment forms, hooks every UI event to a handler here, and
 * then starts the timers. The open handlers raise the isForbiddenUpdate flags while media or an
 * assistant file is loaded, so the timer ticks skip their work, and clear them once loading is
 * done. While media is open, the ticks read position and DVD domain from dshow and pass shifted
 * positions to the assistant to draw subtitles and play guides and signs. SetVideoSize lays out
 * the screen and sign panel inside the caption panel. On close, the config is written back to the
 * file it came from and temporary files are removed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ZaltaLix;
using BrariDex;
using SeldaVex;
using Ionic.Zip;
using System.Xml.Serialization;
using System.Text;
using SyveRex;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Net;
using TimeSpan = SeldaVex.TimeSpan;

namespace ZaltaLix
{
	/// <summary>
	/// Holds references to every control it drives and all playback state. The handlers are public
	/// and many are virtual, so a derived edition can replace single steps. Every handler catches
	/// its own exceptions and reports them through ErrMsg.Show instead of letting them reach the
	/// message loop.
	/// </summary>
	public class Player
	{

		/// <summary>
		/// Each edition keeps its settings in its own file under LocalApplicationData\MASC. The
		/// constructor creates that folder so that saving on close can succeed.
		/// </summary>
		protected static string OKOSUKE_PRO3_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "okosuke_pro3.config");
		protected static string OKOSUKE_COMMUNITY_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "okosuke_community.config");
		protected static string OKOSUKE_GUIDE_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "okosuke_guide.config");
		protected static string OKOSUKE_PRO_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "okosuke_pro.config");
		protected static string OTOMI_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "otomi.config");
		protected static string OKIKU_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "okiku.config");
		protected static string BFPLAYER_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "bfplayer.config");
		protected static string BFEDITOR_CONFIG = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "bfeditor.config");
		/// <summary>
		/// Temporary target for an assistant file downloaded from the web. It is deleted before and
		/// after each download and again when the window closes.
		/// </summary>
		protected static string DOWNLOADED_OXV = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "tmp.oxv");
		/// <summary>
		/// Folder into which zipped assistant files are extracted. Its top-level files are deleted
		/// before each extraction and on close.
		/// </summary>
		protected static string OXZ_EXTRACT_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "oxz");
		/// <summary>
		/// All polling timers use the WinForms Timer, whose Interval is in milliseconds, so ticks
		/// run on the UI thread and can touch controls directly.
		/// </summary>
		protected const int POSITION_TIMER_INTERVAL = 10;
		protected const int SUB_TIMER_INTERVAL = 10;
		protected const int GUIDE_TIMER_INTERVAL = 10;
		protected const int SIGN_TIMER_INTERVAL = 10;
		/// <summary>
		/// Serves two purposes: the window in which a second ReplayChapter press steps back a
		/// chapter instead of restarting, and the wait in Play before video size is computed a
		/// second time.
		/// </summary>
		protected const int DOUBLE_CLICK_INTERVAL = 500;
		protected const string OXV_SELECT_URL = @"http://downloads.example/da/";

		/// <summary>
		/// Chooses the config file, whether the viewer setup in the constructor runs at all, and
		/// the title suffix shown after an assistant file loads.
		/// </summary>
		protected EnumEdition edition;

		// コンポーネント系
		protected DshowControler dshow;
		/// <summary>
		/// Replaced as a whole by OpenAssistantFile. After each replacement the components that use
		/// it are initialized again so they point to the new instance.
		/// </summary>
		protected Assistant assistant;
		/// <summary>
		/// Shared with the adjustment forms by ref and serialized to XML on close. It is created
		/// only for the three viewer editions.
		/// </summary>
		protected ViewerConfig config;
		protected TimeShiftForm timeShiftForm;
		protected VideoSizeForm videoSizeForm;
		protected FontSizeForm fontSizeForm;
		protected VolumeForm volumeForm;


		// 内部変数系
		protected Timer positionTimer;
		protected Timer subTimer;
		protected Timer subTimer2;
		protected Timer guideTimer;
		protected Timer signTimer;
		/// <summary>
		/// Fires every 30 seconds and calls SleepPreventer.Prevent.
		/// </summary>
		protected Timer sleepPreventTimer;
		/// <summary>
		/// One-shot timer that ends the double-press window opened by ReplayChapter.
		/// </summary>
		protected Timer prevChapterTimer;
		/// <summary>
		/// True from the first ReplayChapter press until prevChapterTimer fires. A press made while
		/// it is true steps to the previous chapter or track.
		/// </summary>
		protected bool DoesPlayPrevChapter;
		/// <summary>
		/// Last time string drawn on the position panel. DrawTimeString redraws only when the new
		/// string differs from it.
		/// </summary>
		protected string displayedPosition;
		protected Size screenSize;
		protected Size captionPanelSize;
		/// <summary>
		/// Extra offset returned by Assistant.FromXml with the loaded file. Only SubTimer_Tick
		/// subtracts it; guide and sign timing ignore it.
		/// </summary>
		protected TimeSpan shiftedSpanForEncryptoOxv;

		// 状態保持系
		protected bool isPlaying;
		/// <summary>
		/// Keeps SignTimer_Tick from calling ShowMenuImage again on every tick while a DVD stays
		/// outside the Title domain. It is reset after the next PlaySign.
		/// </summary>
		protected bool isShowingMenuImage;
		/// <summary>
		/// Links the seek bar's Scroll and ValueChanged events. Only a value change that follows a
		/// user scroll seeks the media, and PositionTimer_Tick's own Value writes leave it false.
		/// </summary>
		protected bool isScrolled;
		/// <summary>
		/// Raised during full-screen changes so that MainForm_SizeChanged does not record the
		/// borderless, maximized size as the user's window size.
		/// </summary>
		protected bool isForbiddenSaveFormSize;
		/// <summary>
		/// Each timer tick returns at once while its flag is set. The open handlers set all five
		/// while media loads, and each tick sets its own flag during its work so a nested call is
		/// skipped.
		/// </summary>
		protected bool isForbiddenUpdatePosition;
		protected bool isForbiddenUpdateSub;
		protected bool isForbiddenUpdateSub2;
		protected bool isForbiddenUpdateGuide;
		protected bool isForbiddenUpdateSign;
		/// <summary>
		/// True only while the matching tick handler is doing its drawing or playing work.
		/// </summary>
		protected bool isUpdatingSub;
		protected bool isUpdatingSub2;
		protected bool isUpdatingGuide;
		protected bool isUpdatingSign;
		/// <summary>
		/// Track files of the open audio CD. A non-null value puts the chapter controls into track
		/// mode. It is reset to null when a DVD or media file opens successfully.
		/// </summary>
		protected FileInfo[] cdas;
		/// <summary>
		/// Index into cdas. PlayPrevChapter and PlayNextChapter wrap it at both ends.
		/// </summary>
		protected int currentTrackIndex;
		/// <summary>
		/// False until the constructor reaches its end. MainForm_SizeChanged and SetVideoSize do
		/// nothing before then.
		/// </summary>
		protected bool isLoad;

		// 外観系
		protected MainForm mainForm;
		protected MenuStrip menuStrip;
		protected ToolStripMenuItem openDvdToolStripMenuItem;
		protected ToolStripMenuItem openAudioCdToolStripMenuItem;
		protected ToolStripMenuItem openMediaFileToolStripMenuItem;
		protected ToolStripMenuItem openAssistantFileFromWebToolStripMenuItem;
		protected ToolStripMenuItem openAssistantFileFromRemovalbleDiscToolStripMenuItem;
		protected ToolStripMenuItem openAssistantFileToolStripMenuItem;
		protected ToolStripMenuItem closeToolStripMenuItem;
		protected ToolStripMenuItem playToolStripMenuItem;
		protected ToolStripMenuItem pauseToolStripMenuItem;
		protected ToolStripMenuItem stopToolStripMenuItem;
		protected ToolStripMenuItem playPrevChapterToolStripMenuItem;
		protected ToolStripMenuItem playNextChapterToolStripMenuItem;
		protected ToolStripMenuItem showDvdMenuToolStripMenuItem;
		protected ToolStripMenuItem showRootMenuToolStripMenuItem;
		protected ToolStripMenuItem showTitleMenuToolStripMenuItem;
		protected ToolStripMenuItem showSubpictureMenuToolStripMenuItem;
		protected ToolStripMenuItem showAudioMenuToolStripMenuItem;
		protected ToolStripMenuItem showChapterMenuToolStripMenuItem;
		protected ToolStripMenuItem showAngleMenuToolStripMenuItem;
		protected ToolStripMenuItem applyFullScreenToolStripMenuItem;
		protected ToolStripMenuItem releaseFullScreenToolStripMenuItem;
		protected ToolStripMenuItem bringForwardToolStripMenuItem;
		protected ToolStripMenuItem delayToolStripMenuItem;
		protected ToolStripMenuItem defaultTimeShiftToolStripMenuItem;
		protected ToolStripMenuItem configToolStripMenuItem;
		protected ToolStripMenuItem showCreditInformationToolStripMenuItem;
		protected Panel controlPanel;
		protected Button playButton;
		protected Button pauseButton;
		protected Button stopButton;
		protected Button playPrevChapterButton;
		protected Button playNextChapterButton;
		protected Panel positionPanel;
		protected TrackBar seekBar;
		protected Button applyFullScreenButton;
		protected Button releaseFullScreenButton;
		protected Button timeShiftButton;
		protected Button videoSizeButton;
		protected Button fontSizeButton;
		protected Button volumeButton;
		protected ScreenPanel screen;
		protected Panel captionPanel;
		protected SubScreenPanel signPanel;
		protected ToolTip toolTip;


		public Player (EnumEdition _edition, MainForm _mainForm, MenuStrip _menuStrip, ToolStripMenuItem _openDvdToolStripMenuItem, ToolStripMenuItem _openAudioCdToolStripMenuItem, ToolStripMenuItem _openMediaFileToolStripMenuItem, ToolStripMenuItem _openAssistantFileFromWebToolStripMenuItem, ToolStripMenuItem _openAssistantFileFromRemovableDiscToolStripMenuItem, ToolStripMenuItem _openAssistantFileToolStripMenuItem, ToolStripMenuItem _closeToolStripMenuItem, ToolStripMenuItem _playToolStripMenuItem, ToolStripMenuItem _pauseToolStripMenuItem, ToolStripMenuItem _stopToolStripMenuItem, ToolStripMenuItem _playPrevChapterToolStripMenuItem, ToolStripMenuItem _playnextChapterToolStripMenuItem, ToolStripMenuItem _showDvdMenuToolStripMenuItem, ToolStripMenuItem _showRootMenuToolStripMenuItem, ToolStripMenuItem _showTitleMenuToolStripMenuItem, ToolStripMenuItem _showSubpictureMenuToolStripMenuItem, ToolStripMenuItem _showAudioMenuToolStripMenuItem, ToolStripMenuItem _showChapterMenuToolStripMenuItem, ToolStripMenuItem _showAngleMenuToolStripMenuItem, ToolStripMenuItem _applyFullScreenToolStripMenuItem, ToolStripMenuItem _releaseFullScreenToolStripMenuItem, ToolStripMenuItem _bringForwardToolStripMenuItem, ToolStripMenuItem _delayToolStripMenuItem, ToolStripMenuItem _defaultTimeShiftToolStripMenuItem, ToolStripMenuItem _configToolStripMenuItem, ToolStripMenuItem _showCreditInformationToolStripMenuItem, Panel _controlPanel, Button _playButton, Button _pauseButton, Button _stopButton, Button _playPrevChapterButton, Button _playNextChapterButton, Panel _positionPanel, TrackBar _seekBar, Button _applyFullScreenButton, Button _releaseFullScreenButton, Button _timeShiftButton, Button _videoSizeButton, Button _fontSizeButton, Button _volumeButton, ScreenPanel _screenPanel, Panel _captionPanel, SubScreenPanel _signPanel, ToolTip _toolTip)
		{

			// If any step throws, the error is shown and the rest of setup is skipped, leaving
			// isLoad false and the update timers disabled.
			try
			{

				// Cleared first so the size events raised while the form is sized from config
				// further down neither write into config nor run the video layout early.
				this.isLoad = false;

				this.edition = _edition;
				this.mainForm = _mainForm;
				this.menuStrip = _menuStrip;
				this.openDvdToolStripMenuItem = _openDvdToolStripMenuItem;
				this.openAudioCdToolStripMenuItem = _openAudioCdToolStripMenuItem;
				this.openMediaFileToolStripMenuItem = _openMediaFileToolStripMenuItem;
				this.openAssistantFileFromWebToolStripMenuItem = _openAssistantFileFromWebToolStripMenuItem;
				this.openAssistantFileFromRemovalbleDiscToolStripMenuItem = _openAssistantFileFromRemovableDiscToolStripMenuItem;
				this.openAssistantFileToolStripMenuItem = _openAssistantFileToolStripMenuItem;
				this.closeToolStripMenuItem = _closeToolStripMenuItem;
				this.playToolStripMenuItem = _playToolStripMenuItem;
				this.pauseToolStripMenuItem = _pauseToolStripMenuItem;
				this.stopToolStripMenuItem = _stopToolStripMenuItem;
				this.playPrevChapterToolStripMenuItem = _playPrevChapterToolStripMenuItem;
				this.playNextChapterToolStripMenuItem = _playnextChapterToolStripMenuItem;
				this.showDvdMenuToolStripMenuItem = _showDvdMenuToolStripMenuItem;
				this.showRootMenuToolStripMenuItem = _showRootMenuToolStripMenuItem;
				this.showTitleMenuToolStripMenuItem = _showTitleMenuToolStripMenuItem;
				this.showSubpictureMenuToolStripMenuItem = _showSubpictureMenuToolStripMenuItem;
				this.showAudioMenuToolStripMenuItem = _showAudioMenuToolStripMenuItem;
				this.showChapterMenuToolStripMenuItem = _showChapterMenuToolStripMenuItem;
				this.showAngleMenuToolStripMenuItem = _showAngleMenuToolStripMenuItem;
				this.applyFullScreenToolStripMenuItem = _applyFullScreenToolStripMenuItem;
				this.releaseFullScreenToolStripMenuItem = _releaseFullScreenToolStripMenuItem;
				this.bringForwardToolStripMenuItem = _bringForwardToolStripMenuItem;
				this.delayToolStripMenuItem = _delayToolStripMenuItem;
				this.defaultTimeShiftToolStripMenuItem = _defaultTimeShiftToolStripMenuItem;
				this.configToolStripMenuItem = _configToolStripMenuItem;
				this.showCreditInformationToolStripMenuItem = _showCreditInformationToolStripMenuItem;
				this.controlPanel = _controlPanel;
				this.playButton = _playButton;
				this.pauseButton = _pauseButton;
				this.stopButton = _stopButton;
				this.playPrevChapterButton = _playPrevChapterButton;
				this.playNextChapterButton = _playNextChapterButton;
				this.positionPanel = _positionPanel;
				this.seekBar = _seekBar;
				this.applyFullScreenButton = _applyFullScreenButton;
				this.releaseFullScreenButton = _releaseFullScreenButton; 
				this.timeShiftButton = _timeShiftButton;
				this.videoSizeButton = _videoSizeButton;
				this.fontSizeButton = _fontSizeButton;
				this.volumeButton = _volumeButton;
				this.screen = _screenPanel;
				this.captionPanel = _captionPanel;
				this.signPanel = _signPanel;
				this.toolTip = _toolTip;

				// Creates the shared folder used for the config files, the download target and the
				// extraction folder, so later writes there do not fail for a missing directory.
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC");
				if (!Directory.Exists(path)) Directory.CreateDirectory(path);

				// Every timer is created disabled. The update timers are enabled only after isLoad
				// is set, so no tick runs against a half-built player.
				positionTimer = new Timer();
				positionTimer.Enabled = false;
				positionTimer.Interval = POSITION_TIMER_INTERVAL;
				subTimer = new Timer();
				subTimer.Enabled = false;
				subTimer.Interval = SUB_TIMER_INTERVAL;
				subTimer2 = new Timer();
				subTimer2.Enabled = false;
				subTimer2.Interval = SUB_TIMER_INTERVAL;
				guideTimer = new Timer();
				guideTimer.Enabled = false;
				guideTimer.Interval = GUIDE_TIMER_INTERVAL;
				signTimer = new Timer();
				signTimer.Enabled = false;
				signTimer.Interval = SIGN_TIMER_INTERVAL;
				sleepPreventTimer = new Timer();
				sleepPreventTimer.Enabled = false;
				// 30000 ms, so the sleep prevention call is made every 30 seconds.
				sleepPreventTimer.Interval = 30000;
				prevChapterTimer = new Timer();
				prevChapterTimer.Enabled = false;
				prevChapterTimer.Interval = DOUBLE_CLICK_INTERVAL;

				// The position timer is handed to the DirectShow wrapper by reference together
				// with the window message the graph posts to the screen for its events. The
				// wrapper drives position updates from the timer.
				this.dshow = new DshowControler(screen, ref positionTimer, ScreenPanel.MEDIA_COMPLETE_WINDOW_MSG);
				// An empty Assistant is created so handlers that call StopGuide or StopSign have
				// an object before any assistant file is loaded.
				this.assistant = new Assistant();

				// ビューワ
				if (this.edition == EnumEdition.Otomi || this.edition == EnumEdition.Okiku || this.edition == EnumEdition.BarriorFreeDvdPlayerForLibrary)
				{

					string config_file;
					// Maps the edition to its config file. The default branch falls back to the
					// Otomi file.
					switch (edition)
					{
						case EnumEdition.Otomi:
							config_file = OTOMI_CONFIG;
							break;
						case EnumEdition.Okiku:
							config_file = OKIKU_CONFIG;
							break;
						case EnumEdition.BarriorFreeDvdPlayerForLibrary:
							config_file = BFPLAYER_CONFIG;
							break;
						default:
							config_file = OTOMI_CONFIG;
							break;
					}
					// An existing file is deserialized; otherwise defaults come from
					// ViewerConfig(edition). If the file cannot be deserialized, the outer catch
					// stops the rest of the constructor.
					if (File.Exists(config_file))
					{
						using (FileStream fs = new FileStream(config_file, FileMode.Open))
						{
							XmlSerializer serializer = new XmlSerializer(typeof(ViewerConfig));
							config = (ViewerConfig)serializer.Deserialize(fs);
						}
					}
					else
					{
						config = new ViewerConfig(this.edition);
					}

					// Each form receives config by ref. StartPosition is Manual because the
					// Show*Form handlers set their Location explicitly.
					timeShiftForm = new TimeShiftForm(ref config);
					timeShiftForm.StartPosition = FormStartPosition.Manual;
					videoSizeForm = new VideoSizeForm(ref config);
					videoSizeForm.StartPosition = FormStartPosition.Manual;
					fontSizeForm = new FontSizeForm(ref config);
					fontSizeForm.StartPosition = FormStartPosition.Manual;
					volumeForm = new VolumeForm(ref config);
					volumeForm.StartPosition = FormStartPosition.Manual;

					// The same Initialize sequence is repeated in OpenAssistantFile whenever a
					// newly loaded Assistant replaces this one, so every component is rebound to
					// the current instance.
					assistant.Initialize(this, dshow, screen, captionPanel, signPanel, ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG, SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG, config);
					config.Initialize(edition, this, dshow, assistant, timeShiftForm, videoSizeForm, fontSizeForm, volumeForm);
					// SetValue copies the current config into each form's controls. timeShiftForm
					// gets no such call here.
					videoSizeForm.SetValue();
					fontSizeForm.SetValue();
					volumeForm.SetValue();
					screen.Initialize(dshow, assistant);

				}

				// Runs for every edition, unlike the viewer block above.
				signPanel.Initialize(assistant);

				// MainForm
				mainForm.SetTarget(this);

				// リソースの割り当て
				cdas = null;

				// イベントハンドラの割り当て
				mainForm.FormClosing += new FormClosingEventHandler(MainForm_Closing);
				mainForm.SizeChanged += new EventHandler(MainForm_SizeChanged);

				openDvdToolStripMenuItem.Click += new EventHandler(OpenDvd);
				openAudioCdToolStripMenuItem.Click += new EventHandler(OpenAudioCd);
				openMediaFileToolStripMenuItem.Click += new EventHandler(OpenMediaFile);
				openAssistantFileToolStripMenuItem.Click += new EventHandler(OpenAssistantFlieFromDialog);
				openAssistantFileFromWebToolStripMenuItem.Click += new EventHandler(OpenAssistantFlieFromWeb);
				openAssistantFileFromRemovalbleDiscToolStripMenuItem.Click += new EventHandler(OpenAssistantFlieFromRemovableDisc);
				closeToolStripMenuItem.Click += new EventHandler(Close);
				playToolStripMenuItem.Click += new EventHandler(Play);
				pauseToolStripMenuItem.Click += new EventHandler(Pause);
				stopToolStripMenuItem.Click += new EventHandler(Stop);
				// Both the previous-chapter menu item and button go to ReplayChapter rather than
				// PlayPrevChapter: a single press restarts, and a quick second press steps back.
				playPrevChapterToolStripMenuItem.Click += new EventHandler(ReplayChapter);
				playNextChapterToolStripMenuItem.Click += new EventHandler(PlayNextChapter);
				showRootMenuToolStripMenuItem.Click += new EventHandler(ShowRootMenu);
				showTitleMenuToolStripMenuItem.Click += new EventHandler(ShowTitleMenu);
				showSubpictureMenuToolStripMenuItem.Click += new EventHandler(ShowSubpictureMenu);
				showAudioMenuToolStripMenuItem.Click += new EventHandler(ShowAudioMenu);
				showChapterMenuToolStripMenuItem.Click += new EventHandler(ShowChapterMenu);
				showAngleMenuToolStripMenuItem.Click += new EventHandler(ShowAngleMenu);
				applyFullScreenToolStripMenuItem.Click += new EventHandler(ApplyFullScreenButton_Click);
				releaseFullScreenToolStripMenuItem.Click += new EventHandler(ReleaseFullScreenButton_Click);
				bringForwardToolStripMenuItem.Click += new EventHandler(BringForward);
				delayToolStripMenuItem.Click += new EventHandler(Delay);
				defaultTimeShiftToolStripMenuItem.Click += new EventHandler(DefaultTimeShift);
				configToolStripMenuItem.Click += new EventHandler(Config);
				showCreditInformationToolStripMenuItem.Click += new EventHandler(ShowCreditInfo);

				playButton.Click += new EventHandler(Play);
				pauseButton.Click += new EventHandler(Pause);
				stopButton.Click += new EventHandler(Stop);
				playPrevChapterButton.Click += new EventHandler(ReplayChapter);
				playNextChapterButton.Click += new EventHandler(PlayNextChapter);

				// Scroll marks a user drag and ValueChanged performs the seek. See isScrolled.
				seekBar.Scroll += new EventHandler(SeekBar_Scroll);
				seekBar.ValueChanged += new EventHandler(ChangeCurrentPosition);
				applyFullScreenButton.Click += new EventHandler(ApplyFullScreenButton_Click);
				releaseFullScreenButton.Click += new EventHandler(ReleaseFullScreenButton_Click);

				timeShiftButton.Click += new EventHandler(ShowTimeShiftForm);
				videoSizeButton.Click += new EventHandler(ShowVideoSizeForm);
				fontSizeButton.Click += new EventHandler(ShowFontSizeForm);
				volumeButton.Click += new EventHandler(ShowVolumeForm);

				positionTimer.Tick += new EventHandler(PositionTimer_Tick);
				subTimer.Tick += new EventHandler(SubTimer_Tick);
				guideTimer.Tick += new EventHandler(GuideTimer_Tick);
				signTimer.Tick += new EventHandler(SignTimer_Tick);
				sleepPreventTimer.Tick += new EventHandler(SleepPreventTimer_Tick);
				prevChapterTimer.Tick += new EventHandler(PrevTimer_Tick);

				menuStrip.VisibleChanged += new EventHandler(MenuStrip_VisibleChanged);

				captionPanel.MouseMove += new MouseEventHandler(CaptionPanel_MouseMove);

				screen.MouseMove += new MouseEventHandler(Screen_MouseMove);
				screen.MouseClick += new MouseEventHandler(Screen_MouseClick);
				screen.SizeChanged += new EventHandler(Screen_SizeChanged);

				// The caption panel has two SizeChanged handlers. Both end in SetVideoSize, and
				// ResetDevice also aligns the screen's top edge first.
				captionPanel.SizeChanged += new EventHandler(CaptionPanel_SizeChanged);
				captionPanel.SizeChanged += new EventHandler(ResetDevice);

				// ビューワ
				if (this.edition == EnumEdition.Otomi || this.edition == EnumEdition.Okiku || this.edition == EnumEdition.BarriorFreeDvdPlayerForLibrary)
				{

					// Width and Height are written before maximizing, so restoring the window
					// later returns to the saved normal size.
					if (this.config.IsMaximized)
					{
						this.mainForm.Width = this.config.Width;
						this.mainForm.Height = this.config.Height;
						this.mainForm.WindowState = FormWindowState.Maximized;
					}
					else
					{
						this.mainForm.Width = this.config.Width;
						this.mainForm.Height = this.config.Height;
					}
					// Applies or clears the saved full-screen state. ReleaseFullScreen also
					// re-maximizes the window when config.IsMaximized is set.
					if (this.config.IsFullScreen)
					{
						this.ApplyFullScreen();
					}
					else
					{
						this.ReleaseFullScreen();
					}

					// Initial layout before any media opens: height is ScreenRatio of the caption
					// panel and width follows 16:9. For example, a 720 pixel panel with ratio 0.75
					// gives 540 x 960. SetVideoSize replaces this once media is open.
					this.screen.Height = (int)(captionPanel.Height * this.config.ScreenRatio);
					this.screen.Width = (int)(screen.Height * 16.0 / 9.0);
					this.screenSize = screen.Size;
					this.captionPanelSize = captionPanel.Size;
					this.signPanel.Visible = this.config.SignEnabled;
					this.fontSizeForm.Visible = false;
					this.volumeForm.Visible = false;

				}

				// 初期設定
				playToolStripMenuItem.Enabled = false;
				pauseToolStripMenuItem.Enabled = false;
				// Pause starts hidden; SwitchPlayForPause swaps the visibility of play and pause
				// from here on.
				pauseToolStripMenuItem.Visible = false;
				stopToolStripMenuItem.Enabled = false;
				playPrevChapterToolStripMenuItem.Enabled = false;
				playNextChapterToolStripMenuItem.Enabled = false;
				showDvdMenuToolStripMenuItem.Enabled = false;
				bringForwardToolStripMenuItem.Enabled = false;
				delayToolStripMenuItem.Enabled = false;
				defaultTimeShiftToolStripMenuItem.Enabled = false;
				showCreditInformationToolStripMenuItem.Enabled = false;

				playButton.Enabled = false;
				pauseButton.Visible = false;
				stopButton.Enabled = false;
				playPrevChapterButton.Enabled = false;
				playNextChapterButton.Enabled = false;
				seekBar.Enabled = false;

			this.mainForm.BackColor = Color.Black;
			this.screen.BackColor = Color.Black;
			this.captionPanel.BackColor = Color.Black;
			this.signPanel.BackColor = Color.Black;
			this.controlPanel.BackColor = SystemColors.Control;
			this.signPanel.BackgroundImageLayout = ImageLayout.Stretch;

				// Bitmap(Type, string) loads an embedded resource named after the type's namespace
				// plus the given file name, so each image must be embedded in this assembly.
				playButton.Image = new Bitmap (typeof (Player), "PlayImage.png");
				pauseButton.Image = new Bitmap (typeof (Player), "PauseImage.png");
				stopButton.Image = new Bitmap (typeof (Player), "StopImage.png");
				playPrevChapterButton.Image = new Bitmap (typeof (Player), "PlayPrevChapterImage.png");
				playNextChapterButton.Image = new Bitmap (typeof (Player), "PlayNextChapterImage.png");
				applyFullScreenButton.Image = new Bitmap (typeof (Player), "ApplyFullScreenImage.png");
				releaseFullScreenButton.Image = new Bitmap (typeof (Player), "ReleaseFullScreenImage.png");
				timeShiftButton.Image = new Bitmap (typeof (Player), "TimeShiftImage.png");
				videoSizeButton.Image = new Bitmap (typeof (Player), "VideoSizeImage.png");
				fontSizeButton.Image = new Bitmap (typeof (Player), "FontSizeImage.png");
				volumeButton.Image = new Bitmap (typeof (Player), "VolumeImage.png");

				// Accessible names give screen readers a label for icon-only buttons. The time
				// shift button uses a literal Japanese string, so OnLanguageChanged leaves it
				// unchanged.
				playButton.AccessibleName = ZaltaLix.Properties.Resources.Play;
				pauseButton.AccessibleName = ZaltaLix.Properties.Resources.Pause;
				stopButton.AccessibleName = ZaltaLix.Properties.Resources.Stop;
				playPrevChapterButton.AccessibleName = ZaltaLix.Properties.Resources.PlayPreviousChapter;
				playNextChapterButton.AccessibleName = ZaltaLix.Properties.Resources.PlayNextChapter;
				applyFullScreenButton.AccessibleName = ZaltaLix.Properties.Resources.FullScreen;
				releaseFullScreenButton.AccessibleName = ZaltaLix.Properties.Resources.CancelFullScreen;
				timeShiftButton.AccessibleName = "タイムシフトの調整";
				videoSizeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeVideoSize;
				fontSizeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeFontSize;
				volumeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeVolume;

				toolTip.SetToolTip (playButton, ZaltaLix.Properties.Resources.Play);
				toolTip.SetToolTip (pauseButton, ZaltaLix.Properties.Resources.Pause);
				toolTip.SetToolTip (stopButton, ZaltaLix.Properties.Resources.Stop);
				toolTip.SetToolTip (playPrevChapterButton, ZaltaLix.Properties.Resources.PlayPreviousChapter);
				toolTip.SetToolTip (playNextChapterButton, ZaltaLix.Properties.Resources.PlayNextChapter);
				toolTip.SetToolTip (applyFullScreenButton, ZaltaLix.Properties.Resources.FullScreen);
				toolTip.SetToolTip (releaseFullScreenButton, ZaltaLix.Properties.Resources.CancelFullScreen);
				toolTip.SetToolTip (timeShiftButton, "タイムシフトの調整");
				toolTip.SetToolTip (videoSizeButton, ZaltaLix.Properties.Resources.ChangeVideoSize);
				toolTip.SetToolTip (fontSizeButton, ZaltaLix.Properties.Resources.ChangeFontSize);
				toolTip.SetToolTip (volumeButton, ZaltaLix.Properties.Resources.ChangeVolume);

				// Set before the timers start so their ticks and any later size events run with
				// full setup in place.
				isLoad = true;

				// positionTimer is not enabled here.
				subTimer.Enabled = true;
				subTimer2.Enabled = true;
				guideTimer.Enabled = true;
				signTimer.Enabled = true;
				sleepPreventTimer.Enabled = true;

				// Zero until an assistant file supplies its own offset.
				shiftedSpanForEncryptoOxv = TimeSpan.Zero;

			// ビューワ
			if (this.edition == EnumEdition.Otomi || this.edition == EnumEdition.Okiku || this.edition == EnumEdition.BarriorFreeDvdPlayerForLibrary)
			{
				// コマンドラインのファイルを判定
				string [] args = Environment.GetCommandLineArgs ();
				// args[0] is the program path, so args[1] is the first real argument. It is opened
				// as an assistant file only in the viewer editions.
				if (args.Length > 1)
				{
					this.OpenAssistantFile (args [1]);
				}
			}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		// イベントハンドラ
		public virtual void MainForm_Closing (object sender, FormClosingEventArgs e)
		{

			// Stops playback, releases the sign panel's background image, removes temporary files
			// and saves the config. An exception in an earlier step makes the catch skip the steps
			// after it, including the save.
			try
			{

				this.Stop (this, new EventArgs ());

				// Disposed explicitly because the panel holds the image until the window is gone.
				Image backgroundImage = this.signPanel.BackgroundImage;
				if (backgroundImage != null)
				{
					backgroundImage.Dispose ();
				}

				// 掃除
				File.Delete (DOWNLOADED_OXV);

				// 掃除
				if (Directory.Exists (Player.OXZ_EXTRACT_PATH))
				{
					// GetFiles is not recursive, so only top-level files in the extraction folder
					// are deleted and subfolders remain.
					DirectoryInfo di = new DirectoryInfo (Player.OXZ_EXTRACT_PATH);
					foreach (FileInfo file in di.GetFiles ())
					{
						file.Delete ();
					}
				}

				// ビューワ
				if (this.edition == EnumEdition.Otomi || this.edition == EnumEdition.Okiku || this.edition == EnumEdition.BarriorFreeDvdPlayerForLibrary)
				{
					// 設定を保存
					string configFile;
					// Uses the same mapping as the constructor so settings are written to the file
					// they were read from.
					switch (this.edition)
					{
						case EnumEdition.Otomi:
							configFile = Player.OTOMI_CONFIG;
							break;
						case EnumEdition.Okiku:
							configFile = Player.OKIKU_CONFIG;
							break;
						case EnumEdition.BarriorFreeDvdPlayerForLibrary:
							configFile = Player.BFPLAYER_CONFIG;
							break;
						default:
							configFile = Player.OTOMI_CONFIG;
							break;
					}
					// FileMode.Create truncates an existing file, so each save fully replaces the
					// earlier settings.
					using (FileStream fs = new FileStream (configFile, FileMode.Create))
					{
						XmlSerializer serializer = new XmlSerializer (typeof (ViewerConfig));
						serializer.Serialize (fs, config);
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void MainForm_SizeChanged (object sender, EventArgs e)
		{

			// Width and Height are recorded only in Normal state. While maximized or minimized,
			// the last normal size is kept, so the next launch and a restore use it.
			try
			{

				// Size events raised during construction or a full-screen change must not
				// overwrite the saved size.
				if (!isLoad) return;
				if (this.isForbiddenSaveFormSize) return;

				switch (this.mainForm.WindowState)
				{
					case FormWindowState.Normal:
						this.config.Width = this.mainForm.Width;
						this.config.Height = this.mainForm.Height;
						this.config.IsMaximized = false;
						break;
					case FormWindowState.Maximized:
						this.config.IsMaximized = true;
						break;
					case FormWindowState.Minimized:
						this.config.IsMaximized = false;
						break;
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void OpenDvd (object sender, EventArgs e)
		{

			// Suspends the timers, finds CD-ROM drives that are ready and have a video_ts folder,
			// lets the user choose when there is more than one, opens the DVD, and then restores
			// controls and the position display. Every early return clears the five flags again so
			// the timers do not stay blocked.
			try
			{

				isForbiddenUpdatePosition = true;
				isForbiddenUpdateSub = true;
				isForbiddenUpdateSub2 = true;
				isForbiddenUpdateGuide = true;
				isForbiddenUpdateSign = true;

				// DVDドライブを探索
				DriveInfo[] drives = DriveInfo.GetDrives ();
				List<DriveInfo> candidates = new List<DriveInfo> ();
				for (int i = 0; i < drives.Length; i++)
				{
					if (drives [i].DriveType == DriveType.CDRom && drives [i].IsReady && Directory.Exists (drives [i].Name + @"\video_ts"))
					{
						candidates.Add (drives [i]);
					}
				}

				// ドライブ選択ダイアログ
				string drive;
				// With more than one candidate a dialog chooses; cancelling it returns without
				// touching the open media.
				if (candidates.Count > 1)
				{
					using (DriveSelectForm form = new DriveSelectForm (candidates, @"DVD"))
					{
						if (form.ShowDialog () == DialogResult.OK)
						{
							drive = form.DriveName + @"video_ts";
						}
						else
						{
							this.isForbiddenUpdatePosition = false;
							this.isForbiddenUpdateSub = false;
							this.isForbiddenUpdateSub2 = false;
							this.isForbiddenUpdateGuide = false;
							this.isForbiddenUpdateSign = false;
							return;
						}
					}
				}
				else if (candidates.Count == 1)
				{
					// DriveInfo.Name is the drive root with a trailing separator, so D:\ becomes
					// D:\video_ts.
					drive = candidates [0].Name + @"video_ts";
				}
				else
				{
					MessageBox.Show (ZaltaLix.Properties.Resources.CannotFindDriveContainingDvdMessage);
					this.isForbiddenUpdatePosition = false;
					this.isForbiddenUpdateSub = false;
					this.isForbiddenUpdateSub2 = false;
					this.isForbiddenUpdateGuide = false;
					this.isForbiddenUpdateSign = false;
					return;
				}

				// On failure MediaKind stays None, and the volume and cdas steps below are
				// skipped.
				dshow.OpenDvd (drive);

				if (this.dshow.MediaKind != EnumMediaKind.None)
				{
					// リソースの解放
					cdas = null;

					// 音量設定
					if (this.config.IsVideoMute)
					{
						this.dshow.Volume = 0;
					}
					else
					{
						this.dshow.Volume = this.config.VideoVolume;
					}
				}

				// Stops narration and sign images that belong to whatever was playing before.
				this.assistant.StopGuide ();
				this.assistant.StopSign ();

				SwitchEnabledControlMedia ();
				this.isForbiddenUpdatePosition = false;
				this.isForbiddenUpdateSub = false;
				this.isForbiddenUpdateSub2 = false;
				this.isForbiddenUpdateGuide = false;
				this.isForbiddenUpdateSign = false;

				// Refreshes the seek bar and time display at once. It runs after the flags are
				// cleared because PositionTimer_Tick returns while isForbiddenUpdatePosition is
				// set.
				PositionTimer_Tick (this, EventArgs.Empty);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void OpenAudioCd (object sender, EventArgs e)
		{

			// Same flow as OpenDvd, but candidates are CD-ROM drives whose root holds at least one
			// .cda file, and playback opens those track files as media files.
			try
			{

				isForbiddenUpdatePosition = true;
				isForbiddenUpdateSub = true;
				isForbiddenUpdateSub2 = true;
				isForbiddenUpdateGuide = true;
				isForbiddenUpdateSign = true;

				// オーディオCDドライブを探索
				DriveInfo[] drives = DriveInfo.GetDrives ();
				List<DriveInfo> candidates = new List<DriveInfo> ();
				for (int i = 0; i < drives.Length; i++)
				{
					if (drives [i].DriveType == DriveType.CDRom && drives [i].IsReady && new DirectoryInfo (drives [i].Name).GetFiles (@"*.cda").Length != 0)
					{
						candidates.Add (drives [i]);
					}
				}

				// ドライブ選択ダイアログ
				DirectoryInfo drive;
				if (candidates.Count > 1)
				{
					using (DriveSelectForm form = new DriveSelectForm (candidates, ZaltaLix.Properties.Resources.AudioCD))
					{
						if (form.ShowDialog () == DialogResult.OK)
						{
							drive = new DirectoryInfo (form.DriveName);
						}
						else
						{
							this.isForbiddenUpdatePosition = false;
							this.isForbiddenUpdateSub = false;
							this.isForbiddenUpdateSub2 = false;
							this.isForbiddenUpdateGuide = false;
							this.isForbiddenUpdateSign = false;
							return;
						}
					}
				}
				else if (candidates.Count == 1)
				{
					drive = new DirectoryInfo (candidates [0].Name);
				}
				else
				{
					MessageBox.Show (ZaltaLix.Properties.Resources.CannotFindDriveContainingAudioCdMessage);
					this.isForbiddenUpdatePosition = false;
					this.isForbiddenUpdateSub = false;
					this.isForbiddenUpdateSub2 = false;
					this.isForbiddenUpdateGuide = false;
					this.isForbiddenUpdateSign = false;
					return;
				}

				// Tracks are kept in the order GetFiles returns them, and playback starts with the
				// first one.
				this.cdas = drive.GetFiles (@"*.cda");
				this.currentTrackIndex = 0;
				this.dshow.OpenMediaFile (cdas [this.currentTrackIndex].FullName);
				// When the first track cannot be opened, a CddaMessage is shown. cdas stays set,
				// so SwitchEnabledControlMedia still enables the chapter controls.
				if (this.dshow.MediaKind == EnumMediaKind.None)
				{
					MessageBox.Show (ZaltaLix.Properties.Resources.CddaMessage + "\n" + @"http://www.free-codecs.com/CDDA_Reader_download.htm");
				}
				else
				{
					// 音量設定
					if (this.config.IsVideoMute)
					{
						this.dshow.Volume = 0;
					}
					else
					{
						this.dshow.Volume = this.config.VideoVolume;
					}
				}

				this.assistant.StopGuide ();
				this.assistant.StopSign ();

				SwitchEnabledControlMedia ();
				this.isForbiddenUpdatePosition = false;
				this.isForbiddenUpdateSub = false;
				this.isForbiddenUpdateSub2 = false;
				this.isForbiddenUpdateGuide = false;
				this.isForbiddenUpdateSign = false;

				PositionTimer_Tick (this, EventArgs.Empty);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void OpenMediaFile (object sender, EventArgs e)
		{

			// Shows a file dialog and opens the chosen file through OpenMediaFromFileName.
			// Cancelling still runs the control refresh and position tick below, which then
			// reflect the media that was already open.
			try
			{

				isForbiddenUpdatePosition = true;
				isForbiddenUpdateSub = true;
				isForbiddenUpdateSub2 = true;
				isForbiddenUpdateGuide = true;
				isForbiddenUpdateSign = true;

				string[] mediaSuffixes = new string[]
				{
					@"*.avi",
					@"*.wav",
					@"*.asf",
					@"*.wm",
					@"*.wmv",
					@"*.wma",
					@"*.mpg",
					@"*.mpeg",
					@"*.mpe",
					@"*.mpv",
					@"*.mpv2",
					@"*.m1v",
					@"*.mp3",
					@"*.mp2",
					@"*.mpa",
					@"*.mp4",
					@"*.m4v",
					@"*.mp4v",
					@"*.m4a",
					@"*.aac",
					@"*.adt",
					@"*.adts",
					@"*.3gp",
					@"*.3g2",
					@"*.3gp2",
					@"*.3gpp",
					@"*.aif",
					@"*.aifc",
					@"*.aiff",
					@"*.mov",
					@"*.qt",
					@"*.au",
					@"*.snd",
					@"*.ivf",
					@"*.flv",
					@"*.fll",
					@"*.mkv",
					@"*.ogm",
					@"*.ogg"
				};
				// Joins the patterns into one list, for example *.avi;*.wav;... The same list is
				// used as the label text and as the filter pattern.
				string filter = String.Join (@";", mediaSuffixes);
				using (OpenFileDialog dlg = new OpenFileDialog ())
				{
					// Filter format is label|pattern pairs: one entry for the media list and one
					// for all files.
					dlg.Filter = @"メディアファイル(" + filter + @")|" + filter + @"|すべてのファイル(*.*)|*.*";
					if (dlg.ShowDialog () == DialogResult.OK)
					{
						this.OpenMediaFromFileName (dlg.FileName);
					}
				}

				SwitchEnabledControlMedia ();
				this.isForbiddenUpdatePosition = false;
				this.isForbiddenUpdateSub = false;
				this.isForbiddenUpdateSub2 = false;
				this.isForbiddenUpdateGuide = false;
				this.isForbiddenUpdateSign = false;

				PositionTimer_Tick (this, EventArgs.Empty);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// ファイル名指定でメディアファイルを開きます。
		/// </summary>
		/// <param name="fileName">
		/// ファイル名
		/// </param>
		/// <returns>
		/// ファイルを開けたらtrue、開けなかったらfalseを返します。
		/// </returns>
		public bool OpenMediaFromFileName (string fileName)
		{

			// Returns true only when dshow reports a MediaKind other than None, and false on
			// failure or exception. Guide and sign are stopped either way. Unlike OpenMediaFile,
			// it does not set the update flags or refresh the controls.
			try
			{

				bool opened = false;

				// DSデバイスで開ける限りは開く

				this.dshow.OpenMediaFile (fileName);
				if (this.dshow.MediaKind != EnumMediaKind.None)
				{

					// リソースの解放
					this.cdas = null;

					// 音量設定
					if (this.config.IsVideoMute)
					{
						this.dshow.Volume = 0;
					}
					else
					{
						this.dshow.Volume = this.config.VideoVolume;
					}

					opened = true;

				}

				this.assistant.StopGuide ();
				this.assistant.StopSign ();

				return opened;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
				return false;
			}

		}

		/// <summary>
		/// ファイル選択ダイアログからおとみファイルを開きます。
		/// </summary>
		/// <param name="sender">
		/// イベント発生源 
		/// </param>
		public void OpenAssistantFlieFromDialog (object sender, EventArgs e)
		{

			try
			{

				// ダイアログから取得
				using (OpenFileDialog dlg = new OpenFileDialog ())
				{
					// The filter offers both extensions, but OpenAssistantFile decides by content
					// (whether the file is a zip archive), not by extension.
					dlg.Filter = @"おとみファイル(*.oxv;*.oxz)|*.oxv;*.oxz|すべてのファイル(*.*)|*.*";
					if (dlg.ShowDialog () == DialogResult.OK)
					{

						// 現状の字幕を全てクリア
						if (this.assistant != null)
						{
							this.assistant.StopGuide ();
							this.assistant.StopSign ();
						}

						// 字幕を開く
						this.OpenAssistantFile (dlg.FileName);

					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// ウェブからおとみファイルを開きます。
		/// </summary>
		/// <param name="sender">
		/// イベント発生源
		/// </param>
		public void OpenAssistantFlieFromWeb (object sender, EventArgs e)
		{

			try
			{

				// Returns early with a message when no network interface is up, before any dialog
				// is shown.
				if (!NetworkInterface.GetIsNetworkAvailable ())
				{
					MessageBox.Show ("ネットワークに接続されていません。");
					return;
				}

				// ダイアログから取得
				using (OxvSelectForm dlg = new OxvSelectForm (OXV_SELECT_URL))
				{
					dlg.Icon = this.mainForm.Icon;
					if (dlg.ShowDialog () == DialogResult.OK)
					{

						// 現状の字幕を全てクリア
						if (this.assistant != null)
						{
							this.assistant.StopGuide ();
							this.assistant.StopSign ();
						}

						// 掃除
						File.Delete (DOWNLOADED_OXV);

						// ダウンロード
						using (WebClient web = new WebClient ())
						{
							// The download starts before the modal progress form opens. The form
							// is given the WebClient, and only an OK result leads to loading the
							// file. The file is deleted afterwards whatever the result.
							using (DownloadingForm form = new DownloadingForm (web))
							{
								web.DownloadFileAsync (dlg.Url, DOWNLOADED_OXV);
				        		// ダウンロード進捗ダイアログを開く
								if (form.ShowDialog () == DialogResult.OK)
								{
									// 字幕を開く
									this.OpenAssistantFile (DOWNLOADED_OXV);
								}
							}
						}

						// 掃除
						File.Delete (DOWNLOADED_OXV);

					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// リムーバブルディスクからおとみファイルを開きます。
		/// </summary>
		/// <param name="sender">
		/// イベント発生源
		/// </param>
		public void OpenAssistantFlieFromRemovableDisc (object sender, EventArgs e)
		{

			try
			{

				// A candidate must be a ready removable drive with an otomi folder that contains
				// index.html at its root.
				DriveInfo[] driveInfos = DriveInfo.GetDrives ();
				List<DriveInfo> candidates = new List<DriveInfo> ();
				foreach (DriveInfo driveInfo in driveInfos)
				{
					if (driveInfo.DriveType == DriveType.Removable && driveInfo.IsReady && driveInfo.RootDirectory.GetDirectories ("otomi").Length != 0 && driveInfo.RootDirectory.GetFiles (@"otomi\index.html").Length != 0)
					{
						candidates.Add (driveInfo);
					}
				}

				string defaultFile;
				// With no candidate a message is shown; with one, its index.html is used directly;
				// with several, a dialog picks the drive.
				if (candidates.Count <= 0)
				{
					MessageBox.Show (@"専用USBメモリが見つかりません。");
					return;
				}
				else if (candidates.Count == 1)
				{
					defaultFile = candidates [0].RootDirectory.GetFiles (@"otomi\index.html")[0].FullName;
				}
				else
				{
					using (DriveSelectForm form = new DriveSelectForm (candidates, @"専用USBメモリ"))
					{
						if (form.ShowDialog () == DialogResult.OK)
						{
							defaultFile = new DirectoryInfo (form.DriveName).GetFiles (@"otomi\index.html")[0].FullName;
						}
						else
						{
							return;
						}
					}
				}

				// ダイアログから取得
				using (OxvSelectForm dlg = new OxvSelectForm (defaultFile))
				{
					// The selection form starts at the drive's index.html. The chosen Url is a
					// file URI, and its LocalPath is the path opened.
					dlg.Icon = this.mainForm.Icon;
					if (dlg.ShowDialog () == DialogResult.OK)
					{

						// 現状の字幕を全てクリア
						if (this.assistant != null)
						{
							this.assistant.StopGuide ();
							this.assistant.StopSign ();
						}

						// 字幕を開く
						this.OpenAssistantFile (dlg.Url.LocalPath);

					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// ファイル名指定でおとみファイルを開きます。
		/// </summary>
		/// <param name="fileName">
		/// 開くおとみファイルのファイル名
		/// </param>
		public void OpenAssistantFile (string fileName)
		{

			// Zip archives are checked, extracted and searched for an .oxv; other files are read
			// directly. A null result returns without a message and keeps the previous assistant.
			// On success every component is rebound, the user is told, the title changes and the
			// time shift items are enabled.
			try
			{

				Assistant loadedAssistant;
				TimeSpan loadedShiftedSpan;
				// アシスタント
				if (ZipFile.IsZipFile (fileName, false))
				{
					// 解凍
					using (ZipFile zf = new ZipFile (fileName, Encoding.UTF8))
					{
						zf.Password = "ZIP_PASSWORD_PLACEHOLDER";
						// Overwrite without prompting, since the folder was just cleared and
						// duplicates can only come from the archive itself.
						zf.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
						// Every entry is checked before anything is extracted. One entry that
						// resolves outside the folder aborts the whole load: for example ..\x.oxv
						// resolves to MASC\x.oxv. The thrown InvalidDataException is shown by the
						// catch below.
						foreach (ZipEntry entry in zf)
						{
							if (!IsEntryInsideFolder (entry.FileName, OXZ_EXTRACT_PATH))
							{
								throw new InvalidDataException ("展開先フォルダの外を指すエントリが含まれています: " + entry.FileName);
							}
						}
						// Old files are removed so the *.oxv lookup below finds only files from
						// this archive.
						if (Directory.Exists (OXZ_EXTRACT_PATH))
						{
							foreach (FileInfo oldFile in new DirectoryInfo (OXZ_EXTRACT_PATH).GetFiles ())
							{
								oldFile.Delete ();
							}
						}
						// The modal progress form performs ExtractAll into the folder and returns
						// when it finishes.
						using (ZipProgressForm form = new ZipProgressForm (zf, ZipActionType.ExtractAll, OXZ_EXTRACT_PATH))
						{
							form.ShowDialog ();
						}
		        		// Only the first *.oxv found in the extract folder is loaded. The folder
		        		// is emptied before extraction, so only files from this archive are
		        		// present.
		        		DirectoryInfo dir = new DirectoryInfo (OXZ_EXTRACT_PATH);
						// アシスタント開いて
						loadedAssistant = Assistant.FromXml (dir.GetFiles (@"*.oxv")[0].FullName, out loadedShiftedSpan);
					}
				}
				else
				{
					// アシスタント開いて
					loadedAssistant = Assistant.FromXml (fileName, out loadedShiftedSpan);
				}

				// No message and no change of state when FromXml returns null.
				if (loadedAssistant == null)
				{
					return;
				}
				// The offset is replaced together with the assistant, so subtitle timing always
				// matches the file now loaded.
				this.assistant = loadedAssistant;
				this.shiftedSpanForEncryptoOxv = loadedShiftedSpan;

				// Same rebinding sequence as in the constructor, so dshow, screen, signPanel and
				// config all hold the new Assistant.
				this.assistant.Initialize (this, this.dshow, this.screen, this.captionPanel, this.signPanel, ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG, SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG, this.config);
				this.config.Initialize (edition, this, this.dshow, this.assistant, this.timeShiftForm, this.videoSizeForm, this.fontSizeForm, this.volumeForm);
				this.screen.Initialize (this.dshow, this.assistant);
				this.signPanel.Initialize (this.assistant);

				MessageBox.Show ("字幕の読み込みが完了しました。");
				// The window title is the file name without its extension, followed by an edition
				// suffix; other editions keep their title.
				string assitantName = Path.GetFileNameWithoutExtension (fileName);
				if (this.edition == EnumEdition.Otomi)
				{
					this.mainForm.Text = assitantName + @" - おとみ";
				}
				else if (this.edition == EnumEdition.Okiku)
				{
					this.mainForm.Text = assitantName + @" - おきく";
				}
				else if (this.edition == EnumEdition.BarriorFreeDvdPlayerForLibrary)
				{
					this.mainForm.Text = assitantName + @" - JLAバリアフリー鑑賞DVDプレイヤー";
				}
				this.bringForwardToolStripMenuItem.Enabled = true;
				this.delayToolStripMenuItem.Enabled = true;
				this.defaultTimeShiftToolStripMenuItem.Enabled = true;
				this.showCreditInformationToolStripMenuItem.Enabled = true;
				// Font size can be changed only when the loaded assistant allows the configured
				// font.
				this.fontSizeButton.Enabled = this.assistant.UseConfigFont;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// Resolves an archive entry against the extraction folder and accepts it only when the
		/// full path stays under that folder.
		/// </summary>
		private static bool IsEntryInsideFolder (string entryName, string baseFolder)
		{
			// The added trailing separator stops sibling folders from matching: ...\oxz2\a does
			// not start with ...\oxz\.
			string basePath = Path.GetFullPath (baseFolder).TrimEnd (Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// If the entry name is rooted, Path.Combine returns it unchanged, so the prefix check
			// also rejects absolute paths.
			string targetPath = Path.GetFullPath (Path.Combine (baseFolder, entryName));
			// Compared ignoring case, matching how Windows treats file paths.
			return targetPath.StartsWith (basePath, StringComparison.OrdinalIgnoreCase);
		}

		public void Close (object sender, EventArgs e)
		{

			try
			{
				// Closing the form raises FormClosing, so MainForm_Closing performs the cleanup
				// and save.
				mainForm.Close ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		/// <summary>
		/// async void so the UI thread keeps running during the wait. Exceptions thrown after the
		/// await are still caught by this try.
		/// </summary>
		public async void Play (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind == EnumMediaKind.None) return;

				dshow.Play ();
				// The layout runs once right away and again after the delay. SwitchPlayForPause
				// runs only after the wait, so the pause button appears about half a second after
				// playback starts.
				SetVideoSize ();
				await Task.Delay (DOUBLE_CLICK_INTERVAL);
				SetVideoSize ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Pause (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind == EnumMediaKind.None) return;
				dshow.Pause ();
				// The guide is stopped but the sign is only paused, so the sign can continue from
				// where it was.
				assistant.StopGuide ();
				assistant.PauseSign ();
				SwitchPlayForPause (true);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Stop (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind == EnumMediaKind.None) return;
				dshow.Stop ();
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (true);
				// Updates the seek bar and time display right away to show the stopped position.
				PositionTimer_Tick (this, EventArgs.Empty);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ReplayChapter (object sender, EventArgs e)
		{

			// Example: a press at 0 ms restarts the current chapter or track and sets
			// DoesPlayPrevChapter; a second press at 300 ms calls PlayPrevChapter; at about 500 ms
			// PrevTimer_Tick clears the flag again.
			try
			{

				this.prevChapterTimer.Start ();
				if(this.DoesPlayPrevChapter)
				{
					this.PlayPrevChapter (this, EventArgs.Empty);
				}
				else
				{
					this.DoesPlayPrevChapter = true;
					// In CD mode the current track file is opened again and played from its start.
					// For a DVD the wrapper's ReplayChapter is used. Any other media does nothing.
					if (this.cdas != null)
					{
						dshow.OpenMediaFile (this.cdas [this.currentTrackIndex].FullName);
						assistant.StopGuide ();
						assistant.StopSign ();
						this.Play (this, new EventArgs ());
					}
					else
					{
						if (dshow.MediaKind != EnumMediaKind.Dvd) return;
						dshow.ReplayChapter ();
						assistant.StopGuide ();
						assistant.StopSign ();
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void PrevTimer_Tick (object sender, EventArgs e)
		{

			try
			{

				// Stops itself on its first tick, so it acts as a one-shot timer.
				this.prevChapterTimer.Stop ();
				this.DoesPlayPrevChapter = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void PlayPrevChapter (object sender, EventArgs e)
		{

			try
			{

				// In CD mode the index wraps: with 3 tracks, index 0 goes to 2. The track is
				// reopened and played.
				if (cdas != null)
				{
					currentTrackIndex--;
					if (currentTrackIndex < 0) currentTrackIndex = cdas.Length - 1;
					dshow.OpenMediaFile (cdas [currentTrackIndex].FullName);
					assistant.StopGuide ();
					assistant.StopSign ();
					this.Play (this, new EventArgs ());
				}
				else
				{
					if (dshow.MediaKind != EnumMediaKind.Dvd) return;
					// On a DVD nothing happens in chapter 1 because there is no earlier chapter.
					if (dshow.CurrentChapter > 1)
					{
						dshow.PlayPrevChapter ();
						assistant.StopGuide ();
						assistant.StopSign ();
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void PlayNextChapter (object sender, EventArgs e)
		{

			try
			{

				if (cdas != null)
				{
					currentTrackIndex++;
					// In CD mode stepping past the last track wraps to index 0.
					if (currentTrackIndex >= cdas.Length) currentTrackIndex = 0;
					dshow.OpenMediaFile (cdas [currentTrackIndex].FullName);
					assistant.StopGuide ();
					assistant.StopSign ();
					this.Play (this, new EventArgs ());
				}
				else
				{
					if (dshow.MediaKind != EnumMediaKind.Dvd) return;
					// On a DVD nothing happens in the last chapter.
					if (dshow.CurrentChapter < dshow.ChapterCount)
					{
						dshow.PlayNextChapter ();
						assistant.StopGuide ();
						assistant.StopSign ();
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowRootMenu (object sender, EventArgs e)
		{

			try
			{

				// Menu handlers act only for DVDs. After opening the menu, narration stops and the
				// controls switch to the playing state, since DVD menus run while shown.
				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Root);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowTitleMenu (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Title);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowSubpictureMenu (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Subpicture);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowAudioMenu (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Audio);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowChapterMenu (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Chapter);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowAngleMenu (object sender, EventArgs e)
		{

			try
			{

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ShowDvdMenu (EnumDvdMenu.Angle);
				assistant.StopGuide ();
				assistant.StopSign ();
				SwitchPlayForPause (false);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void MenuStrip_VisibleChanged (object sender, EventArgs e)
		{

			try
			{
				// メニュー位置ずれ対策
				assistant.ClearSub ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void CaptionPanel_MouseMove (object sender, MouseEventArgs e)
		{

			try
			{

				// Only in full screen: a pointer in the top band of menu height shows the menu,
				// one in the bottom band of control panel height shows the controls, and one
				// anywhere else hides both. With a 24 px menu, a 1080 px panel and 60 px controls,
				// y < 24 shows the menu and y >= 1020 shows the controls.
				if (config.IsFullScreen)
				{
					// MenuStripの表示
					if (e.Y < menuStrip.Height)
					{
						menuStrip.Visible = true;
					}
					// ControlPanelの表示
					else if (e.Y >= captionPanel.Height - controlPanel.Height)
					{
						controlPanel.Visible = true;
					}
					// それ以外だったら隠す
					else
					{
						menuStrip.Visible = false;
						controlPanel.Visible = false;
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Screen_MouseMove (object sender, MouseEventArgs e)
		{

			try
			{

				// Same edge detection as CaptionPanel_MouseMove, measured against the screen
				// height. Afterwards, for a DVD, the button under the pointer is highlighted in
				// the DVD menu.
				if (config.IsFullScreen)
				{
					// MenuStripの表示
					if (e.Y < menuStrip.Height)
					{
						menuStrip.Visible = true;
					}
					// ControlPanelの表示
					else if (e.Y >= screen.Height - controlPanel.Height)
					{
						controlPanel.Visible = true;
					}
					// それ以外だったら隠す
					else
					{
						menuStrip.Visible = false;
						controlPanel.Visible = false;
					}
				}

				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.SelectMenuButton (e.X, e.Y);

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Screen_MouseClick (object sender, MouseEventArgs e)
		{

			try
			{
				// Clicks select the DVD menu button under the pointer; for other media they do
				// nothing.
				if (dshow.MediaKind != EnumMediaKind.Dvd) return;
				dshow.ActivateMenuButton (e.X, e.Y);
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void BringForward (object sender, EventArgs e)
		{

			try
			{
				// ShiftSpan is subtracted from the play position in the timer ticks, so lowering
				// it makes events come sooner. For example, ShiftSpan 0 becomes -0.5, and at
				// position 10 the assistant is asked for 10.5.
				config.ShiftSpan -= new TimeSpan (0.5);
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Delay (object sender, EventArgs e)
		{

			try
			{
				// Raising ShiftSpan makes the assistant see an earlier position, so subtitles,
				// guides and signs come later relative to the video.
				config.ShiftSpan += new TimeSpan (0.5);
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void DefaultTimeShift (object sender, EventArgs e)
		{

			try
			{
				config.ShiftSpan = TimeSpan.Zero;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void Config (object sender, EventArgs e)
		{

			try
			{

				// コンフィグを開く
				using (ViewerConfigForm form = new ViewerConfigForm (ref this.config))
				{
					form.SetSubFontConfigurable (this.assistant.UseConfigFont);
					if (form.ShowDialog () == DialogResult.OK)
					{
						form.Apply (this.config);
						this.fontSizeForm.SetValue ();
						this.volumeForm.SetValue ();
					}
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowCreditInfo (object sender, EventArgs e)
		{

			try
			{
				// クレジット
				assistant.ShowCreditInfo ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void SeekBar_Scroll (object sender, EventArgs e)
		{

			try
			{
				// Pauses media that is playing, stopping guide and sign, so a drag does not fight
				// ongoing playback. isScrolled is then set so the next ValueChanged performs the
				// seek.
				isScrolled = false;
				if (isPlaying)
				{
					dshow.Pause ();
					assistant.StopGuide ();
					assistant.StopSign ();
				}
				isScrolled = true;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ChangeCurrentPosition (object sender, EventArgs e)
		{

			try
			{
				// Seeks only after a user scroll. Values written by PositionTimer_Tick leave
				// isScrolled false and do not seek. Playback resumes when it was running before
				// the drag.
				if (isScrolled)
				{
					dshow.CurrentPosition = new PlayTime (seekBar.Value);
					if (isPlaying) dshow.Play ();
					isScrolled = false;
				}
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ApplyFullScreenButton_Click (object sender, EventArgs e)
		{

			try
			{
				// Only the config flag is set here. The window itself is changed by
				// ApplyFullScreen, which the constructor calls when restoring the saved state.
				config.IsFullScreen = true;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ReleaseFullScreenButton_Click (object sender, EventArgs e)
		{

			try
			{
				config.IsFullScreen = false;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void ApplyFullScreen ()
		{

			try
			{

				// Raised so the size events caused by the border and state changes below are not
				// saved into config.
				this.isForbiddenSaveFormSize = true;

				// A maximized window is first set to Normal so the Maximized assignment below is a
				// real state change, made after the border has been removed.
				if (mainForm.WindowState == FormWindowState.Maximized)
				{
					mainForm.WindowState = FormWindowState.Normal;
				}
				mainForm.FormBorderStyle = FormBorderStyle.None;
				mainForm.WindowState = FormWindowState.Maximized;
				menuStrip.Visible = false;
				controlPanel.Visible = false;
				applyFullScreenButton.Visible = false;
				applyFullScreenToolStripMenuItem.Visible = false;
				releaseFullScreenButton.Visible = true;
				releaseFullScreenToolStripMenuItem.Visible = true;

				this.isForbiddenSaveFormSize = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void ReleaseFullScreen ()
		{

			try
			{

				// The window returns to Normal with a sizable border and is maximized again only
				// if the user had it maximized before.
				this.isForbiddenSaveFormSize = true;

				mainForm.WindowState = FormWindowState.Normal;
				mainForm.FormBorderStyle = FormBorderStyle.Sizable;
				if (config.IsMaximized)
				{
					mainForm.WindowState = FormWindowState.Maximized;
				}
				menuStrip.Visible = true;
				controlPanel.Visible = true;
				releaseFullScreenButton.Visible = false;
				releaseFullScreenToolStripMenuItem.Visible = false;
				applyFullScreenButton.Visible = true;
				applyFullScreenToolStripMenuItem.Visible = true;

				this.isForbiddenSaveFormSize = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void MainForm_MouseMove (object sender, MouseEventArgs e)
		{
		}

		public void ShowTimeShiftForm (object sender, EventArgs e)
		{

			try
			{
				// Aligns the form's bottom-right corner with the caption panel's bottom-right
				// corner on screen. Example: panel Right 800, Bottom 600 and a 200 x 100 form put
				// the form at the screen point of (600, 500). The size is saved before Show and
				// reapplied after it.
				Point p = mainForm.PointToScreen (new Point (captionPanel.Right, captionPanel.Bottom));
				p.X -= this.timeShiftForm.Width;
				p.Y -= this.timeShiftForm.Height;
				this.timeShiftForm.Location = p;
				Size s = this.timeShiftForm.Size;
				this.timeShiftForm.Show ();
				this.timeShiftForm.Size = s;
				this.timeShiftForm.BringToFront ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowVideoSizeForm (object sender, EventArgs e)
		{

			try
			{
				// Same placement as ShowTimeShiftForm, using this form's size.
				Point p = mainForm.PointToScreen (new Point (captionPanel.Right, captionPanel.Bottom));
				p.X -= this.videoSizeForm.Width;
				p.Y -= this.videoSizeForm.Height;
				this.videoSizeForm.Location = p;
				Size s = this.videoSizeForm.Size;
				this.videoSizeForm.Show ();
				this.videoSizeForm.Size = s;
				this.videoSizeForm.BringToFront ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowFontSizeForm (object sender, EventArgs e)
		{

			try
			{
				// Same placement as ShowTimeShiftForm, using this form's size.
				Point p = mainForm.PointToScreen (new Point (captionPanel.Right, captionPanel.Bottom));
				p.X -= this.fontSizeForm.Width;
				p.Y -= this.fontSizeForm.Height;
				this.fontSizeForm.Location = p;
				Size s = this.fontSizeForm.Size;
				this.fontSizeForm.Show ();
				this.fontSizeForm.Size = s;
				this.fontSizeForm.BringToFront ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ShowVolumeForm (object sender, EventArgs e)
		{

			try
			{
				// Same placement as ShowTimeShiftForm, using this form's size.
				Point p = mainForm.PointToScreen (new Point (captionPanel.Right, captionPanel.Bottom));
				p.X -= this.volumeForm.Width;
				p.Y -= this.volumeForm.Height;
				this.volumeForm.Location = p;
				Size s = this.volumeForm.Size;
				this.volumeForm.Show ();
				this.volumeForm.Size = s;
				this.volumeForm.BringToFront ();
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void CaptionPanel_SizeChanged (object sender, EventArgs e)
		{

			try
			{

				// Any change in caption panel size recomputes the video layout.
				this.SetVideoSize ();

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void Screen_SizeChanged (object sender, EventArgs e)
		{

			try
			{

				// Screen resizes, including those made by SetVideoSize itself, run the layout
				// again; SetVideoSize assigns the same sizes on that nested run.
				this.SetVideoSize ();

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void SetVideoSize ()
		{

			// Chooses one of three layouts inside the caption panel: video beside the sign panel,
			// video fitted to the whole panel for overlaid subtitles, or video limited to
			// ScreenRatio of the panel height. The video wrapper, the sign size and the subtitles
			// are then updated. Top is not set here; ResetDevice sets it.
			try
			{

				// ロード前 & Minimizing時
				if (!isLoad) return;
				if (mainForm.WindowState == FormWindowState.Minimized) return;

				// アスペクト比計算
				if (dshow != null && dshow.MediaKind != EnumMediaKind.None)
				{
					// Height over width, for example 0.5625 for 16:9. Double division by zero does
					// not throw, and an empty ratio is replaced by 9/16 on the next lines anyway.
					double aspectRatio = (double)dshow.AspectRatio.Height / (double)dshow.AspectRatio.Width;
					if (dshow.AspectRatio.IsEmpty)
					{
						aspectRatio = 9.0 / 16.0;
					}
					// Screen and sign panel sit side by side with matching heights: screen width =
					// W / (1 + a / s). For W 1600, a 0.5625 and sign ratio 1.125 this gives screen
					// 1066 x 599 and sign 534 x 600, with the sign on the left.
					if (config.SignEnabled && assistant.SignEvents.Count > 0)
					{
						screen.Width = (int)(this.captionPanel.Width / (1 + aspectRatio / this.signPanel.AspectRatio));
						screen.Height = (int)(screen.Width * aspectRatio);
						this.signPanel.Width = this.captionPanel.Width - this.screen.Width;
						this.signPanel.Height = (int)(this.signPanel.Width * this.signPanel.AspectRatio);
						this.signPanel.Left = 0;
						this.screen.Left = this.signPanel.Right;
					}
					// 字幕オーバーレイが有効な場合
					else if (config.IsOverlayingSubbed)
					{
						// A panel taller than the video, relative to its width, makes width the
						// limit; otherwise height is. Example: a 1000 x 500 panel (0.5) with
						// 0.5625 video gives height 500, width 888, left edge 56.
						if ((double)this.captionPanel.Height / (double)this.captionPanel.Width <= aspectRatio)
						{
							this.screen.Height = this.captionPanel.Height;
							this.screen.Width = (int)(this.screen.Height / aspectRatio);
							this.screen.Left = (int)(((double)this.captionPanel.Width - (double)this.screen.Width) / 2.0);
						}
						else
						{
							this.screen.Width = this.captionPanel.Width;
							this.screen.Height = (int)(this.screen.Width * aspectRatio);
							this.screen.Left = 0;
						}
					}
					else if (this.captionPanel.Height * config.ScreenRatio / aspectRatio <= this.captionPanel.Width)
					{
						this.screen.Height = (int)(this.captionPanel.Height * this.config.ScreenRatio);
						this.screen.Width = (int)(this.screen.Height / aspectRatio);
						this.screen.Left = (int)(((double)this.captionPanel.Width - (double)this.screen.Width) / 2.0);
					}
					else
					{
						// When the ratio-limited height would be too wide, the video fills the
						// panel width and its height follows the aspect ratio.
						this.screen.Width = this.captionPanel.Width;
						this.screen.Height = (int)(this.screen.Width * aspectRatio);
						this.screen.Left = 0;
					}
				}

				// These steps run even with no media open, so the snapshots and the wrapper's
				// video size follow every resize.
				this.screenSize = screen.Size;
				this.captionPanelSize = captionPanel.Size;
				dshow.SetVideoSize ();
				if (config.SignEnabled && assistant.SignEvents.Count > 0)
				{
					// Only the sign currently shown, at LastSignIndex, is resized to the new
					// panel.
					assistant.SignEvents [assistant.LastSignIndex].SetSignSize (this.signPanel);
				}
				assistant.ClearSub ();

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void ResetDevice (object sender, EventArgs e)
		{

			try
			{

				// Skipped while minimized, when the panels have no usable size.
				if (mainForm.WindowState == FormWindowState.Minimized) return;

				// The screen's top edge is aligned with the caption panel's before the layout
				// runs, since SetVideoSize changes only size and left edge.
				this.screen.Top = this.captionPanel.Top;

				this.SetVideoSize ();
				assistant.ClearSub ();

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void OnDisplayChanged ()
		{

			try
			{
				// 再生されてたら止める
				if (dshow.MediaKind != EnumMediaKind.None)
				{
					this.Stop (this, new EventArgs ());
					MessageBox.Show (ZaltaLix.Properties.Resources.DisplayChangedMessage);
				}
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		// 更新処理
		public virtual void SwitchPlayForPause (bool isEnablizeToPlay)
		{

			try
			{
				// true means stopped or paused: play is shown and pause hidden. isPlaying is
				// always the opposite of the argument.
				pauseToolStripMenuItem.Visible = !isEnablizeToPlay;
				pauseButton.Visible = !isEnablizeToPlay;
				playToolStripMenuItem.Visible = isEnablizeToPlay;
				playButton.Visible = isEnablizeToPlay;
				isPlaying = !isEnablizeToPlay;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void SwitchEnabledControlMedia ()
		{

			try
			{

				// Three groups depend on the media: basic playback and seeking need any media;
				// chapter controls need a DVD or an audio CD track list; the DVD menu item needs a
				// DVD.
				bool enabled;
				if (dshow.MediaKind == EnumMediaKind.None) enabled = false;
				else enabled = true;
				// DVD・CDDAコントロール
				playToolStripMenuItem.Enabled = enabled;
				pauseToolStripMenuItem.Enabled = enabled;
				stopToolStripMenuItem.Enabled = enabled;
				playButton.Enabled = enabled;
				pauseButton.Enabled = enabled;
				stopButton.Enabled = enabled;
				seekBar.Enabled = enabled;

				// Chapterコントロール
				if (dshow.MediaKind == EnumMediaKind.Dvd || cdas != null) enabled = true;
				else enabled = false;
				playPrevChapterToolStripMenuItem.Enabled = enabled;
				playNextChapterToolStripMenuItem.Enabled = enabled;
				playPrevChapterButton.Enabled = enabled;
				playNextChapterButton.Enabled = enabled;

				// DVDメニュー
				if (dshow.MediaKind == EnumMediaKind.Dvd) enabled = true;
				else enabled = false;
				showDvdMenuToolStripMenuItem.Enabled = enabled;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public void SwitchEnabledVideoSizeButton ()
		{

			try
			{
				// Disabled while the sign layout is active or subtitles are overlaid. These are
				// the two layouts in SetVideoSize that do not use config.ScreenRatio.
				videoSizeButton.Enabled = (!config.SignEnabled || assistant.SignEvents.Count <= 0) && !config.IsOverlayingSubbed;
			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void PositionTimer_Tick (object sender, EventArgs e)
		{

			try
			{

				// Also raised by the tick itself around the updates below, so a nested tick
				// returns at once.
				if (isForbiddenUpdatePosition) return;

				EnumDvdDomain dvdDomain = dshow.DvdDomain;
				TimeSpan duration = dshow.Duration;
				PlayTime position = dshow.CurrentPosition;

				// Outside the Title domain (menus, for example) a DVD has no meaningful time, so
				// the position panel is cleared and the seek bar is left as it is.
				if (dshow.MediaKind == EnumMediaKind.Dvd && dvdDomain != EnumDvdDomain.Title)
				{
					// Navigation
					Graphics g = positionPanel.CreateGraphics ();
					g.Clear (positionPanel.BackColor);
					g.Dispose ();
					return;
				}
				// A negative position stops playback and is shown as zero, so the seek bar never
				// gets a value below its minimum.
				if (position < PlayTime.Zero)
				{
					// Too Big Position (Filter of Black)
					dshow.Stop ();
					position = PlayTime.Zero;
				}

				this.isForbiddenUpdatePosition = true;
				this.seekBar.Minimum = 0;
				// Maximum is set before Value, and Value is clamped to it. Example: position 3605
				// with duration 3600 shows 3600.
				this.seekBar.Maximum = (int)duration.Value;
				this.seekBar.Value = Math.Min ((int)position.Value, this.seekBar.Maximum);
				this.DrawTimeString ();
				if (dshow.MediaKind == EnumMediaKind.Dvd)
				{
					// For a DVD, next-chapter controls are enabled only while a later chapter
					// exists.
					bool hasNextChapter = dshow.CurrentChapter < dshow.ChapterCount;
					this.playNextChapterButton.Enabled = hasNextChapter;
					this.playNextChapterToolStripMenuItem.Enabled = hasNextChapter;
				}
				this.isForbiddenUpdatePosition = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void DrawTimeString ()
		{

			try
			{

				// Shows the shifted position over the total duration. Drawing uses CreateGraphics
				// and happens only when the text changes.
				PlayTime shiftedCurrentPosition = this.dshow.ShiftedCurrentPosition;
				TimeSpan duration = dshow.Duration;
				string position =
					shiftedCurrentPosition.ToPositionString () + " / " +
					duration.ToPositionString ();
				if (position != this.displayedPosition)
				{
					Graphics g = positionPanel.CreateGraphics ();
					Font f = new Font (SystemFonts.DefaultFont.FontFamily, 10.5f);
		    		SizeF s;
		    		s = new SizeF();
					System.Drawing.PointF p = System.Drawing.PointF.Empty;
					s = g.MeasureString (position, f);
					// Centers the text: a 200 x 30 panel and 120 x 16 text give the point (40, 7).
					p.X = (this.positionPanel.Width - s.Width) / 2;
					p.Y = (this.positionPanel.Height - s.Height) / 2;
					this.displayedPosition = position;
					g.Clear (this.positionPanel.BackColor);
					g.DrawString (position, f, Brushes.Black, p);
					f.Dispose ();
					g.Dispose ();
				}

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void SubTimer_Tick (object sender, EventArgs e)
		{

			// Unlike the guide and sign ticks, this one has no FilterState check, so subtitles
			// also follow seeks while paused. It returns while minimized, and while a DVD is
			// stopped or in an unknown domain it clears the subtitles.
			try
			{

				if (isForbiddenUpdateSub) return;
				if (dshow.MediaKind == EnumMediaKind.None) return;
				if (mainForm.WindowState == FormWindowState.Minimized) return;
				if (dshow.MediaKind == EnumMediaKind.Dvd)
				{
					if (dshow.DvdDomain == EnumDvdDomain.Unknown || dshow.DvdDomain == EnumDvdDomain.Stop)
					{
						assistant.ClearSub ();
						return;
					}
				}

				isForbiddenUpdateSub = true;
				this.isUpdatingSub = true;
				// In the Root and Subpicture menus the assistant draws its menu subtitle instead
				// of timed text.
				if (dshow.MediaKind == EnumMediaKind.Dvd && (dshow.DvdDomain == EnumDvdDomain.Root || dshow.DvdDomain == EnumDvdDomain.Subpicture))
				{
					assistant.DrawMenuSub ();
				}
				else
				{
					int title = dshow.CurrentTitle;
					// Non-DVD media report no title, so the assistant's lowest subtitle title is
					// used instead.
					if (title <= 0) title = assistant.SubMinTitle;
					// Both the user's ShiftSpan and the file's own offset are subtracted. A DVD
					// then adds two of TimeSpan.Get1Frame(30) to look slightly ahead.
					PlayTime playPosition = dshow.ShiftedCurrentPosition - config.ShiftSpan - this.shiftedSpanForEncryptoOxv;
					if (dshow.MediaKind == EnumMediaKind.Dvd)
					{
						playPosition += TimeSpan.Get1Frame (30) * 2;
					}
					assistant.DrawSub (title, playPosition);
				}

				this.isUpdatingSub = false;
				isForbiddenUpdateSub = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void GuideTimer_Tick (object sender, EventArgs e)
		{

			// Runs only while the graph is running. For a DVD outside the Title domain the guide
			// is stopped. The play position subtracts ShiftSpan but not the file offset used for
			// subtitles.
			try
			{

				if (isForbiddenUpdateGuide) return;
				if (dshow.MediaKind == EnumMediaKind.None) return;
				if (dshow.FilterState != EnumFilterState.Running) return;
				if (dshow.MediaKind == EnumMediaKind.Dvd && dshow.DvdDomain != EnumDvdDomain.Title)
				{
					assistant.StopGuide ();
					return;
				}

				isForbiddenUpdateGuide = true;
				this.isUpdatingGuide = true;
				int title = dshow.CurrentTitle;
				// Falls back to the assistant's lowest guide title when the media reports none.
				if (title <= 0) title = assistant.GuideMinTitle;
				PlayTime playPosition = dshow.ShiftedCurrentPosition - config.ShiftSpan;
				assistant.PlayGuide (title, playPosition);

				this.isUpdatingGuide = false;
				isForbiddenUpdateGuide = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public virtual void SignTimer_Tick (object sender, EventArgs e)
		{

			// Same gating as GuideTimer_Tick. Outside the Title domain the menu sign image is
			// shown once, and only when the assistant has one and signs are enabled.
			try
			{

				if (isForbiddenUpdateSign) return;
				if (dshow.MediaKind == EnumMediaKind.None) return;
				if (dshow.FilterState != EnumFilterState.Running) return;
				if (dshow.MediaKind == EnumMediaKind.Dvd && dshow.DvdDomain != EnumDvdDomain.Title)
				{
					assistant.StopSign ();
					if (!isShowingMenuImage && assistant.MenuSignImage != null && config.SignEnabled)
					{
						this.isShowingMenuImage = true;
						this.signPanel.ShowMenuImage ();
					}
					return;
				}

				isForbiddenUpdateSign = true;
				this.isUpdatingSign = true;
				int title = dshow.CurrentTitle;
				if (title <= 0) title = assistant.SignMinTitle;
				// The sign position runs TimeSpan(0.4) ahead of the guide position, so each sign
				// is requested slightly before its time.
				PlayTime playPosition = dshow.ShiftedCurrentPosition - config.ShiftSpan + new TimeSpan (0.4);
				assistant.PlaySign (title, playPosition);

				// Cleared after a title-domain update so the menu image can be shown again on the
				// next visit to a menu.
				this.isShowingMenuImage = false;
				this.isUpdatingSign = false;
				isForbiddenUpdateSign = false;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		protected void SleepPreventTimer_Tick (object sender, EventArgs e)
		{

			try
			{

				// Called every 30 seconds whatever the playback state.
				SleepPreventer.Prevent ();

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
			}

		}

		public bool ProcessCmdKey (Keys keyData)
		{


			try
			{

				// keyData is compared as a whole, so combinations with modifiers such as Shift+A
				// fall through to default and return false. Volumes move in steps of 5; seeks move
				// 4 or 30 units and stop guide and sign; G and B step chapters or tracks.
				switch (keyData)
				{
					case Keys.A:
						this.config.VideoVolume += 5;
						break;
					case Keys.Z:
						this.config.VideoVolume -= 5;
						break;
					case Keys.S:
						this.config.GuideVolume += 5;
						break;
					case Keys.X:
						this.config.GuideVolume -= 5;
						break;
					case Keys.D:
						this.dshow.CurrentPosition += new TimeSpan (4);
						this.assistant.StopGuide ();
						this.assistant.StopSign ();
						break;
					case Keys.C:
						this.dshow.CurrentPosition -= new TimeSpan (4);
						this.assistant.StopGuide ();
						this.assistant.StopSign ();
						break;
					case Keys.F:
						this.dshow.CurrentPosition += new TimeSpan (30);
						this.assistant.StopGuide ();
						this.assistant.StopSign ();
						break;
					case Keys.V:
						this.dshow.CurrentPosition -= new TimeSpan (30);
						this.assistant.StopGuide ();
						this.assistant.StopSign ();
						break;
					case Keys.G:
						this.PlayNextChapter (this, EventArgs.Empty);
						break;
					case Keys.B:
						this.PlayPrevChapter (this, EventArgs.Empty);
						break;
					case Keys.Space:
						// Space toggles according to the graph's actual state rather than
						// isPlaying.
						if (this.dshow.FilterState == EnumFilterState.Running)
						{
							this.Pause (this, new EventArgs ());
						}
						else
						{
							this.Play (this, new EventArgs ());
						}
						break;
					default:
						// false tells the caller the key was not handled so it can do its default
						// processing.
						return false;
				}

				return true;

			}
			catch (Exception exception)
			{
				ErrMsg.Show (exception, Assembly.GetExecutingAssembly (), MethodBase.GetCurrentMethod ());
				return false;
			}

		}

		protected virtual void OnLanguageChanged(object sender, EventArgs e)
		{
			// Re-reads every localized resource string for accessible names and tooltips. The time
			// shift button uses a literal string and is not included.
			playButton.AccessibleName = ZaltaLix.Properties.Resources.Play;
			pauseButton.AccessibleName = ZaltaLix.Properties.Resources.Pause;
			stopButton.AccessibleName = ZaltaLix.Properties.Resources.Stop;
			playPrevChapterButton.AccessibleName = ZaltaLix.Properties.Resources.PlayPreviousChapter;
			playNextChapterButton.AccessibleName = ZaltaLix.Properties.Resources.PlayNextChapter;
			applyFullScreenButton.AccessibleName = ZaltaLix.Properties.Resources.FullScreen;
			releaseFullScreenButton.AccessibleName = ZaltaLix.Properties.Resources.CancelFullScreen;
			videoSizeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeVideoSize;
			fontSizeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeFontSize;
			volumeButton.AccessibleName = ZaltaLix.Properties.Resources.ChangeVolume;

			toolTip.SetToolTip(playButton, ZaltaLix.Properties.Resources.Play);
			toolTip.SetToolTip(pauseButton, ZaltaLix.Properties.Resources.Pause);
			toolTip.SetToolTip(stopButton, ZaltaLix.Properties.Resources.Stop);
			toolTip.SetToolTip(playPrevChapterButton, ZaltaLix.Properties.Resources.PlayPreviousChapter);
			toolTip.SetToolTip(playNextChapterButton, ZaltaLix.Properties.Resources.PlayNextChapter);
			toolTip.SetToolTip(applyFullScreenButton, ZaltaLix.Properties.Resources.FullScreen);
			toolTip.SetToolTip(releaseFullScreenButton, ZaltaLix.Properties.Resources.CancelFullScreen);
			toolTip.SetToolTip(videoSizeButton, ZaltaLix.Properties.Resources.ChangeVideoSize);
			toolTip.SetToolTip(fontSizeButton, ZaltaLix.Properties.Resources.ChangeFontSize);
			toolTip.SetToolTip(volumeButton, ZaltaLix.Properties.Resources.ChangeVolume);
		}

	}

}
