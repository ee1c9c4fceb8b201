/*
 * Imports a timed-text file made of 256-byte logical blocks into a ZentalioData. Import reads a
 * header giving a record count and a time offset, then reads each record's id, start and end times
 * and a series of data units. Text units go through ReadPageUnit, which decodes a byte-coded
 * character stream with four switchable character-set slots and cursor, colour and size controls.
 * It produces positioned LineInfo runs; SortLines merges them per row, and BuildTaggedText and
 * BuildRuby turn them into colour-tagged text and a ruby comment. Glyphs with no Unicode mapping
 * (downloaded DRCS patterns and external kanji codes) become PrivateChar objects shared across
 * records, written into the text as placeholder code points from U+F0000 up, with a per-record map
 * from set and code to placeholder. After every record is read, a dialog is shown if any such
 * characters exist; its chosen replacements are substituted for the placeholders in all subtitles,
 * and the character images are disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObneVel
{
    public static partial class NabIO
    {
        #region Structs
        private readonly partial struct CharSetAndCode : IEquatable<CharSetAndCode>
        {
            public CharSet CharSet { get; }
            public ushort Code { get; }
            public bool Equals(CharSetAndCode other)
                => CharSet == other.CharSet && Code == other.Code;
            public override bool Equals(object obj)
                => obj is CharSetAndCode other && Equals(other);
            public override int GetHashCode()
            {
                // XOR of the set's numeric value and the code: Drcs1 (value 9) with code 0x21
                // hashes to 9 ^ 0x21 = 0x28. Keys that collide are still told apart by Equals.
                return ((int)CharSet).GetHashCode() ^ Code.GetHashCode();
            }
        }
        #endregion
        #region Definitions
        /// <summary>
        /// Base for characters that have no direct Unicode form. TemporalReplacement is the
        /// placeholder written into the text while parsing. Replacement is the string that finally
        /// takes its place, and it has a setter so the conversion dialog can change it. Image is
        /// built on demand for display.
        /// </summary>
        internal abstract class PrivateChar : IDisposable
        {
            public string TemporalReplacement { get; }
            public string Replacement { get; set; }
            protected Image _Image;
            /// <summary>
            /// The first read calls CreateImage and keeps the result in _Image. Later reads return
            /// that same Image, and nothing is built if Image is never read.
            /// </summary>
            public Image Image => _Image ?? (_Image = CreateImage());
            protected PrivateChar(string temporalReplacement, string replacement)
            {
                TemporalReplacement = temporalReplacement;
                Replacement = replacement;
            }
            protected abstract Image CreateImage();
            /// <summary>
            /// Disposes the image only if it was built. ExternalChar overrides this to close its
            /// resource stream as well.
            /// </summary>
            public virtual void Dispose() => _Image?.Dispose();
        }
        /// <summary>
        /// A two-byte Kanji-set code from the external rows that ConvertToString recognises.
        /// Identity is the code alone, so repeated uses of one code share a single placeholder. The
        /// initial Replacement comes from ToDefaultReplacement.
        /// </summary>
        private class ExternalChar : PrivateChar, IEquatable<ExternalChar>
        {
            /// <summary>
            /// Kept open after CreateImage because a GDI+ Bitmap loaded from a stream needs that
            /// stream for the bitmap's lifetime. Dispose closes it after the image.
            /// </summary>
            private Stream imageStream;
            public ushort Code { get; }
            public ExternalChar(ushort code, string temporalReplacement)
                : base(temporalReplacement, code.ToDefaultReplacement())
            {
                Code = code;
            }
            protected override Image CreateImage()
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Each code byte minus 0x20, written as two digits, forms the name. For example,
                // code 0x7C21 gives 0x7C - 0x20 = 92 and 0x21 - 0x20 = 1, so "92-01.png". Shift
                // binds tighter than &, so the high part is (Code >> 8) & 0xFF.
                var resourceName = $"{((Code >> 8 & 0xFF) - 0x20).ToString("D2")}-{((Code & 0xFF) - 0x20).ToString("D2")}.png";
                imageStream = assembly.GetManifestResourceStream($"ObneVel.NabImage.{resourceName}");
                return new Bitmap(imageStream);
            }
            public override void Dispose()
            {
                base.Dispose();
                imageStream?.Dispose();
            }
            public bool Equals(ExternalChar other) => Code == other.Code;
            public override bool Equals(object obj) => obj is ExternalChar other && Equals(other);
            public override int GetHashCode() => Code.GetHashCode();
        }
        /// <summary>
        /// A downloaded glyph pattern at one bit per pixel. Equality is by size and byte content,
        /// so the same pattern sent in several units or records shares one placeholder.
        /// </summary>
        private class Drcs : PrivateChar, IEquatable<Drcs>
        {
            public Size Size { get; }
            public byte[] PixelBytes { get; }
            public Drcs(Size size, byte[] pixelBytes, string temporalReplacement)
                : base(temporalReplacement, DefaultReplacement)
            {
                Size = size;
                PixelBytes = pixelBytes;
            }
            protected override Image CreateImage()
            {
                // Only 1 bits are painted black; all other pixels keep the new bitmap's initial
                // value.
                var bitmap = new Bitmap(Size.Width, Size.Height);
                // Bits are taken most significant first and laid out row by row: bit index i goes
                // to x = i % Width, y = i / Width. In an 8 × 12 glyph, the top bit of byte 1 is i
                // = 8, giving (0, 1). The Y < Height filter drops padding: a 6 × 10 glyph has 8
                // bytes = 64 bits, and bits 60–63 would fall on row 10, so they are skipped.
                foreach (var p in PixelBytes
                    .SelectMany(b => Enumerable.Range(0, 8).Select(i => (b >> (7 - i) & 1) != 0))
                    .Select((b, i) => new { IsBlack = b, X = i % Size.Width, Y = i / Size.Width })
                    .Where(b => b.IsBlack && b.Y < Size.Height))
                {
                    bitmap.SetPixel(p.X, p.Y, Color.Black);
                }
                return bitmap;
            }
            public bool Equals(Drcs other)
                => Size == other.Size && PixelBytes.SequenceEqual(other.PixelBytes);
            public override bool Equals(object obj) => obj is Drcs other && Equals(other);
            public override int GetHashCode() => Size.GetHashCode() ^ PixelBytes.GetHashCode();
        }
        /// <summary>
        /// One output character, possibly several UTF-16 units such as a surrogate-pair
        /// placeholder, together with the foreground colour in effect when it was read.
        /// </summary>
        private class CharInfo
        {
            public string Char { get; set; }
            public Color Color { get; set; }
            public CharInfo(string ch, Color color)
            {
                Char = ch;
                Color = color;
            }
        }
        /// <summary>
        /// A run of characters drawn from Position, with Width as the sum of their cell advances in
        /// area units. IsRuby is true when the run was closed at Small size; such runs go to the
        /// comment instead of the text.
        /// </summary>
        private class LineInfo
        {
            public Point Position { get; set; }
            public int Width { get; set; }
            public List<CharInfo> Chars { get; set; }
            public bool IsRuby { get; set; }
            public LineInfo(Point position, int width, List<CharInfo> chars, bool isRuby)
            {
                Position = position;
                Width = width;
                Chars = chars;
                IsRuby = isRuby;
            }
        }
        #endregion
        #region Enums
        /// <summary>
        /// Sets that can occupy the four G slots. Declaration order matters: IsDrcs treats every
        /// member after MosaicD as DRCS, including Macro, and CharSetAndCode hashes the numeric
        /// value.
        /// </summary>
        public enum CharSet
        {
            Kanji,
            Latin,
            Hiragana,
            Katakana,
            MosaicA,
            MosaicB,
            MosaicC,
            MosaicD,
            Drcs0,
            Drcs1,
            Drcs2,
            Drcs3,
            Drcs4,
            Drcs5,
            Drcs6,
            Drcs7,
            Drcs8,
            Drcs9,
            Drcs10,
            Drcs11,
            Drcs12,
            Drcs13,
            Drcs14,
            Drcs15,
            Macro
        }
        /// <summary>
        /// Sizes selected by the 0x88–0x8B controls in ReadPageUnit. Small marks ruby runs, and
        /// Midium also triggers halfwidth conversion through FullToHalf.
        /// </summary>
        private enum CharSize
        {
            Normal,
            Midium,
            Small,
            DoubleWidth,
            DoubleHeight,
            Double,
            Special1,
            Special2,
            SuperSmall
        };
        /// <summary>
        /// Chosen by the 0x9B control. It selects the cell tables used by Width and Height and the
        /// area size used for wrapping.
        /// </summary>
        private enum AreaFormat
        {
            NormalDensityHorizontal,
            HighDensityHorizontal,
            NormalDensityVertical,
            HighDensityVertical,
            WesternHorizontal
        }
        #endregion
        #region Constants
        /// <summary>
        /// The header and every record start on a multiple of this size. Import realigns to the
        /// next boundary after each of them.
        /// </summary>
        private const int LogicalBlockSize = 256;
        /// <summary>
        /// Header fields (counts, ids and HHMMSSFF times) are read as Shift_JIS text.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// Code page 50220 is ISO-2022-JP. ConvertToString feeds it an escape sequence followed by
        /// one character code, and bytes it cannot decode come back as DefaultReplacement through
        /// the fallbacks.
        /// </summary>
        private static readonly Encoding Jis =
            Encoding.GetEncoding(50220, new EncoderReplacementFallback(DefaultReplacement), new DecoderReplacementFallback(DefaultReplacement));
        private const string DefaultReplacement = "〓";
        /// <summary>
        /// Start of Supplementary Private Use Area-A. Placeholder n is U+F0000 + n, which takes a
        /// surrogate pair in a string. Because n is the current count of the shared privateChars
        /// list, placeholders stay distinct across the whole import.
        /// </summary>
        private const int FirstCodePointOfPrivateUsePlane = 0xF0000;
        #endregion
        #region Readers
        /// <summary>
        /// Reads fileName and returns a new ZentalioData with the 29.97 non-drop time code and the
        /// given frame unit. Nothing here catches exceptions, so file, parse and format errors
        /// propagate. The using blocks close the stream in either case.
        /// </summary>
        public static ZentalioData Import(string fileName, SeldaVex.FrameUnit frameUnit)
        {
            var zentalioData = new ZentalioData
            {
                TimeCode = SeldaVex.TimeCode.NonDropFrames29_97,
                FrameUnit = frameUnit
            };
            var privateChars = new List<PrivateChar>();
            // FileShare.ReadWrite lets the file be opened while another process holds it open for
            // writing.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var reader = new BigEndianReader(fs))
                {
                    // The first logical block is skipped whole.
                    fs.Seek(LogicalBlockSize, SeekOrigin.Begin);
                    // The big-endian int here is the header length. After it, the position is 260.
                    // Skipping 42 bytes, reading the 4-byte count, skipping 8 bytes and reading
                    // the 8-byte time consume 62 bytes, so the later seek of k - 62 leaves the
                    // stream at 260 + k. This means k counts the header bytes after this field.
                    var k = reader.ReadInt32();
                    fs.Seek(42, SeekOrigin.Current);
                    // The 4-digit count is parsed as Shift_JIS text, and int.Parse throws
                    // FormatException if it is not numeric. One is added because the loop below
                    // also reads a leading record (i == 0) that is not turned into a subtitle.
                    var n = int.Parse(ShiftJis.GetString(reader.ReadBytes(4))) + 1;
                    fs.Seek(8, SeekOrigin.Current);
                    // The header time minus zero becomes the offset passed to every Round call
                    // below. The ?? supplies zero when the difference is null.
                    zentalioData.ShiftedSpan = ToPlayTime(ShiftJis.GetString(reader.ReadBytes(8))) - SeldaVex.PlayTime.Zero ?? SeldaVex.TimeSpan.Zero;
                    fs.Seek(k - 62, SeekOrigin.Current);
                    // Moves to the next block boundary. The outer % 256 keeps an aligned position
                    // in place: position 300 gives (256 - 44) % 256 = 212, moving to 512, while
                    // position 512 gives (256 - 0) % 256 = 0.
                    fs.Seek((LogicalBlockSize - fs.Position % LogicalBlockSize) % LogicalBlockSize, SeekOrigin.Current);
                    // Each pass reads one record that starts on a block boundary and ends by
                    // realigning, so records never share a block.
                    for (var i = 0; i < n; i++)
                    {
                        var subLine = new SubLineData();
                        // Relative to the record start r: 5 bytes are skipped, the 16-bit length l
                        // is read at r+5, the 6-byte id at r+7, 3 bytes are skipped, the start
                        // time is read at r+16 and the end time at r+24, which leaves the stream
                        // at r+32.
                        fs.Seek(5, SeekOrigin.Current);
                        var l = reader.ReadInt16();
                        subLine.Id = ShiftJis.GetString(reader.ReadBytes(6)).Trim();
                        fs.Seek(3, SeekOrigin.Current);
                        // An unparsable start time becomes PlayTime.Empty before being rounded
                        // with the time code, frame unit and header offset.
                        subLine.StartTime = (ToPlayTime(ShiftJis.GetString(reader.ReadBytes(8))) ?? SeldaVex.PlayTime.Empty).Round(zentalioData.TimeCode, zentalioData.FrameUnit, zentalioData.ShiftedSpan);
                        // The last subtitle added is given this record's start as its end time if
                        // its own end time is empty. This happens before the current record's end
                        // time is read, so the chain always closes the previous subtitle.
                        if (zentalioData.SubData.Count > 0)
                        {
                            var last = zentalioData.SubData.Last();
                            if (last.EndTime.IsEmpty()) last.EndTime = subLine.StartTime;
                        }
                        subLine.EndTime = (ToPlayTime(ShiftJis.GetString(reader.ReadBytes(8))) ?? SeldaVex.PlayTime.Empty).Round(zentalioData.TimeCode, zentalioData.FrameUnit, zentalioData.ShiftedSpan);
                        // l counts the bytes after its own field, so these seeks land at r + 7 + l
                        // and then skip one more byte. The next 16-bit length gives j, the end of
                        // this record's unit data measured from just after that length field.
                        fs.Seek(l - 25, SeekOrigin.Current);
                        fs.Seek(1, SeekOrigin.Current);
                        var j = fs.Position + reader.ReadInt16();
                        // These 18 bytes come before the first unit header and are skipped.
                        fs.Seek(18, SeekOrigin.Current);
                        // The leading record's units are neither parsed nor added. Only the
                        // realignment below applies to it.
                        if (i > 0)
                        {
                            var lines = new List<LineInfo>();
                            // DRCS code assignments last for one record, so the map is rebuilt for
                            // each record. privateChars stays shared, so identical glyphs across
                            // records still reuse one placeholder.
                            var privateCharMap = new Dictionary<CharSetAndCode, string>();
                            while (fs.Position < j)
                            {
                                fs.Seek(1, SeekOrigin.Current);
                                // Each unit starts with a skipped byte, a type byte and two length
                                // bytes.
                                var unitType = reader.ReadByte();
                                var parameter = reader.ReadByte();
                                var revision = reader.ReadByte();
                                // BitConverter uses machine byte order. On a little-endian machine
                                // the length is (parameter & 0x7F) * 256 + revision: parameter
                                // 0x81 and revision 0x10 give 0x01 * 256 + 16 = 272 bytes after
                                // the header.
                                var unitEnd = fs.Position + BitConverter.ToInt16(new byte[] { revision, (byte)(parameter & 127) }, 0);
                                // Type 0x20 carries text, 0x30 carries DRCS glyphs with one-byte
                                // codes, and 0x31 carries DRCS glyphs with two-byte codes. Any
                                // other unit is skipped by seeking to unitEnd. The handlers leave
                                // the stream where their reading stopped.
                                switch (unitType)
                                {
                                    case 0x20:
                                        ReadPageUnit(lines, reader, unitEnd, privateChars, privateCharMap);
                                        break;
                                    case 0x30:
                                        ReadDrcsUnit(reader, unitEnd, false, privateChars, privateCharMap);
                                        break;
                                    case 0x31:
                                        ReadDrcsUnit(reader, unitEnd, true, privateChars, privateCharMap);
                                        break;
                                    default:
                                        fs.Seek(unitEnd, SeekOrigin.Begin);
                                        break;
                                }
                            }
                            // Runs are merged and ordered per row. Body rows become Text with
                            // colour tags, and Small-size rows become Comment.
                            var sortedLines = SortLines(lines);
                            subLine.Text = BuildTaggedText(sortedLines);
                            subLine.Comment = BuildRuby(sortedLines);
                            zentalioData.SubData.Add(subLine);
                        }
                        // Realigns so the next record is read from the next block boundary.
                        fs.Seek((LogicalBlockSize - fs.Position % LogicalBlockSize) % LogicalBlockSize, SeekOrigin.Current);
                    }
                }
            }
            // Entries are ordered for the dialog by ExternalChar code or, for DRCS glyphs, by
            // placeholder code point. Placeholders start at 0xF0000, above every 16-bit code, so
            // all external characters come first in code order and DRCS glyphs follow in the order
            // they were first seen.
            if (privateChars.Count > 0)
            {
                using (var dialog = new NabPrivateConvertForm(privateChars.OrderBy(
                    pc => (pc as ExternalChar)?.Code ?? char.ConvertToUtf32(pc.TemporalReplacement, 0)).ToArray()))
                {
                    // Replacements are applied only when the dialog returns OK; otherwise the
                    // placeholders stay in Text and Comment. Each entry's placeholder is replaced
                    // in every subtitle's text and ruby comment.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (var pc in dialog.PrivateChars)
                        {
                            foreach (var subLine in zentalioData.SubData)
                            {
                                subLine.Text = subLine.Text.Replace(pc.TemporalReplacement, pc.Replacement);
                                subLine.Comment = subLine.Comment.Replace(pc.TemporalReplacement, pc.Replacement);
                            }
                        }
                    }
                }
                // Images and resource streams are released after the dialog, whatever its result.
                foreach (var pc in privateChars) pc.Dispose();
            }
            return zentalioData;
        }
        /// <summary>
        /// Parses HHMMSSFF from the first eight characters. Hours, minutes and seconds must parse
        /// as bytes, or null is returned; an unparsable frame field becomes frame 0. For example,
        /// "01023015" gives 1:02:30 frame 15, "012345  " gives 1:23:45 frame 0, and "    0000"
        /// gives null. Text shorter than eight characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static SeldaVex.PlayTime? ToPlayTime(string text)
        {
            if (!byte.TryParse(text
                .Substring(0, 2), out var hour)
                || !byte.TryParse(text.Substring(2, 2), out var minute)
                || !byte.TryParse(text.Substring(4, 2), out var second)) return null;
            if (!byte.TryParse(text.Substring(6, 2), out var frame)) frame = 0;
            return SeldaVex.PlayTime.FromHmsf(hour, minute, second, frame, SeldaVex.TimeCode.NonDropFrames29_97);
        }
        /// <summary>
        /// Reads one DRCS unit of glyph patterns and gives each glyph a code in a DRCS set. Each
        /// code and its placeholder go into privateCharMap, and new patterns are added to
        /// privateChars. The two-byte form always targets Drcs0; the one-byte form names one of
        /// Drcs1–Drcs15. An unknown size or set byte throws NotSupportedException, which ends the
        /// whole import.
        /// </summary>
        private static void ReadDrcsUnit(BinaryReader reader, long unitEnd, bool isMultiBytes, List<PrivateChar> privateChars, Dictionary<CharSetAndCode, string> privateCharMap)
        {
            var stream = reader.BaseStream;
            var fontCodeHand = reader.ReadByte();
            Size size;
            int byteCount;
            CharSet charSet;
            byte[] code;
            // This byte fixes the glyph size and the bytes per glyph, which equals width × height
            // / 8 rounded up. For example, 16 × 24 = 384 bits = 48 bytes, and 6 × 10 = 60 bits
            // rounds up to 8 bytes, whose last 4 bits Drcs.CreateImage ignores.
            switch (reader.ReadByte())
            {
                case 0x73:
                    size = new Size(16, 24);
                    byteCount = 48;
                    break;
                case 0x78:
                    size = new Size(8, 24);
                    byteCount = 24;
                    break;
                case 0x71:
                    size = new Size(8, 12);
                    byteCount = 12;
                    break;
                case 0x7A:
                    size = new Size(24, 20);
                    byteCount = 60;
                    break;
                case 0x7B:
                    size = new Size(24, 12);
                    byteCount = 36;
                    break;
                case 0x62:
                    size = new Size(12, 12);
                    byteCount = 18;
                    break;
                case 0x6B:
                    size = new Size(16, 20);
                    byteCount = 40;
                    break;
                case 0x64:
                    size = new Size(20, 20);
                    byteCount = 50;
                    break;
                case 0x7C:
                    size = new Size(6, 10);
                    byteCount = 8;
                    break;
                default:
                    throw new NotSupportedException();
            }
            // The start code follows: two bytes for Drcs0, or a set byte from 0x41 to 0x4F
            // choosing Drcs1–Drcs15, followed by one code byte.
            if (isMultiBytes)
            {
                charSet = CharSet.Drcs0;
                code = reader.ReadBytes(2);
            }
            else
            {
                switch (reader.ReadByte())
                {
                    case 0x41:
                        charSet = CharSet.Drcs1;
                        break;
                    case 0x42:
                        charSet = CharSet.Drcs2;
                        break;
                    case 0x43:
                        charSet = CharSet.Drcs3;
                        break;
                    case 0x44:
                        charSet = CharSet.Drcs4;
                        break;
                    case 0x45:
                        charSet = CharSet.Drcs5;
                        break;
                    case 0x46:
                        charSet = CharSet.Drcs6;
                        break;
                    case 0x47:
                        charSet = CharSet.Drcs7;
                        break;
                    case 0x48:
                        charSet = CharSet.Drcs8;
                        break;
                    case 0x49:
                        charSet = CharSet.Drcs9;
                        break;
                    case 0x4A:
                        charSet = CharSet.Drcs10;
                        break;
                    case 0x4B:
                        charSet = CharSet.Drcs11;
                        break;
                    case 0x4C:
                        charSet = CharSet.Drcs12;
                        break;
                    case 0x4D:
                        charSet = CharSet.Drcs13;
                        break;
                    case 0x4E:
                        charSet = CharSet.Drcs14;
                        break;
                    case 0x4F:
                        charSet = CharSet.Drcs15;
                        break;
                    default:
                        throw new NotSupportedException();
                }
                code = reader.ReadBytes(1);
            }
            // Each pass reads one glyph of byteCount bytes. The glyphs up to unitEnd get
            // consecutive codes counting from the start code.
            while (stream.Position < unitEnd)
            {
                var patternDataBytes = reader.ReadBytes(byteCount);
                // A new pattern's placeholder is U+F0000 plus the number of private characters so
                // far. If an identical pattern of the same size and bytes was stored earlier, in
                // any record, that placeholder is reused and the new object is not added.
                var temporalReplacement = char.ConvertFromUtf32(FirstCodePointOfPrivateUsePlane + privateChars.Count);
                var drcs = new Drcs(size, patternDataBytes, temporalReplacement);
                if (privateChars.OfType<Drcs>().FirstOrDefault(pc => pc.Equals(drcs)) is PrivateChar existed)
                {
                    temporalReplacement = existed.TemporalReplacement;
                }
                else
                {
                    privateChars.Add(drcs);
                }
                // Only the first glyph given a code within a record is mapped. A later definition
                // of the same set and code in that record keeps the earlier placeholder.
                var key = new CharSetAndCode(charSet, code);
                if (!privateCharMap.ContainsKey(key))
                {
                    privateCharMap.Add(key, temporalReplacement);
                }
                // Two-byte codes step the second byte through 0x21–0x7E and then carry into the
                // first byte: 0x41 0x7E is followed by 0x42 0x21. One-byte codes simply increase.
                if (isMultiBytes)
                {
                    if (code[1] < 126)
                    {
                        code[1]++;
                    }
                    else
                    {
                        code[1] = 0x21;
                        code[0]++;
                    }
                }
                else
                {
                    code[0]++;
                }
            }
        }
        /// <summary>
        /// Interprets one text unit, from the current position up to unitEnd, and appends the runs
        /// it produces to lines. Printable bytes below 0x80 use the slot chosen by gl, or by a
        /// pending single shift in gIndex; bytes from 0xA1 up use the slot chosen by gr. Characters
        /// collect in chars from position, with a running width. Any cursor move, wrap, or change
        /// into or out of Small ends the run through AppendLine.
        /// </summary>
        private static void ReadPageUnit(List<LineInfo> lines, BinaryReader reader, long unitEnd, List<PrivateChar> privateChars, Dictionary<CharSetAndCode, string> privateCharMap)
        {
            var stream = reader.BaseStream;
            // The initial slots G0–G3 and the invocations gl = G0 and gr = G2. Esc edits these
            // entries in place, and ReadMacro may replace the whole array. Every unit starts from
            // these defaults, together with the default position, size, colour and area format.
            var gSets = new[] { CharSet.Kanji, CharSet.Latin, CharSet.Hiragana, CharSet.Macro };
            var gl = 0;
            var gr = 2;
            int? gIndex = null;
            var position = Point.Empty;
            var width = 0;
            var chars = new List<CharInfo>();
            var areaFormat = AreaFormat.NormalDensityHorizontal;
            var size = CharSize.Normal;
            var color = Color.White;
            var repeat = 1;
            while (stream.Position < unitEnd)
            {
                var b = reader.ReadByte();
                switch (b)
                {
                    // Controls 8, 9, 10 and 11 step one cell left, right, down and up from the end
                    // of the current run. Control 13 returns to column 0 on the next row. Each of
                    // them closes the run, so every LineInfo keeps a single origin.
                    case 8:
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width - size.Width(areaFormat), position.Y));
                        break;
                    case 9:
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width + size.Width(areaFormat), position.Y));
                        break;
                    case 10:
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y + size.Height(areaFormat)));
                        break;
                    case 11:
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y - size.Height(areaFormat)));
                        break;
                    case 13:
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(0, position.Y + size.Height(areaFormat)));
                        break;
                    // Moves right by the cell count in the low six bits of the next byte; for
                    // example, 0x43 moves three cells.
                    case 22:
                        var count = reader.ReadByte() % 64;
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width + size.Width(areaFormat) * count, position.Y));
                        break;
                    // Reads a row byte and then a column byte, each as its low six bits times the
                    // cell size. With Normal size in the normal horizontal format, 0x42 0x45 gives
                    // row 2 and column 5, so Y = 2 × 24 = 48 and X = 5 × 16 = 80.
                    case 28:
                        var j = (reader.ReadByte() % 64) * size.Height(areaFormat);
                        var k = (reader.ReadByte() % 64) * size.Width(areaFormat);
                        AppendLine(lines, ref chars, ref position, ref width, size, new Point(k, j));
                        break;
                    // Controls 14 and 15 choose G1 or G0 for bytes below 0x80. Controls 25 and 29
                    // set a single shift to G2 or G3, which lasts for the next byte only.
                    case 15:
                        gl = 0;
                        break;
                    case 14:
                        gl = 1;
                        break;
                    case 25:
                        gIndex = 2;
                        break;
                    case 29:
                        gIndex = 3;
                        break;
                    // Escape sequences are parsed by Esc, which edits gSets in place and may
                    // change gl or gr.
                    case 27:
                        Esc(reader, gSets, ref gl, ref gr);
                        break;
                    case 0x80:
                        color = Color.Black;
                        break;
                    case 0x81:
                        color = Color.Red;
                        break;
                    case 0x82:
                        color = Color.Lime;
                        break;
                    case 0x83:
                        color = Color.Yellow;
                        break;
                    case 0x84:
                        color = Color.Blue;
                        break;
                    case 0x85:
                        color = Color.Magenta;
                        break;
                    case 0x86:
                        color = Color.Cyan;
                        break;
                    case 0x87:
                        color = Color.White;
                        break;
                    // Reads a second byte: 0x48–0x4F pick further colours, with 0x48 fully
                    // transparent black. 0x20 consumes one more byte and keeps the colour, and any
                    // other byte is ignored.
                    case 0x90:
                        switch (reader.ReadByte())
                        {
                            case 0x48:
                                color = Color.FromArgb(0, Color.Black);
                                break;
                            case 0x49:
                                color = Color.Maroon;
                                break;
                            case 0x4A:
                                color = Color.Green;
                                break;
                            case 0x4B:
                                color = Color.Olive;
                                break;
                            case 0x4C:
                                color = Color.Navy;
                                break;
                            case 0x4D:
                                color = Color.Purple;
                                break;
                            case 0x4E:
                                color = Color.Teal;
                                break;
                            case 0x4F:
                                color = Color.Gray;
                                break;
                            case 0x20:
                                reader.ReadByte();
                                break;
                        }
                        break;
                    // Small text is treated as ruby. Entering Small closes the current run first,
                    // and the 0x89, 0x8A and 0x8B cases close it when leaving Small, so ruby and
                    // body characters never share a run. AppendLine is called before size changes
                    // because the closed run's IsRuby flag comes from the size passed in.
                    case 0x88:
                        if (size != CharSize.Small) AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y));
                        size = CharSize.Small;
                        break;
                    case 0x89:
                        if (size == CharSize.Small) AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y));
                        size = CharSize.Midium;
                        break;
                    case 0x8A:
                        if (size == CharSize.Small) AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y));
                        size = CharSize.Normal;
                        break;
                    case 0x8B:
                        if (size == CharSize.Small) AppendLine(lines, ref chars, ref position, ref width, size, new Point(position.X + width, position.Y));
                        // An unrecognised size byte leaves the size as it was.
                        switch (reader.ReadByte())
                        {
                            case 0x60:
                                size = CharSize.SuperSmall;
                                break;
                            case 0x41:
                                size = CharSize.DoubleHeight;
                                break;
                            case 0x44:
                                size = CharSize.DoubleWidth;
                                break;
                            case 0x45:
                                size = CharSize.Double;
                                break;
                            case 0x6B:
                                size = CharSize.Special1;
                                break;
                            case 0x64:
                                size = CharSize.Special2;
                                break;
                        }
                        break;
                    // Sets how many times the next printable character is output, using the low
                    // six bits; 0 means repeat to the right edge of the area. The count returns to
                    // 1 after that character.
                    case 0x98:
                        repeat = reader.ReadByte() & 63;
                        break;
                    // Skips everything up to and including the next 0x8D byte. The scan does not
                    // stop at unitEnd.
                    case 0x8C:
                        while (reader.ReadByte() != 0x8D) ;
                        break;
                    // After 0x95 0x40 or 0x95 0x41, bytes are skipped until a 0x95 byte is
                    // immediately followed by 0x4F. Any other 0x95 form consumes only its second
                    // byte.
                    case 0x95:
                        var b2 = reader.ReadByte();
                        if (b2 == 0x40 || b2 == 0x41)
                        {
                            while (reader.ReadByte() != 0x95 || reader.ReadByte() != 0x4F) ;
                        }
                        break;
                    // Each of these controls carries one parameter byte, which is skipped.
                    case 0x91:
                    case 0x93:
                    case 0x94:
                    case 0x97:
                        reader.ReadByte();
                        break;
                    // Consumes one parameter byte, or two when the first is 0x20.
                    case 0x92:
                        if (reader.ReadByte() == 0x20)
                            reader.ReadByte();
                        break;
                    case 0x9D:
                        reader.ReadBytes(2);
                        break;
                    // Consumes three bytes. Only the form x 0x20 0x53 has an effect: x from 0x30
                    // to 0x34 chooses the area format that Width, Height and AreaSize then use.
                    case 0x9B:
                        var b3 = reader.ReadBytes(3);
                        if (b3[1] == 0x20 && b3[2] == 0x53)
                        {
                            switch (b3[0])
                            {
                                case 0x30:
                                    areaFormat = AreaFormat.NormalDensityHorizontal;
                                    break;
                                case 0x31:
                                    areaFormat = AreaFormat.NormalDensityVertical;
                                    break;
                                case 0x32:
                                    areaFormat = AreaFormat.HighDensityHorizontal;
                                    break;
                                case 0x33:
                                    areaFormat = AreaFormat.HighDensityVertical;
                                    break;
                                case 0x34:
                                    areaFormat = AreaFormat.WesternHorizontal;
                                    break;
                            }
                        }
                        break;
                    default:
                        // Bytes below 0x20, bytes from 0x80 to 0xA0, and 0xFF are not characters;
                        // control codes without a case above land here and are dropped. Because &&
                        // binds tighter than ||, the middle test covers exactly 0x80–0xA0.
                        if (b < 0x20 || b > 0x7F && b < 0xA1 || b > 0xFE) break;
                        // Right-half bytes (0xA1–0xFE) use the set in slot gr. Other bytes use the
                        // single-shifted slot if one is pending, else slot gl. With the initial
                        // slots, 0x41 is read in Kanji and 0xC1 in Hiragana.
                        var charSet = gSets[b >= 0x80 ? gr : gIndex ?? gl];
                        string str = null;
                        switch (b)
                        {
                            // 0x20 always becomes an ideographic space and 0x7F becomes
                            // DefaultReplacement, whatever set is active, and neither reads a
                            // second byte.
                            case 32:
                                str = "　";
                                break;
                            case 0x7F:
                                str = DefaultReplacement;
                                break;
                            default:
                                // Codes are passed without their high bit, so both halves share
                                // one table; a two-byte set reads its second byte here. For
                                // example, 0xB0 0xA2 with Kanji in gr becomes 0x30 0x22.
                                str = ConvertToString(charSet.IsMultiBytes() ? new[] { (byte)(b % 128), (byte)(reader.ReadByte() % 128) } : new[] { (byte)(b % 128) }, charSet, privateChars, privateCharMap);
                                break;
                        }
                        // Midium-size characters are switched to a halfwidth form where FullToHalf
                        // has one.
                        if (size == CharSize.Midium)
                            str = FullToHalf(str);
                        var maxWidth = areaFormat.AreaSize().Width;
                        // A repeat of 0 fills the rest of the row. With maxWidth 248, the run at X
                        // 0 already 64 wide, and a 16-unit cell, (248 - 0 - 64) / 16 = 11 copies
                        // are written; the cursor then moves to the start of the next row.
                        var loop = repeat == 0
                            ? (maxWidth - position.X - width) / size.Width(areaFormat)
                            : repeat;
                        for (var i = 0; i < loop; i++)
                        {
                            // A Macro-set code resets the slot presets through ReadMacro instead
                            // of producing text, and repeating it has the same effect each time.
                            // gSets is passed by reference because ReadMacro replaces the array.
                            if (charSet == CharSet.Macro)
                            {
                                ReadMacro(b, ref gSets, ref gl, ref gr);
                            }
                            else
                            {
                                // Sets for which IsNoSpacing is true output nothing and do not
                                // advance the cursor.
                                if (charSet.IsNoSpacing()) continue;
                                var x = position.X + width;
                                // When the next cell would cross the right edge, the run ends and
                                // a new one starts below. With maxWidth 248 and a 16 × 24 cell, a
                                // cell at x 240 would end at 256, so the next run starts at (0, Y
                                // + 24). At x 260, reached by a cursor jump, it starts at (260 %
                                // 248, Y + 24 × 1) = (12, Y + 24).
                                if (x + size.Width(areaFormat) > maxWidth)
                                    AppendLine(lines, ref chars, ref position, ref width, size, x <= maxWidth ? new Point(0, position.Y + size.Height(areaFormat)) : new Point(x % maxWidth, position.Y + size.Height(areaFormat) * (x / maxWidth)));
                                chars.Add(new CharInfo(str, color));
                                width += size.Width(areaFormat);
                            }
                        }
                        // After a fill to the edge, the run is closed and the cursor goes to
                        // column 0 on the next row.
                        if (repeat == 0)
                            AppendLine(lines, ref chars, ref position, ref width, size, new Point(0, position.Y + size.Height(areaFormat)));
                        repeat = 1;
                        break;
                }
                // A single shift lasts for exactly one byte of the main loop: any byte other than
                // 25 or 29, printable or control, clears it. A two-byte character reads its second
                // byte within the same pass, so the shift covers the whole character.
                if (gIndex.HasValue && b != 25 && b != 29) gIndex = null;
            }
            // Flushes the last run, flagged as ruby if the unit ends at Small size.
            if (chars.Count > 0)
                lines.Add(new LineInfo(position, width, chars, size == CharSize.Small));
        }
        /// <summary>
        /// Closes the current run and moves the cursor to newPosition with zero width. A run is
        /// stored only if it has characters, so a cursor move with nothing pending only relocates.
        /// The list is handed to the new LineInfo and replaced by a fresh one, which is why chars
        /// is passed by reference. IsRuby comes from the size argument, so callers pass the size
        /// that applied to the finished run.
        /// </summary>
        private static void AppendLine(List<LineInfo> lines, ref List<CharInfo> chars, ref Point position, ref int width, CharSize size, Point newPosition)
        {
            if (chars.Count > 0)
            {
                lines.Add(new LineInfo(position, width, chars, size == CharSize.Small));
                chars = new List<CharInfo>();
            }
            position = newPosition;
            width = 0;
        }
        /// <summary>
        /// Cell advance in area units for a size under a format; the default label sends any
        /// unlisted format to the normal horizontal table. Normal is 16 wide in the normal
        /// horizontal format and 8 in the high-density one. Midium and Small take half the normal
        /// width, and DoubleWidth and Double take twice. In the vertical formats, DoubleHeight
        /// rather than DoubleWidth doubles this value, and Height does the reverse.
        /// </summary>
        private static int Width(this CharSize size, AreaFormat areaFormat)
        {
            switch (areaFormat)
            {
                case AreaFormat.NormalDensityHorizontal:
                default:
                    switch (size)
                    {
                        case CharSize.Midium:
                        case CharSize.Small: return 8;
                        case CharSize.Double:
                        case CharSize.DoubleWidth: return 32;
                        case CharSize.Special2: return 20;
                        case CharSize.SuperSmall: return 4;
                        default: return 16;
                    }
                case AreaFormat.HighDensityHorizontal:
                    switch (size)
                    {
                        case CharSize.Midium:
                        case CharSize.Small: return 4;
                        case CharSize.Double:
                        case CharSize.DoubleWidth: return 16;
                        case CharSize.Special2: return 10;
                        case CharSize.SuperSmall: return 2;
                        default: return 8;
                    }
                case AreaFormat.NormalDensityVertical:
                    switch (size)
                    {
                        case CharSize.Midium:
                        case CharSize.Small: return 12;
                        case CharSize.Double:
                        case CharSize.DoubleHeight: return 40;
                        case CharSize.SuperSmall: return 4;
                        default: return 20;
                    }
                case AreaFormat.HighDensityVertical:
                    switch (size)
                    {
                        case CharSize.Midium:
                        case CharSize.Small: return 6;
                        case CharSize.Double:
                        case CharSize.DoubleHeight: return 20;
                        case CharSize.SuperSmall: return 2;
                        default: return 10;
                    }
                case AreaFormat.WesternHorizontal:
                    switch (size)
                    {
                        case CharSize.Double:
                        case CharSize.DoubleWidth: return 12;
                        default: return 6;
                    }
            }
        }
        /// <summary>
        /// Row height in area units, used for line feeds, absolute positioning and wrapping. Midium
        /// has no entry and takes the default, so in the normal horizontal format it is 8 wide but
        /// a full 24 high, while Small is 8 by 12.
        /// </summary>
        private static int Height(this CharSize size, AreaFormat areaFormat)
        {
            switch (areaFormat)
            {
                case AreaFormat.NormalDensityHorizontal:
                default:
                    switch (size)
                    {
                        case CharSize.Small: return 12;
                        case CharSize.Double:
                        case CharSize.DoubleHeight: return 48;
                        case CharSize.Special1:
                        case CharSize.Special2: return 20;
                        case CharSize.SuperSmall: return 4;
                        default: return 24;
                    }
                case AreaFormat.HighDensityHorizontal:
                    switch (size)
                    {
                        case CharSize.Small: return 6;
                        case CharSize.Double:
                        case CharSize.DoubleHeight: return 24;
                        case CharSize.Special1:
                        case CharSize.Special2: return 10;
                        case CharSize.SuperSmall: return 2;
                        default: return 12;
                    }
                case AreaFormat.NormalDensityVertical:
                    switch (size)
                    {
                        case CharSize.Small: return 12;
                        case CharSize.Double:
                        case CharSize.DoubleWidth: return 48;
                        case CharSize.Special1: return 16;
                        case CharSize.Special2: return 20;
                        case CharSize.SuperSmall: return 4;
                        default: return 24;
                    }
                case AreaFormat.HighDensityVertical:
                    switch (size)
                    {
                        case CharSize.Small: return 6;
                        case CharSize.Double:
                        case CharSize.DoubleWidth: return 24;
                        case CharSize.Special1: return 8;
                        case CharSize.Special2: return 10;
                        case CharSize.SuperSmall: return 2;
                        default: return 12;
                    }
                case AreaFormat.WesternHorizontal:
                    switch (size)
                    {
                        case CharSize.Double:
                        case CharSize.DoubleHeight: return 20;
                        default: return 10;
                    }
            }
        }
        /// <summary>
        /// Size of the display area for each format. ReadPageUnit uses its Width as the right edge
        /// for repeat fills and wrapping.
        /// </summary>
        private static Size AreaSize(this AreaFormat areaFormat)
        {
            switch (areaFormat)
            {
                case AreaFormat.NormalDensityHorizontal:
                case AreaFormat.HighDensityHorizontal:
                default:
                    return new Size(248, 192);
                case AreaFormat.NormalDensityVertical:
                case AreaFormat.HighDensityVertical:
                    return new Size(192, 240);
                case AreaFormat.WesternHorizontal:
                    return new Size(240, 190);
            }
        }
        /// <summary>
        /// Consumes the bytes of an escape sequence and updates the G slots, gl or gr in place.
        /// Intermediate bytes set flags: 0x24 (only as the first byte) marks a two-byte set, 0x28
        /// to 0x2B pick slots G0 to G3, and 0x20 after a slot marks a DRCS set. The first other
        /// byte ends the sequence. A recognised final byte designates its set only when the set's
        /// byte width and DRCS kind match the flags; an unrecognised byte is consumed and ignored.
        /// </summary>
        private static void Esc(BinaryReader reader, CharSet[] gSets, ref int gl, ref int gr)
        {
            int? gIndex = null;
            var isMultiBytes = false;
            var isDrcs = false;
            // True once any intermediate byte has been read. Locking shifts are accepted only when
            // nothing came before them.
            bool isReadAny() => gIndex.HasValue || isMultiBytes || isDrcs;
            bool checkCharSet(CharSet charSet) => charSet.IsMultiBytes() == isMultiBytes && charSet.IsDrcs() == isDrcs;
            while (true)
            {
                switch (reader.ReadByte())
                {
                    // For example, 27 0x29 0x30 puts Hiragana into G1, and 27 0x29 0x20 0x41 puts
                    // Drcs1 into G1. 27 0x29 0x41 changes nothing, because Drcs1 needs the DRCS
                    // flag.
                    case 0x30: if (gIndex.HasValue && checkCharSet(CharSet.Hiragana)) gSets[gIndex.Value] = CharSet.Hiragana; break;
                    case 0x31: if (gIndex.HasValue && checkCharSet(CharSet.Katakana)) gSets[gIndex.Value] = CharSet.Katakana; break;
                    case 0x32: if (gIndex.HasValue && checkCharSet(CharSet.MosaicA)) gSets[gIndex.Value] = CharSet.MosaicA; break;
                    case 0x33: if (gIndex.HasValue && checkCharSet(CharSet.MosaicB)) gSets[gIndex.Value] = CharSet.MosaicB; break;
                    case 0x34: if (gIndex.HasValue && checkCharSet(CharSet.MosaicC)) gSets[gIndex.Value] = CharSet.MosaicC; break;
                    case 0x35: if (gIndex.HasValue && checkCharSet(CharSet.MosaicD)) gSets[gIndex.Value] = CharSet.MosaicD; break;
                    case 0x40: if (gIndex.HasValue && checkCharSet(CharSet.Drcs0)) gSets[gIndex.Value] = CharSet.Drcs0; break;
                    case 0x41: if (gIndex.HasValue && checkCharSet(CharSet.Drcs1)) gSets[gIndex.Value] = CharSet.Drcs1; break;
                    // 0x42 is shared between two sets. With only the two-byte flag set, Kanji
                    // matches, and a missing slot byte defaults to G0: 27 0x24 0x42 sets G0, and
                    // 27 0x24 0x29 0x42 sets G1. With the DRCS flag and no two-byte flag, Drcs2 is
                    // chosen instead.
                    case 0x42:
                        if (checkCharSet(CharSet.Kanji)) gSets[gIndex.GetValueOrDefault()] = CharSet.Kanji;
                        else if (gIndex.HasValue && checkCharSet(CharSet.Drcs2)) gSets[gIndex.Value] = CharSet.Drcs2; break;
                    case 0x43: if (gIndex.HasValue && checkCharSet(CharSet.Drcs3)) gSets[gIndex.Value] = CharSet.Drcs3; break;
                    case 0x44: if (gIndex.HasValue && checkCharSet(CharSet.Drcs4)) gSets[gIndex.Value] = CharSet.Drcs4; break;
                    case 0x45: if (gIndex.HasValue && checkCharSet(CharSet.Drcs5)) gSets[gIndex.Value] = CharSet.Drcs5; break;
                    case 0x46: if (gIndex.HasValue && checkCharSet(CharSet.Drcs6)) gSets[gIndex.Value] = CharSet.Drcs6; break;
                    case 0x47: if (gIndex.HasValue && checkCharSet(CharSet.Drcs7)) gSets[gIndex.Value] = CharSet.Drcs7; break;
                    case 0x48: if (gIndex.HasValue && checkCharSet(CharSet.Drcs8)) gSets[gIndex.Value] = CharSet.Drcs8; break;
                    case 0x49: if (gIndex.HasValue && checkCharSet(CharSet.Drcs9)) gSets[gIndex.Value] = CharSet.Drcs9; break;
                    // 0x4A designates Latin with no flags, as in 27 0x28 0x4A for G0, or Drcs10
                    // when the DRCS flag is set.
                    case 0x4A:
                        if (gIndex.HasValue)
                        {
                            if (checkCharSet(CharSet.Latin)) gSets[gIndex.Value] = CharSet.Latin;
                            else if (checkCharSet(CharSet.Drcs10)) gSets[gIndex.Value] = CharSet.Drcs10;
                        }
                        break;
                    case 0x4B: if (gIndex.HasValue && checkCharSet(CharSet.Drcs11)) gSets[gIndex.Value] = CharSet.Drcs11; break;
                    case 0x4C: if (gIndex.HasValue && checkCharSet(CharSet.Drcs12)) gSets[gIndex.Value] = CharSet.Drcs12; break;
                    case 0x4D: if (gIndex.HasValue && checkCharSet(CharSet.Drcs13)) gSets[gIndex.Value] = CharSet.Drcs13; break;
                    case 0x4E: if (gIndex.HasValue && checkCharSet(CharSet.Drcs14)) gSets[gIndex.Value] = CharSet.Drcs14; break;
                    case 0x4F: if (gIndex.HasValue && checkCharSet(CharSet.Drcs15)) gSets[gIndex.Value] = CharSet.Drcs15; break;
                    // Macro counts as DRCS under IsDrcs and is single-byte, so it is designated
                    // only by a slot byte followed by 0x20, as in 27 0x2B 0x20 0x70 for G3.
                    case 0x70: if (gIndex.HasValue && checkCharSet(CharSet.Macro)) gSets[gIndex.Value] = CharSet.Macro; break;
                    // Locking shifts act only directly after the 27: 27 0x6E makes G2 the left
                    // set, and 27 0x7C makes G3 the right set.
                    case 0x6E: if (!isReadAny()) gl = 2; break;
                    case 0x6F: if (!isReadAny()) gl = 3; break;
                    case 0x7E: if (!isReadAny()) gr = 1; break;
                    case 0x7D: if (!isReadAny()) gr = 2; break;
                    case 0x7C: if (!isReadAny()) gr = 3; break;
                    // A repeated 0x24, or a 0x24 after any slot or DRCS byte, ends the sequence
                    // with nothing designated. The continue statements keep reading, and every
                    // designating or shifting case reaches the return below, so one sequence makes
                    // at most one change.
                    case 0x24: if (isReadAny()) return; isMultiBytes = true; continue;
                    case 0x28: if (gIndex.HasValue || isDrcs) return; gIndex = 0; continue;
                    case 0x29: if (gIndex.HasValue || isDrcs) return; gIndex = 1; continue;
                    case 0x2A: if (gIndex.HasValue || isDrcs) return; gIndex = 2; continue;
                    case 0x2B: if (gIndex.HasValue || isDrcs) return; gIndex = 3; continue;
                    // 0x20 is accepted only after a slot byte, and only once.
                    case 0x20: if (!gIndex.HasValue || isDrcs) return; isDrcs = true; continue;
                    default: return;
                }
                return;
            }
        }
        /// <summary>
        /// Handles a Macro-set code. For b % 128 from 0x60 to 0x6F it replaces all four slots with
        /// the preset named in the case comment and resets gl to G0 and gr to G2. Other codes
        /// return at once and leave the slots and invocations alone. A fresh array is built each
        /// time, so designations made by Esc into the previous array are dropped.
        /// </summary>
        private static void ReadMacro(byte b, ref CharSet[] gSets, ref int gl, ref int gr)
        {
            switch (b % 128)
            {
                default:
                    return;
                case 0x60: // Kanji Latin Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Latin, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x61: // Kanji Katakana Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Katakana, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x62: // Kanji DRCS-1 Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Drcs1, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x63: // Mosaic-A Mosaic-C Mosaic-D Macro
                    gSets = new[] { CharSet.MosaicA, CharSet.MosaicC, CharSet.MosaicD, CharSet.Macro };
                    break;
                case 0x64: // Mosaic-A Mosaic-B Mosaic-D Macro
                    gSets = new[] { CharSet.MosaicA, CharSet.MosaicB, CharSet.MosaicD, CharSet.Macro };
                    break;
                case 0x65: // Mosaic-A DRCS-1 Mosaic-D Macro
                    gSets = new[] { CharSet.MosaicA, CharSet.Drcs1, CharSet.MosaicD, CharSet.Macro };
                    break;
                case 0x66: // DRCS-1 DRCS-2 DRCS-3 Macro
                    gSets = new[] { CharSet.Drcs1, CharSet.Drcs2, CharSet.Drcs3, CharSet.Macro };
                    break;
                case 0x67: // DRCS-4 DRCS-5 DRCS-6 Macro
                    gSets = new[] { CharSet.Drcs4, CharSet.Drcs5, CharSet.Drcs6, CharSet.Macro };
                    break;
                case 0x68: // DRCS-7 DRCS-8 DRCS-9 Macro
                    gSets = new[] { CharSet.Drcs7, CharSet.Drcs8, CharSet.Drcs9, CharSet.Macro };
                    break;
                case 0x69: // DRCS-10 DRCS-11 DRCS-12 Macro
                    gSets = new[] { CharSet.Drcs10, CharSet.Drcs11, CharSet.Drcs12, CharSet.Macro };
                    break;
                case 0x6A: // DRCS-13 DRCS-14 DRCS-15 Macro
                    gSets = new[] { CharSet.Drcs13, CharSet.Drcs14, CharSet.Drcs15, CharSet.Macro };
                    break;
                case 0x6B: // Kanji DRCS-2 Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Drcs2, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x6C: // Kanji DRCS-3 Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Drcs3, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x6D: // Kanji DRCS-4 Hiragana Macro
                    gSets = new[] { CharSet.Kanji, CharSet.Drcs4, CharSet.Hiragana, CharSet.Macro };
                    break;
                case 0x6E: // Katakana Hiragana Latin Macro
                    gSets = new[] { CharSet.Katakana, CharSet.Hiragana, CharSet.Latin, CharSet.Macro };
                    break;
                case 0x6F: // Latin MosaicA DRCS-1 Macro
                    gSets = new[] { CharSet.Latin, CharSet.MosaicA, CharSet.Drcs1, CharSet.Macro };
                    break;
            }
            gl = 0;
            gr = 2;
        }
        /// <summary>
        /// IsMultiBytes decides whether ReadPageUnit reads a second byte and, together with IsDrcs,
        /// which sets a given escape may designate. IsDrcs depends on enum order: everything after
        /// MosaicD, including Macro, counts as DRCS. Sets for which IsNoSpacing is true produce no
        /// output in ReadPageUnit.
        /// </summary>
        private static bool IsMultiBytes(this CharSet charSet) => charSet == CharSet.Kanji || charSet == CharSet.Drcs0;
        private static bool IsDrcs(this CharSet charSet) => charSet > CharSet.MosaicD;
        private static bool IsNoSpacing(this CharSet charSet) => charSet == CharSet.MosaicC || charSet == CharSet.MosaicD || charSet == CharSet.Macro;
        #endregion
        #region Post Processers
        /// <summary>
        /// Merges runs that share a row into one run per row and orders the rows top to bottom,
        /// grouping on (IsRuby, Y) so text and ruby stay apart. A merged run starts at its leftmost
        /// run's position. The result is a lazy query, so BuildTaggedText and BuildRuby each redo
        /// the grouping when they enumerate it.
        /// </summary>
        private static IEnumerable<LineInfo> SortLines(IEnumerable<LineInfo> lines)
        {
            return lines.GroupBy(line => new { line.IsRuby, line.Position.Y }).OrderBy(group => group.Key.Y)
                .Select(group =>
                {
                    var orderedLines = group.OrderBy(line => line.Position.X);
                    var chars = new List<CharInfo>();
                    var position = orderedLines.First().Position;
                    var width = 0;
                    foreach (var line in orderedLines)
                    {
                        // Each gap between consecutive runs becomes filler characters, one per 8
                        // units: the Small width in the normal horizontal format, used whatever
                        // format the runs came from. A run at X 0 of width 32 followed by one at X
                        // 64 gives (64 - 32) / 8 = 4 fillers. Touching or overlapping runs give
                        // zero or a negative count and no fillers. The first run never needs
                        // filler, so chars.Last() always has an element when called.
                        for (var i = (line.Position.X - (position.X + width)) / CharSize.Small.Width(AreaFormat.NormalDensityHorizontal); i > 0; i--)
                        {
                            // Fillers take the preceding character's colour so BuildTaggedText
                            // writes no colour tag for them. Ruby rows get an ideographic space
                            // and text rows an ASCII space.
                            chars.Add(new CharInfo(group.Key.IsRuby ? "　" : " ", chars.Last().Color));
                            width += CharSize.Small.Width(AreaFormat.NormalDensityHorizontal);
                        }
                        chars.AddRange(line.Chars);
                        width += line.Width;
                    }
                    return new LineInfo(position, width, chars, group.Key.IsRuby);
                });
        }
        /// <summary>
        /// Joins the text rows with the \N separator and writes a {\c0xAARRGGBB} tag whenever a
        /// character's colour differs from the last one written, starting from white and carrying
        /// across rows. For example, white "A" then red "B" gives A{\c0xFFFF0000}B, and the
        /// transparent colour from the 0x90 0x48 control gives {\c0x00000000}.
        /// </summary>
        private static string BuildTaggedText(IEnumerable<LineInfo> lines)
        {
            var text = new StringBuilder();
            var color = Color.White;
            var begin = true;
            foreach (var line in lines.Where(l => !l.IsRuby))
            {
                if (begin) begin = false;
                else text.Append(@"\N");
                foreach (var c in line.Chars)
                {
                    if (c.Color != color)
                    {
                        color = c.Color;
                        text.Append(@"{\c0x" + color.ToArgb().ToString("X8") + "}");
                    }
                    text.Append(c.Char);
                }
            }
            return text.ToString();
        }
        /// <summary>
        /// Joins the ruby rows with \N in row order. Colour is not recorded here.
        /// </summary>
        private static string BuildRuby(IEnumerable<LineInfo> lines)
        {
            var text = new StringBuilder();
            var begin = true;
            foreach (var line in lines.Where(l => l.IsRuby))
            {
                if (begin) begin = false;
                else text.Append(@"\N");
                foreach (var c in line.Chars)
                {
                    text.Append(c.Char);
                }
            }
            return text.ToString();
        }
        #endregion
        #region Convert
        /// <summary>
        /// Maps one character code, already without its high bits, from the given set to a string.
        /// Standard two-byte codes and kana are decoded through the Jis encoding by prefixing the
        /// escape for its two-byte set. Codes in the external rows become placeholders, and DRCS
        /// codes are looked up in the record's map. Anything unmatched yields DefaultReplacement.
        /// </summary>
        private static string ConvertToString(byte[] code, CharSet charSet, List<PrivateChar> privateChars, Dictionary<CharSetAndCode, string> privateCharMap)
        {
            switch (charSet)
            {
                case CharSet.Kanji:
                    // Both bytes must lie in 0x21–0x7E; otherwise control drops to the end and
                    // DefaultReplacement is returned.
                    if (code.Length >= 2 && code[0] >= 0x21 && code[0] <= 0x7E && code[1] >= 0x21 && code[1] <= 0x7E)
                    {
                        if ((code[0] == 0x21) // Special Symbol
                            || (code[0] == 0x22
                            && (code[1] <= 0x2E
                            || (code[1] >= 0x3A && code[1] <= 0x41)
                            || (code[1] >= 0x4A && code[1] <= 0x50)
                            || (code[1] >= 0x5C && code[1] <= 0x6A)
                            || (code[1] >= 0x72 && code[1] <= 0x79)
                            || code[1] == 0x7E))
                            || (code[0] == 0x23
                            && ((code[1] >= 0x30 && code[1] <= 0x39)
                            || (code[1] >= 0x41 && code[1] <= 0x5A)
                            || (code[1] >= 0x61 && code[1] <= 0x7A))) // Numeral
                            || (code[0] == 0x24
                            && (code[1] <= 0x73)) // Hiragana
                            || (code[0] == 0x25
                            && (code[1] <= 0x76)) // Katakana
                            || (code[0] == 0x26
                            && (code[1] <= 0x38
                            || (code[1] >= 0x41 && code[1] <= 0x58))) // Greek and Russian
                            || (code[0] == 0x27
                            && (code[1] <= 0x41
                            || (code[1] >= 0x51 && code[1] <= 0x71))) //Line
                            || (code[0] == 0x28
                            && (code[1] <= 0x40)) // Radical
                            || (code[0] >= 0x30 && code[0] <= 0x4E)
                            || (code[0] == 0x4F
                            && (code[1] <= 0x53)) // 第1水準漢字
                            || (code[0] >= 0x48 && code[0] <= 0x73)
                            || (code[0] == 0x74
                            && code[1] <= 0x26)) // 第2水準漢字
                        {
                            // The escape 0x1B 0x24 0x42 switches the ISO-2022-JP decoder to its
                            // two-byte set before the code itself.
                            return Jis.GetString(new byte[] { 0x1B, 0x24, 0x42, code[0], code[1] });
                        }
                        else if ((code[0] == 0x7C
                            && (code[1] <= 0x2C
                            || (code[1] >= 0x30 && code[1] <= 0x39)
                            || (code[1] >= 0x40 && code[1] <= 0x49)
                            || (code[1] >= 0x50 && code[1] <= 0x56))) // ku-jis not supporting kanji
                            || (code[0] == 0x7D
                            && (code[1] <= 0x28
                            || (code[1] >= 0x2d && code[1] <= 0x46)
                            || (code[1] >= 0x50 && code[1] <= 0x55)
                            || (code[1] >= 0x60 && code[1] <= 0x6F)
                            || (code[1] >= 0x78 && code[1] <= 0x7B)))
                            || (code[0] == 0x7E
                            && (code[1] <= 0x2C
                            || (code[1] >= 0x31 && code[1] <= 0x3C)
                            || (code[1] >= 0x41 && code[1] <= 0x5A)
                            || (code[1] >= 0x61 && code[1] <= 0x6C)
                            || (code[1] >= 0x71 && code[1] <= 0x7C))))
                        {
                            // The placeholder is computed before anything is added, so it is new.
                            // When an ExternalChar with the same code already exists, its
                            // placeholder is reused and the new object is dropped. The codes that
                            // reach here are exactly those listed in ToDefaultReplacement, so the
                            // constructor's lookup does not throw.
                            var temporalReplacement = char.ConvertFromUtf32(FirstCodePointOfPrivateUsePlane + privateChars.Count);
                            var externalChar = new ExternalChar((ushort)(code[0] << 8 | code[1]), temporalReplacement);
                            if (privateChars.OfType<ExternalChar>().FirstOrDefault(pc => pc.Equals(externalChar)) is PrivateChar existed)
                            {
                                temporalReplacement = existed.TemporalReplacement;
                            }
                            else
                            {
                                privateChars.Add(externalChar);
                            }
                            // Registered in the record's map like a DRCS code, keyed by the Kanji
                            // set and the two-byte code.
                            var key = new CharSetAndCode(CharSet.Kanji, code);
                            if (!privateCharMap.ContainsKey(key))
                            {
                                privateCharMap.Add(key, temporalReplacement);
                            }
                            return temporalReplacement;
                        }
                        else
                        {
                            // Valid-looking codes outside both the standard and external ranges.
                            return DefaultReplacement;
                        }
                    }
                    break;
                case CharSet.Latin:
                    // The escape 0x1B 0x28 0x4A selects the decoder's one-byte Roman set for this
                    // code.
                    if (code.Length >= 1)
                        return Jis.GetString(new byte[] { 0x1B, 0x28, 0x4A, code[0] });
                    break;
                case CharSet.Hiragana:
                    if (code.Length >= 1)
                        switch (code[0])
                        {
                            case 0x77: return "ゝ";
                            case 0x78: return "ゞ";
                            case 0x79: return "ー";
                            case 0x7A: return "。";
                            case 0x7B: return "「";
                            case 0x7C: return "」";
                            case 0x7D: return "、";
                            case 0x7E: return "・";
                            // Codes 0x77–0x7E are returned directly. Any other code c is decoded
                            // as the two-byte code 0x24 c, in the same way as Kanji; Katakana
                            // below uses 0x25 c.
                            default: return Jis.GetString(new byte[] { 0x1B, 0x24, 0x42, 0x24, code[0] });
                        }
                    break;
                case CharSet.Katakana:
                    if (code.Length >= 1)
                        switch (code[0])
                        {
                            case 0x77: return "ヽ";
                            case 0x78: return "ヾ";
                            case 0x79: return "ー";
                            case 0x7A: return "。";
                            case 0x7B: return "「";
                            case 0x7C: return "」";
                            case 0x7D: return "、";
                            case 0x7E: return "・";
                            default: return Jis.GetString(new byte[] { 0x1B, 0x24, 0x42, 0x25, code[0] });
                        }
                    break;
                // Mosaic, DRCS and Macro sets only find codes registered by ReadDrcsUnit in this
                // record's map. Mosaic codes are never registered, so they come out as
                // DefaultReplacement.
                default:
                    if (privateCharMap.TryGetValue(new CharSetAndCode(charSet, code), out var replacement))
                        return replacement;
                    break;
            }
            return DefaultReplacement;
        }
        /// <summary>
        /// Converts one character to its halfwidth form for Midium-size text. Voiced katakana
        /// become a base letter plus a halfwidth voicing mark, so the result can be two characters.
        /// Hiragana, kanji and anything unlisted are returned unchanged.
        /// </summary>
        private static string FullToHalf(string full)
        {
            // Only the first UTF-16 unit is tested. Fullwidth forms U+FF01–U+FF5E shift down by
            // 0xFEE0 to ASCII; for example, U+FF21 "Ａ" becomes U+0041 "A". Placeholders begin with
            // a high surrogate outside this range, so they fall through unchanged.
            if (full.Length >= 1 && full[0] >= 0xFF01 && full[0] <= 0xFF5E)
                return ((char)(full[0] - 0xFEE0)).ToString();
            switch (full)
            {
                case "　": return " ";
                case "。": return "｡";
                case "「": return "｢";
                case "」": return "｣";
                case "、": return "､";
                case "・": return "･";
                case "ヲ": return "ｦ";
                case "ァ": return "ｧ";
                case "ィ": return "ｨ";
                case "ゥ": return "ｩ";
                case "ェ": return "ｪ";
                case "ォ": return "ｫ";
                case "ャ": return "ｬ";
                case "ュ": return "ｭ";
                case "ョ": return "ｮ";
                case "ッ": return "ｯ";
                case "ー": return "ｰ";
                case "ア": return "ｱ";
                case "イ": return "ｲ";
                case "ウ": return "ｳ";
                case "エ": return "ｴ";
                case "オ": return "ｵ";
                case "カ": return "ｶ";
                case "キ": return "ｷ";
                case "ク": return "ｸ";
                case "ケ": return "ｹ";
                case "コ": return "ｺ";
                case "サ": return "ｻ";
                case "シ": return "ｼ";
                case "ス": return "ｽ";
                case "セ": return "ｾ";
                case "ソ": return "ｿ";
                case "タ": return "ﾀ";
                case "チ": return "ﾁ";
                case "ツ": return "ﾂ";
                case "テ": return "ﾃ";
                case "ト": return "ﾄ";
                case "ナ": return "ﾅ";
                case "ニ": return "ﾆ";
                case "ヌ": return "ﾇ";
                case "ネ": return "ﾈ";
                case "ノ": return "ﾉ";
                case "ハ": return "ﾊ";
                case "ヒ": return "ﾋ";
                case "フ": return "ﾌ";
                case "ヘ": return "ﾍ";
                case "ホ": return "ﾎ";
                case "マ": return "ﾏ";
                case "ミ": return "ﾐ";
                case "ム": return "ﾑ";
                case "メ": return "ﾒ";
                case "モ": return "ﾓ";
                case "ヤ": return "ﾔ";
                case "ユ": return "ﾕ";
                case "ヨ": return "ﾖ";
                case "ラ": return "ﾗ";
                case "リ": return "ﾘ";
                case "ル": return "ﾙ";
                case "レ": return "ﾚ";
                case "ロ": return "ﾛ";
                case "ワ": return "ﾜ";
                case "ン": return "ﾝ";
                case "゛": return "ﾞ";
                case "゜": return "ﾟ";
                case "ヴ": return "ｳﾞ";
                case "ガ": return "ｶﾞ";
                case "ギ": return "ｷﾞ";
                case "グ": return "ｸﾞ";
                case "ゲ": return "ｹﾞ";
                case "ゴ": return "ｺﾞ";
                case "ザ": return "ｻﾞ";
                case "ジ": return "ｼﾞ";
                case "ズ": return "ｽﾞ";
                case "ゼ": return "ｾﾞ";
                case "ゾ": return "ｿﾞ";
                case "ダ": return "ﾀﾞ";
                case "ヂ": return "ﾁﾞ";
                case "ヅ": return "ﾂﾞ";
                case "デ": return "ﾃﾞ";
                case "ド": return "ﾄﾞ";
                case "バ": return "ﾊﾞ";
                case "ビ": return "ﾋﾞ";
                case "ブ": return "ﾌﾞ";
                case "ベ": return "ﾍﾞ";
                case "ボ": return "ﾎﾞ";
                case "パ": return "ﾊﾟ";
                case "ピ": return "ﾋﾟ";
                case "プ": return "ﾌﾟ";
                case "ペ": return "ﾍﾟ";
                case "ポ": return "ﾎﾟ";
            }
            return full;
        }
        /// <summary>
        /// Gives the starting Replacement for an ExternalChar, which the dialog can later change. A
        /// code not listed throws NotSupportedException. ConvertToString only builds ExternalChar
        /// objects for codes in rows 0x7C–0x7E that appear here.
        /// </summary>
        private static string ToDefaultReplacement(this ushort code)
        {
            switch (code)
            {
                case 0x7C21: return "➡";
                case 0x7C22: return "⬅";
                case 0x7C23: return "⬆";
                case 0x7C24: return "⬇";
                case 0x7C25: return "⬯";
                case 0x7C26: return "⬮";
                case 0x7C27: return "年";
                case 0x7C28: return "月";
                case 0x7C29: return "日";
                case 0x7C2A: return "円";
                case 0x7C2B: return "㎡";
                case 0x7C2C: return "㎥";
                case 0x7C30: return "🄀";
                case 0x7C31: return "⒈";
                case 0x7C32: return "⒉";
                case 0x7C33: return "⒊";
                case 0x7C34: return "⒋";
                case 0x7C35: return "⒌";
                case 0x7C36: return "⒍";
                case 0x7C37: return "⒎";
                case 0x7C38: return "⒏";
                case 0x7C39: return "⒐";
                case 0x7C40: return "🄁";
                case 0x7C41: return "🄂";
                case 0x7C42: return "🄃";
                case 0x7C43: return "🄄";
                case 0x7C44: return "🄅";
                case 0x7C45: return "🄆";
                case 0x7C46: return "🄇";
                case 0x7C47: return "🄈";
                case 0x7C48: return "🄉";
                case 0x7C49: return "🄊";
                case 0x7C50: return "▶";
                case 0x7C51: return "◀";
                case 0x7C52: return "〖";
                case 0x7C53: return "〗";
                case 0x7C54: return "⟐";
                case 0x7C55: return "²";
                case 0x7C56: return "³";
                case 0x7D21: return "㈪";
                case 0x7D22: return "㈫";
                case 0x7D23: return "㈬";
                case 0x7D24: return "㈭";
                case 0x7D25: return "㈮";
                case 0x7D26: return "㈯";
                case 0x7D27: return "㈰";
                case 0x7D28: return "㈷";
                case 0x7D2D: return "№";
                case 0x7D2E: return "℡";
                case 0x7D2F: return "〶";
                case 0x7D30: return "⚾";
                case 0x7D31: return "🉀";
                case 0x7D32: return "🉁";
                case 0x7D33: return "🉂";
                case 0x7D34: return "🉃";
                case 0x7D35: return "🉄";
                case 0x7D36: return "🉅";
                case 0x7D37: return "🉆";
                case 0x7D38: return "🉇";
                case 0x7D39: return "🉈";
                case 0x7D3A: return "🄪";
                case 0x7D3B: return "🈧";
                case 0x7D3C: return "🈨";
                case 0x7D3D: return "🈩";
                case 0x7D3E: return "🈔";
                case 0x7D3F: return "🈪";
                case 0x7D40: return "🈫";
                case 0x7D41: return "🈬";
                case 0x7D42: return "🈭";
                case 0x7D43: return "🈮";
                case 0x7D44: return "🈯";
                case 0x7D45: return "🈰";
                case 0x7D46: return "🈱";
                case 0x7D50: return "½";
                case 0x7D51: return "↉";
                case 0x7D52: return "⅓";
                case 0x7D53: return "⅔";
                case 0x7D54: return "¼";
                case 0x7D55: return "¾";
                case 0x7D60: return "☀";
                case 0x7D61: return "☁";
                case 0x7D62: return "☂";
                case 0x7D63: return "⛄";
                case 0x7D64: return "☖";
                case 0x7D65: return "☗";
                case 0x7D66: return "⛉";
                case 0x7D67: return "⛊";
                case 0x7D68: return "♦";
                case 0x7D69: return "♥";
                case 0x7D6A: return "♣";
                case 0x7D6B: return "♠";
                case 0x7D6C: return "⛋";
                case 0x7D6D: return "⨀";
                case 0x7D6E: return "‼";
                case 0x7D6F: return "⁉";
                case 0x7D78: return "⚞";
                case 0x7D79: return "⚟";
                case 0x7D7A: return "♬";
                case 0x7D7B: return "☎";
                case 0x7E21: return "Ⅰ";
                case 0x7E22: return "Ⅱ";
                case 0x7E23: return "Ⅲ";
                case 0x7E24: return "Ⅳ";
                case 0x7E25: return "Ⅴ";
                case 0x7E26: return "Ⅵ";
                case 0x7E27: return "Ⅶ";
                case 0x7E28: return "Ⅷ";
                case 0x7E29: return "Ⅸ";
                case 0x7E2A: return "Ⅹ";
                case 0x7E2B: return "Ⅺ";
                case 0x7E2C: return "Ⅻ";
                case 0x7E31: return "⑴";
                case 0x7E32: return "⑵";
                case 0x7E33: return "⑶";
                case 0x7E34: return "⑷";
                case 0x7E35: return "⑸";
                case 0x7E36: return "⑹";
                case 0x7E37: return "⑺";
                case 0x7E38: return "⑻";
                case 0x7E39: return "⑼";
                case 0x7E3A: return "⑽";
                case 0x7E3B: return "⑾";
                case 0x7E3C: return "⑿";
                case 0x7E41: return "🄐";
                case 0x7E42: return "🄑";
                case 0x7E43: return "🄒";
                case 0x7E44: return "🄓";
                case 0x7E45: return "🄔";
                case 0x7E46: return "🄕";
                case 0x7E47: return "🄖";
                case 0x7E48: return "🄗";
                case 0x7E49: return "🄘";
                case 0x7E4A: return "🄙";
                case 0x7E4B: return "🄚";
                case 0x7E4C: return "🄛";
                case 0x7E4D: return "🄜";
                case 0x7E4E: return "🄝";
                case 0x7E4F: return "🄞";
                case 0x7E50: return "🄟";
                case 0x7E51: return "🄠";
                case 0x7E52: return "🄡";
                case 0x7E53: return "🄢";
                case 0x7E54: return "🄣";
                case 0x7E55: return "🄤";
                case 0x7E56: return "🄥";
                case 0x7E57: return "🄦";
                case 0x7E58: return "🄧";
                case 0x7E59: return "🄨";
                case 0x7E5A: return "🄩";
                case 0x7E61: return "①";
                case 0x7E62: return "②";
                case 0x7E63: return "③";
                case 0x7E64: return "④";
                case 0x7E65: return "⑤";
                case 0x7E66: return "⑥";
                case 0x7E67: return "⑦";
                case 0x7E68: return "⑧";
                case 0x7E69: return "⑨";
                case 0x7E6A: return "⑩";
                case 0x7E6B: return "⑪";
                case 0x7E6C: return "⑫";
                case 0x7E71: return "❶";
                case 0x7E72: return "❷";
                case 0x7E73: return "❸";
                case 0x7E74: return "❹";
                case 0x7E75: return "❺";
                case 0x7E76: return "❻";
                case 0x7E77: return "❼";
                case 0x7E78: return "❽";
                case 0x7E79: return "❾";
                case 0x7E7A: return "❿";
                case 0x7E7B: return "⓫";
                case 0x7E7C: return "⓬";
            }
            throw new NotSupportedException();
        }
        #endregion
    }
}
