/*
 * Charactor holds one text unit (a string, an italic flag, a mark flag and a fill color) and
 * measures and draws it with GDI+. GetSize and Draw both build their font through GetFont and a
 * typographic StringFormat with the same flags, so the measured box and the drawn outline agree;
 * Draw calls GetSize first to place vertical glyphs. Three escaped tokens are swapped for a single
 * glyph before measuring or drawing, and the dash token is stretched 1.5 times along the line in
 * both. Apart from the parameterless constructor, each member wraps its body in try/catch, passes
 * any exception to SyveRex.ErrMsg.Show and then returns a fallback where it has a return value.
 * Color is kept out of XML and round-trips through the HexColor string instead.
 */
using System;
using System.Reflection;			// MethodBase
using System.Xml.Serialization;		// XmlIgnore Attribite
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;


namespace ZaltaLix {
	/// <summary>
	/// Instances are serialized as whole units, so the public parameterless constructor and the
	/// read/write properties below make up the persisted shape.
	/// </summary>
	[Serializable]
	public class Charactor {
		/// <summary>フチの幅</summary>
		protected const float BORDER_WIDTH = 3;
		/// <summary>ダッシュ線の部分の高さ</summary>
		protected const float DASH_HEIGHT = 3;
		/// <summary>フチの納色</summary>
		protected static Color BORDER_COLOR = Color.Black;


		/// <summary>
		/// Raw text of the unit; besides plain text it may hold one of the escaped tokens that
		/// GetSize and Draw substitute.
		/// </summary>
		private string charactor;
		private bool isItalic;
		private bool hasMark;
		private Color color;


		/// <summary>必要</summary>
		public Charactor() {
		}// init


		public Charactor(string _charactor, bool _isItalic, bool _hasMark, Color _color) {
			try {
				charactor = _charactor;
				isItalic = _isItalic;
				hasMark = _hasMark;
				color = _color;
			}
			catch (Exception e) {
				SyveRex.ErrMsg.Show(e,
					Assembly.GetExecutingAssembly(),
					MethodBase.GetCurrentMethod());
			}
		}// init (2)


		public string Char {
			get {
				try {
					return charactor;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
				// Reached only if the try block threw and the error was reported; the same
				// fallback pattern repeats in the other getters.
				return string.Empty;
			}
			set {
				try {
					charactor = value;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
			}
		}// charactor


		public bool IsItalic {
			get {
				try {
					return isItalic;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
				return false;
			}
			set {
				try {
					isItalic = value;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
			}
		}// isItalic


		public bool HasMark {
			get {
				try {
					return hasMark;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
				return false;
			}
			set {
				try {
					hasMark = value;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
			}
		}// hasMark

		
		/// <summary>
		/// XmlSerializer cannot write Color usefully, so it is skipped here and HexColor carries
		/// the value instead.
		/// </summary>
		[XmlIgnore]
		public Color Color {
			get {
				try {
					return color;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
				return Color.Empty;
			}
			set {
				try {
					color = value;
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
			}
		}// Color


		public string HexColor {
			get {
				try {
					// ToArgb packs alpha, red, green and blue into one int and "X" prints it in
					// hex, so opaque red (ARGB FF,FF,00,00) becomes "0xFFFF0000".
					return "0x" + color.ToArgb().ToString("X");
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
				return string.Empty;
			}
			set {
				try {
					// The first two characters are dropped whatever they are, and HexNumber
					// parsing of eight digits gives the same signed int that ToArgb produced; a
					// malformed string lands in the catch and leaves color unchanged.
					color = Color.FromArgb(int.Parse(value.Substring("0x".Length), System.Globalization.NumberStyles.HexNumber));
				}
				catch (Exception e) {
					SyveRex.ErrMsg.Show(e,
						Assembly.GetExecutingAssembly(),
						MethodBase.GetCurrentMethod());
				}
			}
		}// HexColor


		/// <summary>描画用のフォントを取得する。</summary>
		public Font GetFont(Font font, bool isVerticalLine, bool isHorizontalBox) {
			try {
				// The last Font argument asks GDI for a vertical font, set only when the line is
				// vertical and the box is not horizontal; the style is always Regular because
				// italic is done by shearing in Draw.
				if (isVerticalLine)
					return new Font(font.FontFamily, font.Size, FontStyle.Regular, font.Unit, font.GdiCharSet, !isHorizontalBox);// 横字組
				else
					return new Font(font.FontFamily, font.Size, FontStyle.Regular, font.Unit, font.GdiCharSet, false);	// ヨコ組
			}
			catch (Exception e) {
				SyveRex.ErrMsg.Show(e,
					Assembly.GetExecutingAssembly(),
					MethodBase.GetCurrentMethod());
			}
			return null;
		}


		/// <summary>指定した文字をGraphicsで描画した場合のサイズを得る</summary>
		public SizeF GetSize(Graphics graphics, Font font, bool isVerticalLine, bool isHorizontalBox) {
			try {
				SizeF size;

				// The caller's font is copied, so the caller still owns it and this method
				// disposes only its own copy below.
				Font fontReal = GetFont(font, isVerticalLine, isHorizontalBox);
				StringFormat format = new StringFormat(StringFormat.GenericTypographic);
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;// 末尾の空白を正確に評価する。初期値はオフ。
				if (isVerticalLine && !isHorizontalBox)
					format.FormatFlags |= StringFormatFlags.DirectionVertical;
				// An effectively unbounded layout area keeps MeasureString from wrapping the text.
				SizeF extent = new SizeF(int.MaxValue, int.MaxValue);

				// The dash token is measured as one dash glyph and then widened 1.5 times along
				// the line direction, matching the scaling Draw applies to its outline.
				if (charactor == "\\D") {
					size = graphics.MeasureString("―", fontReal, extent, format);
					if (isVerticalLine && !isHorizontalBox)
						size.Height *= 1.5f;
					else
						size.Width *= 1.5f;
				}
				else if (charactor == "\\,") {
					size = graphics.MeasureString(",", fontReal, extent, format);
				}
				else if (charactor == "\\\\") {
					size = graphics.MeasureString("\\", fontReal, extent, format);
				}
				else {
					size = graphics.MeasureString(charactor, fontReal, extent, format);
				}
				format.Dispose();
				fontReal.Dispose();
				return size;
			}
			catch (Exception e) {
				SyveRex.ErrMsg.Show(e,
					Assembly.GetExecutingAssembly(),
					MethodBase.GetCurrentMethod());
			}
			return SizeF.Empty;
		}// GetSize


		/// <summary>Graphicsに描画する。</summary>
		public void Draw(Graphics graphics, Font font, PointF point, bool isTopLine, bool isVerticalLine, bool isHorizontalBox, bool isRuby, float scale) {
			try {
				SizeF size = GetSize(graphics, font, isVerticalLine, isHorizontalBox);
				Font fontReal = GetFont(font, isVerticalLine, isHorizontalBox);

				// For vertical columns the given point marks the right edge, so the glyph is moved
				// left by its measured width.
				if (isVerticalLine && !isHorizontalBox) point.X -= size.Width;

				GraphicsPath path = new GraphicsPath();
				// AddString takes the em size in device pixels, so points are converted: a
				// 12-point font at 96 dpi gives 16 pixels.
				float pixelSize = fontReal.SizeInPoints * graphics.DpiY / 72f;
				float height = fontReal.GetHeight(graphics);

				StringFormat format = new StringFormat(StringFormat.GenericTypographic);
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;// 末尾の空白を正確に評価する。初期値はオフ。
				if (isVerticalLine && !isHorizontalBox)
					format.FormatFlags |= StringFormatFlags.DirectionVertical;// Verticalの場合、横字組するには、ここを切る。

				Brush brush = new SolidBrush(color);
				// The outline is stroked before it is filled, so the fill covers the inner half of
				// the 5-pixel pen and about 2.5 pixels of black border stay visible around the
				// glyph.
				Pen pen = new Pen(Color.Black, 5f);// 納の太さは縦横に特に意味はない様子
				pen.LineJoin = LineJoin.Round;

				Matrix matrix = new Matrix();
				// Every transform is appended, so the path is first moved to the origin, then
				// scaled and sheared around that point, and finally moved back at the end.
				matrix.Translate(-point.X, -point.Y, MatrixOrder.Append);
				if (charactor == "\\D") {
					path.AddString("―", fontReal.FontFamily, (int)fontReal.Style, pixelSize, point, format);
					if (isVerticalLine && !isHorizontalBox)
						matrix.Scale(1, 1.5f, MatrixOrder.Append);
					else
						matrix.Scale(1.5f, 1, MatrixOrder.Append);
				}
				else if (charactor == "\\,") {
					path.AddString(",", fontReal.FontFamily, (int)fontReal.Style, pixelSize, point, format);
				}
				else if (charactor == "\\\\") {
					path.AddString("\\", fontReal.FontFamily, (int)fontReal.Style, pixelSize, point, format);
				}
				else {
					path.AddString(charactor, fontReal.FontFamily, (int)fontReal.Style, pixelSize, point, format);
				}

				// The extra scale stretches only along the line: vertically for vertical lines,
				// horizontally otherwise.
				if (scale != 1f) {
					if (isVerticalLine)
						matrix.Scale(1, scale, MatrixOrder.Append);
					else
						matrix.Scale(scale, 1, MatrixOrder.Append);
				}

				#region italic
				if (isItalic) {
					if (isVerticalLine) {
						matrix.Translate(-height / 2, 0, MatrixOrder.Append);
						// Shear(0, -0.3) moves each point by -0.3 times its x offset along y,
						// after the path is centered on height/2, so the column leans about its
						// middle.
						matrix.Shear(0, -0.3f, MatrixOrder.Append);
						matrix.Translate(height / 2, 0, MatrixOrder.Append);
					}
					else {
						// Ascent over em height gives the baseline's distance below the glyph top,
						// so the shear pivots on the baseline; a point 10 pixels above it shifts 3
						// pixels right.
						matrix.Translate(0, -height * font.FontFamily.GetCellAscent(FontStyle.Regular) / font.FontFamily.GetEmHeight(FontStyle.Regular), MatrixOrder.Append);
						matrix.Shear(-0.3f, 0, MatrixOrder.Append);
						matrix.Translate(0, height * font.FontFamily.GetCellAscent(FontStyle.Regular) / font.FontFamily.GetEmHeight(FontStyle.Regular), MatrixOrder.Append);
					}
					// Italic ruby text gets a further fixed offset, a fraction of the line height,
					// chosen by orientation and by whether it sits on the top or bottom line.
					if (isRuby) {
						if (isVerticalLine) {
							if (isHorizontalBox)
								matrix.Translate(0, height * 0.15f, MatrixOrder.Append);
							else if (isTopLine)
								matrix.Translate(0, -height * 0.45f, MatrixOrder.Append);
							else // bottomLine
								matrix.Translate(0, height * 0.45f, MatrixOrder.Append);
						}
						else if (isTopLine) {
							matrix.Translate(height * 0.6f, 0, MatrixOrder.Append);
						}
						else { // bottomLine
							matrix.Translate(-height * 0.3f, 0, MatrixOrder.Append);
						}
					}
				}
				#endregion

				matrix.Translate(point.X, point.Y, MatrixOrder.Append);
				path.Transform(matrix);
				matrix.Dispose();

				// Stroke first and fill second, as the pen comment explains; swapping them would
				// paint the border over the fill.
				graphics.DrawPath(pen, path);
				graphics.FillPath(brush, path);

				pen.Dispose();
				brush.Dispose();
				format.Dispose();
				path.Dispose();
				fontReal.Dispose();
			}
			catch (Exception e) {
				SyveRex.ErrMsg.Show(e,
					Assembly.GetExecutingAssembly(),
					MethodBase.GetCurrentMethod());
			}
		}// Draw


		#region GetLength
		/// <summary>
		/// Gives this unit's length from a lookup keyed by its text: 0 for an empty string, the
		/// stored value when the key exists, and 1 otherwise.
		/// </summary>
		public float GetLength(Dictionary<string, float> lengthDictionary) {
			try {
				if (charactor.Length <= 0)
					return 0;

				// With a table of {"ab": 2} the text "ab" gives 2 and "c" gives 1; null text
				// throws inside the try and yields 0.
				if (lengthDictionary.ContainsKey(charactor))
					return lengthDictionary[charactor];
				else
					return 1f; // 指定した鍵がなかったら
			} catch (Exception e) {
				SyveRex.ErrMsg.Show(e,
					Assembly.GetExecutingAssembly(),
					MethodBase.GetCurrentMethod());
			}
			return 0;
		}// GetLength
		#endregion
	}// Charactor
}
