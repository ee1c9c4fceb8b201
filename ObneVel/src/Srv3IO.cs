/*
 * Converts between timedtext format 3 XML and the ZentalioData subtitle model in both directions.
 * Import loads the XML and builds id-keyed lookup tables from the pen, ws and wp elements in head.
 * It then turns each timed p element into a SubLineData whose text carries inline brace tags for
 * italic, color, combined text and ruby. Export walks each timed line's lines, boxes, words and
 * characters, cutting them into spans wherever the style changes. Pens, window styles and window
 * positions are interned through Index, so equal values share one 1-based id; the head is written
 * from those lists, followed by one p per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObneVel
{
    /// <summary>
    /// Stateless: every call builds its own tables and lists, so Import and Export share nothing
    /// between calls.
    /// </summary>
    internal static class Srv3IO
    {
        /// <summary>
        /// Returns a new ZentalioData holding one SubLineData for each p element with integer t and
        /// d attributes. The root must have head and body children; if either is missing, a
        /// NullReferenceException is thrown.
        /// </summary>
        public static ZentalioData Import(string fileName)
        {
            var oxkData = new ZentalioData();
            // DTDs are parsed, but with no resolver set, external entities and DTDs are not
            // fetched.
            var readerSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Parse, XmlResolver = null };
            System.Xml.Linq.XElement root;
            using (var reader = System.Xml.XmlReader.Create(fileName, readerSettings))
            {
                // PreserveWhitespace keeps spaces and line breaks inside p text nodes, which
                // become part of the subtitle text and are later converted to \N.
                root = System.Xml.Linq.XDocument.Load(reader, System.Xml.Linq.LoadOptions.PreserveWhitespace).Root;
            }
            var head = root.Element("head");
            // Each head table maps the id attribute to a parsed value. Elements without an id are
            // dropped, and a repeated id makes ToDictionary throw an ArgumentException.
            var pens = head.Elements("pen").Select(element => new KeyValuePair<string, Pen>(element.Attribute("id")?.Value, Pen.FromXElement(element))).Where(pair => pair.Key != null).ToDictionary(pair => pair.Key, pair => pair.Value);
            var windowStyles = head.Elements("ws").Select(element => new KeyValuePair<string, WindowStyle>(element.Attribute("id")?.Value, WindowStyle.FromXElement(element))).Where(pair => pair.Key != null).ToDictionary(pair => pair.Key, pair => pair.Value);
            var windowPositions = head.Elements("wp").Select(element => new KeyValuePair<string, WindowPosition>(element.Attribute("id")?.Value, WindowPosition.FromXElement(element))).Where(pair => pair.Key != null).ToDictionary(pair => pair.Key, pair => pair.Value);
            var paragraphs = root.Element("body").Elements("p");
            foreach (var paragraph in paragraphs)
            {
                // t and d are in milliseconds; a paragraph that lacks either, or has a non-integer
                // value, is skipped.
                if (!int.TryParse(paragraph.Attribute("t")?.Value, out int start))
                {
                    continue;
                }
                if (!int.TryParse(paragraph.Attribute("d")?.Value, out int duration))
                {
                    continue;
                }
                var subLine = new SubLineData();
                // Example: t=1500 and d=2000 give Start 1.5 and End 3.5.
                subLine.Start = start / 1000.0;
                subLine.End = (start + duration) / 1000.0;
                // A missing ws attribute, or an id not in the table, falls back to centered
                // horizontal left-to-right text; the wp and p attributes below fall back the same
                // way.
                if (paragraph.Attribute("ws")?.Value is not string windowStyleId || !windowStyles.TryGetValue(windowStyleId, out var windowStyle))
                {
                    windowStyle = new WindowStyle(TextAlignment.Center, PrintDirection.HorizontalLeftToRight);
                }
                if (paragraph.Attribute("wp")?.Value is not string windowPositionId || !windowPositions.TryGetValue(windowPositionId, out var windowPosition))
                {
                    // The default is bottom center at 50 across and 100 down, which maps to
                    // BOTTOM_CENTER below.
                    windowPosition = new WindowPosition(AnchorPoint.BottomCenter, 50, 100);
                }
                // Only the horizontal anchor X decides the alignment; Y and AnchorPoint are
                // ignored. Vertical text picks one of the two top corners, split at 50, and
                // horizontal text one of three bottom slots, split at 30 and 70. Example: X=20
                // gives BOTTOM_LEFT, X=50 BOTTOM_CENTER, X=71 BOTTOM_RIGHT, and X=50 with vertical
                // text RIGHT_TOP.
                switch (windowStyle.PrintDirection)
                {
                    case PrintDirection.VerticalRightToLeft:
                    case PrintDirection.VerticalLeftToRight:
                        subLine.AlignmentEnum = windowPosition.X < 50 ? ZaltaLix.EnumAlignment.LEFT_TOP : ZaltaLix.EnumAlignment.RIGHT_TOP;
                        break;
                    default:
                        subLine.AlignmentEnum = windowPosition.X < 30 ? ZaltaLix.EnumAlignment.BOTTOM_LEFT : windowPosition.X > 70 ? ZaltaLix.EnumAlignment.BOTTOM_RIGHT : ZaltaLix.EnumAlignment.BOTTOM_CENTER;
                        break;
                }
                // Justify, and any value outside the enum names, falls to CENTER.
                subLine.ArrangementEnum = windowStyle.TextAlignment switch
                {
                    TextAlignment.Leading => ZaltaLix.EnumArrangement.HEAD,
                    TextAlignment.Trailing => ZaltaLix.EnumArrangement.FOOT,
                    _ => ZaltaLix.EnumArrangement.CENTER
                };
                if (paragraph.Attribute("p")?.Value is not string penId || !pens.TryGetValue(penId, out var pen))
                {
                    // The paragraph-level pen is only the starting pen for ReadText; s children
                    // can override it.
                    pen = new Pen(false, 0xFFFFFF, RubyType.None, false);
                }
                // Tags are written only when a run's pen differs from the previous text run's pen.
                // Starting from the default pen means the paragraph pen's own attributes produce
                // opening tags too.
                Pen previousPen = new Pen(false, 0xFFFFFF, RubyType.None, false);
                var builder = new System.Text.StringBuilder();
                // Recursive local function that captures builder and previousPen, so tag state
                // carries across nested s elements and sibling text nodes in document order.
                // Elements other than s are skipped together with all text inside them.
                void ReadText(System.Xml.Linq.XElement element, Pen pen)
                {
                    foreach (var node in element.Nodes())
                    {
                        switch (node)
                        {
                            case System.Xml.Linq.XElement innerElement:
                                if (innerElement.Name == "s")
                                {
                                    // An s element without a known p attribute inherits the
                                    // enclosing pen instead of resetting to the default.
                                    ReadText(innerElement, innerElement.Attribute("p")?.Value is string innerPenId && pens.TryGetValue(innerPenId, out var innerPen) ? innerPen : pen);
                                }
                                break;
                            // XCData derives from XText, so CDATA sections are read here as well.
                            case System.Xml.Linq.XText text:
                                // Parenthesis runs hold the brackets Export writes around ruby
                                // text. They are dropped without updating previousPen, so later
                                // tags compare against the last kept run.
                                if (pen.RubyType == RubyType.Parenthesis)
                                {
                                    continue;
                                }
                                // Each changed attribute emits its own tag, always in the order
                                // italic, color, combined, ruby.
                                if (pen.IsItalic != previousPen.IsItalic)
                                {
                                    builder.Append("{\\i" + (pen.IsItalic ? "1" : "0") + "}");
                                }
                                if (pen.ForeColor != previousPen.ForeColor)
                                {
                                    // Color is written as 0xFF followed by six hex digits; for
                                    // example, fc #FF0000 yields {\c0xFFFF0000}.
                                    builder.Append("{\\c0xFF" + pen.ForeColor.ToString("X6") + "}");
                                }
                                if (pen.IsTextCombined != previousPen.IsTextCombined)
                                {
                                    builder.Append("{\\h" + (pen.IsTextCombined ? "1" : "0") + "}");
                                }
                                if (pen.RubyType != previousPen.RubyType)
                                {
                                    // Base maps to 1, Before and After to 2, and anything else to
                                    // 0; Parenthesis never reaches this point.
                                    builder.Append("{\\r" + (pen.RubyType switch { RubyType.Base => "1", RubyType.Before or RubyType.After => "2", _ => "0" }) + "}");
                                }
                                builder.Append(text.Value);
                                // Updated only after text is appended, so an s element with no
                                // text leaves the state unchanged.
                                previousPen = pen;
                                break;
                        }
                    }
                }
                ReadText(paragraph, pen);
                // Ruby and combined-text tags are closed at the end of the paragraph, while italic
                // and color tags are left open.
                if (previousPen.RubyType != RubyType.None)
                {
                    builder.Append("{\\r0}");
                }
                if (previousPen.IsTextCombined)
                {
                    builder.Append("{\\h0}");
                }
                // Line breaks are normalized in order, CRLF first and then lone CR, so each break
                // becomes exactly one \N. Example: a CRLF b CR c becomes a\Nb\Nc.
                subLine.Text = builder.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", @"\N").ToString();
                oxkData.SubData.Add(subLine);
            }
            return oxkData;
        }
        /// <summary>
        /// Writes data to fileName as timedtext format 3 and then shows a completion message box.
        /// Lines for which HasStartEnd is false are left out.
        /// </summary>
        public static void Export(string fileName, ZentalioData data)
        {
            // Values are interned here via Index, and position + 1 is the id used both in the head
            // and in body attributes, so these lists must keep their order until they are written.
            var pens = new List<Pen>();
            var windowStyles = new List<WindowStyle>();
            var windowPositions = new List<WindowPosition>();
            var paragraphs = new List<Paragraph>();
            foreach (var lineData in data.SubData.Where(lineData => lineData.HasStartEnd))
            {
                var start = lineData.StartTime;
                var end = lineData.EndTime;
                // Style and position come only from the line's alignment and arrangement; equal
                // results reuse one ws or wp id.
                var windowStyle = new WindowStyle(lineData.AlignmentEnum, lineData.ArrangementEnum);
                var windowStyleId = Index(windowStyles, windowStyle);
                var windowPosition = new WindowPosition(lineData.AlignmentEnum);
                var windowPositionId = Index(windowPositions, windowPosition);
                var spans = new List<TextSpan>();
                // Interns the pen and records the run; every span gets a pen id, even when it
                // equals its neighbour's.
                void AddSpan(Pen pen, string text)
                {
                    var penId = Index(pens, pen);
                    spans.Add(new TextSpan(penId, text));
                }
                // Style state persists across all lines and boxes of this subtitle line. A span is
                // flushed only when the style changes, a ruby word or combined box begins, or the
                // line ends, so text from several lines can share one span with embedded newlines.
                bool isItalic = false;
                int foreColor = 0xFFFFFF;
                bool isFirstLine = true;
                var builder = new System.Text.StringBuilder();
                foreach (var line in lineData.Lines)
                {
                    // Lines after the first are separated by a newline inside the current span.
                    if (!isFirstLine)
                    {
                        builder.Append('\n');
                    }
                    foreach (var directionBoxe in line.Boxes)
                    {
                        // A horizontal box inside vertically aligned text is treated as combined
                        // text and gets its own spans.
                        bool isTextCombined = ZaltaLix.AlignmentExtensions.IsVertical(lineData.AlignmentEnum) && directionBoxe.IsHorizontal;
                        // Pending text is flushed as non-combined before the combined box starts.
                        if (isTextCombined && builder.Length > 0)
                        {
                            AddSpan(new Pen(isItalic, foreColor, RubyType.None, false), builder.ToString());
                            builder.Clear();
                        }
                        foreach (var word in directionBoxe.Words)
                        {
                            // Ruby words are isolated: preceding text is flushed so the base text
                            // starts a fresh span.
                            bool hasRuby = word.Ruby.Count > 0;
                            if (hasRuby && builder.Length > 0)
                            {
                                AddSpan(new Pen(isItalic, foreColor, RubyType.None, isTextCombined), builder.ToString());
                                builder.Clear();
                            }
                            foreach (var charactor in word.Text)
                            {
                                // The color comparison ignores alpha by masking to the low 24
                                // bits. On an italic or color change, the text collected so far is
                                // flushed with the old style before the new style is adopted.
                                if (charactor.IsItalic != isItalic || (charactor.Color.ToArgb() & 0xFFFFFF) != foreColor)
                                {
                                    if (builder.Length > 0)
                                    {
                                        AddSpan(new Pen(isItalic, foreColor, hasRuby ? RubyType.Base : RubyType.None, isTextCombined), builder.ToString());
                                        builder.Clear();
                                    }
                                    isItalic = charactor.IsItalic;
                                    foreColor = charactor.Color.ToArgb() & 0xFFFFFF;
                                }
                                // Char holds a string; the two escaped forms are turned into a
                                // single backslash and a comma, and other strings pass through
                                // unchanged.
                                builder.Append(charactor.Char switch { @"\\" => @"\", @"\," => ",", var x => x });
                            }
                            if (hasRuby)
                            {
                                // A ruby word becomes a Base span, a '(' span, the ruby text spans
                                // and a ')' span. On the first line the ruby text uses Before, on
                                // later lines After. Import later drops the bracket spans again.
                                AddSpan(new Pen(isItalic, foreColor, RubyType.Base, isTextCombined), builder.ToString());
                                builder.Clear();
                                AddSpan(new Pen(isItalic, foreColor, RubyType.Parenthesis, isTextCombined), "(");
                                foreach (var charactor in word.Ruby)
                                {
                                    if (charactor.IsItalic != isItalic || (charactor.Color.ToArgb() & 0xFFFFFF) != foreColor)
                                    {
                                        if (builder.Length > 0)
                                        {
                                            AddSpan(new Pen(isItalic, foreColor, isFirstLine ? RubyType.Before : RubyType.After, isTextCombined), builder.ToString());
                                            builder.Clear();
                                        }
                                        isItalic = charactor.IsItalic;
                                        foreColor = charactor.Color.ToArgb() & 0xFFFFFF;
                                    }
                                    builder.Append(charactor.Char switch { @"\\" => @"\", @"\," => ",", var x => x });
                                }
                                AddSpan(new Pen(isItalic, foreColor, isFirstLine ? RubyType.Before : RubyType.After, isTextCombined), builder.ToString());
                                builder.Clear();
                                AddSpan(new Pen(isItalic, foreColor, RubyType.Parenthesis, isTextCombined), ")");
                            }
                        }
                        // Combined text is flushed at the end of its box so it does not merge with
                        // the boxes that follow.
                        if (isTextCombined && builder.Length > 0)
                        {
                            AddSpan(new Pen(isItalic, foreColor, RubyType.None, isTextCombined), builder.ToString());
                            builder.Clear();
                        }
                    }
                    if (isFirstLine)
                    {
                        isFirstLine = false;
                    }
                }
                // Remaining text becomes a plain span with neither ruby nor combined text; a line
                // with no characters gets no spans.
                if (builder.Length > 0)
                {
                    AddSpan(new Pen(isItalic, foreColor, RubyType.None, false), builder.ToString());
                }
                paragraphs.Add(new Paragraph(start, end, windowStyleId, windowPositionId, spans));
            }
            // UTF-8 without a BOM, LF line endings and an empty indent string.
            var writer = System.Xml.XmlWriter.Create(fileName, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true, IndentChars = string.Empty, NewLineChars = "\n" });
            try
            {
                writer.WriteStartElement("timedtext");
                writer.WriteAttributeString("format", "3");
                writer.WriteStartElement("head");
                // Element ids are i + 1, matching the 1-based ids that Index returned.
                foreach (var element in pens.Select((pen, i) => pen.ToXElement(i + 1)))
                {
                    element.WriteTo(writer);
                }
                foreach (var element in windowStyles.Select((style, i) => style.ToXElement(i + 1)))
                {
                    element.WriteTo(writer);
                }
                foreach (var element in windowPositions.Select((position, i) => position.ToXElement(i + 1)))
                {
                    element.WriteTo(writer);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("body");
                foreach (var paragraph in paragraphs)
                {
                    writer.WriteStartElement("p");
                    writer.WriteAttributeString("t", paragraph.Beginning.ToString("D"));
                    writer.WriteAttributeString("d", paragraph.Duration.ToString("D"));
                    writer.WriteAttributeString("ws", paragraph.WindowStyleId.ToString("D"));
                    writer.WriteAttributeString("wp", paragraph.WindowPositionId.ToString("D"));
                    // With a single span, the pen id goes on the p element itself. XText.ToString
                    // escapes markup characters, and WriteRaw writes that escaped string
                    // unchanged.
                    if (paragraph.Spans.Count == 1)
                    {
                        var span = paragraph.Spans.First();
                        writer.WriteAttributeString("p", span.PenId.ToString("D"));
                        writer.WriteRaw(new System.Xml.Linq.XText(span.Text).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                    }
                    else
                    {
                        // With several spans, or none, an empty s element is written first, then
                        // each span as an s element carrying its p attribute.
                        writer.WriteRaw("<s></s>");
                        foreach (var span in paragraph.Spans)
                        {
                            writer.WriteRaw(span.ToXElement().ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                        }
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Flush();
                // The message appears only after a successful flush; the finally block disposes
                // the writer either way.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
            }
            finally
            {
                writer?.Dispose();
            }
        }
        /// <summary>
        /// Returns the 1-based position of item in list, appending it first if absent, using a
        /// linear IndexOf. Equality is the default for T, which for these structs compares every
        /// field. Example: with [A], Index(list, B) appends and returns 2, then Index(list, A)
        /// returns 1.
        /// </summary>
        internal static int Index<T>(System.Collections.Generic.IList<T> list, T item)
        {
            int index = list.IndexOf(item);
            if (index < 0)
            {
                index = list.Count;
                list.Add(item);
            }
            return index + 1;
        }
        /// <summary>
        /// Character style of a run: equal field values mean the same pen id on export and no new
        /// tag on import.
        /// </summary>
        private readonly struct Pen
        {
            public int ForeColor { get; }
            public bool IsItalic { get; }
            public RubyType RubyType { get; }
            public bool IsTextCombined { get; }
            public Pen(bool isItalic, int foreColor, RubyType rubyType, bool isTextCombined)
            {
                IsItalic = isItalic;
                ForeColor = foreColor;
                RubyType = rubyType;
                IsTextCombined = isTextCombined;
            }
            /// <summary>
            /// Attributes at their default values are left null, and XElement skips null content.
            /// Only non-default italic, color, ruby and combined settings are written, and these
            /// defaults match the ones FromXElement assumes.
            /// </summary>
            public System.Xml.Linq.XElement ToXElement(int id) => new System.Xml.Linq.XElement("pen", new System.Xml.Linq.XAttribute("id", id.ToString("D")), IsItalic ? new System.Xml.Linq.XAttribute("i", "1") : null, ForeColor is not 0xFFFFFF ? new System.Xml.Linq.XAttribute("fc", "#" + ForeColor.ToString("X6")) : null, RubyType is not RubyType.None ? new System.Xml.Linq.XAttribute("rb", ((byte)RubyType).ToString("D")) : null, IsTextCombined ? new System.Xml.Linq.XAttribute("hg", "1") : null);
            public static Pen FromXElement(System.Xml.Linq.XElement element)
            {
                bool isItalic = element.Attribute("i")?.Value == "1";
                // fc must be '#' followed by hex digits, otherwise white is used; for example,
                // #00FF00 parses to 0x00FF00.
                int foreColor = element.Attribute("fc")?.Value is string fc && fc.Length > 1 && fc[0] == '#' && int.TryParse(fc.Substring(1), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out int color) ? color : 0xFFFFFF;
                // An unparsable rb gives None; a parsable byte is cast directly, even to values
                // outside the enum names.
                var rubyType = element.Attribute("rb")?.Value is string rb ? (RubyType)(byte.TryParse(rb, out byte type) ? type : 0) : RubyType.None;
                bool isTextCombined = element.Attribute("hg")?.Value == "1";
                return new Pen(isItalic, foreColor, rubyType, isTextCombined);
            }
        }
        private readonly struct WindowStyle
        {
            public TextAlignment TextAlignment { get; }
            public PrintDirection PrintDirection { get; }
            public WindowStyle(TextAlignment textAlignment, PrintDirection printDirection)
            {
                TextAlignment = textAlignment;
                PrintDirection = printDirection;
            }
            /// <summary>
            /// Unknown arrangements fall back to Leading. Direction is vertical right-to-left
            /// whenever IsVertical holds, and horizontal left-to-right otherwise.
            /// </summary>
            public WindowStyle(ZaltaLix.EnumAlignment alignment, ZaltaLix.EnumArrangement arrangement)
            {
                TextAlignment = arrangement switch
                {
                    ZaltaLix.EnumArrangement.HEAD => TextAlignment.Leading,
                    ZaltaLix.EnumArrangement.CENTER => TextAlignment.Center,
                    ZaltaLix.EnumArrangement.FOOT => TextAlignment.Trailing,
                    _ => TextAlignment.Leading
                };
                PrintDirection = ZaltaLix.AlignmentExtensions.IsVertical(alignment) ? PrintDirection.VerticalRightToLeft : PrintDirection.HorizontalLeftToRight;
            }
            /// <summary>
            /// ju is always written; pd only when the direction is not horizontal left-to-right.
            /// </summary>
            public System.Xml.Linq.XElement ToXElement(int id) => new System.Xml.Linq.XElement("ws", new System.Xml.Linq.XAttribute("id", id.ToString("D")), new System.Xml.Linq.XAttribute("ju", ((byte)TextAlignment).ToString("D")), PrintDirection is not PrintDirection.HorizontalLeftToRight ? new System.Xml.Linq.XAttribute("pd", ((byte)PrintDirection).ToString("D")) : null);
            public static WindowStyle FromXElement(System.Xml.Linq.XElement element)
            {
                // An unparsable ju gives 2 (Center), the same as a missing one.
                var textAlignment = element.Attribute("ju")?.Value is string ju ? (TextAlignment)(byte.TryParse(ju, out byte alignment) ? alignment : 2) : TextAlignment.Center;
                var printDirection = element.Attribute("pd")?.Value is string pd ? (PrintDirection)(byte.TryParse(pd, out byte direction) ? direction : 0) : PrintDirection.HorizontalLeftToRight;
                return new WindowStyle(textAlignment, printDirection);
            }
        }
        private readonly struct WindowPosition
        {
            public AnchorPoint AnchorPoint { get; }
            public byte X { get; }
            public byte Y { get; }
            public WindowPosition(AnchorPoint anchorPoint, byte x, byte y)
            {
                AnchorPoint = anchorPoint;
                X = x;
                Y = y;
            }
            /// <summary>
            /// Left alignments use X 0, center 50 and right 100. The two top alignments use Y 0 and
            /// all others Y 100. Unknown alignments become bottom center at 50, 100.
            /// </summary>
            public WindowPosition(ZaltaLix.EnumAlignment alignment)
            {
                AnchorPoint = alignment switch
                {
                    ZaltaLix.EnumAlignment.BOTTOM_LEFT => AnchorPoint.BottomLeft,
                    ZaltaLix.EnumAlignment.BOTTOM_CENTER => AnchorPoint.BottomCenter,
                    ZaltaLix.EnumAlignment.BOTTOM_RIGHT => AnchorPoint.BottomRight,
                    ZaltaLix.EnumAlignment.RIGHT_TOP => AnchorPoint.TopRight,
                    ZaltaLix.EnumAlignment.LEFT_TOP => AnchorPoint.TopLeft,
                    _ => AnchorPoint.BottomCenter
                };
                X = alignment switch
                {
                    ZaltaLix.EnumAlignment.BOTTOM_LEFT => 0,
                    ZaltaLix.EnumAlignment.BOTTOM_CENTER => 50,
                    ZaltaLix.EnumAlignment.BOTTOM_RIGHT => 100,
                    ZaltaLix.EnumAlignment.RIGHT_TOP => 100,
                    ZaltaLix.EnumAlignment.LEFT_TOP => 0,
                    _ => 50
                };
                Y = alignment switch
                {
                    ZaltaLix.EnumAlignment.RIGHT_TOP => 0,
                    ZaltaLix.EnumAlignment.LEFT_TOP => 0,
                    _ => 100
                };
            }
            /// <summary>
            /// All four attributes are always written, so FromXElement's fallbacks only apply to
            /// XML from other sources.
            /// </summary>
            public System.Xml.Linq.XElement ToXElement(int id) => new System.Xml.Linq.XElement("wp", new System.Xml.Linq.XAttribute("id", id.ToString("D")), new System.Xml.Linq.XAttribute("ap", ((byte)AnchorPoint).ToString("D")), new System.Xml.Linq.XAttribute("ah", X.ToString("D")), new System.Xml.Linq.XAttribute("av", Y.ToString("D")));
            public static WindowPosition FromXElement(System.Xml.Linq.XElement element)
            {
                // An unparsable ap gives 7 (BottomCenter); ah and av must parse as bytes,
                // otherwise 50 and 100 are used.
                var anchorPoint = element.Attribute("ap")?.Value is string ap ? (AnchorPoint)(byte.TryParse(ap, out byte anchor) ? anchor : 7) : AnchorPoint.BottomCenter;
                byte x = element.Attribute("ah")?.Value is string ah && byte.TryParse(ah, out byte x0) ? x0 : (byte)50;
                byte y = element.Attribute("av")?.Value is string av && byte.TryParse(av, out byte y0) ? y0 : (byte)100;
                return new WindowPosition(anchorPoint, x, y);
            }
        }
        /// <summary>
        /// Timing in whole milliseconds plus head ids, built from one exported line.
        /// </summary>
        private class Paragraph
        {
            public int Beginning { get; }
            public int Duration { get; }
            public int WindowStyleId { get; }
            public int WindowPositionId { get; }
            public IReadOnlyCollection<TextSpan> Spans { get; }
            public Paragraph(SeldaVex.PlayTime start, SeldaVex.PlayTime end, int windowStyleId, int windowPositionId, IReadOnlyCollection<TextSpan> spans)
            {
                // Start and end are scaled by 1000 and rounded separately, so Duration is the
                // difference of the rounded values. Example: start 1.5 and end 3.25 give Beginning
                // 1500 and Duration 1750.
                Beginning = (int)Math.Round(start.Value * 1000);
                Duration = (int)Math.Round(end.Value * 1000) - Beginning;
                WindowStyleId = windowStyleId;
                WindowPositionId = windowPositionId;
                Spans = spans;
            }
        }
        /// <summary>
        /// One run of text with the 1-based id of its pen.
        /// </summary>
        private class TextSpan
        {
            public int PenId { get; }
            public string Text { get; }
            public TextSpan(int penId, string text)
            {
                PenId = penId;
                Text = text;
            }
            public System.Xml.Linq.XElement ToXElement() => new System.Xml.Linq.XElement("s", new System.Xml.Linq.XAttribute("p", PenId.ToString("D")), new System.Xml.Linq.XText(Text));
        }
        /// <summary>
        /// Enum numbers are written and read as the byte values of the ap, pd, rb and ju
        /// attributes, so their numbering must stay as it is.
        /// </summary>
        private enum AnchorPoint : byte
        {
            TopLeft = 0,
            TopCenter = 1,
            TopRight = 2,
            MiddleLeft = 3,
            MiddleCenter = 4,
            MiddleRight = 5,
            BottomLeft = 6,
            BottomCenter = 7,
            BottomRight = 8,
        }
        private enum PrintDirection : byte
        {
            HorizontalLeftToRight = 0,
            HorizontalRightToLeft = 1,
            VerticalRightToLeft = 2,
            VerticalLeftToRight = 3,
        }
        /// <summary>
        /// Parenthesis marks the bracket runs around ruby text. Export uses Before for ruby on a
        /// subtitle's first line and After on later lines.
        /// </summary>
        private enum RubyType : byte
        {
            None = 0,
            Base = 1,
            Parenthesis = 2,
            Before = 4,
            After = 5,
        }
        private enum TextAlignment : byte
        {
            Leading = 0,
            Trailing = 1,
            Center = 2,
            Justify = 3,
        }
    }
}
