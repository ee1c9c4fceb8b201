/*
 * Writes a guide list to an OpenDocument spreadsheet and reads one back. Each guide line maps to
 * one row, and each configured field maps to a 1-based column. Export builds content.xml,
 * styles.xml, meta.xml, mimetype and META-INF/manifest.xml in memory streams, adds them to a
 * DotNetZip archive and saves it; the cell styles declared in content.xml inherit the Default and
 * NO styles that styles.xml declares. Import extracts content.xml, skips the label row and walks
 * the cells while tracking the column each one ends at, stopping at the first row with no
 * paragraphs. GetCellValue and GetParagraphText flatten a cell into one string, using a literal
 * backslash-N as the line marker and doubling real backslashes, which is the form the export side
 * splits apart again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using Ionic.Zip;
using SyveRex;

namespace ObneVel
{
    /// <summary>
    /// ODSガイドファイルの入出力クラスです。
    /// </summary>
    public class OdsGuideIO
    {
        /// <summary>
        /// 指定したファイルにODSガイド本編をエクスポートします。
        /// </summary>
        /// <param name="fileName">
        /// ファイル名を表す文字列。
        /// </param>
        /// <param name="data">
        /// OxKikiデータ。
        /// </param>
        /// <param name="config">
        /// 実行コンテキスト。
        /// </param>
        public static void Export(string fileName, ZentalioData data, EditorConfig config)
        {
            // The whole export runs inside one try. Any exception, from building the XML to saving
            // the archive, is reported through ErrMsg, and the completion message box is then not
            // shown.
            try
            {
                // 出力するカラムを整理
                List<int> indexes = new List<int>();
                // A field whose configured column is zero or negative is left out of the sheet
                // entirely, both from the label row and from every data row. Positive values are
                // 1-based column numbers.
                if (config.GuideSpreadsheetInfoIdColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetInfoIdColumnIndex);
                }
                if (config.GuideSpreadsheetStartColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetStartColumnIndex);
                }
                if (config.GuideSpreadsheetEndColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetEndColumnIndex);
                }
                if (config.GuideSpreadsheetDurationColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetDurationColumnIndex);
                }
                if (config.GuideSpreadsheetMemoColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetMemoColumnIndex);
                }
                if (config.GuideSpreadsheetGuideIdColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetGuideIdColumnIndex);
                }
                if (config.GuideSpreadsheetTextColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetTextColumnIndex);
                }
                if (config.GuideSpreadsheetCommentColumnIndex > 0)
                {
                    indexes.Add(config.GuideSpreadsheetCommentColumnIndex);
                }
                // Sorting lets both row loops below walk the columns left to right and fill the
                // gaps between them. For example, memo at 4 and start at 2 give the order 2, 4.
                indexes.Sort();

                // フォント名
                string fontFamily = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;
                
                // ZIPファイル作成
                ZipFile file = new ZipFile();

                // content.xml作成
                MemoryStream contentStream = new MemoryStream();
                // WriteStartDocument(true) marks the declaration standalone. Namespace prefixes
                // are declared as plain xmlns attributes on the root, and every element name below
                // is written with its prefix as a literal string, so these prefixes must match the
                // ones used later.
                XmlTextWriter contentWriter = new XmlTextWriter(contentStream, Encoding.UTF8);
                contentWriter.WriteStartDocument(true);

                // doc要素
                contentWriter.WriteStartElement("office:document-content");
                contentWriter.WriteAttributeString("xmlns:table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                contentWriter.WriteAttributeString("xmlns:office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                contentWriter.WriteAttributeString("xmlns:text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                contentWriter.WriteAttributeString("xmlns:style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                contentWriter.WriteAttributeString("xmlns:draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                contentWriter.WriteAttributeString("xmlns:fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                contentWriter.WriteAttributeString("xmlns:xlink", "http://www.w3.org/1999/xlink");
                contentWriter.WriteAttributeString("xmlns:dc", "http://purl.org/dc/elements/1.1/");
                contentWriter.WriteAttributeString("xmlns:number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                contentWriter.WriteAttributeString("xmlns:svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

                // フォント
                contentWriter.WriteStartElement("office:font-face-decls");
                // The face name is the same family name that the Default style in styles.xml
                // refers to through style:font-name.
                contentWriter.WriteStartElement("style:font-face");
                contentWriter.WriteAttributeString("style:name", fontFamily);
                contentWriter.WriteAttributeString("svg:font-family", fontFamily);
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                
                // スタイル
                contentWriter.WriteStartElement("office:automatic-styles");
                // ce1 is the plain protected style used for labels, numbers, times and all blank
                // filler cells. It is also the default cell style of the column definition below.
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ce1");
                contentWriter.WriteAttributeString("style:family", "table-cell");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteAttributeString("style:data-style-name", "NO");
                contentWriter.WriteStartElement("style:table-cell-properties");
                contentWriter.WriteAttributeString("fo:background-color", "transparent");
                contentWriter.WriteAttributeString("style:cell-protect", "protected");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                // ce2 adds word wrap. It is used for text and comment cells and for memo cells
                // that need no highlight.
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ce2");
                contentWriter.WriteAttributeString("style:family", "table-cell");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteAttributeString("style:data-style-name", "NO");
                contentWriter.WriteStartElement("style:table-cell-properties");
                contentWriter.WriteAttributeString("fo:wrap-option", "wrap");
                contentWriter.WriteAttributeString("fo:background-color", "transparent");
                contentWriter.WriteAttributeString("style:cell-protect", "protected");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ce3");
                contentWriter.WriteAttributeString("style:family", "table-cell");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteAttributeString("style:data-style-name", "NO");
                contentWriter.WriteStartElement("style:table-cell-properties");
                contentWriter.WriteAttributeString("fo:wrap-option", "wrap");
                // The colour is written as #RRGGBB, with two uppercase hex digits per channel; R
                // 255, G 128, B 0 gives #FF8000. ce3 highlights the memo of an Info row whose own
                // Text is non-empty.
                contentWriter.WriteAttributeString("fo:background-color", "#" + config.OverlappedSubCellColor.R.ToString("X2") + config.OverlappedSubCellColor.G.ToString("X2") + config.OverlappedSubCellColor.B.ToString("X2"));
                contentWriter.WriteAttributeString("style:cell-protect", "protected");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ce4");
                contentWriter.WriteAttributeString("style:family", "table-cell");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteAttributeString("style:data-style-name", "NO");
                contentWriter.WriteStartElement("style:table-cell-properties");
                contentWriter.WriteAttributeString("fo:wrap-option", "wrap");
                // ce4 highlights the memo of an Info row that has no Text of its own when the
                // following row does have Text.
                contentWriter.WriteAttributeString("fo:background-color", "#" + config.PreviousSubCellColor.R.ToString("X2") + config.PreviousSubCellColor.G.ToString("X2") + config.PreviousSubCellColor.B.ToString("X2"));
                contentWriter.WriteAttributeString("style:cell-protect", "protected");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ce5");
                contentWriter.WriteAttributeString("style:family", "table-cell");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteAttributeString("style:data-style-name", "NO");
                contentWriter.WriteStartElement("style:table-cell-properties");
                contentWriter.WriteAttributeString("fo:wrap-option", "wrap");
                // ce5 highlights the memo of a Guide row that has a memo. Unlike the other cell
                // styles, it also right-aligns the paragraph.
                contentWriter.WriteAttributeString("fo:background-color", "#" + config.MemoCellColor.R.ToString("X2") + config.MemoCellColor.G.ToString("X2") + config.MemoCellColor.B.ToString("X2"));
                contentWriter.WriteAttributeString("style:cell-protect", "protected");
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:paragraph-properties");
                contentWriter.WriteAttributeString("fo:text-align", "right");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "T1");
                contentWriter.WriteAttributeString("style:family", "text");
                contentWriter.WriteAttributeString("style:parent-style-name", "Default");
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                // co1 sets the default column width and ro1 the default row height. The single
                // column definition and every row refer to them by name.
                contentWriter.WriteAttributeString("style:name", "co1");
                contentWriter.WriteAttributeString("style:family", "table-column");
                contentWriter.WriteStartElement("style:table-column-properties");
                contentWriter.WriteAttributeString("fo:break-before", "auto");
                contentWriter.WriteAttributeString("style:column-width", "72px");
                contentWriter.WriteAttributeString("style:use-optimal-column-width", "true");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                contentWriter.WriteAttributeString("style:name", "ro1");
                contentWriter.WriteAttributeString("style:family", "table-row");
                contentWriter.WriteStartElement("style:table-row-properties");
                contentWriter.WriteAttributeString("fo:break-before", "auto");
                contentWriter.WriteAttributeString("style:row-height", "18px");
                contentWriter.WriteAttributeString("style:use-optimal-row-height", "true");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("style:style");
                // ta1 ties the table to master page mp1, which styles.xml defines on top of page
                // layout pm1.
                contentWriter.WriteAttributeString("style:name", "ta1");
                contentWriter.WriteAttributeString("style:family", "table");
                contentWriter.WriteAttributeString("style:master-page-name", "mp1");
                contentWriter.WriteStartElement("style:table-properties");
                contentWriter.WriteAttributeString("table:display", "true");
                contentWriter.WriteAttributeString("style:writing-mode", "lr-tb");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                
                // シートの内容
                contentWriter.WriteStartElement("office:body");
                contentWriter.WriteStartElement("office:spreadsheet");
                contentWriter.WriteStartElement("table-calculation-settings");
                contentWriter.WriteAttributeString("table:case-sensitive", "false");
                contentWriter.WriteAttributeString("table:search-criteria-must-apply-to-whole-cell", "false");
                contentWriter.WriteEndElement();
                contentWriter.WriteStartElement("table:table");
                // The sheet name is fixed. Import selects sheets by position, not by name.
                contentWriter.WriteAttributeString("table:name", "音声ガイド");
                contentWriter.WriteAttributeString("table:style-name", "ta1");
                contentWriter.WriteStartElement("table:table-column");
                contentWriter.WriteAttributeString("table:style-name", "co1");
                contentWriter.WriteAttributeString("table:default-cell-style-name", "ce1");
                // One column definition covers 16384 columns, and each written row is padded
                // towards that width with repeated blank cells.
                contentWriter.WriteAttributeString("table:number-columns-repeated", "16384");
                contentWriter.WriteEndElement();

                // ラベル行作成
                contentWriter.WriteStartElement("table:table-row");
                contentWriter.WriteAttributeString("table:style-name", "ro1");
                // currentIndex is the next 1-based column still to be written, and a single
                // repeated blank cell fills any gap before a field. For example, fields at 2 and 5
                // give one blank cell, the label at 2, then two blank cells for columns 3 and 4,
                // then the label at 5, which leaves currentIndex at 6.
                int currentIndex = 1;
                foreach (int index in indexes)
                {
                    int diff = index - currentIndex;
                    if (diff > 0)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("table:number-columns-repeated", diff.ToString());
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteEndElement();
                    }
                    // Each field compares its own configured column with the current position, so
                    // the labels come out in column order whatever the order of these checks.
                    if (index == config.GuideSpreadsheetInfoIdColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "音情報番号");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetStartColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "イン点");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetEndColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "アウト点");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetDurationColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "デュレーション");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetMemoColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "セリフ・メモ");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetGuideIdColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "音声ガイド番号");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetTextColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "ナレーション");
                        contentWriter.WriteEndElement();
                    }
                    if (index == config.GuideSpreadsheetCommentColumnIndex)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("office:value-type", "string");
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteElementString("text:p", "コメント");
                        contentWriter.WriteEndElement();
                    }
                    currentIndex = index + 1;
                }
                {
                    // After the last field, the row is filled out with 16384 minus currentIndex
                    // blank cells; with the last field at 5 that is 16378. If no column is
                    // configured, currentIndex stays at 1 and only this filler is written.
                    int diff = 16384 - currentIndex;
                    if (diff > 0)
                    {
                        contentWriter.WriteStartElement("table:table-cell");
                        contentWriter.WriteAttributeString("table:number-columns-repeated", diff.ToString());
                        contentWriter.WriteAttributeString("table:style-name", "ce1");
                        contentWriter.WriteEndElement();
                    }
                }
                // Closes the label row before the data rows begin.
                contentWriter.WriteEndElement();

                // データ行作成
                int currentInfoIndex = 0;
                int currentGuideIndex = 0;
                for (int i = 0; i < data.GuideData.Count; i++)
                {
                    // Each guide line becomes exactly one row, in list order, directly under the
                    // label row.
                    contentWriter.WriteStartElement("table:table-row");
                    contentWriter.WriteAttributeString("table:style-name", "ro1");
                    // Each data row restarts the column walk at 1 and uses the same sorted
                    // positions as the label row, so values line up under their labels.
                    currentIndex = 1;

                    foreach (int index in indexes)
                    {
                        int diff = index - currentIndex;
                        if (diff > 0)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("table:number-columns-repeated", diff.ToString());
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetInfoIdColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            // The info-number cell is always written so the columns stay aligned,
                            // but only Info rows get a paragraph in it.
                            if (data.GuideData[i].Kind == GuideKind.Info)
                            {
                                contentWriter.WriteElementString("text:p", (currentInfoIndex + 1).ToString());
                            }
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetStartColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            // Times are formatted with the data's own time code and frame unit.
                            // Import parses them back using the time code it is given.
                            contentWriter.WriteElementString("text:p", data.GuideData[i].StartTime.ToTimeString(data.TimeCode, data.FrameUnit));
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetEndColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            contentWriter.WriteElementString("text:p", data.GuideData[i].EndTime.ToTimeString(data.TimeCode, data.FrameUnit));
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetDurationColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            // Duration is written as a seconds string. Import reads neither this
                            // column nor the two number columns; the numbers are regenerated from
                            // list order on each export.
                            contentWriter.WriteElementString("text:p", data.GuideData[i].DurationTime.ToSecStr());
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetMemoColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            // The memo style depends on the row kind. For a kind other than Info
                            // or Guide, no style attribute is written and the column default ce1
                            // applies.
                            if (data.GuideData[i].Kind == GuideKind.Info)
                            {
                                if (data.GuideData[i].Text != null && data.GuideData[i].Text.Length > 0)
                                {
                                    contentWriter.WriteAttributeString("table:style-name", "ce3");
                                }
                                else if (i + 1 < data.GuideData.Count && data.GuideData[i + 1].Text != null && data.GuideData[i + 1].Text.Length > 0)
                                {
                                    // The lookahead checks the next row's Text. The bounds test
                                    // keeps it from reading past the end, so the last row falls
                                    // back to ce2.
                                    contentWriter.WriteAttributeString("table:style-name", "ce4");
                                }
                                else
                                {
                                    contentWriter.WriteAttributeString("table:style-name", "ce2");
                                }
                            }
                            else if (data.GuideData[i].Kind == GuideKind.Guide)
                            {
                                if (data.GuideData[i].Memo != null && data.GuideData[i].Memo.Length > 0)
                                {
                                    contentWriter.WriteAttributeString("table:style-name", "ce5");
                                }
                                else
                                {
                                    contentWriter.WriteAttributeString("table:style-name", "ce2");
                                }
                            }
                            // "\\N" is a literal backslash followed by N, the line-break marker
                            // inside these strings. Each piece becomes its own paragraph in the
                            // cell, and import joins paragraphs back with the same marker. Memo is
                            // used here without a null check, so it must be non-null. "a\\Nb"
                            // becomes two paragraphs, a and b, and a doubled backslash becomes one.
                            foreach (string line in XlsGuideIO.SplitStoredLines(data.GuideData[i].Memo))
                            {
                                contentWriter.WriteElementString("text:p", line);
                            }
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetGuideIdColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            // This mirrors the info number: only Guide rows get a paragraph,
                            // holding currentGuideIndex plus one.
                            if (data.GuideData[i].Kind == GuideKind.Guide)
                            {
                                contentWriter.WriteElementString("text:p", (currentGuideIndex + 1).ToString());
                            }
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetTextColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            // Text and comment cells always use the wrapping style. Each stored
                            // line becomes its own text:p paragraph, which GetCellValue joins back
                            // with the line marker on import.
                            contentWriter.WriteAttributeString("table:style-name", "ce2");
                            foreach (string line in XlsGuideIO.SplitStoredLines(data.GuideData[i].Text))
                            {
                                contentWriter.WriteElementString("text:p", line);
                            }
                            contentWriter.WriteEndElement();
                        }
                        if (index == config.GuideSpreadsheetCommentColumnIndex)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("office:value-type", "string");
                            contentWriter.WriteAttributeString("table:style-name", "ce2");
                            foreach (string line in XlsGuideIO.SplitStoredLines(data.GuideData[i].Comment))
                            {
                                contentWriter.WriteElementString("text:p", line);
                            }
                            contentWriter.WriteEndElement();
                        }
                        currentIndex = index + 1;
                    }
                    {
                        // The same tail filler as in the label row pads the data row; the row
                        // element is closed right after it.
                        int diff = 16384 - currentIndex;
                        if (diff > 0)
                        {
                            contentWriter.WriteStartElement("table:table-cell");
                            contentWriter.WriteAttributeString("table:number-columns-repeated", diff.ToString());
                            contentWriter.WriteAttributeString("table:style-name", "ce1");
                            contentWriter.WriteEndElement();
                        }
                        contentWriter.WriteEndElement();
                        // The counters advance only after the row has been written, so the first
                        // Info row shows 1, not 0. A row of any other kind advances neither
                        // counter.
                        if (data.GuideData[i].Kind == GuideKind.Info)
                        {
                            currentInfoIndex++;
                        }
                        else if (data.GuideData[i].Kind == GuideKind.Guide)
                        {
                            currentGuideIndex++;
                        }
                    }
                }
                contentWriter.WriteStartElement("table:table-row");
                // The remaining rows are written as one repeated empty row, and the +1 counts the
                // label row. With 3 guide lines the count is 1048576 - 4 = 1048572; each of those
                // rows is a single repeated cell spanning 16384 columns.
                contentWriter.WriteAttributeString("table:number-rows-repeated", (1048576 - (data.GuideData.Count + 1)).ToString());
                contentWriter.WriteAttributeString("table:style-name", "ro1");
                contentWriter.WriteStartElement("table:table-cell");
                contentWriter.WriteAttributeString("table:number-columns-repeated", "16384");
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                // These calls close, in order, the table, the spreadsheet, the body and the
                // document-content root.
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteEndElement();
                contentWriter.WriteEndDocument();
                // Flushing pushes the buffered XML into the MemoryStream, and rewinding to 0 lets
                // the archive read the entry from its start.
                contentWriter.Flush();
                contentStream.Position = 0;
                
                // DotNetZip reads an entry's stream when the archive is saved. This stream, like
                // the others added below, must therefore stay open until the save.
                file.AddEntry("content.xml", contentStream);

                // styles.xml
                MemoryStream stylesStream = new MemoryStream();
                XmlTextWriter stylesWriter = new XmlTextWriter(stylesStream, Encoding.UTF8);
                stylesWriter.WriteStartDocument(true);

                // doc要素
                stylesWriter.WriteStartElement("office:document-styles");
                stylesWriter.WriteAttributeString("xmlns:table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                stylesWriter.WriteAttributeString("xmlns:office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                stylesWriter.WriteAttributeString("xmlns:text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                stylesWriter.WriteAttributeString("xmlns:style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                stylesWriter.WriteAttributeString("xmlns:draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                stylesWriter.WriteAttributeString("xmlns:fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                stylesWriter.WriteAttributeString("xmlns:xlink", "http://www.w3.org/1999/xlink");
                stylesWriter.WriteAttributeString("xmlns:dc", "http://purl.org/dc/elements/1.1/");
                stylesWriter.WriteAttributeString("xmlns:number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                stylesWriter.WriteAttributeString("xmlns:svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

                // フォント
                stylesWriter.WriteStartElement("office:font-face-decls");
                stylesWriter.WriteStartElement("style:font-face");
                stylesWriter.WriteAttributeString("style:name", fontFamily);
                stylesWriter.WriteAttributeString("svg:font-family", fontFamily);
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();

                // スタイル
                stylesWriter.WriteStartElement("office:styles");
                // NO is the number style named by style:data-style-name in every cell style of
                // content.xml; it shows at least one integer digit.
                stylesWriter.WriteStartElement("number:number-style");
                stylesWriter.WriteAttributeString("style:name", "NO");
                stylesWriter.WriteStartElement("number:number");
                stylesWriter.WriteAttributeString("number:min-integer-digits", "1");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                // Default is the parent of ce1 to ce5 and T1. Its black 11px text in the system
                // font applies to every cell unless a child style overrides it.
                stylesWriter.WriteStartElement("style:style");
                stylesWriter.WriteAttributeString("style:name", "Default");
                stylesWriter.WriteAttributeString("style:family", "table-cell");
                stylesWriter.WriteAttributeString("style:data-style-name", "NO");
                stylesWriter.WriteStartElement("style:table-cell-properties");
                stylesWriter.WriteAttributeString("fo:background-color", "transparent");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteStartElement("style:text-properties");
                stylesWriter.WriteAttributeString("fo:color", "#000000");
                stylesWriter.WriteAttributeString("style:font-name", fontFamily);
                stylesWriter.WriteAttributeString("style:font-name-asian", fontFamily);
                stylesWriter.WriteAttributeString("style:font-name-complex", fontFamily);
                stylesWriter.WriteAttributeString("fo:font-size", "11px");
                stylesWriter.WriteAttributeString("style:font-size-asian", "11px");
                stylesWriter.WriteAttributeString("style:font-size-complex", "11px");
                stylesWriter.WriteAttributeString("fo:font-style", "normal");
                stylesWriter.WriteAttributeString("style:font-style-asian", "normal");
                stylesWriter.WriteAttributeString("style:font-style-complex", "normal");
                stylesWriter.WriteAttributeString("fo:font-weight", "normal");
                stylesWriter.WriteAttributeString("style:font-weight-asian", "normal");
                stylesWriter.WriteAttributeString("style:font-weight-complex", "normal");
                stylesWriter.WriteAttributeString("style:text-underline-type", "none");
                stylesWriter.WriteAttributeString("style:text-line-through-style", "none");
                stylesWriter.WriteAttributeString("style:text-outline", "false");
                stylesWriter.WriteAttributeString("fo:text-shadow", "none");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteStartElement("office:automatic-styles");
                stylesWriter.WriteStartElement("style:page-layout");
                // pm1 holds the margins and print settings. Master page mp1 below uses it, and
                // table style ta1 in content.xml points to mp1.
                stylesWriter.WriteAttributeString("style:name", "pm1");
                stylesWriter.WriteStartElement("style:page-layout-properties");
                stylesWriter.WriteAttributeString("fo:margin-top", "0.5in");
                stylesWriter.WriteAttributeString("fo:margin-bottom", "0.5in");
                stylesWriter.WriteAttributeString("fo:margin-left", "0.75in");
                stylesWriter.WriteAttributeString("fo:margin-right", "0.75in");
                stylesWriter.WriteAttributeString("style:print-orientation", "portrait");
                stylesWriter.WriteAttributeString("style:print-page-order", "ttb");
                stylesWriter.WriteAttributeString("style:first-page-number", "continue");
                stylesWriter.WriteAttributeString("style:scale-to", "100%");
                stylesWriter.WriteAttributeString("style:table-centering", "none");
                stylesWriter.WriteAttributeString("style:print", "objects charts drawings");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteStartElement("style:header-style");
                stylesWriter.WriteStartElement("style:header-footer-properties");
                stylesWriter.WriteAttributeString("fo:min-height", "0.25in");
                stylesWriter.WriteAttributeString("fo:margin-left", "0.75in");
                stylesWriter.WriteAttributeString("fo:margin-right", "0.75in");
                stylesWriter.WriteAttributeString("fo:margin-bottom", "0in");                
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteStartElement("style:footer-style");
                stylesWriter.WriteStartElement("style:header-footer-properties");
                stylesWriter.WriteAttributeString("fo:min-height", "0in");
                stylesWriter.WriteAttributeString("fo:margin-left", "0.75in");
                stylesWriter.WriteAttributeString("fo:margin-right", "0.75in");
                stylesWriter.WriteAttributeString("fo:margin-top", "0in");                
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteStartElement("office:master-styles");
                stylesWriter.WriteStartElement("style:master-page");
                stylesWriter.WriteAttributeString("style:name", "mp1");
                stylesWriter.WriteAttributeString("style:page-layout-name", "pm1");
                // Header and footer are written as empty elements, and their left-page variants
                // are hidden.
                stylesWriter.WriteElementString("style:header", null);
                stylesWriter.WriteStartElement("style:header-left");
                stylesWriter.WriteAttributeString("style:display", "false");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteElementString("style:footer", null);
                stylesWriter.WriteStartElement("style:footer-left");
                stylesWriter.WriteAttributeString("style:display", "false");
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndElement();
                stylesWriter.WriteEndDocument();
                stylesWriter.Flush();
                stylesStream.Position = 0;

                file.AddEntry("styles.xml", stylesStream);

                // meta.xml
                MemoryStream metaStream = new MemoryStream();
                XmlTextWriter metaWriter = new XmlTextWriter(metaStream, Encoding.UTF8);
                // meta.xml is built the same way as the other parts: written, flushed, rewound and
                // then added to the archive.
                metaWriter.WriteStartDocument(true);
                metaWriter.WriteStartElement("office:document-meta");
                metaWriter.WriteAttributeString("xmlns:office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                metaWriter.WriteAttributeString("xmlns:meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                metaWriter.WriteAttributeString("xmlns:dc", "http://purl.org/dc/elements/1.1/");
                metaWriter.WriteAttributeString("xmlns:xlink", "http://www.w3.org/1999/xlink");
                metaWriter.WriteAttributeString("office:version", "1.1");
                metaWriter.WriteStartElement("office:meta");
                metaWriter.WriteElementString("meta:generator", "Okosuke");
                // Both creator fields take the logged-in user name from the environment.
                metaWriter.WriteElementString("meta:initial-creator", System.Environment.UserName);
                metaWriter.WriteElementString("dc:creator", System.Environment.UserName);
                {
                    // The timestamp is in UTC with a literal Z suffix, and the creation date and
                    // dc:date carry the same instant.
                    DateTime utc = DateTime.UtcNow;
                    string timestamp = utc.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                    metaWriter.WriteElementString("meta:creation-date", timestamp);
                    metaWriter.WriteElementString("dc:date", timestamp);
                }
                metaWriter.WriteEndElement();
                metaWriter.WriteEndElement();
                metaWriter.WriteEndDocument();
                metaWriter.Flush();
                metaStream.Position = 0;

                file.AddEntry("meta.xml", metaStream);

                // mimetype
                MemoryStream mimeTypeStream = new MemoryStream();
                // Encoding.ASCII writes no byte order mark, so the mimetype entry holds only the
                // media type text.
                StreamWriter mimeTypeWriter = new StreamWriter(mimeTypeStream, Encoding.ASCII);
                mimeTypeWriter.Write("application/vnd.oasis.opendocument.spreadsheet");
                mimeTypeWriter.Flush();
                mimeTypeStream.Position = 0;

                file.AddEntry("mimetype", mimeTypeStream);

                // manifest
                MemoryStream manifestStream = new MemoryStream();
                XmlTextWriter manifestWriter = new XmlTextWriter(manifestStream, Encoding.UTF8);
                manifestWriter.WriteStartDocument(true);
                manifestWriter.WriteStartElement("manifest:manifest");
                manifestWriter.WriteAttributeString("xmlns:manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                // The manifest lists the package root with the spreadsheet media type and then
                // each entry added to the archive, the manifest itself included.
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "/");
                manifestWriter.WriteAttributeString("manifest:media-type", "application/vnd.oasis.opendocument.spreadsheet");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "META-INF/manifest.xml");
                manifestWriter.WriteAttributeString("manifest:media-type", "text/xml");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "content.xml");
                manifestWriter.WriteAttributeString("manifest:media-type", "text/xml");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "meta.xml");
                manifestWriter.WriteAttributeString("manifest:media-type", "text/xml");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "mimetype");
                manifestWriter.WriteAttributeString("manifest:media-type", "text/plain");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteStartElement("manifest:file-entry");
                manifestWriter.WriteAttributeString("manifest:full-path", "styles.xml");
                manifestWriter.WriteAttributeString("manifest:media-type", "text/xml");
                manifestWriter.WriteEndElement();
                manifestWriter.WriteEndElement();
                manifestWriter.WriteEndDocument();
                manifestWriter.Flush();
                manifestStream.Position = 0;

                file.AddEntry("META-INF/manifest.xml", manifestStream);

                // Zipファイル出力
                file.Save(fileName);

                // The writers and streams are closed only after the archive has been saved. If an
                // exception is thrown earlier, these calls are skipped and the catch below runs
                // instead.
                contentWriter.Close();
                contentStream.Close();
                stylesWriter.Close();
                stylesStream.Close();
                metaWriter.Close();
                metaStream.Close();
                mimeTypeWriter.Close();
                mimeTypeStream.Close();
                manifestWriter.Close();
                manifestStream.Close();
                
                // A full collection is forced once the large in-memory documents are no longer
                // needed, before the completion message is shown.
                GC.Collect(2);
                System.Windows.Forms.MessageBox.Show("エクスポートが完了しました。");
            }
            catch (Exception ex)
            {
                // ErrMsg.Show receives the exception together with this assembly and method.
                // Export then returns normally, with nothing the caller can check.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 指定したファイルからガイドデータをインポートします。
        /// </summary>
        /// <param name="fileName">
        /// ファイル名を表す文字列。
        /// </param>
        /// <param name="sheetIndex">
        /// シートインデックス。1スタート。
        /// </param>
        /// <param name="config">
        /// 実行コンテキスト。
        /// </param>
        /// <param name="title">
        /// タイトル番号。
        /// </param>
        /// <param name="timeCode">
        /// タイムコード。
        /// </param>
        /// <param name="shiftedSpan">
        /// シフトしたスパン。
        /// </param>
        /// <returns>
        /// OxKikiデータ。
        /// </returns>
        public static ZentalioData Import(string fileName, int sheetIndex, EditorConfig config, int title, SeldaVex.TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan)
        {
            // Builds a new data object from one sheet. Any failure is reported through ErrMsg and
            // null is returned; examples are a missing content.xml, a sheet number past the last
            // sheet, or an unparsable time or repeat count. Callers must therefore check for null.
            try
            {
                // データ作成
                ZentalioData data = new ZentalioData();
                // The caller's time code is stored on the result and is also used below to parse
                // every start and end time.
                data.TimeCode = timeCode;
                // The frame unit is always set to Normal on import, whatever the file used; only the
                // time code comes from the caller.
                data.FrameUnit = SeldaVex.FrameUnit.Normal;
                // shiftedSpan is only stored on the result; none of the times read here is
                // adjusted by it.
                data.ShiftedSpan = shiftedSpan;

                // 必要な名前空間オブジェクトをキャッシュ
                Dictionary<string, XNamespace> namespaces = new Dictionary<string, XNamespace>();
                // Names are matched by namespace URI, not by prefix, so a file that binds these
                // URIs to other prefixes still loads.
                namespaces.Add("office", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:office:1.0"));
                namespaces.Add("style", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:style:1.0"));
                namespaces.Add("fo", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0"));
                namespaces.Add("table", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:table:1.0"));
                namespaces.Add("text", XNamespace.Get("urn:oasis:names:tc:opendocument:xmlns:text:1.0"));

                // zip読み込み
                ZipFile file = new ZipFile(fileName);
                MemoryStream contentStream = new MemoryStream();
                // First throws when the archive has no content.xml entry, which ends the import
                // through the catch.
                file.Entries.First(entry => entry.FileName == "content.xml").Extract(contentStream);
                contentStream.Position = 0;

                // content.xml
                XElement table = XElement.Load(contentStream).Element(XName.Get("body", namespaces["office"].NamespaceName)).Element(XName.Get("spreadsheet", namespaces["office"].NamespaceName)).Elements(XName.Get("table", namespaces["table"].NamespaceName)).ElementAt(sheetIndex - 1);
                bool isFirstRow = true;
                // id numbers the imported lines as strings from "0", in the order they are read.
                int id = 0;
                // Rows are the table's direct table-row children. A row carrying a repeat count is
                // still handled as a single row.
                foreach (XElement row in table.Elements(XName.Get("table-row", namespaces["table"].NamespaceName)))
                {
                    // The first table-row element is skipped as the label row, whatever it
                    // contains.
                    if (isFirstRow)
                    {
                        // 1行目はラベル行なのでスルー
                        isFirstRow = false;
                    }
                    else
                    {
                        // ガイド行作成
                        GuideLineData line = new GuideLineData();
                        line.Id = id.ToString();
                        // Every imported line gets the caller's title number.
                        line.Title = title;

                        // 行の内容を取得
                        IEnumerable<XElement> cells = row.Elements(XName.Get("table-cell", namespaces["table"].NamespaceName));
                        // currentIndex is the 1-based column at which the current cell ends; a
                        // cell with number-columns-repeated spans that many columns. For example,
                        // a blank cell repeated 2 times followed by one plain cell gives 2 and
                        // then 3.
                        int currentIndex = 0;
                        bool isProcessedStart = false;
                        bool isProcessedEnd = false;
                        bool isProcessedMemo = false;
                        bool isProcessedText = false;
                        bool isProcessedComment = false;
                        bool isProcessedKind = false;
                        // isEmptyRow turns false as soon as any scanned cell has a paragraph.
                        // Cells after the early break below are not examined.
                        bool isEmptyRow = true;
                        foreach (XElement cell in cells)
                        {
                            // カレントインデックス取得
                            if (cell.Attribute(XName.Get("number-columns-repeated", namespaces["table"].NamespaceName)) != null)
                            {
                                currentIndex += int.Parse(cell.Attribute(XName.Get("number-columns-repeated", namespaces["table"].NamespaceName)).Value);
                            }
                            else
                            {
                                currentIndex++;
                            }

                            // テキストがあるかどうか調べる
                            if (cell.Elements(XName.Get("p", namespaces["text"].NamespaceName)).Count() > 0)
                            {
                                isEmptyRow = false;
                            }

                            // 設定
                            if (!isProcessedStart && config.GuideSpreadsheetStartColumnIndex > 0 && config.GuideSpreadsheetStartColumnIndex <= currentIndex)
                            {
                                // Start and end use includeTags false, so their paragraphs run
                                // together with no line marker before the time string is parsed.
                                line.StartTime = SeldaVex.PlayTime.FromTimeString(GetCellValue(cell, namespaces, false), timeCode);
                                isProcessedStart = true;
                            }
                            if (!isProcessedEnd && config.GuideSpreadsheetEndColumnIndex > 0 && config.GuideSpreadsheetEndColumnIndex <= currentIndex)
                            {
                                line.EndTime = SeldaVex.PlayTime.FromTimeString(GetCellValue(cell, namespaces, false), timeCode);
                                isProcessedEnd = true;
                            }
                            if (!isProcessedMemo && config.GuideSpreadsheetMemoColumnIndex > 0 && config.GuideSpreadsheetMemoColumnIndex <= currentIndex)
                            {
                                // Memo, Text and Comment keep their line structure through the
                                // line marker. GetCellValue never returns null, so the Length
                                // checks below can use these strings directly.
                                line.Memo = GetCellValue(cell, namespaces, true);
                                isProcessedMemo = true;
                            }
                            if (!isProcessedText && config.GuideSpreadsheetTextColumnIndex > 0 && config.GuideSpreadsheetTextColumnIndex <= currentIndex)
                            {
                                line.Text = GetCellValue(cell, namespaces, true);
                                isProcessedText = true;
                            }
                            if (!isProcessedComment && config.GuideSpreadsheetCommentColumnIndex > 0 && config.GuideSpreadsheetCommentColumnIndex <= currentIndex)
                            {
                                line.Comment = GetCellValue(cell, namespaces, true);
                                isProcessedComment = true;
                            }
                            // Kind is decided once both memo and text have been read. It is Info
                            // when the memo has text and the narration is empty, and Guide
                            // otherwise, including when both are empty. If either column is
                            // unconfigured, Kind keeps its default.
                            if (!isProcessedKind && isProcessedMemo && isProcessedText)
                            {
                                if (line.Memo.Length > 0 && line.Text.Length <= 0)
                                {
                                    line.Kind = GuideKind.Info;
                                }
                                else
                                {
                                    line.Kind = GuideKind.Guide;
                                }
                                isProcessedKind = true;
                            }
                            // The scan stops early only when every field, Kind included, is done.
                            // With any of these columns unconfigured, it runs through all cells of
                            // the row.
                            if (isProcessedStart && isProcessedEnd && isProcessedMemo && isProcessedText && isProcessedComment && isProcessedKind)
                            {
                                break;
                            }
                        }

                        // 空行なら終了
                        if (isEmptyRow)
                        {
                            // The first row whose scanned cells hold no paragraph ends the whole
                            // import, so rows after a blank row are never read. The trailing
                            // repeated empty row written by Export stops the loop here.
                            break;
                        }

                        // リストに追加
                        data.GuideData.Add(line);
                        // Only rows that are kept advance id, so the ids stay consecutive.
                        id++;
                    }
                }

                // サブデータ作成
                data.SubData.Add(new SubLineData());

                GC.Collect(2);

                // Besides the guide lines, the result always holds one blank SubLineData entry.
                return data;
            }
            catch (Exception ex)
            {
                // After reporting the error, the partly filled data is dropped and the caller
                // receives null.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 指定したセルの値を取得します。
        /// </summary>
        /// <param name="cell">
        /// セル情報。
        /// </param>
        /// <param name="namespaces">
        /// 名前空間マップ。
        /// </param>
        /// <param name="includeTags">
        /// タグを含めるかどうか。
        /// </param>
        /// <returns>
        /// セルの値。
        /// </returns>
        protected static string GetCellValue(XElement cell, Dictionary<string, XNamespace> namespaces, bool includeTags)
        {
            // Paragraphs are concatenated in document order. When includeTags is true, a literal
            // backslash-N marker is inserted before each paragraph after the first. For example,
            // paragraphs a and b give a, backslash-N, b with tags and ab without; a cell with no
            // paragraphs gives an empty string.
            try
            {
                string text = string.Empty;
                bool isFirstParagraph = true;
                foreach (XElement paragraph in cell.Elements(XName.Get("p", namespaces["text"].NamespaceName)))
                {
                    if (isFirstParagraph)
                    {
                        isFirstParagraph = false;
                    }
                    else
                    {
                        if (includeTags)
                        {
                            text += "\\N";
                        }
                    }
                    text += GetParagraphText(paragraph, namespaces, includeTags);
                }
                return text;
            }
            catch (Exception ex)
            {
                // On error the cell reads as empty, so callers always get a non-null string.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定した段落の値を取得します。
        /// </summary>
        /// <param name="paragraphContent">
        /// 段落情報。
        /// </param>
        /// <param name="namespaces">
        /// 名前空間マップ。
        /// </param>
        /// <param name="includeTags">
        /// タグを含めるかどうか。
        /// </param>
        /// <returns>
        /// 段落の値。
        /// </returns>
        protected static string GetParagraphText(XElement paragraphContent, Dictionary<string, XNamespace> namespaces, bool includeTags)
        {
            // Walks the paragraph's child nodes in order. Text is copied, the known text-namespace
            // elements are translated, and any other node contributes nothing.
            try
            {
                string paragraphText = string.Empty;
                foreach (XNode node in paragraphContent.Nodes())
                {
                    if (node is XText)
                    {
                        // Real backslashes are doubled so they cannot be mistaken for the line
                        // marker; a cell showing a\Nb imports with its backslash doubled, and the
                        // export side turns that back into the same text. The doubling also
                        // applies to time cells read without tags.
                        paragraphText += (node as XText).Value.Replace("\\", "\\\\");
                    }
                    else if (node is XElement)
                    {
                        XElement nodeContent = node as XElement;
                        // Only elements in the text namespace are handled; an element of any other
                        // namespace is skipped together with its content.
                        if (nodeContent.Name.Namespace == namespaces["text"])
                        {
                            switch (nodeContent.Name.LocalName)
                            {
                                case "span":
                                    // Spans are read recursively with the same tag setting, so
                                    // only their text content is kept.
                                    paragraphText += GetParagraphText(nodeContent, namespaces, includeTags);
                                    break;
                                case "ruby":
                                    // Only the ruby base text is kept; the ruby annotation is not
                                    // read.
                                    paragraphText += GetParagraphText(nodeContent.Element(XName.Get("ruby-base", namespaces["text"].NamespaceName)), namespaces, includeTags);
                                    break;
                                case "s":
                                    // Each text:s element adds a single space.
                                    paragraphText += " ";
                                    break;
                                case "line-break":
                                    // A line break inside a paragraph becomes the same marker that
                                    // is used between paragraphs, so both import as a line
                                    // boundary. Without tags, the break is dropped.
                                    if (includeTags)
                                    {
                                        paragraphText += "\\N";
                                    }
                                    break;
                            }
                        }
                    }
                }
                return paragraphText;
            }
            catch (Exception ex)
            {
                // On error this paragraph is reported and read as empty, so the enclosing cell
                // value simply leaves it out.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return string.Empty;
            }
        }
    }
}
