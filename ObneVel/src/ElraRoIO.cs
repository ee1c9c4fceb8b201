using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ObneVel
{
    /// <summary>
    /// Reads the CSV that the speech-recognition side of ElraRo saves: one utterance a record,
    /// with the columns start, end and text. Times are h:mm:ss.fff. A text field in double quotes
    /// may hold commas, doubled quotes and line breaks. Records whose first two fields are not
    /// times, such as a header line, are skipped.
    /// </summary>
    public static class ElraRoIO
    {
        private const int StartColumn = 0;
        private const int EndColumn = 1;
        private const int TextColumn = 2;

        public static ZentalioData Import(string fileName)
        {
            // Recognised speech is timed to the millisecond, so the data uses the millisecond
            // time code, the only one the editor allows for this import.
            var data = new ZentalioData { TimeCode = SeldaVex.TimeCode.MilliSeconds, FrameUnit = SeldaVex.FrameUnit.Normal };
            // The whole file is read as bytes first so the code page can be detected before any
            // text is decoded.
            var document = File.ReadAllBytes(fileName);
            var encoding = CodePageDetector.Detect(document);
            using (var memoryStream = new MemoryStream(document))
            using (var input = new StreamReader(memoryStream, encoding))
            {
                var index = 0;
                foreach (var fields in ReadRecords(input))
                {
                    TimeSpan start, end;
                    if (fields.Count > TextColumn &&
                        TimeSpan.TryParseExact(fields[StartColumn].Trim(), "g", CultureInfo.InvariantCulture, out start) &&
                        TimeSpan.TryParseExact(fields[EndColumn].Trim(), "g", CultureInfo.InvariantCulture, out end))
                    {
                        index++;
                        // Line breaks inside the text become the literal two characters \N, as
                        // in the other importers.
                        var lines = fields[TextColumn].Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
                        data.SubData.Add(new SubLineData
                        {
                            Id = index.ToString(),
                            Start = start.TotalSeconds,
                            End = end.TotalSeconds,
                            Text = string.Join(@"\N", lines),
                        });
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Splits the text into records of fields. A comma ends a field and a line break ends a
        /// record, except inside double quotes, where "" stands for one quote. Empty lines give no
        /// record.
        /// </summary>
        private static IEnumerable<IReadOnlyList<string>> ReadRecords(TextReader reader)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var isQuoted = false;
            var hasContent = false;
            int c;
            while ((c = reader.Read()) >= 0)
            {
                var ch = (char)c;
                if (isQuoted)
                {
                    if (ch != '"')
                    {
                        field.Append(ch);
                    }
                    else if (reader.Peek() == '"')
                    {
                        reader.Read();
                        field.Append('"');
                    }
                    else
                    {
                        isQuoted = false;
                    }
                    continue;
                }
                switch (ch)
                {
                    case '"':
                        isQuoted = true;
                        hasContent = true;
                        break;
                    case ',':
                        fields.Add(field.ToString());
                        field.Clear();
                        hasContent = true;
                        break;
                    case '\r':
                    case '\n':
                        // CR LF counts as one line break.
                        if (ch == '\r' && reader.Peek() == '\n')
                        {
                            reader.Read();
                        }
                        if (hasContent || field.Length > 0)
                        {
                            fields.Add(field.ToString());
                            yield return fields;
                            fields = new List<string>();
                            field.Clear();
                            hasContent = false;
                        }
                        break;
                    default:
                        field.Append(ch);
                        break;
                }
            }
            if (hasContent || field.Length > 0)
            {
                fields.Add(field.ToString());
                yield return fields;
            }
        }
    }
}
