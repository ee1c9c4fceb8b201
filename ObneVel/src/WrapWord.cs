/*
 * Draws one word's characters and its ruby with GDI+, wrapping character by character at the
 * control's right edge. On the top line the text is pushed down to leave room for ruby above it;
 * on other lines the ruby goes below the text. Narrower ruby is spread evenly over the base text.
 * Wider ruby is either scaled down or centred with overhang, depending on
 * EditorConfig.Current.UseNarrowRuby.
 */
using System;
using System.Drawing;
using ZaltaLix;

namespace ObneVel
{
    /// <summary>
    /// 折り返し処理を行うワードを表すクラス。
    /// </summary>
    public class WrapWord : Word
    {
        #region メンバ変数
        #endregion

        #region 構築
        /// <summary>
        /// WrapWordクラスの新しいインスタンスを初期化します。
        /// </summary>
        public WrapWord()
            : base()
        {
        }
        /// <summary>
        /// 文字列と、他の情報を指定して、WrapWordクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="_text">ワードを構成する文字列。</param>
        /// <param name="_ruby">ルビの文字列。</param>
        /// <param name="_isItalic">イタリック体にするかどうかを示す値。</param>
        /// <param name="_hasMark">傍線の種類。</param>
        /// <param name="_color">文字色。</param>
        public WrapWord(string _text, string _ruby, ref bool _isItalic, ref bool _hasMark, ref Color _color)
            : base(_text, _ruby, ref _isItalic, ref _hasMark, ref _color)
        {
        }
        #endregion

        #region プロパティ
        #endregion

        #region メソッド
        /// <summary>
        /// ワードの各文字、ルビ、傍線を描画します。
        /// </summary>
        public void Draw(Graphics graphics, int controlWidth, Font textFont, Font rubyFont, ref PointF point, bool hasRubyLine, bool isTopLine)
        {
            try
            {
                PointF drawPointer = point;
                PointF rubyStart = point;
                float wrapOffset = 0;
                float fTermWidth;
                float fLeftMargin;
                float fScale;
                float textHeight = textFont.GetHeight(graphics);
                float rubyHeight = rubyFont.GetHeight(graphics);
                drawPointer = point;
                // Shifts the characters down by the truncated ruby height, so ruby placed at the
                // original Y sits above them.
                if (hasRubyLine & isTopLine)
                {
                    drawPointer.Y += (int)rubyHeight;
                }
                // 文字列
                for (int i = 0; i < this.Text.Count; i++)
                {
                    // Each character wraps on its own when X is strictly past the right allowance.
                    // Each wrap adds that character's height to wrapOffset.
                    if (drawPointer.X > controlWidth - this.Text[i].GetSize(graphics, textFont, false, false).Width - 10)
                    {
                        drawPointer.X = 10;
                        drawPointer.Y += this.Text[i].GetSize(graphics, textFont, false, false).Height;
                        wrapOffset += this.Text[i].GetSize(graphics, textFont, false, false).Height;
                    }
                    if (i == 0)
                    {
                        // Takes X after any wrap before the first character, and Y without the
                        // top-line ruby shift, so top-line ruby lands in the reserved space.
                        rubyStart = new PointF(drawPointer.X, point.Y + wrapOffset);
                    }
                    this.Text[i].Draw(graphics, textFont, drawPointer,
                        isTopLine,
                        false,
                        false,
                        false, 1);
                    drawPointer.X += this.Text[i].GetSize(graphics, textFont, false, false).Width;
                }
                // ルビ文字列
                if (this.Ruby.Count > 0)
                {
                    // Ruby placement restarts from where the word's first character was drawn, not
                    // where character drawing ended.
                    drawPointer = rubyStart;
                    // Off the top line, ruby sits one truncated text-font height below the first
                    // character's row.
                    if (!isTopLine)
                    {
                        drawPointer.Y += (int)textHeight;
                    }
                    float baseTextWidth = this.GetTextSize(graphics, textFont, false, false).Width;
                    float rubyTextWidth = this.GetRubySize(graphics, rubyFont, false, false).Width;
                    fTermWidth = baseTextWidth - rubyTextWidth;
                    if (fTermWidth >= 0)
                    {
                        // Example: base 40 wide with two ruby characters totalling 20 gives a gap
                        // of 10 each. The run starts 5 in and ends 5 short, centred. Ruby.Count is
                        // above zero here, so the division is defined.
                        fLeftMargin = (fTermWidth) / this.Ruby.Count;
                        fScale = 1;
                        drawPointer.X += fLeftMargin / 2;
                    }
                    else
                    {
                        fLeftMargin = 0;
                        // Example: base 20 and ruby 30 give a scale of about 0.67, so the squeezed
                        // ruby fits exactly from the base's left edge.
                        if (EditorConfig.Current.UseNarrowRuby)
                        {
                            fTermWidth = 0;
                            // 詰める
                            fScale = baseTextWidth / rubyTextWidth;
                        }
                        else
                        {
                            fScale = 1;
                            // Without narrowing, ruby 30 over base 20 starts 5 left of the text
                            // and overhangs each end by 5.
                            drawPointer.X += fTermWidth / 2;
                        }
                    }
                    for (int i = 0; i < this.Ruby.Count; i++)
                    {
                        this.Ruby[i].Draw(graphics, rubyFont, drawPointer,
                            isTopLine,
                            false,
                            false,
                            true, fScale);
                        // Ruby is drawn as one unwrapped run, so a word broken across rows keeps
                        // its ruby on its first character's row.
                        drawPointer.X += this.Ruby[i].GetSize(graphics, rubyFont, false, false).Width * fScale + fLeftMargin;
                    }
                }
                // Only Y is returned to the caller, moved by the wrapping done while drawing the
                // characters; the line advances X itself by the word's measured width.
                point.Y += wrapOffset;

            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
