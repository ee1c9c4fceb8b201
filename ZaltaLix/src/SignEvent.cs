/*
 * Describes one sign-video clip placed on a playback timeline and drives a SignPlayer that shows
 * it inside a WinForms control. Title, Start, End, FileName and StartInSignVideo are filled from
 * XML, and the owner then supplies the assistant, the directory for relative file names and an
 * integer tag through the Set methods. SetSign loads the file, Play seeks and starts it, Pause and
 * Stop control it, and OnEvent forwards player notifications that carry this event's tag. Every
 * member catches its exceptions, reports them through ErrMsg.Show and returns a fallback value
 * instead of passing the exception to the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using SyveRex;
using MivaVex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ZaltaLix
{
    /// <summary>
    /// Only public read/write members reach the XML; the PlayTime properties are marked XmlIgnore
    /// and are written through their double counterparts instead.
    /// </summary>
    [Serializable]
    public class SignEvent
    {
        /// <summary>
        /// Play calls SignPlayed on this after starting the video, so SetAssistant has to run
        /// before the first Play.
        /// </summary>
        protected Assistant    assistant;

        protected int          title;
        /// <summary>
        /// Play uses start to turn a timeline position into a position in the sign video; end is
        /// only stored and serialized here.
        /// </summary>
        protected PlayTime     start;
        protected PlayTime     end;

        protected string       fileName;         // MEMO: ".xml" からの相対パス．

        protected PlayTime     startInSignVideo; // MEMO: サイン映像の最初の位置からどれだけ離れているかを示す．
        /// <summary>
        /// All playback goes through this player, which the constructor creates.
        /// </summary>
        protected SignPlayer   sign;
        /// <summary>
        /// Tag that identifies this event in player notifications: SetParameter sets it, SetSign
        /// hands it to the player, and OnEvent compares incoming values against it.
        /// </summary>
        protected IntPtr       param;

        /// <summary>
        /// Not public, so XmlSerializer skips it; it must be set through SetAssistantDirectoryName
        /// after loading for relative file names to resolve.
        /// </summary>
        protected string       assistantDirectoryName;

        //--------
        // 初期化
        //--------

        public SignEvent()
        {
            try
            {
                // Starting empty makes ShouldSerializeStart and ShouldSerializeEnd leave both
                // times out of the XML until they are set.
                start            = PlayTime.Empty;
                end              = PlayTime.Empty;
                // Zero means the event's start on the timeline maps to the very beginning of the
                // sign video unless the XML says otherwise.
                startInSignVideo = PlayTime.Zero;
                // If this throws, sign stays null, which is why the state properties below test
                // for null before using it.
                sign             = new SignPlayer();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        //--------------
        // プロパティ化
        //--------------

        protected static TimeSpan SPAN_TO_ALLOW_DELAYING = new TimeSpan(0d);

        //--------
        // タイトル
        //--------

        public int Title
        {
            get
            {
                try
                {
                    return this.title;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    this.title = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        //--------
        // 再生時間
        //--------

        [XmlIgnore]
        public PlayTime StartTime
        {
            get
            {
                try
                {
                    return this.start;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }
            set
            {
                try
                {
                    this.start = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// XML form of StartTime: an empty PlayTime reads as null, otherwise as its numeric value.
        /// </summary>
        public double? Start
        {
            get
            {
                try
                {
                    return this.start.IsEmpty()
                         ? (double?)null
                         : this.start.Value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    // A null from the XML side is stored as NaN in the PlayTime value.
                    this.start.Value = value.HasValue
                                     ? value.Value
                                     : double.NaN;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// XmlSerializer finds this method by its ShouldSerialize-plus-property-name pattern;
        /// returning false omits the Start element, so an empty start time is never written.
        /// </summary>
        public bool ShouldSerializeStart()
        {
            try
            {
                return !this.start.IsEmpty();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        //------
        // 終了
        //------

        [XmlIgnore]
        public PlayTime EndTime
        {
            get
            {
                try
                {
                    return this.end;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }
            set
            {
                try
                {
                    this.end = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// XML form of EndTime, with the same null and NaN mapping as Start.
        /// </summary>
        public double? End
        {
            get
            {
                try
                {
                    return this.end.IsEmpty()
                         ? (double?)null
                         : this.end.Value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    this.end.Value = value.HasValue
                                   ? value.Value
                                   : double.NaN;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Same convention as ShouldSerializeStart: an empty end time is left out of the XML.
        /// </summary>
        public bool ShouldSerializeEnd()
        {
            try
            {
                return !this.end.IsEmpty();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        //------------
        // ファイル名
        //------------

        public string FileName
        {
            get
            {
                try
                {
                    return this.fileName;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    this.fileName = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Resolves fileName by checking the disk on every read, first as given and then under
        /// assistantDirectoryName; an empty string means neither path exists.
        /// </summary>
        public string AbsoluteFilePath
        {
            get
            {
                try
                {
                    // A relative name here is checked against the process's current directory, and
                    // an absolute name is accepted as is.
                    if (File.Exists(this.fileName))
                    {
                        return this.fileName;
                    }
                    // For example, fileName "sign\a.avi" with directory "C:\work" is checked as
                    // "C:\work\sign\a.avi".
                    if (File.Exists(assistantDirectoryName + @"\" + this.fileName))
                    {
                        return assistantDirectoryName + @"\" + this.fileName;
                    }
                    return string.Empty;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        //----------------------
        // サイン映像再生開始点
        //----------------------

        [XmlIgnore]
        public PlayTime StartTimeInSignVideo
        {
            get
            {
                try
                {
                    return this.startInSignVideo;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }
            set
            {
                try
                {
                    this.startInSignVideo = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Unlike Start and End this has no null form and no ShouldSerialize method, so it is
        /// always written.
        /// </summary>
        public double StartInSignVideo
        {
            get
            {
                try
                {
                    return this.startInSignVideo.Value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return double.NaN;
                }
            }
            set
            {
                try
                {
                    this.startInSignVideo.Value = value;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        //------------
        // 再生状態等
        //------------

        public bool IsPlaying
        {
            get
            {
                try
                {
                    // A null player counts as not playing rather than raising an error.
                    if (this.sign == null)
                    {
                        return false;
                    }
                    return sign.IsPlaying;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        public bool IsRendered
        {
            get
            {
                try
                {
                    if (this.sign == null)
                    {
                        return false;
                    }
                    return sign.IsRendered;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        public TimeSpan SignVideoDuration
        {
            get
            {
                try
                {
                    if (this.sign == null)
                    {
                        return TimeSpan.Zero;
                    }
                    return this.sign.Duration;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return TimeSpan.Zero;
                }
            }
        }

        public double AspectRatio
        {
            get
            {
                try
                {
                    // Without a player the ratio falls back to 1, a square frame.
                    if (this.sign == null)
                    {
                        return 1;
                    } 
                    return this.sign.AspectRatio;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 1;
                }
            }
        }

        //--------
        // メソッド
        //--------

        public void SetAssistant(Assistant _assistant)
        {
            try
            {
                this.assistant = _assistant;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Wraps the integer as an IntPtr so it can be compared with the pointer-sized value that
        /// OnEvent receives.
        /// </summary>
        public void SetParameter(int i)
        {
            try
            {
                this.param = new IntPtr(i);
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void SetAssistantDirectoryName(string value)
        {
            try
            {
                this.assistantDirectoryName = value;
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Loads the media file into the player once; it does nothing if the file cannot be found
        /// or is already loaded.
        /// </summary>
        public void SetSign(Control control, int wm)
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }

                if (this.IsRendered)
                {
                    return;
                }

                // The control, the wm value and param go to the player together, and OnEvent later
                // matches notifications by param.
                sign.SetMediaFile(this.AbsoluteFilePath, control, wm, param);
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Resizing only applies to a loaded video, so the call is skipped until IsRendered is
        /// true.
        /// </summary>
        public void SetSignSize(Control control)
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }

                if (!this.IsRendered)
                {
                    return;
                }

                sign.SetVideoSize(control);
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Starts the sign video at the point that matches currentPosition on the timeline, loading
        /// the file first if needed.
        /// </summary>
        public void Play(Control control, int wm, PlayTime currentPosition, int volume)
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }

                // Calling Play while already playing neither seeks nor restarts.
                if (this.IsPlaying)
                {
                    return;
                }

                // Loading on demand lets callers call Play without a prior SetSign.
                if (!this.IsRendered)
                {
                    this.SetSign(control, wm);
                }

                // Offset into the video = startInSignVideo + (currentPosition - start); with start
                // 10 s, startInSignVideo 3 s and currentPosition 12.5 s, the video seeks to 5.5 s.
                sign.CurrentPosition = this.startInSignVideo + (currentPosition - this.start);
                sign.Play(control);

                // If SetAssistant was never called, this throws after the video has already
                // started, and the catch below reports it.
                this.assistant.SignPlayed();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Pause and Stop need only a loaded video; they do not check whether it is playing.
        /// </summary>
        public void Pause()
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }
                if (!this.IsRendered)
                {
                    return;
                }

                sign.Pause();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Stop()
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }

                if (!this.IsRendered)
                {
                    return;
                }

                sign.Stop();
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Forwards a notification to the player only when its tag equals this event's param, so
        /// several events can share one window and message and each handles only its own.
        /// </summary>
        public void OnEvent(IntPtr _param)
        {
            try
            {
                if (this.AbsoluteFilePath == string.Empty)
                {
                    return;
                }

                if (!this.IsRendered)
                {
                    return;
                }

                if (_param == this.param)
                {
                    sign.OnEvent(this.param);
                }
            }
            catch (Exception e)
            {
                ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
    }
}
