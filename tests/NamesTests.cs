using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObneVel;
using SeldaVex;
using Xunit;
using ZaltaLix;
using TimeSpan = SeldaVex.TimeSpan;

namespace Tests
{
    /// <summary>
    /// The time codes, frame units and layouts that the files named in their own ways, followed
    /// through the code that uses them.
    /// </summary>
    public class NamesTests : IClassFixture<ObneVelLayout>, IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "names-" + Guid.NewGuid().ToString("N"));

        public NamesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Runs an action that ends with a message box and closes the box.</summary>
        private void CloseDialogs(Action action)
        {
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                        dialog.Close();
                };
                timer.Start();
                action();
            }
        }

        // The time-code dialog shows each code with its own frame units: 8, 12 and 24 frames
        // at 24 labels, 10, 15 and 30 at 30 labels, and whole seconds only at 25.
        [Theory]
        [InlineData(TimeCode.NonDropFrames23_976, FrameUnit.OneThirdSecond, "oneThirdSecondsRadioButton", "8 ")]
        [InlineData(TimeCode.NonDropFrames24_0, FrameUnit.HalfSecond, "halfSecondsRadioButton", "12 ")]
        [InlineData(TimeCode.NonDropFrames25_0, FrameUnit.Second, "secondRadioButton", "25 ")]
        [InlineData(TimeCode.DropFrames29_97, FrameUnit.HalfSecond, "halfSecondsRadioButton", "15 ")]
        [InlineData(TimeCode.MilliSeconds, FrameUnit.Normal, "frameRadioButton", "")]
        public void TimeCodeDialogOffersTheFrameUnitsOfEachCode(TimeCode timeCode, FrameUnit frameUnit, string button, string frames)
        {
            using (var dialog = new TimeCodeForm(timeCode, frameUnit, PlayTime.Zero))
            {
                Assert.Equal(timeCode, dialog.TimeCode);
                Assert.Equal(frameUnit, dialog.FrameUnit);
                Assert.StartsWith(frames, dialog.Controls.Find(button, true).Single().Text);
            }
        }

        // The Community's tenth-second code is not among the dialog's codes (the editor never
        // opens it for that code): the dialog falls back to milliseconds.
        [Fact]
        public void TimeCodeDialogHasNoTenthSecondCode()
        {
            using (var dialog = new TimeCodeForm(TimeCode.DeciSeconds, FrameUnit.Normal, PlayTime.Zero))
            {
                Assert.Equal(TimeCode.MilliSeconds, dialog.TimeCode);
            }
        }

        // The duration a row shows is written in the row's time code and read back with that
        // code's own divisor, so every code gives the same 2.5 s (2.4 s at 25 fps).
        [Theory]
        [InlineData(TimeCode.NonDropFrames29_97, 75 / 29.97, 2.5)]
        [InlineData(TimeCode.DropFrames29_97, 75 / 29.97, 2.5)]
        [InlineData(TimeCode.NonDropFrames23_976, 60 / 23.976, 2.5)]
        [InlineData(TimeCode.NonDropFrames24_0, 60 / 24.0, 2.5)]
        [InlineData(TimeCode.NonDropFrames25_0, 60 / 25.0, 2.4)]
        [InlineData(TimeCode.MilliSeconds, 2.5, 2.5)]
        [InlineData(TimeCode.DeciSeconds, 2.5, 2.5)]
        public void DurationOfEveryTimeCodeReadsBackAsTheSameSeconds(TimeCode timeCode, double endTime, double seconds)
        {
            Assert.Equal(seconds * 4, SubLineData.GetMaxLength(PlayTime.Zero, new PlayTime(endTime), 4, timeCode, FrameUnit.Normal), 6);
        }

        // Changing the time code rescales the frame parts of the timing settings: tenths count
        // 10 a second, milliseconds 1000, and the frame codes 30, 24 or 25 (clamped below that).
        // The setters run with no DataManager and no tool bar, as before EditorConfig.Initialize.
        [Fact]
        public void TimeCodeChangeRescalesFramePartsByEachCodesUnit()
        {
            var config = new EditorConfig();
            Assert.Equal(TimeCode.MilliSeconds, config.TimeCode);
            Assert.Equal(300, config.MoveUpSpanFrm);

            config.TimeCode = TimeCode.DeciSeconds;
            Assert.Equal(3, config.MoveUpSpanFrm);
            config.TimeCode = TimeCode.NonDropFrames25_0;
            Assert.Equal(8, config.MoveUpSpanFrm);
            config.MoveUpSpanFrm = 29;
            config.TimeCode = TimeCode.DropFrames29_97;
            Assert.Equal(29, config.MoveUpSpanFrm);
            config.TimeCode = TimeCode.NonDropFrames23_976;
            Assert.Equal(23, config.MoveUpSpanFrm);
            config.TimeCode = TimeCode.MilliSeconds;
            Assert.Equal(958, config.MoveUpSpanFrm);
        }

        // The XSubtitle export writes times in milliseconds with a comma, less the shift, and one
        // layout per position; the import reads both back.
        [Fact]
        public void XSubtitleKeepsMillisecondsAndPositions()
        {
            var data = new ZentalioData { TimeCode = TimeCode.MilliSeconds, ShiftedSpan = new TimeSpan(0.5) };
            data.SubData.Add(new SubLineData { Id = "1", StartTime = new PlayTime(1.734), EndTime = new PlayTime(3.5), Text = "左下", AlignmentEnum = EnumAlignment.BOTTOM_LEFT, ArrangementEnum = EnumArrangement.HEAD });
            data.SubData.Add(new SubLineData { Id = "2", StartTime = new PlayTime(4), EndTime = new PlayTime(5), Text = "縦右", AlignmentEnum = EnumAlignment.RIGHT_TOP, ArrangementEnum = EnumArrangement.CENTER });
            data.SubData.Add(new SubLineData { Id = "3", StartTime = new PlayTime(6), EndTime = new PlayTime(7), Text = "下", AlignmentEnum = EnumAlignment.BOTTOM_CENTER, ArrangementEnum = EnumArrangement.FOOT });
            string file = Path.Combine(dir, "sub.xml");

            CloseDialogs(() => XSubtitleIO.Export(file, data));
            Assert.Contains("starttime=\"00:00:01,234\"", File.ReadAllText(file));

            List<SubLineData> lines = XSubtitleIO.Import(file).SubData;
            Assert.Equal(new[] { 1.234, 3.5, 5.5 }, lines.Select(line => line.StartTime.Value).ToArray(), new PrecisionComparer());
            Assert.Equal("BOTTOM_LEFT RIGHT_TOP BOTTOM_CENTER", string.Join(" ", lines.Select(line => line.AlignmentEnum)));
            // The format knows only "line head" or not, so the foot arrangement comes back centred.
            Assert.Equal("HEAD CENTER CENTER", string.Join(" ", lines.Select(line => line.ArrangementEnum)));
        }

        // Lambda writes DF1 for drop-frame projects, the frames as bare digits, and the position
        // words of each layout.
        [Fact]
        public void LambdaWritesDropFrameTimesAndPositionWords()
        {
            var data = new ZentalioData { TimeCode = TimeCode.DropFrames29_97, FrameUnit = FrameUnit.Normal };
            PlayTime at = PlayTime.FromTimeString("00:01:00:02", TimeCode.DropFrames29_97);
            var layouts = new[]
            {
                (EnumAlignment.BOTTOM_LEFT, EnumArrangement.HEAD, "＠横下\t＠行頭"),
                (EnumAlignment.BOTTOM_CENTER, EnumArrangement.CENTER, "＠横下\t＠中央"),
                (EnumAlignment.BOTTOM_CENTER, EnumArrangement.FOOT, "＠横下\t＠行末"),
                (EnumAlignment.RIGHT_TOP, EnumArrangement.HEAD, "＠縦右\t＠行頭"),
                (EnumAlignment.LEFT_TOP, EnumArrangement.HEAD, "＠縦左\t＠行頭"),
            };
            for (int i = 0; i < layouts.Length; i++)
                data.SubData.Add(new SubLineData { Id = (i + 1).ToString(), StartTime = at + new TimeSpan(i * 2), EndTime = at + new TimeSpan(i * 2 + 1), Text = "字幕", AlignmentEnum = layouts[i].Item1, ArrangementEnum = layouts[i].Item2 });
            string file = Path.Combine(dir, "sub.cap");

            CloseDialogs(() => LambdaIO.Export(file, data, false, Encoding.UTF8, "\t"));
            string[] written = File.ReadAllLines(file).Where(line => line.Length > 0).ToArray();
            Assert.StartsWith("Lambda字幕V4\tDF1+1", written[0]);
            // 00:01:00;02 to 00:01:01;02.
            Assert.Equal("1\t00010002/00010102\t字幕\t＠横下\t＠行頭", written[1]);
            Assert.Equal(layouts.Select(expected => expected.Item3), written.Skip(1).Select(line => line.Substring(line.LastIndexOf("字幕") + 3)));
        }

        private class PrecisionComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 0.0005;
            public int GetHashCode(double value) => 0;
        }
    }
}
