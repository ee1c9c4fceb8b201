/*
 * Edits the guide table, which holds rows of kind Guide and kind Info in this.data.GuideData,
 * through a DataGridView, and keeps an undo history of snapshots. Every structural edit changes
 * GuideData first, then calls AddMemento to record the data and cursor, then calls
 * ReflectMementoToControls to rebuild every grid row from the data. The grid is therefore a view
 * of GuideData and must stay row-for-row aligned with it, because several methods index GuideData
 * with grid row indices. PaintCells colours only the rows on screen and uses PositionToRowIndex to
 * find the row at the playback position. GuideGridMemento turns a guide snapshot into the snapshot
 * types of the other grids, handing over the same Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Reflection;

using System.Drawing;
using System.Windows.Forms;

using SyveRex;
using SeldaVex;

namespace ObneVel
{
    /// <summary>
    /// Grid manager for the guide table. It adds the kind and memo columns and three memo-cell
    /// colours to the shared GridEditManager behaviour, and overrides the memento, cell-data,
    /// row-editing and painting hooks for GuideLineData rows.
    /// </summary>
    public class GuideGridEditManager : GridEditManager
    {
        // --------------------------------------------------------------------------------
        // フィールド
        // --------------------------------------------------------------------------------

        protected DataGridViewComboBoxColumn kindColumn = null;
        /// <summary>
        /// The memo column exists only in the guide grid, so it is kept here and not passed to the
        /// base constructor.
        /// </summary>
        protected DataGridViewTextBoxColumn memoColumn = null;

        /// <summary>
        /// Background for an Info row's memo cell when that row's own Text is non-empty (see
        /// PaintCells).
        /// </summary>
        protected Color overlappedSubCellColor = Color.Empty;
        /// <summary>
        /// Background for an Info row's memo cell when its own Text is empty but the next row's
        /// Text is non-empty.
        /// </summary>
        protected Color previousSubCellColor = Color.Empty;
        /// <summary>
        /// Background for a Guide row's memo cell when its Memo is non-empty.
        /// </summary>
        protected Color memoCellColor = Color.Empty;

        /// <summary>
        /// Passes every shared column, colour and timing limit to the base class, and keeps only
        /// the kind and memo columns and the three memo colours itself.
        /// </summary>
        public GuideGridEditManager(
            Mementoes<IDataMemento> _mementoes,
            Editor _editor,
            DataManager _dataManager,
            DataGridView _grid,
            DataGridViewComboBoxColumn _kindColumn,
            DataGridViewTextBoxColumn _idColumn,
            DataGridViewTextBoxColumn _titleColumn,
            DataGridViewTextBoxColumn _startColumn,
            DataGridViewTextBoxColumn _endColumn,
            DataGridViewTextBoxColumn _durationColumn,
            DataGridViewTextBoxColumn _lengthPerSecColumn,
            DataGridViewTextBoxColumn _memoColumn,
            DataGridViewTextBoxColumn _textColumn,
            DataGridViewTextBoxColumn _commentColumn,
            SeldaVex.TimeSpan _backspaceSpan,
            Color _defaultCellColor,
            Color _currentCellColor,
            Color _errorCellColor,
            Color _overlappedSubCellColor,
            Color _previousSubCellColor,
            Color _memoCellColor,
            bool _isMoveUpEnabled,
            SecondsAndFrames _moveUpSpan,
            SecondsAndFrames _autoInsertInterval,
            SecondsAndFrames _minPageInterval,
            bool _allowZeroInPageInterval,
            SecondsAndFrames _minDuration,
            SecondsAndFrames _maxDuration,
            bool _isEnabledMaxDuration,
            double _maxLengthPerSec,
            float _maxLengthALine,
            Dictionary<string, float> _lengthDictionary)
            : base(
                   _mementoes,
                   _editor,
                   _dataManager,
                   _grid,
                   _idColumn,
                   _titleColumn,
                   _startColumn,
                   _endColumn,
                   _durationColumn,
                   _lengthPerSecColumn,
                   _textColumn,
                   _commentColumn,
                   _backspaceSpan,
                   _defaultCellColor,
                   _currentCellColor,
                   _errorCellColor,
                   _isMoveUpEnabled,
                   _moveUpSpan,
                   _autoInsertInterval,
                   _minPageInterval,
                   _allowZeroInPageInterval,
                   _minDuration,
                   _maxDuration,
                   _isEnabledMaxDuration,
                   _maxLengthPerSec,
                   _maxLengthALine,
                   0.0f,
                   _lengthDictionary,
                   0)
        {
            // As in every method of this file, any exception is caught and shown through
            // ErrMsg.Show and is not rethrown, so callers go on as if the call had returned
            // normally.
            try
            {
                this.kindColumn = _kindColumn;
                this.memoColumn = _memoColumn;

                this.overlappedSubCellColor = _overlappedSubCellColor;
                this.previousSubCellColor = _previousSubCellColor;
                this.memoCellColor = _memoCellColor;

            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        // --------------------------------------------------------------------------------
        // mementoes
        // --------------------------------------------------------------------------------

        // メメント群の初期化
        public override void InitializeMementoes()
        {
            try
            {
                 // Builds the first snapshot from the current data and the cursor and scroll
                 // position. grid.CurrentCell must exist; if it is null, reading it throws, and
                 // the catch below reports the error.
                 GuideGridMemento memento = new GuideGridMemento();
                // 状態を保存
                memento.Data = this.data;
                // グリッドの状態を保存
                memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
                memento.RowIndex = this.grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;

                // Unlike AddMemento, this neither appends to the history nor sets IsSaved to
                // false, so loading a document does not mark it as changed.
                this.mementoes.Initialize(memento);

                // After the history changes, the assistant and the Undo/Redo buttons are refreshed
                // from the data and from CanUndo/CanRedo.
                this.editor.SetAssistant(this.data);
                this.editor.SwitchUndoButtonEnabled(this.mementoes.CanUndo);
                this.editor.SwitchRedoButtonEnabled(this.mementoes.CanRedo);
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // メメント群にメメントを追加
        public override void AddMemento()
        {
            try
            {
                 // Records one undo step. Every editing method below calls this after changing
                 // GuideData and before ReflectMementoToControls, so the snapshot holds the edited
                 // data together with the cursor as it was before the grid is rebuilt.
                 GuideGridMemento memento = new GuideGridMemento();
                // 状態を保存
                memento.Data = this.data;
                // グリッドの状態を保存
                memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
                memento.RowIndex = this.grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;

                this.mementoes.Add(memento);

                this.editor.SetAssistant(this.data);
                this.editor.SwitchUndoButtonEnabled(this.mementoes.CanUndo);
                this.editor.SwitchRedoButtonEnabled(this.mementoes.CanRedo);

                // Any recorded edit marks the document as having unsaved changes.
                this.dataManager.IsSaved = false;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // 現在のメメントを更新
        public override void UpdateMemento()
        {
            try
            {
                 // Overwrites only the cursor and scroll fields of the current snapshot and leaves
                 // its Data as it is. Moving the selection therefore never creates an undo step.
                 GuideGridMemento memento = (GuideGridMemento)this.mementoes.GetCurrentMemento();
                // グリッドの状態を保存
                memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
                memento.RowIndex = this.grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;
                // メメント群を上書き

                this.mementoes.UpdateCurrentMemento(memento);
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        // 現在のメメントに応じてコントロールを更新
        public override void ReflectMementoToControls()
        {
            try
            {
                // The cursor, scroll position and row selection are read before Rows.Clear below,
                // which would discard them.
                int columnIndex;
                int rowIndex;
                int firstDisplayedScrollingRowIndex;
                bool isSelected = false;
                if (this.grid.Rows.Count > 0)
                {
                    columnIndex = this.grid.CurrentCell.ColumnIndex;
                    rowIndex = this.grid.CurrentCell.RowIndex;
                    firstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;
                    isSelected = this.grid.CurrentRow.Selected;
                }
                else
                {
                    // Fallback used when the grid is empty. isSelected stays false, so no row is
                    // re-selected afterwards.
                    columnIndex = 3;
                    rowIndex = 0;
                    firstDisplayedScrollingRowIndex = 0;
                }
                // The grid is rebuilt in full from GuideData, one row per GuideLineData, in list
                // order.
                this.grid.Rows.Clear();

                int _guideCount = 0;
                int _infoCount = 0;
                foreach (GuideLineData guideLineData in this.data.GuideData)
                {
                    DataGridViewRow row = new DataGridViewRow();

                    row.CreateCells(this.grid);

                    // A kind other than Guide or Info leaves the kind cell empty.
                    if (guideLineData.Kind == GuideKind.Guide)
                    {
                        row.Cells[this.kindColumn.Index].Value = "ガイド";
                        _guideCount++;
                    }
                    else if (guideLineData.Kind == GuideKind.Info)
                    {
                        row.Cells[this.kindColumn.Index].Value = "音情報";
                        _infoCount++;
                    }
                    row.Cells[this.idColumn.Index].Value = guideLineData.Id;
                    row.Cells[this.titleColumn.Index].Value = guideLineData.Title;
                    // Times are shown in the data's own time code and frame unit. Duration is
                    // shown as a seconds string derived from start and end.
                    row.Cells[this.startColumn.Index].Value = guideLineData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    row.Cells[this.endColumn.Index].Value = guideLineData.EndTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    row.Cells[this.durationColumn.Index].Value = guideLineData.DurationTime.ToSecStr();
                    row.Cells[this.memoColumn.Index].Value = guideLineData.Memo;
                    row.Cells[this.textColumn.Index].Value = guideLineData.Text;
                    row.Cells[this.commentColumn.Index].Value = guideLineData.Comment;
                    
                    this.grid.Rows.Add(row);
                }

                // The saved cursor and scroll position are clamped to the new row count. For
                // example, if the cursor was on row 7 and only 5 rows remain, the cursor moves to
                // row 4. The same clamp applies to the first displayed row.
                if (this.grid.RowCount > 0)
                {
                    if (rowIndex >= this.grid.Rows.Count)
                    {
                        this.grid.CurrentCell = this.grid[columnIndex, this.grid.Rows.Count - 1];
                    }
                    else
                    {
                        this.grid.CurrentCell = this.grid[columnIndex, rowIndex];
                    }
                    // The selection is restored only when the row under the cursor was selected
                    // before the rebuild.
                    if (isSelected) this.grid.CurrentRow.Selected = true;
                    if (firstDisplayedScrollingRowIndex >= this.grid.Rows.Count)
                    {
                        this.grid.FirstDisplayedScrollingRowIndex = this.grid.Rows.Count - 1;
                    }
                    else
                    {
                        this.grid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                    }
                }
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        // --------------------------------------------------------------------------------
        // data
        // --------------------------------------------------------------------------------

        // セルのデータを取得
        public override object GetCellData(DataGridViewColumn column, int rowIndex)
        {
            try
            {
                // Returns the model value and not the cell text. Start and end come back as
                // PlayTime objects. The id, duration and any other column give null.
                if (column == this.kindColumn)
                {
                    return this.data.GuideData[rowIndex].KindStr;
                }
                else if (column == this.titleColumn)
                {
                    return this.data.GuideData[rowIndex].Title;
                }
                else if (column == this.startColumn)
                {
                    return this.data.GuideData[rowIndex].StartTime;
                }
                else if (column == this.endColumn)
                {
                    return this.data.GuideData[rowIndex].EndTime;
                }
                else if (column == this.memoColumn)
                {
                    return this.data.GuideData[rowIndex].Memo;
                }
                else if (column == this.textColumn)
                {
                    return this.data.GuideData[rowIndex].Text;
                }
                else if (column == this.commentColumn)
                {
                    return this.data.GuideData[rowIndex].Comment;
                }
                return null;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return null; }
        }
        // セルにデータを設定
        public override void SetCellData(DataGridViewColumn column, int rowIndex, object value)
        {
            try
            {
                // Each branch writes the model first, then writes the normalised model value back
                // into the cell, so the grid shows what was actually stored. A null value resets
                // the field to its default: Guide kind, title 0, Empty times, or an empty string.
                if (column == this.kindColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].Kind = GuideKind.Guide;
                    }
                    else
                    {
                        // Parsing is left to the KindStr setter, and the cell is then refreshed
                        // from KindStr as stored.
                        this.data.GuideData[rowIndex].KindStr = value.ToString();
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].KindStr;
                }
                else if (column == this.titleColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].Title = 0;
                    }
                    else
                    {
                        // This unboxes the value, so the value must be a boxed int. Any other type
                        // throws InvalidCastException, which the catch reports.
                        this.data.GuideData[rowIndex].Title = (int)value;
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].Title;
                }
                else if (column == this.startColumn)
                {
                    // A PlayTime is used directly. Any other value is parsed as a time string in
                    // the data's time code. Either way it is rounded to the frame grid using
                    // FrameUnit and ShiftedSpan before it is stored.
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].StartTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        this.data.GuideData[rowIndex].StartTime = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    else
                    {
                        this.data.GuideData[rowIndex].StartTime = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    // Duration depends on both start and end, so its cell is recomputed whenever
                    // either time changes.
                    this.grid[this.durationColumn.Index, rowIndex].Value = this.data.GuideData[rowIndex].DurationTime.ToSecStr();
                }
                else if (column == this.endColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].EndTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        this.data.GuideData[rowIndex].EndTime = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    else
                    {
                        this.data.GuideData[rowIndex].EndTime = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].EndTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    // Same duration refresh as for the start column.
                    this.grid[this.durationColumn.Index, rowIndex].Value = this.data.GuideData[rowIndex].DurationTime.ToSecStr();
                }
                else if (column == this.memoColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].Memo = string.Empty;
                    }
                    else
                    {
                        // The value must be a string. Any other type makes the cast throw, and the
                        // catch reports it.
                        this.data.GuideData[rowIndex].Memo = (string)value;
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].Memo;
                }
                else if (column == this.textColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].Text = string.Empty;
                    }
                    else
                    {
                        this.data.GuideData[rowIndex].Text = (string)value;
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].Text;
                }
                else if (column == this.commentColumn)
                {
                    if (value == null)
                    {
                        this.data.GuideData[rowIndex].Comment = string.Empty;
                    }
                    else
                    {
                        this.data.GuideData[rowIndex].Comment = (string)value;
                    }
                    this.grid[column.Index, rowIndex].Value = this.data.GuideData[rowIndex].Comment;
                }
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        // 空行追加
        public override void AddEmptyRow()
        {
            try
            {
                // The id is one past the current MaxGuideId and is computed before the new line
                // joins GuideData.
                GuideLineData guideLineData = new GuideLineData();
                guideLineData.Id = (this.data.MaxGuideId + 1).ToString();
                this.data.GuideData.Add(guideLineData);

                // The row is appended directly to the grid, with no memento and no rebuild. Grid
                // and GuideData stay aligned because both get exactly one new entry at the end.
                DataGridViewRow row = new DataGridViewRow();

                row.CreateCells(this.grid);

                row.Cells[this.kindColumn.Index].Value = "ガイド";
                // MaxGuideId is read again here, after the Add above.
                row.Cells[this.idColumn.Index].Value = this.data.MaxGuideId;
                row.Cells[this.titleColumn.Index].Value = guideLineData.Title;
                row.Cells[this.startColumn.Index].Value = guideLineData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                row.Cells[this.endColumn.Index].Value = guideLineData.EndTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                row.Cells[this.durationColumn.Index].Value = guideLineData.DurationTime.ToSecStr();
                row.Cells[this.memoColumn.Index].Value = guideLineData.Memo;
                row.Cells[this.textColumn.Index].Value = guideLineData.Text;
                row.Cells[this.commentColumn.Index].Value = guideLineData.Comment;

                this.grid.Rows.Add(row);
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // 行挿入
        public void InsertRow(bool isInfoRow, bool isNext)
        {
            try
            {
                // The new row takes the cursor row's place, or the place after it when isNext is
                // set. For example, with the cursor on row 2 and isNext true, the new row becomes
                // index 3 and the old row 3 moves down.
                int _thisIndex = this.grid.CurrentCell.RowIndex;
                if (isNext) _thisIndex++;
                int _insertIndex1 = _thisIndex;

                GuideLineData guideLineData = new GuideLineData();
                // Info rows and Guide rows draw their ids from separate counters, MaxSoundInfoId
                // and MaxGuideId.
                if (isInfoRow)
                {
                    guideLineData.Id = (this.data.MaxSoundInfoId + 1).ToString();
                    guideLineData.Kind = GuideKind.Info;
                }
                else
                {
                    guideLineData.Id = (this.data.MaxGuideId + 1).ToString();
                    guideLineData.Kind = GuideKind.Guide;
                }
                // The title is copied from the cursor row's title cell, which must hold a boxed
                // int. ReflectMementoToControls and SetCellData both store it that way.
                guideLineData.Title = (int)this.grid[this.titleColumn.Index, this.grid.CurrentCell.RowIndex].Value;

                // Start time: at the very top it is zero plus ShiftedSpan. Otherwise it is the
                // previous row's end, parsed back from its displayed string, plus
                // autoInsertInterval. For example, a previous end of 10s with an interval of 0s
                // and 5 frames gives a start of 10s plus 5 frames. If the previous end is empty,
                // the start is left Empty.
                if (_thisIndex <= 0)
                {
                    guideLineData.StartTime = SeldaVex.PlayTime.Zero + this.data.ShiftedSpan;
                }
                else
                {
                    SeldaVex.PlayTime prevEndTime = SeldaVex.PlayTime.FromTimeString((string)this.grid[this.endColumn.Index, _thisIndex - 1].Value, this.data.TimeCode);
                    if (prevEndTime.IsEmpty())
                    {
                        guideLineData.StartTime = SeldaVex.PlayTime.Empty;
                    }
                    else
                    {
                        guideLineData.StartTime = prevEndTime.AddSecondsAndFrames(this.autoInsertInterval.Seconds, this.autoInsertInterval.Frames, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                }
                // End time: Empty when inserting after the last row. Otherwise it is
                // autoInsertInterval before the start of the row now at _thisIndex, which is the
                // row that will sit just below the new one, and it is clamped at zero.
                if (_thisIndex >= this.grid.RowCount)
                {
                    guideLineData.EndTime = SeldaVex.PlayTime.Empty;
                }
                else
                {
                    SeldaVex.PlayTime nextStartTime = SeldaVex.PlayTime.FromTimeString((string)this.grid[this.startColumn.Index, _thisIndex].Value, this.data.TimeCode);
                    if (nextStartTime.IsEmpty())
                    {
                        guideLineData.EndTime = SeldaVex.PlayTime.Empty;
                    }
                    else
                    {
                        guideLineData.EndTime = nextStartTime.AddSecondsAndFrames(-this.autoInsertInterval.Seconds, -this.autoInsertInterval.Frames, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                        if (guideLineData.EndTime < SeldaVex.PlayTime.Zero)
                        {
                            guideLineData.EndTime = SeldaVex.PlayTime.Zero;
                        }
                    }
                }
                // Only the data is changed here. The grid picks the new row up when
                // ReflectMementoToControls rebuilds it.
                this.data.GuideData.Insert(_insertIndex1, guideLineData);

                AddMemento();

                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // 行削除
        public override void DeleteRow()
        {
            try
            {
                // Selected row indices are sorted and then removed from the highest down, so each
                // removal does not shift the rows still waiting to be removed. For example, with
                // rows 1 and 3 selected, row 3 goes first and then row 1.
                DataGridViewSelectedRowCollection selectedRows = this.grid.SelectedRows;
                List<int> _indicesSortList = new List<int>();
                for (int i = 0; i < selectedRows.Count; i++)
                {
                    _indicesSortList.Add(selectedRows[i].Index);
                }
                _indicesSortList.Sort();
                for (int i = _indicesSortList.Count - 1; i >= 0; i--)
                {
                    this.data.GuideData.RemoveAt(_indicesSortList[i]);
                }

                // When every row has been deleted, one blank GuideLineData is added, so the grid
                // always keeps at least one row for the cursor.
                if (this.data.GuideData.Count <= 0)
                {
                    GuideLineData guideLineData = new GuideLineData();

                    this.data.GuideData.Add(guideLineData);
                }

                AddMemento();

                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        // セルを結合
        public void JoinRows()
        {
            try
            {
                // 選択している行のIDから位置を取得
                List<int> _listIndex = new List<int>();
                // The GuideData positions come from the id cell minus one, not from the grid row
                // index. This relies on each row's id being its 1-based position in GuideData, so
                // id 4 maps to index 3.
                foreach (DataGridViewRow dataGridViewRow in this.grid.SelectedRows)
                {
                    _listIndex.Add(Convert.ToInt32(dataGridViewRow.Cells[this.idColumn.Index].Value) - 1);
                }
                _listIndex.Sort();

                // The lowest-positioned row supplies the id, kind and title. Each later row widens
                // start and end to cover the union, and appends its memo, text and comment after
                // the two-character separator backslash-N.
                GuideLineData join = new GuideLineData();
                bool isInit = true; // 初回は各項目を入れるだけ
                foreach (int index in _listIndex)
                {
                    GuideLineData current = this.data.GuideData[index];

                    if (isInit)
                    {
                        join.Id = current.Id;
                        join.Kind = current.Kind;
                        join.Title = current.Title;
                        join.StartTime = current.StartTime;
                        join.EndTime = current.EndTime;
                        join.Memo = current.Memo;
                        join.Text = current.Text;
                        join.Comment = current.Comment;

                        isInit = false;
                    }
                    else
                    {
                        // イン点とアウト点を広げる
                        if (current.StartTime < join.StartTime)
                        {
                            join.StartTime = current.StartTime;
                        }
                        if (current.EndTime > join.EndTime)
                        {
                            join.EndTime = current.EndTime;
                        }
                        join.Memo = join.Memo + "\\N" + current.Memo;
                        join.Text = join.Text + "\\N" + current.Text;
                        join.Comment = join.Comment + "\\N" + current.Comment;
                    }
                }
                // Removal runs from the highest index down for the same reason as in DeleteRow.
                // The joined row then goes in at the lowest index. For example, indices 2, 3 and 5
                // are removed as 5, 3, 2, and the join is inserted at 2, leaving two rows fewer.
                for (int i = _listIndex.Count - 1; i >= 0; i--)
                {
                    this.data.GuideData.RemoveAt(_listIndex[i]);
                }

                this.data.GuideData.Insert(_listIndex[0], join);

                // The cursor is moved to the joined row before the snapshot is taken, so
                // AddMemento records that position and the rebuild restores it.
                this.grid.CurrentCell = this.grid[this.grid.CurrentCell.ColumnIndex, _listIndex[0]];

                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // セルを分割
        public void SplitRow(SeldaVex.PlayTime currentPosition)
        {
            try
            {
                // Only the first selected row is split, and its position in GuideData again comes
                // from its id minus one.
                int index = Convert.ToInt32(this.grid.SelectedRows[0].Cells[this.idColumn.Index].Value) - 1;

                GuideLineData current = this.data.GuideData[index];
                // The position must lie inside the row, and at least TimeSpan(0.5) away from both
                // the start and the end. Otherwise a message is shown and nothing changes.
                if (currentPosition < current.StartTime || currentPosition > current.EndTime)
                {
                    MessageBox.Show("再生位置がイン点とアウト点の間にありません。");
                    return;
                }
                if (currentPosition - current.StartTime < new SeldaVex.TimeSpan(0.5))
                {
                    MessageBox.Show("再生位置とイン点が近すぎます。");
                    return;
                }
                if (current.EndTime - currentPosition < new SeldaVex.TimeSpan(0.5))
                {
                    MessageBox.Show("再生位置とアウト点が近すぎます。");
                    return;
                }

                GuideLineData[] splits = new GuideLineData[2];

                splits[0] = new GuideLineData();
                splits[0].Id = current.Id;
                splits[0].Kind = current.Kind;
                splits[0].Title = current.Title;
                splits[0].StartTime = current.StartTime;
                // The first half keeps the original id and ends autoInsertInterval before the
                // split position, which leaves the same gap that InsertRow leaves between rows.
                splits[0].EndTime = currentPosition.AddSecondsAndFrames(-this.autoInsertInterval.Seconds, -this.autoInsertInterval.Frames, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                splits[0].Memo = current.Memo;
                splits[0].Text = current.Text;
                splits[0].Comment = current.Comment;

                splits[1] = new GuideLineData();
                // The second half starts exactly at the split position and takes the next guide
                // id, whatever its kind. Both halves carry the same memo, text and comment.
                splits[1].Id = (this.data.MaxGuideId + 1).ToString();
                splits[1].Kind = current.Kind;
                splits[1].Title = current.Title;
                splits[1].StartTime = currentPosition;
                splits[1].EndTime = current.EndTime;
                splits[1].Memo = current.Memo;
                splits[1].Text = current.Text;
                splits[1].Comment = current.Comment;

                // The original row is replaced by the two halves at the same index, so every later
                // row moves down by one.
                this.data.GuideData.RemoveAt(index);
                this.data.GuideData.InsertRange(index, splits);

                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // セルのtitleを変更
        public override void ChangeTitleRow(int title)
        {
            try
            {
                // Every selected row gets the new title in the model and in its cell. The whole
                // batch is recorded as one undo step.
                DataGridViewSelectedRowCollection selectedRows = this.grid.SelectedRows;
                foreach (DataGridViewRow row in selectedRows)
                {
                    this.data.GuideData[row.Index].Title = title;
                    this.SetCellData(this.titleColumn, row.Index, title);
                }
                AddMemento();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // 表示中のセルを状態に応じて着色
        public override void PaintCells(int title, SeldaVex.PlayTime currentPosition, SeldaVex.TimeSpan shiftSpan, SeldaVex.TimeSpan length)
        {
            try
            {
                // Only rows on screen are painted. Starting at the first displayed row, row
                // heights are added to the header height until the display rectangle is full. For
                // example, with a 20 px header, 22 px rows and a 200 px display, 9 rows are
                // painted, and the last of them is only partly visible.
                if (this.grid.Rows.Count <= 0)
                {
                    return;
                }
                int _currentRowIndex = PositionToRowIndex(title, currentPosition);

                int _displayHeight = this.grid.ColumnHeadersHeight;

                int _rowIndex = this.grid.FirstDisplayedScrollingRowIndex;
                while (_displayHeight < this.grid.DisplayRectangle.Height && _rowIndex < this.grid.RowCount)
                {
                    // 再生位置の行を強調
                    if (_rowIndex == _currentRowIndex)
                    {
                        // Each row's background is first set to the current or default colour. The
                        // id, duration and memo cells then fall back to that colour when they have
                        // nothing to flag.
                        this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor = this.currentCellColor;
                    }
                    else
                    {
                        this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor = this.defaultCellColor;
                    }

                    // ページ間隔違反セルの処理
                    if (
                        this.data.HasGuideEndError(_rowIndex, shiftSpan, length, this.minPageInterval.Seconds, this.minPageInterval.Frames, this.allowZeroInPageInterval))
                    {
                        this.grid[this.idColumn.Index, _rowIndex].Style.BackColor = this.errorCellColor;
                    }
                    else
                    {
                        this.grid[this.idColumn.Index, _rowIndex].Style.BackColor = this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor;
                    }

                    // 長さ違反セルの処理
                    if (this.data.GuideData[_rowIndex].HasDurationError(
                        this.minDuration.Seconds, this.minDuration.Frames,
                        this.maxDuration.Seconds, this.maxDuration.Frames, this.isEnabledMaxDuration,
                        this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan))
                    {
                        this.grid[this.durationColumn.Index, _rowIndex].Style.BackColor = this.errorCellColor;
                    }
                    else
                    {
                        this.grid[this.durationColumn.Index, _rowIndex].Style.BackColor = this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor;
                    }

                    // メモセルの処理
                    if (this.data.GuideData[_rowIndex].Kind == GuideKind.Info)
                    {
                        if (
                            this.data.GuideData[_rowIndex].Text != null
                            && this.data.GuideData[_rowIndex].Text.Length > 0)
                        {
                            this.grid[this.memoColumn.Index, _rowIndex].Style.BackColor = this.overlappedSubCellColor;
                        }
                        else if (
                            (_rowIndex + 1) < this.data.GuideData.Count
                            && this.data.GuideData[_rowIndex + 1].Text != null
                            && this.data.GuideData[_rowIndex + 1].Text.Length > 0)
                        {
                            this.grid[this.memoColumn.Index, _rowIndex].Style.BackColor = this.previousSubCellColor;
                        }
                        else
                        {
                            this.grid[this.memoColumn.Index, _rowIndex].Style.BackColor = this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor;
                        }
                        this.grid[this.memoColumn.Index, _rowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                    else if (this.data.GuideData[_rowIndex].Kind == GuideKind.Guide)
                    {
                        if (
                            this.data.GuideData[_rowIndex].Memo != null
                            && this.data.GuideData[_rowIndex].Memo.Length > 0)
                        {
                            this.grid[this.memoColumn.Index, _rowIndex].Style.BackColor = this.memoCellColor;
                        }
                        else
                        {
                            this.grid[this.memoColumn.Index, _rowIndex].Style.BackColor = this.grid.Rows[_rowIndex].DefaultCellStyle.BackColor;
                        }
                        this.grid[this.memoColumn.Index, _rowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    _displayHeight += this.grid.Rows[_rowIndex].Height;
                    _rowIndex++;
                }
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        // 指定titleで再生位置に近いセルを探し index を返す
        public override int PositionToRowIndex(int title, SeldaVex.PlayTime position)
        {
            try
            {
                // Among rows that have both times and match the title, returns the first row whose
                // span contains the position (start inclusive, end exclusive). Otherwise returns
                // the row with the smallest gap to its start or end, keeping the earlier row on a
                // tie, or -1 when no row qualifies. With rows [10,20) and [30,40) and position 25,
                // both gaps are 5, so row 0 is returned.
                int _index = -1;
                SeldaVex.TimeSpan _minDiff = SeldaVex.TimeSpan.Zero;

                // 再生位置に最も近い項目のインデックスを探す
                for (int i = 0; i < this.grid.RowCount; i++)
                {
                    // The loop is bounded by the grid's row count but reads GuideData, so the two
                    // must have the same length.
                    GuideLineData guideLineData = this.data.GuideData[i];

                    if (guideLineData.HasStartEnd && (title == guideLineData.Title))
                    {
                        if (position >= guideLineData.StartTime && position < guideLineData.EndTime)
                        {
                            _index = i;
                            break;
                        }
                        else
                        {
                            SeldaVex.TimeSpan _diff;
                            if (position < guideLineData.StartTime)
                            {
                                _diff = guideLineData.StartTime - position;
                            }
                            else
                            {
                                _diff = position - guideLineData.EndTime;
                            }

                            if (_index < 0 || _diff < _minDiff)
                            {
                                _index = i;
                                _minDiff = _diff;
                            }
                        }

                    }

                }

                return _index;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return -1; }
        }

        /// <summary>
        /// Replaces every guide line with lines built from SubData. For each sub line, a Guide row
        /// is added for the gap before it, but only if the gap is strictly longer than
        /// minGuideDuration, and an Info row is added spanning the sub line itself. The first gap
        /// is measured from zero plus shiftSpan. For example, with a shift of 0, a minimum of 2s
        /// and subs at [5,8] and [9,15], the result is Guide [0,5], Info [5,8], Info [9,15].
        /// </summary>
        public void AutoCreateGuideRows(SeldaVex.TimeSpan minGuideDuration, SeldaVex.TimeSpan shiftSpan)
        {
            try
            {
                // ガイド、音情報の全行を削除
                this.data.GuideData.Clear();

                // 字幕からガイド行、音情報行を作成
                for (int i = 0; i < this.data.SubData.Count; i++)
                {
                    // 前の字幕アウト点から次の字幕イン点まで
                    if (i == 0)
                    {
                        if (this.data.SubData[i].StartTime - (SeldaVex.PlayTime.Zero + shiftSpan) > minGuideDuration)
                        {
                            GuideLineData newGuideData = new GuideLineData();

                            newGuideData.Kind = GuideKind.Guide;
                            // A gap row takes its title from the sub line that follows it.
                            newGuideData.Title = this.data.SubData[i].Title;
                            newGuideData.StartTime = SeldaVex.PlayTime.Zero + shiftSpan;
                            newGuideData.EndTime = this.data.SubData[i].StartTime;

                            this.data.GuideData.Add(newGuideData);
                        }
                    }
                    else
                    {
                        if (this.data.SubData[i].StartTime - this.data.SubData[i - 1].EndTime > minGuideDuration)
                        {
                            GuideLineData newGuideData = new GuideLineData();

                            newGuideData.Kind = GuideKind.Guide;
                            newGuideData.Title = this.data.SubData[i].Title;
                            newGuideData.StartTime = this.data.SubData[i - 1].EndTime;
                            newGuideData.EndTime = this.data.SubData[i].StartTime;

                            this.data.GuideData.Add(newGuideData);
                        }
                    }

                    // 音情報
                    SubLineData subData = this.data.SubData[i];

                    GuideLineData newInfoData = new GuideLineData();

                    newInfoData.Kind = GuideKind.Info;
                    newInfoData.Title = subData.Title;
                    newInfoData.StartTime = subData.StartTime;
                    newInfoData.EndTime = subData.EndTime;

                    // An Info row carries the sub line's text in Memo, not in Text, and its
                    // comment in Comment.
                    newInfoData.Memo = subData.Text;
                    newInfoData.Comment = subData.Comment;

                    this.data.GuideData.Add(newInfoData);
                }

                // ガイドＩＤを振り直すメソッドを呼び出し
                this.data.RenumberGuideId();

                // The whole regeneration is recorded as one undo step.
                AddMemento();

                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// Appends an Info row for each given sub line at the end of GuideData, in the given order.
        /// Nothing is sorted by time, and the batch is recorded as one undo step.
        /// </summary>
        public void AddSubRows(List<SubLineData> subLineDatas)
        {
            try
            {
                // 字幕から音情報行を作成
                foreach (SubLineData subData in subLineDatas)
                {
                    GuideLineData newInfoData = new GuideLineData();

                    newInfoData.Kind = GuideKind.Info;
                    // Each added info row takes one past the current maximum sound-info id.
                    newInfoData.Id = (this.data.MaxSoundInfoId + 1).ToString();
                    // As in AutoCreateGuideRows, the sub line's text goes into Memo and its
                    // comment into Comment.
                    newInfoData.Title = subData.Title;
                    newInfoData.StartTime = subData.StartTime;
                    newInfoData.EndTime = subData.EndTime;

                    newInfoData.Memo = subData.Text;
                    newInfoData.Comment = subData.Comment;

                    this.data.GuideData.Add(newInfoData);
                }

                AddMemento();

                ReflectMementoToControls();
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// Only stores the colour. It shows up on the next PaintCells call.
        /// </summary>
        public void SetOverlappedSubCellColor(Color value)
        {
            try
            {
                this.overlappedSubCellColor = value;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        /// <summary>
        /// Only stores the colour. It shows up on the next PaintCells call.
        /// </summary>
        public void SetPreviousSubCellColor(Color value)
        {
            try
            {
                this.previousSubCellColor = value;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        /// <summary>
        /// Only stores the colour. It shows up on the next PaintCells call.
        /// </summary>
        public void SetMemoCellColor(Color value)
        {
            try
            {
                this.memoCellColor = value;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
    }

    // ガイドグリッド関連
    public class GuideGridMemento : GridMemento
    {
        /// <summary>
        /// A guide grid snapshot. Its conversion methods hand the same Data to a snapshot of
        /// another grid type, with a fresh cursor.
        /// </summary>
        public GuideGridMemento()
        {
        }
        /// <summary>
        /// The sub grid snapshot gets this snapshot's Data, with the cursor reset to column 2 of
        /// row 0 and scrolled to the top.
        /// </summary>
        public override SubGridMemento ToSubGridMemento()
        {
            try
            {
                // 状態を保存
                SubGridMemento subGridMemento = new SubGridMemento();
                subGridMemento.Data = this.Data;
                // サブ記事固有の列
                subGridMemento.ColumnIndex = 2;
                subGridMemento.RowIndex = 0;
                subGridMemento.FirstDisplayedScrollingRowIndex = 0;
                return subGridMemento;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return null; }
        }
        /// <summary>
        /// Already the right type, so the same instance is returned and not a copy.
        /// </summary>
        public override GuideGridMemento ToGuideGridMemento()
        {
            try
            {
                return this;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return null; }
        }
        /// <summary>
        /// SignData gets one empty SignLineData when it has none, so the sign grid receives at
        /// least one line. The cursor is then reset to column 2 of row 0.
        /// </summary>
        public override SignGridMemento ToSignGridMemento()
        {
            try
            {
                // 状態を保存
                SignGridMemento signGridMemento = new SignGridMemento();
                ZentalioData data = this.Data;
                if (data.SignData.Count <= 0)
                {
                    data.SignData.Add(new SignLineData());
                }
                signGridMemento.Data = data;
                // Sign記事固有の列
                signGridMemento.ColumnIndex = 2;
                signGridMemento.RowIndex = 0;
                signGridMemento.FirstDisplayedScrollingRowIndex = 0;
                return signGridMemento;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return null; }
        }
        /// <summary>
        /// Same pattern as ToSignGridMemento: GuideMediaData gets one empty line when it is empty,
        /// and the cursor is reset to column 2 of row 0.
        /// </summary>
        public override GuideMediaGridMemento ToGuideMediaGridMemento()
        {
            try
            {
                // 状態を保存
                GuideMediaGridMemento memento = new GuideMediaGridMemento();
                ZentalioData data = this.Data;
                if (data.GuideMediaData.Count <= 0)
                {
                    data.GuideMediaData.Add(new GuideMediaLineData());
                }
                memento.Data = data;
                // GuideMedia記事固有の列
                memento.ColumnIndex = 2;
                memento.RowIndex = 0;
                memento.FirstDisplayedScrollingRowIndex = 0;
                return memento;
            }
            catch (Exception e) { ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); return null; }
        }
    }
}
