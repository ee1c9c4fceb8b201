/*
 * Holds one guide-subtitle entry: an id, a kind, an int title, start and end play times, a memo, a
 * comment and a marked-up text that is parsed into a list of WrapLine objects. Assigning Text is
 * the only step that rebuilds Lines, and StrippedText and Draw read that parsed list rather than
 * the raw string. StrippedMemo and StrippedComment scan their raw strings directly with the same
 * token patterns, while duration, length-per-second and max-length figures are derived from the
 * two play times and the raw text length. Every member wraps its body in a try/catch that hands
 * any exception to ErrMsg.Show with the executing assembly and current method, then returns a
 * fallback such as an empty string, null, false, zero or NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using System.Xml.Serialization;
using System.Reflection;

using SeldaVex;
using SyveRex;

using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    //  ガイド字幕の行データクラス
    [Serializable]
    public class GuideLineData : ILineDataStartEnd
    {
        //  コンストラクタ
        public GuideLineData()
        {
            // The constructor assigns the text field directly instead of going through the Text
            // setter, so a new instance has an empty Lines list until Text is assigned, and
            // StrippedText returns an empty string until then; title is not set here and keeps its
            // default of 0.
            try
            {
                //  変数初期化
                this.lines = new List<WrapLine>();
                this.id = "1";
                this.kind = GuideKind.Guide;
                this.start = PlayTime.Empty;
                this.end = PlayTime.Empty;
                this.memo = string.Empty;
                this.text = string.Empty;
                this.comment = string.Empty;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        //  プロパティ
        //  ID
        protected string id;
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
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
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
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        //  種別(ガイド/音情報)
        protected GuideKind kind;
        public GuideKind Kind
        {
            get
            {
                try
                {
                    return this.kind;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return GuideKind.Guide;
                }
            }
            set
            {
                try
                {
                    this.kind = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }

        public string KindStr
        {
            get
            {
                try
                {
                    // Maps the kind to one of the two labels; any enum value other than Guide or
                    // Info falls through to the same label as Guide.
                    switch (this.kind)
                    {
                        case GuideKind.Guide:
                            return "ガイド";
                        case GuideKind.Info:
                            return "音情報";
                        default:
                            return "ガイド";
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return "ガイド";
                }
            }
            set
            {
                try
                {
                    // The setter compares against the exact label strings; any other string,
                    // including null, leaves the kind as Guide rather than keeping the previous
                    // value.
                    if (value == "ガイド")
                    {
                        this.kind = GuideKind.Guide;
                    }
                    else if (value == "音情報")
                    {
                        this.kind = GuideKind.Info;
                    }
                    else
                    {
                        this.kind = GuideKind.Guide;
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }

        //  実行時間タイトル
        protected int title;
        public int Title
        {
            get
            {
                try
                {
                    return this.title;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return 0;
                }
            }
            set
            {
                try
                {
                    this.title = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        //  開始時間
        protected PlayTime start;
        /// <summary>
        /// StartTime is excluded from XML, so the start time is written and read only through the
        /// nullable Start property below.
        /// </summary>
        [XmlIgnore]
        public PlayTime StartTime
        {
            get
            {
                try
                {
                    return this.start;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }
            set
            {
                try
                {
                    this.start = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        public double? Start
        {
            get
            {
                try
                {
                    // An empty start is exposed as null, and ShouldSerializeStart then keeps the
                    // element out of the XML entirely.
                    return this.start.IsEmpty() ? default(double?) : (double?)this.start.Value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    // Writes into the Value of the existing start field instead of replacing it; a
                    // null input is stored as NaN.
                    this.start.Value = value.HasValue ? value.Value : double.NaN;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize{Property} convention: returning false omits
        /// the Start element, so an empty start produces no element and Start is not assigned when
        /// the XML is read back.
        /// </summary>
        public bool ShouldSerializeStart()
        {
            try
            {
                return !this.start.IsEmpty();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        //  終了時間
        protected PlayTime end;
        /// <summary>
        /// Mirrors StartTime: the end time goes through XML only as the nullable End property.
        /// </summary>
        [XmlIgnore]
        public PlayTime EndTime
        {
            get
            {
                try
                {
                    return this.end;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return PlayTime.Empty;
                }
            }
            set
            {
                try
                {
                    this.end = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        public double? End
        {
            get
            {
                try
                {
                    return this.end.IsEmpty() ? default(double?) : (double?)this.end.Value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    // As with Start, a null End is stored as NaN in the existing end field's
                    // Value.
                    this.end.Value = value.HasValue ? value.Value : double.NaN;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// Same XmlSerializer convention as ShouldSerializeStart, applied to the End element.
        /// </summary>
        public bool ShouldSerializeEnd()
        {
            try
            {
                return !this.end.IsEmpty();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        [XmlIgnore]
        public bool HasStartEnd
        {
            get
            {
                try
                {
                    // True only when both times are set; one empty time is enough to make it
                    // false.
                    return this.start.IsEmpty() || this.end.IsEmpty() ? false : true;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return false;
                }
            }
        }
        //  開始終了時間の差
        [XmlIgnore]
        public TimeSpan DurationTime
        {
            get
            {
                try
                {
                    // Gives end minus start only when both times are set and start is not after
                    // end; an empty time or an end before the start gives TimeSpan.Empty instead
                    // of a negative span.
                    return !this.start.IsEmpty() && !this.end.IsEmpty() && this.start <= this.end ? this.end - this.start : TimeSpan.Empty;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return TimeSpan.Empty;
                }
            }
        }
        //  最大許容文字数
        //  maxLengthPerSec : 1秒間の最大文字数
        public double GetMaxLength(double maxLengthPerSec)
        {
            try
            {
                // Reads DurationTime, so an unset or reversed time pair feeds the Value of
                // TimeSpan.Empty into the product.
                TimeSpan time = this.DurationTime;
                // Multiplies the duration Value by the per-second limit, e.g. a Value of 2.5 with
                // maxLengthPerSec 4 gives 10.0.
                return time.Value * maxLengthPerSec;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return 0;
            }
        }
        //  最大許容文字数　文字列版
        //  maxLengthPerSec : 1秒間の最大文字数
        public string GetMaxLengthStr(double maxLengthPerSec)
        {
            try
            {
                double maxLength = this.GetMaxLength(maxLengthPerSec);
                // A NaN result becomes an empty string; anything else is formatted with "N1", one
                // decimal place with the culture's group separators, so 10 becomes "10.0".
                return double.IsNaN(maxLength) ? string.Empty : maxLength.ToString("N1");
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return string.Empty;
            }
        }
        //  文字数
        [XmlIgnore]
        public int Length
        {
            get
            {
                try
                {
                    // The Text setter ignores null, but the field can still be null through other
                    // paths, so this check returns 0 instead of throwing.
                    if (this.text == null)
                    {
                        return 0;
                    }
                    // Counts the raw text including markup, so "{\i1}ab" counts as 7 characters,
                    // not 2.
                    return this.text.Length;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return 0;
                }
            }
        }
        //  1秒間に何文字か
        [XmlIgnore]
        public double LengthPerSec
        {
            get
            {
                try
                {
                    // DurationTime is Empty for unset or reversed times, and a zero span would
                    // divide by zero, so both cases return NaN before the division.
                    if (this.DurationTime.IsEmpty() || this.DurationTime <= TimeSpan.Zero)
                    {
                        return double.NaN;
                    }
                    // Length is an int but the duration Value is a double, so this is
                    // floating-point division: 10 characters over a Value of 2.5 gives 4.0.
                    return this.Length / this.DurationTime.Value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return double.NaN;
                }
            }
        }
        [XmlIgnore]
        public string LengthPerSecStr
        {
            get
            {
                try
                {
                    // NaN shows as an empty string; any other value is formatted with "N1" to one
                    // decimal place, e.g. 4.0 becomes "4.0".
                    return double.IsNaN(this.LengthPerSec) ? string.Empty : this.LengthPerSec.ToString("N1");
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        //  メモ
        protected string memo;
        public string Memo
        {
            get
            {
                try
                {
                    return this.memo;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    this.memo = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        [XmlIgnore]
        public string StrippedMemo
        {
            get
            {
                try
                {
                    // Builds the readable memo by walking it one position at a time and testing
                    // each anchored pattern against the rest of the string: escape tokens become
                    // plain characters, italic and colour tags are dropped, and the {\r} tags
                    // switch output off and on.
                    StringBuilder builder = new StringBuilder();
                    var regN = new System.Text.RegularExpressions.Regex(@"^\\N");
                    var regD = new System.Text.RegularExpressions.Regex(@"^\\D");
                    var regComma = new System.Text.RegularExpressions.Regex(@"^\\,");
                    var regBackSlash = new System.Text.RegularExpressions.Regex(@"^\\\\");
                    var i = new System.Text.RegularExpressions.Regex(@"^\{\\i(0|1)\}");
                    var c = new System.Text.RegularExpressions.Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
                    var r = new System.Text.RegularExpressions.Regex(@"^\{\\r(0|1|2)\}");
                    System.Text.RegularExpressions.Match mN, mD, mComma, mBackSlash;
                    System.Text.RegularExpressions.Match mi, mc, mr;
                    bool rubiFlag = false;
                    // A null memo throws on Length here, and the catch turns that into an empty
                    // result.
                    for (int j = 0; j < this.memo.Length; j++)
                    {
                        // Each pattern starts with ^, so a match counts only if the token begins
                        // exactly at position j.
                        string target = this.memo.Substring(j);
                        mN = regN.Match(target);
                        mD = regD.Match(target);
                        mComma = regComma.Match(target);
                        mBackSlash = regBackSlash.Match(target);
                        mi = i.Match(target);
                        mc = c.Match(target);
                        mr = r.Match(target);
                        if (mN.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append(Environment.NewLine);
                            }
                            // Skips the rest of the matched token; with the loop's own increment,
                            // "\N" (length 2) moves j forward by 2 in total.
                            j += mN.Length - 1;
                        }
                        else if (mD.Success)
                        {
                            if (!rubiFlag)
                            {
                                // The \D escape is replaced by whatever
                                // EditorConfig.Current.SubstituteForDashIntoText holds, not by a
                                // fixed character.
                                builder.Append(EditorConfig.Current.SubstituteForDashIntoText);
                            }
                            j += mD.Length - 1;
                        }
                        else if (mComma.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append(",");
                            }
                            j += mComma.Length - 1;
                        }
                        else if (mBackSlash.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append("\\");
                            }
                            j += mBackSlash.Length - 1;
                        }
                        else if (mi.Success)
                        {
                            // Italic and colour tags are consumed and produce no output, so
                            // "{\c0xFF}A" yields just "A".
                            j += mi.Length - 1;
                        }
                        else if (mc.Success)
                        {
                            j += mc.Length - 1;
                        }
                        else if (mr.Success)
                        {
                            // {\r2} turns output off and {\r0} or {\r1} turn it back on; while
                            // output is off, every token is skipped, newlines from \N included.
                            if (mr.Groups[1].Value == "2")
                            {
                                rubiFlag = true;
                            }
                            else
                            {
                                rubiFlag = false;
                            }
                            j += mr.Length - 1;
                        }
                        else
                        {
                            if (!rubiFlag)
                            {
                                // Characters that match no pattern are copied one at a time, so an
                                // unrecognised tag such as "{\b1}" appears in the result
                                // unchanged.
                                builder.Append(target[0]);
                            }
                        }
                    }
                    return builder.ToString();
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        //  字幕テキスト
        protected string text;
        public string Text
        {
            get
            {
                try
                {
                    return this.text;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // A null value is ignored, leaving both the previous text and the previous
                    // Lines untouched.
                    if (value == null)
                    {
                        return;
                    }
                    // The raw text is stored before parsing, so if parsing throws later, Text
                    // holds the new value while Lines is only partly rebuilt.
                    this.text = value;
                    // Clears the existing list in place instead of creating a new one, so a list
                    // reference obtained earlier from Lines sees the rebuilt content.
                    this.lines.Clear();
                    var regN = new System.Text.RegularExpressions.Regex(@"^\\N");
                    var regD = new System.Text.RegularExpressions.Regex(@"^\\D");
                    var regComma = new System.Text.RegularExpressions.Regex(@"^\\,");
                    var regBackSlash = new System.Text.RegularExpressions.Regex(@"^\\\\");
                    var i = new System.Text.RegularExpressions.Regex(@"^\{\\i(0|1)\}");
                    var c = new System.Text.RegularExpressions.Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
                    var r = new System.Text.RegularExpressions.Regex(@"^\{\\r(0|1|2)\}");
                    System.Text.RegularExpressions.Match mN, mD, mComma, mBackSlash, mi, mc, mr;
                    // Parser state: italic holds the last {\i} digit, and currentColor holds the
                    // last {\c} value, read by Color.FromArgb as a packed ARGB int; its starting
                    // value -1 has all 32 bits set.
                    int italic = 0;
                    int currentColor = -1;
                    int currentRuby = 0;
                    // topRuby is never changed, so ruby1 and ruby2 work as on/off flags: -1 means
                    // off and 0 means on.
                    float topRuby = 0;
                    float ruby1 = -1;
                    float ruby2 = -1;

                    // line and words are the WrapLine and WrapWord currently being filled; a word
                    // is added to a line when a grouping ends, and a line is added to lines at \N
                    // or at the end of the text.
                    WrapLine line = new WrapLine();
                    WrapWord words = new WrapWord();
                    for (int j = 0; j < value.Length; j++)
                    {
                        string target = value.Substring(j);
                        mN = regN.Match(target);
                        mD = regD.Match(target);
                        mComma = regComma.Match(target);
                        mBackSlash = regBackSlash.Match(target);
                        mi = i.Match(target);
                        mc = c.Match(target);
                        mr = r.Match(target);
                        if (mN.Success)
                        {
                            // A line break ends the current word with an empty Charactor, adds the
                            // word to the line and the line to lines, then starts a new line and
                            // word, so "a\Nb" produces two lines.
                            ZaltaLix.Charactor ch = new ZaltaLix.Charactor(string.Empty, italic > 0, false, Color.FromArgb(currentColor));
                            words.Text.Add(ch);
                            line.Words.Add(words);
                            lines.Add(line);
                            line = new WrapLine();
                            words = new WrapWord();
                            j += mN.Length - 1;
                            continue;
                        }
                        else if (mD.Success)
                        {
                            // The escape is kept as its two-character form "\D" so StrippedText
                            // can map it later; where it goes depends on the {\r} state, as for
                            // plain characters.
                            ZaltaLix.Charactor ch = new ZaltaLix.Charactor("\\D", italic > 0, false, Color.FromArgb(currentColor));
                            if (ruby1 >= 0 && ruby2 >= 0)
                            {
                                words.Ruby.Add(ch);
                            }
                            else if (ruby1 >= 0)
                            {
                                words.Text.Add(ch);
                            }
                            else
                            {
                                words.Text.Add(ch);
                                line.Words.Add(words);
                                words = new WrapWord();
                            }
                            j += mD.Length - 1;
                        }
                        else if (mComma.Success)
                        {
                            // The escaped comma is stored as "\," and placed by the same three-way
                            // rule as a plain character.
                            ZaltaLix.Charactor ch = new ZaltaLix.Charactor("\\,", italic > 0, false, Color.FromArgb(currentColor));
                            if (ruby1 >= 0 && ruby2 >= 0)
                            {
                                words.Ruby.Add(ch);
                            }
                            else if (ruby1 >= 0)
                            {
                                words.Text.Add(ch);
                            }
                            else
                            {
                                words.Text.Add(ch);
                                line.Words.Add(words);
                                words = new WrapWord();
                            }
                            j += mComma.Length - 1;
                        }
                        else if (mBackSlash.Success)
                        {
                            // A literal backslash is stored as the two-character sequence, which
                            // StrippedText turns back into a single backslash.
                            ZaltaLix.Charactor ch = new ZaltaLix.Charactor("\\\\", italic > 0, false, Color.FromArgb(currentColor));
                            if (ruby1 >= 0 && ruby2 >= 0)
                            {
                                words.Ruby.Add(ch);
                            }
                            else if (ruby1 >= 0)
                            {
                                words.Text.Add(ch);
                            }
                            else
                            {
                                words.Text.Add(ch);
                                line.Words.Add(words);
                                words = new WrapWord();
                            }
                            j += mBackSlash.Length - 1;
                        }
                        else if (mi.Success)
                        {
                            // The pattern only admits 0 or 1, so the parse cannot fail, and later
                            // characters are italic while the value is 1.
                            italic = int.Parse(mi.Groups[1].Value);
                            j += mi.Length - 1;
                        }
                        else if (mc.Success)
                        {
                            // Decimal values such as "-5" parse directly; a hex value such as
                            // "0xFF00FF00" fails TryParse, has its "0x" prefix stripped and is
                            // parsed as hex, and eight hex digits can give a negative int.
                            if (!int.TryParse(mc.Groups[1].Value, out currentColor))
                            {
                                // More hex digits than an int can hold make this parse throw,
                                // which ends the whole setter in the catch with Lines only partly
                                // built.
                                currentColor = int.Parse(mc.Groups[1].Value.Substring(2), System.Globalization.NumberStyles.HexNumber);
                            }
                            j += mc.Length - 1;
                        }
                        else if (mr.Success)
                        {
                            // {\r1} starts a grouped word whose characters collect in Text; a
                            // following {\r2} sends later characters into that word's Ruby list;
                            // {\r0} ends the group.
                            currentRuby = int.Parse(mr.Groups[1].Value);
                            switch (currentRuby)
                            {
                                case 1:
                                    ruby1 = topRuby;
                                    break;
                                case 2:
                                    ruby2 = topRuby;
                                    break;
                                case 0:
                                    // {\r0} adds the current word to the line even when nothing
                                    // was added to it, then switches both flags off.
                                    line.Words.Add(words);
                                    words = new WrapWord();
                                    ruby1 = -1;
                                    ruby2 = -1;
                                    break;
                                default:
                                    break;
                            }
                            j += mr.Length - 1;
                        }
                        else
                        {
                            // Outside a group, each plain character becomes its own WrapWord, so
                            // "ab" adds two words; between {\r1} and {\r2} characters collect in
                            // one word's Text, and after {\r2} they go to its Ruby list.
                            ZaltaLix.Charactor ch = new ZaltaLix.Charactor(target[0].ToString(), italic > 0, false, Color.FromArgb(currentColor));
                            // A {\r2} without a preceding {\r1} leaves ruby1 at -1, so characters
                            // after it still go through the one-word-per-character branch.
                            if (ruby1 >= 0 && ruby2 >= 0)
                            {
                                words.Ruby.Add(ch);
                            }
                            else if (ruby1 >= 0)
                            {
                                words.Text.Add(ch);
                            }
                            else
                            {
                                words.Text.Add(ch);
                                line.Words.Add(words);
                                words = new WrapWord();
                            }
                        }
                    }
                    {
                        // The text always ends the way \N ends a line, with an empty Charactor
                        // closing the last word, so even an empty string yields one line holding
                        // one word.
                        ZaltaLix.Charactor ch = new ZaltaLix.Charactor(string.Empty, italic > 0, false, Color.FromArgb(currentColor));
                        words.Text.Add(ch);
                        line.Words.Add(words);
                        lines.Add(line);
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        protected List<WrapLine> lines; 
        [XmlIgnore]
        public List<WrapLine> Lines
        {
            get
            {
                try
                {
                    // Returns the live list itself, not a copy, so changes made by the caller show
                    // up in StrippedText and Draw.
                    return this.lines;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    // Replacing the list does not touch text, so Lines and Text can differ until
                    // Text is assigned again, and that assignment then clears the replaced list.
                    this.lines = value;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        [XmlIgnore]
        public string StrippedText
        {
            get
            {
                try
                {
                    string ret = string.Empty;
                    // Rebuilds plain text from the parsed Lines, not from the raw string: lines
                    // are joined with Environment.NewLine, and only each word's Text list is read,
                    // so characters held in Ruby lists are left out.
                    for (int i = 0; i < this.lines.Count; i++)
                    {
                        if (i > 0)
                        {
                            ret += Environment.NewLine;
                        }
                        for (int j = 0; j < this.lines[i].Words.Count; j++)
                        {
                            for (int k = 0; k < this.lines[i].Words[j].Text.Count; k++)
                            {
                                // Maps the stored escape forms back: "\D" becomes the configured
                                // substitute, "\," a comma and "\\" a single backslash; the empty
                                // Charactors that close each line add nothing.
                                if (this.lines[i].Words[j].Text[k].Char == "\\D")
                                {
                                    ret += EditorConfig.Current.SubstituteForDashIntoText;
                                }
                                else if (this.lines[i].Words[j].Text[k].Char == "\\,")
                                {
                                    ret += ",";
                                }
                                else if (this.lines[i].Words[j].Text[k].Char == "\\\\")
                                {
                                    ret += @"\";
                                }
                                else
                                {
                                    ret += this.lines[i].Words[j].Text[k].Char;
                                }
                            }
                        }
                    }
                    return ret;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        //  コメント
        protected string comment;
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
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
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
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                }
            }
        }
        [XmlIgnore]
        public string StrippedComment
        {
            get
            {
                try
                {
                    // Scans the comment with the same rules as StrippedMemo: escapes are turned
                    // into plain characters, italic and colour tags are dropped, and output is
                    // switched off from {\r2} until {\r0} or {\r1}.
                    StringBuilder builder = new StringBuilder();
                    var regN = new System.Text.RegularExpressions.Regex(@"^\\N");
                    var regD = new System.Text.RegularExpressions.Regex(@"^\\D");
                    var regComma = new System.Text.RegularExpressions.Regex(@"^\\,");
                    var regBackSlash = new System.Text.RegularExpressions.Regex(@"^\\\\");
                    var i = new System.Text.RegularExpressions.Regex(@"^\{\\i(0|1)\}");
                    var c = new System.Text.RegularExpressions.Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
                    var r = new System.Text.RegularExpressions.Regex(@"^\{\\r(0|1|2)\}");
                    System.Text.RegularExpressions.Match mN, mD, mComma, mBackSlash;
                    System.Text.RegularExpressions.Match mi, mc, mr;
                    bool rubiFlag = false;
                    // A null comment throws on Length and produces an empty string through the
                    // catch.
                    for (int j = 0; j < this.comment.Length; j++)
                    {
                        string target = this.comment.Substring(j);
                        mN = regN.Match(target);
                        mD = regD.Match(target);
                        mComma = regComma.Match(target);
                        mBackSlash = regBackSlash.Match(target);
                        mi = i.Match(target);
                        mc = c.Match(target);
                        mr = r.Match(target);
                        if (mN.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append(Environment.NewLine);
                            }
                            // As in the memo scan, this skips the token's remaining characters so
                            // the loop's increment lands just past it.
                            j += mN.Length - 1;
                        }
                        else if (mD.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append(EditorConfig.Current.SubstituteForDashIntoText);
                            }
                            j += mD.Length - 1;
                        }
                        else if (mComma.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append(",");
                            }
                            j += mComma.Length - 1;
                        }
                        else if (mBackSlash.Success)
                        {
                            if (!rubiFlag)
                            {
                                builder.Append("\\");
                            }
                            j += mBackSlash.Length - 1;
                        }
                        else if (mi.Success)
                        {
                            j += mi.Length - 1;
                        }
                        else if (mc.Success)
                        {
                            j += mc.Length - 1;
                        }
                        else if (mr.Success)
                        {
                            // Only the digit 2 switches output off; 0 and 1 both switch it back
                            // on.
                            if (mr.Groups[1].Value == "2")
                            {
                                rubiFlag = true;
                            }
                            else
                            {
                                rubiFlag = false;
                            }
                            j += mr.Length - 1;
                        }
                        else
                        {
                            if (!rubiFlag)
                            {
                                // Characters of unrecognised sequences are copied through one at a
                                // time.
                                builder.Append(target[0]);
                            }
                        }
                    }
                    return builder.ToString();
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Id and kind keep the constructor defaults ("1" and Guide); the other fields are set to
        /// their empty values, and the raw text is parsed into Lines.
        /// </summary>
        public static GuideLineData FromRawText(string value)
        {
            try
            {
                // Assigns through the Text setter, so Lines is parsed from the raw text here.
                return new GuideLineData()
                {
                    title = 0,
                    start = PlayTime.Empty,
                    end = PlayTime.Empty,
                    memo = string.Empty,
                    Text = value,
                    comment = string.Empty
                };
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        //  動作実装
        public bool HasDurationError(int minDurationSec, int minDurationFrm, int maxDurationSec, int maxDurationFrm, bool isEnabledMaxDuration, TimeCode timeCode, FrameUnit frameUnit, TimeSpan shifted)
        {
            // Returns true when start plus the minimum seconds and frames falls after the end (too
            // short) or, if the maximum check is enabled, when start plus the maximum falls before
            // the end (too long); the time-code, frame-unit and shift arguments are passed
            // unchanged to AddSecondsAndFrames.
            try
            {
                //  最低表示時間
                if (this.StartTime.AddSecondsAndFrames(minDurationSec, minDurationFrm, timeCode, frameUnit, shifted) > this.EndTime)
                {
                    return true;
                }
                //  最大表示時間
                if (isEnabledMaxDuration)
                {
                    // The maximum check runs only when isEnabledMaxDuration is true; otherwise the
                    // method can return true only through the minimum check.
                    if (this.StartTime.AddSecondsAndFrames(maxDurationSec, maxDurationFrm, timeCode, frameUnit, shifted) < this.EndTime)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        public void Draw(Graphics graphics, int controlWidth, Font font)
        {
            try
            {
                // The second font has the same family at half the size, and both fonts are passed
                // to every line.
                Font commentFont = new Font(font.FontFamily, font.Size / 2);
                {
                    // Drawing starts 10 units in from the top-left corner.
                    PointF location = new PointF(10, 10);
                    for (int i = 0; i < this.lines.Count; i++)
                    {
                        // location is passed by ref, so wherever one line's call leaves it is
                        // where the next line starts; the last argument is true only for the first
                        // line.
                        this.lines[i].Draw(graphics, controlWidth, font, commentFont, ref location, i <= 0);
                    }
                }
                // The half-size font is created on each call, so it is released once all lines are
                // drawn.
                commentFont.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }
        public GuideLineData Clone()
        {
            // Because Text is assigned on a new instance, the clone's Lines is a list built afresh
            // from the raw text; a Lines list that was replaced or edited directly on the source
            // is not carried over.
            try
            {
                // Copies the fields directly, and assigns the text through the Text setter so the
                // copy gets its own parsed lines.
                return new GuideLineData()
                {
                    id = this.id,
                    kind = this.kind,
                    title = this.title,
                    start = this.start,
                    end = this.end,
                    memo = this.memo,
                    Text = this.text,
                    comment = this.comment
                };
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}
