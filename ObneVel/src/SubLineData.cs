/*
 * Holds one subtitle line on top of SubEvent, adding an id, a raw original text, a note and a lock
 * flag. Length helpers walk the inherited Lines down to each Charactor, summing widths from a
 * caller-supplied dictionary, and compare them with an allowed length derived from the start/end
 * duration. Setting OriginalText parses its markup into WrapLines that DrawOriginalText later
 * paints. StrippedText, StrippedComment and FindText turn markup back into plain text, and
 * ReplaceText rewrites the marked-up Text while keeping formatting tags. Most members catch
 * exceptions, report them through ErrMsg.Show and return a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using System.Reflection;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// start, end, title, text, lines, alignment and arrangement are inherited members used
    /// directly here; the interface members at the end of the class forward Title, StartTime and
    /// EndTime to the base class explicitly.
    /// </summary>
    [Serializable]
    public class SubLineData : SubEvent, ILineDataStartEnd, ILineData
    {
        #region メンバ変数
        /// <summary>
        /// ID
        /// </summary>
        protected string id;
        /// <summary>
        /// 素字幕文字列
        /// </summary>
        protected string originalText;
        /// <summary>
        /// メモ
        /// </summary>
        protected string comment;
        /// <summary>
        /// 折り返しした素字幕文字列
        /// </summary>
        protected List<WrapLine> originalTextLines;
        /// <summary>
        /// ロック？
        /// </summary>
        protected bool isLocked;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubLineData()
        {
            try
            {
                // The list must exist before OriginalText is ever set, because the setter clears
                // and refills it rather than creating it.
                this.originalTextLines = new List<WrapLine>();
                // Default id; FromRawText overwrites it with the caller's id, while Clone leaves
                // it at this value.
                this.id = "1";
                this.originalText = string.Empty;
                this.comment = string.Empty;
                this.isLocked = false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get
            {
                try
                {
                    return this.id;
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
                    this.id = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// 始点終点が有効かどうか
        /// </summary>
        [XmlIgnore()]
        public bool HasStartEnd
        {
            get
            {
                try
                {
                    // Only checks that both ends are set; an end earlier than the start still
                    // counts here, unlike DurationTime, which also requires start <= end.
                    if (!this.start.IsEmpty() && !this.end.IsEmpty())
                    {
                        return true;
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
        /// 長さ
        /// </summary>
        [XmlIgnore()]
        public TimeSpan DurationTime
        {
            get
            {
                try
                {
                    // A missing end or a reversed pair yields TimeSpan.Empty (the SeldaVex type
                    // aliased above), not zero; GetLengthPerSec relies on this to return NaN
                    // instead of dividing.
                    if (!this.start.IsEmpty() && !this.end.IsEmpty() && this.start <= this.end)
                    {
                        return this.end - this.start;
                    }

                    return TimeSpan.Empty;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return TimeSpan.Empty;
                }
            }
        }
        /// <summary>
        /// MaxLength
        /// </summary>
        /// <param name="maxLengthPerSec">許容文字数</param>
        /// <param name="start">字幕始点</param>
        /// <param name="end">字幕終点</param>
        /// <param name="timeCode">TimeCode</param>
        /// <param name="frameUnit">FrameUnit</param>
        /// <returns>MaxLength</returns>
        public static double GetMaxLength(PlayTime start, PlayTime end, double maxLengthPerSec, TimeCode timeCode, FrameUnit frameUnit)
        {
            try
            {
                // The duration is formatted as text for the given time code and frame unit and
                // then read back: group 1 is an optional minus sign, group 2 the whole part and
                // group 3 the part after '.' or ':'.
                string duration = TimeSpan.GetDurationText(start, end, timeCode, frameUnit);
                Regex reg = new Regex(@"(-?)(\d+)[.:](\d+)");
                Match match = reg.Match(duration);
                if (match.Success)
                {
                    double fpsLength;
                    // The divisor turns group 3 into a fraction of the whole part: both 29.97
                    // modes count 30 per unit, 23.976 and 24 count 24, 25 counts 25, deci-seconds
                    // 10, and any other time code 1000. For example, "12.3" under DeciSeconds is
                    // 12 + 3/10 = 12.3.
                    switch (timeCode)
                    {
                        case TimeCode.NonDropFrames29_97:
                            fpsLength = 30.0;
                            break;
                        case TimeCode.DropFrames29_97:
                            fpsLength = 30.0;
                            break;
                        case TimeCode.NonDropFrames23_976:
                            fpsLength = 24.0;
                            break;
                        case TimeCode.NonDropFrames24_0:
                            fpsLength = 24.0;
                            break;
                        case TimeCode.NonDropFrames25_0:
                            fpsLength = 25.0;
                            break;
                        case TimeCode.DeciSeconds:
                            fpsLength = 10.0;
                            break;
                        default:
                            fpsLength = 1000.0;
                            break;
                    }

                    // Only a non-negative duration gives a number; a leading minus makes the
                    // result NaN.
                    if (match.Groups[1].Length <= 0)
                    {
                        // For example, "3.15" under NonDropFrames25_0 is 3 + 15/25 = 3.6 s. With 4 characters
                        // per second allowed, that gives 14.4.
                        return (int.Parse(match.Groups[2].Value) + (int.Parse(match.Groups[3].Value) / fpsLength)) * maxLengthPerSec;
                    }
                    else
                    {
                        return double.NaN;
                    }
                }
                else
                {
                    // Text that the pattern cannot read also yields NaN, which GetMaxLengthStr
                    // turns into an empty string.
                    return double.NaN;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // Unlike the NaN cases, an exception returns 0, which GetMaxLengthStr formats as a
                // number rather than an empty string.
                return 0d;
            }
        }
        /// <summary>
        /// MaxLengthStr
        /// </summary>
        /// <param name="maxLengthPerSec">許容文字数</param>
        /// <param name="timeCode">TimeCode</param>
        /// <param name="frameUnit">FrameUnit</param>
        /// <returns>MaxLengthStr</returns>
        public string GetMaxLengthStr(double maxLengthPerSec, TimeCode timeCode, FrameUnit frameUnit)
        {
            try
            {
                // Delegates to the static overload, supplying this line's own start and end.
                return GetMaxLengthStr(this.start, this.end, maxLengthPerSec, timeCode, frameUnit);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }
        /// <summary>
        /// MaxLengthStr
        /// </summary>
        /// <param name="start">字幕始点</param>
        /// <param name="end">字幕終点</param>
        /// <param name="maxLengthPerSec">許容文字数</param>
        /// <param name="timeCode">TimeCode</param>
        /// <param name="frameUnit">FrameUnit</param>
        /// <returns>MaxLengthStr</returns>
        public static string GetMaxLengthStr(PlayTime start, PlayTime end, double maxLengthPerSec, TimeCode timeCode, FrameUnit frameUnit)
        {
            try
            {
                double maxLength = GetMaxLength(start, end, maxLengthPerSec, timeCode, frameUnit);
                // NaN becomes an empty string; otherwise "N1" gives one decimal with the current
                // culture's group separator, so 14.4 stays "14.4" and 1234.56 becomes "1,234.6" in
                // an English culture.
                if (double.IsNaN(maxLength))
                {
                    return string.Empty;
                }
                else
                {
                    return maxLength.ToString("N1");
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }
        /// <summary>
        /// GetLengthALine
        /// </summary>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>GetLengthALine</returns>
        public List<float> GetLengthALine(Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // One entry per Line in Lines, in order. Each entry is the sum of
                // Charactor.GetLength over every character of every word in every box of that
                // line. No lines give an empty list.
                List<float> ret = new List<float>();
                foreach (Line l in this.Lines)
                {
                    float length = 0f;
                    foreach (DirectionBox b in l.Boxes)
                    {
                        foreach (Word w in b.Words)
                        {
                            foreach (Charactor c in w.Text)
                            {
                                length += c.GetLength(lengthDictionary);
                            }
                        }
                    }
                    ret.Add(length);
                }

                return ret;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// GetLengthALineStr
        /// </summary>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>GetLengthALine文字列</returns>
        public string GetLengthALineStr(Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // Entries are joined by '/', so line widths 3 and 4.5 give "3/4.5". A null list
                // from a failed GetLengthALine makes string.Join throw, which lands in the catch
                // and returns an empty string.
                return string.Join("/", this.GetLengthALine(lengthDictionary));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }
        /// <summary>
        /// GetLength
        /// </summary>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>GetLength</returns>
        public float GetLength(Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // Same walk as GetLengthALine but with one running total over all lines, so it
                // equals the sum of that list's entries.
                float length = 0f;
                foreach (Line l in this.Lines)
                {
                    foreach (DirectionBox b in l.Boxes)
                    {
                        foreach (Word w in b.Words)
                        {
                            foreach (Charactor c in w.Text)
                            {
                                length += c.GetLength(lengthDictionary);
                            }
                        }
                    }
                }

                return length;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return 0f;
            }
        }
        /// <summary>
        /// GetLengthPerSec
        /// </summary>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>GetLengthPerSec</returns>
        public double GetLengthPerSec(Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // An empty or non-positive duration returns NaN, so no division by zero happens
                // and lines without both times are not judged.
                if (this.DurationTime.IsEmpty() || this.DurationTime <= TimeSpan.Zero)
                {
                    return double.NaN;
                }

                // Total width divided by the duration's Value; for example, a width of 12 over a
                // Value of 3 gives 4.
                return this.GetLength(lengthDictionary) / this.DurationTime.Value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return double.NaN;
            }
        }
        /// <summary>
        /// GetLengthPerSec
        /// </summary>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>GetLengthPerSec文字列</returns>
        public string GetLengthPerSecStr(Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // NaN maps to an empty string; otherwise the rate is formatted with one decimal,
                // as in GetMaxLengthStr.
                if (double.IsNaN(this.GetLengthPerSec(lengthDictionary)))
                {
                    return string.Empty;
                }

                return this.GetLengthPerSec(lengthDictionary).ToString("N1");
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }
        /// <summary>
        /// 装飾除去文
        /// </summary>
        [XmlIgnore()]
        public string StrippedText
        {
            get
            {
                try
                {
                    // Builds the displayed text without markup. Lines are joined by
                    // Environment.NewLine, and the first flag keeps a separator from being placed
                    // before the first line.
                    string strippedText = string.Empty;
                    bool first = true;

                    foreach (Line l in this.lines)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            strippedText += Environment.NewLine;
                        }

                        foreach (DirectionBox b in l.Boxes)
                        {
                            foreach (Word w in b.Words)
                            {
                                foreach (Charactor c in w.Text)
                                {
                                    // Escapes stored as single Charactors are turned back into
                                    // what they stand for: the dash escape becomes the configured
                                    // dash text, and the comma and backslash escapes become plain
                                    // characters. For example, the characters "a", "\,", "b" read
                                    // as "a,b".
                                    if (c.Char == @"\D")
                                    {
                                        // ダッシュ置換で変換
                                        strippedText += EditorConfig.Current.SubstituteForDashIntoText;
                                    }
                                    else if (c.Char == @"\,")
                                    {
                                        strippedText += @",";
                                    }
                                    else if (c.Char == @"\\")
                                    {
                                        strippedText += @"\";
                                    }
                                    else
                                    {
                                        strippedText += c.Char;
                                    }
                                }
                            }
                        }
                    }

                    return strippedText;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// 素文章
        /// </summary>
        public string OriginalText
        {
            get
            {
                try
                {
                    return this.originalText;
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
                    // A null value is ignored: both the stored text and its wrap lines keep their
                    // previous contents.
                    if (value != null)
                    {
                        this.originalText = value;
                        // The wrap lines are rebuilt from scratch on each set, so they always
                        // follow the latest accepted text.
                        this.originalTextLines.Clear();
                        // Every pattern is anchored with ^ because it is matched against the rest
                        // of the string from position i. The first branch that matches decides how
                        // much of the input is consumed.
                        Regex regN = new Regex(@"^\\N", RegexOptions.None);
                        Regex regD = new Regex(@"^\\D", RegexOptions.None);
                        Regex regComma = new Regex(@"^\\,", RegexOptions.None);
                        Regex regBackSlash = new Regex(@"^\\\\", RegexOptions.None);
                        Regex regItalic = new Regex(@"^\{\\i(0|1)\}", RegexOptions.None);
                        Regex regColor = new Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}", RegexOptions.None);
                        Regex regRubi = new Regex(@"^\{\\r(0|1|2)\}", RegexOptions.None);

                        // フォント属性
                        int italic = 0;
                        // -1 passed to Color.FromArgb is 0xFFFFFFFF, opaque white, which is used
                        // until a colour tag appears.
                        int currentColor = -1;
                        // ルビ関係
                        int currentRuby = 0;
                        // rubyPos is never changed below, so rubyStartPos and rubyEndPos act only
                        // as markers: -1 means the tag has not been seen, 0 means it has. A set
                        // start marks base text of a ruby group; both set marks its reading.
                        float rubyPos = 0f;
                        float rubyStartPos = -1f;
                        float rubyEndPos = -1f;
                        int i = 0;
                        // wl is the line being filled and ww the word being filled. Outside a ruby
                        // group every character becomes its own word; inside one, the base
                        // characters and the reading collect in a single word until {\r0}.
                        WrapLine wl = new WrapLine();
                        WrapWord ww = new WrapWord();
                        // For example, "{\r1}ab{\r2}cd{\r0}e" gives one line with three words:
                        // base text ab with reading cd, then e, then the empty closing word added
                        // after the loop.
                        while (i < value.Length)
                        {
                            string s = value.Substring(i);
                            Match mN, mD, mComma, mBackSlash, mItalic, mColor, mRubi;
                            mN = regN.Match(s);
                            mD = regD.Match(s);
                            mComma = regComma.Match(s);
                            mBackSlash = regBackSlash.Match(s);
                            mItalic = regItalic.Match(s);
                            mColor = regColor.Match(s);
                            mRubi = regRubi.Match(s);

                            // \N ends the line: an empty Charactor carrying the current italic and
                            // colour closes the open word, the line is stored, and fresh line and
                            // word objects start.
                            if (mN.Success)
                            {
                                Charactor c = new Charactor(string.Empty, italic > 0, false, Color.FromArgb(currentColor));
                                ww.Text.Add(c);
                                wl.Words.Add(ww);
                                this.originalTextLines.Add(wl);
                                wl = new WrapLine();
                                ww = new WrapWord();
                                i += mN.Length;
                            }
                            else if (mD.Success)
                            {
                                // The dash, comma and backslash escapes are kept as two-character
                                // Charactors and are placed like ordinary characters: into the
                                // reading, into the base text, or as a word of their own.
                                Charactor c = new Charactor(@"\D", italic > 0, false, Color.FromArgb(currentColor));
                                if (rubyStartPos >= 0f && rubyEndPos >= 0f)
                                {
                                    ww.Ruby.Add(c);
                                }
                                else if (rubyStartPos >= 0f)
                                {
                                    ww.Text.Add(c);
                                }
                                else
                                {
                                    ww.Text.Add(c);
                                    wl.Words.Add(ww);
                                    ww = new WrapWord();
                                }

                                i += mD.Length;
                            }
                            else if (mComma.Success)
                            {
                                Charactor c = new Charactor(@"\,", italic > 0, false, Color.FromArgb(currentColor));
                                if (rubyStartPos >= 0f && rubyEndPos >= 0f)
                                {
                                    ww.Ruby.Add(c);
                                }
                                else if (rubyStartPos >= 0f)
                                {
                                    ww.Text.Add(c);
                                }
                                else
                                {
                                    ww.Text.Add(c);
                                    wl.Words.Add(ww);
                                    ww = new WrapWord();
                                }

                                i += mComma.Length;
                            }
                            else if (mBackSlash.Success)
                            {
                                Charactor c = new Charactor(@"\\", italic > 0, false, Color.FromArgb(currentColor));
                                if (rubyStartPos >= 0f && rubyEndPos >= 0f)
                                {
                                    ww.Ruby.Add(c);
                                }
                                else if (rubyStartPos >= 0f)
                                {
                                    ww.Text.Add(c);
                                }
                                else
                                {
                                    ww.Text.Add(c);
                                    wl.Words.Add(ww);
                                    ww = new WrapWord();
                                }
                                i += mBackSlash.Length;
                            }
                            else if (mItalic.Success)
                            {
                                // {\i0} or {\i1} switches the italic flag used for the following
                                // characters.
                                italic = int.Parse(mItalic.Groups[1].Value);
                                i += mItalic.Length;
                            }
                            else if (mColor.Success)
                            {
                                // A decimal value, possibly negative, parses directly; otherwise
                                // the value is read as hex after its 0x prefix, so {\c0xFF0000}
                                // gives 16711680.
                                if (!int.TryParse(mColor.Groups[1].Value, out currentColor))
                                {
                                    currentColor = int.Parse((mColor.Groups[1].Value).Substring(2), System.Globalization.NumberStyles.HexNumber);
                                }

                                i += mColor.Length;
                            }
                            else if (mRubi.Success)
                            {
                                // {\r1} opens the base text and {\r2} switches to the reading;
                                // {\r0} adds the open word to the line and clears both markers.
                                currentRuby = int.Parse(mRubi.Groups[1].Value);
                                switch (currentRuby)
                                {
                                    case 1:
                                        rubyStartPos = rubyPos;
                                        break;
                                    case 2:
                                        rubyEndPos = rubyPos;
                                        break;
                                    default:
                                        wl.Words.Add(ww);
                                        ww = new WrapWord();
                                        rubyStartPos = -1f;
                                        rubyEndPos = -1f;
                                        break;
                                }

                                i += mRubi.Length;
                            }
                            else
                            {
                                // Takes one whole text element, so a surrogate pair or a base
                                // character with combining marks stays in one Charactor, and i
                                // advances by its full length.
                                string next = StringInfo.GetNextTextElement(s);
                                Charactor c = new Charactor(next, italic > 0, false, Color.FromArgb(currentColor));
                                if (rubyStartPos >= 0f && rubyEndPos >= 0f)
                                {
                                    ww.Ruby.Add(c);
                                }
                                else if (rubyStartPos >= 0f)
                                {
                                    ww.Text.Add(c);
                                }
                                else
                                {
                                    ww.Text.Add(c);
                                    wl.Words.Add(ww);
                                    ww = new WrapWord();
                                }

                                i += next.Length;
                            }
                        }

                        // 最後の文字
                        Charactor c1 = new Charactor(string.Empty, italic > 0, false, Color.FromArgb(currentColor));
                        // This closing word is added even for an empty value, so a completed parse
                        // always leaves at least one line; an empty text gives one line holding
                        // one empty character.
                        ww.Text.Add(c1);
                        wl.Words.Add(ww);
                        this.originalTextLines.Add(wl);
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get
            {
                try
                {
                    return this.comment;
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
                    this.comment = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// 装飾除去メモ
        /// </summary>
        [XmlIgnore()]
        public string StrippedComment
        {
            get
            {
                try
                {
                    // The note reduced to plain text: italic and colour tags are dropped, escapes
                    // are turned into characters, and ruby readings are left out.
                    StringBuilder stripped = new StringBuilder();

                    // 装飾除去メモを生成
                    Regex regN = new Regex(@"^\\N", RegexOptions.None);
                    Regex regD = new Regex(@"^\\D", RegexOptions.None);
                    Regex regComma = new Regex(@"^\\,", RegexOptions.None);
                    Regex regBackSlash = new Regex(@"^\\\\", RegexOptions.None);
                    Regex regItalic = new Regex(@"^\{\\i(0|1)\}", RegexOptions.None);
                    Regex regColor = new Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}", RegexOptions.None);
                    Regex regRubi = new Regex(@"^\{\\r(0|1|2)\}", RegexOptions.None);
                    // rubiFlag is set by {\r2} and cleared by {\r0} or {\r1}, and nothing is
                    // appended while it is set, which drops the reading. For example,
                    // "a{\r1}b{\r2}c{\r0}d" gives "abd".
                    bool rubiFlag = false;

                    int i = 0;
                    // A null note makes Length throw, which the catch turns into an empty string.
                    while (i < this.comment.Length)
                    {
                        string s = this.comment.Substring(i);
                        Match mN, mD, mComma, mBackSlash, mItalic, mColor, mRubi;
                        mN = regN.Match(s);
                        mD = regD.Match(s);
                        mComma = regComma.Match(s);
                        mBackSlash = regBackSlash.Match(s);
                        mItalic = regItalic.Match(s);
                        mColor = regColor.Match(s);
                        mRubi = regRubi.Match(s);

                        // \N becomes Environment.NewLine, and the dash, comma and backslash
                        // escapes become the dash text, a comma and a backslash, matching
                        // StrippedText.
                        if (mN.Success)
                        {
                            if (!rubiFlag)
                            {
                                stripped.Append(Environment.NewLine);
                            }

                            i += mN.Length;
                        }
                        else if (mD.Success)
                        {
                            if (!rubiFlag)
                            {
                                stripped.Append(EditorConfig.Current.SubstituteForDashIntoText);
                            }

                            i += mD.Length;
                        }
                        else if (mComma.Success)
                        {
                            if (!rubiFlag)
                            {
                                stripped.Append(@",");
                            }

                            i += mComma.Length;
                        }
                        else if (mBackSlash.Success)
                        {
                            if (!rubiFlag)
                            {
                                stripped.Append(@"\");
                            }

                            i += mBackSlash.Length;
                        }
                        else if (mItalic.Success)
                        {
                            // 太字は除く
                            i += mItalic.Length;
                        }
                        else if (mColor.Success)
                        {
                            // 色は除く
                            i += mColor.Length;
                        }
                        else if (mRubi.Success)
                        {
                            // Only 2 hides text; 0 and 1 both let the following characters through
                            // again.
                            int currentRuby = int.Parse(mRubi.Groups[1].Value);
                            if (currentRuby == 2)
                            {
                                rubiFlag = true;
                            }
                            else
                            {
                                rubiFlag = false;
                            }

                            i += mRubi.Length;
                        }
                        else
                        {
                            if (!rubiFlag)
                            {
                                // Plain text is copied one char at a time, so i advances by one; a
                                // surrogate pair is copied as its two halves in order.
                                stripped.Append(this.comment[i]);
                            }

                            i++;
                        }
                    }

                    return stripped.ToString();
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// ロック状態
        /// </summary>
        public bool IsLocked
        {
            get
            {
                try
                {
                    return this.isLocked;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    this.isLocked = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        #endregion

        #region 静的メソッド
        /// <summary>
        /// 素テキストからSubLineDataを生成
        /// </summary>
        /// <param name="value">素テキスト</param>
        /// <param name="id">id</param>
        /// <returns>生成したSubLineData</returns>
        public static SubLineData FromRawText(string value, string id)
        {
            try
            {
                // Builds an untimed line: title 0, both times empty (so HasStartEnd is false and
                // DurationTime is empty), bottom-centre alignment, and the raw value assigned
                // through the inherited Text property. OriginalText stays empty.
                SubLineData ret = new SubLineData();
                ret.id = id;
                ret.title = 0;
                ret.start = PlayTime.Empty;
                ret.end = PlayTime.Empty;
                ret.alignment = EnumAlignment.BOTTOM_CENTER;
                ret.Text = value;
                ret.comment = string.Empty;

                return ret;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        /// <summary>
        /// LengthPerSecのエラー判定
        /// </summary>
        /// <param name="maxLengthPerSec">許容</param>
        /// <param name="lengthDictionary">文字長さDictionary</param>
        /// <returns>エラーならtrue</returns>
        public bool HasLengthPerSecError(double maxLengthPerSec, Dictionary<string, float> lengthDictionary)
        {
            try
            {
                // NaN means there is no usable duration, which is not treated as an error. Only a
                // rate strictly above the limit is an error, so with a limit of 4 a rate of 4.0
                // passes and 4.1 fails.
                double lengthPerSec = this.GetLengthPerSec(lengthDictionary);
                if (double.IsNaN(lengthPerSec))
                {
                    return false;
                }

                if (lengthPerSec > maxLengthPerSec)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// テキスト検索
        /// </summary>
        /// <param name="str">検索文字列</param>
        /// <returns>ヒットしたらtrue</returns>
        public bool FindText(string str)
        {
            try
            {
                // Rebuilds the same plain text as StrippedText, except that the dash escape
                // becomes SubstituteForDash, or nothing when that is null, so a search typed with
                // that substitute can match.
                string wholeText = string.Empty;
                bool first = true;

                foreach (Line l in this.lines)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        wholeText += Environment.NewLine;
                    }

                    foreach (DirectionBox b in l.Boxes)
                    {
                        foreach (Word w in b.Words)
                        {
                            foreach (Charactor c in w.Text)
                            {
                                if (c.Char == @"\D")
                                {
                                    // ダッシュ置換で置き換えてる可能性に配慮
                                    wholeText += EditorConfig.Current.SubstituteForDash != null ? EditorConfig.Current.SubstituteForDash : string.Empty;
                                }
                                else if (c.Char == @"\,")
                                {
                                    wholeText += @",";
                                }
                                else if (c.Char == @"\\")
                                {
                                    wholeText += @"\";
                                }
                                else
                                {
                                    wholeText += c.Char;
                                }
                            }
                        }
                    }
                }

                // string.Contains is ordinal and case-sensitive. An empty search string matches
                // any line, and a null one throws, which yields false.
                return wholeText.Contains(str);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// テキスト置換え
        /// </summary>
        /// <param name="str">検索文字列</param>
        /// <param name="replacement">置換え文字列</param>
        /// <param name="replacementRuby">置換えルビ文字列</param>
        /// <param name="fields">検索対象</param>
        /// <returns>ヒットしたらtrue</returns>
        public bool ReplaceText(string str, string replacement, string replacementRuby, FindTextFields fields)
        {
            // 内部関数
            bool HasFlag(FindTextFields flag)
            {
                // True only when every bit of flag is also set in fields.
                return (fields & flag) == flag;
            }

            try
            {
                bool hit = false;

                // 本文
                if (HasFlag(FindTextFields.MainText))
                {
                    // The marked-up Text is rewritten only when the plain text contains the search
                    // string; otherwise the main text is left untouched.
                    if (this.FindText(str))
                    {
                        // The dash substitute in the search and replacement strings is turned into
                        // the dash escape, so both work on the marked-up text. For example, with
                        // substitute "—", "—a" becomes "\Da".
                        // The search and replacement strings are also escaped the same way as the
                        // marked-up text.
                        string escapedString = str.Replace(@"\", @"\\").Replace(",", @"\,").Replace(Environment.NewLine, @"\N");
                        string escapedReplacement = replacement.Replace(@"\", @"\\").Replace(",", @"\,").Replace(Environment.NewLine, @"\N");
                        string fromString = string.IsNullOrEmpty(EditorConfig.Current.SubstituteForDash) ? escapedString : escapedString.Replace(EditorConfig.Current.SubstituteForDash, @"\D");
                        string toString = string.IsNullOrEmpty(EditorConfig.Current.SubstituteForDash) ? escapedReplacement : escapedReplacement.Replace(EditorConfig.Current.SubstituteForDash, @"\D");

                        // 置換
                        string fromText = this.Text;
                        // toText is rebuilt from left to right. Formatting tags are copied only
                        // when they change the current state, and plain runs are checked against
                        // the search string with tags skipped.
                        string toText = string.Empty;
                        // regRubyEnd matches {\r2}, the reading and the following {\r0} as one
                        // lazy block, so a reading is copied whole and never searched or replaced.
                        Regex regItalic = new Regex(@"\{\\i([01])\}");
                        Regex regColor = new Regex(@"\{\\c([0-9]+|0x[0-9A-Fa-f]+)\}");
                        Regex regCombined = new Regex(@"\{\\h([01])\}");
                        Regex regRubyStart = new Regex(@"\{\\r1\}");
                        Regex regRubyEnd = new Regex(@"\{\\r2\}.*?\{\\r0\}");

                        int currentItalic = 0;
                        int currentColor = -1;
                        int currentCombined = 0;
                        bool rubyFlag = false;

                        // For example, with Text "{\i1}ab", search "ab" and replacement "xy": the
                        // italic tag is copied at i=0 and i moves to 5, then the trial scan
                        // gathers "ab" and toText becomes "{\i1}xy".
                        int i = 0;
                        while (i < fromText.Length)
                        {
                            // Regex.Match with a start index is not anchored, so each branch also
                            // checks that the match begins exactly at i.
                            Match mItalic = regItalic.Match(fromText, i);
                            Match mColor = regColor.Match(fromText, i);
                            Match mCombined = regCombined.Match(fromText, i);
                            Match mRubyStart = regRubyStart.Match(fromText, i);
                            Match mRubyEnd = regRubyEnd.Match(fromText, i);

                            if (mItalic.Success && mItalic.Index == i)
                            {
                                int italic = int.Parse(mItalic.Groups[1].Value);
                                // A tag that repeats the current value is dropped, so
                                // "{\i1}a{\i1}b" becomes "{\i1}ab".
                                if (italic != currentItalic)
                                {
                                    toText += mItalic.Value;
                                    currentItalic = italic;
                                }

                                // 一致部分を飛ばす
                                i += mItalic.Length;
                            }
                            else if (mColor.Success && mColor.Index == i)
                            {
                                int color;
                                if (!int.TryParse(mColor.Groups[1].Value, out color))
                                {
                                    color = int.Parse((mColor.Groups[1].Value).Substring(2), System.Globalization.NumberStyles.HexNumber);
                                }

                                if (color != currentColor)
                                {
                                    toText += mColor.Value;
                                    currentColor = color;
                                }

                                // 一致部分を飛ばす
                                i += mColor.Length;
                            }
                            else if (mCombined.Success && mCombined.Index == i)
                            {
                                int combined = int.Parse(mCombined.Groups[1].Value);
                                if (combined != currentCombined)
                                {
                                    toText += mCombined.Value;
                                    currentCombined = combined;
                                }

                                // 一致部分を飛ばす
                                i += mCombined.Length;
                            }
                            else if (mRubyStart.Success && mRubyStart.Index == i)
                            {
                                // A ruby start while another is still open removes the earlier
                                // {\r1} from toText, leaving that earlier base text as plain text.
                                if (rubyFlag)
                                {
                                    // 前回のルビを閉じる
                                    string closeRuby = @"{\r1}";
                                    toText = toText.Remove(toText.LastIndexOf(closeRuby), closeRuby.Length);
                                }

                                rubyFlag = true;
                                toText += mRubyStart.Value;

                                // 一致部分を飛ばす
                                i += mRubyStart.Length;
                            }
                            else if (mRubyEnd.Success && mRubyEnd.Index == i)
                            {
                                // A reading block is kept only when it follows an open ruby start;
                                // a block with no open start is dropped.
                                if (rubyFlag)
                                {
                                    rubyFlag = false;
                                    toText += mRubyEnd.Value;
                                }

                                // 一致部分を飛ばす
                                i += mRubyEnd.Length;
                            }
                            else
                            {
                                // マッチした時点での前置詞を覚えておく = 前回値保持
                                bool find = false;
                                // From i, a trial scan moves p over the text, skipping tags while
                                // noting the last italic, colour and combined values seen, and
                                // gathers plain characters. The temporaries leave the real state
                                // untouched if nothing matches.
                                string charactor = string.Empty;
                                int currentItalicTemp = currentItalic;
                                int currentColortemp = currentColor;
                                int currentCombinedTemp = currentCombined;

                                // マッチ確認
                                int p = i;
                                while (p < fromText.Length)
                                {
                                    mItalic = regItalic.Match(fromText, p);
                                    mColor = regColor.Match(fromText, p);
                                    mCombined = regCombined.Match(fromText, p);
                                    mRubyStart = regRubyStart.Match(fromText, p);
                                    mRubyEnd = regRubyEnd.Match(fromText, p);

                                    if (mItalic.Success && mItalic.Index == p)
                                    {
                                        currentItalicTemp = int.Parse(mItalic.Groups[1].Value);
                                        p += mItalic.Length;
                                    }
                                    else if (mColor.Success && mColor.Index == p)
                                    {
                                        if (!int.TryParse(mColor.Groups[1].Value, out currentColortemp))
                                        {
                                            currentColortemp = int.Parse((mColor.Groups[1].Value).Substring(2), System.Globalization.NumberStyles.HexNumber);
                                        }

                                        p += mColor.Length;
                                    }
                                    else if (mCombined.Success && mCombined.Index == p)
                                    {
                                        currentCombinedTemp = int.Parse(mCombined.Groups[1].Value);
                                        p += mCombined.Length;
                                    }
                                    else if (mRubyStart.Success && mRubyStart.Index == p)
                                    {
                                        p += mRubyStart.Length;
                                    }
                                    else if (mRubyEnd.Success && mRubyEnd.Index == p)
                                    {
                                        p += mRubyEnd.Length;
                                    }
                                    else
                                    {
                                        // Each char of Text is compared as is, which is why the
                                        // search string was escaped: a comma stored as "\," in
                                        // Text matches the same two chars in fromString.
                                        charactor += fromText[p].ToString();
                                        p++;
                                        if (charactor.Equals(fromString))
                                        {
                                            find = true;
                                        }

                                        // The scan stops once as many plain characters as
                                        // fromString holds have been gathered, so each trial reads
                                        // at most that many. An empty fromString stops after one
                                        // character and never matches.
                                        if (charactor.Length >= fromString.Length)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // マッチ時は置換
                                if (find)
                                {
                                    // A match inside an open ruby group removes that group's
                                    // {\r1}, so its base text stays plain and the replacement is
                                    // not taken into the group.
                                    if (rubyFlag)
                                    {
                                        // 前回のルビを閉じる
                                        string closeRuby = @"{\r1}";
                                        toText = toText.Remove(toText.LastIndexOf(closeRuby), closeRuby.Length);
                                        rubyFlag = false;
                                    }

                                    // 変更
                                    if (string.IsNullOrEmpty(replacementRuby))
                                    {
                                        toText += toString;
                                    }
                                    else
                                    {
                                        // With a reading, the replacement becomes its own ruby
                                        // group: {\r1}, the replacement, {\r2}, the reading,
                                        // {\r0}.
                                        toText += @"{\r1}" + toString + @"{\r2}" + replacementRuby + @"{\r0}";
                                    }

                                    // イタリック変化してたら
                                    if (currentItalicTemp != currentItalic)
                                    {
                                        // Tags passed inside the matched span are written after
                                        // the replacement so the text after it keeps the
                                        // formatting it had. Colour is always written as eight hex
                                        // digits, so 255 becomes {\c0x000000FF}.
                                        toText += @"{\i" + currentItalicTemp.ToString() + "}";
                                        currentItalic = currentItalicTemp;
                                    }

                                    // 色変化してたら
                                    if (currentColortemp != currentColor)
                                    {
                                        toText += @"{\c0x" + currentColortemp.ToString("X8") + "}";
                                        currentColor = currentColortemp;
                                    }

                                    // 縦中横変化してたら
                                    if (currentCombinedTemp != currentCombined)
                                    {
                                        toText += @"{\h" + currentCombinedTemp.ToString() + "}";
                                        currentCombined = currentCombinedTemp;
                                    }

                                    // 一致部分を飛ばす
                                    i = p;
                                }
                                else
                                {
                                    // そのまま
                                    toText += fromText[i].ToString();
                                    // On no match only the character at i is copied; the tags met
                                    // by the trial scan are handled normally when i reaches them.
                                    i++;
                                }
                            }
                        }

                        // hit is set once FindText has matched, even when the scan replaced
                        // nothing. For an empty search string, Text is still rewritten with
                        // repeated tags removed.
                        this.Text = toText;
                        hit = true;
                    }
                }

                // 素字幕
                if (HasFlag(FindTextFields.OriginalText) && this.OriginalText.Contains(str))
                {
                    // Original text and note use a plain replace on the stored raw strings,
                    // without escaping or dash handling. Setting OriginalText also rebuilds its
                    // wrap lines.
                    this.OriginalText = this.OriginalText.Replace(str, replacement);
                    hit = true;
                }

                // コメント
                if (HasFlag(FindTextFields.Comment) && this.Comment.Contains(str))
                {
                    // The note is stored as replaced; StrippedComment is computed from it on each
                    // read, so no other state needs updating.
                    this.Comment = this.Comment.Replace(str, replacement);
                    hit = true;
                }

                return hit;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// Graphics
        /// </summary>
        /// <param name="graphics">Graphics</param>
        /// <param name="controlWidth">controlWidth</param>
        /// <param name="font">font</param>
        public void DrawOriginalText(Graphics graphics, int controlWidth, Font font)
        {
            try
            {
                // A second font at half the given size is passed to each WrapLine alongside the
                // given one and is disposed after drawing.
                Font originalFont = new Font(font.FontFamily, font.Size / 2);
                // Drawing starts at (10, 10). The position is passed by ref so each line can
                // continue from where the previous one left it, and only the first line gets true
                // as its last argument.
                PointF current = new PointF(10, 10);
                for (int i = 0; i < this.originalTextLines.Count; i++)
                {
                    this.originalTextLines[i].Draw(graphics, controlWidth, font, originalFont, ref current, (i <= 0));
                }

                originalFont.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// SubEventに変換
        /// </summary>
        /// <param name="shiftedSpan">シフト時間</param>
        /// <returns>SubEvent</returns>
        public SubEvent ToSubEvent(TimeSpan shiftedSpan)
        {
            try
            {
                // Both times are moved earlier by shiftedSpan, so a start at 10 s with a 2 s shift
                // becomes 8 s. Id, note, original text and lock state are not carried into the
                // SubEvent.
                SubEvent subEvent = new SubEvent();
                subEvent.Title = this.title;
                subEvent.StartTime = this.start - shiftedSpan;
                subEvent.EndTime = this.end - shiftedSpan;
                subEvent.Text = this.text;
                subEvent.AlignmentEnum = this.alignment;
                subEvent.ArrangementEnum = this.arrangement;

                return subEvent;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// SubLineDataのClone
        /// </summary>
        /// <returns>SubLineDataのClone</returns>
        public SubLineData Clone()
        {
            try
            {
                // Copies title, times, text, note, alignment and arrangement. Id stays at the
                // constructor's "1", and original text and lock state are not copied. Text goes
                // through the inherited property; the rest go straight to fields.
                SubLineData subLineEvent = new SubLineData();
                subLineEvent.title = this.title;
                subLineEvent.start = this.start;
                subLineEvent.end = this.end;
                subLineEvent.Text = this.text;
                subLineEvent.comment = this.comment;

                subLineEvent.alignment = this.alignment;
                subLineEvent.arrangement = this.arrangement;

                return subLineEvent;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        #region MyRegion
        /// <summary>
        /// 実際の末尾時間
        /// </summary>
        PlayTime ILineDataStartEnd.EndTime
        {
            get
            {
                // These explicit interface members forward to the base class without the try/catch
                // used elsewhere, so exceptions from the base reach the caller.
                return base.EndTime;
            }

            set
            {
                base.EndTime = value;
            }
        }

        /// <summary>
        /// タイトル番号
        /// </summary>
        int ILineData.Title
        {
            get
            {
                return base.Title;
            }

            set
            {
                base.Title = value;
            }
        }

        /// <summary>
        /// 実際の先頭時間
        /// </summary>
        PlayTime ILineData.StartTime
        {
            get
            {
                return base.StartTime;
            }

            set
            {
                base.StartTime = value;
            }
        }

        #endregion
    }
}
