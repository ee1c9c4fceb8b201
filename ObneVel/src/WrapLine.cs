/*
 * Splits one line of text with ruby markers into WrapWord objects, then measures and draws them
 * left to right with GDI+. The constructor splits the string on {\r1}, {\r2} and {\r0} markers. It
 * passes the same italic, mark and colour variables by reference to every word it creates, in
 * order. GetSize gives the line's height, and Draw moves down by that height on each wrap and
 * after the last word, changing the caller's point.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;

namespace ObneVel
{
    /// <summary>
    /// 折り返し処理を行う行を表すクラス。
    /// </summary>
    public class WrapLine
    {
        #region メンバ変数
        /// <summary>
        /// 行を構成するワードを格納するリスト。
        /// </summary>
        protected List<WrapWord> words;
        #endregion

        #region 構築
        /// <summary>
        /// WrapLineクラスの新しいインスタンスを初期化します。
        /// </summary>
        public WrapLine()
        {
            words = new List<WrapWord>();
        }
        /// <summary>
        /// 文字列を指定して、WrapLineクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="line">行の文字列。</param>
        /// <param name="_isItalic">イタリック体にするかどうかを示す値。</param>
        /// <param name="_hasMark">傍線の種類。</param>
        /// <param name="_color">文字色。</param>
        public WrapLine(string line, ref bool _isItalic, ref bool _hasMark, ref Color _color)
        {
            // Any exception is passed to ErrMsg.Show and swallowed. Because words is assigned
            // before the loop, it then holds the words added up to the failure.
            try
            {
                string text = string.Empty;
                string ruby = string.Empty;
                bool isText = true;
                words = new List<WrapWord>();
                // Each pattern is anchored with ^, so a marker counts only at the start of the
                // unparsed rest. {\r1} opens a ruby group, {\r2} switches from base text to ruby,
                // and {\r0} closes the group.
                Regex rubyRegex = new Regex(@"^\{\\r1\}");
                Regex rubyTermRegex = new Regex(@"^\{\\r2\}");
                Regex textRegex = new Regex(@"^\{\\r0\}");
                // Example: "ab{\r1}漢{\r2}かん{\r0}c" yields ("ab", ""), ("漢", "かん") and ("c", "").
                // The opening marker flushes "ab", the closing marker emits the pair, and "c" is
                // flushed after the loop.
                while (line.Length > 0)
                {
                    Match rubyMatch = rubyRegex.Match(line);
                    Match rubyTermMatch = rubyTermRegex.Match(line);
                    Match textMatch = textRegex.Match(line);
                    if (rubyMatch.Success)
                    {
                        // Opening a ruby group flushes the pending plain text as its own word with
                        // no ruby; empty pending text adds no word.
                        if (text != string.Empty)
                        {
                            words.Add(new WrapWord(text, string.Empty, ref _isItalic, ref _hasMark, ref _color));
                        }
                        text = string.Empty;
                        ruby = string.Empty;
                        isText = true;
                        line = line.Substring(rubyMatch.Length);
                    }
                    else if (rubyTermMatch.Success)
                    {
                        // Switching to ruby keeps the base text collected since {\r1} and drops
                        // any ruby gathered so far.
                        ruby = string.Empty;
                        isText = false;
                        line = line.Substring(rubyTermMatch.Length);
                    }
                    else if (textMatch.Success)
                    {
                        // The closing marker always adds a word, even when text and ruby are both
                        // empty, as in {\r1}{\r0}.
                        words.Add(new WrapWord(text, ruby, ref _isItalic, ref _hasMark, ref _color));
                        text = string.Empty;
                        ruby = string.Empty;
                        isText = true;
                        line = line.Substring(textMatch.Length);
                    }
                    else
                    {
                        // Unmarked input is consumed one char at a time into the base text or the
                        // ruby, depending on which side of {\r2} the parser is.
                        string s = line.Substring(0, 1);
                        if (isText)
                        {
                            text += s;
                        }
                        else
                        {
                            ruby += s;
                        }
                        line = line.Substring(s.Length);
                    }
                }
                // Trailing text keeps any ruby already collected, so an unclosed group still
                // carries its ruby. Ruby with empty base text adds no word.
                if (text != string.Empty)
                {
                    words.Add(new WrapWord(text, ruby, ref _isItalic, ref _hasMark, ref _color));
                }
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 行を構成するワードを格納するリストを取得または設定します。
        /// </summary>
        /// <value>行を構成するワードを格納するリスト。</value>
        public List<WrapWord> Words
        {
            get
            {
                try
                {
                    return this.words;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    this.words = value;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        /// <summary>
        /// ルビか傍線を持っているかどうかを示す値を取得します。
        /// </summary>
        /// <value>ルビか傍線を持っているかどうかを示す値。</value>
        public bool HasRubyOrMark
        {
            get
            {
                try
                {
                    for (int i = 0; i < this.words.Count; i++)
                    {
                        if (this.words[i].HasRubyOrMark)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Sizeを取得します。
        /// </summary>
        public virtual SizeF GetSize(Graphics graphics, Font textFont, Font rubyFont)
        {
            try
            {
                // Example: words of 20×16 and 30×18 with a ruby font height of 8.7 give 50×18, or
                // 50×26 when a word has ruby or a mark.
                float fWidth = 0;
                float fHeight = 0;
                for (int i = 0; i < this.words.Count; i++)
                {
                    SizeF size = this.words[i].GetTextSize(graphics, textFont, false, false);
                    fWidth += size.Width;
                    fHeight = Math.Max(fHeight, size.Height);
                }
                if (this.HasRubyOrMark)
                {
                    // Truncated to an integer, like the top-line shift in WrapWord.Draw.
                    fHeight += (int)rubyFont.GetHeight(graphics);
                }
                return new SizeF(fWidth, fHeight);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                return SizeF.Empty;
            }
        }
        /// <summary>
        /// 各ワードの文字と傍線を描画します。
        /// </summary>
        public void Draw(Graphics graphics, int controlWidth, Font textFont, Font rubyFont, ref PointF point, bool isTopLine)
        {
            try
            {
                for (int i = 0; i < this.words.Count; i++)
                {
                    // Only the word's first character is tested. With controlWidth 400 and a
                    // 12-wide first character, any X of 378 or more moves the word to X 10, one
                    // full GetSize height lower. 10 is both the left start and the right
                    // allowance.
                    if (point.X >= controlWidth - this.words[i].Text[0].GetSize(graphics, textFont, false, false).Width - 10)
                    {
                        point.X = 10;
                        point.Y += this.GetSize(graphics, textFont, rubyFont).Height;
                    }
                    this.words[i].Draw(graphics, controlWidth, textFont, rubyFont, ref point, this.HasRubyOrMark, isTopLine);
                    // WrapWord.Draw reports only wrap-driven Y changes, so X is advanced here by
                    // the word's measured width.
                    point.X += this.words[i].GetTextSize(graphics, textFont, false, false).Width;
                }
                // Leaves the point at the start of the next row, so the next WrapLine can be drawn
                // with the same point.
                point.X = 10;
                point.Y += this.GetSize(graphics, textFont, rubyFont).Height;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
