using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ObneVel;
using SeldaVex;
using Xunit;
using ZaltaLix;
using TimeSpan = SeldaVex.TimeSpan;

namespace Tests
{
    /// <summary>
    /// The subtitle grid manager, built as DataManager.Initialize builds it, on a real grid laid
    /// out like the Community main form: the title column is passed but not in the grid. There is no
    /// DataManager (it does not load under Mono, README) and the editor is a bare instance (its
    /// constructor builds the whole window), so their own updates fail quietly in the try/catch.
    /// </summary>
    public class SubGridEditManagerTests : IClassFixture<ObneVelLayout>, IDisposable
    {
        private readonly Form form = new Form { Width = 900, Height = 500 };
        private readonly Grid grid = new Grid { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        private readonly DataGridViewImageColumn locked = new DataGridViewImageColumn(), layout = new DataGridViewImageColumn();
        private readonly DataGridViewTextBoxColumn id = new DataGridViewTextBoxColumn(), title = new DataGridViewTextBoxColumn(),
            start = new DataGridViewTextBoxColumn(), end = new DataGridViewTextBoxColumn(), duration = new DataGridViewTextBoxColumn(),
            lengthPerSec = new DataGridViewTextBoxColumn(), text = new DataGridViewTextBoxColumn(), original = new DataGridViewTextBoxColumn(),
            comment = new DataGridViewTextBoxColumn();
        // The editor starts with the row editor closed (SwitchSubGridForEditingControlEnabled(false)).
        private readonly SubEditingControl editingControl = new SubEditingControl { Enabled = false };
        private SubGridEditManager manager;

        public SubGridEditManagerTests()
        {
            EditorConfig.Current = new EditorConfig();
            locked.DefaultCellStyle.NullValue = null;
            grid.Columns.AddRange(locked, id, start, end, duration, lengthPerSec, layout, text, original, comment);
            form.Controls.Add(grid);
            form.Show();
        }

        public void Dispose()
        {
            manager?.Dispose();
            form.Dispose();
            editingControl.Dispose();
        }

        private static SubLineData Line(string lineId, double startTime, double endTime, string lineText) =>
            new SubLineData { Id = lineId, StartTime = new PlayTime(startTime), EndTime = new PlayTime(endTime), Text = lineText };

        private void Build(params SubLineData[] lines) => Build(TimeCode.MilliSeconds, FrameUnit.Normal, lines);

        private void Build(TimeCode timeCode, FrameUnit frameUnit, params SubLineData[] lines)
        {
            var data = new ZentalioData { TimeCode = timeCode, FrameUnit = frameUnit };
            data.SubData.AddRange(lines.Length > 0 ? lines : new[] { new SubLineData() });
            var mementoes = new Mementoes<IDataMemento>();
            mementoes.Initialize(new SubGridMemento { Data = data });
            manager = new SubGridEditManager(mementoes, (Editor)FormatterServices.GetUninitializedObject(typeof(Editor)), null,
                grid, locked, id, title, start, end, duration, lengthPerSec, layout, original, text, comment, editingControl,
                new TimeSpan(1), Color.White, Color.Yellow, Color.Red, false, new SecondsAndFrames(0, 0), new SecondsAndFrames(0, 0),
                new SecondsAndFrames(0, 0), false, new SecondsAndFrames(1, 0), new SecondsAndFrames(10, 0), true,
                10, 20, 20, new Dictionary<string, float>(), 2, KanjiLearningGrade.AllKanji, form.Font, new int[16]);
            manager.ReflectMementoToControls();
            manager.InitializeMementoes();
        }

        private List<SubLineData> Rows => manager.GetData().SubData;

        private IEnumerable<string> Texts => Rows.Select(line => line.Text);

        // Stored times are snapped to the 29.97 fps frame grid (PlayTime.Round), even in milliseconds.
        private static void AssertTime(double expected, PlayTime actual) => Assert.Equal(expected, actual.Value, 1);

        private void SelectRows(params int[] rows)
        {
            grid.CurrentCell = grid[text.Index, rows[0]];
            foreach (int row in rows) grid.Rows[row].Selected = true;
        }

        /// <summary>Runs an action that may open message boxes, closes each one, and counts them.</summary>
        private int CountDialogs(Action action)
        {
            int count = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(dialog => { dialog.Close(); count++; });
                timer.Start();
                action();
            }
            return count;
        }

        // J55, J53/J54: an empty row takes the row's title and a free id, a pasted row a new id; an
        // empty clipboard pastes nothing.
        [Fact]
        public void InsertsAnEmptyRowAndCopiedRows()
        {
            Build(Line("1", 1, 2, "A"), Line("2", 3, 4, "B"));
            manager.SetCellData(title, 0, 3);
            SelectRows(0);

            manager.InsertRow(true);
            Assert.Equal(new[] { "A", "", "B" }, Texts);
            Assert.Equal("3", Rows[1].Id);
            Assert.Equal(3, Rows[1].Title);

            SelectRows(0);
            manager.CopyRow();
            SelectRows(2);
            manager.InsertRowFromClipborad(true);
            Assert.Equal(new[] { "A", "", "B", "A" }, Texts);
            Assert.Equal("4", Rows[3].Id);
            Assert.Equal(4, grid.RowCount);

            Clipboard.Clear();
            Assert.False(manager.HasClipboardValue);
            manager.InsertRowFromClipborad(false);
            Assert.Equal(4, Rows.Count);
        }

        // J57: one row alone is not joined; two rows span both times, the italic closed at the line break.
        [Fact]
        public void JoinsSelectedRowsWithoutCarryingTheStyleOverTheLineBreak()
        {
            Build(Line("1", 1, 2, @"{\i1}A"), Line("2", 3, 4, "B"));
            SelectRows(0);
            manager.JoinRows();
            Assert.Equal(2, Rows.Count);

            SelectRows(0, 1);
            manager.JoinRows();
            Assert.Equal(@"{\i1}A{\i0}\NB", Rows.Single().Text);
            Assert.Equal("1", Rows[0].Id);
            AssertTime(1, Rows[0].StartTime);
            AssertTime(4, Rows[0].EndTime);
        }

        // J58: a position outside the row's time or too near its ends is refused with a message; the
        // split keeps the style on the second part, or copies the text.
        [Fact]
        public void SplitsARowAtThePlayPositionInsideItsTime()
        {
            Build(Line("1", 1, 4, @"{\i1}A\NB"));
            SelectRows(0);
            Assert.Equal(1, CountDialogs(() => manager.SplitRow(new PlayTime(4.5), false)));
            Assert.Equal(1, CountDialogs(() => manager.SplitRow(new PlayTime(1.2), false)));
            Assert.Single(Rows);

            manager.SplitRow(new PlayTime(2), false);
            Assert.Equal(new[] { @"{\i1}A", @"{\i1}B" }, Texts);
            Assert.Equal("2", Rows[1].Id);
            AssertTime(2, Rows[0].EndTime);
            AssertTime(2, Rows[1].StartTime);
            AssertTime(4, Rows[1].EndTime);

            SelectRows(1);
            manager.SplitRow(new PlayTime(3), true);
            Assert.Equal(new[] { @"{\i1}A", @"{\i1}B", @"{\i1}B" }, Texts);
        }

        // J12, J13: a commit in the row editor reaches the row and the grid, and can be undone and redone;
        // a cancelled edit is not kept.
        [Fact]
        public void UndoesAndRedoesACommitFromTheRowEditor()
        {
            Build(Line("1", 1, 2, "A"), Line("2", 3, 4, "B"));
            editingControl.EndEdit += (sender, e) => editingControl.Enabled = false; // as Editor.EndSubEdit
            manager.SetStringMemories(new[] { "X" });
            SelectRows(1);
            manager.ReflectCurrentRowToEditingControl();
            editingControl.Enabled = true;
            Assert.True(manager.CanEditText);

            manager.InsertStringMemory(0);
            manager.Commit();
            Assert.Equal("BX", Rows[1].Text);
            Assert.Equal("BX", grid[text.Index, 1].Value);

            manager.Undo();
            Assert.Equal("B", Rows[1].Text);
            Assert.Equal("B", grid[text.Index, 1].Value);
            manager.Redo();
            Assert.Equal("BX", Rows[1].Text);

            // Cancel (Editor.EndSubEdit closes the row editor), reopen the same row and commit: the
            // cancelled edit is gone.
            SelectRows(1);
            manager.ReflectCurrentRowToEditingControl();
            editingControl.Enabled = true;
            manager.InsertStringMemory(0);
            editingControl.Enabled = false;
            editingControl.Enabled = true;
            manager.Commit();
            Assert.Equal("BX", Rows[1].Text);
        }

        // J14
        [Fact]
        public void CutsCopiesAndPastesCells()
        {
            Build(Line("1", 1, 2, "A"), Line("2", 3, 4, "B"));
            grid.CurrentCell = grid[text.Index, 0];
            manager.CopyCellValue();
            grid.CurrentCell = grid[text.Index, 1];
            manager.PasteCellValue();
            Assert.Equal("A", Rows[1].Text);

            grid.CurrentCell = grid[start.Index, 0];
            manager.CutCellValue();
            Assert.True(Rows[0].StartTime.IsEmpty());
            grid.CurrentCell = grid[start.Index, 1];
            manager.PasteCellValue();
            AssertTime(1, Rows[1].StartTime);
        }

        // J16: find moves to the field that holds the text; replace all skips locked rows and reports once.
        [Fact]
        public void FindsTextAndReplacesItInUnlockedRows()
        {
            Build(Line("1", 1, 2, "猫"), Line("2", 3, 4, "犬と猫"), Line("3", 5, 6, "猫"));
            Rows[2].Comment = "猫";
            SelectRows(2);
            manager.SwitchLockedRow(true);
            grid.CurrentCell = grid[text.Index, 0];

            manager.FindText("犬", FindTextFields.MainText, true);
            Assert.Equal(1, grid.CurrentCell.RowIndex);
            manager.FindText("猫", FindTextFields.Comment, false);
            Assert.Equal(new Point(comment.Index, 2), grid.CurrentCellAddress);

            Assert.Equal(1, CountDialogs(() => manager.ReplaceTextAll("猫", "ねこ", string.Empty, FindTextFields.MainText)));
            Assert.Equal(new[] { "ねこ", "犬とねこ", "猫" }, Texts);
            Assert.Equal("犬とねこ", grid[text.Index, 1].Value);

            // A comma is stored escaped in the text, and is searched for as typed.
            Rows[0].Text = @"a\,b";
            CountDialogs(() => manager.ReplaceTextAll("a,b", "c", string.Empty, FindTextFields.MainText));
            Assert.Equal("c", Texts.First());
        }

        // J49, J50
        [Fact]
        public void SortsByStartTimeAndRenumbersFromTheSelectedRow()
        {
            Build(Line("5", 5, 6, "C"), Line("6", 1, 2, "A"), Line("7", 3, 4, "B"));

            manager.SortByStartTime();
            Assert.Equal(new[] { "A", "B", "C" }, Texts);
            Assert.Equal("A", grid[text.Index, 0].Value);

            SelectRows(1);
            manager.Renumber(RenumberRange.FromSelectedRow, RenumberTarget.BothLockedAndUnlocked, false, 10);
            Assert.Equal(new[] { "6", "10", "11" }, Rows.Select(line => line.Id));
            Assert.Equal("11", grid[id.Index, 2].Value);
        }

        // J48: from the topmost of the rows selected downwards, not the last one selected.
        [Fact]
        public void ShiftsTheSelectedRowAndLaterExceptLockedRows()
        {
            Build(Line("1", 1, 2, "A"), Line("2", 3, 4, "B"), Line("3", 5, 6, "C"), Line("4", 7, 8, "D"));
            SelectRows(3);
            manager.SwitchLockedRow(true);
            SelectRows(1, 2);

            manager.TimeShift(new TimeSpan(1), TimeShiftSubject.SelectedRowAndLater, false);

            Assert.Equal(new[] { 1.0, 4.0, 6.0, 7.0 }, Rows.Select(line => Math.Round(line.StartTime.Value, 1)));
            AssertTime(5, Rows[1].EndTime);
        }

        // J59-J62: italic on and off, the general colours forward and backward, a chosen colour, the layout.
        [Fact]
        public void ChangesItalicColourAlignmentAndArrangementOfRows()
        {
            Build(Line("1", 1, 2, @"{\i1}A"), Line("2", 3, 4, "B"));
            SelectRows(0, 1);

            manager.MakeItalic();
            Assert.Equal(new[] { @"{\i1}A", @"{\i1}B" }, Texts);
            manager.MakeItalic();
            Assert.Equal(new[] { "A", "B" }, Texts);

            manager.SetDialogColors(new[] { ColorTranslator.ToWin32(Color.Yellow), ColorTranslator.ToWin32(Color.White) });
            manager.SwitchColor(false);
            Assert.Equal(@"{\c0xFFFFFF00}A", Rows[0].Text);
            manager.SwitchColor(false);
            Assert.Equal("A", Rows[0].Text);
            manager.SwitchColor(true);
            Assert.Equal(@"{\c0xFFFFFF00}B", Rows[1].Text);
            manager.ChangeColor(Color.Red);
            Assert.Equal(@"{\c0xFFFF0000}A", Rows[0].Text);

            manager.ChangeAlignmentRow(EnumAlignment.RIGHT_TOP);
            manager.ChangeArrangementRow(EnumArrangement.FOOT);
            Assert.All(Rows, line => Assert.Equal(EnumAlignment.RIGHT_TOP, line.AlignmentEnum));
            Assert.All(Rows, line => Assert.Equal(EnumArrangement.FOOT, line.ArrangementEnum));
        }

        // J65, J56: a locked row refuses edits and deletion until unlocked; deleting every row leaves
        // one empty row.
        [Fact]
        public void LockedRowsRefuseEditsAndDeletionUntilUnlocked()
        {
            Build(Line("1", 1, 2, "A"), Line("2", 3, 4, "B"), Line("3", 5, 6, "C"));
            SelectRows(0);
            manager.SwitchLockedRow(true);
            Assert.NotNull(grid[locked.Index, 0].Value);

            manager.SetCellData(text, 0, "Z");
            manager.MakeItalic();
            manager.TakeStartTiming(0, new PlayTime(9), false);
            SelectRows(0, 1);
            manager.DeleteRow();
            Assert.Equal(new[] { "A", "C" }, Texts);
            AssertTime(1, Rows[0].StartTime);

            manager.SwapLockedForUnlockedAll();
            Assert.Equal(new[] { false, true }, Rows.Select(line => line.IsLocked));
            manager.UnlockAll();
            Assert.Null(grid[locked.Index, 1].Value);
            manager.SetCellData(text, 1, "Z");
            Assert.Equal("Z", Rows[1].Text);

            SelectRows(0, 1);
            manager.DeleteRow();
            Assert.Equal(string.Empty, Rows.Single().Text);
            Assert.Equal(1, grid.RowCount);
        }

        // J63: moved or copied.
        [Fact]
        public void TakesSubtitleTextToOriginalText()
        {
            Build(Line("1", 1, 2, @"A\NB"), Line("2", 3, 4, "C"));
            SelectRows(0);
            manager.TakeTextToOriginalText(true);
            SelectRows(1);
            manager.TakeTextToOriginalText(false);

            Assert.Equal(new[] { @"A\NB", "C" }, Rows.Select(line => line.OriginalText));
            Assert.Equal(new[] { "", "C" }, Texts);
            Assert.Equal("A" + Environment.NewLine + "B", grid[original.Index, 0].Value);
        }

        // J68: each page (blank-line separated) becomes a row, in place of the last empty row.
        [Fact]
        public void AppendsWritingTextAsRowsInPlaceOfTheLastEmptyRow()
        {
            Build(Line("4", 1, 2, "A"), new SubLineData());

            manager.AppendText("一" + Environment.NewLine + "二" + Environment.NewLine + Environment.NewLine + "三");

            Assert.Equal(new[] { "A", @"一\N二", "三" }, Texts);
            Assert.Equal(new[] { "4", "5", "6" }, Rows.Select(line => line.Id));
            Assert.Equal(new Point(text.Index, 1), grid.CurrentCellAddress);
        }

        // J44: Q moves the selected start time by one frame unit of the project's code, the unit
        // the time-code dialog offers (a tenth in the Community's code).
        [Theory]
        [InlineData(TimeCode.NonDropFrames23_976, FrameUnit.OneThirdSecond, "00:01:00:00", "00:01:00:08")]
        [InlineData(TimeCode.NonDropFrames24_0, FrameUnit.HalfSecond, "00:01:00:00", "00:01:00:12")]
        [InlineData(TimeCode.NonDropFrames25_0, FrameUnit.OneThirdSecond, "00:01:00:00", "00:01:01:00")]
        [InlineData(TimeCode.NonDropFrames29_97, FrameUnit.HalfSecond, "00:01:00:00", "00:01:00:15")]
        [InlineData(TimeCode.DeciSeconds, FrameUnit.Normal, "00:01:00.0", "00:01:00.1")]
        public void TrimStepIsOneFrameUnitOfTheCode(TimeCode timeCode, FrameUnit frameUnit, string startText, string expected)
        {
            Build(timeCode, frameUnit, new SubLineData { Id = "1", StartTime = PlayTime.FromTimeString(startText, timeCode), EndTime = new PlayTime(600) });
            grid.CurrentCell = grid[start.Index, 0];
            manager.TrimTiming(true, false, false);
            Assert.Equal(expected, Rows[0].StartTime.ToTimeString(timeCode, frameUnit));
        }

        // J42, J27, J64, J45 with the title column outside the grid: I/O take the times and the title,
        // M seeks to the row's title and time, the title is changed and found again.
        [Fact]
        public void TakesTimingWithTheIOKeysAndSeeksWithATitleNotInTheGrid()
        {
            Build(new SubLineData());
            grid.CurrentCell = grid[start.Index, 0];

            manager.TakeStartTiming(2, new PlayTime(1.5), false);
            Assert.Equal(new Point(end.Index, 0), grid.CurrentCellAddress);
            manager.TakeEndTiming(new PlayTime(2.5));
            Assert.Equal(new Point(start.Index, 1), grid.CurrentCellAddress);
            AssertTime(1.5, Rows[0].StartTime);
            AssertTime(2.5, Rows[0].EndTime);
            Assert.Equal(2, Rows[0].Title);

            grid.CurrentCell = grid[text.Index, 0];
            int seekTitle = 0;
            PlayTime position = PlayTime.Zero;
            manager.TakeCurrentPositionToStartTime(ref seekTitle, ref position);
            Assert.Equal(2, seekTitle);
            AssertTime(1.5, position);

            SelectRows(1);
            manager.ChangeTitleRow(4);
            Assert.Equal(4, Rows[1].Title);
            Assert.Equal(0, manager.PositionToRowIndex(2, new PlayTime(9)));
        }
    }
}
