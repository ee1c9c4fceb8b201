/*
 * Tests the ZaltaLix viewer end to end: how captions are parsed, measured and placed, which
 * captions get drawn, how files and settings round-trip, and how the program's dialogs behave.
 * Caption markup goes in through the Caption helper and is checked through the resulting lines,
 * words, sizes and rectangles. DrawSub is inspected through the ShownAssistant subclass. The
 * popups and dialogs are driven as a user would drive them: Slide stands in for a drag, a timer
 * clicks a button inside a modal loop, and OnUiThread lets asynchronous work close a dialog. Tests
 * that touch disk get their own folder from TempDir and delete it at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using SeldaVex;
using Xunit;
using ZaltaLix;
using TimeSpan = SeldaVex.TimeSpan;

namespace Tests
{
    public class ZaltaLixTests
    {
        // Gives access to the indexes of the captions DrawSub decided to show.
        private class ShownAssistant : Assistant
        {
            /// <summary>
            /// Read afresh on each access, so it shows whatever the latest DrawSub call or settings
            /// change left in the field, including null.
            /// </summary>
            public List<int> Shown => displayingSubIndex;
        }

        private static SubEvent Caption(string text, double start, double end, int title, string alignment)
        {
            // Start and End are seconds. Title 0 is shown under every title, as the DrawSub test
            // relies on. Alignment is a name such as bottom or right that the SubEvent maps to an
            // EnumAlignment.
            return new SubEvent { Text = text, Start = start, End = end, Title = title, Alignment = alignment };
        }

        /// <summary>
        /// Joins the characters of a word so it can be compared as a string; the empty closing word
        /// yields "".
        /// </summary>
        private static string Chars(IEnumerable<Charactor> chars) => string.Concat(chars.Select(c => c.Char));

        // The user moving a slider: the bar takes the value and raises Scroll, as the control does.
        private static void Slide(TrackBar bar, int value)
        {
            // Assigning Value raises only ValueChanged, so the protected OnScroll is invoked by
            // reflection to raise the Scroll event a real drag would raise.
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
        }

        // Runs code on this thread as on the program's UI thread, where asynchronous work reports
        // back through the Windows Forms message loop.
        private static T OnUiThread<T>(Func<T> action)
        {
            // Kept so it can be restored in the finally, so later tests on this thread do not
            // inherit the Windows Forms context.
            SynchronizationContext previous = SynchronizationContext.Current;
            // It must be installed before the asynchronous work starts, because that work captures
            // the current context then. ShowDialog's message loop then runs the completion
            // callbacks that close the form.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try { return action(); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        private static string TempDir()
        {
            // The "N" format gives the GUID as bare hex digits, so each call makes a fresh folder.
            // Each test deletes its folder only after all its asserts pass.
            string dir = Path.Combine(Path.GetTempPath(), "zaltalix-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CaptionTextBecomesLinesOfWordsWithRuby()
        {
            // {\r1} opens a ruby base, {\r2} starts its reading, {\r0} ends the ruby, \N breaks
            // the line and {\i1} turns on italics.
            SubEvent sub = Caption(@"{\r1}字幕{\r2}じまく{\r0}です\N{\i1}二行", 1, 2, 0, "bottom");

            Assert.Equal(2, sub.Lines.Count);
            List<Word> first = sub.Lines[0].Boxes.Single().Words;
            // The ruby base is one word carrying its reading; other characters are one word each,
            // and an empty character closes the line.
            Assert.Equal(new[] { "字幕", "で", "す", "" }, first.Select(w => Chars(w.Text)));
            Assert.Equal("じまく", Chars(first[0].Ruby));
            Assert.True(first[0].HasRubyOrMark);
            // {\i1} makes the following characters italic.
            Assert.All(sub.Lines[1].Boxes.Single().Words.Take(2), w => Assert.True(w.Text[0].IsItalic));
            Assert.False(first[1].Text[0].IsItalic);
        }

        [Fact]
        public void AlignmentNamesOfTheFileChooseDirectionAndUnknownOnesAreIgnored()
        {
            SubEvent sub = Caption("あ", 1, 2, 0, "right");
            // "right" maps to RIGHT_TOP and makes the caption vertical; "left" is vertical as
            // well, while "bottom_left" is horizontal.
            Assert.Equal(EnumAlignment.RIGHT_TOP, sub.AlignmentEnum);
            Assert.True(sub.IsVertical);
            sub.Alignment = "left";
            Assert.True(sub.IsVertical);
            sub.Alignment = "bottom_left";
            Assert.False(sub.IsVertical);
            sub.Alignment = "middle";
            // "middle" is not a known name, so the previous value stays in place.
            Assert.Equal("bottom_left", sub.Alignment);
            sub.Arrangement = "foot";
            Assert.Equal(EnumArrangement.FOOT, sub.ArrangementEnum);
        }

        [Fact]
        public void RubyMakesRoomAboveAHorizontalLineAndBesideAVerticalOne()
        {
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 20f))
            using (var rubyFont = new Font(FontFamily.GenericSansSerif, 10f))
            {
                // The base font's height is the unit for both line sizes.
                float h = font.GetHeight(g);
                Line plain = Caption("字幕", 1, 2, 0, "bottom").Lines[0];
                Line ruby = Caption(@"{\r1}字幕{\r2}じまく{\r0}", 1, 2, 0, "bottom").Lines[0];

                Assert.Equal(h, plain.GetSize(g, font, rubyFont, false).Height, 3);
                // The ruby band adds half a line: with height h the line becomes 1.5 h. The last
                // argument true measures a vertical line, so the same amounts appear as widths.
                Assert.Equal(h * 1.5f, ruby.GetSize(g, font, rubyFont, false).Height, 3);
                Assert.Equal(h, plain.GetSize(g, font, rubyFont, true).Width, 3);
                Assert.Equal(h * 1.5f, ruby.GetSize(g, font, rubyFont, true).Width, 3);
            }
        }

        [Fact]
        public void CaptionRectangleFollowsAlignmentBelowOrBesideTheVideo()
        {
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 20f))
            using (var caption = new Panel { Size = new Size(640, 480) })
            using (var screen = new Panel { Bounds = new Rectangle(100, 0, 400, 300) })
            using (var sign = new Panel { Size = new Size(200, 360), Visible = false })
            {
                // Drawn on the caption panel: centred below the video ...
                RectangleF bottom = Caption("字幕です", 1, 2, 0, "bottom").CalcurateRectangle(screen, sign, caption, g, font, true);
                // Centred across the 640-pixel caption panel.
                Assert.Equal((640 - bottom.Width) / 2, bottom.X, 3);
                // The video ends at 0 + 300, and the caption sits 20 pixels below it at 320.
                Assert.Equal(320f, bottom.Y, 3);
                // ... or below the sign screen when that is shown and taller.
                sign.Visible = true;
                // The sign panel is 360 tall at the top of the panel, so the caption moves to 360
                // + 20 = 380.
                Assert.Equal(380f, Caption("字幕", 1, 2, 0, "bottom").CalcurateRectangle(screen, sign, caption, g, font, true).Y, 3);

                // A vertical caption of two lines stands right of the video, one column per line.
                SubEvent vertical = Caption(@"縦\N書き", 1, 2, 0, "right");
                RectangleF right = vertical.CalcurateRectangle(screen, sign, caption, g, font, true);
                // The video's right edge is 100 + 400 = 500, so the caption goes 20 pixels to its
                // right at 520, and 20 pixels down.
                Assert.Equal(new PointF(520f, 20f), right.Location);
                // Two lines give two columns, each one base line high.
                Assert.Equal(2 * font.GetHeight(g), right.Width, 3);

                // Overlaid on the video, it keeps a 7 % margin from the top-right corner.
                RectangleF overlay = vertical.CalcurateRectangle(screen, sign, caption, g, font, false);
                // Passing false places the caption in the video's own coordinates. 7 % of 400 is
                // 28 and 7 % of 300 is 21, so X = 400 − 28 − width and Y = 21.
                Assert.Equal(400 - (28 + overlay.Width), overlay.X, 3);
                Assert.Equal(21f, overlay.Y, 3);
            }
        }

        [Fact]
        public void DrawSubShowsTheCaptionsOfTheTitleAtThePosition()
        {
            var config = new ViewerConfig(EnumEdition.Otomi);
            var assistant = new ShownAssistant();
            assistant.SubEvents.Add(Caption("どのタイトルでも", 1.0, 3.0, 0, "bottom"));
            // Caption 0 is for any title and runs from 1 to 3 s; caption 1 is only for title 2 and
            // runs from 2 to 4 s.
            assistant.SubEvents.Add(Caption("タイトル2だけ", 2.0, 4.0, 2, "right"));

            using (var form = new Form { ClientSize = new Size(640, 480) })
            using (var screen = new ScreenPanel { Size = new Size(400, 300) })
            using (var caption = new Panel { Dock = DockStyle.Fill })
            using (var sign = new SubScreenPanel())
            {
                caption.Controls.Add(screen);
                form.Controls.Add(caption);
                // Showing the form creates the panels' window handles before the assistant is
                // wired to them.
                form.Show();
                assistant.Initialize(null, null, screen, caption, sign, ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG, SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG, config);

                assistant.DrawSub(1, new PlayTime(2.5));
                // Under title 1 at 2.5 s only caption 0 qualifies, because caption 1 belongs to
                // title 2.
                Assert.Equal(new[] { 0 }, assistant.Shown);
                assistant.DrawSub(2, new PlayTime(2.5));
                Assert.Equal(new[] { 0, 1 }, assistant.Shown);
                // The end time is no longer part of a caption.
                assistant.DrawSub(2, new PlayTime(3.0));
                // At exactly 3.0 s caption 0 has ended, so a caption's time range includes its
                // start but not its end.
                Assert.Equal(new[] { 1 }, assistant.Shown);
                assistant.DrawSub(2, new PlayTime(5.0));
                Assert.Empty(assistant.Shown);

                // Captions switched off in the settings are cleared and no longer drawn.
                assistant.DrawSub(2, new PlayTime(2.5));
                // Only once the config knows the assistant does switching SubEnabled off reach the
                // assistant.
                config.Initialize(EnumEdition.Otomi, null, null, assistant, null, null, null, null);
                config.SubEnabled = false;
                // The list is cleared to null rather than left empty.
                Assert.Null(assistant.Shown);
                assistant.DrawSub(2, new PlayTime(2.5));
                Assert.Null(assistant.Shown);
            }
        }

        [Fact]
        public void AssistantWithTwoCaptionsSurvivesTheEncryptedFileAndThePlainOne()
        {
            string dir = TempDir();
            var assistant = new Assistant();
            assistant.SubEvents.Add(Caption(@"{\r1}字幕{\r2}じまく{\r0}\N二行目", 1.5, 3.25, 0, "bottom_left"));
            assistant.SubEvents.Add(Caption("縦書き", 4.0, 6.0, 2, "right"));
            assistant.SubEvents[1].Arrangement = "center";

            string encrypted = Path.Combine(dir, "a.oxv");
            Assistant.ToEncryptoXml(encrypted, assistant);
            // The caption text must not appear in the file as readable UTF-8.
            Assert.DoesNotContain("字幕", File.ReadAllText(encrypted, Encoding.UTF8));
            // The player opens every .oxv through FromXml, which falls back to the encrypted form.
            Assistant back = Assistant.FromXml(encrypted, out TimeSpan shift);

            // The encrypted file comes back with a 0.4 s time shift; the plain copy written below
            // reads back with 0.
            Assert.Equal(0.4, shift.Value, 6);
            // DirectoryName is the folder the file was read from.
            Assert.Equal(dir, back.DirectoryName);
            Assert.Equal(2, back.SubEvents.Count);
            Assert.Equal(assistant.SubEvents[0].Text, back.SubEvents[0].Text);
            Assert.Equal(2, back.SubEvents[0].Lines.Count);
            Assert.Equal(1.5, back.SubEvents[0].StartTime.Value, 6);
            Assert.Equal(3.25, back.SubEvents[0].EndTime.Value, 6);
            Assert.Equal(EnumAlignment.BOTTOM_LEFT, back.SubEvents[0].AlignmentEnum);
            Assert.Equal(2, back.SubEvents[1].Title);
            Assert.Equal(EnumAlignment.RIGHT_TOP, back.SubEvents[1].AlignmentEnum);
            Assert.Equal(EnumArrangement.CENTER, back.SubEvents[1].ArrangementEnum);

            string plain = Path.Combine(dir, "b.oxv");
            // Writes the loaded assistant out again, this time unencrypted.
            Assistant.ToXml(plain, back);
            Assert.Equal("縦書き", Assistant.FromXml(plain, out shift).SubEvents[1].Text);
            Assert.Equal(0.0, shift.Value, 6);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void VideoSizeAndFontSizePopupsFollowTheSettingsAndWriteThemBack()
        {
            var config = new ViewerConfig(EnumEdition.Otomi);
            // Both popups get the config by reference and edit the same settings object.
            using (var videoSizeForm = new VideoSizeForm(ref config))
            using (var fontSizeForm = new FontSizeForm(ref config))
            {
                // Registering the popups with the config is what lets a setting changed elsewhere
                // move their sliders.
                config.Initialize(EnumEdition.Otomi, null, null, null, null, videoSizeForm, fontSizeForm, null);
                videoSizeForm.SetValue();
                fontSizeForm.SetValue();
                TrackBar videoBar = videoSizeForm.Controls.OfType<TrackBar>().Single();
                TrackBar fontBar = fontSizeForm.Controls.OfType<TrackBar>().Single();
                // The video slider counts ScreenRatio in 5 % steps (0.70 × 20 = 14); the font
                // slider holds the point size itself.
                Assert.Equal(14, videoBar.Value);
                Assert.Equal(24, fontBar.Value);

                // A setting changed elsewhere (the settings dialog) moves the slider ...
                config.ScreenRatio = 0.85;
                config.SubFontSize = 40;
                // 0.85 × 20 = 17.
                Assert.Equal(17, videoBar.Value);
                Assert.Equal(40, fontBar.Value);
                // ... and a value beyond its range puts it at the end.
                config.ScreenRatio = 1.5;
                config.SubFontSize = 8;
                // 1.5 × 20 = 30 is past the video slider's range, and 8 points is below the font
                // slider's, so each slider is clamped to its end.
                Assert.Equal(videoBar.Maximum, videoBar.Value);
                Assert.Equal(fontBar.Minimum, fontBar.Value);

                // Moving a slider writes the setting at once.
                Slide(videoBar, 12);
                Slide(fontBar, 52);
                // Slider position 12 is 12 / 20 = 0.6, which the slider's accessible name shows as
                // 60%.
                Assert.Equal(0.6, config.ScreenRatio, 6);
                Assert.Equal(52f, config.SubFontSize);
                Assert.EndsWith("60%", videoBar.AccessibleName);
            }
        }

        [Fact]
        public void VolumePopupShowsMuteStateOfTheSettings()
        {
            var config = new ViewerConfig(EnumEdition.Otomi);
            using (var volumeForm = new VolumeForm(ref config))
            {
                config.Initialize(EnumEdition.Otomi, null, null, null, null, null, null, volumeForm);
                volumeForm.Show();
                // Written as 130, read back as 100 on the next line: the guide volume is capped.
                config.GuideVolume = 130;
                config.IsGuideMute = false;
                config.IsVideoMute = true;
                TrackBar[] bars = volumeForm.Controls.OfType<TrackBar>().ToArray();
                Button[] buttons = volumeForm.Controls.OfType<Button>().ToArray();

                Assert.Equal(100, config.GuideVolume);
                Assert.All(buttons, b => Assert.NotNull(b.Image));
                // Of each mute / unmute pair at the same place only one is shown.
                Assert.Equal(2, buttons.Count(b => b.Visible));
                // The slider on the left is disabled while the video is muted, so it is the video
                // volume; the guide slider on the right stays enabled.
                Assert.False(bars.Single(b => b.Left < 50).Enabled);
                Assert.True(bars.Single(b => b.Left > 50).Enabled);
                config.IsVideoMute = false;
                Assert.All(bars, b => Assert.True(b.Enabled));
            }
        }

        [Fact]
        public void PlayerButtonImagesAreEmbedded()
        {
            foreach (string name in new[] { "Play", "Pause", "Stop", "PlayPrevChapter", "PlayNextChapter", "ApplyFullScreen",
                "ReleaseFullScreen", "TimeShift", "VideoSize", "FontSize", "Volume" })
            {
                // Bitmap(Type, string) loads the image from a manifest resource in Player's
                // assembly and namespace; every button image must be 24 by 24.
                using (var image = new Bitmap(typeof(Player), name + "Image.png"))
                {
                    Assert.Equal(new Size(24, 24), image.Size);
                }
            }
        }

        [Fact]
        public void DriveDialogReturnsTheChosenDrive()
        {
            var root = new DriveInfo(Path.GetPathRoot(Path.GetTempPath()));
            // The same drive is listed twice, so choosing index 1 still gives a known name.
            var drives = new List<DriveInfo> { root, root };
            using (var form = new DriveSelectForm(drives, "DVD"))
            {
                Assert.Contains("DVD", form.Controls.OfType<Label>().Single().Text);
                // ShowDialog blocks this thread, so a Windows Forms timer does the choosing from
                // inside the dialog's message loop.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Stopped first so the tick runs only once.
                    timer.Stop();
                    form.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
                    ((Button)form.AcceptButton).PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(drives[1].Name, form.DriveName);
                form.Controls.OfType<ListBox>().Single().SelectedIndex = -1;
                // With nothing selected, DriveName is the empty string.
                Assert.Equal(string.Empty, form.DriveName);
            }
        }

        [Fact]
        public void DownloadDialogClosesWithTheOutcomeOfTheDownload()
        {
            string dir = TempDir();
            string source = Path.Combine(dir, "src.oxv");
            // WebClient also handles file URIs, so a local file serves as the download source with
            // no network.
            File.WriteAllText(source, "字幕データ");

            DialogResult Download(string from, string to) => OnUiThread(() =>
            {
                using (var web = new WebClient())
                using (var form = new DownloadingForm(web))
                {
                    // Started before ShowDialog. The form was built around this WebClient and
                    // closes itself when the download completes.
                    web.DownloadFileAsync(new Uri(from), to);
                    return form.ShowDialog();
                }
            });

            Assert.Equal(DialogResult.OK, Download(source, Path.Combine(dir, "got.oxv")));
            Assert.Equal("字幕データ", File.ReadAllText(Path.Combine(dir, "got.oxv")));
            // A missing source ends the dialog with Abort instead of OK.
            Assert.Equal(DialogResult.Abort, Download(Path.Combine(dir, "missing.oxv"), Path.Combine(dir, "none.oxv")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ZipDialogSavesAndExtractsAndReportsAFailure()
        {
            string dir = TempDir();
            string zipName = Path.Combine(dir, "a.oxz");
            DialogResult Run(ZipFile zip, ZipActionType action, string path) => OnUiThread(() =>
            {
                using (var form = new ZipProgressForm(zip, action, path))
                {
                    return form.ShowDialog();
                }
            });

            using (var zip = new ZipFile(Encoding.UTF8))
            {
                zip.AddEntry("a.oxv", "一");
                zip.AddEntry("b.png", new byte[] { 1, 2, 3 });
                // Saving a zip with a text entry and a binary entry closes the dialog with OK.
                Assert.Equal(DialogResult.OK, Run(zip, ZipActionType.Save, zipName));
            }
            using (var zip = new ZipFile(zipName, Encoding.UTF8))
            {
                // Extracts into a folder named out; the checks below compare both entries byte for
                // byte.
                Assert.Equal(DialogResult.OK, Run(zip, ZipActionType.ExtractAll, Path.Combine(dir, "out")));
            }
            Assert.Equal("一", File.ReadAllText(Path.Combine(dir, "out", "a.oxv")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(dir, "out", "b.png")));

            using (var zip = new ZipFile(Encoding.UTF8))
            {
                zip.AddEntry("a.oxv", "一");
                // Saving into a folder that does not exist fails, and the dialog reports this as
                // Abort.
                Assert.Equal(DialogResult.Abort, Run(zip, ZipActionType.Save, Path.Combine(dir, "no-such-folder", "a.oxz")));
            }
            Directory.Delete(dir, true);
        }
    }
}
