/*
 * Holds the viewer's persisted settings (window size, screen modes, subtitle and sign flags,
 * volumes, subtitle font, ruby, language, time shift) and pushes each change out to the player,
 * the DirectShow controller, the assistant and the small setting forms. The edition constructor
 * sets defaults per edition, Deserialize restores a saved instance from config.xml beside the
 * executable, and Initialize must be called afterwards to attach the collaborators. Until then
 * every setter only stores its value, because each notification is guarded by a null check. Every
 * member catches exceptions and hands them to SyveRex.ErrMsg.Show instead of propagating them, so
 * failures surface as fallback return values or null.
 */
using SeldaVex;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace ZaltaLix
{
	public class ViewerConfig
	{
    #region CONST
    /// <summary>
    /// Appended straight onto the directory string, so the directory is passed without a trailing
    /// separator; for example, C:\App becomes C:\App\config.xml.
    /// </summary>
    protected const string FILE_NAME = @"\config.xml";
		#endregion CONST
		#region MEMBER VARIABLES
		protected int width;// window width
		protected int height;// window height
		protected bool isMaximized;// window maximized flag
		protected bool isFullScreen;// full screen flag
		protected double screenRatio;// video screen ratio
		protected bool subEnabled;// subtitle enabled flag
		protected bool signEnabled;// sign enabled flag
		/// <summary>
		/// Kept within 0 to 100 by the VideoVolume setter; it stays stored while muted so unmuting
		/// can restore it.
		/// </summary>
		protected int videoVolume;
		protected bool isVideoMute;
		/// <summary>
		/// Kept within 0 to 100 by the GuideVolume setter.
		/// </summary>
		protected int guideVolume;
		protected bool isGuideMute;
		protected string subFontFamily;// sub font family
		protected float subFontSize;// sub font size
		protected bool isOverlayingSubbed;
		protected bool useNarrowRuby;
		protected string language;
		protected SeldaVex.TimeSpan shiftSpan;// time shift span
		/// <summary>
		/// Set only by Initialize; the edition constructor uses its argument for defaults but does
		/// not store it here.
		/// </summary>
		protected EnumEdition edition;
		/// <summary>
		/// This and the following collaborator fields stay null until Initialize runs, and the
		/// setters skip any that are null.
		/// </summary>
		protected Player player;
		protected BrariDex.DshowControler dshow;
		protected Assistant assistant;
		protected TimeShiftForm timeShiftForm;
		protected VideoSizeForm videoSizeForm;
		protected FontSizeForm fontSizeForm;
		protected VolumeForm volumeForm;
		#endregion MEMBER VARIABLES
		#region EVENT HANDLER
		/// <summary>
		/// Raised after the assistant has already been given the new font, so handlers see the
		/// updated family and size.
		/// </summary>
		public event EventHandler SubFontFamilyChanged;
		public event EventHandler SubFontSizeChanged;
		#endregion EVENT HANDLER
		#region CONSTRUCTOR
		/// <summary>
		/// Parameterless constructor used by XmlSerializer in Deserialize, so a loaded instance
		/// starts with plain type defaults plus the UI language, not the edition defaults. It walks
		/// up the culture's Parent chain until the parent name is empty, which yields the neutral
		/// culture: ja-JP gives ja, whose parent is the invariant culture with an empty name, so
		/// language becomes "ja". If the current culture is already invariant, the loop never runs
		/// and language is empty.
		/// </summary>
		public ViewerConfig()
		{
			try
			{
				CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
				while (!string.IsNullOrEmpty(ci.Parent.Name))
				{
					ci = ci.Parent;
				}
				this.language = ci.Name;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Chains to the parameterless constructor first so the language is detected, then applies
		/// per-edition subtitle, sign and guide-mute defaults, then the defaults every edition
		/// shares. Otomi and BarriorFreeDvdPlayerForLibrary get identical values; any unlisted
		/// edition gets subtitles off and the guide muted.
		/// </summary>
		public ViewerConfig(EnumEdition edition)
			: this()
		{
			try
			{
				switch (edition)
				{
					case EnumEdition.Otomi:
						this.subEnabled = true;
						this.signEnabled = false;
						this.isGuideMute = true;
						break;
					case EnumEdition.Okiku:
						this.subEnabled = false;
						this.signEnabled = false;
						this.isGuideMute = false;
						break;
					case EnumEdition.BarriorFreeDvdPlayerForLibrary:
						this.subEnabled = true;
						this.signEnabled = false;
						this.isGuideMute = true;
						break;
					default:
						this.subEnabled = false;
						this.signEnabled = false;
						this.isGuideMute = true;
						break;
				}

				this.width = 656;
				this.height = 463;
				this.isMaximized = false;
				this.isFullScreen = false;
				this.screenRatio = 0.7;
				this.videoVolume = 100;
				this.isVideoMute = false;
				this.guideVolume = 100;
				this.subFontFamily = "ＭＳ ゴシック";
				this.subFontSize = 24;
				this.isOverlayingSubbed = false;
				this.useNarrowRuby = true;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		#endregion CONSTRUCTOR
		#region PUBLIC METHOD
		/// <summary>
		/// Attaches the collaborators that later property changes notify. Values loaded before this
		/// call are stored but not pushed to the player, assistant or forms, so the caller has to
		/// apply them separately if they must take effect immediately.
		/// </summary>
		public void Initialize(
			EnumEdition _edition,
			Player _player,
			BrariDex.DshowControler _dshow,
			Assistant _assistant,
			TimeShiftForm _timeShiftForm,
			VideoSizeForm _videoSizeForm,
			FontSizeForm _fontSizeForm,
			VolumeForm _volumeForm)
		{
			try
			{
				this.edition = _edition;
				this.player = _player;
				this.dshow = _dshow;
				this.assistant = _assistant;
				this.timeShiftForm = _timeShiftForm;
				this.videoSizeForm = _videoSizeForm;
				this.fontSizeForm = _fontSizeForm;
				this.volumeForm = _volumeForm;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		#endregion PUBLIC METHOD
		#region PUBLIC PROPERTY
		/// <summary>
		/// Read-only, so XmlSerializer skips it and the edition is never saved to config.xml.
		/// </summary>
		public EnumEdition Edition
		{
			get
			{
				try
				{
					return this.edition;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					// The fallbacks in these getters mirror the constructor defaults where one
					// exists, such as 656, 463, 0.7 and 24 below.
					return EnumEdition.OkosukePro3;
				}
			}
		}

		public int Width
		{
			get
			{
				try
				{
					return this.width;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 656;
				}
			}

			set
			{
				try
				{
					this.width = value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int Height
		{
			get
			{
				try
				{
					return this.height;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 463;
				}
			}

			set
			{
				try
				{
					this.height = value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsMaximized
		{
			get
			{
				try
				{
					return this.isMaximized;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					this.isMaximized = value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsFullScreen
		{
			get
			{
				try
				{
					return this.isFullScreen;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					// The change is computed before the field is overwritten, so the player is
					// called only on a real transition; setting true twice calls ApplyFullScreen
					// once.
					bool isChanged = this.isFullScreen != value;
					this.isFullScreen = value;
					if (this.player != null && isChanged)
					{
						if (value)
						{
							this.player.ApplyFullScreen();
						}
						else
						{
							this.player.ReleaseFullScreen();
						}
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public double ScreenRatio
		{
			get
			{
				try
				{
					return this.screenRatio;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 0.7;
				}
			}

			set
			{
				try
				{
					// No range check is applied. The player recomputes the video size from the new
					// ratio before the size form refreshes its display.
					this.screenRatio = value;
					if (this.player != null)
					{
						this.player.SetVideoSize();
					}
					if (this.videoSizeForm != null)
					{
						this.videoSizeForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool SubEnabled
		{
			get
			{
				try
				{
					return this.subEnabled;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					// The assistant receives the field after it has been stored, so it and the
					// getter always agree.
					this.subEnabled = value;
					if (this.assistant != null)
					{
						this.assistant.SetSubEnabled(subEnabled);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool SignEnabled
		{
			get
			{
				try
				{
					return this.signEnabled;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					// Turning signs on or off changes the layout, so the video size is recomputed
					// and the video-size button's enabled state is switched before the assistant
					// is told.
					this.signEnabled = value;
					if (this.player != null)
					{
						this.player.SetVideoSize();
						this.player.SwitchEnabledVideoSizeButton();
					}
					if (this.assistant != null)
					{
						this.assistant.SetSignEnabled(signEnabled);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int VideoVolume
		{
			get
			{
				try
				{
					return this.videoVolume;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 0;
				}
			}

			set
			{
				try
				{
					// Clamps the input: -5 stores 0, 150 stores 100, 40 stores 40.
					if (value < 0)
					{
						this.videoVolume = 0;
					}
					else if (value > 100)
					{
						this.videoVolume = 100;
					}
					else
					{
						this.videoVolume = value;
					}
					// While muted, the DirectShow volume is left at 0, so changing the volume
					// during mute only updates the stored value and the form.
					if (this.dshow != null && !this.isVideoMute)
					{
						this.dshow.Volume = this.videoVolume;
					}
					if (this.volumeForm != null)
					{
						this.volumeForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsVideoMute
		{
			get
			{
				try
				{
					return this.isVideoMute;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					this.isVideoMute = value;
					if (this.dshow != null)
					{
						// Muting forces the output to 0; unmuting restores the stored videoVolume
						// rather than a previous output value.
						if (this.isVideoMute)
						{
							this.dshow.Volume = 0;
						}
						else
						{
							this.dshow.Volume = this.videoVolume;
						}
					}
					if (this.volumeForm != null)
					{
						this.volumeForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public int GuideVolume
		{
			get
			{
				try
				{
					return this.guideVolume;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 0;
				}
			}

			set
			{
				try
				{
					// Same 0 to 100 clamp as VideoVolume.
					if (value < 0)
					{
						this.guideVolume = 0;
					}
					else if (value > 100)
					{
						this.guideVolume = 100;
					}
					else
					{
						this.guideVolume = value;
					}
					// Unlike VideoVolume, the clamped value is sent to the assistant even while
					// the guide is muted.
					if (this.assistant != null)
					{
						this.assistant.SetVolume(guideVolume);
					}
					if (this.volumeForm != null)
					{
						this.volumeForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsGuideMute
		{
			get
			{
				try
				{
					return this.isGuideMute;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					this.isGuideMute = value;
					if (this.assistant != null)
					{
						// Muting disables the guide instead of zeroing its volume; unmuting
						// re-enables it and resends guideVolume so any volume change made during
						// mute takes effect.
						if (this.isGuideMute)
						{
							this.assistant.SetGuideEnabled(false);
						}
						else
						{
							this.assistant.SetGuideEnabled(true);
							this.assistant.SetVolume(this.guideVolume);
						}
					}
					if (this.volumeForm != null)
					{
						this.volumeForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public string SubFontFamily
		{
			get
			{
				try
				{
					return this.subFontFamily;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}

			set
			{
				try
				{
					this.subFontFamily = value;
					if (this.assistant != null)
					{
						// A new Font is built from both fields, so the current subFontSize is
						// paired with the new family; SubFontSize does the same the other way
						// round.
						this.assistant.SetFont(new Font(this.subFontFamily, this.subFontSize));
					}
					// Unlike SubFontSize, this setter does not refresh fontSizeForm.
					if (!(this.SubFontFamilyChanged == null))
					{
						this.SubFontFamilyChanged(this, EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public float SubFontSize
		{
			get
			{
				try
				{
					return this.subFontSize;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return 24;
				}
			}

			set
			{
				try
				{
					this.subFontSize = value;
					if (this.assistant != null)
					{
						this.assistant.SetFont(new Font(this.subFontFamily, this.subFontSize));
					}
					if (this.fontSizeForm != null)
					{
						this.fontSizeForm.SetValue();
					}
					if (!(this.SubFontSizeChanged == null))
					{
						this.SubFontSizeChanged(this, EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool IsOverlayingSubbed
		{
			get
			{
				try
				{
					return this.isOverlayingSubbed;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}

			set
			{
				try
				{
					// Overlaying subtitles also affects layout, so the player recomputes the video
					// size and button state before the assistant is updated.
					this.isOverlayingSubbed = value;
					if (this.player != null)
					{
						this.player.SetVideoSize();
						this.player.SwitchEnabledVideoSizeButton();
					}
					if (this.assistant != null)
					{
						this.assistant.SetIsOverlayingSubbed(value);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		public bool UseNarrowRuby
		{
			get
			{
				try
				{
					return this.useNarrowRuby;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return true;
				}
			}

			set
			{
				try
				{
					this.useNarrowRuby = value;
					if (this.assistant != null)
					{
						this.assistant.SetUseNarrowRuby(value);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Raised only when Language is set to a value different from the current one.
		/// </summary>
		public event EventHandler LanguageChanged;

		public string Language
		{
			get
			{
				try
				{
					return this.language;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}

			set
			{
				try
				{
					// Comparing with the stored name first means assigning the same language
					// neither resets CurrentUICulture nor raises LanguageChanged. During
					// deserialization this setter also runs, changing the thread's UI culture to
					// the saved language.
					if (value != this.language)
					{
						this.language = value;
						// GetCultureInfo throws for a name it does not recognise; the exception is
						// caught below and the event is not raised.
						Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(value);
						if (this.LanguageChanged != null) this.LanguageChanged(this, EventArgs.Empty);
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}

			}
		}

		/// <summary>
		/// Excluded from XML, so the shift always starts at the type default after loading.
		/// </summary>
		[XmlIgnore]
		public SeldaVex.TimeSpan ShiftSpan
		{
			get
			{
				try
				{
					return this.shiftSpan;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return SeldaVex.TimeSpan.Zero;
				}
			}

			set
			{
				try
				{
					// After the shift changes, the assistant clears the current subtitle and stops
					// the guide and sign output, so nothing timed against the old offset keeps
					// playing; the time-shift form then refreshes.
					this.shiftSpan = value;
					if (this.assistant != null)
					{
						this.assistant.ClearSub();
						this.assistant.StopGuide();
						this.assistant.StopSign();
					}
					if (this.timeShiftForm != null)
					{
						this.timeShiftForm.SetValue();
					}
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}
		#endregion PUBLIC PROPERTY
		#region PUBLIC METHOD
		public void Serialize(string executingDirectory)
		{
			try
			{
				// Uses the runtime type, so a subclass instance is written with its own members.
				XmlSerializer serializer = new XmlSerializer(this.GetType());
				// FileMode.Create replaces any existing config.xml. Only public read/write
				// properties without XmlIgnore are written.
				FileStream stream = new FileStream(executingDirectory + FILE_NAME, FileMode.Create);
				serializer.Serialize(stream, this);
				stream.Close();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public static ViewerConfig Deserialize(string executingDirectory)
		{
			try
			{
				// Returns null when no file exists and also on any read or parse failure, so
				// callers need their own fallback, such as the edition constructor.
				if (IsExistConfigFile(executingDirectory))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(ViewerConfig));
					FileStream stream = new FileStream(executingDirectory + FILE_NAME, FileMode.Open);
					XmlReaderSettings settings = new XmlReaderSettings();
					// DTDs are refused and no external resolver is used, so a config file
					// containing a DTD fails to load and the method returns null.
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					ViewerConfig viewerConfig = (ViewerConfig)serializer.Deserialize(XmlReader.Create(stream, settings));
					stream.Close();
					return viewerConfig;
				}
				return null;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}

		public static bool IsExistConfigFile(string executingDirectory)
		{
			try
			{
				// Builds the same path as Serialize and Deserialize, so all three always refer to
				// the same file.
				return File.Exists(executingDirectory + FILE_NAME);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return false;
			}
		}
		#endregion PUBLIC METHOD
	}
}
