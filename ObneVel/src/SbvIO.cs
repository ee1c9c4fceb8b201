/*
 * Reads and writes subtitles as blank-line-separated blocks, each a comma-separated start and end
 * time followed by text lines. Export writes only rows having both times. Import detects the
 * encoding from the raw bytes, groups lines into blocks with the two private iterators and turns
 * each well-formed block into a numbered row, with times held in seconds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObneVel
{
    public static class SbvIO
    {
        public static void Export(string fileName, Encoding encoding, ZentalioData data)
        {
            using (var output = new StreamWriter(fileName, false, encoding))
            {
                // A blank line goes between blocks only, never before the first.
                var isFirst = true;
                foreach (var lineData in data.SubData.Where(lineData => lineData.HasStartEnd))
                {
                    if (isFirst)
                        isFirst = false;
                    else
                        output.WriteLine();
                    // For example 3725.5 seconds is written as 1:02:05.500.
                    output.Write(TimeSpan.FromSeconds(lineData.StartTime.Value).ToString(@"h\:mm\:ss\.fff", CultureInfo.InvariantCulture));
                    output.Write(',');
                    output.Write(TimeSpan.FromSeconds(lineData.EndTime.Value).ToString(@"h\:mm\:ss\.fff", CultureInfo.InvariantCulture));
                    output.WriteLine();
                    output.WriteLine(lineData.StrippedText);
                }
                MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
            }
        }

        public static ZentalioData Import(string fileName, SeldaVex.TimeCode timeCode, SeldaVex.TimeSpan shiftedSpan)
        {
            var data = new ZentalioData { TimeCode = timeCode, FrameUnit = SeldaVex.FrameUnit.Normal, ShiftedSpan = shiftedSpan };
            // The bytes are read whole so the encoding is detected before any text is decoded.
            var document = File.ReadAllBytes(fileName);
            var encoding = CodePageDetector.Detect(document);
            using (var memoryStream = new MemoryStream(document))
            using (var input = new StreamReader(memoryStream, encoding))
            {
                var index = 0;
                char[] split = { ',' };
                foreach (var lines in input.ReadLines().SplitByEmpty())
                {
                    // A block needs a time line plus at least one text line; shorter blocks are
                    // dropped.
                    if (lines.Count < 2) continue;

                    var timecode = lines[0].Split(split);
                    TimeSpan start, end;
                    // Both times must parse in the invariant general format, such as 0:00:01.5 for
                    // 1.5 seconds; otherwise the block is skipped.
                    if (timecode.Length == 2 &&
                        TimeSpan.TryParseExact(timecode[0], "g", CultureInfo.InvariantCulture, out start) &&
                        TimeSpan.TryParseExact(timecode[1], "g", CultureInfo.InvariantCulture, out end))
                    {
                        // Only accepted blocks advance the counter, so Ids run from 1 without gaps
                        // even when blocks are skipped.
                        index++;
                        // Text lines are joined with a literal backslash followed by N, not with a
                        // newline.
                        data.SubData.Add(new SubLineData
                        {
                            Id = index.ToString(),
                            Start = start.TotalSeconds,
                            End = end.TotalSeconds,
                            Text = String.Join(@"\N", lines.Skip(1)),
                        });
                    }
                }
                return data;
            }
        }

        private static IEnumerable<string> ReadLines(this StreamReader reader)
        {
            while (!reader.EndOfStream)
                yield return reader.ReadLine();
        }

        /// <summary>
        /// Null or empty lines close a group, repeated blank lines yield no empty group, and a
        /// trailing group is still returned; lines of only spaces count as text. For example a,
        /// blank, blank, b, c gives [a] and [b, c].
        /// </summary>
        private static IEnumerable<IReadOnlyList<string>> SplitByEmpty(this IEnumerable<string> lines)
        {
            var list = new List<string>();
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line))
                {
                    if (list.Count > 0)
                    {
                        yield return list;
                        // A fresh list is made because the yielded one is still held by the
                        // consumer.
                        list = new List<string>();
                    }
                }
                else
                {
                    list.Add(line);
                }
            }
            if (list.Count > 0)
                yield return list;
        }
    }
}
