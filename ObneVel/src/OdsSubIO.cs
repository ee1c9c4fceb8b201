/*
 * Writes subtitle data out as an OpenDocument spreadsheet and reads such a spreadsheet back into
 * subtitle data. Export builds content.xml, styles.xml, meta.xml, mimetype and the manifest in
 * memory streams with XmlTextWriter and packs them into a zip archive. It places each configured
 * field in the 1-based sheet column that EditorConfig assigns to it. Import opens the archive and
 * merges parent-style attributes from styles.xml into content.xml's automatic styles, then walks
 * the chosen sheet's rows and maps cells back to fields by the same column settings. GetCellValue
 * and GetParagraphText turn a cell's paragraphs, spans and ruby into one string, optionally with
 * inline \N, italic and ruby tags, and exceptions in each of the four methods are caught and
 * reported through ErrMsg.Show.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Windows.Forms;
using SyveRex;
using ZaltaLix;
using SeldaVex;
using System.Drawing;
using System.Reflection;
using Ionic.Zip;

namespace ObneVel
{
	/// <summary>
	/// Has no state: all members are static. Export and Import locate each field through the same
	/// 1-based column indices in EditorConfig, so a sheet maps back to the same fields only when it
	/// is read with the indices it was written with.
	/// </summary>
	public class OdsSubIO
	{
		/// <summary>
		/// Builds the whole package in memory and touches fileName only at archive.Save near the
		/// end. An error from Split, or any exception before that point, therefore leaves no file
		/// written. Split must run first because its result letters the track column; the column
		/// list, the five package parts and the archive follow in that order, and the completion
		/// message appears only after Save.
		/// </summary>
		public static void Export(string fileName, ZentalioData data, EditorConfig config)
		{
			
			try{
				// Split reports problems through errMsg; a non-null message is shown and the
				// export stops before anything is built. The returned list is used only to find
				// which split each subtitle falls in.
				IList<ZentalioData> data_split = data.Split(out string errMsg);
				if (errMsg != null) {
					MessageBox.Show(errMsg);
					return;
				}
				
				// Only positive indices enable a column; zero or a negative value drops the field
				// from both the header and the data rows. Two fields given the same index both
				// enter the list, and because the else-if chains below match the earliest field,
				// that field's cell then appears twice in a row, pushing later cells one column
				// right.
				List<int> columnIndices = new List<int>();
				if (config.SubSpreadsheetIdColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetIdColumnIndex);
				}
				if (config.SubSpreadsheetTrackColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetTrackColumnIndex);
				}
				if (config.SubSpreadsheetStartColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetStartColumnIndex);
				}
				if (config.SubSpreadsheetEndColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetEndColumnIndex);
				}
				if (config.SubSpreadsheetDurationColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetDurationColumnIndex);
				}
				if (config.SubSpreadsheetTextColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetTextColumnIndex);
				}
				if (config.SubSpreadsheetLengthColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetLengthColumnIndex);
				}
				if (config.SubSpreadsheetItalicColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetItalicColumnIndex);
				}
				if (config.SubSpreadsheetCommentColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetCommentColumnIndex);
				}
				if (config.SubSpreadsheetAlignmentColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetAlignmentColumnIndex);
				}
				if (config.SubSpreadsheetArrangementColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetArrangementColumnIndex);
				}
				if (config.SubSpreadsheetOrientationColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetOrientationColumnIndex);
				}
				if (config.SubSpreadsheetOriginalTextColumnIndex > 0) {
					columnIndices.Add(config.SubSpreadsheetOriginalTextColumnIndex);
				}
				// The gap arithmetic below needs ascending order. Each filler's width is c minus
				// the next free column, which is zero or below for an out-of-order index, so no
				// filler would be written and cells would drift from their configured positions.
				columnIndices.Sort();
				
				// The exporting machine's default UI font names both the font-face declaration and
				// the Default cell style in styles.xml, so both parts refer to the same face.
				string fontName = SystemFonts.DefaultFont.Name;
				
				
				ZipFile archive = new ZipFile();
	
				
				MemoryStream contentMe = new MemoryStream();
				// Prefixed names such as office:document-content are passed as plain strings. The
				// namespaces are bound only by the xmlns attributes written by hand on the root,
				// so any new prefix used below needs its own declaration here.
				// WriteStartDocument(true) adds standalone="yes" to the XML declaration.
				XmlTextWriter contentXmlDoc = new XmlTextWriter(contentMe, Encoding.UTF8);
				contentXmlDoc.WriteStartDocument (true);
				contentXmlDoc.WriteStartElement("office:document-content");
				contentXmlDoc.WriteAttributeString("xmlns:table","urn:oasis:names:tc:opendocument:xmlns:table:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:office","urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:text","urn:oasis:names:tc:opendocument:xmlns:text:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:style","urn:oasis:names:tc:opendocument:xmlns:style:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:draw","urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:fo","urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:xlink","http://www.w3.org/1999/xlink");
				contentXmlDoc.WriteAttributeString("xmlns:dc","http://purl.org/dc/elements/1.1/");
				contentXmlDoc.WriteAttributeString("xmlns:number","urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
				contentXmlDoc.WriteAttributeString("xmlns:svg","urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				
				
				contentXmlDoc.WriteStartElement("office:font-face-decls");
				contentXmlDoc.WriteStartElement("style:font-face");
				contentXmlDoc.WriteAttributeString("style:name", fontName);
				contentXmlDoc.WriteAttributeString("svg:font-family", fontName);
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				
				// The cells and spans below refer to these automatic styles by name. ce1 is the
				// protected default cell style, and ce2 adds wrapping for the subtitle text
				// column, whose lines become separate paragraphs.
				contentXmlDoc.WriteStartElement("office:automatic-styles");
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "ce1");
				contentXmlDoc.WriteAttributeString("style:family", "table-cell");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				// NO is the number style declared in styles.xml under office:styles, and Default
				// is the named cell style declared there too.
				contentXmlDoc.WriteAttributeString("style:data-style-name", "NO");
				contentXmlDoc.WriteStartElement("style:table-cell-properties");
				contentXmlDoc.WriteAttributeString("fo:background-color", "transparent");
				contentXmlDoc.WriteAttributeString("style:cell-protect", "protected");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "ce2");
				contentXmlDoc.WriteAttributeString("style:family", "table-cell");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				contentXmlDoc.WriteAttributeString("style:data-style-name", "NO");
				contentXmlDoc.WriteStartElement("style:table-cell-properties");
				contentXmlDoc.WriteAttributeString("fo:wrap-option", "wrap");
				contentXmlDoc.WriteAttributeString("fo:background-color", "transparent");
				contentXmlDoc.WriteAttributeString("style:cell-protect", "protected");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				// The text cell writer chooses among these span styles: T1 plain and T2 italic for
				// body text, T3 plain and T4 italic at 5px for ruby text. Import reads italics
				// back from fo:font-style in these text-properties, so T2 and T4 must keep that
				// attribute.
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "T1");
				contentXmlDoc.WriteAttributeString("style:family", "text");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "T2");
				contentXmlDoc.WriteAttributeString("style:family", "text");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				contentXmlDoc.WriteStartElement("style:text-properties");
				contentXmlDoc.WriteAttributeString("fo:font-style", "italic");
				contentXmlDoc.WriteAttributeString("style:font-style-asian", "italic");
				contentXmlDoc.WriteAttributeString("style:font-style-complex", "italic");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "T3");
				contentXmlDoc.WriteAttributeString("style:family", "text");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				contentXmlDoc.WriteStartElement("style:text-properties");
				contentXmlDoc.WriteAttributeString("fo:font-size", "5px");
				contentXmlDoc.WriteAttributeString("style:font-size-asian", "5px");
				contentXmlDoc.WriteAttributeString("style:font-size-complex", "5px");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "T4");
				contentXmlDoc.WriteAttributeString("style:family", "text");
				contentXmlDoc.WriteAttributeString("style:parent-style-name", "Default");
				contentXmlDoc.WriteStartElement("style:text-properties");
				contentXmlDoc.WriteAttributeString("fo:font-size", "5px");
				contentXmlDoc.WriteAttributeString("style:font-size-asian", "5px");
				contentXmlDoc.WriteAttributeString("style:font-size-complex", "5px");
				contentXmlDoc.WriteAttributeString("fo:font-style", "italic");
				contentXmlDoc.WriteAttributeString("style:font-style-asian", "italic");
				contentXmlDoc.WriteAttributeString("style:font-style-complex", "italic");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				// ru1 is attached to every text:ruby element written below and aligns the ruby
				// text to the left of its base.
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "ru1");
				contentXmlDoc.WriteAttributeString("style:family", "ruby");
				contentXmlDoc.WriteStartElement("style:ruby-properties");
				contentXmlDoc.WriteAttributeString("style:ruby-align", "left");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "co1");
				contentXmlDoc.WriteAttributeString("style:family", "table-column");
				contentXmlDoc.WriteStartElement("style:table-column-properties");
				contentXmlDoc.WriteAttributeString("fo:break-before", "auto");
				contentXmlDoc.WriteAttributeString("style:column-width", "72px");
				contentXmlDoc.WriteAttributeString("style:use-optimal-column-width", "true");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "ro1");
				contentXmlDoc.WriteAttributeString("style:family", "table-row");
				contentXmlDoc.WriteStartElement("style:table-row-properties");
				contentXmlDoc.WriteAttributeString("fo:break-before", "auto");
				contentXmlDoc.WriteAttributeString("style:row-height", "18px");
				contentXmlDoc.WriteAttributeString("style:use-optimal-row-height", "true");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				// The table style points at master page mp1, which styles.xml defines and links to
				// page layout pm1; renaming either side breaks the link.
				contentXmlDoc.WriteStartElement("style:style");
				contentXmlDoc.WriteAttributeString("style:name", "ta1");
				contentXmlDoc.WriteAttributeString("style:family", "table");
				contentXmlDoc.WriteAttributeString("style:master-page-name", "mp1");
				contentXmlDoc.WriteStartElement("style:table-properties");
				contentXmlDoc.WriteAttributeString("table:display", "true");
				contentXmlDoc.WriteAttributeString("style:writing-mode", "lr-tb");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteEndElement();
				
				
				contentXmlDoc.WriteStartElement("office:body");
				contentXmlDoc.WriteStartElement("office:spreadsheet");
				contentXmlDoc.WriteStartElement("table-calculation-settings");
				contentXmlDoc.WriteAttributeString("table:case-sensitive", "false");
				contentXmlDoc.WriteAttributeString("table:search-criteria-must-apply-to-whole-cell", "false");
				contentXmlDoc.WriteEndElement();
				// Only one sheet is written. Import picks a sheet by 1-based position, so reading
				// this file back needs sheetIndex 1.
				contentXmlDoc.WriteStartElement("table:table");
				contentXmlDoc.WriteAttributeString("table:name", "字幕");
				contentXmlDoc.WriteAttributeString("table:style-name", "ta1");
				
				// One column element repeated 16384 times gives every column of the sheet style
				// co1 and default cell style ce1.
				contentXmlDoc.WriteStartElement("table:table-column");
				contentXmlDoc.WriteAttributeString("table:style-name", "co1");
				contentXmlDoc.WriteAttributeString("table:default-cell-style-name", "ce1");
				contentXmlDoc.WriteAttributeString("table:number-columns-repeated", "16384");
				contentXmlDoc.WriteEndElement();
	
				// For each configured column, the header row first writes an empty repeated cell
				// spanning the gap since the previous column, then the field's label. For columns
				// 2, 3 and 5, blank starts at 1. c=2 gives one filler cell and blank becomes 3;
				// c=3 gives no filler and blank becomes 4; c=5 gives one filler and blank becomes
				// 6.
				contentXmlDoc.WriteStartElement("table:table-row");
				contentXmlDoc.WriteAttributeString("table:style-name", "ro1");
				// blank holds the 1-based number of the next column not yet written.
				int blank = 1;
				foreach (int c in columnIndices) {
					int b = c - blank;
					if (b > 0) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("table:number-columns-repeated", b.ToString());
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteEndElement();
					}
					
					// The chain checks fields in a fixed order and takes the first whose index
					// equals c, which matters only when two fields share an index.
					if (c == config.SubSpreadsheetIdColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "番号");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetTrackColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "トラック");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetStartColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "IN点");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetEndColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "OUT点");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetDurationColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "デュレーション");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetTextColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "字幕内容");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetLengthColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "文字数");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetItalicColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "斜体");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetCommentColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "メモ");
						contentXmlDoc.WriteEndElement();
					
					} else if (c == config.SubSpreadsheetAlignmentColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "表示位置");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetArrangementColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "行配置");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetOrientationColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "縦／横");
						contentXmlDoc.WriteEndElement();
						
					} else if (c == config.SubSpreadsheetOriginalTextColumnIndex) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("office:value-type", "string");
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteElementString("text:p", "原文テキスト");
						contentXmlDoc.WriteEndElement();
					}
					
					blank = c + 1;
				}
				{
					// Pads the row out to column 16384 with one repeated cell; with 6 as the next
					// free column this repeats 16378 cells.
					int b = 16384 - blank;
					if (b > 0) {
						contentXmlDoc.WriteStartElement("table:table-cell");
						contentXmlDoc.WriteAttributeString("table:number-columns-repeated", b.ToString());
						contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
						contentXmlDoc.WriteEndElement();
					}
				}
				contentXmlDoc.WriteEndElement();
					
				
				// Writes one row per subtitle in data.SubData order, using the same gap and
				// padding scheme as the header. The field branches here are ordered differently,
				// but with distinct indices each column still matches exactly one branch.
				for (int l = 0; l < data.SubData.Count; l++) {
					
					contentXmlDoc.WriteStartElement("table:table-row");
					contentXmlDoc.WriteAttributeString("table:style-name", "ro1");
					blank = 1;
					foreach (int c in columnIndices) {
						int b = c - blank;
						if (b > 0) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("table:number-columns-repeated", b.ToString());
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							contentXmlDoc.WriteEndElement();
						}
						
						if (c == config.SubSpreadsheetIdColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							contentXmlDoc.WriteElementString("text:p", data.SubData[l].Id);
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetTrackColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							string tr = string.Empty;
							// The track is the letter of the split that holds this subtitle,
							// counting from 'A' for split 0. Only the first 26 splits are checked,
							// so letters stay within A to Z. If several splits hold it the last
							// one wins, and if none does the paragraph is empty.
							for (int m = 0; m < Math.Min(26, data_split.Count); m++) {
								if (data_split[m].SubData.Contains(data.SubData[l])) {
									char t = (char)('A' + m);
									tr = t.ToString();
								}
							}
							contentXmlDoc.WriteElementString("text:p", tr);
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetStartColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// Start and end times are formatted with the document's TimeCode and
							// FrameUnit; the duration below is formatted with the TimeCode alone.
							contentXmlDoc.WriteElementString("text:p", data.SubData[l].StartTime.ToTimeString(data.TimeCode, data.FrameUnit));
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetEndColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							contentXmlDoc.WriteElementString("text:p", data.SubData[l].EndTime.ToTimeString(data.TimeCode, data.FrameUnit));
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetDurationColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							contentXmlDoc.WriteElementString("text:p", data.SubData[l].DurationTime.ToTimeString(data.TimeCode));
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetLengthColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// The character count comes from the subtitle's GetLength with the
							// configured length dictionary and is written as a decimal string in a
							// string-typed cell.
							contentXmlDoc.WriteElementString("text:p", data.SubData[l].GetLength(config.LengthDictionary).ToString());
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetTextColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							// ce2 lets the cell wrap. Each Line of the subtitle becomes its own
							// text:p, which Import joins back with \N.
							contentXmlDoc.WriteAttributeString("table:style-name", "ce2");
							
							foreach (Line line in data.SubData[l].Lines) {
								contentXmlDoc.WriteStartElement("text:p");
								// text gathers a run of characters that share one italic flag, and
								// italic records that flag. Both start fresh for every line but
								// carry across the line's boxes and words, so one run may span
								// several words.
								string text = string.Empty;
								bool italic = false;
								foreach (DirectionBox directionBox in line.Boxes) {
									foreach (Word word in directionBox.Words) {
										// A word with ruby first flushes any pending run as a
										// span. It then writes a text:ruby whose base holds the
										// word's characters as italic runs and whose ruby text
										// holds all of its ruby characters.
										if (word.Ruby.Count > 0) {
											if (text.Length > 0) {
												contentXmlDoc.WriteStartElement("text:span");
												contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T2" : "T1");
												// Each space becomes its own text:s element, because
												// ODF collapses runs of whitespace in ordinary
												// paragraph text; Import turns each text:s back into
												// one space.
												foreach (char t in text) {
													if (t == ' ') {
														contentXmlDoc.WriteStartElement("text:s");
														contentXmlDoc.WriteEndElement();
													} else {
														contentXmlDoc.WriteString(t.ToString());
													}
												}
												contentXmlDoc.WriteEndElement();
											}
											text = string.Empty;
											contentXmlDoc.WriteStartElement("text:ruby");
											contentXmlDoc.WriteAttributeString("text:style-name", "ru1");
										
											contentXmlDoc.WriteStartElement("text:ruby-base");
											foreach (Charactor charactor in word.Text) {
												// A change of italic flag closes the current run as
												// a span styled by the old flag before the new
												// character starts the next run.
												if (charactor.IsItalic != italic) {
													if (text.Length > 0) {
														contentXmlDoc.WriteStartElement("text:span");
														contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T2" : "T1");
														foreach (char t in text) {
															if (t == ' ') {
																contentXmlDoc.WriteStartElement("text:s");
																contentXmlDoc.WriteEndElement();
															} else {
																contentXmlDoc.WriteString(t.ToString());
															}
														}
														contentXmlDoc.WriteEndElement();
													}
													text = string.Empty;
												}
												// Turns internal escapes into display text, applied
												// in this order: backslash-D becomes the configured
												// dash substitute, backslash-comma becomes a comma,
												// and a doubled backslash becomes a single one.
												// Import reverses the last by doubling backslashes
												// and recreates backslash-D from pairs of dash-like
												// characters.
												text += charactor.Char.Replace("\\D", config.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\");
												italic = charactor.IsItalic;
											}
											if (text.Length > 0) {
												contentXmlDoc.WriteStartElement("text:span");
												contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T2" : "T1");
												foreach (char t in text) {
													if (t == ' ') {
														contentXmlDoc.WriteStartElement("text:s");
														contentXmlDoc.WriteEndElement();
													} else {
														contentXmlDoc.WriteString(t.ToString());
													}
												}
												contentXmlDoc.WriteEndElement();
											}
											// Clearing the run here keeps base characters out of
											// the ruby text.
											text = string.Empty;
											contentXmlDoc.WriteEndElement();
											
											contentXmlDoc.WriteStartElement("text:ruby-text");
											// Ruby characters are joined into one string with no
											// per-character spans. The style is T4 if the last
											// ruby character is italic and T3 otherwise, and that
											// flag stays in italic for the comparison made by the
											// next character of the line.
											foreach (Charactor charactor in word.Ruby) {
												text += charactor.Char.Replace("\\D", config.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\");
												italic = charactor.IsItalic;
											}
											if (text.Length > 0) {
												contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T4" : "T3");
												contentXmlDoc.WriteString(text);
											}
											text = string.Empty;
											contentXmlDoc.WriteEndElement();
											
											contentXmlDoc.WriteEndElement();
											
										} else {
											// Plain words feed the shared run without flushing at
											// word boundaries, so adjacent words with the same
											// italic flag end up in one span.
											foreach (Charactor charactor in word.Text) {
												if (charactor.IsItalic != italic) {
													if (text.Length > 0) {
														contentXmlDoc.WriteStartElement("text:span");
														contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T2" : "T1");
														foreach (char t in text) {
															if (t == ' ') {
																contentXmlDoc.WriteStartElement("text:s");
																contentXmlDoc.WriteEndElement();
															} else {
																contentXmlDoc.WriteString(t.ToString());
															}
														}
														contentXmlDoc.WriteEndElement();
													}
													text = string.Empty;
												}
												text += charactor.Char.Replace("\\D", config.SubstituteForDashIntoText).Replace("\\,", ",").Replace("\\\\", "\\");
												italic = charactor.IsItalic;
											}
										}
									}
								}
								// Flushes any run left at the end of the line before the paragraph
								// closes.
								if (text.Length > 0) {
									contentXmlDoc.WriteStartElement("text:span");
									contentXmlDoc.WriteAttributeString("text:style-name", italic ? "T2" : "T1");
									foreach (char t in text) {
										if (t == ' ') {
											contentXmlDoc.WriteStartElement("text:s");
											contentXmlDoc.WriteEndElement();
										} else {
											contentXmlDoc.WriteString(t.ToString());
										}
									}
									contentXmlDoc.WriteEndElement();
								}
								text = string.Empty;
								contentXmlDoc.WriteEndElement();
							}
							
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetItalicColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// Marks the cell with an asterisk when any base character of any line
							// is italic; ruby characters are not examined. The breaks at each
							// nesting level stop at the first italic character, and a subtitle
							// with no italics gets a cell without a paragraph.
							bool italicized = false;
							foreach (Line line in data.SubData[l].Lines) {
								foreach (DirectionBox directionBox in line.Boxes) {
									foreach (Word word in directionBox.Words) {
										foreach (Charactor charactor in word.Text) {
											if (charactor.IsItalic) {
												italicized = true;
												break;
											}
										}
										if (italicized) {
											break;
										}
									}
									if (italicized) {
										break;
									}
								}
								if (italicized) {
									break;
								}
							}
							if (italicized) {
								contentXmlDoc.WriteElementString("text:p", "*");
								
							}
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetAlignmentColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// RIGHT_TOP and LEFT_TOP get their own labels, and every other
							// combination except BOTTOM_CENTER with HEAD gets the
							// horizontal-bottom label. BOTTOM_CENTER with HEAD leaves the cell
							// empty, which Import's default branch maps back to exactly that pair.
							if (data.SubData[l].AlignmentEnum == EnumAlignment.RIGHT_TOP) {
								contentXmlDoc.WriteElementString("text:p", "縦右");
							
							} else if (data.SubData[l].AlignmentEnum == EnumAlignment.LEFT_TOP) {
								contentXmlDoc.WriteElementString("text:p", "縦左");
							
							} else if (data.SubData[l].AlignmentEnum != EnumAlignment.BOTTOM_CENTER || data.SubData[l].ArrangementEnum != EnumArrangement.HEAD) {
								contentXmlDoc.WriteElementString("text:p", "横下");
							}
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetArrangementColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// Head is written for RIGHT_TOP, LEFT_TOP and BOTTOM_LEFT whatever the
							// arrangement, center for BOTTOM_CENTER with CENTER, and end for
							// BOTTOM_RIGHT or any FOOT arrangement. Other pairs, such as
							// BOTTOM_CENTER with HEAD, leave the cell empty. Import uses this cell
							// only when the alignment cell holds the horizontal-bottom label.
							if (data.SubData[l].AlignmentEnum == EnumAlignment.RIGHT_TOP || data.SubData[l].AlignmentEnum == EnumAlignment.LEFT_TOP || data.SubData[l].AlignmentEnum == EnumAlignment.BOTTOM_LEFT) {
								contentXmlDoc.WriteElementString("text:p", "行頭");
							
							} else if (data.SubData[l].AlignmentEnum == EnumAlignment.BOTTOM_CENTER && data.SubData[l].ArrangementEnum == EnumArrangement.CENTER) {
								contentXmlDoc.WriteElementString("text:p", "中央");
							
							} else if (data.SubData[l].AlignmentEnum == EnumAlignment.BOTTOM_RIGHT || data.SubData[l].ArrangementEnum == EnumArrangement.FOOT) {
								contentXmlDoc.WriteElementString("text:p", "行末");
							}
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetOrientationColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							// Only vertical subtitles get a label; horizontal ones leave the cell
							// empty. Import does not read this column.
							if (data.SubData[l].IsVertical) {
								contentXmlDoc.WriteElementString("text:p", "縦書き");
							}
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetOriginalTextColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							
							if (!string.IsNullOrEmpty(data.SubData[l].OriginalText)) {
								// The stored text separates lines with a literal backslash-N, and
								// each piece becomes a paragraph. The value a\Nb gives paragraphs
								// a and b, which Import rejoins with backslash-N.
								foreach (string str in data.SubData[l].OriginalText.Split(new string[] { "\\N" }, StringSplitOptions.None)) {
									contentXmlDoc.WriteElementString("text:p", str);
						        }
							}
							
							contentXmlDoc.WriteEndElement();
							
						} else if (c == config.SubSpreadsheetCommentColumnIndex) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("office:value-type", "string");
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							
							// Splits the comment the same way as the original-text column; a null
							// or empty comment leaves the cell without paragraphs.
							if (!string.IsNullOrEmpty(data.SubData[l].Comment)) {
								foreach (string str in data.SubData[l].Comment.Split(new string[] { "\\N" }, StringSplitOptions.None)) {
									contentXmlDoc.WriteElementString("text:p", str);
						        }
							}
							
							contentXmlDoc.WriteEndElement();
						}
						
						blank = c + 1;
					}
					{
						int b = 16384 - blank;
						if (b > 0) {
							contentXmlDoc.WriteStartElement("table:table-cell");
							contentXmlDoc.WriteAttributeString("table:number-columns-repeated", b.ToString());
							contentXmlDoc.WriteAttributeString("table:style-name", "ce1");
							contentXmlDoc.WriteEndElement();
						}
						contentXmlDoc.WriteEndElement();
					}
				}
				
				contentXmlDoc.WriteStartElement("table:table-row");
				// A single repeated row brings the sheet to 1048576 rows. With 10 subtitles, the
				// header and data take 11 rows and this row repeats 1048565 times. Its cell
				// carries no paragraph, which is what makes Import stop reading at it.
				contentXmlDoc.WriteAttributeString("table:number-rows-repeated", (1048576 - (data.SubData.Count + 1)).ToString());
				contentXmlDoc.WriteAttributeString("table:style-name", "ro1");
				
				contentXmlDoc.WriteStartElement("table:table-cell");
				contentXmlDoc.WriteAttributeString("table:number-columns-repeated", "16384");
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();

				// These close the table, the spreadsheet and the body; WriteEndDocument then
				// closes the root element.
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				contentXmlDoc.WriteEndElement();
				
				contentXmlDoc.WriteEndDocument();
				// Flush must come before the rewind, or bytes still buffered in the writer would
				// be missing from the entry.
				contentXmlDoc.Flush();
				
				// Rewinds the stream so the archive reads the entry from its first byte.
				contentMe.Position = 0;
				archive.AddEntry("content.xml", contentMe);
				
				
				// styles.xml holds the named styles that content.xml's automatic styles inherit
				// from, plus the page layout and the master page. Import reads the Default style
				// from this part to set its starting italic state.
				MemoryStream styleMe = new MemoryStream();
				XmlTextWriter styleXmlDoc = new XmlTextWriter(styleMe, Encoding.UTF8);
				styleXmlDoc.WriteStartDocument (true);
				styleXmlDoc.WriteStartElement("office:document-styles");
				styleXmlDoc.WriteAttributeString("xmlns:table","urn:oasis:names:tc:opendocument:xmlns:table:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:office","urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:text","urn:oasis:names:tc:opendocument:xmlns:text:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:style","urn:oasis:names:tc:opendocument:xmlns:style:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:draw","urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:fo","urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:xlink","http://www.w3.org/1999/xlink");
				styleXmlDoc.WriteAttributeString("xmlns:dc","http://purl.org/dc/elements/1.1/");
				styleXmlDoc.WriteAttributeString("xmlns:number","urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
				styleXmlDoc.WriteAttributeString("xmlns:svg","urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				
				
				styleXmlDoc.WriteStartElement("office:font-face-decls");
				styleXmlDoc.WriteStartElement("style:font-face");
				styleXmlDoc.WriteAttributeString("style:name", fontName);
				styleXmlDoc.WriteAttributeString("svg:font-family", fontName);
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				
				
				styleXmlDoc.WriteStartElement("office:styles");
				
				// NO is the number format named by the cell styles; it shows at least one integer
				// digit.
				styleXmlDoc.WriteStartElement("number:number-style");
				styleXmlDoc.WriteAttributeString("style:name", "NO");
				styleXmlDoc.WriteStartElement("number:number");
				styleXmlDoc.WriteAttributeString("number:min-integer-digits", "1");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				
				// Default is the parent of the cell and span styles in content.xml and is
				// explicitly non-italic, so Import starts from a non-italic state for a file
				// written here. Its 11px size and black colour apply wherever an automatic style
				// does not override them.
				styleXmlDoc.WriteStartElement("style:style");
				styleXmlDoc.WriteAttributeString("style:name", "Default");
				styleXmlDoc.WriteAttributeString("style:family", "table-cell");
				styleXmlDoc.WriteAttributeString("style:data-style-name", "NO");
				styleXmlDoc.WriteStartElement("style:table-cell-properties");
				styleXmlDoc.WriteAttributeString("fo:background-color", "transparent");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteStartElement("style:text-properties");
				styleXmlDoc.WriteAttributeString("fo:color", "#000000");
				styleXmlDoc.WriteAttributeString("style:font-name", fontName);
				styleXmlDoc.WriteAttributeString("style:font-name-asian", fontName);
				styleXmlDoc.WriteAttributeString("style:font-name-complex", fontName);
				styleXmlDoc.WriteAttributeString("fo:font-size", "11px");
				styleXmlDoc.WriteAttributeString("style:font-size-asian", "11px");
				styleXmlDoc.WriteAttributeString("style:font-size-complex", "11px");
				styleXmlDoc.WriteAttributeString("fo:font-style", "normal");
				styleXmlDoc.WriteAttributeString("style:font-style-asian", "normal");
				styleXmlDoc.WriteAttributeString("style:font-style-complex", "normal");
				styleXmlDoc.WriteAttributeString("fo:font-weight", "normal");
				styleXmlDoc.WriteAttributeString("style:font-weight-asian", "normal");
				styleXmlDoc.WriteAttributeString("style:font-weight-complex", "normal");
				styleXmlDoc.WriteAttributeString("style:text-underline-type", "none");
				styleXmlDoc.WriteAttributeString("style:text-line-through-style", "none");
				styleXmlDoc.WriteAttributeString("style:text-outline", "false");
				styleXmlDoc.WriteAttributeString("fo:text-shadow", "none");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				
				styleXmlDoc.WriteEndElement();
				
				
				styleXmlDoc.WriteStartElement("office:automatic-styles");
				
				styleXmlDoc.WriteStartElement("style:page-layout");
				styleXmlDoc.WriteAttributeString("style:name", "pm1");
				styleXmlDoc.WriteStartElement("style:page-layout-properties");
				styleXmlDoc.WriteAttributeString("fo:margin-top", "0.5in");
				styleXmlDoc.WriteAttributeString("fo:margin-bottom", "0.5in");
				styleXmlDoc.WriteAttributeString("fo:margin-left", "0.75in");
				styleXmlDoc.WriteAttributeString("fo:margin-right", "0.75in");
				styleXmlDoc.WriteAttributeString("style:print-orientation", "portrait");
				styleXmlDoc.WriteAttributeString("style:print-page-order", "ttb");
				styleXmlDoc.WriteAttributeString("style:first-page-number", "continue");
				styleXmlDoc.WriteAttributeString("style:scale-to", "100%");
				styleXmlDoc.WriteAttributeString("style:table-centering", "none");
				styleXmlDoc.WriteAttributeString("style:print", "objects charts drawings");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteStartElement("style:header-style");
				styleXmlDoc.WriteStartElement("style:header-footer-properties");
				styleXmlDoc.WriteAttributeString("fo:min-height", "0.25in");
				styleXmlDoc.WriteAttributeString("fo:margin-left", "0.75in");
				styleXmlDoc.WriteAttributeString("fo:margin-right", "0.75in");
				styleXmlDoc.WriteAttributeString("fo:margin-bottom", "0in");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteStartElement("style:footer-style");
				styleXmlDoc.WriteStartElement("style:header-footer-properties");
				styleXmlDoc.WriteAttributeString("fo:min-height", "0in");
				styleXmlDoc.WriteAttributeString("fo:margin-left", "0.75in");
				styleXmlDoc.WriteAttributeString("fo:margin-right", "0.75in");
				styleXmlDoc.WriteAttributeString("fo:margin-top", "0in");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				
				styleXmlDoc.WriteEndElement();
				
				// mp1 is the master page named by the table style ta1. Its header and footer are
				// empty, and their left-page variants are switched off.
				styleXmlDoc.WriteStartElement("office:master-styles");
				styleXmlDoc.WriteStartElement("style:master-page");
				styleXmlDoc.WriteAttributeString("style:name", "mp1");
				styleXmlDoc.WriteAttributeString("style:page-layout-name", "pm1");
				styleXmlDoc.WriteElementString("style:header", null);
				styleXmlDoc.WriteStartElement("style:header-left");
				styleXmlDoc.WriteAttributeString("style:display", "false");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteElementString("style:footer", null);
				styleXmlDoc.WriteStartElement("style:footer-left");
				styleXmlDoc.WriteAttributeString("style:display", "false");
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndElement();
				
				styleXmlDoc.WriteEndElement();
				
				styleXmlDoc.WriteEndElement();
				styleXmlDoc.WriteEndDocument();
				styleXmlDoc.Flush();
				
				styleMe.Position = 0;
				archive.AddEntry("styles.xml", styleMe);

				
				// meta.xml records the generator name, the current account name as creator, and
				// the UTC time of export.
				MemoryStream metaMe = new MemoryStream();
				XmlTextWriter metaXmlDoc = new XmlTextWriter(metaMe, Encoding.UTF8);
				metaXmlDoc.WriteStartDocument (true);
				metaXmlDoc.WriteStartElement("office:document-meta");
				metaXmlDoc.WriteAttributeString("xmlns:office","urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				metaXmlDoc.WriteAttributeString("xmlns:meta","urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
				metaXmlDoc.WriteAttributeString("xmlns:dc","http://purl.org/dc/elements/1.1/");
				metaXmlDoc.WriteAttributeString("xmlns:xlink","http://www.w3.org/1999/xlink");
				metaXmlDoc.WriteAttributeString("office:version","1.1");
				
				metaXmlDoc.WriteStartElement("office:meta");
				metaXmlDoc.WriteElementString("meta:generator", "Okosuke");
				metaXmlDoc.WriteElementString("meta:initial-creator", Environment.UserName);
				metaXmlDoc.WriteElementString("dc:creator", Environment.UserName);
				{
					// Quoting the separators keeps the timestamp independent of the current
					// culture and gives ISO 8601 UTC form. The same value serves as both creation
					// and modification date.
					string strTime = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
					metaXmlDoc.WriteElementString("meta:creation-date", strTime);
					metaXmlDoc.WriteElementString("dc:date", strTime);
				}
				metaXmlDoc.WriteEndElement();
				
				metaXmlDoc.WriteEndElement();
				metaXmlDoc.WriteEndDocument();
				metaXmlDoc.Flush();
				
				metaMe.Position = 0;
				archive.AddEntry("meta.xml", metaMe);
				
				
				// Encoding.ASCII writes no byte-order mark, so the mimetype entry contains exactly
				// the media type string.
				MemoryStream mimeTypeStream = new MemoryStream();
				StreamWriter mimeTypeWriter = new StreamWriter(mimeTypeStream, Encoding.ASCII);
				mimeTypeWriter.Write("application/vnd.oasis.opendocument.spreadsheet");
				mimeTypeWriter.Flush();
				
				mimeTypeStream.Position = 0;
				archive.AddEntry("mimetype", mimeTypeStream);
				

				// The manifest lists the package root with the spreadsheet media type and each
				// part added to the archive, including the manifest itself.
				MemoryStream manifestMe = new MemoryStream();
				XmlTextWriter manifestXmlDoc = new XmlTextWriter(manifestMe, Encoding.UTF8);
				manifestXmlDoc.WriteStartDocument (true);
				manifestXmlDoc.WriteStartElement("manifest:manifest");
				manifestXmlDoc.WriteAttributeString("xmlns:manifest","urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","/");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","application/vnd.oasis.opendocument.spreadsheet");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","META-INF/manifest.xml");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","text/xml");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","content.xml");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","text/xml");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","meta.xml");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","text/xml");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","mimetype");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","text/plain");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteStartElement("manifest:file-entry");
				manifestXmlDoc.WriteAttributeString("manifest:full-path","styles.xml");
				manifestXmlDoc.WriteAttributeString("manifest:media-type","text/xml");
				manifestXmlDoc.WriteEndElement();
				
				manifestXmlDoc.WriteEndElement();
				manifestXmlDoc.WriteEndDocument();
				manifestXmlDoc.Flush();
				
				manifestMe.Position = 0;
				archive.AddEntry("META-INF/manifest.xml", manifestMe);
				
				
				// Save reads every entry stream, so the writers and memory streams are closed only
				// after it.
				archive.Save(fileName);
				contentXmlDoc.Close();
				contentMe.Close();
				styleXmlDoc.Close();
				styleMe.Close();
				metaXmlDoc.Close();
				metaMe.Close();
				mimeTypeWriter.Close();
				mimeTypeStream.Close();
				manifestXmlDoc.Close();
				manifestMe.Close();
				
				System.GC.Collect(System.GC.MaxGeneration);
				
				MessageBox.Show("エクスポートが完了しました。");
				
			} catch (Exception e) {
				// Any exception is reported with the assembly and method for context. If the
				// failure came before Save, the method returns with no file written.
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return;
			}
		}
		
		
		/// <summary>
		/// Reads sheet sheetIndex (1-based) of an ODS file into new subtitle data. It skips the
		/// first row as a header and stops at the first row with no paragraph in the cells it
		/// examines. title is stamped on every subtitle, timeCode parses the start and end cells,
		/// and shiftedSpan is stored on the result unchanged. If anything throws, such as a missing
		/// part or a sheet index out of range, it reports the error and returns null.
		/// </summary>
		public static ZentalioData Import(string fileName, int sheetIndex, EditorConfig config, int title, TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan)
		{
			
			try {
				ZentalioData data = new ZentalioData();
				data.TimeCode = timeCode;
				data.FrameUnit = FrameUnit.Normal;
				data.ShiftedSpan = shiftedSpan;
				
				// GetCellValue and GetParagraphText share this prefix-to-namespace map and look up
				// its office, style, fo, table and text entries by these keys.
				Dictionary<string, XNamespace> namespaces = new Dictionary<string, XNamespace>();
				namespaces.Add("office", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:office:1.0"));
				namespaces.Add("style", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
				namespaces.Add("fo", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
				namespaces.Add("table", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:table:1.0"));
				namespaces.Add("text", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:text:1.0"));
				
				// Matches any two consecutive characters from a set of hyphen, dash, minus and
				// prolonged-sound-mark code points in half- and full-width forms. Each pair
				// becomes the backslash-D escape in the text, comment and original-text fields, so
				// a--b becomes a\Db.
				Regex autoDash = new Regex(@"[\u002D\u2010\u2011\u2012\u2013\u2014\u2015\u2212\u30FC\uFF0D\uFF70]{2}");

				// Prohibits DTD processing and sets no resolver, so the parts are parsed without
				// fetching external resources.
				XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

				ZipFile archive = new ZipFile(fileName);
				
				MemoryStream styleMe = new MemoryStream();
				// First throws InvalidOperationException when no entry has this exact name; the
				// outer catch turns that into a null result.
				archive.First(delegate(ZipEntry entry) {return entry.FileName == "styles.xml";}).Extract(styleMe);
				styleMe.Position = 0;
				
				// Named styles come from office:styles in styles.xml; the automatic styles of
				// styles.xml are not consulted.
				IEnumerable<XElement> styles = XElement.Load(XmlReader.Create(styleMe, readerSettings)).Element(XName.Get("styles", namespaces["office"].NamespaceName)).Elements(XName.Get("style", namespaces["style"].NamespaceName));
				
				// The Default style and its text-properties must exist; otherwise First or the
				// attribute access on a null element throws and the import returns null. Its
				// fo:font-style decides the italic state every cell starts from.
				XElement defaultText = styles.First(element => element.Attribute(XName.Get("name", namespaces["style"].NamespaceName)).Value == "Default").Element(XName.Get("text-properties", namespaces["style"].NamespaceName));
				
				bool defaultItalicized;
				
				if (defaultText.Attribute(XName.Get("font-style", namespaces["fo"].NamespaceName)) != null && defaultText.Attribute(XName.Get("font-style", namespaces["fo"].NamespaceName)).Value == "italic") {
					defaultItalicized = true;
				} else {
					defaultItalicized = false;
				}
				
				
				MemoryStream contentMe = new MemoryStream();
			    archive.First(delegate(ZipEntry entry) {return entry.FileName == "content.xml";}).Extract(contentMe);
			    contentMe.Position = 0;
			    
			    XElement contentXML = XElement.Load(XmlReader.Create(contentMe, readerSettings));
			    // The merge below edits these automatic styles in place in the loaded tree, so it
			    // must finish before any cell is read through them.
			    IEnumerable<XElement> automaticStyles = contentXML.Element(XName.Get("automatic-styles", namespaces["office"].NamespaceName)).Elements(XName.Get("style", namespaces["style"].NamespaceName));
			    
				// Copies inherited attributes from each automatic style's parent so that
				// GetParagraphText can read italics from the automatic style alone. The parent
				// must be a named style in styles.xml; a parent-style-name not found there makes
				// First throw, and the import returns null.
				foreach (XElement style in automaticStyles) {
					if (style.Attribute(XName.Get("parent-style-name", namespaces["style"].NamespaceName)) != null) {
						XElement parent = styles.First(element => element.Attribute(XName.Get("name", namespaces["style"].NamespaceName)).Value == style.Attribute(XName.Get("parent-style-name", namespaces["style"].NamespaceName)).Value);
						
						if (style.Attribute(XName.Get("family", namespaces["style"].NamespaceName)) != null) {
							// The properties element is named after the family, so family text
							// looks for text-properties and family table-cell for
							// table-cell-properties. Only attributes the child lacks are copied,
							// so the automatic style's own values win.
							XName styleChildName = XName.Get(style.Attribute(XName.Get("family", namespaces["style"].NamespaceName)).Value + "-properties", namespaces["style"].NamespaceName);
						
							XElement styleChild = style.Element(styleChildName);
							XElement parentChild = parent.Element(styleChildName);
							
							// When either side lacks that element, this style inherits nothing.
							if (styleChild != null && parentChild != null) {
								foreach (XAttribute attribute in parentChild.Attributes()) {
									if (styleChild.Attribute(attribute.Name) == null) {
										styleChild.Add(attribute);
									}
								}
							}
						} else {
							// Without a family, every child element of the parent is merged:
							// existing children gain missing attributes and absent ones are added
							// whole.
							foreach (XElement element in parent.Elements()) {
								XElement styleChild = style.Element(element.Name);
								
								if (styleChild != null) {
									foreach (XAttribute attribute in element.Attributes()) {
										if (styleChild.Attribute(attribute.Name) == null) {
											styleChild.Add(attribute);
										}
								    }
							    } else {
							    	style.Add(element);
							    }
							}
						}
					}
				}
				
			    // sheetIndex counts tables from 1; ElementAt throws for 0 or for an index past the
			    // last table.
			    XElement table = contentXML.Element(XName.Get("body", namespaces["office"].NamespaceName)).Element(XName.Get("spreadsheet", namespaces["office"].NamespaceName)).Elements(XName.Get("table", namespaces["table"].NamespaceName)).ElementAt(sheetIndex - 1);
			    
			    bool firstRow = true;
			    
			    foreach (XElement row in table.Elements(XName.Get("table-row", namespaces["table"].NamespaceName))) {
			    	// Takes the first row element as the header and skips it, whatever it
			    	// contains.
			    	if (firstRow) {
			    		firstRow = false;
					} else {
						SubLineData sub = new SubLineData();
						sub.Title = title;
						
						IEnumerable<XElement> cells = row.Elements(XName.Get("table-cell", namespaces["table"].NamespaceName));
						
						// blank is the 1-based number of the last column covered by the cells read
						// so far, counting number-columns-repeated spans. A field is read from the
						// first cell whose span reaches its configured column. For a repeated run
						// of 3 followed by a single cell, blank is 3 and then 4: a field at column
						// 4 takes the second cell, and one at column 2 takes the run.
						int blank = 0;
						bool hasId = false;
						bool hasStartTime = false;
						bool hasEndTime = false;
						bool hasText = false;
						bool hasComment = false;
						bool hasAlignment = false;
						bool hasArrangement = false;
						bool hasOriginalText = false;
						string alignment = string.Empty;
						string arrangement = string.Empty;
						// isEmpty stays true only if no visited cell has a text:p; cells after an
						// early break are not examined.
						bool isEmpty = true;
						
						foreach (XElement cell in cells) {
							if (cell.Attribute(XName.Get("number-columns-repeated", namespaces["table"].NamespaceName)) != null) {
								blank += int.Parse(cell.Attribute(XName.Get("number-columns-repeated", namespaces["table"].NamespaceName)).Value);
							} else {
								blank++;
							}
							
							if (cell.Elements(XName.Get("p", namespaces["text"].NamespaceName)).Count() > 0) {
								isEmpty = false;
							}
							
							// Each field is read once, from the first qualifying cell, and the has
							// flags stop later cells from overwriting it. Identifier, times,
							// alignment and arrangement are read without tags, so their paragraphs
							// are simply concatenated.
							if (!hasId && config.SubSpreadsheetIdColumnIndex > 0 && config.SubSpreadsheetIdColumnIndex <= blank) {
								sub.Id = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, false);
								hasId = true;
							}
							if (!hasStartTime && config.SubSpreadsheetStartColumnIndex > 0 && config.SubSpreadsheetStartColumnIndex <= blank) {
								// Start and end cells are parsed with the caller's timeCode. The
								// duration, track, length, italic and orientation columns are not
								// read.
								sub.StartTime = PlayTime.FromTimeString(GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, false), timeCode);
								hasStartTime = true;
							}
							if (!hasEndTime && config.SubSpreadsheetEndColumnIndex > 0 && config.SubSpreadsheetEndColumnIndex <= blank) {
								sub.EndTime = PlayTime.FromTimeString(GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, false), timeCode);
								hasEndTime = true;
							}
							if (!hasText && config.SubSpreadsheetTextColumnIndex > 0 && config.SubSpreadsheetTextColumnIndex <= blank) {
								// Text, comment and original text keep tags: paragraphs are joined
								// with backslash-N, and italics and ruby appear as inline tags.
								// Pairs of dash-like characters are then folded into backslash-D.
								sub.Text = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, true);
								sub.Text = autoDash.Replace(sub.Text, "\\D");
								hasText = true;
							}
							if (!hasComment && config.SubSpreadsheetCommentColumnIndex > 0 && config.SubSpreadsheetCommentColumnIndex <= blank) {
								sub.Comment = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, true);
								sub.Comment = autoDash.Replace(sub.Comment, "\\D");
								hasComment = true;
							}
							if (!hasAlignment && config.SubSpreadsheetAlignmentColumnIndex > 0 && config.SubSpreadsheetAlignmentColumnIndex <= blank) {
								alignment = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, false);
								hasAlignment = true;
							}
							if (!hasArrangement && config.SubSpreadsheetArrangementColumnIndex > 0 && config.SubSpreadsheetArrangementColumnIndex <= blank) {
								arrangement = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, false);
								hasArrangement = true;
							}
							if (!hasOriginalText && config.SubSpreadsheetOriginalTextColumnIndex > 0 && config.SubSpreadsheetOriginalTextColumnIndex <= blank) {
								sub.OriginalText = GetCellValue(cell, automaticStyles, namespaces, defaultItalicized, true);
								sub.OriginalText = autoDash.Replace(sub.OriginalText, "\\D");
								hasOriginalText = true;
							}
							
							// Stops scanning cells once all eight fields are found. If any of them
							// has no positive index, its flag never sets and every cell of the row
							// is visited.
							if (hasId && hasStartTime && hasEndTime && hasText && hasComment && hasAlignment && hasArrangement && hasOriginalText) {
								break;
							}
						}
						
						// A row with no paragraph in the visited cells ends the whole import, not
						// just this row; Export's final padding row is such a row.
						if (isEmpty) {
							break;
						}
						
						// Alignment and arrangement labels must match the exact strings Export
						// writes. The two vertical labels force HEAD. The horizontal-bottom label
						// picks left with head, right with foot, or center with center for any
						// other arrangement text. An empty or unknown alignment gives
						// BOTTOM_CENTER with HEAD.
						switch (alignment) {
					    case "縦右":
				    		sub.AlignmentEnum = EnumAlignment.RIGHT_TOP;
				    		sub.ArrangementEnum = EnumArrangement.HEAD;
				    		break;
					    case "縦左":
				    		sub.AlignmentEnum = EnumAlignment.LEFT_TOP;
				    		sub.ArrangementEnum = EnumArrangement.HEAD;
				    		break;
					    case "横下":
					    	switch (arrangement) {
					    		case "行頭":
					    			sub.AlignmentEnum = EnumAlignment.BOTTOM_LEFT;
					    			sub.ArrangementEnum = EnumArrangement.HEAD;
					    			break;
					    		case "行末":
					    			sub.AlignmentEnum = EnumAlignment.BOTTOM_RIGHT;
					    			sub.ArrangementEnum = EnumArrangement.FOOT;
					    			break;
					    		default:
					    			sub.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
					    			sub.ArrangementEnum = EnumArrangement.CENTER;
					    			break;
					    	}
				    		break;
					    default:
							sub.AlignmentEnum = EnumAlignment.BOTTOM_CENTER;
				    		sub.ArrangementEnum = EnumArrangement.HEAD;
					    	break;
						}
						
					 	data.SubData.Add(sub);
			    	}
				}
			    
			    System.GC.Collect(System.GC.MaxGeneration);
				
			    return data;
			    
			} catch (Exception e) {
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return null;
			}
		}


		
		/// <summary>
		/// Joins the text of a cell's text:p children in order, starting each with the caller's
		/// italic state. With includeTags, paragraphs are separated by backslash-N, so paragraphs
		/// ab and cd give ab\Ncd; without it they give abcd. A cell with no paragraph, such as a
		/// repeated filler, yields an empty string, and so does an exception after it is reported.
		/// </summary>
		protected static string GetCellValue(XElement cell, IEnumerable<XElement> styles, Dictionary<string, XNamespace> namespaces, bool italic, bool includeTags)
		{
			try{
				string value = string.Empty;
				bool isFirst = true;
				
				foreach (XElement paragraphContent in cell.Elements(XName.Get("p", namespaces["text"].NamespaceName))) {
					if (isFirst) {
						isFirst = false;
					} else {
						if (includeTags) {
							value += @"\N";
						}
					}
					
					value += GetParagraphText(paragraphContent, styles, namespaces, italic, includeTags);
				}
				
				return value;
				
			} catch (Exception e) {
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return string.Empty;
			}
		}
		
		
		/// <summary>
		/// Converts one paragraph, span or ruby base into text, recursing into spans and ruby
		/// bases. italic is the state inherited from the enclosing element. An element with
		/// text:style-name takes its state from that automatic style's fo:font-style, and is
		/// non-italic when the style lacks text-properties or the attribute. With includeTags, a
		/// change from the inherited state is emitted as an italic on or off tag ahead of the
		/// content.
		/// </summary>
		protected static string GetParagraphText(XElement paragraphContent, IEnumerable<XElement> styles, Dictionary<string, XNamespace> namespaces, bool italic, bool includeTags)
		{
			try{
				string text = string.Empty;
				bool newItalicized = italic;
				
				if (paragraphContent.Attribute(XName.Get("style-name", namespaces["text"].NamespaceName)) != null) {
					// Only the automatic styles from content.xml are searched. A style name not
					// among them makes First throw; the catch below reports it and returns an
					// empty string for this element.
					XElement textStyle = styles.First(element => element.Attribute(XName.Get("name", namespaces["style"].NamespaceName)) != null && element.Attribute(XName.Get("name", namespaces["style"].NamespaceName)).Value == paragraphContent.Attribute(XName.Get("style-name", namespaces["text"].NamespaceName)).Value).Element(XName.Get("text-properties", namespaces["style"].NamespaceName));
					
					if (textStyle != null && textStyle.Attribute(XName.Get("font-style", namespaces["fo"].NamespaceName)) != null && textStyle.Attribute(XName.Get("font-style", namespaces["fo"].NamespaceName)).Value == "italic") {
						newItalicized = true;
					} else {
						newItalicized = false;
					}
				}
				
				foreach (XNode node in paragraphContent.Nodes()) {
					
					// newItalicized is fixed for the element, so the tag is emitted at most once,
					// before its first child node; an element with no child nodes emits nothing.
					if (newItalicized != italic) {
						italic = newItalicized;
						if (includeTags) {
							text += italic ? @"{\i1}" : @"{\i0}";
						}
					}
					
					if (node is XText) {
						// Doubles literal backslashes so they cannot be mistaken for escapes such
						// as backslash-N. This mirrors Export, which turns a doubled backslash
						// back into one.
						text += ((XText)node).Value.Replace(@"\", @"\\");
					} else if (node is XElement) {
						XElement element = (XElement)node;
						
						if (element.Name.Namespace == namespaces["text"]) {
							switch (element.Name.LocalName) {
								case "span":
									text += GetParagraphText(element, styles, namespaces, italic, includeTags);
									break;
								// With tags, the ruby becomes {\r1}base{\r2}ruby{\r0}; without
								// them only the base text is kept. The ruby text is taken as its
								// plain value, so its styling is dropped.
								case "ruby":
									if (includeTags) {
										text += @"{\r1}";
									}
									text += GetParagraphText(element.Element(XName.Get("ruby-base", namespaces["text"].NamespaceName)), styles, namespaces, italic, includeTags);
									if (includeTags) {
										text += @"{\r2}" + element.Element(XName.Get("ruby-text", namespaces["text"].NamespaceName)).Value.Replace(@"\", @"\\") + @"{\r0}";
									}
									break;
								// Each text:s adds one space, matching Export's one element per
								// space.
								case "s":
									text += " ";
									break;
								// A line break becomes backslash-N only with tags; without them
								// the two lines run together.
								case "line-break":
									if (includeTags) {
										text += @"\N";
									}
									break;
								default:
									break;
							}
						}
					}
				}
				
				return text;
				
			} catch (Exception e) {
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				return string.Empty;
			}
		}
		
		
	}
}
