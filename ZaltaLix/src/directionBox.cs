/*
 * Represents one run of subtitle text as a list of Word segments, parsed from a line in which
 * {\r1}, {\r2} and {\r0} tags delimit ruby groups. Italic, mark and colour state is passed by
 * reference into every Word constructor, so the caller sees whatever state the last segment
 * leaves. GetSize and Draw share one axis rule. Words stack downward only when the line is
 * vertical and the box is not horizontal; otherwise they run left to right. Errors are reported
 * through SyveRex.ErrMsg.Show and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ZaltaLix
{
    #region 演出ボックス
    [Serializable]
    public class DirectionBox
    {
        #region メンバ
        /// <summary>
        /// Segments in reading order; each one is built from base text and a ruby string, which may
        /// be empty.
        /// </summary>
        private List<Word> words;
        /// <summary>
        /// When true inside a vertical line, the words are laid out side by side instead of being
        /// stacked.
        /// </summary>
        private bool isHorizontalBox;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Leaves isHorizontalBox false and words empty; XmlSerializer requires a public
        /// parameterless constructor such as this.
        /// </summary>
        public DirectionBox()
        {
            try
            {
                // データの初期化
                this.words = new List<Word>();
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The ref arguments go unchanged into every Word constructor, each of which may alter them
        /// before the next Word is built.
        /// </summary>
        public DirectionBox(string line, bool _isHorizontalBox, ref bool _isItalic, ref bool _hasMark, ref Color _color)
        {
            try
            {
                this.isHorizontalBox = _isHorizontalBox;

                Regex rubyStartRegex, rubyBorderRegex, rubyEndRegex;
                Match rubyStart, rubyBorder, rubyEnd;
                string text = string.Empty;
                string ruby = string.Empty;
                bool isTextLine = true;

                // 初期化
                this.words = new List<Word>();

                // マッチング文字列の生成
                rubyStartRegex = new Regex(@"^\{\\r1\}", RegexOptions.None);
                // All three tags are anchored with ^, so each matches only at the current front of
                // the remaining line.
                rubyBorderRegex = new Regex(@"^\{\\r2\}", RegexOptions.None);
                rubyEndRegex = new Regex(@"^\{\\r0\}", RegexOptions.None);

                // Each pass consumes one whole tag or one character, so the loop always ends.
                // Example: "A{\r1}漢字{\r2}かんじ{\r0}B" yields Word("A",""), then Word("漢字","かんじ") at
                // {\r0}, then Word("B","") from the tail. A null line throws here, leaving words
                // empty.
                while (line.Length > 0)
                {
                    // マッチングチェック
                    rubyStart = rubyStartRegex.Match(line);
                    rubyBorder = rubyBorderRegex.Match(line);
                    rubyEnd = rubyEndRegex.Match(line);

                    // "ルビ二重枠開始"の場合
                    if (rubyStart.Success)
                    {
                        // 一区切り分の文字列を格納し、初期化する
                        this.words.Add(new Word(text, string.Empty, ref _isItalic, ref _hasMark, ref _color));
                        // Pending text is flushed even when it is empty, so {\r1} at the very
                        // start adds an empty Word. The base text of the ruby group collects from
                        // here.
                        text = string.Empty;
                        ruby = string.Empty;
                        isTextLine = true;
                        line = line.Substring(rubyStart.Length);
                    }
                    else if (rubyBorder.Success)
                    {// "ルビ枠開始"の場合
                        // ルビ付き文字列のルビ部分を格納し、初期化する
                        ruby = string.Empty;
                        // Characters now go to ruby while text keeps the base collected since
                        // {\r1}. A repeated {\r2} clears any ruby gathered so far.
                        isTextLine = false;
                        line = line.Substring(rubyBorder.Length);
                    }
                    else if (rubyEnd.Success)
                    {// "ルビ枠終了"の場合
                        // ルビ付き文字列を文字列配列に追加する
                        this.words.Add(new Word(text, ruby, ref _isItalic, ref _hasMark, ref _color));
                        // After a ruby group closes, characters count as plain text again until
                        // the next tag.
                        text = string.Empty;
                        ruby = string.Empty;
                        isTextLine = true;
                        line = line.Substring(rubyEnd.Length);
                    }
                    else
                    {
                        // 文字列を一文字切り出す
                        string s = line.Substring(0, 1);

                        // 文字列を格納する
                        if (isTextLine)
                        {
                            // isTextLine picks the buffer: base text before {\r2}, ruby after it
                            // until {\r0}.
                            text = text + s;
                        }
                        else
                        {
                            ruby = ruby + s;
                        }

                        // 格納した分の文字列を削除する
                        line = line.Substring(s.Length);
                    }
                }

                // 残りの文字列を格納する
                if (text != string.Empty)
                {
                    // Trailing text is kept together with any unfinished ruby. If text is empty,
                    // ruby left after a {\r2} that has no {\r0} is discarded.
                    this.words.Add(new Word(text, ruby, ref _isItalic, ref _hasMark, ref _color));
                }
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Settable for serialization. If it is set to null, GetSize fails into its handler and
        /// returns SizeF.Empty.
        /// </summary>
        public List<Word> Words
        {
            get
            {
                try
                {
                    return this.words;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    this.words = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        public bool IsHorizontal
        {
            get
            {
                try
                {
                    return this.isHorizontalBox;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    this.isHorizontalBox = value;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// True as soon as any Word reports ruby or a mark, and false for an empty list. GetSize
        /// uses it to reserve one ruby-font height for the box.
        /// </summary>
        public bool HasRubyOrMark
        {
            get
            {
                try
                {
                    // ルビ、飾り文字チェック
                    for (int i = 0; i < this.words.Count; i++)
                    {
                        // ルビ、飾り文字がある場合
                        if (this.words[i].HasRubyOrMark)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch (System.Exception exc)
                {
                    SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 演出ボックスのサイズを取得
        /// </summary>
        /// <param name="graphics">サイズ計測に使用する印刷デバイスとなるグラフィックスオブジェクト</param>
        /// <param name="textFont">文字列描画で使用する文字サイズ</param>
        /// <param name="rubyFont">ルビ描画で使用する文字サイズ</param>
        /// <param name="isVerticalLine">縦書きの有無</param>
        /// <returns>演出ボックスのサイズ</returns>
        public virtual SizeF GetSize(Graphics graphics, Font textFont, Font rubyFont, Boolean isVerticalLine)
        {
            try
            {
                float width = 0.0f;
                float height = 0.0f;

                // 演出ボックスのサイズを算出
                for (int i = 0; i < this.words.Count; i++)
                {
                    // In a vertical line with a normal box, heights add up and the width is the
                    // widest word. Otherwise widths add up and the height is the tallest word.
                    // Example: words of 10×20 and 12×18 in a horizontal line give 22×20.
                    SizeF size = this.words[i].GetTextSize(graphics, textFont, isVerticalLine, this.IsHorizontal);
                    if (isVerticalLine && !this.IsHorizontal)
                    {
                        height += size.Height;
                        width = Math.Max(width, size.Width);
                    }
                    else
                    {
                        width += size.Width;
                        height = Math.Max(height, size.Height);
                    }
                }

                // ルビ、飾り文字がある場合
                if (this.HasRubyOrMark)
                {
                    // The ruby space goes on the cross axis, once for the whole box and not once
                    // per word. Continuing the example, a ruby font height of 8 gives 22×28.
                    float spaceRuby = rubyFont.GetHeight(graphics);
                    if (isVerticalLine && !this.IsHorizontal)
                    {
                        width += spaceRuby;
                    }
                    else
                    {
                        height += spaceRuby;
                    }
                }

                return new SizeF(width, height);
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // Callers get a zero size when measuring throws.
                return SizeF.Empty;
            }
        }

        /// <summary>
        /// 演出ボックスを描画
        /// </summary>
        /// <param name="graphics">描画に使用する印刷デバイスとなるグラフィックスオブジェクト</param>
        /// <param name="textFont">文字列描画で使用する文字フォント</param>
        /// <param name="rubyFont">ルビ描画で使用する文字フォント</param>
        /// <param name="location">描画位置</param>
        /// <param name="isVerticalLine">縦書きの有無</param>
        /// <param name="hasRubyLine">ルビの有無</param>
        /// <param name="isTopLine">行頭/行末の判定(true:行頭、false:行末)</param>
        /// <param name="useNarrowRuby">ルビを見やすく配置するための方法を使用するかどうか</param>
        public virtual void Draw(Graphics graphics, Font textFont, Font rubyFont, PointF location, Boolean isVerticalLine, Boolean hasRubyLine, Boolean isTopLine, Boolean useNarrowRuby)
        {
            try
            {
                // PointF is a value type, so advancing position leaves the caller's location
                // untouched.
                PointF position = location;
                float textFontHeight = textFont.GetHeight(graphics);
                float rubyFontHeight = rubyFont.GetHeight(graphics);

                // 縦中横ボックスの場合
                if (isVerticalLine && this.IsHorizontal)
                {
                    // Applies only to a horizontal box inside a vertical line, and adjusts the
                    // start point before any word is drawn.
                    float italicSpase = 0.0f;
                    bool hasRubyOrMark = false;

                    // 傾けた後のサイズが、指定の高さよりも小さくなるため、演出ボックス領域の上寄せを行う演出を行う
                    foreach (Word word in this.Words)
                    {
                        foreach (Charactor c in word.Text)
                        {
                            if (c.IsItalic)
                            {
                                italicSpase += c.GetSize(graphics, textFont, isVerticalLine, this.IsHorizontal).Width;
                            }
                        }
                        if (word.HasRubyOrMark)
                        {
                            hasRubyOrMark = true;
                        }
                    }
                    if (italicSpase > 0.0f)
                    {
                        // Raises the start by 30% of half the gap between the text font height and
                        // the total italic width. Example: a font height of 20 and an italic width
                        // of 10 give a rise of (20 − 10) / 2 × 0.3 = 1.5. A total wider than the
                        // font height moves it down instead.
                        position.Y -= (textFontHeight - italicSpase) / 2.0f * 0.3f;
                    }
                    if (hasRubyOrMark)
                    {
                        // Shifts down by one ruby-font height when any word has ruby or a mark.
                        position.Y += rubyFontHeight;
                    }
                }

                // Every Word gets the same flags and only position changes. Each advance uses the
                // size that GetTextSize reports for the same arguments GetSize uses.
                for (int i = 0; i < this.words.Count; i++)
                {
                    // 文字列を描画する
                    this.words[i].Draw(graphics, textFont, rubyFont, position, isVerticalLine, this.IsHorizontal, hasRubyLine, isTopLine, useNarrowRuby);

                    // 描画位置を更新する
                    if (isVerticalLine)
                    {
                        if (this.IsHorizontal)
                        {
                            position.X = position.X + this.words[i].GetTextSize(graphics, textFont, isVerticalLine, this.IsHorizontal).Width;

                            // 傾きのサイズを大きくする
                            float italicSpace = 0.0f;
                            foreach (Charactor c in this.words[i].Text)
                            {
                                if (c.IsItalic)
                                {
                                    italicSpace += c.GetSize(graphics, textFont, isVerticalLine, this.IsHorizontal).Width;
                                }
                            }

                            // Each italic character in the word just drawn lifts the following
                            // word by 30% of its width, so the lift accumulates across the box.
                            position.Y -= italicSpace * 0.3f;
                        }
                        else
                        {
                            // Stacked words in a vertical line move down by each word's height
                            // while X stays fixed.
                            position.Y = position.Y + this.words[i].GetTextSize(graphics, textFont, isVerticalLine, this.IsHorizontal).Height;
                        }
                    }
                    else
                    {
                        // Horizontal lines advance only along X, by each word's width.
                        position.X = position.X + this.words[i].GetTextSize(graphics, textFont, isVerticalLine, this.IsHorizontal).Width;
                    }
                }
            }
            catch (System.Exception exc)
            {
                SyveRex.ErrMsg.Show(exc, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
    #endregion
}
