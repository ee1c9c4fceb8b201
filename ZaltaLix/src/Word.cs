/*
 * Holds one run of text plus its ruby as two lists of Charactor, builds them from strings carrying
 * inline control sequences, measures them, and draws them along a horizontal or vertical line. The
 * two-string constructor parses text first and ruby second through SetCharactors, threading
 * italic, mark and color state by reference, so formatting left open in one string carries into
 * the next and back to the caller. Draw lays out the text, then spreads the ruby evenly over the
 * text's length, using GetTextSize and GetRubySize for the two extents. Every member catches
 * exceptions, reports them through SyveRex.ErrMsg.Show and returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace ZaltaLix
{
	/// <summary>
	/// One text run with its ruby; both lists start empty and are replaced wholesale by the parsing
	/// constructor or the setters.
	/// </summary>
	[Serializable]
	public class Word
	{
		#region プロパティ

		/// <summary>
		/// 文全体の<see cref="Charactor"/>の実体コレクション
		/// </summary>
		private List<Charactor> text;
		/// <summary>
		/// 文全体の<see cref="Charactor"/>の実体コレクション
		/// </summary>
		public List<Charactor> Text
		{
			// Assigning null here makes the Count calls in HasRubyOrMark, GetTextSize and Draw
			// throw, which those members catch and report.
			get
			{
				try
				{
					return this.text;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					this.text = value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// 文全体のルビの実体コレクション
		/// </summary>
		private List<Charactor> ruby;
		/// <summary>
		/// 文全体のルビの実体コレクション
		/// </summary>
		public List<Charactor> Ruby
		{
			// Draw and HasRubyOrMark expect this list to be non-null; an empty list means the word
			// has no ruby and Draw skips the ruby pass.
			get
			{
				try
				{
					return this.ruby;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
			set
			{
				try
				{
					this.ruby = value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
			}
		}
		#endregion

		#region プロパティ以外で外から見えるもの

		/// <summary>
		/// ルビまたは強調点の有無を取得します。
		/// </summary>
		public bool HasRubyOrMark
		{
			// True when there is any ruby or when any text Charactor has a mark; marks on ruby
			// characters are not examined.
			get
			{
				try
				{
					if (this.ruby.Count > 0)
					{
						return true;
					}
					for (int i = 0; i < this.text.Count; i++)
					{
						if (this.text[i].HasMark)
						{
							return true;
						}
					}
					return false;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return false;
				}
			}
		}

		/// <summary>
		/// 調整文字列を含む文字列を、<see cref="Charactor"/>のコレクションにして返します。
		/// </summary>
		/// <param name="charactors">Charactorのコレクションを格納するための変数</param>
		/// <param name="str">変換する文字列</param>
		/// <param name="_isItalic">斜体であるかどうか（必要に応じて「調整文字」に準ずる）</param>
		/// <param name="_hasMark">傍線・傍点があるかどうか（必要に応じて「調整文字」に準ずる）</param>
		/// <param name="_color">文字色（必要に応じて「調整文字」に準ずる）</param>
		protected static void SetCharactors(ref List<Charactor> charactors, string str, ref bool _isItalic, ref bool _hasMark, ref Color _color)
		{
			try
			{
				// The caller's list is replaced by a new one, so any previous contents are
				// discarded rather than appended to.
				charactors = new List<Charactor>();
				// Every pattern is anchored with ^, so each loop pass tests only the start of the
				// remaining string and consumes exactly one token.
				Regex regexItalicOn = new Regex(@"^\{\\i1\}");
				Regex regexItalicOff = new Regex(@"^\{\\i0\}");
				Regex regexMarkOn = new Regex(@"^\{\\m1\}");
				Regex regexMarkOff = new Regex(@"^\{\\m0\}");
				// Decimal and hex forms cannot both match: in "{\c0x...}" the decimal pattern
				// needs "}" right after the digits and fails on the "x".
				Regex regexColorNormal = new Regex(@"^\{\\c([\-]?[0-9]+)\}");
				Regex regexColorHtml = new Regex(@"^\{\\c0x([0-9A-Fa-f]+)\}");
				Regex regexEscapeD = new Regex(@"^\\D");
				Regex regexEscapeComma = new Regex(@"^\\\,");
				Regex regexEscapeBackslash = new Regex(@"^\\\\");

				// Each branch shortens str by at least one character, which ends the loop; an
				// empty input yields an empty list.
				while (str.Length > 0)
				{
					Match mItalicOn = regexItalicOn.Match(str);
					Match mItalicOff = regexItalicOff.Match(str);
					Match mMarkOn = regexMarkOn.Match(str);
					Match mMarkOff = regexMarkOff.Match(str);
					Match mColorNormal = regexColorNormal.Match(str);
					Match mColorHtml = regexColorHtml.Match(str);
					Match mEscapeD = regexEscapeD.Match(str);
					Match mEscapeComma = regexEscapeComma.Match(str);
					Match mEscapeBackslash = regexEscapeBackslash.Match(str);

					// Format switches change only the by-ref state and add no Charactor, e.g.
					// "{\i1}A{\i0}B" gives italic A, then upright B.
					if (mItalicOn.Success)
					{
						_isItalic = true;
						str = str.Substring(mItalicOn.Length);

					}
					else if (mItalicOff.Success)
					{
						_isItalic = false;
						str = str.Substring(mItalicOff.Length);

					}
					else if (mMarkOn.Success)
					{
						_hasMark = true;
						str = str.Substring(mMarkOn.Length);

					}
					else if (mMarkOff.Success)
					{
						_hasMark = false;
						str = str.Substring(mMarkOff.Length);

					}
					else if (mColorNormal.Success)
					{
						_color = Color.FromArgb(Int32.Parse(mColorNormal.Groups[1].Value));
						str = str.Substring(mColorNormal.Length);

					}
					else if (mColorHtml.Success)
					{
						// The hex digits become one ARGB integer, e.g. "{\c0xFFFF0000}" parses to
						// -65536 and FromArgb gives opaque red.
						_color = Color.FromArgb(Int32.Parse(mColorHtml.Groups[1].Value, System.Globalization.NumberStyles.HexNumber));
						str = str.Substring(mColorHtml.Length);

					}
					else if (mEscapeD.Success)
					{
						// The escapes keep their two-character form, backslash included, as a
						// single Charactor instead of being unescaped.
						charactors.Add(new Charactor(@"\D", _isItalic, _hasMark, _color));
						str = str.Substring(mEscapeD.Length);

					}
					else if (mEscapeComma.Success)
					{
						charactors.Add(new Charactor(@"\,", _isItalic, _hasMark, _color));
						str = str.Substring(mEscapeComma.Length);

					}
					else if (mEscapeBackslash.Success)
					{
						charactors.Add(new Charactor(@"\\", _isItalic, _hasMark, _color));
						str = str.Substring(mEscapeBackslash.Length);

					}
					else
					{
						// GetNextTextElement takes a whole text element, so surrogate pairs and
						// combining sequences stay together in one Charactor.
						string ch = StringInfo.GetNextTextElement(str);
						charactors.Add(new Charactor(ch, _isItalic, _hasMark, _color));
						str = str.Substring(ch.Length);
					}
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 文全体のサイズを返します。
		/// </summary>
		/// <param name="graphics">Graphics</param>
		/// <param name="font">Font</param>
		/// <param name="isVerticalLine">文の差し込む方向が縦かどうか</param>
		/// <param name="isHorizontalBox">縦書き用の枠組みでない横方向の枠組みか（縦線かつ横枠のみオン）</param>
		/// <returns>文全体のサイズ</returns>
		public SizeF GetTextSize(Graphics graphics, Font font, bool isVerticalLine, bool isHorizontalBox)
		{
			try
			{
				float width = 0;
				float height = 0;
				// Sizes add along the line and the maximum is taken across it, e.g. horizontal
				// chars 10x12 and 8x12 give 18x12; an empty list gives 0x0.
				for (int i = 0; i < this.text.Count; i++)
				{
					SizeF charSize = this.text[i].GetSize(graphics, font, isVerticalLine, isHorizontalBox);
					if (isVerticalLine && !isHorizontalBox)
					{
						height += charSize.Height;
						width = Math.Max(width, charSize.Width);
					}
					else
					{
						width += charSize.Width;
						height = Math.Max(height, charSize.Height);
					}
				}
				return new SizeF(width, height);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return SizeF.Empty;
			}
		}

		/// <summary>
		/// ルビ全体のサイズを返します。
		/// </summary>
		/// <param name="graphics">Graphics</param>
		/// <param name="font">Font</param>
		/// <param name="isVerticalLine">文の差し込む方向が縦かどうか</param>
		/// <param name="isHorizontalBox">縦書き用の枠組みでない横方向の枠組みか（縦線かつ横枠のみオン）</param>
		/// <returns>ルビ全体のサイズ</returns>
		public SizeF GetRubySize(Graphics graphics, Font font, bool isVerticalLine, bool isHorizontalBox)
		{
			// Same accumulation as GetTextSize, applied to the ruby list with whatever font the
			// caller passes.
			try
			{
				float width = 0;
				float height = 0;
				for (int i = 0; i < this.ruby.Count; i++)
				{
					SizeF charSize = this.ruby[i].GetSize(graphics, font, isVerticalLine, isHorizontalBox);
					if (isVerticalLine && !isHorizontalBox)
					{
						height += charSize.Height;
						width = Math.Max(width, charSize.Width);
					}
					else
					{
						width += charSize.Width;
						height = Math.Max(height, charSize.Height);
					}
				}
				return new SizeF(width, height);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return SizeF.Empty;
			}
		}

		/// <summary>
		/// 文とルビと強調記号を描画します。
		/// </summary>
		/// <param name="graphics">Graphics(描画領域のGraphics)</param>
		/// <param name="textFont">文のフォント</param>
		/// <param name="rubyFont">ルビのフォント</param>
		/// <param name="point">開始位置</param>
		/// <param name="isVerticalLine">線の方向は縦か</param>
		/// <param name="isHorizontalBox">縦書き用の枠組みでない横方向の枠組みか（縦線かつ横枠のみオン）</param>
		/// <param name="hasRubyLine">ルビ用の行が含まれているか</param>
		/// <param name="isTopLine">線はルビ用か</param>
		/// <param name="useNarrowRuby">狭額縁調整を行うのであればtrue</param>
		public void Draw(Graphics graphics, Font textFont, Font rubyFont, PointF point, bool isVerticalLine, bool isHorizontalBox, bool hasRubyLine, bool isTopLine, bool useNarrowRuby)
		{
			try
			{
				// Text is placed first and ruby second, each starting again from point.
				PointF pos = point; // 文かルビの左上の描画位置

				float width;	// 文の全体の幅、または高さ
				float space;	// ルビ文字同士のスペース（0以上）
				float espRate;	// ルビの絶対値補正

				float textFontHeight = textFont.GetHeight(graphics);
				float rubyFontHeight = rubyFont.GetHeight(graphics);

				// まず文を描く
				pos = point;

				// pointはこれから描く線の先頭位置
				// ルビ付きの文で、ルビ用の線を描くときは、ルビの挿し込み方向の分ずらす
				if (hasRubyLine & isTopLine)
				{
					if (isVerticalLine & !isHorizontalBox)
					{
						pos.X -= rubyFontHeight;
					}
					else
					{
						pos.Y += rubyFontHeight;
					}
				}

				for (int i = 0; i < this.text.Count; i++)
				{
					this.text[i].Draw(graphics, textFont, pos, isTopLine, isVerticalLine, isHorizontalBox, false, 1);
					if (isVerticalLine)
					{
						if (isHorizontalBox)
						{
							float textWidth = this.text[i].GetSize(graphics, textFont, isVerticalLine, isHorizontalBox).Width;
							pos.X += textWidth;
							// In a horizontal box on a vertical line, an italic character also
							// raises the pen by 30 percent of its width.
							if (this.text[i].IsItalic)
							{
								pos.Y -= textWidth * 0.3f;
							}
						}
						else
						{
							pos.Y += this.text[i].GetSize(graphics, textFont, isVerticalLine, isHorizontalBox).Height;
						}
					}
					else
					{
						pos.X += this.text[i].GetSize(graphics, textFont, isVerticalLine, isHorizontalBox).Width;
					}
				}

				// ルビを描く
				if (this.ruby.Count > 0)
				{
					pos = point;
					if (!isTopLine)
					{
						if (isVerticalLine)
						{
							if (!isHorizontalBox)
							{
								pos.X -= textFontHeight;
							}
						}
						else
						{
							pos.Y += textFontHeight;
						}
					}
					if (isVerticalLine & isHorizontalBox)
					{
						pos.Y -= rubyFontHeight;
					}

					// pos.Xまたはpos.Yは枠の上端（縦線の場合）、または左端（横線の場合）となっている。
					// 文とルビの長さに応じて、ルビ文字同士を等間隔にしながら描く。


					// 作成済みの文のサイズを取得する
					// 縦線かつ横枠でない場合は高さを受け取る
					if (isVerticalLine && !isHorizontalBox)
					{
						// width is the text extent along the line and espRate first holds the ruby
						// extent; espRate is then reused as the ruby scale factor.
						width = GetTextSize(graphics, textFont, isVerticalLine, isHorizontalBox).Height;
						espRate = GetRubySize(graphics, rubyFont, isVerticalLine, isHorizontalBox).Height;
					}
					else
					{
						width = GetTextSize(graphics, textFont, isVerticalLine, isHorizontalBox).Width;
						espRate = GetRubySize(graphics, rubyFont, isVerticalLine, isHorizontalBox).Width;
					}

					// 幅からすべての文字の合計のスペースの差を計算する
					float spaceSum = width - espRate;

					// 文がルビ以上の長さの場合
					if (spaceSum >= 0)
					{
						// スペースを文字数で割って、各文字間で平均を取る。
						space = spaceSum / this.ruby.Count;

						// スペースがある（文≧ルビ）場合は絶対値補正をしない
						espRate = 1;
						if (isVerticalLine && !isHorizontalBox)
						{
							pos.Y += space / 2;
						}
						else
						{
							pos.X += space / 2;
						}
					}

					// ルビのほうが長い（ルビ＞文）場合
					else
					{
						// ルビのスペースはもうないので0
						space = 0;

						// 狭額縁
						if (useNarrowRuby)
						{
							// ルビのスペースもない（額縁がない）ので全体の差はない
							spaceSum = 0;
							// ルビの広さを文にあわせて圧縮する
							espRate = width / espRate;
						}

						// そうでない場合
						else
						{
							// Otherwise ruby keeps its size and is centred by the negative half
							// difference, e.g. text 30, ruby 40 starts 5 before the text.
							espRate = 1;
							if (isVerticalLine && !isHorizontalBox)
							{
								pos.Y += spaceSum / 2;
							}
							else
							{
								pos.X += spaceSum / 2;
							}
						}
					}

					// 一文字ずつルビを描く
					for (int i = 0; i < this.ruby.Count; i++)
					{
						// espRate is handed to Charactor.Draw as well as used below to scale each
						// advance, so drawing and stepping use the same factor.
						this.ruby[i].Draw(graphics, rubyFont, pos, isTopLine, isVerticalLine, isHorizontalBox, true, espRate);
						if (isVerticalLine)
						{
							if (isHorizontalBox)
							{
								float rubyWidth = this.ruby[i].GetSize(graphics, rubyFont, isVerticalLine, isHorizontalBox).Width * espRate + space;
								pos.X += rubyWidth;
								if (this.ruby[i].IsItalic)
								{
									pos.Y -= rubyWidth * 0.3f;
								}
							}
							else
							{
								pos.Y += this.ruby[i].GetSize(graphics, rubyFont, isVerticalLine, isHorizontalBox).Height * espRate + space;
							}
						}
						else
						{
							
							pos.X += this.ruby[i].GetSize(graphics, rubyFont, isVerticalLine, isHorizontalBox).Width * espRate + space;
						}
					}
					// ルビが終わったら終わり
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		#endregion

		#region このクラスのインスタンスを作る
		/// <summary>
		/// Creates an empty word with both lists ready, so every member can be called on it.
		/// </summary>
		public Word()
		{
			try
			{
				this.text = new List<Charactor>();
				this.ruby = new List<Charactor>();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 調整文字列を含む文字列から、Word（文＋ルビ文字列）を作るコンストラクタ
		/// </summary>
		/// <param name="_text">文字列（文）</param>
		/// <param name="_ruby">ルビの文字列</param>
		/// <param name="_isItalic">斜体であるかどうか（必要に応じて「調整文字」に準ずる）</param>
		/// <param name="_hasMark">傍線・傍点があるかどうか（必要に応じて「調整文字」に準ずる）</param>
		/// <param name="_color">文字色（必要に応じて「調整文字」に準ずる）</param>
		public Word(string _text, string _ruby, ref bool _isItalic, ref bool _hasMark, ref Color _color)
		{
			// Text is parsed before ruby, so a switch left on at the end of _text, such as "{\m1}"
			// with no "{\m0}", also applies to the ruby and stays set in the caller's variables.
			try
			{
				SetCharactors(ref this.text, _text, ref _isItalic, ref _hasMark, ref _color);
				SetCharactors(ref this.ruby, _ruby, ref _isItalic, ref _hasMark, ref _color);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		#endregion

	}
}
