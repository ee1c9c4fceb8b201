/*
 * Keeps a grid and the SignData list of a shared data object in step. Single-cell edits go through
 * SetCellData, which normalizes the value into the model and writes the formatted value back into
 * the cell. Bulk operations (insert, delete, title change, rebuilding from subtitle rows,
 * attaching files from a directory) change the list first, then call AddMemento to record an undo
 * snapshot, then call ReflectMementoToControls to rebuild the grid rows from the list. Each
 * snapshot also stores the cursor cell and scroll position, so undo and redo restore the view.
 * PaintCells uses PositionToRowIndex to color the visible rows, and SignGridMemento turns a
 * snapshot into the snapshot types of other grids.
 */
using SeldaVex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// Specializes GridEditManager for SignData rows. It passes newly created columns, which are
    /// never added to the grid, into two base column slots, passes zeros and an empty dictionary
    /// for the last base parameters, and keeps its own two extra columns.
    /// </summary>
    public class SignGridEditManager : GridEditManager
    {
        /// <summary>
        /// Column showing StartTimeInSignVideo. TakeStartTiming routes to
        /// TakeStartTimingInSignVideo when the current cell is in this column.
        /// </summary>
        protected DataGridViewTextBoxColumn startInSignVideoColumn = null;
        /// <summary>
        /// Column holding the FileName text, filled by SetFilesFromDirectory or by direct edits.
        /// </summary>
        protected DataGridViewTextBoxColumn fileNameColumn = null;

        public SignGridEditManager(Mementoes<IDataMemento> _mementoes, Editor _editor, DataManager _dataManager, DataGridView _grid,
            DataGridViewTextBoxColumn _idColumn, DataGridViewTextBoxColumn _titleColumn, DataGridViewTextBoxColumn _startColumn,
            DataGridViewTextBoxColumn _endColumn, DataGridViewTextBoxColumn _durationColumn, DataGridViewTextBoxColumn _startInSignVideoColumn,
            DataGridViewTextBoxColumn _fileNameColumn, DataGridViewTextBoxColumn _commentColumn, TimeSpan _backspaceSpan, Color _defaultCellColor, Color _currentCellColor,
            Color _errorCellColor, bool _isMoveUpEnabled, SecondsAndFrames _moveUpSpan, SecondsAndFrames _autoInsertInterval, SecondsAndFrames _minPageInterval,
            bool _allowZeroInPageInterval, SecondsAndFrames _minDuration, SecondsAndFrames _maxDuration, bool _isEnabledMaxDuration)
            : base(_mementoes, _editor, _dataManager, _grid, _idColumn, _titleColumn, _startColumn, _endColumn, _durationColumn, new DataGridViewTextBoxColumn(),
                  new DataGridViewTextBoxColumn(), _commentColumn, _backspaceSpan, _defaultCellColor, _currentCellColor, _errorCellColor, _isMoveUpEnabled, _moveUpSpan,
                  _autoInsertInterval, _minPageInterval, _allowZeroInPageInterval, _minDuration, _maxDuration, _isEnabledMaxDuration, 0, 0, 0, 
                  new Dictionary<string, float>(), 0)
        {
            // Errors are reported through ErrMsg.Show rather than thrown, as in most methods of
            // this class.
            try
            {
                this.startInSignVideoColumn = _startInSignVideoColumn;
                this.fileNameColumn = _fileNameColumn;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Resets the undo history to a single snapshot of the current data, cursor and scroll
        /// position. grid.CurrentCell is dereferenced, so a grid without a current cell lands in
        /// the catch and no history is set.
        /// </summary>
        public override void InitializeMementoes()
        {
            try
            {
                SignGridMemento memento = new SignGridMemento();
                memento.Data = data;
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                // Unlike AddMemento, initializing does not mark the data as unsaved.
                mementoes.Initialize(memento);
                // The undo and redo buttons are refreshed from the history right after the reset,
                // so they match its new state.
                editor.SetAssistant(data);
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Pushes a snapshot after a data change. Callers in this class invoke it before
        /// ReflectMementoToControls, so the stored cursor and scroll position are the ones from
        /// before the rebuild.
        /// </summary>
        public override void AddMemento()
        {
            try
            {
                SignGridMemento memento = new SignGridMemento();
                memento.Data = data;
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                mementoes.Add(memento);
                editor.SetAssistant(data);
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
                // Adding any snapshot marks the document as unsaved in dataManager.
                dataManager.IsSaved = false;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Refreshes only the cursor and scroll fields of the current snapshot without adding a
        /// history entry, so moving the cursor is not an undoable step and the stored data is left
        /// as it is.
        /// </summary>
        public override void UpdateMemento()
        {
            try
            {
                SignGridMemento memento = (SignGridMemento)mementoes.GetCurrentMemento();
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                mementoes.UpdateCurrentMemento(memento);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Rebuilds every grid row from data.SignData, keeping the cursor column and row, the
        /// current row's selection and the scroll position where the new row count allows.
        /// </summary>
        public override void ReflectMementoToControls()
        {
            try
            {
                int columnIndex, rowIndex, firstDisplayedScrollingRowIndex;
                bool isCurrentRowSelected = false;

                // The view state is read before Rows.Clear, which would discard it.
                if (grid.Rows.Count > 0)
                {
                    columnIndex = grid.CurrentCell.ColumnIndex;
                    rowIndex = grid.CurrentCell.RowIndex;
                    firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                    isCurrentRowSelected = grid.CurrentRow.Selected;
                }
                else
                {
                    // With an empty grid there is no current cell, so the cursor defaults to
                    // column 2, row 0, scrolled to the top.
                    columnIndex = 2;
                    rowIndex = 0;
                    firstDisplayedScrollingRowIndex = 0;
                }

                grid.Rows.Clear();

                // Adds one grid row per SignLineData in list order, so grid row i always shows
                // SignData[i]. Times are formatted with the data's TimeCode and FrameUnit.
                for (int i = 0; i < this.data.SignData.Count; i++)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(this.grid);

                    SignLineData rowData = this.data.SignData[i];
                    row.Cells[idColumn.Index].Value = rowData.Id;
                    row.Cells[titleColumn.Index].Value = rowData.Title;
                    row.Cells[startColumn.Index].Value = rowData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    row.Cells[endColumn.Index].Value = rowData.EndTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    row.Cells[startInSignVideoColumn.Index].Value = rowData.StartTimeInSignVideo.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                    row.Cells[fileNameColumn.Index].Value = rowData.FileName;
                    row.Cells[commentColumn.Index].Value = rowData.Comment;
                    this.grid.Rows.Add(row);
                }

                // The cursor row is clamped to the new row count. For example, if the cursor was
                // on row 7 and a delete leaves 5 rows, the cursor moves to row 4 in the same
                // column.
                if (grid.RowCount > 0)
                {
                    if (rowIndex >= grid.Rows.Count)
                    {
                        grid.CurrentCell = grid[columnIndex, grid.Rows.Count - 1];
                    }
                    else
                    {
                        grid.CurrentCell = grid[columnIndex, rowIndex];
                    }

                    // Only the current row's selection is restored. Rows.Clear drops the selection
                    // of all other rows.
                    if (isCurrentRowSelected)
                    {
                        grid.CurrentRow.Selected = true;
                    }

                    // The scroll position is clamped the same way as the cursor row.
                    if (firstDisplayedScrollingRowIndex >= grid.Rows.Count)
                    {
                        grid.FirstDisplayedScrollingRowIndex = grid.Rows.Count - 1;
                    }
                    else
                    {
                        grid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                    }
                }

            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns the raw model value for a column: an int Title, PlayTime values for the times,
        /// and strings for the file name and comment. It does not return the display text. The id,
        /// duration and any other column give null, and an out-of-range rowIndex is caught and also
        /// gives null.
        /// </summary>
        public override object GetCellData(DataGridViewColumn column, int rowIndex)
        {
            try
            {
                if (column == titleColumn)
                {
                    return data.SignData[rowIndex].Title;
                }
                else if (column == startColumn)
                {
                    return this.data.SignData[rowIndex].StartTime;
                }
                else if (column == endColumn)
                {
                    return this.data.SignData[rowIndex].EndTime;
                }
                else if (column == startInSignVideoColumn)
                {
                    return this.data.SignData[rowIndex].StartTimeInSignVideo;
                }
                else if (column == fileNameColumn)
                {
                    return this.data.SignData[rowIndex].FileName;
                }
                else if (column == commentColumn)
                {
                    return this.data.SignData[rowIndex].Comment;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Each column accepts null (reset to 0, PlayTime.Empty or string.Empty), an already typed
        /// value, or text to parse. The stored result is then written back to the cell, so the grid
        /// always shows the model's normalized form.
        /// </summary>
        public override void SetCellData(DataGridViewColumn column, int rowIndex, object value)
        {
            try
            {
                if (column == titleColumn)
                {
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].Title = 0;
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        this.data.SignData[rowIndex].Title = (int)value;
                    }
                    else
                    {
                        // If the text is not a valid int, int.Parse throws before the assignment,
                        // so the model and the cell keep their old Title and the error is shown.
                        this.data.SignData[rowIndex].Title = int.Parse(value.ToString());
                    }
                    grid[column.Index, rowIndex].Value = data.SignData[rowIndex].Title;
                }
                else if (column == startColumn)
                {
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].StartTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        // Typed PlayTime values, such as those from the timing keys, go through
                        // the same Round with TimeCode, FrameUnit and ShiftedSpan as parsed text.
                        // Both paths therefore store times in the same way.
                        this.data.SignData[rowIndex].StartTime = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    else
                    {
                        // Text is parsed using the data's TimeCode before the rounding step.
                        this.data.SignData[rowIndex].StartTime = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    // Writing the formatted string back replaces whatever the user typed with the
                    // rounded time.
                    grid[column.Index, rowIndex].Value = this.data.SignData[rowIndex].StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                }
                else if (column == endColumn)
                {
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].EndTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        this.data.SignData[rowIndex].EndTime = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    else
                    {
                        this.data.SignData[rowIndex].EndTime = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    grid[column.Index, rowIndex].Value = this.data.SignData[rowIndex].EndTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                }
                else if (column == startInSignVideoColumn)
                {
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].StartTimeInSignVideo = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        this.data.SignData[rowIndex].StartTimeInSignVideo = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    else
                    {
                        this.data.SignData[rowIndex].StartTimeInSignVideo = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
                    }
                    grid[column.Index, rowIndex].Value = this.data.SignData[rowIndex].StartTimeInSignVideo.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                }
                else if (column == fileNameColumn)
                {
                    // File names are stored as given, without any path checks.
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].FileName = string.Empty;
                    }
                    else
                    {
                        this.data.SignData[rowIndex].FileName = value.ToString();
                    }
                    grid[column.Index, rowIndex].Value = this.data.SignData[rowIndex].FileName;
                }
                else if (column == commentColumn)
                {
                    if (value == null)
                    {
                        this.data.SignData[rowIndex].Comment = string.Empty;
                    }
                    else
                    {
                        this.data.SignData[rowIndex].Comment = value.ToString();
                    }
                    grid[column.Index, rowIndex].Value = this.data.SignData[rowIndex].Comment;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Timing-key dispatch: in the StartTimeInSignVideo column this records that time, and in
        /// any other column the base handling applies.
        /// </summary>
        public override void TakeStartTiming(int currentTitle, PlayTime currentPosition, bool isPlaying)
        {
            try
            {
                if (grid.CurrentCell.ColumnIndex == startInSignVideoColumn.Index)
                {
                    TakeStartTimingInSignVideo(currentPosition, isPlaying);
                }
                else
                {
                    base.TakeStartTiming(currentTitle, currentPosition, isPlaying);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 手話映像内の開始時刻の記録操作の処理をします。
        /// </summary>
        /// <param name="currentPosition">現在位置の時刻データ</param>
        /// <param name="isPlaying">再生中ならtrue</param>
        public void TakeStartTimingInSignVideo(PlayTime currentPosition, bool isPlaying)
        {
            // Errors are shown here rather than thrown.
            try
            {
                // 再生中なら時刻が調整される
                if (isMoveUpEnabled && isPlaying) currentPosition = currentPosition.AddSecondsAndFrames(-moveUpSpan.Seconds, -moveUpSpan.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan);

                // Always writes to the StartTimeInSignVideo column of the cursor's row, whatever
                // column the cursor is in. SetCellData performs the rounding and refreshes the
                // cell.
                DataGridViewColumn column = startInSignVideoColumn;
                int rowIndex = grid.CurrentCell.RowIndex;
                SetCellData(column, rowIndex, currentPosition);

                // 入力した行が最終行の場合行を追加します。
                if (rowIndex >= grid.RowCount - 1) this.AddEmptyRow();

                // Runs after any row append, so the snapshot includes the new empty row. The
                // cursor is still on the row just written when the snapshot is taken.
                this.AddMemento();

                // 手話映像内の開始時刻の記録をすると、カーソルが一つ下の行の同じ列に進みます。
                grid.CurrentCell = grid[startInSignVideoColumn.Index, rowIndex + 1];
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Appends a SignLineData and a matching grid row directly instead of doing a full rebuild,
        /// which keeps grid row indices aligned with the list. It adds no snapshot, so callers must
        /// call AddMemento themselves.
        /// </summary>
        public override void AddEmptyRow()
        {
            try
            {
                // The Id is stored as a string one past MaxSignId. For example, a MaxSignId of 12
                // gives "13".
                this.data.SignData.Add(new SignLineData() { Id = (data.MaxSignId + 1).ToString() });
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(this.grid);

                SignLineData rowData = this.data.SignData[this.data.SignData.Count - 1];
                row.Cells[idColumn.Index].Value = rowData.Id;
                row.Cells[titleColumn.Index].Value = rowData.Title;
                row.Cells[startColumn.Index].Value = rowData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                row.Cells[endColumn.Index].Value = rowData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                row.Cells[startInSignVideoColumn.Index].Value = rowData.StartTimeInSignVideo.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
                row.Cells[fileNameColumn.Index].Value = rowData.FileName;
                row.Cells[commentColumn.Index].Value = rowData.Comment;
                this.grid.Rows.Add(row);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a new row before the cursor row, or after it when isNext is true. For example,
        /// with the cursor on row 3 and isNext true, the new row goes in at index 4. The new row
        /// copies the Title shown in the cursor row.
        /// </summary>
        public void InsertRow(bool isNext)
        {
            try
            {
                int index = grid.CurrentCell.RowIndex;
                if (isNext) index++;
                int addRowIndex = index;
                // The Title cell is cast to int. The rebuild and SetCellData store an int there,
                // and any other value type throws and is caught.
                data.SignData.Insert(addRowIndex, new SignLineData() { Id = (data.MaxSignId + 1).ToString(),
                    Title = (int)grid[titleColumn.Index, grid.CurrentCell.RowIndex].Value });
                AddMemento();
                // A full rebuild is needed because the insertion shifts every later row.
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Removes every selected row from the list, records a snapshot and then rebuilds the grid.
        /// </summary>
        public override void DeleteRow()
        {
            try
            {
                DataGridViewSelectedRowCollection rows = grid.SelectedRows;
                List<int> rowIndexs = new List<int>();
                for (int i = 0; i < rows.Count; i++)
                {
                    rowIndexs.Add(rows[i].Index);
                }
                // Indices are sorted and removed from the highest down, so each removal leaves the
                // remaining lower indices valid. With rows 2 and 5 selected, removing row 2 first
                // would shift the old row 5 to index 4.
                rowIndexs.Sort();
                for (int j = rowIndexs.Count - 1; j >= 0; j--)
                {
                    data.SignData.RemoveAt(rowIndexs[j]);
                }
                // The list is never left empty. The replacement row gets no Id here.
                if (data.SignData.Count <= 0) data.SignData.Add(new SignLineData());
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the Title of each selected row; SetCellData also echoes the value into the cell. A
        /// single snapshot covers all the rows.
        /// </summary>
        public override void ChangeTitleRow(int title)
        {
            try
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    data.SignData[row.Index].Title = title;
                    SetCellData(titleColumn, row.Index, title);
                }
                AddMemento();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Replaces all sign rows with one row per subtitle row, copying only Id and StartTime, so
        /// existing file names and comments are dropped. It has no try/catch, so exceptions reach
        /// the caller.
        /// </summary>
        public void CreateRowsFromSub()
        {
            data.SignData.Clear();
            foreach (SubLineData line in data.SubData)
            {
                SignLineData signLine = new SignLineData();
                signLine.Id = line.Id;
                signLine.StartTime = line.StartTime;
                data.SignData.Add(signLine);
            }
            AddMemento();
            ReflectMementoToControls();
        }

        /// <summary>
        /// Enumerates the files in directoryName that match searchPattern and attaches each file's
        /// path to a row, or adds a new row for it.
        /// </summary>
        public void SetFilesFromDirectory(string directoryName, string searchPattern)
        {
            try
            {
                // ファイル名先頭の数字とIDが一致するSignLineDataにファイル名を設定する
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[0-9]+");
                List<Tuple<int, string>> desFileList = new List<Tuple<int, string>>();
                List<string> unDesFileList= new List<string>();
                foreach (string fileName in System.IO.Directory.EnumerateFiles(directoryName, searchPattern))
                {
                    // Only the leading digits of the bare file name are read. For example, "012_a"
                    // matches "012", which gives id 12 and matches a row whose Id parses to 12,
                    // whether "12" or "012".
                    var match = regex.Match(System.IO.Path.GetFileName(fileName));
                    if (match.Success)
                    {
                        // A digit run too long for int throws an OverflowException, which is
                        // caught below. Assignments already made in this call stay in the data,
                        // but no snapshot is added.
                        int id = int.Parse(match.Value);
                        // Takes the first row whose Id parses to the same number. Rows with
                        // non-numeric Ids never match.
                        SignLineData line = data.SignData.FirstOrDefault((lineData) =>
                        {
                            int value;
                            return int.TryParse(lineData.Id, out value) && value == id;
                        });
                        if (line != null)
                        {
                            // SignLineDataにファイル名設定
                            line.FileName = fileName;
                        } else
                        {
                            // 該当する行が無いものは後でIDを付けて追加する
                            desFileList.Add(Tuple.Create(id, fileName));
                        }
                    } else
                    {
                        unDesFileList.Add(fileName);
                    }
                }

                // Unmatched numbered files are appended in ascending id order. For example, ids 9
                // and 3 give rows 3 then 9. Two files with the same unmatched id both get added,
                // with equal Ids.
                desFileList.Sort((a, b) =>
                {
                    return a.Item1 - b.Item1;
                });
                foreach (var pair in desFileList)
                {
                    // These rows keep the file's own number as their Id.
                    this.data.SignData.Add(new SignLineData() { Id = pair.Item1.ToString(), FileName = pair.Item2 });
                }

                // ファイル名からIDが読み取れないものは新しいIDで追加。
                unDesFileList.Sort();
                // Each file without leading digits gets an Id computed from MaxSignId at the
                // moment it is added, in the order of the sort above.
                foreach (string fileName in unDesFileList)
                {
                    this.data.SignData.Add(new SignLineData() { Id = (data.MaxSignId + 1).ToString(), FileName = fileName });
                }
                // The whole directory import becomes a single undo step.
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Colors only the visible rows. The loop starts at the first displayed row and stops once
        /// the summed row heights exceed the display height, or at the last row.
        /// </summary>
        public override void PaintCells(int title, PlayTime currentPosition, TimeSpan shiftSpan, TimeSpan length)
        {
            try
            {
                int currentGridIndex = PositionToRowIndex(title, currentPosition);
                // The header height is counted first, so the visible-height check includes the
                // header area.
                int gridBorder = grid.ColumnHeadersHeight;

                for (int i = grid.FirstDisplayedScrollingRowIndex; gridBorder < grid.DisplayRectangle.Height && i < grid.RowCount; i++)
                {
                    // 現在行の背景色変更
                    if (i == currentGridIndex)
                    {
                        // Marks the row that PositionToRowIndex picks for the playback position. A
                        // result of -1 matches no row.
                        grid.Rows[i].DefaultCellStyle.BackColor = currentCellColor;
                    }
                    else
                    {
                        grid.Rows[i].DefaultCellStyle.BackColor = defaultCellColor;
                    }

                    // ページ間隔が短すぎるセルの背景色変更
                    if (data.HasSignEndError(i, shiftSpan, length, minPageInterval.Seconds, minPageInterval.Frames, allowZeroInPageInterval))
                    {
                        grid[idColumn.Index, i].Style.BackColor = errorCellColor;
                    }
                    else
                    {
                        // Resetting the cell to the row color clears any error mark left from an
                        // earlier paint.
                        grid[idColumn.Index, i].Style.BackColor = grid.Rows[i].DefaultCellStyle.BackColor;
                    }

                    // 長さが短すぎる（又は長すぎる）セルの背景色変更
                    if (data.SignData[i].HasDurationError(minDuration.Seconds, minDuration.Frames, maxDuration.Seconds, maxDuration.Frames, isEnabledMaxDuration, data.TimeCode, data.FrameUnit, data.ShiftedSpan))
                    {
                        // The duration check uses the min and max limits, plus the max-enable
                        // flag, that were passed to the constructor.
                        grid[durationColumn.Index, i].Style.BackColor = errorCellColor;
                    }
                    else
                    {
                        grid[durationColumn.Index, i].Style.BackColor = grid.Rows[i].DefaultCellStyle.BackColor;
                    }

                    // Adds this row's height so the loop knows when the visible area is full.
                    gridBorder += grid.Rows[i].Height;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }

        }

        /// <summary>
        /// 手話データで、タイトルと時刻から該当する時刻を含む行または最も近い行を返します。
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="position">時刻</param>
        /// <returns>該当行</returns>
        public override int PositionToRowIndex(int title, PlayTime position)
        {
            try
            {
                // Considers only rows that have both times and a matching Title. It returns the
                // first row whose [Start, End) range contains the position; otherwise it returns
                // the row with the smallest gap to its nearer edge, or -1 if no row qualifies. For
                // example, with rows at 10–20 s and 30–40 s and a position of 24 s, the gaps are 4
                // s and 6 s, so the first row wins.
                int rowIndex = -1;
                TimeSpan ts = TimeSpan.Zero;
                // Loops over grid.RowCount but indexes SignData, so this depends on the grid and
                // the list having equal length, which the rebuild and AddEmptyRow maintain.
                for (int i = 0; i < grid.RowCount; i++)
                {
                    SignLineData lineData = this.data.SignData[i];
                    if (lineData.HasStartEnd && title == this.data.SignData[i].Title)
                    {
                        if (position >= lineData.StartTime && position < lineData.EndTime)
                        {
                            rowIndex = i;
                            break;
                        }
                        else
                        {
                            TimeSpan timeSpan;
                            if (position < lineData.StartTime)
                            {
                                timeSpan = lineData.StartTime - position;
                            }
                            else
                            {
                                timeSpan = position - lineData.EndTime;
                            }
                            // The strict less-than means that on equal gaps the earlier row is
                            // kept.
                            if (rowIndex < 0 || timeSpan < ts)
                            {
                                rowIndex = i;
                                ts = timeSpan;
                            }
                        }
                    }
                }
                return rowIndex;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return -1;
            }
        }
    }

    /// <summary>
    /// Snapshot type for the sign grid; it converts to the snapshot types of the other grids.
    /// </summary>
    public class SignGridMemento : GridMemento
    {
        public SignGridMemento()
            : base()
        {
        }

        /// <summary>
        /// The conversion shares the same Data and resets the cursor to a fixed column on the top
        /// row, without scrolling. The column number differs for each target grid.
        /// </summary>
        public override SubGridMemento ToSubGridMemento()
        {
            try
            {
                return new SubGridMemento { Data = Data, ColumnIndex = 2, RowIndex = 0, FirstDisplayedScrollingRowIndex = 0 };
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public override GuideGridMemento ToGuideGridMemento()
        {
            try
            {
                return new GuideGridMemento { Data = Data, ColumnIndex = 3, RowIndex = 0, FirstDisplayedScrollingRowIndex = 0 };
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public override SignGridMemento ToSignGridMemento()
        {
            try
            {
                // Already the sign snapshot type, so it is returned as is.
                return this;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public override GuideMediaGridMemento ToGuideMediaGridMemento()
        {
            try
            {
                GuideMediaGridMemento memento = new GuideMediaGridMemento();
                ZentalioData data = Data;
                // Adds an empty GuideMediaLineData to the guide media list when it is empty, so
                // the target grid has at least one row to show.
                if (data.GuideMediaData.Count <= 0) data.GuideMediaData.Add(new GuideMediaLineData());
                memento.Data = data;
                memento.ColumnIndex = 2;
                memento.RowIndex = 0;
                memento.FirstDisplayedScrollingRowIndex = 0;
                return memento;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

    }
}
