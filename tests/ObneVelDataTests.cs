/*
 * Checks the project data model: the encrypted XML round trip, mixing projects with overlap and
 * track checks, each validator error kind, the CSV import and code page detection. Sub and Project
 * build rows and millisecond projects, and a null time becomes PlayTime.Empty. The ObneVelLayout
 * fixture is created before any test here runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using ObneVel;
using SeldaVex;
using Xunit;
using ZaltaLix;

namespace Tests
{
    public class ObneVelDataTests : IClassFixture<ObneVelLayout>
    {
        /// <summary>
        /// A null start or end becomes PlayTime.Empty, which is how validator rows 0 and 1 get
        /// their empty times.
        /// </summary>
        private static SubLineData Sub(string id, double? start, double? end, string text)
        {
            return new SubLineData
            {
                Id = id,
                StartTime = start.HasValue ? new PlayTime(start.Value) : PlayTime.Empty,
                EndTime = end.HasValue ? new PlayTime(end.Value) : PlayTime.Empty,
                Text = text,
            };
        }

        private static ZentalioData Project(params SubLineData[] subs)
        {
            // Every project built here uses the millisecond code, which the round-trip test
            // expects to come back unchanged.
            var data = new ZentalioData { TimeCode = TimeCode.MilliSeconds, FrameUnit = FrameUnit.Normal };
            data.SubData.AddRange(subs);
            return data;
        }

        // J02/J05: the Community edition saves the project encrypted (DataManager.Save) and opens it
        // through the same serializer and cipher (DataManager.OpenOxkFile).
        [Fact]
        public void ProjectRoundTripsThroughTheEncryptedProjectFile()
        {
            // The text holds style tags and one \N break, so after the round trip Lines.Count is
            // 2.
            var first = Sub("1", 1.5, 3.25, @"{\i1}斜体{\i0}\N二行目");
            first.Comment = "メモ";
            first.OriginalText = "original";
            first.IsLocked = true;
            first.AlignmentEnum = EnumAlignment.RIGHT_TOP;
            var data = Project(first, Sub("2", 4, 6.5, "日本語"));
            // The entity text is stored as typed and must come back verbatim.
            data.EditedText = "テロップ&#xD;&#xA;二行目";

            var serializer = new XmlSerializer(typeof(ZentalioData));
            var file = new MemoryStream();
            // Decryption below builds its own instance through the same call, so the round trip
            // only works if each call yields the same key and IV.
            using (var rijndael = Cryptograph.CreateRijndael())
            using (var encryptor = rijndael.CreateEncryptor())
            using (var cryptStream = new CryptoStream(file, encryptor, CryptoStreamMode.Write))
            {
                // Leaving the using block disposes the CryptoStream, which writes the final padded
                // block; reading the stream before that would lose it.
                serializer.Serialize(cryptStream, data);
            }
            ZentalioData opened;
            using (var rijndael = Cryptograph.CreateRijndael())
            using (var decryptor = rijndael.CreateDecryptor())
            using (var cryptStream = new CryptoStream(new MemoryStream(file.ToArray()), decryptor, CryptoStreamMode.Read))
            {
                opened = (ZentalioData)serializer.Deserialize(cryptStream);
            }
            // Fills each empty table with one empty row, which the Assert.Single checks below rely
            // on.
            opened.AddEmptyLineIfHasEmptyData();

            Assert.Equal(TimeCode.MilliSeconds, opened.TimeCode);
            Assert.Equal(data.EditedText, opened.EditedText);
            Assert.Equal(new[] { "1", "2" }, opened.SubData.Select(l => l.Id));
            var back = opened.SubData[0];
            Assert.Equal(first.Text, back.Text);
            Assert.Equal(2, back.Lines.Count);
            // Times are doubles, so they are compared to six decimal places.
            Assert.Equal(1.5, back.StartTime.Value, 6);
            Assert.Equal(3.25, back.EndTime.Value, 6);
            Assert.Equal("メモ", back.Comment);
            Assert.Equal("original", back.OriginalText);
            Assert.True(back.IsLocked);
            Assert.Equal(EnumAlignment.RIGHT_TOP, back.AlignmentEnum);
            Assert.False(opened.SubData[1].IsLocked);
            // The other tables come back with the one empty row each grid needs.
            Assert.Single(opened.GuideData);
            Assert.Single(opened.SignData);
            Assert.Single(opened.GuideMediaData);
        }

        // J02 with several files: DataManager.OpenOxkFiles mixes the projects and renumbers them;
        // the export checks (HasDuplicate, Split) then report overlapping subtitles.
        [Fact]
        public void MixedProjectsAreSortedAndTheirOverlapsReported()
        {
            // The two projects interleave in time (0, 5 and 1, 8 s), so the mixed rows come out
            // ordered by start: あ, い, う, え.
            var mixed = ZentalioData.Mix(
                Project(Sub("1", 0, 2, "あ"), Sub("2", 5, 7, "う")),
                Project(Sub("1", 1, 3, "い"), Sub("2", 8, 9, "え")));
            // Renumbers every row from index 0 starting at 1, locked or not, giving 1 to 4.
            mixed.RenumberSubId(0, RenumberTarget.BothLockedAndUnlocked, false, 1);

            Assert.Equal(new[] { "あ", "い", "う", "え" }, mixed.SubData.Select(l => l.Text));
            Assert.Equal(new[] { "1", "2", "3", "4" }, mixed.SubData.Select(l => l.Id));

            // Rows 1 (0 to 2 s) and 2 (1 to 3 s) overlap, and the message names both ids.
            Assert.True(mixed.HasDuplicate(out string message));
            Assert.Contains("1, 2", message);

            // Two overlapping subtitles go to two tracks: the first of them to the second track,
            // its opponent with the free lines to the first, each track keeping the order.
            var tracks = mixed.Split(out message);
            Assert.Null(message);
            Assert.Equal(new[] { "2", "3", "4" }, tracks[0].SubData.Select(l => l.Id));
            Assert.Equal(new[] { "1" }, tracks[1].SubData.Select(l => l.Id));

            // A third subtitle over both cannot be placed in two tracks.
            mixed = ZentalioData.Mix(mixed, Project(Sub("5", 1.5, 2.5, "お")));
            Assert.Null(mixed.Split(out message));
            Assert.Contains("1, 2, 5", message);

            // An end equal to the next start (2 s) is not reported as an overlap.
            Assert.False(Project(Sub("1", 0, 2, "あ"), Sub("2", 2, 3, "い")).HasDuplicate(out message));
            Assert.Null(message);
        }

        // J16's rule check: every error kind FindForm offers, except the two media-duration kinds,
        // which read the open media through Editor.Current (a WPF-hosting form).
        [Fact]
        public void ValidatorFindsEachErrorKindOnItsRow()
        {
            // Rows sit far apart in time, so only the pairs meant to interact do: 5 and 6 overlap
            // by 1 s, and 7 and 8 leave a 0.5 s gap. Row 3 lasts 0.5 s, row 4 15 s, and row 9
            // holds 6 characters in 1 s. Row 10 has an 11-character line and row 11 three lines.
            // Row 15 holds second-grade kanji, and row 16, 日本 for 5 s, passes every rule.
            var data = Project(
                Sub("0", null, 2, "あ"),
                Sub("1", 100, null, "あ"),
                Sub("2", 200, 199, "あ"),
                Sub("3", 300, 300.5, "あ"),
                Sub("4", 400, 415, "あ"),
                Sub("5", 500, 503, "あ"),
                Sub("6", 502, 505, "あ"),
                Sub("7", 600, 602, "あ"),
                Sub("8", 602.5, 605, "あ"),
                Sub("9", 700, 701, "あいうえおか"),
                Sub("10", 800, 809, "あいうえおかきくけこさ"),
                Sub("11", 900, 909, @"あ\Nい\Nう"),
                Sub("12", 1000, 1005, "あい "),
                Sub("13", 1100, 1105, @"\Nあい"),
                Sub("14", 1200, 1205, @"あい\N "),
                Sub("15", 1300, 1305, "国語"),
                Sub("16", 1400, 1405, "日本"));
            // Limits the rows are built against: 1 to 10 s duration, at least 1 s between pages
            // with no zero gap, 4 characters a second, 10 a line, 2 lines, and first-grade kanji
            // only.
            var config = new EditorConfig
            {
                MinDuration = new SecondsAndFrames(1, 0), MaxDuration = new SecondsAndFrames(10, 0), IsEnabledMaxDuration = true,
                MinPageInterval = new SecondsAndFrames(1, 0), AllowZeroInPageInterval = false, MaxLengthPerSec = 4,
                MaxLengthALine = 10, MaxLinesCountAPage = 2, LearnedGrade = (int)KanjiLearningGrade.Grade1,
            };
            // The validator keeps the data and config objects, so the later changes to
            // LearnedGrade and to row 15's text are seen without building a new one.
            var validator = new SubDataValidator(data, config);
            // Out variables shared by the lambdas; each call overwrites them, so the values
            // checked later come from the calls just before.
            IEnumerable<int> indices;
            IEnumerable<string> kanjis;
            // Each kind with the row crafted for it; row 16 is clean.
            var checks = new (FindErrorFields Kind, int Row, Func<int, bool> Check)[]
            {
                (FindErrorFields.StartIsEmpty, 0, validator.IsStartEmpty),
                (FindErrorFields.EndIsEmpty, 1, validator.IsEndEmpty),
                (FindErrorFields.DurationIsLessThanOrEqualToZero, 2, validator.IsDurationLessThanOrEqualsToZero),
                (FindErrorFields.DurationIsTooShort, 3, validator.IsDurationTooShort),
                (FindErrorFields.DurationIsTooLong, 4, validator.IsDurationTooLong),
                (FindErrorFields.CollisionWithOther, 5, i => validator.CollisionsWithOther(i, out indices)),
                (FindErrorFields.PreviousIsTooNear, 8, validator.IsPreviousTooNear),
                (FindErrorFields.NextIsTooNear, 7, validator.IsNextTooNear),
                (FindErrorFields.LengthPerSecIsTooLong, 9, validator.IsLengthPerSecTooLong),
                (FindErrorFields.LengthALineIsTooLong, 10, i => validator.IsLengthPerLineTooLong(i, out indices)),
                (FindErrorFields.LinesCountAPageIsTooLong, 11, validator.IsLinesCountPerPageTooLong),
                (FindErrorFields.LineEndWithWhiteSpace, 12, i => validator.LineEndsWithWhiteSpace(i, out indices)),
                (FindErrorFields.FirstLineIsEmpty, 13, validator.IsFirstLineEmpty),
                (FindErrorFields.LastLineIsEmpty, 14, validator.IsLastLineEmpty),
                (FindErrorFields.ContainsUnlearnedKanji, 15, i => validator.ContainsUnlearnedKanji(i, out kanjis)),
            };
            // The too-near checks are paired as the gap sits: row 8 has its previous row too near,
            // and row 7 its next.
            foreach (var check in checks)
            {
                Assert.True(check.Check(check.Row), check.Kind + " on row " + check.Row);
                Assert.False(check.Check(16), check.Kind + " on the clean row");
            }
            Assert.True(validator.CollisionsWithOther(5, out indices));
            // The indices name the row that collides with row 5, namely row 6.
            Assert.Equal(new[] { 6 }, indices);
            Assert.True(validator.ContainsUnlearnedKanji(15, out kanjis));
            // Each unlearned kanji is listed separately, in text order.
            Assert.Equal(new[] { "国", "語" }, kanjis);

            // Both kanji are taught in the second grade; with no kanji allowed, first-grade kanji
            // are flagged too; kana never are.
            config.LearnedGrade = (int)KanjiLearningGrade.Grade2;
            // Both kanji count as learned once the second grade is allowed.
            Assert.False(validator.ContainsUnlearnedKanji(15, out kanjis));
            config.LearnedGrade = (int)KanjiLearningGrade.NotKanji;
            // With no kanji allowed, even the first-grade 日本 is flagged.
            Assert.True(validator.ContainsUnlearnedKanji(16, out kanjis));
            // Row 12 holds only kana and a space, so it passes even with no kanji allowed.
            Assert.False(validator.ContainsUnlearnedKanji(12, out kanjis));
            config.LearnedGrade = (int)KanjiLearningGrade.JoyoKanji;
            Assert.False(validator.ContainsUnlearnedKanji(15, out kanjis));
            // The text is changed in place, and the same validator reads it on the next call.
            data.SubData[15].Text = "蝶";
            // Under the JoyoKanji setting, 国語 passes and 蝶 is expected to be flagged.
            Assert.True(validator.ContainsUnlearnedKanji(15, out kanjis));
        }

        [Fact]
        public void ElraRoCsvImportReadsQuotedTextAndSkipsOtherRows()
        {
            // A fresh temp file, deleted in the finally block even when an assertion fails.
            var fileName = Path.GetTempFileName();
            try
            {
                // Written as UTF-8 with a BOM. The text has a header, a blank line, a quoted field
                // spanning lines with a comma and doubled quotes, a row whose times don't parse,
                // and a last row with no line ending.
                File.WriteAllText(fileName,
                    "開始,終了,テキスト\r\n" +
                    "0:00:01.000,0:00:02.500,こんにちは\r\n" +
                    "\r\n" +
                    "00:00:03.200,00:00:05.000,\"一行目\r\n「二行目」, \"\"引用\"\"\"\n" +
                    "不明,行,x\n" +
                    "0:01:00.000,0:01:01.000,最後",
                    new UTF8Encoding(true));

                var data = ElraRoIO.Import(fileName);

                Assert.Equal(TimeCode.MilliSeconds, data.TimeCode);
                // Ids are given 1 to 3 in order over the rows kept, so skipped rows leave no gaps.
                Assert.Equal(new[] { "1", "2", "3" }, data.SubData.Select(l => l.Id));
                // The line break inside the quoted field becomes \N, doubled quotes become one,
                // and the quoted comma stays in the text.
                Assert.Equal(new[] { "こんにちは", @"一行目\N「二行目」, ""引用""", "最後" }, data.SubData.Select(l => l.Text));
                // Rounded to three decimals; a one-digit hour (0:00:01.000) and a two-digit one
                // (00:00:03.200) both parse.
                Assert.Equal(new[] { 1.0, 3.2, 60.0 }, data.SubData.Select(l => Math.Round(l.StartTime.Value, 3)));
                Assert.Equal(new[] { 2.5, 5.0, 61.0 }, data.SubData.Select(l => Math.Round(l.EndTime.Value, 3)));
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        // Every text import reads its bytes through CodePageDetector before decoding them.
        [Fact]
        public void CodePageDetectorTellsShiftJisUtf8AndUtf16Apart()
        {
            const string text = "字幕の読み込みが完了しました。日本語のテキストです。";
            // Shift JIS bytes carry no preamble, so the detector must judge by the bytes alone.
            Assert.Equal(932, CodePageDetector.Detect(Encoding.GetEncoding(932).GetBytes(text)).CodePage);
            // Encoding.UTF8.GetBytes adds no BOM, so UTF-8 is also told from the bytes alone.
            Assert.Equal(65001, CodePageDetector.Detect(Encoding.UTF8.GetBytes(text)).CodePage);
            // UTF-16 little-endian with its BOM prepended is expected to come back as code page
            // 1200.
            Assert.Equal(1200, CodePageDetector.Detect(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes(text)).ToArray()).CodePage);
        }
    }
}
