/*
 * Holds one subtitle: display start and end times, alignment, arrangement, and markup text. The
 * Text setter parses that text into Line, DirectionBox, Word and Charactor objects for drawing.
 * Lines is rebuilt whenever Text is set, and Lines itself is marked XmlIgnore, so XML loading
 * rebuilds it through Text. Start, End, Alignment and Arrangement are the XML forms of the
 * PlayTime and enum members. The time setters raise StartChanged or EndChanged only when the value
 * differs. CalcurateRectangle sums line sizes and positions the block by alignment; Draw uses that
 * rectangle to place each Line in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZaltaLix;
using SyveRex;
using SeldaVex;

namespace ZaltaLix
{
    /// <summary>字幕を表すクラスです。</summary>
    [Serializable]
    public class SubEvent
    {
        #region 定数、定義
        // アライメント用キーワード
        protected const string ALIGNMENT_BOTTOM = "bottom";
        protected const string ALIGNMENT_RIGHT = "right";
        protected const string ALIGNMENT_LEFT = "left";
        protected const string ALIGNMENT_BOTTOM_LEFT = "bottom_left";
        protected const string ALIGNMENT_BOTTOM_RIGHT = "bottom_right";

        // 配置用キーワード
        protected const string ARRANGEMENT_HEAD = "head";
        protected const string ARRANGEMENT_CENTER = "center";
        protected const string ARRANGEMENT_FOOT = "foot";

        // マージン
        protected const int SUB_OFFSET = 20;
        #endregion

        #region パラメータ
        protected string text = string.Empty;                       // 字幕用ユーザーテキスト
        protected int title;                                        // 字幕のタイトル
        /// <summary>
        /// Start and End write into these PlayTime objects' Value in place; StartTime and EndTime
        /// replace the objects.
        /// </summary>
        protected PlayTime start;                                   // 表示開始時間
        protected PlayTime end;                                     // 表示終了時間
        protected EnumAlignment alignment = EnumAlignment.BOTTOM_CENTER; // アライメント
        /// <summary>
        /// The Text setter calls Clear on this list, so it must not be null when Text is set. Draw
        /// stacks the lines top to bottom in horizontal layout and right to left in vertical
        /// layout.
        /// </summary>
        protected List<Line> lines;
        protected EnumArrangement arrangement;                   // 配置
        #endregion

        #region コンストラクタ
        /// <summary>インスタンスの初期化を行います。</summary>
        public SubEvent()
        {
            // Both times start as PlayTime.Empty, so Start and End read as null and are left out
            // of XML until set.
            try
            {
                lines = new List<Line>();
                start = PlayTime.Empty;
                end = PlayTime.Empty;
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region イベント
        /// <summary>表示開始時刻が変更された際に発生します。</summary>
        public event EventHandler StartChanged = delegate { };

        /// <summary>表示終了時刻が変更された際に発生します。</summary>
        public event EventHandler EndChanged = delegate { };
        #endregion

        #region パブリックメソッド
        /// <summary>字幕のタイトル</summary>
        public int Title
        {
            get
            {
                try
                {
                    return title;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    title = value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>表示開始時間</summary>
        [XmlIgnore]
        public PlayTime StartTime
        {
            get
            {
                try
                {
                    return start;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }

            set
            {
                try
                {
                    // Assigning a value equal to the current one, by PlayTime's != operator,
                    // raises no StartChanged.
                    if (value != start)
                    {
                        start = value;
                        StartChanged(this, EventArgs.Empty);
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>表示開始時間</summary>
        public double? Start
        {
            get
            {
                try
                {
                    // An empty PlayTime reads as null; ShouldSerializeStart makes the same IsEmpty
                    // test.
                    return start.IsEmpty() ? null : (double?)start.Value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }

            set
            {
                try
                {
                    // A value is written into the existing PlayTime and raises the event only if
                    // it differs. Null writes NaN, and only while IsEmpty is false.
                    if (value.HasValue)
                    {
                        if (value != start.Value)
                        {
                            start.Value = value.Value;
                            StartChanged(this, EventArgs.Empty);
                        }
                    }
                    else if (!start.IsEmpty())
                    {
                        start.Value = double.NaN;
                        StartChanged(this, EventArgs.Empty);
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>XMLに保存するかどうか</summary>
        /// <returns>XMLに保存する場合はtrue、それ以外はfalse。</returns>
        public bool ShouldSerializeStart()
        {
            try
            {
                // XmlSerializer finds ShouldSerializeStart by name and leaves out the Start
                // element when it returns false.
                return !start.IsEmpty();
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>表示終了時間</summary>
        [XmlIgnore]
        public PlayTime EndTime
        {
            get
            {
                try
                {
                    return end;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }

            set
            {
                try
                {
                    // Same rule as StartTime: an equal value raises no EndChanged.
                    if (value != end)
                    {
                        end = value;
                        EndChanged(this, EventArgs.Empty);
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>表示終了時間</summary>
        public double? End
        {
            get
            {
                try
                {
                    return end.IsEmpty() ? null : (double?)end.Value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }

            set
            {
                try
                {
                    // Same rule as Start: null writes NaN only while the end time is not empty.
                    if (value.HasValue)
                    {
                        if (value != end.Value)
                        {
                            end.Value = value.Value;
                            EndChanged(this, EventArgs.Empty);
                        }
                    }
                    else if (!end.IsEmpty())
                    {
                        end.Value = double.NaN;
                        EndChanged(this, EventArgs.Empty);
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>XMLに保存するかどうか</summary>
        /// <returns>XMLに保存する場合はtrue、それ以外はfalse。</returns>
        public bool ShouldSerializeEnd()
        {
            try
            {
                // Same XmlSerializer convention as ShouldSerializeStart, applied to End.
                return !end.IsEmpty();
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>字列</summary>
        [XmlIgnore]
        public List<Line> Lines
        {
            get
            {
                try
                {
                    return lines;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    lines = value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 字幕テキスト
        /// </summary>
        public string Text
        {
            get
            {
                try
                {
                    return text;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            // Stores the text and rebuilds lines by reading it left to right, one token per pass:
            // an escape, a tag, or one text element. State set by tags (italic, color, ruby mode
            // and direction) stays in force until changed, even across \N. Example:
            // "A{\r1}BC{\r2}x{\r0}" gives a word A, then a word BC with ruby x, then the closing
            // word holding an empty Charactor.
            set
            {
                try
                {
                    text = value;
                    lines.Clear();

                    // Escapes \N, \D, \, and \\ are checked first. Every pattern is anchored, so
                    // it only tests the front of head.
                    var newline = new Regex(@"^\\N");
                    var dash = new Regex(@"^\\D");
                    var comma = new Regex(@"^\\,");
                    var backSlash = new Regex(@"^\\\\");

                    // {\i0|1} sets italic, {\c...} sets color from 0x hex or signed decimal,
                    // {\r0|1|2} controls ruby, and {\h0|1} sets direction.
                    var italic = new Regex(@"^\{\\i(0|1)\}");
                    var color = new Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
                    var controlRuby = new Regex(@"^\{\\r(0|1|2)\}");
                    var direct = new Regex(@"^\{\\h(0|1)\}");

                    Match newlineMatch, dashMatch, commaMatch, backSlashMatch;

                    Match italicMatch, colorMatch, controlRubyMatch, directMatch;

                    var isItalic = 0;
                    // -1 has every bit set, so Color.FromArgb(-1) is opaque white until a {\c} tag
                    // changes it.
                    var colorValue = -1;
                    var rubyMode = 0;

                    // beginRuby is never changed from 0, so beginBaseText and beginRubyText are
                    // only ever -1 (off) or 0 (on).
                    var beginRuby = 0.0f;
                    var beginBaseText = -1.0f;
                    var beginRubyText = -1.0f;

                    var progress = 0;
                    var directValue = 0;

                    string head;

                    // One line, one box and one word are always open. A word is added to its box
                    // per character outside ruby, at {\r0}, at \N and at the end. A box is added
                    // at a direction tag, at \N and at the end. A line is added only at \N and at
                    // the end.
                    var line = new Line();
                    var box = new DirectionBox();
                    box.IsHorizontal = directValue > 0;
                    var word = new Word();

                    Charactor dashCharactor;
                    Charactor commaCharactor;
                    Charactor backSlashCharactor;

                    while (progress < value.Length)
                    {
                        // head is the unread rest of the text. Every branch advances progress by
                        // what it consumed, so the loop always ends.
                        head = value.Substring(progress);

                        newlineMatch = newline.Match(head);
                        dashMatch = dash.Match(head);
                        commaMatch = comma.Match(head);
                        backSlashMatch = backSlash.Match(head);

                        italicMatch = italic.Match(head);
                        colorMatch = color.Match(head);
                        controlRubyMatch = controlRuby.Match(head);
                        directMatch = direct.Match(head);

                        // The newline closes the word with an empty Charactor, then closes the box
                        // and the line. The new box keeps the current direction. Outside ruby the
                        // word is empty here, so the empty Charactor becomes a word of its own.
                        if (newlineMatch.Success)
                        {
                            var endChar = new Charactor(string.Empty, isItalic > 0, false, Color.FromArgb(colorValue));
                            word.Text.Add(endChar);
                            box.Words.Add(word);
                            line.Boxes.Add(box);
                            lines.Add(line);
                            line = new Line();
                            box = new DirectionBox();
                            box.IsHorizontal = directValue > 0;
                            word = new Word();
                            progress += newlineMatch.Length;
                        }
                        else if (dashMatch.Success)
                        {
                            // The Charactor keeps the escape as written, two characters long, with
                            // the current italic and color.
                            dashCharactor = new Charactor(@"\D", isItalic > 0, false, Color.FromArgb(colorValue));
                            // Ruby state: beginBaseText >= 0 means a base-text run is open ({\r1}),
                            // and both >= 0 means ruby text is being read ({\r2}). In ruby text,
                            // characters go to Ruby; in base text they gather in one word; outside
                            // ruby, each character becomes its own word.
                            if ((beginBaseText >= 0.0f) && (beginRubyText >= 0.0f))
                            {
                                word.Ruby.Add(dashCharactor);
                            }
                            else if (beginBaseText >= 0.0f)
                            {
                                word.Text.Add(dashCharactor);
                            }
                            else
                            {
                                word.Text.Add(dashCharactor);
                                box.Words.Add(word);
                                word = new Word();
                            }
                            progress += dashMatch.Length;
                        }
                        else if (commaMatch.Success)
                        {
                            // Same placement rules as the \D branch.
                            commaCharactor = new Charactor(@"\,", isItalic > 0, false, Color.FromArgb(colorValue));
                            if ((beginBaseText >= 0.0f) && (beginRubyText >= 0.0f))
                            {
                                word.Ruby.Add(commaCharactor);
                            }
                            else if (beginBaseText >= 0.0f)
                            {
                                word.Text.Add(commaCharactor);
                            }
                            else
                            {
                                word.Text.Add(commaCharactor);
                                box.Words.Add(word);
                                word = new Word();
                            }
                            progress += commaMatch.Length;
                        }
                        else if (backSlashMatch.Success)
                        {
                            backSlashCharactor = new Charactor(@"\\", isItalic > 0, false, Color.FromArgb(colorValue));
                            if ((beginBaseText >= 0.0f) && (beginRubyText >= 0.0f))
                            {
                                word.Ruby.Add(backSlashCharactor);
                            }
                            else if (beginBaseText >= 0.0f)
                            {
                                word.Text.Add(backSlashCharactor);
                            }
                            else
                            {
                                word.Text.Add(backSlashCharactor);
                                box.Words.Add(word);
                                word = new Word();
                            }
                            progress += backSlashMatch.Length;
                        }
                        else if (italicMatch.Success)   // 斜体指定
                        {
                            // The pattern allows only 0 or 1; any value above 0 turns italic on
                            // for every Charactor that follows.
                            isItalic = int.Parse(italicMatch.Groups[1].Value);
                            progress += italicMatch.Length;
                        }
                        else if (colorMatch.Success)
                        {
                            // A decimal value parses directly. A 0x value fails TryParse and is
                            // parsed as hex after its first two characters, so {\c0x10} gives 16
                            // and {\c255} gives 255. The int is used as packed ARGB, so its top
                            // byte is alpha. If this parse throws, the exception is caught and
                            // lines keeps only the lines finished before it.
                            if (!int.TryParse(colorMatch.Groups[1].Value, out colorValue))
                            {
                                colorValue = int.Parse(
                                    colorMatch.Groups[1].Value.Substring(2),
                                    NumberStyles.HexNumber);
                            }
                            progress += colorMatch.Length;
                        }
                        else if (controlRubyMatch.Success)   // ルビモード指定
                        {
                            // {\r1} opens base text, {\r2} switches to ruby text, and {\r0} closes
                            // the word. A {\r2} with no {\r1} before it leaves beginBaseText at
                            // -1, so following characters still become single words. {\r0} outside
                            // ruby adds an empty word.
                            rubyMode = int.Parse(controlRubyMatch.Groups[1].Value);
                            switch (rubyMode)
                            {
                                case 0:
                                    // ルビ終了
                                    box.Words.Add(word);
                                    word = new Word();
                                    beginBaseText = -1.0f;
                                    beginRubyText = -1.0f;
                                    break;

                                case 1:
                                    // 親文字開始
                                    beginBaseText = beginRuby;
                                    break;

                                case 2:
                                    // ルビ文字開始
                                    beginRubyText = beginRuby;
                                    break;
                            }
                            progress += controlRubyMatch.Length;
                        }
                        else if (directMatch.Success)   // 横書き指定
                        {
                            // A direction tag closes the current box, even an empty one, and opens
                            // a new box with IsHorizontal taken from the tag. The open word is not
                            // closed, so base text in progress carries into the new box.
                            line.Boxes.Add(box);
                            box = new DirectionBox();
                            directValue = int.Parse(directMatch.Groups[1].Value);
                            box.IsHorizontal = directValue > 0;
                            progress += directMatch.Length;
                        }
                        else
                        {
                            // GetNextTextElement takes a whole text element, so a surrogate pair
                            // or a letter with combining marks becomes one Charactor.
                            var single = StringInfo.GetNextTextElement(head);
                            var charactor = new Charactor(single, isItalic > 0, false, Color.FromArgb(colorValue));
                            if ((beginBaseText >= 0.0f) && (beginRubyText >= 0.0f))
                            {
                                word.Ruby.Add(charactor);
                            }
                            else if (beginBaseText >= 0.0f)
                            {
                                word.Text.Add(charactor);
                            }
                            else
                            {
                                word.Text.Add(charactor);
                                box.Words.Add(word);
                                word = new Word();
                            }
                            progress += single.Length;
                        }
                    }
                    // The end of text closes the open word, box and line as \N does. Empty text
                    // therefore still yields one line with one box holding one word with an empty
                    // Charactor.
                    var charactorToFinish = new Charactor(string.Empty, isItalic > 0, false, Color.FromArgb(colorValue));
                    word.Text.Add(charactorToFinish);
                    box.Words.Add(word);
                    line.Boxes.Add(box);
                    lines.Add(line);
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>アライメント</summary>
        [XmlIgnore]
        public EnumAlignment AlignmentEnum
        {
            get
            {
                try
                {
                    return alignment;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return EnumAlignment.BOTTOM_CENTER;
                }
            }

            set
            {
                try
                {
                    alignment = value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>XML保存用のアライメント</summary>
        public string Alignment
        {
            get
            {
                try
                {
                    // An enum value with no case here is written as "bottom", the same as
                    // BOTTOM_CENTER.
                    switch (alignment)
                    {
                        case EnumAlignment.BOTTOM_LEFT:
                            return ALIGNMENT_BOTTOM_LEFT;

                        default:
                        case EnumAlignment.BOTTOM_CENTER:
                            return ALIGNMENT_BOTTOM;

                        case EnumAlignment.BOTTOM_RIGHT:
                            return ALIGNMENT_BOTTOM_RIGHT;

                        case EnumAlignment.RIGHT_TOP:
                            return ALIGNMENT_RIGHT;

                        case EnumAlignment.LEFT_TOP:
                            return ALIGNMENT_LEFT;
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return ALIGNMENT_BOTTOM;
                }
            }

            set
            {
                try
                {
                    // An unrecognised string leaves alignment unchanged, which is BOTTOM_CENTER
                    // for a new SubEvent.
                    switch (value)
                    {
                        case ALIGNMENT_BOTTOM_LEFT:
                            alignment = EnumAlignment.BOTTOM_LEFT;
                            break;

                        case ALIGNMENT_BOTTOM:
                            alignment = EnumAlignment.BOTTOM_CENTER;
                            break;

                        case ALIGNMENT_BOTTOM_RIGHT:
                            alignment = EnumAlignment.BOTTOM_RIGHT;
                            break;

                        case ALIGNMENT_RIGHT:
                            alignment = EnumAlignment.RIGHT_TOP;
                            break;

                        case ALIGNMENT_LEFT:
                            alignment = EnumAlignment.LEFT_TOP;
                            break;
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>縦書きならtrue、横書きならfalse。</summary>
        [XmlIgnore]
        public bool IsVertical
        {
            get
            {
                try
                {
                    // Direction comes from alignment alone. CalcurateRectangle and Draw each read
                    // it once per call.
                    return alignment.IsVertical();
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>配置。</summary>
        [XmlIgnore]
        public EnumArrangement ArrangementEnum
        {
            get
            {
                try
                {
                    return arrangement;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return EnumArrangement.HEAD;
                }
            }
            set
            {
                try
                {
                    arrangement = value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>XML保存用の配置。</summary>
        public string Arrangement
        {
            get
            {
                try
                {
                    // Enum values with no case are written as "head".
                    switch (arrangement)
                    {
                        case EnumArrangement.HEAD:
                            return ARRANGEMENT_HEAD;

                        case EnumArrangement.CENTER:
                            return ARRANGEMENT_CENTER;

                        case EnumArrangement.FOOT:
                            return ARRANGEMENT_FOOT;

                        default:
                            return ARRANGEMENT_HEAD;
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return ARRANGEMENT_HEAD;
                }
            }

            set
            {
                try
                {
                    // An unrecognised string leaves arrangement unchanged.
                    switch (value)
                    {
                        case ARRANGEMENT_HEAD:
                            arrangement = EnumArrangement.HEAD;
                            break;

                        case ARRANGEMENT_CENTER:
                            arrangement = EnumArrangement.CENTER;
                            break;

                        case ARRANGEMENT_FOOT:
                            arrangement = EnumArrangement.FOOT;
                            break;
                    }
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>画像サイズを計算します。</summary>
        /// <param name="screen">字幕を表示する画面。</param>
        /// <param name="signScreen">手話を表示する画面。</param>
        /// <param name="captionPanel">キャプションパネル。</param>
        /// <param name="graphics">System.Drawing.Graphics。</param>
        /// <param name="font">字幕に使用する System.Drawing.Font。</param>
        /// <param name="isDirect">直接描画か否か。</param>
        /// <returns>描画すべき矩形。</returns>
        public RectangleF CalcurateRectangle(Control screen, Control signScreen, Control captionPanel, Graphics graphics, Font font, bool isDirect)
        {
            try
            {
                // Ruby is measured at half the text font size.
                var rubyFont = new Font(font.FontFamily, font.Size * 0.5f);
                var size = (SizeF)Size.Empty;
                var point = (PointF)Point.Empty;
                // The 7% margins are used only when isDirect is false. A 1000x500 screen gives
                // hMargin 70 and vMargin 35.
                var hMargin = screen.Width * 0.07f;
                var vMargin = screen.Height * 0.07f;
                var vertical = IsVertical;

                // Vertical lines sit side by side, so widths add up and height is the tallest
                // line. Horizontal lines stack, so heights add up and width is the widest line.
                foreach (var line in lines)
                {
                    var lineSize = line.GetSize(graphics, font, rubyFont, vertical);
                    if (vertical)
                    {
                        size.Height = Math.Max(size.Height, lineSize.Height);
                        size.Width += lineSize.Width;
                    }
                    else
                    {
                        size.Width = Math.Max(size.Width, lineSize.Width);
                        size.Height += lineSize.Height;
                    }
                }

                // With isDirect, the block sits outside the screen, SUB_OFFSET away. Bottom
                // placements go below the screen, or below the taller of screen and signScreen
                // when signScreen is visible. RIGHT_TOP and LEFT_TOP go beside the screen. Without
                // isDirect, the block sits inside the screen within the margins.
                switch (alignment)
                {
                    case EnumAlignment.BOTTOM_LEFT:
                        if (isDirect)
                        {
                            if (signScreen.Visible)
                            {
                                point = new PointF(captionPanel.Left + SUB_OFFSET, Math.Max(screen.Height, signScreen.Height) + SUB_OFFSET);
                            }
                            else
                            {
                                point = new PointF(captionPanel.Left + SUB_OFFSET, screen.Height + SUB_OFFSET);
                            }
                        }
                        else
                        {
                            point = new PointF(hMargin, screen.Height - (vMargin + size.Height));
                        }
                        break;

                    // Alignment values with no case of their own fall back to bottom center.
                    default:
                    case EnumAlignment.BOTTOM_CENTER:
                        if (isDirect)
                        {
                            if (signScreen.Visible)
                            {
                                point = new PointF((captionPanel.Width - size.Width) / 2, Math.Max(screen.Height, signScreen.Height) + SUB_OFFSET);
                            }
                            else
                            {
                                point = new PointF((captionPanel.Width - size.Width) / 2, screen.Height + SUB_OFFSET);
                            }
                        }
                        else
                        {
                            // Example: a 1000x500 screen and a 300x60 block give ((1000 - 300) /
                            // 2, 500 - (35 + 60)) = (350, 405).
                            point = new PointF((screen.Width - size.Width) / 2, screen.Height - (vMargin + size.Height));
                        }
                        break;

                    case EnumAlignment.BOTTOM_RIGHT:
                        if (isDirect)
                        {
                            if (signScreen.Visible)
                            {
                                point = new PointF(captionPanel.Right - (size.Width + SUB_OFFSET), Math.Max(screen.Height, signScreen.Height) + SUB_OFFSET);
                            }
                            else
                            {
                                point = new PointF(captionPanel.Right - (size.Width + SUB_OFFSET), screen.Height + SUB_OFFSET);
                            }
                        }
                        else
                        {
                            point = new PointF(screen.Width - (size.Width + hMargin), screen.Height - (vMargin + size.Height));
                        }
                        break;

                    case EnumAlignment.RIGHT_TOP:
                        if (isDirect)
                        {
                            point = new PointF(screen.Right + SUB_OFFSET, SUB_OFFSET);
                        }
                        else
                        {
                            point = new PointF(screen.Width - (hMargin + size.Width), vMargin);
                        }
                        break;

                    case EnumAlignment.LEFT_TOP:
                        if (isDirect)
                        {
                            point = new PointF(screen.Left - (SUB_OFFSET + size.Width), SUB_OFFSET);
                        }
                        else
                        {
                            point = new PointF(hMargin, vMargin);
                        }
                        break;
                }

                // rubyFont is only needed for measuring, so it is disposed before the rectangle is
                // returned.
                rubyFont.Dispose();
                return new RectangleF(point, size);
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return RectangleF.Empty;
            }
        }

        /// <summary>字幕を描画します。</summary>
        /// <param name="screen">字幕を表示する画面。</param>
        /// <param name="signScreen">手話を表示する画面。</param>
        /// <param name="control">呼び出し元コントロール。</param>
        /// <param name="graphics">System.Drawing.Graphics。</param>
        /// <param name="font">字幕に使用する System.Drawing.Font。</param>
        /// <param name="isDirect">直接描画か否か。</param>
        /// <param name="useNarrowRuby">縮小ルビを使用するかどうか。</param>
        public void Draw(Control screen, Control signScreen, Control control, Graphics graphics, Font font, bool isDirect, bool useNarrowRuby)
        {
            try
            {
                var rubyFont = new Font(font.FontFamily, font.Size * 0.5f, font.Unit);
                // control fills the captionPanel role in CalcurateRectangle.
                var clientRect = CalcurateRectangle(screen, signScreen, control, graphics, font, isDirect);
                var vertical = IsVertical;
                PointF location;

                // Vertical text starts at the top right corner and moves left line by line.
                // Horizontal text starts at the top left corner and moves down.
                if (vertical)
                {
                    location = new PointF(clientRect.Right, clientRect.Top);
                }
                else
                {
                    location = clientRect.Location;
                }

                for (var i = 0; i < lines.Count; i++)
                {
                    var lineSize = lines[i].GetSize(graphics, font, rubyFont, vertical);
                    if (vertical)
                    {
                        // Arrangement shifts each line within the block along its writing
                        // direction: CENTER by half the spare length, FOOT by all of it, HEAD not
                        // at all. With block height 200 and line height 120, CENTER moves Y by 40.
                        switch (arrangement)
                        {
                            case EnumArrangement.HEAD:
                                break;

                            case EnumArrangement.CENTER:
                                location.Y += (clientRect.Height - lineSize.Height) / 2;
                                break;

                            case EnumArrangement.FOOT:
                                location.Y += (clientRect.Height - lineSize.Height);
                                break;
                        }
                    }
                    else
                    {
                        switch (arrangement)
                        {
                            case EnumArrangement.CENTER:
                                location.X += (clientRect.Width - lineSize.Width) / 2;
                                break;

                            case EnumArrangement.FOOT:
                                location.X += (clientRect.Width - lineSize.Width);
                                break;

                            case EnumArrangement.HEAD:
                                break;
                        }
                    }

                    // Only the first line (i = 0) is drawn as the top line, which changes the ruby
                    // offsets in Line.Draw.
                    lines[i].Draw(graphics, font, rubyFont, location, vertical, i <= 0, useNarrowRuby);

                    // The coordinate that arrangement shifted is reset to the block edge, so each
                    // line's shift starts afresh.
                    if (vertical)
                    {
                        location.X -= lineSize.Width;
                        location.Y = clientRect.Top;
                    }
                    else
                    {
                        location.X = clientRect.Left;
                        location.Y += lineSize.Height;
                    }
                }

                rubyFont.Dispose();
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
