/*
 * Holds a set of timed subtitles, audio guides and sign videos that follow video playback, and
 * saves or loads them as plain or Rijndael-encrypted XML. FromXml or FromEncryptoXml returns an
 * object and records the folder it came from. Initialize then attaches the player, the DirectShow
 * wrapper and the controls, after which callers pass the current title and position to DrawSub,
 * PlayGuide and PlaySign. DrawSub, DrawMenuSub and ClearSub share displayingSubIndex so that
 * unchanged captions are not drawn again. Every public member catches its own exceptions and
 * reports them through ErrMsg.Show instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using SyveRex;
using BrariDex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ZaltaLix
{
    public partial class Assistant
    {
        #region Data members
        /// <summary>
        /// Timed event lists are read from XML through the public properties. Initialize walks each
        /// list in order, and the list index becomes each event's parameter and the value later
        /// kept in lastSignIndex.
        /// </summary>
        protected List<SubEvent> subEvents;
        protected List<GuideEvent> guideEvents;
        protected List<SignEvent> signEvents;
        /// <summary>
        /// Serialized font choice: when useConfigFont is true, the font from the viewer
        /// configuration is used. Otherwise DrawSub and DrawMenuSub build a pixel font from
        /// fontFamilyName and fontSizeRatio times the screen height.
        /// </summary>
        protected bool useConfigFont;
        protected string fontFamilyName;
        protected float fontSizeRatio;
        /// <summary>
        /// Caption drawn by DrawMenuSub. The image file name below is resolved by MenuSignImage and
        /// fetched by DownloadRefferenceFile.
        /// </summary>
        protected SubEvent menuSubEvent;
        protected string menuSignImageFileName;
        protected CreditInfo credit;

        // 表示系
        protected Player player;
        /// <summary>
        /// Playback surfaces and message identifiers, together with player above, are set only by
        /// Initialize. As protected fields without public properties, they are not written to XML.
        /// </summary>
        protected DshowControler dshow;
        protected ScreenPanel screenControl;
        protected Control captionControl;
        protected SubScreenPanel signControl;
        protected int guideWm;
        protected int signWm;

        /// <summary>
        /// Lead span shared by all instances: PlayGuide and PlaySign prepare an event when the
        /// position falls within this span before the event's start time.
        /// </summary>
        protected static TimeSpan PREPARE_SPAN = new TimeSpan(1.0);
        /// <summary>
        /// Per-session switches copied from ViewerConfig in Initialize and changed later by the Set
        /// methods. They gate DrawSub, PlayGuide and PlaySign.
        /// </summary>
        protected bool isSubEnabled;
        protected bool isGuideEnabled;
        protected bool isSignEnabled;
        protected Font configFont;
        protected bool isOverlayingSubbed;
        protected bool useNarrowRuby;
        /// <summary>
        /// Volume handed to every guide and sign Play call. Initialize sets it to 0 when the
        /// configuration mutes guides.
        /// </summary>
        protected int volume;
        /// <summary>
        /// Indexes into subEvents that DrawSub drew last, in list order. Null means the shown
        /// caption is unknown or was cleared, which forces DrawSub to redraw. DrawMenuSub treats a
        /// non-null value as its cue to draw once, and then resets it to null.
        /// </summary>
        protected List<int> displayingSubIndex;
        /// <summary>
        /// Index of the sign event that PlaySign most recently started or continued.
        /// </summary>
        protected int lastSignIndex;
        /// <summary>
        /// Smallest Title within each event list, computed in Initialize. The value stays 0 when a
        /// list is empty.
        /// </summary>
        protected int subMinTitle;
        protected int guideMinTitle;
        protected int signMinTitle;
        /// <summary>
        /// Folder of the loaded file, filled by FromXml or FromEncryptoXml and used to resolve
        /// relative media names.
        /// </summary>
        protected string directoryName;
        #endregion
        #region Public Methods
        #region Properties
        /// <summary>
        /// Every accessor in this region follows one pattern: it returns or stores the field inside
        /// try/catch, reports any exception through ErrMsg.Show, and falls back to a value. These
        /// public read/write properties are what XmlSerializer writes and reads.
        /// </summary>
        public virtual List<SubEvent> SubEvents
        {
            get
            {
                try
                {
                    return this.subEvents;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(List<SubEvent>);
                }
            }
            set
            {
                try
                {
                    this.subEvents = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public virtual List<GuideEvent> GuideEvents
        {
            get
            {
                try
                {
                    return this.guideEvents;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(List<GuideEvent>);
                }
            }
            set
            {
                try
                {
                    this.guideEvents = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public virtual List<SignEvent> SignEvents
        {
            get
            {
                try
                {
                    return this.signEvents;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(List<SignEvent>);
                }
            }
            set
            {
                try
                {
                    this.signEvents = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public bool UseConfigFont
        {
            get
            {
                try
                {
                    return this.useConfigFont;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    // This fallback matches the constructor default, so a failed read behaves like
                    // a newly built Assistant.
                    return true;
                }
            }
            set
            {
                try
                {
                    this.useConfigFont = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public string FontFamilyName
        {
            get
            {
                try
                {
                    return this.fontFamilyName;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    this.fontFamilyName = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public float FontSizeRatio
        {
            get
            {
                try
                {
                    return this.fontSizeRatio;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    // Same fallback value as the constructor default of 0.07.
                    return 0.07f;
                }
            }
            set
            {
                try
                {
                    this.fontSizeRatio = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public SubEvent MenuSubEvent
        {
            get
            {
                try
                {
                    return this.menuSubEvent;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(SubEvent);
                }
            }
            set
            {
                try
                {
                    this.menuSubEvent = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        public string MenuSignImageFileName
        {
            get
            {
                try
                {
                    return this.menuSignImageFileName;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    this.menuSignImageFileName = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// Not serialized. Each get creates a new Bitmap from disk, so every call returns a
        /// separate image object.
        /// </summary>
        [XmlIgnore]
        public Image MenuSignImage
        {
            get
            {
                try
                {
                    // Returns null before touching the file system when no directory is known or
                    // no file name is stored.
                    if (this.DirectoryName == null || this.menuSignImageFileName == null || this.menuSignImageFileName == string.Empty)
                    {
                        return null;
                    }

                    // The stored name is tried as given first, which covers absolute paths and
                    // paths relative to the process working directory; only then is it joined to
                    // DirectoryName. Example: the name sign.png with DirectoryName C:\data tries
                    // sign.png, then C:\data\sign.png.
                    if (File.Exists(this.menuSignImageFileName))
                    {
                        return new Bitmap(this.menuSignImageFileName);
                    }
                    else if (File.Exists(this.DirectoryName + "\\" + this.menuSignImageFileName))
                    {
                        return new Bitmap(this.DirectoryName + "\\" + this.menuSignImageFileName);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
        }
        public CreditInfo Credit
        {
            get
            {
                try
                {
                    return this.credit;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(CreditInfo);
                }
            }
            set
            {
                try
                {
                    this.credit = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// These read-only runtime values are marked XmlIgnore so that they stay out of the saved
        /// XML.
        /// </summary>
        [XmlIgnore]
        public int LastSignIndex
        {
            get
            {
                try
                {
                    return this.lastSignIndex;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(int);
                }
            }
        }
        [XmlIgnore]
        public int SubMinTitle
        {
            get
            {
                try
                {
                    return this.subMinTitle;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(int);
                }
            }
        }
        [XmlIgnore]
        public int GuideMinTitle
        {
            get
            {
                try
                {
                    return this.guideMinTitle;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(int);
                }
            }
        }
        [XmlIgnore]
        public int SignMinTitle
        {
            get
            {
                try
                {
                    return this.signMinTitle;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return default(int);
                }
            }
        }
        /// <summary>
        /// Becomes true as soon as any guide event reports IsPlaying. An empty list gives false.
        /// </summary>
        [XmlIgnore]
        public bool IsPlayingGuide
        {
            get
            {
                try
                {
                    foreach (GuideEvent i in this.guideEvents)
                    {
                        if (i.IsPlaying)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        /// <summary>
        /// Same check as IsPlayingGuide, but over the sign events.
        /// </summary>
        [XmlIgnore]
        public bool IsPlayingSign
        {
            get
            {
                try
                {
                    foreach (SignEvent i in this.signEvents)
                    {
                        if (i.IsPlaying)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        /// <summary>
        /// Excluded from XML because it records where the file was loaded from, not what it
        /// contains. Both loaders overwrite it after deserializing.
        /// </summary>
        [XmlIgnore]
        public string DirectoryName
        {
            get
            {
                try
                {
                    return this.directoryName;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    this.directoryName = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        #endregion
        #region Serialize/Deserialize
        /// <summary>
        /// Writes the object as plain XML. FileMode.Create overwrites any existing file. Failures
        /// are shown through ErrMsg.Show and are not passed to the caller.
        /// </summary>
        public static void ToXml(string fileName, Assistant assistant)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Assistant));
                    xs.Serialize(fs, assistant);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Tries plain XML first. If deserialization fails, the same file is handed to
        /// FromEncryptoXml. shiftedSpan is set on every path: Zero for plain XML, and whatever
        /// FromEncryptoXml chooses otherwise.
        /// </summary>
        public static Assistant FromXml(string fileName, out TimeSpan shiftedSpan)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Assistant));
                    try
                    {
                        Assistant assistant = ((Assistant)(xs.Deserialize(fs)));
                        // DirectoryName is not part of the XML, so it is rebuilt from the file's
                        // location. Relative media names then resolve against it.
                        assistant.directoryName = new FileInfo(fileName).DirectoryName;
                        shiftedSpan = TimeSpan.Zero;
                        return assistant;
                    }
                    catch (Exception)
                    {
                        // The fallback opens the file again while this stream is still open. Both
                        // opens use read access with FileShare.Read, so the second open is
                        // allowed.
                        return Assistant.FromEncryptoXml(fileName, out shiftedSpan);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the file cannot be opened at all. It returns null with a zero
                // shift.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                shiftedSpan = TimeSpan.Zero;
                return default(Assistant);
            }
        }

        /// <summary>
        /// Produces the same XML as ToXml, but passed through a Rijndael encryptor from
        /// Cryptograph.CreateRijndael. FromEncryptoXml must therefore use the same factory to read
        /// it back.
        /// </summary>
        public static void ToEncryptoXml(string fileName, Assistant assistant)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    using (RijndaelManaged rijndael = Cryptograph.CreateRijndael())
                    {
                        using (ICryptoTransform encryptor = rijndael.CreateEncryptor())
                        {
                            // The nested using blocks dispose the CryptoStream before the
                            // FileStream. That writes the final padded block into the file before
                            // the file closes.
                            using (CryptoStream cs = new CryptoStream(fs, encryptor, CryptoStreamMode.Write))
                            {
                                XmlSerializer sz = new XmlSerializer(typeof(Assistant));
                                sz.Serialize(cs, assistant);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Decrypts with the transform from Cryptograph.CreateRijndael and deserializes from the
        /// decrypted stream. A failure inside the inner block shows a message box and yields null,
        /// yet shiftedSpan is still set to the 0.4 span. Only an exception outside that block gives
        /// Zero.
        /// </summary>
        public static Assistant FromEncryptoXml(string fileName, out TimeSpan shiftedSpan)
        {
            try
            {
                Assistant assistant;
                try
                {

                    using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (RijndaelManaged rijndael = Cryptograph.CreateRijndael())
                        {
                            using (ICryptoTransform decryptor = rijndael.CreateDecryptor())
                            {
                                using (CryptoStream cs = new CryptoStream(fs, decryptor, CryptoStreamMode.Read))
                                {
                                    XmlSerializer xs = new XmlSerializer(typeof(Assistant));
                                    assistant = ((Assistant)(xs.Deserialize(cs)));
                                }
                            }
                        }
                    }
                    // Set only after deserialization succeeds, as FromXml does.
                    assistant.directoryName = new FileInfo(fileName).DirectoryName;
                }
                catch (Exception)
                {
                    // The user sees a message box; the caller only sees a null result.
                    MessageBox.Show("ファイルを読み込むことができません。");
                    assistant = null;
                }

                // Every outcome of the inner block, including null, reports this fixed shift built
                // from 0.4. FromXml reports Zero for plain files instead.
                shiftedSpan = new TimeSpan(0.4);

                return assistant;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                shiftedSpan = TimeSpan.Zero;
                return default(Assistant);
            }
        }
        #endregion
        #region Internet Methods
        /// <summary>
        /// Fetches each media file named by the guide events, then the sign events, then the menu
        /// sign image. Each name is resolved against url with Uri(url, name) and saved under
        /// DirectoryName. Empty names and names that GetDownloadPath rejects are skipped. Any
        /// exception ends the whole run and is reported through ErrMsg.Show, so files after it are
        /// not fetched.
        /// </summary>
        public void DownloadRefferenceFile(Uri url)
        {
            try
            {
                foreach (GuideEvent i in this.guideEvents)
                {
                    // A null FileName passes this check. It concatenates to just the directory,
                    // which GetDownloadPath rejects with its length check.
                    if (i.FileName != string.Empty)
                    {
                        string localPath = this.GetDownloadPath(i.FileName);
                        if (localPath == null)
                        {
                            continue;
                        }
                        using (WebClient wc = new WebClient())
                        {
                            using (DownloadingForm df = new DownloadingForm(wc))
                            {
                                // The download starts asynchronously. ShowDialog then holds this
                                // loop until the DownloadingForm, which receives the WebClient, is
                                // closed, and only after that does the next file start.
                                wc.DownloadFileAsync(new Uri(url, i.FileName), localPath);
                                df.ShowDialog();
                            }
                        }
                    }
                }
                foreach (SignEvent i in this.signEvents)
                {
                    if (i.FileName != string.Empty)
                    {
                        string localPath = this.GetDownloadPath(i.FileName);
                        if (localPath == null)
                        {
                            continue;
                        }
                        using (WebClient wc = new WebClient())
                        {
                            using (DownloadingForm df = new DownloadingForm(wc))
                            {
                                wc.DownloadFileAsync(new Uri(url, i.FileName), localPath);
                                df.ShowDialog();
                            }
                        }
                    }
                }
                // The menu image is fetched once, after the event files, when its name is
                // non-empty.
                if (this.menuSignImageFileName != string.Empty)
                {
                    string localPath = this.GetDownloadPath(this.menuSignImageFileName);
                    if (localPath != null)
                    {
                        using (WebClient wc = new WebClient())
                        {
                            using (DownloadingForm df = new DownloadingForm(wc))
                            {
                                wc.DownloadFileAsync(new Uri(url, this.menuSignImageFileName), localPath);
                                df.ShowDialog();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Turns a file name into a full local path, and returns null unless that path lies
        /// strictly below the assistant's directory. Example: with DirectoryName C:\data, baseDir
        /// is C:\data\. Then sub\a.wav gives C:\data\sub\a.wav and is kept; ..\a.wav gives C:\a.wav
        /// and is rejected; an empty name gives C:\data\ itself, which fails the length check.
        /// </summary>
        private string GetDownloadPath(string fileName)
        {
            string baseDir = Path.GetFullPath(this.DirectoryName + "\\");
            string target = Path.GetFullPath(this.DirectoryName + "\\" + fileName);
            // The prefix comparison ignores case, so a difference in letter case between the two
            // paths does not cause a rejection.
            return target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && target.Length > baseDir.Length ? target : null;
        }
        #endregion
        /// <summary>
        /// Must run before any drawing or playback method, because those methods use the controls,
        /// the DirectShow wrapper and the configuration values stored here. Without it,
        /// screenControl is null and the resulting exception is reported through ErrMsg.Show. It
        /// also prepares every event and computes the minimum titles.
        /// </summary>
        public void Initialize(Player _player, DshowControler _dshow, ScreenPanel _screenControl, Control _captionControl, SubScreenPanel _signControl, int _guideWm, int _signWm, ViewerConfig _config)
        {
            try
            {
                this.player = _player;
                this.dshow = _dshow;
                this.screenControl = _screenControl;
                this.captionControl = _captionControl;
                this.signControl = _signControl;
                this.guideWm = _guideWm;
                this.signWm = _signWm;

                this.isSubEnabled = _config.SubEnabled;
                this.isGuideEnabled = !_config.IsGuideMute;
                this.isSignEnabled = _config.SignEnabled;
                // The configured font is built once here and reused by every DrawSub and
                // DrawMenuSub call; SetFont replaces it later.
                this.configFont = new Font(_config.SubFontFamily, _config.SubFontSize);
                this.isOverlayingSubbed = _config.IsOverlayingSubbed;
                this.useNarrowRuby = _config.UseNarrowRuby;
                // A muted configuration both disables guides and sets volume to 0. Sign Play calls
                // receive this same volume, so they also get 0.
                if (_config.IsGuideMute)
                {
                    this.volume = 0;
                }
                else
                {
                    this.volume = _config.GuideVolume;
                }

                // Minimum title search: index 0 seeds the value and later entries narrow it.
                // Example: titles 3, 1, 2 give 3, then 1, then 1. With an empty list the field
                // keeps its earlier value.
                for (Int32 i = 0; i < this.subEvents.Count; i++)
                {
                    if (i <= 0)
                    {
                        this.subMinTitle = this.subEvents[i].Title;
                    }
                    else
                    {
                        this.subMinTitle = Math.Min(this.subMinTitle, this.subEvents[i].Title);
                    }
                }

                for (Int32 i = 0; i < this.guideEvents.Count; i++)
                {
                    // Each guide event receives its list index, the assistant's directory and a
                    // sound set up on screenControl with guideWm. It is then stopped so that it
                    // starts idle. The directory is passed before SetSound.
                    this.guideEvents[i].SetParameter(i);
                    this.guideEvents[i].SetAssistantDirectoryName(this.directoryName);
                    this.guideEvents[i].SetSound(this.screenControl, this.guideWm);
                    this.guideEvents[i].Stop();
                    if (i <= 0)
                    {
                        this.guideMinTitle = this.guideEvents[i].Title;
                    }
                    else
                    {
                        this.guideMinTitle = Math.Min(this.guideMinTitle, this.guideEvents[i].Title);
                    }
                }

                for (Int32 i = 0; i < this.signEvents.Count; i++)
                {
                    // Sign events also receive a reference to this Assistant. Here they are set up
                    // on screenControl, while PlaySign later sets them up on signControl.
                    this.signEvents[i].SetAssistant(this);
                    this.signEvents[i].SetParameter(i);
                    this.signEvents[i].SetAssistantDirectoryName(this.directoryName);
                    this.signEvents[i].SetSign(this.screenControl, this.signWm);
                    this.signEvents[i].Stop();
                    if (i <= 0)
                    {
                        this.signMinTitle = this.signEvents[i].Title;
                    }
                    else
                    {
                        this.signMinTitle = Math.Min(this.signMinTitle, this.signEvents[i].Title);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #region Public Methods
        #region Subtitle
        /// <summary>
        /// Draws the subtitles active at currentPosition for currentTitle, but only when the set of
        /// active indexes differs from what was drawn last. In overlay mode the captions are
        /// painted into a bitmap that goes to dshow.MixBitmap; otherwise they are painted directly
        /// onto captionControl.
        /// </summary>
        public void DrawSub(Int32 currentTitle, PlayTime currentPosition)
        {
            try
            {
                // A zero-sized screen would make the Bitmap constructor below fail, so nothing is
                // drawn in that case.
                if (this.screenControl.Size.IsEmpty)
                {
                    return;
                }
                List<Int32> indexes = new List<Int32>();
                // The bitmap is created on every call, even when drawing is later skipped, and it
                // is disposed at the end.
                Bitmap bm = new Bitmap(this.screenControl.Width, this.screenControl.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                Font useFont;
                if (this.useConfigFont)
                {
                    useFont = this.configFont;
                }
                else
                {
                    // Pixel font scaled to the screen: a 480-pixel-high screen with a ratio of
                    // 0.07 gives a 33.6-pixel font.
                    useFont = new Font(this.fontFamilyName, this.screenControl.Height * this.fontSizeRatio, GraphicsUnit.Pixel);
                }
                Graphics g;
                if (this.isOverlayingSubbed)
                {
                    g = Graphics.FromImage(bm);
                }
                else
                {
                    g = this.captionControl.CreateGraphics();
                }
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                if (this.isSubEnabled)
                {
                    // An event is active when it has both times, its Title equals currentTitle or
                    // is 0 (which matches any title), and start <= position < end. Example: an
                    // event with start 10 and end 15 is active at 10 and at 14.9, but not at 15.
                    for (Int32 i = 0; i < this.subEvents.Count; i++)
                    {
                        if (!this.subEvents[i].StartTime.IsEmpty())
                        {
                            if (!this.subEvents[i].EndTime.IsEmpty())
                            {
                                if (currentTitle == this.subEvents[i].Title || this.subEvents[i].Title == 0)
                                {
                                    if (currentPosition >= this.subEvents[i].StartTime && currentPosition < this.subEvents[i].EndTime)
                                    {
                                        indexes.Add(i);
                                    }
                                }
                            }
                        }
                    }

                    Boolean needsRedraw;
                    // The same count with the same indexes in the same order means the screen
                    // already shows this set, so drawing is skipped. A null previous state always
                    // redraws.
                    if (this.displayingSubIndex != null && indexes.Count == this.displayingSubIndex.Count)
                    {
                        needsRedraw = false;
                        for (Int32 i = 0; i < indexes.Count; i++)
                        {
                            if (indexes[i] != this.displayingSubIndex[i])
                            {
                                needsRedraw = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        needsRedraw = true;
                    }

                    if (needsRedraw)
                    {
                        // When no subtitle is active, the surface is cleared. ClearSub sets
                        // displayingSubIndex to null, but the empty list is stored just below, so
                        // later frames with nothing active compare equal and skip the clear.
                        if (indexes.Count <= 0)
                        {
                            this.ClearSub();
                        }
                        else if (this.isOverlayingSubbed)
                        {
                            // Overlay path: the bitmap is filled with DarkSlateGray, each active
                            // event draws into it with false as its flag, and the finished bitmap
                            // is handed to MixBitmap.
                            g.Clear(Color.DarkSlateGray);
                            for (Int32 i = 0; i < indexes.Count; i++)
                            {
                                this.subEvents[indexes[i]].Draw(this.screenControl, this.signControl, this.captionControl, g, useFont, false, this.useNarrowRuby);
                            }
                            this.dshow.MixBitmap(bm);
                        }
                        else
                        {
                            // Direct path: captionControl is cleared to its own background color,
                            // and the events draw onto it with true as their flag.
                            g.Clear(this.captionControl.BackColor);
                            for (Int32 i = 0; i < indexes.Count; i++)
                            {
                                this.subEvents[indexes[i]].Draw(this.screenControl, this.signControl, this.captionControl, g, useFont, true, this.useNarrowRuby);
                            }
                        }
                        // The new list, even an empty one, becomes the reference for the next
                        // comparison.
                        this.displayingSubIndex = indexes;
                    }
                }

                // Only a font created during this call is disposed. configFont is shared across
                // calls and must stay alive.
                if (!this.useConfigFont)
                {
                    useFont.Dispose();
                }
                bm.Dispose();
                g.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Draws menuSubEvent in place of the timed subtitles. It draws only when
        /// displayingSubIndex is non-null and then sets it to null, so repeated calls draw once
        /// until DrawSub stores a new index list. When subtitles are disabled or there is no menu
        /// event, it clears instead.
        /// </summary>
        public void DrawMenuSub()
        {
            try
            {
                if (this.screenControl.Size.IsEmpty)
                {
                    return;
                }
                if (this.isSubEnabled && this.menuSubEvent != null)
                {
                    // Unlike DrawSub, this bitmap has an alpha channel (32bpp ARGB).
                    Bitmap bm = new Bitmap(this.screenControl.Width, this.screenControl.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    RectangleF r = RectangleF.Empty;

                    Font useFont;
                    if (this.useConfigFont)
                    {
                        useFont = this.configFont;
                    }
                    else
                    {
                        useFont = new Font(this.fontFamilyName, this.screenControl.Height * this.fontSizeRatio, GraphicsUnit.Pixel);
                    }
                    Graphics g;
                    if (this.isOverlayingSubbed)
                    {
                        g = Graphics.FromImage(bm);
                    }
                    else
                    {
                        g = this.captionControl.CreateGraphics();
                    }
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                    if (this.displayingSubIndex != null)
                    {
                        if (this.isOverlayingSubbed)
                        {
                            g.Clear(Color.DarkSlateGray);
                            this.menuSubEvent.Draw(this.screenControl, this.signControl, this.captionControl, g, useFont, false, this.useNarrowRuby);
                            r.Inflate(5f, 5f);
                            this.dshow.MixBitmap(bm);
                        }
                        else
                        {
                            g.Clear(this.captionControl.BackColor);
                            this.menuSubEvent.Draw(this.screenControl, this.signControl, this.captionControl, g, useFont, true, this.useNarrowRuby);
                        }
                        this.displayingSubIndex = null;
                    }

                    if (!this.useConfigFont)
                    {
                        useFont.Dispose();
                    }
                    bm.Dispose();
                    g.Dispose();
                }
                else
                {
                    this.ClearSub();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Clears whichever surface the current mode uses. In overlay mode it passes null to
        /// MixBitmap when a screen control is set; otherwise it clears captionControl to its
        /// background color. Resetting displayingSubIndex to null makes the next DrawSub redraw.
        /// </summary>
        public void ClearSub()
        {
            try
            {
                if (this.isOverlayingSubbed)
                {
                    if (this.screenControl != null)
                    {
                        this.dshow.MixBitmap(null);
                    }
                }
                else
                {
                    if (this.captionControl != null)
                    {
                        Graphics g = this.captionControl.CreateGraphics();
                        g.Clear(this.captionControl.BackColor);
                        g.Dispose();
                    }
                }
                this.displayingSubIndex = null;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #region Guide
        /// <summary>
        /// Chooses one of three actions for each guide event that has a start time. While start
        /// &lt;= position &lt; start + Duration it plays the event. While start - PREPARE_SPAN
        /// &lt;= position &lt; start it prepares the event by stopping it and setting the sound
        /// again. Otherwise it stops the event. Title 0 matches any title, and events with an empty
        /// start time are left untouched.
        /// </summary>
        public void PlayGuide(Int32 currentTitle, PlayTime currentPosition)
        {
            try
            {
                if (!this.isGuideEnabled)
                {
                    return;
                }

                for (Int32 i = 0; i < this.guideEvents.Count; i++)
                {
                    if (!this.guideEvents[i].StartTime.IsEmpty())
                    {
                        if (currentTitle == this.guideEvents[i].Title || this.guideEvents[i].Title == 0)
                        {
                            // Example: start 20 with Duration 5 plays from 20 up to, but not
                            // including, 25. With a lead span of 1, the event is prepared from 19
                            // up to 20.
                            if (currentPosition >= this.guideEvents[i].StartTime && currentPosition < (this.guideEvents[i].StartTime + this.guideEvents[i].Duration))
                            {
                                this.guideEvents[i].Play(this.screenControl, this.guideWm, currentPosition, this.volume);
                                continue;
                            }
                        }
                        if (currentTitle == this.guideEvents[i].Title || this.guideEvents[i].Title == 0)
                        {
                            if (currentPosition >= (this.guideEvents[i].StartTime - PREPARE_SPAN) && currentPosition < this.guideEvents[i].StartTime)
                            {
                                this.guideEvents[i].Stop();
                                this.guideEvents[i].SetSound(this.screenControl, this.guideWm);
                                continue;
                            }
                        }
                        // Events outside both windows are told to stop on every call.
                        this.guideEvents[i].Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Stops every guide event, whatever its timing.
        /// </summary>
        public void StopGuide()
        {
            try
            {
                for (Int32 i = 0; i < this.guideEvents.Count; i++)
                {
                    this.guideEvents[i].Stop();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Passes param to every guide event; each event's OnEvent decides whether the message
        /// applies to it.
        /// </summary>
        public void OnGuideEvent(IntPtr param)
        {
            try
            {
                for (Int32 i = 0; i < this.guideEvents.Count; i++)
                {
                    this.guideEvents[i].OnEvent(param);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #region Sign
        /// <summary>
        /// Works like PlayGuide, but for sign videos on signControl. It returns early when signs
        /// are disabled or signControl has zero size. The play window ends at EndTime when one is
        /// set; otherwise it ends once the rest of the sign video after StartTimeInSignVideo has
        /// run.
        /// </summary>
        public void PlaySign(Int32 currentTitle, PlayTime currentPosition)
        {
            try
            {
                if (!this.isSignEnabled)
                {
                    return;
                }
                if (this.signControl.Size.IsEmpty)
                {
                    return;
                }

                for (Int32 i = 0; i < this.signEvents.Count; i++)
                {
                    if (!this.signEvents[i].StartTime.IsEmpty())
                    {
                        if (currentTitle == this.signEvents[i].Title || this.signEvents[i].Title == 0)
                        {
                            if (currentPosition >= this.signEvents[i].StartTime)
                            {
                                // Example without EndTime: start 100, SignVideoDuration 30 and
                                // StartTimeInSignVideo 5 give a play window from 100 up to 125.
                                if ((!this.signEvents[i].EndTime.IsEmpty() && currentPosition < this.signEvents[i].EndTime)
                                    || (this.signEvents[i].EndTime.IsEmpty() && currentPosition < (this.signEvents[i].StartTime + (PlayTime.Zero + this.signEvents[i].SignVideoDuration - this.signEvents[i].StartTimeInSignVideo))))
                                {
                                    this.signEvents[i].Play(this.signControl, this.signWm, currentPosition, this.volume);
                                    // Records the playing event. When windows overlap, the last
                                    // playing event in list order is the one kept.
                                    this.lastSignIndex = i;
                                    continue;
                                }
                            }
                        }
                        if (currentTitle == this.signEvents[i].Title || this.signEvents[i].Title == 0)
                        {
                            // Within the lead span a sign is only set up again with SetSign;
                            // unlike a guide, it is not stopped first.
                            if (currentPosition >= (this.signEvents[i].StartTime - PREPARE_SPAN) && currentPosition < this.signEvents[i].StartTime)
                            {
                                this.signEvents[i].SetSign(this.signControl, this.signWm);
                                continue;
                            }
                        }
                        this.signEvents[i].Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Pauses every sign event, whatever its timing.
        /// </summary>
        public void PauseSign()
        {
            try
            {
                for (Int32 i = 0; i < this.signEvents.Count; i++)
                {
                    this.signEvents[i].Pause();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        public void StopSign()
        {
            try
            {
                for (Int32 i = 0; i < this.signEvents.Count; i++)
                {
                    this.signEvents[i].Stop();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Passes param to every sign event; each event's OnEvent decides whether the message
        /// applies to it.
        /// </summary>
        public void OnSignEvent(IntPtr param)
        {
            try
            {
                for (Int32 i = 0; i < this.signEvents.Count; i++)
                {
                    this.signEvents[i].OnEvent(param);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #region Others
        /// <summary>
        /// Disabling subtitles also clears what is on screen. Enabling only sets the flag, so
        /// captions appear on the next DrawSub.
        /// </summary>
        public void SetSubEnabled(Boolean value)
        {
            try
            {
                this.isSubEnabled = value;
                if (!value)
                {
                    this.ClearSub();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Turning guides off stops all of them; the stored volume is left unchanged.
        /// </summary>
        public void SetGuideEnabled(Boolean value)
        {
            try
            {
                this.isGuideEnabled = value;
                if (!this.isGuideEnabled)
                {
                    this.StopGuide();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Also shows or hides signControl, and stops every sign when signs are turned off.
        /// </summary>
        public void SetSignEnabled(Boolean value)
        {
            try
            {
                this.isSignEnabled = value;
                this.signControl.Visible = value;
                if (!value)
                {
                    this.StopSign();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Asks the player to recompute its video size on a thread-pool task and does not wait for
        /// it. The try/catch here covers only starting the task, not the SetVideoSize call itself.
        /// </summary>
        public void SignPlayed()
        {
            try
            {
                Task t = Task.Factory.StartNew(new Action(delegate()
                {
                    this.player.SetVideoSize();
                }));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Replaces the configured font and clears the caption, so the next DrawSub redraws with
        /// the new font.
        /// </summary>
        public void SetFont(Font value)
        {
            try
            {
                this.configFont = value;
                this.ClearSub();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// The flag changes before ClearSub, so the clear acts on the surface of the new mode, and
        /// the next DrawSub redraws there.
        /// </summary>
        public void SetIsOverlayingSubbed(Boolean value)
        {
            try
            {
                this.isOverlayingSubbed = value;
                this.ClearSub();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Clearing resets displayingSubIndex, so the captions are drawn again with the new ruby
        /// setting.
        /// </summary>
        public void SetUseNarrowRuby(Boolean value)
        {
            try
            {
                this.useNarrowRuby = value;
                this.ClearSub();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Stores the volume for later Play calls and pushes it to every guide event at once. Sign
        /// events get it on their next Play.
        /// </summary>
        public void SetVolume(Int32 value)
        {
            try
            {
                this.volume = value;
                for (Int32 i = 0; i < this.guideEvents.Count; i++)
                {
                    this.guideEvents[i].SetVolume(value);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Shows the credit information when it is present; a null credit is skipped.
        /// </summary>
        public void ShowCreditInfo()
        {
            try
            {
                if (this.credit != null)
                {
                    this.credit.Show();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
        #endregion
    }
}
