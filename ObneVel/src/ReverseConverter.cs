/*
 * Adds furigana (ruby readings) to Japanese text that contains backslash escapes and brace tags,
 * using the Windows Japanese IME's COM language interface for reverse conversion. AppendRuby
 * splits the input around ruby blocks already present and passes each remaining span to
 * AppendRuby2. AppendRuby2 turns tags and escapes into plain characters, recording each by
 * position, and gets per-character reading offsets from GetJMorphResult. It then rebuilds the text
 * with {\r1}base{\r2}reading{\r0} blocks and puts the recorded tags and escapes back.
 * MorphologicalResult copies the result block the IME returns into managed values. The constructor
 * opens the IME before any conversion, and Dispose closes it.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;

namespace ObneVel
{
    class ReverseConverter : IDisposable
    {
        /// <summary>
        /// Matches one whole ruby block: {\r1}, base text, {\r2}, reading, then {\r0}; the lazy
        /// quantifiers keep two adjacent blocks as separate matches.
        /// </summary>
        static Regex rubyTagRegex = new Regex(@"(\{\\r1\}.+?\{\\r2\}.+?\{\\r0\})");
        /// <summary>
        /// Matches a run of one or more consecutive formatting tags such as {\c3}, {\c0x1F}, {\i1}
        /// or {\h0}; AppendRuby2 lifts a whole run out at once and puts it back at the same
        /// position.
        /// </summary>
        static Regex otherTagRegex = new Regex(@"(\{\\(c[0-9]+|c0x[0-9A-Fa-f]+|i[01]|h[01])\})+");
        static Regex escapeCharRegex = new Regex(@"\\(ND,\\)");
        /// <summary>
        /// The opened IME object; every conversion goes through it, and it stays open from the
        /// constructor until Dispose.
        /// </summary>
        IFELanguage language;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReverseConverter" /> class.
        /// </summary>
        public ReverseConverter()
        {
            object objIme = Activator.CreateInstance(Type.GetTypeFromProgID("MSIME.Japan"));
            this.language = objIme as IFELanguage;

            // Open reports failure as an HRESULT rather than by throwing, so a non-zero value is
            // turned into the matching .NET exception here and no instance is created.
            int result = this.language.Open();
            if (result != Result.S_Ok)
            {
                throw Marshal.GetExceptionForHR(result);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged
        /// resources.
        /// </summary>
        public void Dispose()
        {
            // Close releases what Open acquired; its HRESULT is ignored.
            this.language.Close();
        }

        /// <summary>
        /// Appends furigana to the given text.
        /// </summary>
        /// <param name="text">The text to append furigana to.</param>
        /// <returns>The text with furigana appended.</returns>
        public string AppendRuby(string text)
        {
            StringBuilder sb = new StringBuilder();
            MatchCollection matches = rubyTagRegex.Matches(text);
            // Runs one pass more than there are matches, so the text after the last match (or the
            // whole text when there is none) is also converted; with one block in "A{block}C",
            // pass 0 converts "A" and copies the block, pass 1 converts "C".
            for (int i = 0; i < matches.Count + 1; i++)
            {
                // Start of the gap is the end of the previous match, or 0 on the first pass; its
                // end is the start of the current match, or the text length on the final pass.
                int lastMatchLast = i <= 0 || matches.Count <= 0 ? 0 : matches[i - 1].Index + matches[i - 1].Length;
                int currentMatchFirst = i >= matches.Count || matches.Count <= 0 ? text.Length : matches[i].Index;
                int length = currentMatchFirst - lastMatchLast;
                // Skips empty gaps, such as between two adjacent blocks, so AppendRuby2 never gets
                // an empty string; an empty input returns an empty string.
                if (length > 0)
                {
                    sb.Append(AppendRuby2(text.Substring(lastMatchLast, length)));
                }
                if (i < matches.Count)
                {
                    // Existing ruby blocks are copied unchanged so they are not annotated a second
                    // time.
                    sb.Append(matches[i].Value);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends furigana to the given text.
        /// </summary>
        /// <param name="text">The text to append furigana to.</param>
        /// <returns>The text with furigana appended.</returns>
        private string AppendRuby2(string text)
        {
            // Both maps are keyed by position in textOut: insertionTags holds the tag run to put
            // back before that character (key textOut.Length means after the last one), and
            // replacementChars holds the source text for a character that was rewritten before
            // conversion.
            Dictionary<int, string> insertionTags = new Dictionary<int, string>();
            Dictionary<int, string> replacementChars = new Dictionary<int, string>();
            string textOut = string.Empty;
            // k counts iterations, and each iteration that does not break appends exactly one
            // character, so k always equals the position that character gets in textOut.
            for (int i = 0, k = 0; i < text.Length; k++)
            {
                // Only a tag run starting exactly at i counts; a later match is ignored here and
                // found again when i reaches it.
                Match m = otherTagRegex.Match(text, i);
                if (m.Success && m.Index == i)
                {
                    insertionTags.Add(k, m.Value);
                    i += m.Length;
                    // A tag run at the very end is stored under k equal to textOut.Length and
                    // appended after the last group.
                    if (i >= text.Length)
                    {
                        break;
                    }
                }
                // Each two-character escape becomes one character the IME can read, so it takes a
                // single textOut position and can be restored from replacementChars; a backslash
                // followed by any other character, or at the end, is passed through as is.
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    switch (text[i + 1])
                    {
                        case 'N':
                            replacementChars.Add(k, @"\N");
                            textOut += "\n";
                            i += 2;
                            continue;
                        case 'D':
                            replacementChars.Add(k, @"\D");
                            textOut += "―";
                            i += 2;
                            continue;
                        case ',':
                            replacementChars.Add(k, @"\,");
                            textOut += ",";
                            i += 2;
                            continue;
                        case (char)92: // '\'
                            replacementChars.Add(k, @"\\");
                            textOut += "\\";
                            i += 2;
                            continue;
                    }
                }
                // Spacing and half-width sound marks are turned into combining marks before
                // conversion; Normalize and IsHiragana treat the combining form as kana, and the
                // original mark is restored afterwards.
                switch (text[i])
                {
                    case '゛':
                        replacementChars.Add(k, "゛");
                        textOut += "゙";
                        i++;
                        continue;
                    case '゜':
                        replacementChars.Add(k, "゜");
                        textOut += "゚";
                        i++;
                        continue;
                    case 'ﾞ':
                        replacementChars.Add(k, "ﾞ");
                        textOut += "゙";
                        i++;
                        continue;
                    case 'ﾟ':
                        replacementChars.Add(k, "ﾟ");
                        textOut += "゚";
                        i++;
                        continue;
                }
                textOut += text[i];
                i++;
            }
            IntPtr pMorph;
            IntPtr pFeinfo = IntPtr.Zero;
            // Asks for a reverse conversion with per-character ruby offsets; pFeinfo is zero, so
            // no column information is passed.
            int hResult = this.language.GetJMorphResult(
                    ConversionRequest.ReverseConversion, ConversionMode.MonoRuby, textOut.Length, textOut, pFeinfo, out pMorph);
            // A failed or empty result gets one retry with hiragana turned into katakana; a second
            // failure throws.
            if (hResult != Result.S_Ok || pMorph == IntPtr.Zero)
            {
                // try converting hiragana to katakana
                textOut = new string(textOut.Select((ch, i) =>
                {
                    if (IsHiragana(ch) && !replacementChars.ContainsKey(i))
                    {
                        // Index i here is a textOut position, the same numbering as k, so this
                        // shares keys with the escapes and sound marks above; a position already
                        // holding one of those is left as it is.
                        replacementChars.Add(i, new string(ch, 1));
                        // Shifts by the fixed gap between the hiragana and katakana blocks, for
                        // example あ U+3042 becomes ア U+30A2; the stored original brings the
                        // hiragana back in the output.
                        return (char)(ch + 'ァ' - 'ぁ');
                    }
                    return ch;
                }).ToArray());
                hResult = this.language.GetJMorphResult(
                        ConversionRequest.ReverseConversion, ConversionMode.MonoRuby, textOut.Length, textOut, pFeinfo, out pMorph);
                if (hResult != Result.S_Ok)
                {
                    throw Marshal.GetExceptionForHR(hResult);
                }
                if (pMorph == IntPtr.Zero)
                {
                    throw new NullReferenceException();
                }
            }
            // The loop below uses Output as the reading text and MonoRubyIndices as each
            // character's starting offset into that reading.
            MorphologicalResult morph = new MorphologicalResult(pMorph, textOut.Length);
            if (morph.Output == null || morph.MonoRubyIndices == null)
            {
                throw new NullReferenceException();
            }
            string furiganaText = morph.Output;
            int[] monoRubyIndices = morph.MonoRubyIndices.ToArray();
            // Output and the indices are already copied into managed memory, so the COM-allocated
            // block can be freed before the text is rebuilt.
            Marshal.FreeCoTaskMem(pMorph);
            StringBuilder sb = new StringBuilder();
            // Splits textOut into groups, each starting at a character with a non-negative reading
            // offset and taking in the following characters whose offset is negative. For example,
            // textOut 漢字 with offsets [0, 2] and reading かんじ gives 漢 with かん, then 字 with じ.
            for (int i = 0; i < textOut.Length;)
            {
                int j = i + 1;
                while (j < textOut.Length && monoRubyIndices[j] < 0)
                {
                    ++j;
                }
                string main = textOut.Substring(i, j - i);
                // The reading runs from this group's offset to the next group's offset, or to the
                // end of the reading for the last group.
                string ruby = j < textOut.Length ? furiganaText.Substring(monoRubyIndices[i], monoRubyIndices[j] - monoRubyIndices[i]) : furiganaText.Substring(monoRubyIndices[i]);
                // No ruby is added when the reading only repeats the base after folding (ア with
                // reading あ), when the reading holds no hiragana, or when the base has no letters,
                // as with digits or punctuation.
                if (Normalize(main) == Normalize(ruby) || (!ruby.Any(ch => IsHiragana(ch)) || !HasAnyLetters(main)))
                {
                    ruby = null;
                }
                // Rebuilds the base for display: substituted characters get their recorded
                // original back, and tag runs inside the group go before their character; a tag at
                // the group's first position is skipped here because it is placed outside the ruby
                // block below.
                main = string.Concat(Enumerable.Range(0, main.Length).Select(index =>
                    (index > 0 && insertionTags.ContainsKey(index + i) ? insertionTags[index + i] : string.Empty) +
                    (replacementChars.ContainsKey(index + i) ? replacementChars[index + i] : main.Substring(index, 1))
                ));
                // Putting the leading tag run before {\r1} keeps tags that fall on a group
                // boundary out of the ruby block.
                sb.Append((insertionTags.ContainsKey(i) ? insertionTags[i] : string.Empty) + (ruby != null ? @"{\r1}" + main + @"{\r2}" + ruby + @"{\r0}" : main));
                i = j;
            }
            if (insertionTags.ContainsKey(textOut.Length))
            {
                sb.Append(insertionTags[textOut.Length]);
            }
            return sb.ToString();
        }

        private static string Normalize(string text)
        {
            // NFKD splits voiced kana into base plus combining mark and widens half-width
            // katakana, so different spellings of the same kana compare equal once katakana is
            // folded to hiragana.
            return new string(text.Normalize(NormalizationForm.FormKD).Select(
                ch => KatakanaToHiragana(ch)).ToArray());
        }

        private static char KatakanaToHiragana(char ch)
        {
            // Covers katakana ァ through ヶ plus the iteration marks ヽ and ヾ, all shifted by one
            // fixed offset; for example ヽ becomes ゝ.
            if ((ch >= 'ァ' && ch <= 'ヶ') || (ch >= 'ヽ' && ch <= 'ヾ'))
            {
                return (char)(ch - 'ァ' + 'ぁ');
            }
            return ch;
        }

        private static bool IsHiragana(char ch)
        {
            // Hiragana ぁ through ゖ, plus U+3099 up to ゞ, which takes in the combining and spacing
            // sound marks and the hiragana iteration marks.
            return (ch >= 'ぁ' && ch <= 'ゖ') || (ch >= '\u3099' && ch <= 'ゞ');
        }

        private static bool HasAnyLetters(string text)
        {
            StringInfo tempStr = new StringInfo(text);
            // Tests the first char of each text element, so a base letter with combining marks
            // counts once and a surrogate pair is checked through char.IsLetter(string, int).
            return Enumerable.Range(0, tempStr.LengthInTextElements).Select(i => tempStr.SubstringByTextElements(i, 1)).Any(str => char.IsLetter(str, 0));
        }

        class MorphologicalResult
        {
            public int Size { get; private set; }
            public string Output { get; private set; }
            public string Reading { get; private set; }
            public IEnumerable<int> InputIndices { get; private set; }
            public IEnumerable<int> OutputIndices { get; private set; }
            public IEnumerable<int> ReadingIndices { get; private set; }
            public IEnumerable<int> MonoRubyIndices { get; private set; }
            public IEnumerable<WordDescriptor> WordDescriptors { get; private set; }

            /// <summary>
            /// Offsets assume no padding: a 32-bit size, output pointer and 16-bit count, reading
            /// pointer and 16-bit count, four index-array pointers, then the descriptor pointer and
            /// a 32-bit count. With 8-byte pointers: output at 4, its count at 12, reading at 14,
            /// its count at 22, index arrays at 24, 32, 40 and 48, descriptors at 56, count at 64.
            /// </summary>
            public MorphologicalResult(IntPtr ptr, int inputLength)
            {
                this.Size = Marshal.ReadInt32(ptr, 0);

                IntPtr pOutput = Marshal.ReadIntPtr(ptr, 4);
                Int16 cOutput = Marshal.ReadInt16(ptr, 4 + IntPtr.Size);
                this.Output = Marshal.PtrToStringUni(pOutput, cOutput);

                IntPtr pReading = Marshal.ReadIntPtr(ptr, 6 + IntPtr.Size);
                Int16 cReading = Marshal.ReadInt16(ptr, 6 + IntPtr.Size * 2);
                this.Reading = Marshal.PtrToStringUni(pReading, cReading);

                // Input indices take one entry per input character, output indices one per output
                // character, and the reading and ruby index arrays use the reading length.
                this.InputIndices = GetIndices(ptr, 8 + IntPtr.Size * 2, inputLength);
                this.OutputIndices = GetIndices(ptr, 8 + IntPtr.Size * 3, cOutput);
                this.ReadingIndices = GetIndices(ptr, 8 + IntPtr.Size * 4, cReading);
                this.MonoRubyIndices = GetIndices(ptr, 8 + IntPtr.Size * 5, cReading);

                IntPtr pWordDesc = Marshal.ReadIntPtr(ptr, 8 + IntPtr.Size * 6);
                int cWordDesc = Marshal.ReadInt32(ptr, 8 + IntPtr.Size * 7);
                this.WordDescriptors = GetWordDescriptors(pWordDesc, cWordDesc);
            }

            /// <summary>
            /// Returns null for a zero array pointer; otherwise copies length 16-bit values into a
            /// managed array, which stays readable after the native block is freed.
            /// </summary>
            private static IEnumerable<int> GetIndices(IntPtr basePtr, int offset, int length)
            {
                IntPtr p = Marshal.ReadIntPtr(basePtr, offset);
                if (p == IntPtr.Zero)
                {
                    return null;
                }
                Int16[] indices = new Int16[length];
                Marshal.Copy(p, indices, 0, length);
                return indices.Select(s => (int)s);
            }

            /// <summary>
            /// Returns null for a zero pointer; otherwise each descriptor is read with
            /// PtrToStructure only when the sequence is enumerated, stepping by the struct's
            /// marshalled size.
            /// </summary>
            private static IEnumerable<WordDescriptor> GetWordDescriptors(IntPtr ptr, int count)
            {
                if (ptr == IntPtr.Zero)
                {
                    return null;
                }
                return Enumerable.Range(0, count).Select(i =>
                    (WordDescriptor)Marshal.PtrToStructure(ptr + Marshal.SizeOf(typeof(WordDescriptor)) * i, typeof(WordDescriptor)));
            }
        }

        
        /// <summary>
        /// Sequential layout makes PtrToStructure read the fields in declared order from each
        /// native descriptor.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct WordDescriptor
        {
            public ushort wDispPos;
            public ushort wReadPos;
            public ushort cchDisp;
            public ushort cchRead;
            public int nReserve;
            public ushort nPos;
            public ushort wFlags;
            public IntPtr pReserved;

            /// <summary>
            /// Each flag property tests one bit of wFlags.
            /// </summary>
            public bool fPhrase => (this.wFlags & 0x1) > 0;
            public bool fAutoCorrect => (this.wFlags & 0x2) > 0;
            public bool fNumericPrefix => (this.wFlags & 0x4) > 0;
            public bool fUserRegistered => (this.wFlags & 0x8) > 0;
            public bool fUnknown => (this.wFlags & 0x10) > 0;
            public bool fRecentUsed => (this.wFlags & 0x20) > 0;
        }

        // Based on https://learn.microsoft.com/en-us/windows/win32/api/immdev/nf-immdev-ifelanguage-getjmorphresult
        [Flags]
        enum ConversionMode : uint
        {
            None = 0,
            MonoRuby = 0x2,
            NoPruning = 0x4,
            KatakanaOut = 0x8,
            /// <summary>
            /// HiraganaOut is zero, so it is what a mode without KatakanaOut means and cannot be
            /// tested as a bit.
            /// </summary>
            HiraganaOut = 0,
            HalfWidthOut = 0x10,
            FullWidthOut = 0x20,
            Bopomofo = 0x40,
            Hangul = 0x80,
            Pinyin = 0x100,
            Preconversion = 0x200,
            Radical = 0x400,
            UnknownReading = 0x800,
            MergeCandidate = 0x1000,
            Roman = 0x2000,
            BestFirst = 0x4000,
            UseNoRevWords = 0x8000,
            SModeNone = 0x1000000,
            SModePlauralClause = 0x2000000,
            SModeSingleConvert = 0x4000000,
            SModeAutomatic = 0x8000000,
            /// <summary>
            /// Shares its value with Name below, so the two cannot be told apart in a mode value.
            /// </summary>
            SModePhrasePredict = 0x10000000,
            SModeConversation = 0x20000000,

            // obsolete
            Name = 0x10000000,
            NoInvisibleChar = 0x40000000,
        }

        [Flags]
        enum ColumnInfo
        {
            None = 0,
            WBreak = 0x1,
            NoWBreak = 0x2,
            PBreak = 0x4,
            NoPBreak = 0x8,
            FixR = 0x10,
            FixD = 0x20
        }

        /// <summary>
        /// Request codes for GetJMorphResult's first argument; AppendRuby2 uses only
        /// ReverseConversion.
        /// </summary>
        enum ConversionRequest : uint
        {
            Conversion = 0x10000,
            Reconversion = 0x20000,
            ReverseConversion = 0x30000
        }

        /// <summary>
        /// Return codes compared against the interface's HRESULTs; only S_Ok is checked here, and
        /// anything else counts as failure.
        /// </summary>
        static class Result
        {
            public const int S_Ok = 0X0; // Operation successful
            public const int S_False = 0X1;
            public const int E_NoCandidate = 0X30; // No more suggestions
            public const int E_NotEnoughBuffer = 0X31; // Buffer is filled

            public const int E_NotEnoughWordDescriptor = 0X32;
            public const int E_LargeInput = 0X33;
        }

        /// <summary>
        /// Windows 日本語入力システムの制御IF.<br />
        /// <see cref="http://msdn.microsoft.com/ja-jp/library/cc194826.aspx"/>
        /// </summary>
        [Guid("019F7152-E6DB-11D0-83C3-00C04FDDB82E")]
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        interface IFELanguage
        {
            /// <summary>
            /// Declarations must stay in this order, because a ComImport interface maps them onto
            /// the COM vtable slots in sequence; each returns its HRESULT as an int.
            /// </summary>
            int Open();

            int Close();

            /// <summary>
            /// ppResult receives a block allocated by the IME, which AppendRuby2 releases with
            /// Marshal.FreeCoTaskMem.
            /// </summary>
            int GetJMorphResult([In] ConversionRequest dwRequest, [In] ConversionMode dwCMode,
                [In] int cwchInput, [In, MarshalAs(UnmanagedType.LPWStr)] string pwchInput,
                [In] IntPtr pfCInfo, out IntPtr ppResult);

            int GetConversionModeCaps(out ConversionMode pdwCaps);

            int GetPhonetic([In, MarshalAs(UnmanagedType.BStr)] string str, [In] int start, [In] int length, [MarshalAs(UnmanagedType.BStr)] out string phonetic);

            int GetConversion([In, MarshalAs(UnmanagedType.BStr)] string str, [In] int start, [In] int length, [MarshalAs(UnmanagedType.BStr)] out string result);
        }
    }
}
