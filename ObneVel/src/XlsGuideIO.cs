/*
 * Converts a list of guide lines to and from a one-sheet spreadsheet through ClosedXML. Column
 * positions come from EditorConfig, and an index of zero or less turns that column off in both
 * directions. Export writes a header row and then one row per line, splitting stored text on its
 * escaped breaks into multi-line rich text and numbering Info and Guide lines with separate
 * counters. Import reads from row 2 down to the first blank row, escapes real line breaks into the
 * stored form, and picks each line's kind from its memo and text. Both methods report exceptions
 * through SyveRex.ErrMsg.Show instead of throwing.
 */
using System;
using System.Reflection;

namespace ObneVel
{
    public class XlsGuideIO
    {
        /// <summary>
        /// Decodes the stored text form. A doubled backslash becomes one backslash, backslash-N
        /// ends the current line, and any other backslash is kept as it is. Example: a\Nb\\c gives
        /// the two lines "a" and "b\c". An empty string gives one empty line, and a null string
        /// throws at s.Length, which Export's catch then reports.
        /// </summary>
        internal static string[] SplitStoredLines(string s)
        {
            var lines = new System.Collections.Generic.List<string>();
            var sb = new System.Text.StringBuilder();
            for (int k = 0; k < s.Length; k++)
            {
                // The k + 1 bound keeps a lone trailing backslash as literal text instead of
                // reading past the end of the string.
                if (s[k] == '\\' && k + 1 < s.Length)
                {
                    // Doubled backslashes are consumed first, skipping both characters. This stops
                    // the second backslash from pairing with a following N, so \\N decodes to the
                    // text \N and not to a break.
                    if (s[k + 1] == '\\') { sb.Append('\\'); k++; continue; }
                    if (s[k + 1] == 'N') { lines.Add(sb.ToString()); sb.Clear(); k++; continue; }
                }
                sb.Append(s[k]);
            }
            // The last segment is always added, so the result is never empty, and text that ends
            // in backslash-N yields a trailing empty line.
            lines.Add(sb.ToString());
            return lines.ToArray();
        }

        /// <summary>
        /// Headers are written to row 1 only for enabled columns, and data line i goes to row i +
        /// 2. On success it saves to fileName and shows a message. Any exception, including one
        /// from SaveAs, is reported and the method simply returns.
        /// </summary>
        public static void Export(string fileName, ZentalioData data, EditorConfig config)
        {
            try
            {
                var workbook = new ClosedXML.Excel.XLWorkbook();
                var sheet = workbook.AddWorksheet("音声ガイド");
                if (config.GuideSpreadsheetInfoIdColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetInfoIdColumnIndex).SetValue("音情報番号");
                if (config.GuideSpreadsheetStartColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetStartColumnIndex).SetValue("イン点");
                if (config.GuideSpreadsheetEndColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetEndColumnIndex).SetValue("アウト点");
                if (config.GuideSpreadsheetDurationColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetDurationColumnIndex).SetValue("デュレーション");
                if (config.GuideSpreadsheetMemoColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetMemoColumnIndex).SetValue("セリフ・メモ");
                if (config.GuideSpreadsheetGuideIdColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetGuideIdColumnIndex).SetValue("音声ガイド番号");
                if (config.GuideSpreadsheetTextColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetTextColumnIndex).SetValue("ナレーション");
                if (config.GuideSpreadsheetCommentColumnIndex > 0)
                    sheet.Cell(1, config.GuideSpreadsheetCommentColumnIndex).SetValue("コメント");

                // Info and Guide lines are numbered independently, each from 1. For kinds Info,
                // Guide, Info, the info column gets 1, blank, 2 and the guide column gets blank,
                // 1, blank.
                int infoIdCounter = 0;
                int guideIdCounter = 0;
                for (int i = 0; i < data.GuideData.Count; i++)
                {
                    // Row 1 holds the headers and ClosedXML rows start at 1, so the first line
                    // lands on row 2.
                    int row = i + 2;
                    if (config.GuideSpreadsheetStartColumnIndex > 0)
                    {
                        // The cell is set to text format ("@") before the value is written, so the
                        // time string stays literal text and is not converted to a number or time.
                        // The duration cell below gets no such format.
                        sheet.Cell(row, config.GuideSpreadsheetStartColumnIndex).Style.NumberFormat.SetFormat("@");
                        sheet.Cell(row, config.GuideSpreadsheetStartColumnIndex).SetValue(data.GuideData[i].StartTime.ToTimeString(data.TimeCode, data.FrameUnit));
                    }
                    if (config.GuideSpreadsheetEndColumnIndex > 0)
                    {
                        sheet.Cell(row, config.GuideSpreadsheetEndColumnIndex).Style.NumberFormat.SetFormat("@");
                        sheet.Cell(row, config.GuideSpreadsheetEndColumnIndex).SetValue(data.GuideData[i].EndTime.ToTimeString(data.TimeCode, data.FrameUnit));
                    }
                    if (config.GuideSpreadsheetDurationColumnIndex > 0)
                    {
                        sheet.Cell(row, config.GuideSpreadsheetDurationColumnIndex).SetValue(data.GuideData[i].DurationTime.ToSecStr());
                    }
                    if (config.GuideSpreadsheetMemoColumnIndex > 0)
                    {
                        // Stored text marks line breaks with the two-character sequence
                        // backslash-N, so each segment becomes its own rich-text line, and a
                        // doubled backslash is written as one.
                        string[] lines = SplitStoredLines(data.GuideData[i].Memo);
                        // The first segment is added without a break, so n segments produce n - 1
                        // rich-text line breaks in the cell.
                        bool firstLine = true;
                        foreach (var l in lines)
                        {
                            if (firstLine)
                                firstLine = false;
                            else
                                sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).RichText.AddNewLine();
                            sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).RichText.AddText(l);
                        }
                    }
                    if (config.GuideSpreadsheetTextColumnIndex > 0)
                    {
                        string[] lines = SplitStoredLines(data.GuideData[i].Text);
                        bool firstLine = true;
                        foreach (var l in lines)
                        {
                            if (firstLine)
                                firstLine = false;
                            else
                                sheet.Cell(row, config.GuideSpreadsheetTextColumnIndex).RichText.AddNewLine();
                            sheet.Cell(row, config.GuideSpreadsheetTextColumnIndex).RichText.AddText(l);
                        }
                    }
                    if (config.GuideSpreadsheetCommentColumnIndex > 0)
                    {
                        string[] lines = SplitStoredLines(data.GuideData[i].Comment);
                        bool firstLine = true;
                        foreach (var l in lines)
                        {
                            if (firstLine)
                                firstLine = false;
                            else
                                sheet.Cell(row, config.GuideSpreadsheetCommentColumnIndex).RichText.AddNewLine();
                            sheet.Cell(row, config.GuideSpreadsheetCommentColumnIndex).RichText.AddText(l);
                        }
                    }

                    // Info lines get an info number and a blank guide number, and Guide lines get
                    // the reverse. A line of any other kind gets neither number and advances
                    // neither counter.
                    if (data.GuideData[i].Kind == GuideKind.Info)
                    {
                        if (config.GuideSpreadsheetInfoIdColumnIndex > 0)
                            sheet.Cell(row, config.GuideSpreadsheetInfoIdColumnIndex).SetValue(infoIdCounter + 1);
                        if (config.GuideSpreadsheetMemoColumnIndex > 0)
                        {
                            // The memo cell of an Info line is colored OverlappedSubCellColor when
                            // the line has text of its own. Otherwise it gets PreviousSubCellColor
                            // when the next line has text. The last line has no next line, so only
                            // the first test can color it.
                            if (data.GuideData[i].Text != null && data.GuideData[i].Text.Length > 0)
                            {
                                sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.FromColor(config.OverlappedSubCellColor));
                            }
                            else if (i + 1 < data.GuideData.Count && data.GuideData[i + 1].Text != null && data.GuideData[i + 1].Text.Length > 0)
                            {
                                sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.FromColor(config.PreviousSubCellColor));
                            }
                        }
                        if (config.GuideSpreadsheetGuideIdColumnIndex > 0)
                            sheet.Cell(row, config.GuideSpreadsheetGuideIdColumnIndex).SetValue(string.Empty);
                        infoIdCounter++;
                    }
                    else if (data.GuideData[i].Kind == GuideKind.Guide)
                    {
                        if (config.GuideSpreadsheetInfoIdColumnIndex > 0)
                            sheet.Cell(row, config.GuideSpreadsheetInfoIdColumnIndex).SetValue(string.Empty);
                        // A Guide line with a non-empty memo gets MemoCellColor and right
                        // alignment in the memo column.
                        if (config.GuideSpreadsheetMemoColumnIndex > 0 && data.GuideData[i].Memo != null && data.GuideData[i].Memo.Length > 0)
                        {
                            sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).Style.Fill.SetBackgroundColor(ClosedXML.Excel.XLColor.FromColor(config.MemoCellColor));
                            sheet.Cell(row, config.GuideSpreadsheetMemoColumnIndex).Style.Alignment.SetHorizontal(ClosedXML.Excel.XLAlignmentHorizontalValues.Right);
                        }
                        if (config.GuideSpreadsheetGuideIdColumnIndex > 0)
                            sheet.Cell(row, config.GuideSpreadsheetGuideIdColumnIndex).SetValue(guideIdCounter + 1);
                        guideIdCounter++;
                    }
                }
                // Column widths are fitted only after every row is filled, so they are measured
                // against the final content.
                sheet.Columns().AdjustToContents();

                workbook.SaveAs(fileName);
                GC.Collect(2);
                System.Windows.Forms.MessageBox.Show("エクスポートが完了しました。");
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Builds new data with the given time code and shifted span and a fixed FrameUnit.Normal,
        /// read from the worksheet at sheetIndex (ClosedXML counts worksheets from 1). It returns
        /// null after reporting any exception, so callers must check for null.
        /// </summary>
        public static ZentalioData Import(string fileName, int sheetIndex, EditorConfig config, int title, SeldaVex.TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan)
        {
            try
            {
                ZentalioData data = new ZentalioData();
                data.TimeCode = timeCode;
                data.FrameUnit = SeldaVex.FrameUnit.Normal;
                data.ShiftedSpan = shiftedSpan;

                var workbook = new ClosedXML.Excel.XLWorkbook(fileName);
                var sheet = workbook.Worksheet(sheetIndex);
                // The loop has no upper bound and stops only at the first blank row, tested below.
                // A blank row in the middle of the sheet therefore ends the import, and rows under
                // it are ignored.
                for (int r = 2; ; r++)
                {
                    GuideLineData guideLineData = new GuideLineData();
                    // Ids are zero-based from the sheet row, so row 2 becomes "0". The break
                    // happens before the Add, so each Id equals the line's index in GuideData.
                    guideLineData.Id = (r - 2).ToString();
                    guideLineData.Title = title;
                    if (config.GuideSpreadsheetStartColumnIndex > 0)
                    {
                        // This sets the text format on the loaded workbook in memory only, because
                        // the workbook is never saved here.
                        sheet.Cell(r, config.GuideSpreadsheetStartColumnIndex).Style.NumberFormat.SetFormat("@");
                        string s = sheet.Cell(r, config.GuideSpreadsheetStartColumnIndex).GetValue<string>();
                        // A cell that is not a valid time string yields PlayTime.Empty instead of
                        // an error.
                        if (s != null && SeldaVex.PlayTime.IsTimeString(s))
                        {
                            guideLineData.StartTime = SeldaVex.PlayTime.FromTimeString(s, timeCode);
                        }
                        else
                        {
                            guideLineData.StartTime = SeldaVex.PlayTime.Empty;
                        }
                    }
                    else
                    {
                        guideLineData.StartTime = SeldaVex.PlayTime.Empty;
                    }
                    if (config.GuideSpreadsheetEndColumnIndex > 0)
                    {
                        sheet.Cell(r, config.GuideSpreadsheetEndColumnIndex).Style.NumberFormat.SetFormat("@");
                        string s = sheet.Cell(r, config.GuideSpreadsheetEndColumnIndex).GetValue<string>();
                        if (s != null && SeldaVex.PlayTime.IsTimeString(s))
                        {
                            guideLineData.EndTime = SeldaVex.PlayTime.FromTimeString(s, timeCode);
                        }
                        else
                        {
                            guideLineData.EndTime = SeldaVex.PlayTime.Empty;
                        }
                    }
                    else
                    {
                        guideLineData.EndTime = SeldaVex.PlayTime.Empty;
                    }
                    if (config.GuideSpreadsheetMemoColumnIndex > 0)
                    {
                        sheet.Cell(r, config.GuideSpreadsheetMemoColumnIndex).Style.NumberFormat.SetFormat("@");
                        string s = sheet.Cell(r, config.GuideSpreadsheetMemoColumnIndex).GetValue<string>();
                        if (s != null)
                        {
                            // Backslashes are doubled first, so the backslash-N sequences inserted
                            // later are not doubled as well. Environment.NewLine is replaced
                            // before the single \n and \r, so a CR LF pair becomes one break and
                            // not two. Example: a\b, CR LF, c is stored as a\\b\Nc, which
                            // SplitStoredLines turns back into the lines "a\b" and "c".
                            guideLineData.Memo = s.Replace("\\", "\\\\").Replace(Environment.NewLine, "\\N").Replace("\n", "\\N").Replace("\r", "\\N");
                        }
                        else
                        {
                            guideLineData.Memo = string.Empty;
                        }
                    }
                    else
                    {
                        guideLineData.Memo = string.Empty;
                    }
                    if (config.GuideSpreadsheetTextColumnIndex > 0)
                    {
                        sheet.Cell(r, config.GuideSpreadsheetTextColumnIndex).Style.NumberFormat.SetFormat("@");
                        string s = sheet.Cell(r, config.GuideSpreadsheetTextColumnIndex).GetValue<string>();
                        if (s != null)
                        {
                            guideLineData.Text = s.Replace("\\", "\\\\").Replace(Environment.NewLine, "\\N").Replace("\n", "\\N").Replace("\r", "\\N");
                        }
                        else
                        {
                            guideLineData.Text = string.Empty;
                        }
                    }
                    else
                    {
                        guideLineData.Text = string.Empty;
                    }
                    // A line with a memo but no text is Info. Every other line is Guide, including
                    // one with neither memo nor text. Comment is read afterwards and has no effect
                    // on the kind.
                    if (guideLineData.Memo.Length > 0 && guideLineData.Text.Length <= 0)
                        guideLineData.Kind = GuideKind.Info;
                    else
                        guideLineData.Kind = GuideKind.Guide;
                    if (config.GuideSpreadsheetCommentColumnIndex > 0)
                    {
                        sheet.Cell(r, config.GuideSpreadsheetCommentColumnIndex).Style.NumberFormat.SetFormat("@");
                        string s = sheet.Cell(r, config.GuideSpreadsheetCommentColumnIndex).GetValue<string>();
                        if (s != null)
                        {
                            guideLineData.Comment = s.Replace("\\", "\\\\").Replace(Environment.NewLine, "\\N").Replace("\n", "\\N").Replace("\r", "\\N");
                        }
                        else
                        {
                            guideLineData.Comment = string.Empty;
                        }
                    }
                    else
                    {
                        guideLineData.Comment = string.Empty;
                    }
                    // Only the start, end, memo, text and comment columns decide blankness. A row
                    // holding only an info number, guide number or duration is treated as blank
                    // and ends the import.
                    if (guideLineData.StartTime.IsEmpty() && guideLineData.EndTime.IsEmpty() && guideLineData.Memo.Length <= 0 && guideLineData.Text.Length <= 0 && guideLineData.Comment.Length <= 0)
                    {
                        break;
                    }
                    else
                    {
                        data.GuideData.Add(guideLineData);
                    }
                }
                // After the guide lines, exactly one empty SubLineData is appended to SubData.
                SubLineData subLineData = new SubLineData();
                data.SubData.Add(subLineData);
                GC.Collect(2);
                return data;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}
