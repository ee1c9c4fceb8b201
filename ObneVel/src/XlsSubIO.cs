/*
 * Writes subtitle data to a one-sheet Excel workbook through ClosedXML and reads such a sheet back
 * into subtitle data. Both directions find each field by a column index from EditorConfig, where a
 * value of zero or below turns that field off. Row 1 holds headers and each subtitle takes one row
 * from row 2 on. Export turns the escaped subtitle text into rich text, with ruby as phonetic runs
 * and italic runs by character position. Import turns line breaks, backslashes and dash pairs back
 * into the escaped form, and it ignores the track, duration, length, italic and orientation
 * columns. Either method reports an exception through ErrMsg instead of throwing.
 */
using ClosedXML.Excel;
using Microsoft.Win32;
using ZaltaLix;
using SyveRex;
using ObneVel.Properties;
using SeldaVex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ObneVel
{
	/// <summary>
	/// Has only static methods and keeps no state between calls, so Export and Import can be called
	/// in any order.
	/// </summary>
	public class XlsSubIO
	{
		/// <summary>
		/// Splits the data into tracks first; if Split reports an error, that message is shown and
		/// no workbook is created or saved.
		/// </summary>
		public static void Export(string fileName, ZentalioData data, EditorConfig config)
		{
			try
			{
				string errorMessage;
				IList<ZentalioData> tracks = data.Split(out errorMessage);
				if (errorMessage != null)
				{
					MessageBox.Show(errorMessage);
					return;
				}

				var book = new XLWorkbook();
				// The phonetic font size set further down is half of this sheet font size, so
				// changing 11 here also changes the ruby size.
				book.Style.Font.FontName = SystemFonts.DefaultFont.FontFamily.Name;
				book.Style.Font.FontSize = 11;

				var sheet = book.AddWorksheet("字幕");

				// Column indices are ClosedXML's 1-based column numbers, and the same config
				// indices tell Import where to read, so a header is written only for a field that
				// has a column.
				if (config.SubSpreadsheetIdColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetIdColumnIndex).SetValue("番号");
				if (config.SubSpreadsheetTrackColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetTrackColumnIndex).SetValue("トラック");
				if (config.SubSpreadsheetStartColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetStartColumnIndex).SetValue("IN点");
				if (config.SubSpreadsheetEndColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetEndColumnIndex).SetValue("OUT点");
				if (config.SubSpreadsheetDurationColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetDurationColumnIndex).SetValue("デュレーション");
				if (config.SubSpreadsheetLengthColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetLengthColumnIndex).SetValue("文字数");
				if (config.SubSpreadsheetTextColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetTextColumnIndex).SetValue("字幕内容");
				if (config.SubSpreadsheetItalicColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetItalicColumnIndex).SetValue("斜体");
				if (config.SubSpreadsheetAlignmentColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetAlignmentColumnIndex).SetValue("表示位置");
				if (config.SubSpreadsheetArrangementColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetArrangementColumnIndex).SetValue("行配置");
				if (config.SubSpreadsheetOrientationColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetOrientationColumnIndex).SetValue("縦／横");
				if (config.SubSpreadsheetOriginalTextColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetOriginalTextColumnIndex).SetValue("原文テキスト");
				if (config.SubSpreadsheetCommentColumnIndex > 0)
					sheet.Cell(1, config.SubSpreadsheetCommentColumnIndex).SetValue("メモ");

				for (var index = 0; index < data.SubData.Count; index++)
				{
					// Row 1 holds the headers, so subtitle 0 goes to row 2 and subtitle 5 goes to
					// row 7.
					var row = index + 2;

					if (config.SubSpreadsheetIdColumnIndex > 0)
						sheet.Cell(row, config.SubSpreadsheetIdColumnIndex).SetValue(data.SubData[index].Id);

					if (config.SubSpreadsheetTrackColumnIndex > 0)
					{
						var track = string.Empty;
						// Only the first 26 tracks get letters, with i = 2 giving "C". The loop
						// does not stop at a match, so a subtitle found in several tracks gets the
						// last matching letter, and one found in none gets an empty cell.
						for (var i = 0; i < Math.Min(26, tracks.Count); i++)
						{
							if (tracks[i].SubData.Contains(data.SubData[index]))
								track = ((char)('A' + i)).ToString();
						}
						sheet.Cell(row, config.SubSpreadsheetTrackColumnIndex).SetValue(track);
					}

					if (config.SubSpreadsheetStartColumnIndex > 0)
						sheet.Cell(row, config.SubSpreadsheetStartColumnIndex).SetValue(data.SubData[index].StartTime.ToTimeString(data.TimeCode, data.FrameUnit));

					if (config.SubSpreadsheetEndColumnIndex > 0)
						sheet.Cell(row, config.SubSpreadsheetEndColumnIndex).SetValue(data.SubData[index].EndTime.ToTimeString(data.TimeCode, data.FrameUnit));

					if (config.SubSpreadsheetDurationColumnIndex > 0)
						sheet.Cell(row, config.SubSpreadsheetDurationColumnIndex).SetValue(data.SubData[index].DurationTime.ToTimeString(data.TimeCode));

					if (config.SubSpreadsheetLengthColumnIndex > 0)
						sheet.Cell(row, config.SubSpreadsheetLengthColumnIndex).SetValue(data.SubData[index].GetLength(config.LengthDictionary).ToString());

					// Runs two passes over the same lines: the first adds text and ruby, and the
					// second sets italic by character position. The passes also run when only the
					// italic column is on, so that italic_sub can be worked out.
					if (config.SubSpreadsheetTextColumnIndex > 0 || config.SubSpreadsheetItalicColumnIndex > 0)
					{
						// col is the character position in the cell's rich text and sets where
						// each ruby run starts; in this pass each line after the first adds a line
						// break to the cell and one position to col.
						var col = 0;
						bool existsRuby = false;
						bool firstLine = true;
						foreach (var line in data.SubData[index].Lines)
						{
							if (firstLine)
							{
								firstLine = false;
							}
							else
							{
								if (config.SubSpreadsheetTextColumnIndex > 0)
									sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.AddNewLine();
								col++;
							}
							foreach (var box in line.Boxes)
							{
								foreach (var word in box.Words)
								{
									var text = string.Empty;
									foreach (var c in word.Text)
										text = text + c.Char.Replace("\\D", config.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\");
									// A word that is empty after unescaping adds no text and moves
									// col by zero.
									if (text.Length > 0 && config.SubSpreadsheetTextColumnIndex > 0)
										sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.AddText(text);
									// The ruby covers the word's own span. For example, a
									// two-character word starting at col 3 gets phonetics over
									// positions 3 to 5.
									if (word.Ruby.Count > 0)
									{
										var ruby = string.Empty;
										foreach (var c in word.Ruby)
											ruby = ruby + c.Char.Replace("\\D", config.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\");
										if (config.SubSpreadsheetTextColumnIndex > 0)
										{
											sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.Phonetics
												.SetFontSize(sheet.Style.Font.FontSize / 2);// 正しく分かち書きされたr-ふりがな対を出力するため。
											sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.Phonetics.Add(ruby, col, col + text.Length);
										}
										existsRuby = true;
									}
									col += text.Length;
								}
							}
						}
						// Second pass: col restarts at 0 and counts only characters whose Char is
						// not empty.
						col = 0;
						var italic_last = false;
						var italic_sub = false;
						firstLine = true;
						foreach (var line in data.SubData[index].Lines)
						{
							if (firstLine)
							{
								firstLine = false;
							}
							else
							{
								// Here a line break counts as Environment.NewLine.Length
								// positions.
								col += Environment.NewLine.Length;
							}
							foreach (var box in line.Boxes)
							{
								foreach (var word in box.Words)
								{
									foreach (var c in word.Text)
									{
										if (!string.IsNullOrEmpty(c.Char))
										{
											if (config.SubSpreadsheetTextColumnIndex > 0)
											{
												if (col <= 0)
												{
													sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.SetItalic(c.IsItalic);// これを最初に実行しないと最後のふりがなが表示されないバグが発生するため。例えば「あ⌜い⌟う⌜え⌟お⌜か⌟⌜き⌟⌜く⌟」に対して「あ⌜い⌟う え⌜お⌜か⌟⌜き⌟⌜く⌟」と表示されてしまう。
												}
												else if (c.IsItalic != italic_last)
												{
													// Substring(col) reaches to the end of the cell, so
													// each change in italic state restyles everything
													// from this character on until a later change
													// overrides it.
													sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.Substring(col).SetItalic(c.IsItalic);
												}
											}
											if (c.IsItalic)
												italic_sub = true;
											italic_last = c.IsItalic;
											col++;
										}
									}
								}
							}
						}
						// The hiragana phonetic type is set only on cells that got at least one
						// ruby run.
						if (config.SubSpreadsheetTextColumnIndex > 0 && existsRuby)
						{
							sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).RichText.Phonetics.Type = XLPhoneticType.Hiragana;
						}
						// "*" marks a subtitle with at least one italic character. Because
						// italic_sub is counted in the second pass, this also works when the text
						// column is off.
						if (config.SubSpreadsheetItalicColumnIndex > 0 && italic_sub)
							sheet.Cell(row, config.SubSpreadsheetItalicColumnIndex).SetValue("*");
					}

					// The branches are checked in order, so BOTTOM_RIGHT or FOOT gives 横下/行末 only
					// when no earlier branch matched. Any other combination, such as BOTTOM_CENTER
					// with HEAD, leaves both cells blank, and Import reads a blank alignment cell
					// back as BOTTOM_CENTER with HEAD.
					if (data.SubData[index].AlignmentEnum == EnumAlignment.RIGHT_TOP)
					{
						if (config.SubSpreadsheetAlignmentColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).SetValue("縦右");
						if (config.SubSpreadsheetArrangementColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).SetValue("行頭");
					}
					else if (data.SubData[index].AlignmentEnum == EnumAlignment.LEFT_TOP)
					{
						if (config.SubSpreadsheetAlignmentColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).SetValue("縦左");
						if (config.SubSpreadsheetArrangementColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).SetValue("行頭");
					}
					else if (data.SubData[index].AlignmentEnum == EnumAlignment.BOTTOM_LEFT)
					{
						if (config.SubSpreadsheetAlignmentColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).SetValue("横下");
						if (config.SubSpreadsheetArrangementColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).SetValue("行頭");
					}
					else if (data.SubData[index].AlignmentEnum == EnumAlignment.BOTTOM_CENTER && data.SubData[index].ArrangementEnum == EnumArrangement.CENTER)
					{
						if (config.SubSpreadsheetAlignmentColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).SetValue("横下");
						if (config.SubSpreadsheetArrangementColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).SetValue("中央");
					}
					else if (data.SubData[index].AlignmentEnum == EnumAlignment.BOTTOM_RIGHT || data.SubData[index].ArrangementEnum == EnumArrangement.FOOT)
					{
						if (config.SubSpreadsheetAlignmentColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).SetValue("横下");
						if (config.SubSpreadsheetArrangementColumnIndex > 0)
							sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).SetValue("行末");
					}

					// Only vertical subtitles get a value, so a blank cell means horizontal.
					if (config.SubSpreadsheetOrientationColumnIndex > 0 && data.SubData[index].IsVertical)
						sheet.Cell(row, config.SubSpreadsheetOrientationColumnIndex).SetValue("縦書き");

					if (config.SubSpreadsheetOriginalTextColumnIndex > 0)
					{
						// The escaped \N marks become real line breaks in the rich text, so "a\Nb"
						// is written as two lines.
						var texts = data.SubData[index].OriginalText.Split(new string[] { @"\N" }, StringSplitOptions.None);
						bool first = true;
						foreach (var text in texts)
						{
							if (first)
							{
								first = false;
							}
							else
							{
								sheet.Cell(row, config.SubSpreadsheetOriginalTextColumnIndex).RichText.AddNewLine();
							}
							sheet.Cell(row, config.SubSpreadsheetOriginalTextColumnIndex).RichText.AddText(text);
						}
					}

					if (config.SubSpreadsheetCommentColumnIndex > 0)
					{
						var texts = data.SubData[index].Comment.Split(new string[] { @"\N" }, StringSplitOptions.None);
						bool first = true;
						foreach (var text in texts)
						{
							if (first)
							{
								first = false;
							}
							else
							{
								sheet.Cell(row, config.SubSpreadsheetCommentColumnIndex).RichText.AddNewLine();
							}
							sheet.Cell(row, config.SubSpreadsheetCommentColumnIndex).RichText.AddText(text);
						}
					}
				}

				// Wrapping and auto-fit run after every row is filled, so the column widths and
				// row heights follow the final content.
				sheet.Style.Alignment.WrapText = true;
				sheet.Columns().AdjustToContents();
				sheet.Rows().AdjustToContents();

				// The completion message is shown only after SaveAs returns; a failure in saving
				// goes to the catch block instead.
				book.SaveAs(fileName);

				System.GC.Collect(2);// 記憶領域を解放するため。

				MessageBox.Show(Resources.ExportIsCompletedMessage);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Every imported line gets the given title, and the frame unit is always Normal. The sheet
		/// is picked through ClosedXML's Worksheet(int), which counts sheets by position from 1. On
		/// any exception the error is shown and null is returned.
		/// </summary>
		public static ZentalioData Import(string fileName, int sheetIndex, EditorConfig config, int title, TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan)
		{
			try
			{
				var data = new ZentalioData();
				data.TimeCode = timeCode;
				data.FrameUnit = FrameUnit.Normal;
				data.ShiftedSpan = shiftedSpan;

				var book = new XLWorkbook(fileName);

				var sheet = book.Worksheet(sheetIndex);

				// Matches exactly two dash-like characters in a row, such as hyphen-minus, the
				// U+2010 to U+2015 dashes, the minus sign, the prolonged sound marks or the
				// fullwidth hyphen. A single dash is left as it is, and "ーー" becomes \D.
				var regex_sp = new Regex(@"[\u002D\u2010-\u2015\u2212\u30FC\uFF0D\uFF70]{2}");

				// Reading starts below the header row, and the loop has no row limit; it ends only
				// at the blank-row test further down.
				var row = 2;
				while (true)
				{
					var line = new SubLineData();
					line.Title = title;
					// Id starts empty so that the end-of-data test below can still read its length
					// when the id column is off.
					line.Id = string.Empty;

					if (config.SubSpreadsheetIdColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetIdColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							line.Id = string.Empty;
						}
						else
						{
							line.Id = value;
						}
					}

					if (config.SubSpreadsheetStartColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetStartColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							// An empty time cell becomes PlayTime.Empty, which the end-of-data
							// test counts as blank.
							line.StartTime = PlayTime.Empty;
						}
						else
						{
							line.StartTime = PlayTime.FromTimeString(value, timeCode);
						}
					}

					if (config.SubSpreadsheetEndColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetEndColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							line.EndTime = PlayTime.Empty;
						}
						else
						{
							line.EndTime = PlayTime.FromTimeString(value, timeCode);
						}
					}

					if (config.SubSpreadsheetTextColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetTextColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							line.Text = string.Empty;
						}
						else
						{
							line.Text = value;
							// Backslashes are doubled before \N and \D are added, so those new
							// escapes are not doubled; "a\b" becomes "a\\b". CRLF is replaced
							// before a lone \n or \r, so a Windows line break gives one \N and not
							// two.
							line.Text = line.Text.Replace(@"\", @"\\");
							line.Text = line.Text.Replace(Environment.NewLine, @"\N");
							line.Text = line.Text.Replace("\n", @"\N");
							line.Text = line.Text.Replace("\r", @"\N");
							line.Text = regex_sp.Replace(line.Text, @"\D");// 全角ハイフンまたは全角長音符を字幕文字列用の正規表現に変換する。
						}
					}

					if (config.SubSpreadsheetOriginalTextColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetOriginalTextColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							line.OriginalText = string.Empty;
						}
						else
						{
							line.OriginalText = value;
							line.OriginalText = line.OriginalText.Replace(@"\", @"\\");
							line.OriginalText = line.OriginalText.Replace(Environment.NewLine, @"\N");
							line.OriginalText = line.OriginalText.Replace("\n", @"\N");
							line.OriginalText = line.OriginalText.Replace("\r", @"\N");
							line.OriginalText = regex_sp.Replace(line.OriginalText, @"\D");// 全角ハイフンまたは全角長音符を字幕文字列用の正規表現に変換する。
						}
					}

					if (config.SubSpreadsheetCommentColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetCommentColumnIndex).GetValue<string>();
						if (string.IsNullOrEmpty(value))
						{
							line.Comment = string.Empty;
						}
						else
						{
							line.Comment = value;
							line.Comment = line.Comment.Replace(@"\", @"\\");
							line.Comment = line.Comment.Replace(Environment.NewLine, @"\N");
							line.Comment = line.Comment.Replace("\n", @"\N");
							line.Comment = line.Comment.Replace("\r", @"\N");
							line.Comment = regex_sp.Replace(line.Comment, @"\D");// 全角ハイフンまたは全角長音符を字幕文字列用の正規表現に変換する。
						}
					}

					if (config.SubSpreadsheetAlignmentColumnIndex > 0)
					{
						var value = sheet.Cell(row, config.SubSpreadsheetAlignmentColumnIndex).GetValue<string>();
						if (value == "縦右")
						{
							line.AlignmentEnum = EnumAlignment.RIGHT_TOP;
							line.ArrangementEnum = EnumArrangement.HEAD;
						}
						else if (value == "縦左")
						{
							line.AlignmentEnum = EnumAlignment.LEFT_TOP;
							line.ArrangementEnum = EnumArrangement.HEAD;
						}
						else if (value == "横下")
						{
							// Only 横下 looks at the arrangement column: 行頭 gives BOTTOM_LEFT, 行末
							// gives BOTTOM_RIGHT, and any other value, blank included, gives
							// BOTTOM_CENTER with CENTER, which matches how Export writes these
							// cases.
							value = config.SubSpreadsheetArrangementColumnIndex > 0 ? sheet.Cell(row, config.SubSpreadsheetArrangementColumnIndex).GetValue<string>() : string.Empty;
							if (value == "行頭")
							{
								line.AlignmentEnum = EnumAlignment.BOTTOM_LEFT;
								line.ArrangementEnum = EnumArrangement.HEAD;
							}
							else if (value == "行末")
							{
								line.AlignmentEnum = EnumAlignment.BOTTOM_RIGHT;
								line.ArrangementEnum = EnumArrangement.FOOT;
							}
							else
							{
								line.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
								line.ArrangementEnum = EnumArrangement.CENTER;
							}
						}
						else
						{
							// Any other alignment text, blank included, falls back to
							// BOTTOM_CENTER with HEAD.
							line.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
							line.ArrangementEnum = EnumArrangement.HEAD;
						}
					}

					// Stops at the first row whose id, both times, text and comment are all empty,
					// so a blank row in the middle ends the import and later rows are never read.
					// The original text is not part of this test.
					if (line.Id.Length <= 0 && line.StartTime.IsEmpty() && line.EndTime.IsEmpty() && line.Text.Length <= 0 && line.Comment.Length <= 0)
					{
						break;
					}

					data.SubData.Add(line);

					row++;
				}

				System.GC.Collect(2);// 記憶領域を解放するため。

				return data;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
			// Reached only after the catch block has shown the error.
			return null;
		}
	}
}
