/*
 * Tests the editor's dialogs and the tagged subtitle text box directly, without running the
 * application: layout, round trips of tagged text, style editing, and the paths from sliders to
 * the player. The class takes ObneVelLayout as an xUnit class fixture, so one instance is shared
 * across its tests. Each test builds its own forms, and NewDshow builds a ProbedDshow that exposes
 * the gains it was given. Three tests replace the static EditorConfig.Current before reading it.
 * Slider moves go through TrackBar's protected OnScroll so that Scroll handlers run, and modal
 * dialogs go through ShowModal, whose guard closes them after ten seconds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrariDex;
using ObneVel;
using SeldaVex;
using Xunit;
using ZaltaLix;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    public class FormsTests : IClassFixture<ObneVelLayout>
    {
        // The player keeps the gains it was given in a protected field; this shows them.
        private class ProbedDshow : DshowControler
        {
            /// <summary>
            /// Passes a fixed message id; no test in this class waits for the player's notify
            /// message.
            /// </summary>
            public ProbedDshow(Control owner, ref Timer timer) : base(owner, ref timer, 0x8001) { }
            public float[] AppliedGains => gains;
        }

        // Joins the settings to the player and the speed popup, as EditorConfig.Initialize does,
        // or holds the dash and the custom colours of the colour dialog.
        private class LinkedConfig : EditorConfig
        {
            /// <summary>
            /// Setting the protected dshow field lets a change to SpeedRatio reach the player, as
            /// the speed test checks.
            /// </summary>
            public LinkedConfig(DshowControler player) : base(EnumEdition.OkosukeCommunity) { dshow = player; }
            public LinkedConfig(string dash, params Color[] colors) : base(EnumEdition.OkosukeCommunity)
            {
                DashString = dash;
                // ToWin32 stores each colour as an int in 0x00BBGGRR order, as the colour dialog
                // keeps its custom colours.
                DialogColors = colors.Select(ColorTranslator.ToWin32).ToArray();
            }
            /// <summary>
            /// Once linked, a change to SpeedRatio also moves the form's bar.
            /// </summary>
            public void Link(SpeedRatioForm form) { speedRatioForm = form; }
        }

        /// <summary>
        /// Italic, colour and ruby tags, a \N line break and a \D dash. The box shows this as
        /// "斜体と赤と漢字\n二行目―": tags hidden, the ruby reading left out, \N as one newline and \D as
        /// "―". Positions in the shown text start with 斜 at 0.
        /// </summary>
        private const string Tagged = @"{\i1}斜体{\i0}と{\c0xFFFF0000}赤{\c0xFFFFFFFF}と{\r1}漢字{\r2}かんじ{\r0}\N二行目\D";

        private static ProbedDshow NewDshow()
        {
            var timer = new Timer();
            return new ProbedDshow(new Panel(), ref timer);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every level of children. Single throws when the name matches no control or
            // more than one, so a renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static SubTextEditingTextBox NewBox(string tagged, bool vertical = false)
        {
            var form = new Form();
            var box = new SubTextEditingTextBox();
            form.Controls.Add(box);
            // The form is shown before Initialize, so the box already has a handle. Callers
            // dispose it through FindForm.
            form.Show();
            box.Initialize(tagged, null, vertical);
            return box;
        }

        // The user moving a slider: the bar takes the value and raises Scroll, as the control does.
        private static void Slide(TrackBar bar, int value)
        {
            // Setting Value only raises ValueChanged. Invoking the protected OnScroll also raises
            // Scroll, so handlers bound to Scroll run as they would for a drag.
            bar.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
        }

        // Shows the dialog modally; the action runs once it is up, and a guard closes it after ten seconds.
        private static DialogResult ShowModal(Form form, Action<Form> whenShown = null)
        {
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { guard.Stop(); form.Close(); };
            // The guard starts only once the dialog is up, so the ten seconds count from display.
            // whenShown runs inside the modal loop on the UI thread.
            form.Shown += (s, e) => { guard.Start(); whenShown?.Invoke(form); };
            // Close on a modal form ends ShowDialog with DialogResult.Cancel, so a dialog that
            // never finishes returns instead of blocking the run.
            try { return form.ShowDialog(); }
            finally { guard.Dispose(); }
        }

        private static string WriteWave(string directory, string name)
        {
            // 0.5 s of 8 kHz 16-bit mono PCM.
            string path = Path.Combine(directory, name);
            // 4000 samples at 8000 Hz is 0.5 s. Sin scaled by 8000 stays within ±8000.
            var samples = Enumerable.Range(0, 4000).Select(i => (short)(Math.Sin(i / 10.0) * 8000)).ToArray();
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("RIFF".ToCharArray()); writer.Write(36 + samples.Length * 2); writer.Write("WAVE".ToCharArray());
                writer.Write("fmt ".ToCharArray()); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                // Mono: byte rate 8000 × 2 = 16000 and block align 2. The RIFF size above is 36 +
                // 8000 = 8036.
                writer.Write(8000); writer.Write(16000); writer.Write((short)2); writer.Write((short)16);
                writer.Write("data".ToCharArray()); writer.Write(samples.Length * 2);
                foreach (var sample in samples) writer.Write(sample);
            }
            return path;
        }

        [Fact]
        public void CommunityDialogsOpenLabelledWithEveryControlInside()
        {
            EditorConfig.Current = new EditorConfig(EnumEdition.OkosukeCommunity);
            EditorConfig config = EditorConfig.Current;
            // EditorConfigForm takes its config by ref as a ViewerConfig, so a variable of that
            // type is needed.
            ViewerConfig viewerConfig = config;
            var dshow = NewDshow();
            // Factories, so each dialog is created inside the loop and disposed before the next
            // one is made.
            var dialogs = new Func<Control>[]
            {
                () => new SpeedRatioForm(config),                                                            // J34
                () => new EqualizerForm(dshow),                                                              // J35
                () => new TextForm("ルビの編集", "かんじ"),                                                    // J12
                () => new SubEditingControl { Size = new Size(630, 277) },                                   // J12
                () => new TimeForm(PlayTime.Zero, TimeCode.NonDropFrames29_97, FrameUnit.Normal, "タイムサーチ"), // J28
                () => new ObneVel.TimeShiftForm(TimeCode.NonDropFrames29_97, true, PlayTime.Zero, dshow),   // J48
                () => new EditorConfigForm(ref viewerConfig),                                                // J47
                () => new LengthConfigForm(config.LengthDictionary),                                         // J47
                () => new RenumberForm(),                                                                    // J50
                () => new DvdTitleForm(2),                                                                   // J64
                () => new WaitMessageForm(),                                                                 // J66
                () => new EditingForm(@"一行目\N二行目", SystemFonts.DefaultFont, true),                       // J70
            };
            foreach (var create in dialogs)
            {
                Control dialog = create();
                // A control that is not a Form is hosted in a new form sized to its own size. The
                // collection initializer adds the control to that form.
                using (Form form = dialog as Form ?? new Form { ClientSize = dialog.Size, Controls = { dialog } })
                {
                    form.Show();
                    // Lets load and layout handlers run before positions and texts are read.
                    Application.DoEvents();
                    void Check(Control parent)
                    {
                        // Only visible children are checked, each against the client area of its
                        // own parent, and then recursively into their own children.
                        foreach (Control c in parent.Controls.Cast<Control>().Where(c => c.Visible))
                        {
                            string where = dialog.GetType().Name + "." + c.Name;
                            // A button with a non-default back colour counts as a colour swatch
                            // and may have no text.
                            bool swatch = c is Button && c.BackColor != SystemColors.Control;
                            if ((c is ButtonBase || c is Label || c is GroupBox) && !swatch)
                                Assert.False(string.IsNullOrEmpty(c.Text), where + " has no text");
                            Assert.True(c.Left >= 0 && c.Top >= 0 && c.Right <= parent.ClientSize.Width && c.Bottom <= parent.ClientSize.Height,
                                where + " lies outside " + parent.Name);
                            Check(c);
                        }
                    }
                    Check(form);
                }
            }
        }

        [Fact]
        public void RowEditorShowsTaggedTextAndCommitsTheItalicSwitch()
        {
            var editor = new SubEditingControl();
            var form = new Form { ClientSize = new Size(630, 277), Controls = { editor } };
            form.Show();
            var line = new SubLineData { Text = Tagged };
            bool changed = false;
            editor.LineDataChanged += (s, e) => changed = true;
            editor.EndEdit += (s, e) => { };

            // Assigning LineData loads the line's tagged text into the inner text box.
            editor.LineData = line;
            var box = Find<SubTextEditingTextBox>(editor, "subTextEditingTextBox");
            Assert.Equal(Tagged, box.TaggedText);
            Assert.Equal("斜体と赤と漢字\n二行目―", box.Text);

            // "と赤" (plain, then red) is selected, so switching makes both italic.
            box.Select(2, 2);
            // Selection 2..3 is "と赤". The italic run now reaches through 赤, and {\i0} moves to
            // just before the colour tag that follows.
            box.SwitchItalic();
            // Commit writes the box back into line.Text and raises LineDataChanged.
            editor.Commit();

            Assert.True(changed);
            Assert.Equal(@"{\i1}斜体と{\c0xFFFF0000}赤{\i0}{\c0xFFFFFFFF}と{\r1}漢字{\r2}かんじ{\r0}\N二行目\D", line.Text);
            form.Dispose();
        }

        [Fact]
        public void MenuSubtitleReadsBackUnchanged()
        {
            EditorConfig.Current = new EditorConfig(EnumEdition.OkosukeCommunity);
            string menu = @"{\h1}{\i1}10{\h0}月{\i0}{\c0xFF00FFFF}の\,{\r1}予定{\r2}よてい{\r0}\\";
            using (var form = new MenuSubForm(menu))
            {
                // Reading SubRaw back must give exactly the string given, including the \h box,
                // the \, and \\ escapes and the ruby group.
                Assert.Equal(menu, form.SubRaw);
            }
        }

        [Fact]
        public void TypingKeepsTheStylesAroundTheCaret()
        {
            var box = NewBox(Tagged);
            // Typing inside a ruby base extends it, right after it does not; typing in italic stays italic.
            box.Select(6, 0); box.SelectedText = "X";
            box.Select(8, 0); box.SelectedText = "Y";
            box.Select(1, 0); box.SelectedText = "Z";
            string typed = @"{\i1}斜Z体{\i0}と{\c0xFFFF0000}赤{\c0xFFFFFFFF}と{\r1}漢X字{\r2}かんじ{\r0}Y";
            Assert.Equal(typed + @"\N二行目\D", box.TaggedText);

            // Deleting the line break joins the lines; pasted text is taken as it is, not as tags.
            box.Select(10, 1); box.SelectedText = "";
            Assert.Equal(typed + @"二行目\D", box.TaggedText);
            // Backslashes in pasted text are doubled and CRLF becomes \N, so the paste reads back
            // as literal text, not as tags.
            box.Select(box.TextLength, 0); box.Paste(@"{\i1}a\b" + "\r\nc");
            Assert.Equal(typed + @"二行目\D{\\i1}a\\b\Nc", box.TaggedText);

            // Undo goes back one change at a time, redo forward again.
            var keys = typeof(SubTextEditingTextBox).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            keys.Invoke(box, new object[] { new Message(), Keys.Control | Keys.Z });
            Assert.Equal(typed + @"二行目\D", box.TaggedText);
            keys.Invoke(box, new object[] { new Message(), Keys.Control | Keys.Y });
            Assert.Equal(typed + @"二行目\D{\\i1}a\\b\Nc", box.TaggedText);

            // Between two equal characters the caret tells where the new one went.
            box.TaggedText = @"{\i1}あ{\i0}あ";
            // Caret 1 lies between the italic あ and the plain one. The new character joins the
            // italic run before the caret.
            box.Select(1, 0); box.SelectedText = "あ";
            Assert.Equal(@"{\i1}ああ{\i0}あ", box.TaggedText);
            box.FindForm().Dispose();
        }

        [Fact]
        public void StylesFollowTheSelection()
        {
            // The dash string and the two dialog colours come from the global config, so the box
            // reads them from EditorConfig.Current.
            EditorConfig.Current = new LinkedConfig("→", Color.Yellow, Color.Cyan);
            var box = NewBox(@"あいう\Nえお");

            // Italic: a partly italic selection becomes all italic, then plain again.
            box.Select(1, 1); box.SwitchItalic();
            // After the first switch only い is italic, so あい is partly italic and SelectionItalic
            // is false.
            box.Select(0, 2); Assert.False(box.SelectionItalic); box.SwitchItalic();
            Assert.Equal(@"{\i1}あい{\i0}う\Nえお", box.TaggedText);
            box.SwitchItalic();
            Assert.Equal(@"あいう\Nえお", box.TaggedText);

            // General colours: white, then the dialog's colours, forward and backward round the list.
            box.Select(2, 1); box.SwitchColor(false);
            // Colours cycle white, Yellow, Cyan. Forward from white gives Yellow, 0xFFFFFF00 in
            // the tag's ARGB. A white tag closes the run after the \N.
            Assert.Equal(@"あい{\c0xFFFFFF00}う\N{\c0xFFFFFFFF}えお", box.TaggedText);
            box.SwitchColor(false); box.SwitchColor(false);
            Assert.Equal(@"あいう\Nえお", box.TaggedText);
            // Two more forward steps pass Cyan and wrap to white, which writes no tag. A backward
            // step from white wraps to the last colour, Cyan, 0xFF00FFFF.
            box.SwitchColor(true);
            Assert.Equal(@"あい{\c0xFF00FFFF}う\N{\c0xFFFFFFFF}えお", box.TaggedText);

            // Ruby: a group is edited whole from a part of it and an empty reading removes it;
            // selections over a line break or over two groups cannot take one.
            box.Select(0, 2); box.ChangeRuby("ab");
            box.Select(1, 1); Assert.Equal("ab", box.SelectionRuby); box.ChangeRuby("cd");
            Assert.Equal(@"{\r1}あい{\r2}cd{\r0}{\c0xFF00FFFF}う\N{\c0xFFFFFFFF}えお", box.TaggedText);
            // Shown positions are あ0 い1 う2, newline 3, え4 お5. Selection 2..4 spans the line break.
            box.Select(2, 3); Assert.False(box.CanEditRuby);
            box.Select(4, 1); box.ChangeRuby("e");
            // Selection 0..4 covers the あい group and the え group.
            box.Select(0, 5); Assert.False(box.CanEditRuby);
            box.Select(0, 1); box.ChangeRuby("");
            Assert.Equal(@"あい{\c0xFF00FFFF}う\N{\c0xFFFFFFFF}{\r1}え{\r2}e{\r0}お", box.TaggedText);

            // Horizontal-in-vertical boxes only in vertical text; the dash follows the settings.
            box.Select(5, 1); Assert.False(box.CanSwitchBoxDirection);
            box.IsVertical = true; box.SwitchBoxDirection();
            // Position 6 is after お inside the new \h box, so the dash lands in that box. The dash
            // is the config's "→".
            box.Select(6, 0); box.InsertDash();
            Assert.Equal(@"あい{\c0xFF00FFFF}う\N{\c0xFFFFFFFF}{\r1}え{\r2}e{\r0}{\h1}お→{\h0}", box.TaggedText);
            // ClearStyles removes every tag but keeps \N and the dash character as plain text.
            box.Select(0, box.TextLength); box.ClearStyles();
            Assert.Equal(@"あいう\Nえお→", box.TaggedText);
            box.FindForm().Dispose();
        }

        [Fact]
        public void EqualizerGainsReachThePlayer()
        {
            var dshow = NewDshow();
            using (var form = new EqualizerForm(dshow))
            {
                form.Show();
                // Bars are named from 1, so gainBar3 and gainBar8 set entries 2 and 7 of the eight
                // gains.
                Slide(Find<TrackBar>(form, "gainBar3"), 6);
                Slide(Find<TrackBar>(form, "gainBar8"), -15);
                Assert.Equal(new float[] { 0, 0, 6, 0, 0, 0, 0, -15 }, dshow.AppliedGains);
                Assert.Equal(dshow.AppliedGains, form.Gains);
                Find<Button>(form, "flatButton").PerformClick();
                // The flat button sets all eight gains to zero.
                Assert.Equal(new float[8], dshow.AppliedGains);
            }
        }

        [Fact]
        public void SpeedRatioReachesThePlayerRate()
        {
            var dshow = NewDshow();
            var config = new LinkedConfig(dshow);
            using (var form = new SpeedRatioForm(config))
            {
                form.Show();
                config.Link(form);
                var bar = Find<TrackBar>(form, "speedRatioBar");
                // Bar units are tenths: 15 gives a rate of 1.5 and the label "×1.5".
                Slide(bar, 15);
                Assert.Equal(1.5, dshow.Rate);
                Assert.Equal("×1.5", Find<Label>(form, "speedRatioLabel").Text);
                // A value outside 0.1–4.0 falls back to the normal speed, and the bar follows.
                config.SpeedRatio = 5;
                Assert.Equal(1.0, dshow.Rate);
                Assert.Equal(10, bar.Value);
                Slide(bar, 40);
                // From the bar's value 40 (4.0), reset returns the rate to 1.0.
                Find<Button>(form, "resetButton").PerformClick();
                Assert.Equal(1.0, dshow.Rate);
            }
        }

        [Fact]
        public void WaitProgressClosesWithTheOutcomeOfItsWork()
        {
            string dir = Path.Combine(Path.GetTempPath(), "forms-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var dshow = NewDshow();
            string media = WriteWave(dir, "media.wav");
            string cache = Directory.CreateDirectory(Path.Combine(dir, "Wave")).FullName;
            string text = Path.Combine(dir, "notes.txt");
            File.WriteAllText(text, "not a media file");

            // The audio extraction as the editor runs it: done is OK, a file that cannot be read is Cancel.
            DoWorkEventHandler Extract(string file) => (sender, e) => dshow.ConvertSoundWaveFile(cache, file, (BackgroundWorker)sender, e);
            using (var form = new WaitProgressForm("音声データを取り出しています", Extract(media)))
                Assert.Equal(DialogResult.OK, ShowModal(form));
            // One cache file for the media after the OK run.
            Assert.Single(Directory.GetFiles(cache, "media_*.wav"));
            using (var form = new WaitProgressForm("音声データを取り出しています", Extract(text)))
                Assert.Equal(DialogResult.Cancel, ShowModal(form));

            // The cancel button asks the work to stop and the dialog waits for it.
            DoWorkEventHandler untilCancelled = (sender, e) =>
            {
                var worker = (BackgroundWorker)sender;
                while (!worker.CancellationPending) Thread.Sleep(10);
                e.Cancel = true;
            };
            using (var form = new WaitProgressForm("待っています", untilCancelled))
                Assert.Equal(DialogResult.Cancel, ShowModal(form, f => ((Button)f.CancelButton).PerformClick()));

            // Work that throws closes the dialog as failed.
            using (var form = new WaitProgressForm("失敗します", (sender, e) => { throw new IOException(); }))
                Assert.Equal(DialogResult.Abort, ShowModal(form));
            // Runs only if every assert passed; a failed assert leaves this folder behind.
            Directory.Delete(dir, true);
        }
    }
}
