/*
 * Converts between a subtitle XML document and the editor's ZentalioData in both directions.
 * Import first reads every LayoutItem into a dictionary keyed by index. It then turns each
 * SubtitleItem into a SubLineData whose text carries inline tags for color, italics, ruby and line
 * breaks. Export works the other way: it groups timed lines by a layout name built from alignment,
 * arrangement, italics and first-character color, writes one LayoutItem per distinct name, and
 * writes one SubtitleItem per line that points at its layout's index. Both directions share the
 * packed FontColor value, TextAlign 1 meaning HEAD, and the [base;reading] ruby syntax.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;

namespace ObneVel
{
	/// <summary>
	/// X-Subtitle 形式でインポート・エクスポートを行うクラスです。
	/// </summary>
	public static class XSubtitleIO
	{
		/// <summary>
		/// 指定したファイルからインポートを行います。
		/// </summary>
		public static ZentalioData Import(string fileName)
		{
			ZentalioData data = new ZentalioData();

			// DTD processing is ignored and no resolver is set, so DTD content and external
			// references are not resolved. The whole document is loaded before the reader is
			// disposed.
			var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			XDocument doc;
			using (var reader = XmlReader.Create(fileName, readerSettings))
			{
				doc = XDocument.Load(reader);
			}
			XElement TMPGEncVMESubtitleTextFormat = doc.Root;
			// A layout is keyed by its index attribute, or by its position when the attribute is
			// missing or not an integer. ToDictionary throws on a duplicate key, so two items that
			// end up with the same index make the import fail.
			var layouts = TMPGEncVMESubtitleTextFormat.Element("Layout").Elements("LayoutItem").Select((item, i) =>
			{
				int index;
				if (!Int32.TryParse(item.Attribute("index")?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
				{
					index = i;
				}
				int color;
				ulong fontColor;
				bool isItalic;
				int fontItalic;
				int? h;
				int v;
				ZaltaLix.EnumAlignment alignment;
				ZaltaLix.EnumArrangement arrangement;
				int itextalign;
				// Red, green and blue sit in bits 36-43, 20-27 and 4-11. For example,
				// 0x0FFF0FF0000000F0 gives 0xFF, 0x00 and 0x0F, and the result is always fully
				// opaque. An unparsable value, or the value CreateLayout writes for white, becomes
				// white.
				if (!UInt64.TryParse(item.Element("FontColor").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out fontColor) || fontColor == 0x0FFF0FFF0FFFUL)
				{
					color = Color.White.ToArgb();
				}
				else
				{
					color = Color.FromArgb((byte)(fontColor >> 36), (byte)(fontColor >> 20), (byte)(fontColor >> 4)).ToArgb();
				}
				// When HorizonAlign does not parse, h stays null, and the alignment rule below
				// then falls through to the center case.
				isItalic = Int32.TryParse(item.Element("FontItalic").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out fontItalic) && fontItalic != 0;
				h = Int32.TryParse(item.Element("HorizonAlign").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : default(int?);
				// Vertical layouts become LEFT_TOP when HorizonAlign is 0 and RIGHT_TOP otherwise.
				// Horizontal layouts use 0 for left, 2 for right and anything else, including a
				// missing value, for Bottom.
				alignment = Int32.TryParse(item.Element("DirectionVertical").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) && v != 0 ? (h == 0 ? ZaltaLix.EnumAlignment.LEFT_TOP : ZaltaLix.EnumAlignment.RIGHT_TOP) : h == 0 ? ZaltaLix.EnumAlignment.BOTTOM_LEFT : h == 2 ? ZaltaLix.EnumAlignment.BOTTOM_RIGHT : ZaltaLix.EnumAlignment.BOTTOM_CENTER;
				// Only TextAlign 0 gives CENTER; any other or unparsable value becomes HEAD,
				// matching the 1 written by CreateLayout.
				arrangement = Int32.TryParse(item.Element("TextAlign").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out itextalign) && itextalign == 0 ? ZaltaLix.EnumArrangement.CENTER : ZaltaLix.EnumArrangement.HEAD;
				// The fallback layout in the subtitle loop must keep these property names, types
				// and order so that C# treats it as the same anonymous type.
				return new { Index = index, Layout = new { Color = color, IsItalic = isItalic, Alignment = alignment, Arrangement = arrangement } };
			}).ToDictionary(x => x.Index, x => x.Layout);

			// Either a comma or a period may come before the milliseconds. For example,
			// "00:01:02,500" becomes 62.5 seconds. Export writes the comma form.
			var dateTimeFormats = new[] { @"hh\:mm\:ss\,fff", @"hh\:mm\:ss\.fff" };
			// The lazy match turns "[AB;cd]" into {\r1}AB{\r2}cd{\r0}. A bracket pair with no
			// semicolon is left unchanged.
			var rubyRegex = new Regex(@"\[(?<base>.+?);(?<text>.+?)\]");
			// Ids are 1-based sequence numbers in document order and are not read from the file.
			int contentIndex = 1;
			foreach (var item in TMPGEncVMESubtitleTextFormat.Element("Subtitle").Elements("SubtitleItem"))
			{
				var line = new SubLineData();
				int layoutIndex;
				// A missing layoutindex attribute throws. An unparsable or unknown index falls
				// back to a white, upright, bottom-centered HEAD layout.
				if (!Int32.TryParse(item.Attribute("layoutindex").Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out layoutIndex) ||
					!layouts.TryGetValue(layoutIndex, out var layout))
				{
					layout = new { Color = Color.White.ToArgb(), IsItalic = false, Alignment = ZaltaLix.EnumAlignment.BOTTOM_CENTER, Arrangement = ZaltaLix.EnumArrangement.HEAD };
				}

				line.Id = contentIndex.ToString("D", CultureInfo.InvariantCulture);
				line.AlignmentEnum = layout.Alignment;
				line.ArrangementEnum = layout.Arrangement;
				// An unparsable time leaves Start or End null instead of failing the import.
				line.Start = (TimeSpan.TryParseExact(item.Attribute("starttime").Value, dateTimeFormats, CultureInfo.InvariantCulture, out var start)) ? start.TotalSeconds : default(double?);
				line.End = (TimeSpan.TryParseExact(item.Attribute("endtime").Value, dateTimeFormats, CultureInfo.InvariantCulture, out var end)) ? end.TotalSeconds : default(double?);

				var text = new StringBuilder();
				// The color tag is written only for non-white, as eight ARGB hex digits. For
				// example, pure red gives {\c0xFFFF0000}.
				if (layout.Color != Color.White.ToArgb())
				{
					text.Append(@"{\c0x");
					text.Append(layout.Color.ToString("X8", CultureInfo.InvariantCulture));
					text.Append("}");
				}

				if (layout.IsItalic)
				{
					text.Append(@"{\i1}");
				}
				// The order matters here. Backslashes are doubled first so they stay escaped, then
				// ruby is rewritten into tags, and last the doubled backslash-n becomes the \N
				// break. For example, a\nb becomes a\\nb and then a\Nb.
				text.Append(rubyRegex.Replace(item.Element("Text").Value.Replace(@"\", @"\\"), @"{\r1}${base}{\r2}${text}{\r0}").Replace(@"\\n", @"\N"));
				line.Text = text.ToString();
				data.SubData.Add(line);

				contentIndex++;
			}

			return data;
		}

		/// <summary>
		/// 指定したファイルにエクスポートを行います。
		/// </summary>
		public static void Export(string fileName, ZentalioData data)
		{
			var layouts = new List<XElement>();
			var items = new List<XElement>();
			var layoutNames = new List<string>();

			// Lines without both a start and an end are skipped and create no layout.
			foreach (SubLineData item in data.SubData.Where(item => item.HasStartEnd))
			{
				ZaltaLix.EnumAlignment alignment = item.AlignmentEnum;
				ZaltaLix.EnumArrangement arrangement = item.ArrangementEnum;
				bool isItalic = false;
				Color color = Color.White;
				{
					// Italics and color come only from the first character of the first word of
					// the first box of the first line. An empty level anywhere on that path leaves
					// the line white and upright.
					var line = item.Lines.FirstOrDefault();
					if (line != null)
					{
						var box = line.Boxes.FirstOrDefault();
						if (box != null)
						{
							var word = box.Words.FirstOrDefault();
							if (word != null)
							{
								var ch = word.Text.FirstOrDefault();
								if (ch != null)
								{
									isItalic = ch.IsItalic;
									color = ch.Color;
								}
							}
						}
					}
				}
				var layoutName = GetLayoutName(alignment, arrangement, isItalic, color);

				// layoutNames and layouts stay parallel. CreateLayout receives layouts.Count
				// before the add, so a name's position in layoutNames equals its layout's index
				// attribute. Lines with the same name share one LayoutItem.
				if (!layoutNames.Contains(layoutName))
				{
					layoutNames.Add(layoutName);
					var layout = CreateLayout(layouts.Count, layoutName, alignment, arrangement, isItalic, color);
					layouts.Add(layout);
				}
				int layoutIndex = layoutNames.IndexOf(layoutName);

				// The editor's ShiftedSpan is subtracted from the times here, so the file holds
				// unshifted times.
				XElement subtitleItem = CreateSubtitle(item, layoutIndex, data.ShiftedSpan);
				items.Add(subtitleItem);
			}

			var doc = new XDocument(
				new XElement("TMPGEncVMESubtitleTextFormat",
					new XElement("Layout", layouts),
					new XElement("Subtitle", items)
				)
			);

			// Output is tab-indented, and a message box reports completion once the file is
			// written.
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			var writer = XmlWriter.Create(fileName, settings);
			doc.Save(writer);
			writer.Flush();
			writer.Close();

			MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
		}

		/// <summary>
		/// レイアウトの文字列を取得します。
		/// </summary>
		private static string GetLayoutName(ZaltaLix.EnumAlignment alignment, ZaltaLix.EnumArrangement arrangement, bool isItalic, Color color)
		{
			string name;
			// An unknown alignment is named like bottom center. Suffixes are then added for HEAD,
			// for italics, and for a non-white color as # plus ARGB hex. For example, BOTTOM_LEFT,
			// HEAD, italic and red give 画面下部左行頭斜体#FFFF0000.
			switch (alignment)
			{
				case ZaltaLix.EnumAlignment.BOTTOM_LEFT:
					name = "画面下部左";
					break;
				case ZaltaLix.EnumAlignment.BOTTOM_CENTER:
					name = "画面下部";
					break;
				case ZaltaLix.EnumAlignment.BOTTOM_RIGHT:
					name = "画面下部右";
					break;
				case ZaltaLix.EnumAlignment.RIGHT_TOP:
					name = "画面右部縦書き";
					break;
				case ZaltaLix.EnumAlignment.LEFT_TOP:
					name = "画面左部縦書き";
					break;
				default:
					name = "画面下部";
					break;
			}
			if (arrangement == ZaltaLix.EnumArrangement.HEAD)
			{
				name += "行頭";
			}
			if (isItalic)
			{
				name += "斜体";
			}
			var hexColor = color.ToArgb().ToString("X8");
			if (hexColor != "FFFFFFFF")
			{
				name = name + "#" + hexColor;
			}
			return name;
		}

		/// <summary>
		/// レイアウトデータを生成します。
		/// </summary>
		private static XElement CreateLayout(int index, string name, ZaltaLix.EnumAlignment alignment, ZaltaLix.EnumArrangement arrangement, bool isItalic, Color color)
		{
			int h; // 0: 左, 1: 中央, 2: 右
			int v; // 0: 上, 2: 下
			bool isVertical;
			// Import reads back only HorizonAlign and DirectionVertical, so v affects the written
			// file but not a later import. An unknown alignment is written as bottom center.
			switch (alignment)
			{
				case ZaltaLix.EnumAlignment.BOTTOM_LEFT:
					h = 0;
					v = 2;
					isVertical = false;
					break;
				case ZaltaLix.EnumAlignment.BOTTOM_CENTER:
					h = 1;
					v = 2;
					isVertical = false;
					break;
				case ZaltaLix.EnumAlignment.BOTTOM_RIGHT:
					h = 2;
					v = 2;
					isVertical = false;
					break;
				case ZaltaLix.EnumAlignment.RIGHT_TOP:
					h = 2;
					v = 0;
					isVertical = true;
					break;
				case ZaltaLix.EnumAlignment.LEFT_TOP:
					h = 0;
					v = 0;
					isVertical = true;
					break;
				default:
					h = 1;
					v = 2;
					isVertical = false;
					break;
			}

			UInt64 fontColor;
			// Addition binds tighter than shift, so the shifts are 36, 20 and 4, which match
			// Import's unpacking. Alpha is dropped. White gets the fixed value that Import maps
			// back to white.
			if (color.ToArgb().ToString("X8") == "FFFFFFFF")
			{
				fontColor = 0x0FFF0FFF0FFFUL;
			}
			else
			{
				fontColor = 0x0FFF000000000000UL
					| ((UInt64)color.R << (8 * 4) + 4)
					| ((UInt64)color.G << (8 * 2) + 4)
					| ((UInt64)color.B << (8 * 0) + 4);
			}

			// Most fields are constants. Italics also sets a top slant of 0.3, negated for
			// vertical text, on both the main and ruby fonts. The ruby color equals the main
			// color.
			return new XElement("LayoutItem",
				new XAttribute("index", index),
				new XElement("Name", new XCData(name)),
				new XElement("Position", 22),
				new XElement("Renderer", "StandardRenderer"),
				new XElement("FontName", new XCData("メイリオ")),
				new XElement("FontHeight", 0.1f),
				new XElement("FontColor", fontColor),
				new XElement("FontBold", 0),
				new XElement("FontItalic", isItalic ? 1 : 0),
				new XElement("FontUnderline", 0),
				new XElement("FontStrikeOut", 0),
				new XElement("HorizonAlign", h),
				new XElement("VerticalAlign", v),
				new XElement("DirectionVertical", isVertical ? 1 : 0),
				new XElement("BorderActive", 1),
				new XElement("BorderSize", 0.005f),
				new XElement("BorderColor", 0),
				new XElement("BorderOpacity", 1),
				new XElement("BackgroundActive", 0),
				new XElement("BackgroundSize", 0.005f),
				new XElement("BackgroundColor", 0),
				new XElement("BackgroundOpacity", 1),
				new XElement("FadeInActive", 0),
				new XElement("FadeInTime", 1000),
				new XElement("FadeOutActive", 0),
				new XElement("FadeOutTime", 1000),
				new XElement("ScrollDirectionIndex", 0),
				new XElement("TextAlign", arrangement == ZaltaLix.EnumArrangement.HEAD ? 1 : 0),
				new XElement("DirectionRightToLeft", isVertical ? 1 : 0),
				new XElement("FontUnderlineWidth", 0.05f),
				new XElement("FontStrikeOutWidth", 0.05f),
				new XElement("FontOverLine", 0),
				new XElement("FontOverLineWidth", 0.05f),
				new XElement("CharacterSpacing", 0),
				new XElement("LineSpacing", -0.2f),
				new XElement("FontSlantTop", isItalic ? (isVertical ? -0.3 : 0.3) : 0),
				new XElement("FontSlantBottom", 0),
				new XElement("RubyFontName", new XCData("メイリオ")),
				new XElement("RubyFontHeight", 0.05f),
				new XElement("RubyFontColor", fontColor),
				new XElement("RubyFontBold", 0),
				new XElement("RubyFontItalic", isItalic ? 1 : 0),
				new XElement("RubyFontUnderline", 0),
				new XElement("RubyFontUnderlineWidth", 0.05f),
				new XElement("RubyFontStrikeOut", 0),
				new XElement("RubyFontStrikeOutWidth", 0.05f),
				new XElement("RubyFontOverLine", 0),
				new XElement("RubyFontOverLineWidth", 0.05f),
				new XElement("RubyCharacterSpacing", 0),
				new XElement("RubyLineSpacing", 0),
				new XElement("RubyFontSlantTop", isItalic ? (isVertical ? -0.3 : 0.3) : 0),
				new XElement("RubyFontSlantBottom", 0),
				new XElement("RubyLineSpacingBetweenMainAndRuby", 0)
			);
		}

		/// <summary>
		/// 字幕データを生成します。
		/// </summary>
		private static XElement CreateSubtitle(SubLineData lineData, int layoutIndex, SeldaVex.TimeSpan shiftedSpan)
		{
			// The period is replaced by a comma, which matches the first time format Import
			// accepts.
			var start = (lineData.StartTime - shiftedSpan).ToTimeString(SeldaVex.TimeCode.MilliSeconds, SeldaVex.FrameUnit.Normal).Replace(".", ",");
			var end = (lineData.EndTime - shiftedSpan).ToTimeString(SeldaVex.TimeCode.MilliSeconds, SeldaVex.FrameUnit.Normal).Replace(".", ",");

			string sub = string.Empty;
			bool isFirst = true;
			// Lines are joined with a literal backslash-n, which Import turns back into \N.
			foreach (var line in lineData.Lines)
			{
				if (isFirst) isFirst = false;
				else sub += "\\n";
				foreach (var box in line.Boxes)
				{
					foreach (var word in box.Words)
					{
						// A word with ruby is written as [text;ruby], the form Import's regex
						// parses.
						if (word.Ruby.Count > 0) sub += "[";
						foreach (var ch in word.Text)
						{
							// Editor escapes are undone here. \D becomes the configured dash
							// substitute, \, becomes a comma and \\ becomes one backslash. \N is
							// dropped because lines are already separated by the joiner.
							switch (ch.Char)
							{
								case @"\D": sub += EditorConfig.Current.SubstituteForDashIntoText; continue;
								case @"\,": sub += ","; continue;
								case @"\\": sub += @"\"; continue;
								case @"\N": continue; // 改行
								default: sub += ch.Char; continue;
							}
						}
						if (word.Ruby.Count > 0)
						{
							sub += ";";
							foreach (var ch in word.Ruby)
							{
								switch (ch.Char)
								{
									case @"\D": sub += EditorConfig.Current.SubstituteForDashIntoText; continue;
									case @"\,": sub += ","; continue;
									case @"\\": sub += @"\"; continue;
									case @"\N": continue; // 改行
									default: sub += ch.Char; continue;
								}
							}
							sub += "]";
						}
					}
				}
			}

			// enable and textformatindex are always 1 and 0. The text goes in CDATA, so brackets
			// and other markup characters are not escaped.
			return new XElement("SubtitleItem",
				new XAttribute("layoutindex", layoutIndex),
				new XAttribute("enable", 1),
				new XAttribute("starttime", start),
				new XAttribute("endtime", end),
				new XAttribute("textformatindex", 0),
				new XElement("Text", new XCData(sub))
			);
		}
	}
}
