/*
 * Converts between SubRip (.srt) subtitle text and ZentalioData. Export writes each sub line that
 * has both a start and an end as a numbered block of index, time range, stripped text and a blank
 * line, then shows a completion message. Import detects the file's encoding from its raw bytes,
 * splits the text into blank-line-separated blocks and turns every block of three or more lines
 * into a SubLineData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ObneVel.Properties;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    public class SrtIO
    {
        static public void Export(string fileName, Encoding encoding, ZentalioData data)
        {
            StreamWriter writer = new StreamWriter(fileName, false, encoding);

            // Numbers count only exported lines, so lines skipped for lacking a start or end leave
            // no gap in the sequence.
            int noCounter = 1;

            foreach (SubLineData line in data.SubData)
            {
                // Lines without both bounds are skipped. For those written, each time comes from
                // the millisecond time code with '.' replaced by ',' and any "ms" text removed, as
                // SRT puts a comma before the milliseconds.
                if (line.HasStartEnd)
                {
                    //#1
                    writer.WriteLine(noCounter.ToString());

                    //#2
                    writer.WriteLine(line.StartTime.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal).Replace(".", ",").Replace("ms", string.Empty) + " --> " + line.EndTime.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal).Replace(".", ",").Replace("ms", string.Empty));

                    //#3
                    writer.WriteLine(line.StrippedText);

                    //#4
                    writer.WriteLine();

                    noCounter++;
                }
            }

            writer.Flush();
            writer.Close();

            // The message box appears only after the writer has been flushed and closed.
            System.Windows.Forms.MessageBox.Show(Resources.ExportIsCompletedMessage);
        }

        static public ZentalioData Import(string fileName, TimeCode timeCode, TimeSpan shiftedSpan)
        {
            ZentalioData resultData = new ZentalioData();

            // The timeCode argument is only stored on the result; the times below are always
            // parsed as milliseconds, and the frame unit is fixed to Normal.
            resultData.TimeCode = timeCode;
            resultData.FrameUnit = FrameUnit.Normal;
            resultData.ShiftedSpan = shiftedSpan;

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            // The file is read into memory once so CodePageDetector can pick an encoding from the
            // bytes, then the position is rewound to 0 so the StreamReader decodes from the start.
            byte[] bin = new byte[fs.Length];
            fs.Read(bin, 0, bin.Length);
            System.Text.Encoding encoding = CodePageDetector.Detect(bin);
            fs.Position = 0;

            StreamReader reader = new StreamReader(fs, encoding);

            List<string> lines = new List<string>();

            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();

                // A block with fewer than three lines (index, time range and at least one text
                // line) is dropped when its blank line arrives.
                if (string.IsNullOrEmpty(line))          // 空行で区切り
                {
                    if (lines.Count >= 3)
                    {
                        //lines[0]=No
                        //lines[1]=Start --> End
                        //lines[2..]=Text

                        SubLineData slineData = new SubLineData();

                        slineData.Id = lines[0];

                        // The pattern accepts '.' or ',' before the fraction and any spacing
                        // around the arrow; commas are turned into points before FromTimeString
                        // parses the captured times.
                        Regex regex = new Regex(@"(\d+:\d{2}:\d{2}[.,]\d+)\s*-->\s*(\d+:\d{2}:\d{2}[.,]\d+)");

                        Match match = regex.Match(lines[1]);

                        slineData.StartTime = PlayTime.FromTimeString(match.Groups[1].Value.Replace(",", "."), TimeCode.MilliSeconds);
                        slineData.EndTime = PlayTime.FromTimeString(match.Groups[2].Value.Replace(",", "."), TimeCode.MilliSeconds);
                        // Text lines are joined with the two characters backslash and N, e.g.
                        // "Hello" and "World" become Hello\NWorld.
                        slineData.Text = string.Join("\\N", lines.GetRange(2, lines.Count - 2));

                        resultData.SubData.Add(slineData);

                        lines = new List<string>();
                    }
                    lines = new List<string>();
                }
                else
                {
                    lines.Add(line);  // 1行ずつlinesリストに格納
                }
            }
 
            // 最後の字幕を格納
            if (lines.Count >= 3)
            {
                //lines[0]=No
                //lines[1]=Start --> End
                //lines[2..]=Text

                SubLineData slineData = new SubLineData();

                // Handles a last block that is not followed by a blank line, with the same parsing
                // as inside the loop.
                slineData.Id = lines[0];

                Regex regex = new Regex(@"(\d+:\d{2}:\d{2}[.,]\d+)\s*-->\s*(\d+:\d{2}:\d{2}[.,]\d+)");

                Match match = regex.Match(lines[1]);

                slineData.StartTime = PlayTime.FromTimeString(match.Groups[1].Value.Replace(",", "."), TimeCode.MilliSeconds);
                slineData.EndTime = PlayTime.FromTimeString(match.Groups[2].Value.Replace(",", "."), TimeCode.MilliSeconds);
                slineData.Text = string.Join("\\N", lines.GetRange(2, lines.Count - 2));

                resultData.SubData.Add(slineData);

                lines = new List<string>();
            }

            // The reader is closed before the stream it was built on.
            reader.Close();
            fs.Close();

            return resultData;
        }
    }
}
