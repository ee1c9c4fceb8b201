/*
 * Drives the subtitle grid, where grid row i mirrors the SubLineData at index i of data.SubData.
 * Edits change the data first and then redraw the affected cells through SetRowCells. Structural
 * edits insert or remove lines in the data, record an undo memento holding the data together with
 * the cursor and scroll position, and then call ReflectMementoToControls, which rebuilds every
 * row. A separate SubEditingControl edits one line at a time, and its events push committed lines
 * back into the grid and the undo history. Locked lines are skipped by almost every edit. Inline
 * tags such as italic, colour, vertical-in-horizontal and ruby are located and rewritten with the
 * regexes declared here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    /// <summary>
    /// 字幕データグリッドの編集操作を管理するクラスです。
    /// </summary>
    public class SubGridEditManager : GridEditManager
    {
        #region 宣言

        /// <summary>
        /// クリップボードで字幕行を受け渡すときのデータ形式名です。
        /// </summary>
        protected const string ROW_DATA_FORMAT = "ObneVel.SubLineData";

        /// <summary>
        /// 斜体のタグです。
        /// </summary>
        protected static readonly Regex ItalicTagRegex = new Regex(@"\{\\i[01]\}");
        /// <summary>
        /// 色のタグです。
        /// </summary>
        protected static readonly Regex ColorTagRegex = new Regex(@"\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
        /// <summary>
        /// 縦中横のタグです。
        /// </summary>
        protected static readonly Regex HorizontalTagRegex = new Regex(@"\{\\h[01]\}");
        /// <summary>
        /// ルビのタグです。親文字を1番目のグループに持ちます。
        /// </summary>
        protected static readonly Regex RubyTagRegex = new Regex(@"\{\\r1\}(.*?)\{\\r2\}.*?\{\\r0\}");

        /// <summary>
        /// ロックされた行に表示する画像です。
        /// </summary>
        protected static Bitmap lockedImage;
        /// <summary>
        /// 表示位置と揃え方ごとの配置の画像です。
        /// </summary>
        protected static Dictionary<string, Bitmap> layoutImages = new Dictionary<string, Bitmap>();

        /// <summary>
        /// 操作対象のデータグリッドのロック状態を扱う列です。
        /// </summary>
        protected DataGridViewImageColumn lockedColumn;
        /// <summary>
        /// 操作対象のデータグリッドの配置を扱う列です。
        /// </summary>
        protected DataGridViewImageColumn layoutColumn;
        /// <summary>
        /// 操作対象のデータグリッドの原文を扱う列です。
        /// </summary>
        protected DataGridViewTextBoxColumn originalTextColumn;
        /// <summary>
        /// 字幕行を編集するコントロールです。
        /// </summary>
        protected SubEditingControl subEditingControl;
        /// <summary>
        /// 使用できる漢字の範囲です。
        /// </summary>
        protected KanjiLearningGrade learnedGrade;
        /// <summary>
        /// 色の選択ダイアログのユーザー設定色です。白とこれらの色が汎用色です。
        /// </summary>
        protected int[] dialogColors;

        #endregion

        #region コンストラクタ/デストラクタ

        /// <summary>
        /// 初期化
        /// </summary>
        public SubGridEditManager(Mementoes<IDataMemento> _mementoes, Editor _editor, DataManager _dataManager, DataGridView _grid,
            DataGridViewImageColumn _lockedColumn, DataGridViewTextBoxColumn _idColumn, DataGridViewTextBoxColumn _titleColumn,
            DataGridViewTextBoxColumn _startColumn, DataGridViewTextBoxColumn _endColumn, DataGridViewTextBoxColumn _durationColumn,
            DataGridViewTextBoxColumn _lengthPerSecColumn, DataGridViewImageColumn _layoutColumn, DataGridViewTextBoxColumn _originalTextColumn,
            DataGridViewTextBoxColumn _textColumn, DataGridViewTextBoxColumn _commentColumn, SubEditingControl _subEditingControl,
            TimeSpan _backspaceSpan, Color _defaultCellColor, Color _currentCellColor, Color _errorCellColor,
            bool _isMoveUpEnabled, SecondsAndFrames _moveUpSpan, SecondsAndFrames _autoInsertInterval,
            SecondsAndFrames _minPageInterval, bool _allowZeroInPageInterval,
            SecondsAndFrames _minDuration, SecondsAndFrames _maxDuration, bool _isEnabledMaxDuration,
            double _maxLengthPerSec, float _maxLengthALine, float _maxLengthAVerticalLine,
            Dictionary<string, float> _lengthDictionary, int _maxLinesCountAPage,
            KanjiLearningGrade _learnedGrade, Font _font, int[] _dialogColors)
            : base(_mementoes, _editor, _dataManager, _grid, _idColumn, _titleColumn, _startColumn, _endColumn, _durationColumn,
                  _lengthPerSecColumn, _textColumn, _commentColumn, _backspaceSpan, _defaultCellColor, _currentCellColor, _errorCellColor,
                  _isMoveUpEnabled, _moveUpSpan, _autoInsertInterval, _minPageInterval, _allowZeroInPageInterval,
                  _minDuration, _maxDuration, _isEnabledMaxDuration, _maxLengthPerSec, _maxLengthALine, _maxLengthAVerticalLine,
                  _lengthDictionary, _maxLinesCountAPage)
        {
            // Most settings go to the base class; only the columns, control, kanji grade and
            // dialog colours needed for subtitle rows are kept here. If any step throws, ErrMsg
            // reports it and the remaining assignments and event hookups are skipped.
            try
            {
                this.lockedColumn = _lockedColumn;
                this.layoutColumn = _layoutColumn;
                this.originalTextColumn = _originalTextColumn;
                this.subEditingControl = _subEditingControl;
                this.learnedGrade = _learnedGrade;
                this.dialogColors = _dialogColors;

                //字幕編集コントロールに設定を渡す
                subEditingControl.SetLengthDictionary(_lengthDictionary);
                // The editing control receives the same length dictionary, per-second limit, font
                // and dialog colours as this manager; the setter methods further down pass later
                // changes to both.
                subEditingControl.SetMaxLengthPerSec(_maxLengthPerSec);
                subEditingControl.SetFont(_font);
                subEditingControl.SetDialogColors(_dialogColors);

                //字幕編集コントロールで確定した編集をグリッドと編集メモリーに反映する
                subEditingControl.LineDataChanged += subEditingControl_LineDataChanged;
                // Memories registered in the control are forwarded to dataManager by the handler,
                // not stored here.
                subEditingControl.StringMemoriesChanged += subEditingControl_StringMemoriesChanged;
                //字幕編集コントロールが閉じられたら現在の行を表示し直して、取り消した編集を捨てる
                subEditingControl.EnabledChanged += subEditingControl_EnabledChanged;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// リソースを解放します。字幕編集コントロールのイベントを外します。
        /// </summary>
        public override void Dispose()
        {
            try
            {
                // The three handlers are detached before base.Dispose so the editing control stops
                // calling into this manager.
                subEditingControl.LineDataChanged -= subEditingControl_LineDataChanged;
                subEditingControl.StringMemoriesChanged -= subEditingControl_StringMemoriesChanged;
                subEditingControl.EnabledChanged -= subEditingControl_EnabledChanged;
                base.Dispose();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion

        #region メソッド

        // メメント関係
        public override void InitializeMementoes()
        {
            try
            {
                // Starts a new history whose only entry holds the current data, cursor cell and
                // first visible row. CurrentCell must not be null. Unlike AddMemento, IsSaved is
                // not touched, so starting a history does not mark the data unsaved.
                SubGridMemento memento = new SubGridMemento();
                memento.Data = data;
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                mementoes.Initialize(memento);
                // The assistant and the undo and redo buttons are refreshed after each history
                // change so they match the new position in the history.
                editor.SetAssistant(data);
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Callers change the data first and then call this, so the entry holds the edited state;
        /// the cursor stored is the one at call time, which is why some callers move CurrentCell
        /// beforehand.
        /// </summary>
        public override void AddMemento()
        {
            try
            {
                SubGridMemento memento = new SubGridMemento();
                memento.Data = data;
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                mementoes.Add(memento);
                editor.SetAssistant(data);
                editor.SwitchUndoButtonEnabled(mementoes.CanUndo);
                editor.SwitchRedoButtonEnabled(mementoes.CanRedo);
                // Any recorded edit marks the document as unsaved.
                dataManager.IsSaved = false;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void UpdateMemento()
        {
            try
            {
                // Rewrites only the cursor and scroll fields of the current entry; its data and
                // the undo and redo button states are left as they are.
                SubGridMemento memento = (SubGridMemento)mementoes.GetCurrentMemento();
                memento.ColumnIndex = grid.CurrentCell.ColumnIndex;
                memento.RowIndex = grid.CurrentCell.RowIndex;
                memento.FirstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                mementoes.UpdateCurrentMemento(memento);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void ReflectMementoToControls()
        {
            try
            {
                int columnIndex, rowIndex, firstDisplayedScrollingRowIndex;
                bool isCurrentRowSelected = false;

                //カーソルと表示位置の保存
                if (grid.Rows.Count > 0)
                {
                    // Read before Rows.Clear, which discards the current cell and the scroll
                    // position along with the rows.
                    columnIndex = grid.CurrentCell.ColumnIndex;
                    rowIndex = grid.CurrentCell.RowIndex;
                    firstDisplayedScrollingRowIndex = grid.FirstDisplayedScrollingRowIndex;
                    isCurrentRowSelected = grid.CurrentRow.Selected;
                }
                else
                {
                    // An empty grid has no current cell, so the cursor defaults to the start
                    // column of the first row.
                    columnIndex = startColumn.Index;
                    rowIndex = 0;
                    firstDisplayedScrollingRowIndex = 0;
                }

                //字幕編集コントロールの時刻表示をデータのタイムコードに合わせる
                subEditingControl.SetTimeCode(data.TimeCode, data.FrameUnit);

                //行の再作成
                grid.Rows.Clear();
                // One row per line, in list order; every index-based method here relies on this
                // one-to-one match.
                for (int i = 0; i < data.SubData.Count; i++)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(grid);
                    SetRowCells(row.Cells, data.SubData[i]);
                    grid.Rows.Add(row);
                }

                //カーソルと表示位置を戻す
                if (grid.RowCount > 0)
                {
                    // Clamps a cursor past the end to the last row, e.g. row 7 in a grid that now
                    // has 5 rows lands on row 4.
                    if (rowIndex >= grid.Rows.Count)
                    {
                        grid.CurrentCell = grid[columnIndex, grid.Rows.Count - 1];
                    }
                    else
                    {
                        grid.CurrentCell = grid[columnIndex, rowIndex];
                    }

                    // Only the current row's selection is restored; other previously selected rows
                    // come back unselected because the rows are new objects.
                    if (isCurrentRowSelected)
                    {
                        grid.CurrentRow.Selected = true;
                    }

                    // The first visible row is clamped the same way as the cursor.
                    if (firstDisplayedScrollingRowIndex >= grid.Rows.Count)
                    {
                        grid.FirstDisplayedScrollingRowIndex = grid.Rows.Count - 1;
                    }
                    else
                    {
                        grid.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                    }
                }

                //作り直した行を字幕編集コントロールに反映する
                ReflectCurrentRowToEditingControl();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // データの操作
        public override object GetCellData(DataGridViewColumn column, int rowIndex)
        {
            try
            {
                // Columns are matched by object reference. Id, duration, chars-per-second and
                // layout have no branch and return null, and the times are returned as PlayTime
                // values, not as text.
                SubLineData lineData = data.SubData[rowIndex];
                if (column == lockedColumn)
                {
                    return lineData.IsLocked;
                }
                else if (column == titleColumn)
                {
                    return lineData.Title;
                }
                else if (column == startColumn)
                {
                    return lineData.StartTime;
                }
                else if (column == endColumn)
                {
                    return lineData.EndTime;
                }
                else if (column == textColumn)
                {
                    return lineData.Text;
                }
                else if (column == originalTextColumn)
                {
                    return lineData.OriginalText;
                }
                else if (column == commentColumn)
                {
                    return lineData.Comment;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // A failure also yields null, the same result as an unknown column.
                return null;
            }
        }

        /// <summary>
        /// 与えたデータを指定した列と行の位置に格納します。ロックされた行はロック状態の他は変更しません。
        /// タイトルの列がグリッドに無いときは、行のデータにだけ格納します。
        /// </summary>
        public override void SetCellData(DataGridViewColumn column, int rowIndex, object value)
        {
            try
            {
                SubLineData lineData = data.SubData[rowIndex];
                // The lock column is handled before the lock check below, so a locked row can
                // still be unlocked; a null value changes nothing.
                if (column == lockedColumn)
                {
                    //ロック状態は真偽値でだけ切り替える
                    if (value != null)
                    {
                        // Convert.ToBoolean accepts a bool or the strings "True" and "False";
                        // anything else throws and goes to ErrMsg.
                        lineData.IsLocked = Convert.ToBoolean(value);
                        // Only the lock image cell is updated here; the other cells are not
                        // redrawn.
                        grid[lockedColumn.Index, rowIndex].Value = lineData.IsLocked ? LockedImage : null;
                    }
                    return;
                }

                //ロックされた行は編集しない
                if (lineData.IsLocked) return;

                // Title: null stores 0, an int is stored as given, and anything else is parsed
                // from its text, so non-numeric input throws FormatException and is reported.
                if (column == titleColumn)
                {
                    if (value == null)
                    {
                        lineData.Title = 0;
                    }
                    else if (value.GetType() == typeof(int))
                    {
                        lineData.Title = (int)value;
                    }
                    else
                    {
                        lineData.Title = int.Parse(value.ToString());
                    }
                }
                else if (column == startColumn)
                {
                    // Start time: null stores Empty, a PlayTime is rounded to the data's time
                    // code, frame unit and shifted span, and text is first parsed with the same
                    // time code and then rounded.
                    if (value == null)
                    {
                        lineData.StartTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        lineData.StartTime = ((PlayTime)value).Round(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
                    }
                    else
                    {
                        lineData.StartTime = PlayTime.FromTimeString(value.ToString(), data.TimeCode).Round(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
                    }
                }
                else if (column == endColumn)
                {
                    // The end time follows the same three cases as the start time.
                    if (value == null)
                    {
                        lineData.EndTime = PlayTime.Empty;
                    }
                    else if (value.GetType() == typeof(PlayTime))
                    {
                        lineData.EndTime = ((PlayTime)value).Round(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
                    }
                    else
                    {
                        lineData.EndTime = PlayTime.FromTimeString(value.ToString(), data.TimeCode).Round(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
                    }
                }
                else if (column == textColumn)
                {
                    // ToStoredText turns typed line breaks into the \N marker used in storage;
                    // SetRowCells turns them back into line breaks for display.
                    lineData.Text = ToStoredText(value);
                }
                else if (column == originalTextColumn)
                {
                    lineData.OriginalText = ToStoredText(value);
                }
                else if (column == commentColumn)
                {
                    lineData.Comment = ToStoredText(value);
                }
                else
                {
                    // Id, duration and the other derived columns have nothing to store and return
                    // without redrawing.
                    return;
                }
                //時刻や文字列から求める表示時間なども含めて行の表示を更新する
                SetRowCells(grid.Rows[rowIndex].Cells, lineData);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 行の編集
        public override void AddEmptyRow()
        {
            try
            {
                // Appends a blank line with id MaxSubId + 1 and a matching grid row; no rebuild is
                // done and no memento is added here.
                data.SubData.Add(new SubLineData() { Id = (data.MaxSubId + 1).ToString() });
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(grid);
                SetRowCells(row.Cells, data.SubData[data.SubData.Count - 1]);
                grid.Rows.Add(row);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 波形上で作られた字幕行を開始時刻の順の位置に追加します。最後の行が空行ならそれと置き換えます。
        /// </summary>
        /// <param name="lineData">追加する字幕行です。</param>
        public void AddRow(SubLineData lineData)
        {
            try
            {
                // An empty SubData makes this index -1, and the exception goes to ErrMsg.
                SubLineData last = data.SubData[data.SubData.Count - 1];
                // A trailing line is replaced only if both times are empty, text and comment are
                // empty and it is unlocked; OriginalText and Title are not checked.
                if (last.StartTime.IsEmpty() && last.EndTime.IsEmpty() && last.Text == string.Empty && last.Comment == string.Empty && !last.IsLocked)
                {
                    data.SubData.Remove(last);
                }

                lineData.Id = (data.MaxSubId + 1).ToString();
                // Inserts before the first line whose non-empty start is strictly later, so the
                // new line goes after lines with an equal start, and lines without a start never
                // count as later. Example: starts 10s, 20s, 20s, 30s and a new 20s line give index
                // 3; with no later start it goes at the end.
                int index = data.SubData.FindIndex(line => !line.StartTime.IsEmpty() && line.StartTime > lineData.StartTime);
                if (index < 0) index = data.SubData.Count;
                data.SubData.Insert(index, lineData);

                // The grid is rebuilt before moving the cursor to the new line's text cell, and
                // the memento comes last so it records that cursor.
                ReflectMementoToControls();
                grid.CurrentCell = grid[textColumn.Index, index];
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在の行の上か下に空の行を挿入します。
        /// </summary>
        /// <param name="isNext">下に挿入するなら真です。</param>
        public void InsertRow(bool isNext)
        {
            try
            {
                int index = grid.CurrentCell.RowIndex;
                //新しい行は現在の行のタイトルを引き継ぐ
                int title = data.SubData[index].Title;
                if (isNext) index++;
                data.SubData.Insert(index, new SubLineData() { Id = (data.MaxSubId + 1).ToString(), Title = title });
                // Here the memento is taken before the rebuild, so it stores the cursor position
                // from before the insert.
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void DeleteRow()
        {
            try
            {
                // Only the unlocked rows of the selection are removed; the grid is rebuilt only if
                // RemoveRows actually removed something.
                if (RemoveRows(GetUnlockedRowIndexes())) ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行を1行に結合します。ロックされた行を含むときと、2行以上無いときは何もしません。
        /// </summary>
        public void JoinRows()
        {
            try
            {
                List<int> rowIndexes = GetTargetRowIndexes();
                // Stops if fewer than two rows are targeted or any of them is locked, so a join
                // never removes a locked line.
                if (rowIndexes.Count < 2 || rowIndexes.Any(i => data.SubData[i].IsLocked)) return;

                List<SubLineData> lines = rowIndexes.Select(i => data.SubData[i]).ToList();
                // The first selected line supplies every field not overwritten below, and its id
                // is assigned again after Clone.
                SubLineData join = lines[0].Clone();
                join.Id = lines[0].Id;
                //イン点とアウト点を広げる
                join.StartTime = lines.Select(line => line.StartTime).Where(time => !time.IsEmpty()).DefaultIfEmpty(PlayTime.Empty).Min();
                join.EndTime = lines.Select(line => line.EndTime).Where(time => !time.IsEmpty()).DefaultIfEmpty(PlayTime.Empty).Max();
                //文字列は改行でつなぐ
                join.Text = JoinTaggedTexts(lines.Select(line => line.Text));
                join.OriginalText = JoinTaggedTexts(lines.Select(line => line.OriginalText));
                // Comments are joined with \N, skipping empty ones, without the tag resets that
                // JoinTaggedTexts adds to the text fields.
                join.Comment = string.Join(@"\N", lines.Select(line => line.Comment).Where(s => s != string.Empty));

                // Removing from the highest index down keeps the lower indexes valid. Example:
                // rows 2, 3, 5 are removed as 5, 3, 2 and the joined line goes to index 2, while
                // the unselected line that was at 4 now follows it.
                for (int i = rowIndexes.Count - 1; i >= 0; i--)
                {
                    data.SubData.RemoveAt(rowIndexes[i]);
                }
                data.SubData.Insert(rowIndexes[0], join);

                // The cursor moves to the joined row before AddMemento so the entry records it
                // there.
                grid.CurrentCell = grid[grid.CurrentCell.ColumnIndex, rowIndexes[0]];
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在の行を再生位置で2行に分割します。
        /// </summary>
        /// <param name="currentPosition">分割する再生位置です。</param>
        /// <param name="doesCopy">文字列を両方の行に複製するなら真、最初の行末で分けるなら偽です。</param>
        public void SplitRow(PlayTime currentPosition, bool doesCopy)
        {
            try
            {
                // Splits the first selected row, or the current row when no cells are selected.
                int index = GetTargetRowIndexes()[0];
                SubLineData current = data.SubData[index];
                if (current.IsLocked) return;
                // Requires both times, with the split position between them inclusive.
                if (!current.HasStartEnd || currentPosition < current.StartTime || currentPosition > current.EndTime)
                {
                    MessageBox.Show("再生位置がイン点とアウト点の間にありません。");
                    return;
                }
                // Each half must extend at least TimeSpan(0.5) from the split position, measured
                // against the start here and the end below.
                if (currentPosition - current.StartTime < new TimeSpan(0.5))
                {
                    MessageBox.Show("再生位置とイン点が近すぎます。");
                    return;
                }
                if (current.EndTime - currentPosition < new TimeSpan(0.5))
                {
                    MessageBox.Show("再生位置とアウト点が近すぎます。");
                    return;
                }

                SubLineData first = current.Clone();
                first.Id = current.Id;
                first.OriginalText = current.OriginalText;
                // The first half keeps the id and ends autoInsertInterval before the split,
                // leaving that gap; e.g. an interval of 0 seconds and 3 frames ends it 3 frames
                // before the split position.
                first.EndTime = currentPosition.AddSecondsAndFrames(-autoInsertInterval.Seconds, -autoInsertInterval.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan);

                SubLineData second = current.Clone();
                // The second half gets a new id and starts exactly at the split position.
                second.Id = (data.MaxSubId + 1).ToString();
                second.OriginalText = current.OriginalText;
                second.StartTime = currentPosition;

                // With doesCopy both halves keep the full text.
                if (!doesCopy)
                {
                    //最初の行末で分け、後ろの行には分けた位置で有効な書式を付け直す
                    int lineEnd = IndexOfLineBreak(current.Text);
                    if (lineEnd >= 0)
                    {
                        // Example: "{\i1}A\NB" splits into "{\i1}A" and, after skipping the
                        // two-character \N, "{\i1}" plus "B", because GetActiveTags carries the
                        // italic state still open in the first half.
                        first.Text = current.Text.Substring(0, lineEnd);
                        second.Text = GetActiveTags(first.Text) + current.Text.Substring(lineEnd + 2);
                    }
                    else
                    {
                        // Without a line break all the text stays in the first half and the second
                        // half is left empty.
                        second.Text = string.Empty;
                    }
                }

                data.SubData.RemoveAt(index);
                // The two halves take the original line's place in the list.
                data.SubData.InsertRange(index, new SubLineData[] { first, second });
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void ChangeTitleRow(int title)
        {
            try
            {
                // Titles are written only to unlocked rows, but a memento is recorded even if no
                // row was changed.
                foreach (int rowIndex in GetUnlockedRowIndexes())
                {
                    SetCellData(titleColumn, rowIndex, title);
                }
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // クリップボード
        /// <summary>
        /// 選択されている行をクリップボードに記録します。
        /// </summary>
        public void CopyRow()
        {
            try
            {
                // Copies all targeted rows, including locked ones.
                CopyRowsToClipboard(GetTargetRowIndexes());
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されているロックされていない行をクリップボードに記録して、削除します。
        /// </summary>
        public void CutRow()
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                // Returns before touching the clipboard when every targeted row is locked or
                // nothing is targeted.
                if (rowIndexes.Count <= 0) return;
                CopyRowsToClipboard(rowIndexes);
                if (RemoveRows(rowIndexes)) ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// クリップボードに字幕行があるかです。
        /// </summary>
        public bool HasClipboardValue
        {
            get
            {
                try
                {
                    // Checks only that data of this format is present, not that it deserializes.
                    return Clipboard.ContainsData(ROW_DATA_FORMAT);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// クリップボードの字幕行を現在の行の上か下に挿入します。既に使われているIDは振り直します。
        /// </summary>
        /// <param name="isNext">下に挿入するなら真です。</param>
        public void InsertRowFromClipborad(bool isNext)
        {
            try
            {
                // The as-cast yields null for data of another type, which ends here with nothing
                // inserted.
                string xml = Clipboard.GetData(ROW_DATA_FORMAT) as string;
                if (string.IsNullOrEmpty(xml)) return;

                List<SubLineData> lines;
                using (StringReader reader = new StringReader(xml))
                {
                    // The rows come back as new objects from the XML written by
                    // CopyRowsToClipboard.
                    lines = (List<SubLineData>)new XmlSerializer(typeof(List<SubLineData>)).Deserialize(reader);
                }

                int index = grid.CurrentCell.RowIndex;
                if (isNext) index++;
                foreach (SubLineData line in lines)
                {
                    // An id already in use is replaced with MaxSubId + 1, read again for each line
                    // after the previous one has been inserted; empty ids are kept as they are.
                    if (line.Id != string.Empty && data.SubData.Any(l => l.Id == line.Id)) line.Id = (data.MaxSubId + 1).ToString();
                    // The post-increment keeps the clipboard order, starting at the current row or
                    // the row after it.
                    data.SubData.Insert(index++, line);
                }
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 書式
        /// <summary>
        /// 選択されている行の斜体を切り替えます。全て斜体なら斜体を外し、そうでなければ全体を斜体にします。
        /// </summary>
        public void MakeItalic()
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                if (rowIndexes.Count <= 0) return;

                // Italic is removed only when every character of every unlocked target row is
                // already italic; a row without characters counts as all italic. Otherwise italic
                // is applied to all of them.
                bool italic = !rowIndexes.All(i => GetCharactors(data.SubData[i]).All(c => c.IsItalic));
                foreach (int rowIndex in rowIndexes)
                {
                    SubLineData lineData = data.SubData[rowIndex];
                    // All italic tags are stripped and, when italic is turned on, one {\i1} goes
                    // at the front, so partial italics become whole-line italic or none.
                    lineData.Text = (italic ? @"{\i1}" : string.Empty) + ItalicTagRegex.Replace(lineData.Text, string.Empty);
                }
                UpdateRows(rowIndexes);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の色を汎用色（指定なしの白と、色の選択ダイアログのユーザー設定色）の次の色に切り替えます。
        /// </summary>
        /// <param name="isReverse">逆方向に切り替えるなら真です。</param>
        public void SwitchColor(bool isReverse)
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                if (rowIndexes.Count <= 0) return;

                //最初の行の文字の色から次の色を決める
                int color = GetCharactors(data.SubData[rowIndexes[0]]).Select(c => c.Color.ToArgb()).DefaultIfEmpty(Color.White.ToArgb()).First();
                ApplyColor(rowIndexes, Color.FromArgb(NextGeneralColor(color, dialogColors, isReverse)));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の色を変更します。
        /// </summary>
        /// <param name="color">色です。</param>
        public void ChangeColor(Color color)
        {
            try
            {
                // An empty or fully locked selection reaches ApplyColor with no rows and records
                // nothing.
                ApplyColor(GetUnlockedRowIndexes(), color);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の表示位置を変更します。
        /// </summary>
        /// <param name="alignment">表示位置です。</param>
        public void ChangeAlignmentRow(EnumAlignment alignment)
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                // With no unlocked rows UpdateRows returns early, so no memento is recorded.
                foreach (int rowIndex in rowIndexes)
                {
                    data.SubData[rowIndex].AlignmentEnum = alignment;
                }
                UpdateRows(rowIndexes);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の揃え方を変更します。
        /// </summary>
        /// <param name="arrangement">揃え方です。</param>
        public void ChangeArrangementRow(EnumArrangement arrangement)
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                foreach (int rowIndex in rowIndexes)
                {
                    // The layout cell image is redrawn by UpdateRows from the new arrangement.
                    data.SubData[rowIndex].ArrangementEnum = arrangement;
                }
                UpdateRows(rowIndexes);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 編集ロック
        /// <summary>
        /// 選択されている行をロックするか、ロックを外します。
        /// </summary>
        /// <param name="isLocked">ロックするなら真です。</param>
        public void SwitchLockedRow(bool isLocked)
        {
            try
            {
                // Uses all targeted rows including locked ones, since SetCellData allows the lock
                // state to change on a locked row.
                foreach (int rowIndex in GetTargetRowIndexes())
                {
                    SetCellData(lockedColumn, rowIndex, isLocked);
                }
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 全ての行のロックを反転します。
        /// </summary>
        public void SwapLockedForUnlockedAll()
        {
            try
            {
                // Flips each line's own lock state, so locked lines become unlocked and the
                // reverse; one memento covers the whole pass.
                for (int rowIndex = 0; rowIndex < data.SubData.Count; rowIndex++)
                {
                    SetCellData(lockedColumn, rowIndex, !data.SubData[rowIndex].IsLocked);
                }
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 全ての行のロックを外します。
        /// </summary>
        public void UnlockAll()
        {
            try
            {
                for (int rowIndex = 0; rowIndex < data.SubData.Count; rowIndex++)
                {
                    SetCellData(lockedColumn, rowIndex, false);
                }
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 字幕編集コントロール
        /// <summary>
        /// 字幕編集コントロールで編集中の行を確定します。編集中でなければ何もしません。
        /// </summary>
        public void Commit()
        {
            try
            {
                // After the control commits, the current grid row is shown in it again;
                // ReflectCurrentRowToEditingControl does nothing while the control is still
                // enabled.
                if (subEditingControl.Enabled)
                {
                    subEditingControl.Commit();
                    ReflectCurrentRowToEditingControl();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在の行を字幕編集コントロールに表示します。編集中は編集中の行を保ちます。
        /// </summary>
        public void ReflectCurrentRowToEditingControl()
        {
            try
            {
                // Returns while the control is enabled so the line being edited is not replaced.
                // The bounds check skips a current row that is beyond the data.
                if (subEditingControl.Enabled || grid.CurrentCell == null) return;
                int rowIndex = grid.CurrentCell.RowIndex;
                if (rowIndex < data.SubData.Count) subEditingControl.LineData = data.SubData[rowIndex];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void SelectEditControl()
        {
            try
            {
                //編集中なら字幕編集コントロールを操作の対象にする
                if (subEditingControl.Enabled) subEditingControl.Select();
                else base.SelectEditControl();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 操作の対象をグリッドにします。
        /// </summary>
        public void SelectGrid()
        {
            try
            {
                grid.Select();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕編集コントロールで文字列を編集できるかです。
        /// </summary>
        public bool CanEditText
        {
            get
            {
                try
                {
                    // False whenever the control is disabled, whatever its own CanEditText says.
                    return subEditingControl.Enabled && subEditingControl.CanEditText;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 字幕編集コントロールで選択中の文字列があるかです。
        /// </summary>
        public bool HasSelectedText
        {
            get
            {
                try
                {
                    return subEditingControl.HasSelectedText;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 文字列メモリーを字幕編集コントロールに挿入します。
        /// </summary>
        /// <param name="index">文字列メモリーのインデックスです。</param>
        public void InsertStringMemory(int index)
        {
            try
            {
                subEditingControl.InsertStringMemory(index);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕編集コントロールで選択した文字列を文字列メモリーに登録します。
        /// </summary>
        /// <param name="index">文字列メモリーのインデックスです。</param>
        public void RegisterAsStringMemory(int index)
        {
            try
            {
                subEditingControl.RegisterAsStringMemory(index);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void SetStringMemories(string[] value)
        {
            try
            {
                // The control is given data.StringMemories after the base call.
                base.SetStringMemories(value);
                subEditingControl.StringMemories = data.StringMemories;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕編集コントロールで確定した行をグリッドに反映して、記録します。
        /// </summary>
        private void subEditingControl_LineDataChanged(object sender, EventArgs e)
        {
            try
            {
                // If the edited line is no longer in data.SubData, nothing is redrawn or recorded.
                int rowIndex = data.SubData.IndexOf(subEditingControl.LineData);
                if (rowIndex < 0) return;
                SetRowCells(grid.Rows[rowIndex].Cells, data.SubData[rowIndex]);
                AddMemento();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕編集コントロールが閉じられたら、現在の行を表示し直します。
        /// </summary>
        private void subEditingControl_EnabledChanged(object sender, EventArgs e)
        {
            // No try block here; the called method reports its own failures.
            ReflectCurrentRowToEditingControl();
        }

        /// <summary>
        /// 字幕編集コントロールで登録した文字列メモリーを全体に反映します。
        /// </summary>
        private void subEditingControl_StringMemoriesChanged(object sender, EventArgs e)
        {
            try
            {
                // The control's memories are passed to dataManager.SetStringMemories, not to this
                // grid directly.
                dataManager.SetStringMemories(subEditingControl.StringMemories);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 文字列
        /// <summary>
        /// 選択されている行の字幕テキストを原文テキストに写します。
        /// </summary>
        /// <param name="deleteAfterCopy">写した後に字幕テキストを消すなら真です。</param>
        public void TakeTextToOriginalText(bool deleteAfterCopy)
        {
            try
            {
                List<int> rowIndexes = GetUnlockedRowIndexes();
                foreach (int rowIndex in rowIndexes)
                {
                    SubLineData lineData = data.SubData[rowIndex];
                    // Tags are copied as they are, so the original text keeps the subtitle's
                    // formatting.
                    lineData.OriginalText = lineData.Text;
                    if (deleteAfterCopy) lineData.Text = string.Empty;
                }
                UpdateRows(rowIndexes);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 書き起こしテキストを空行で区切って字幕行として追加し、最初に追加した行に移動します。
        /// </summary>
        /// <param name="text">書き起こしテキストです。</param>
        public void AppendText(string text)
        {
            try
            {
                //最後の空行は追加の前に取り除かれることがある
                SubLineData last = data.SubData[data.SubData.Count - 1];
                // The first appended line would sit at the old count.
                int firstIndex = data.SubData.Count;
                data.AppendSubRawText(text);
                // If the old last line is gone after the append, the new lines start one row
                // earlier. Example: 5 lines with a blank last line and 3 appended pages give 7
                // lines, and the first new line is at index 4.
                if (!data.SubData.Contains(last)) firstIndex--;

                AddMemento();
                ReflectMementoToControls();
                // The guard covers an append that added nothing.
                if (firstIndex < grid.RowCount) grid.CurrentCell = grid[textColumn.Index, firstIndex];
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の字幕テキストを、ページを空行で区切った書き起こしテキストとして返します。
        /// </summary>
        public string SelectedRawText
        {
            get
            {
                try
                {
                    // Each page's StrippedText is joined with a blank line between pages; locked
                    // rows are included.
                    return string.Join(Environment.NewLine + Environment.NewLine, GetTargetRowIndexes().Select(i => data.SubData[i].StrippedText));
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 字幕番号を振り直して、記録します。
        /// </summary>
        /// <param name="range">振り直す範囲です。</param>
        /// <param name="target">振り直す行のロック状態です。</param>
        /// <param name="excludesEmptyTextRows">字幕テキストが空の行を番号なしにするなら真です。</param>
        /// <param name="firstId">最初の番号です。</param>
        public void Renumber(RenumberRange range, RenumberTarget target, bool excludesEmptyTextRows, int firstId)
        {
            try
            {
                // FromSelectedRow starts at the first targeted row; any other range starts at row
                // 0.
                int firstRowIndex = (range == RenumberRange.FromSelectedRow) ? GetTargetRowIndexes()[0] : 0;
                data.RenumberSubId(firstRowIndex, target, excludesEmptyTextRows, firstId);
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ロックされていない全ての行の、指定した項目を消去して、記録します。ルビはルビだけを消して親文字を残します。
        /// </summary>
        /// <param name="fields">消去する項目です。</param>
        public void Cleanup(CleanupFields fields)
        {
            try
            {
                foreach (SubLineData lineData in data.SubData.Where(line => !line.IsLocked))
                {
                    // With both Subtitle and Ruby set, the text is already empty before the ruby
                    // pass.
                    if (fields.HasFlag(CleanupFields.Subtitle)) lineData.Text = string.Empty;
                    // Each ruby group keeps only its base text, e.g. "{\r1}AB{\r2}xy{\r0}" becomes
                    // "AB". A memento and rebuild follow even when nothing changed.
                    if (fields.HasFlag(CleanupFields.Ruby)) lineData.Text = RubyTagRegex.Replace(lineData.Text, "$1");
                    if (fields.HasFlag(CleanupFields.Original)) lineData.OriginalText = string.Empty;
                    if (fields.HasFlag(CleanupFields.Comment)) lineData.Comment = string.Empty;
                }
                AddMemento();
                ReflectMementoToControls();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ロックされていない全ての行の字幕テキストに、IMEの逆変換でルビを付けます。
        /// </summary>
        public void AutoAppendRubiesAll()
        {
            try
            {
                // Targets every unlocked row in list order, regardless of selection.
                AppendRubies(Enumerable.Range(0, data.SubData.Count).Where(i => !data.SubData[i].IsLocked).ToList());
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択されている行の字幕テキストに、IMEの逆変換でルビを付けます。
        /// </summary>
        public void AutoAppendRubies()
        {
            try
            {
                AppendRubies(GetUnlockedRowIndexes());
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 検索・置換
        /// <summary>
        /// 指定の項目に文字列を含む次の行を選択します。
        /// </summary>
        /// <param name="str">検索文字列です。</param>
        /// <param name="fields">検索対象の項目です。</param>
        /// <param name="isDown">下方向に検索するなら真です。</param>
        public void FindText(string str, FindTextFields fields, bool isDown)
        {
            try
            {
                // The search starts after the current row and wraps around, so the current row is
                // checked last.
                int rowIndex = FindRow(i => GetFoundTextColumn(data.SubData[i], str, fields) != null, isDown);
                if (rowIndex >= 0)
                {
                    // The match is run again to pick which column's cell receives the cursor.
                    grid.CurrentCell = grid[GetFoundTextColumn(data.SubData[rowIndex], str, fields).Index, rowIndex];
                }
                else
                {
                    MessageBox.Show(Properties.Resources.SpecifiedTextWasNotFoundMessage);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在の行に文字列があれば置き換えて、次の行を検索します。
        /// </summary>
        public void ReplaceText(string str, string replacement, string replacementRuby, FindTextFields fields, bool isDown)
        {
            try
            {
                int rowIndex = grid.CurrentCell.RowIndex;
                SubLineData lineData = data.SubData[rowIndex];
                // Replaces in the current row only if it is unlocked and ReplaceText reports a
                // change, then searches onward from that row.
                if (!lineData.IsLocked && lineData.ReplaceText(str, replacement, replacementRuby, fields))
                {
                    UpdateRows(new List<int> { rowIndex });
                }
                FindText(str, fields, isDown);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ロックされていない全ての行の文字列を置き換えて、置き換えた行数を知らせます。
        /// </summary>
        public void ReplaceTextAll(string str, string replacement, string replacementRuby, FindTextFields fields)
        {
            try
            {
                // The Count predicate does the replacing itself; locked lines short-circuit before
                // ReplaceText, and only lines that changed are counted.
                int count = data.SubData.Count(line => !line.IsLocked && line.ReplaceText(str, replacement, replacementRuby, fields));
                if (count > 0)
                {
                    AddMemento();
                    ReflectMementoToControls();
                    MessageBox.Show(string.Format(Properties.Resources.ReplaceAllCompletedMessageFormat, count));
                }
                else
                {
                    MessageBox.Show(Properties.Resources.SpecifiedTextWasNotFoundMessage);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 指定の色の文字を含む次の行を選択します。
        /// </summary>
        /// <param name="color">色のARGB値です。</param>
        /// <param name="isDown">下方向に検索するなら真です。</param>
        public void FindColor(int color, bool isDown)
        {
            try
            {
                // The cursor goes to the text cell because colours live in the subtitle text.
                int rowIndex = FindRow(i => HasColor(data.SubData[i], color), isDown);
                if (rowIndex >= 0) grid.CurrentCell = grid[textColumn.Index, rowIndex];
                else MessageBox.Show("指定された色が見つかりません。");
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 現在の行に指定の色があれば置き換えて、次の行を検索します。
        /// </summary>
        public void ReplaceColor(int color, int replacement, bool isDown)
        {
            try
            {
                int rowIndex = grid.CurrentCell.RowIndex;
                SubLineData lineData = data.SubData[rowIndex];
                // The current row is rewritten only when unlocked and holding the colour, and the
                // search then continues from it.
                if (!lineData.IsLocked && HasColor(lineData, color))
                {
                    lineData.Text = ReplaceColorTags(lineData.Text, color, replacement);
                    UpdateRows(new List<int> { rowIndex });
                }
                FindColor(color, isDown);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ロックされていない全ての行の指定の色を置き換えて、置き換えた行数を知らせます。
        /// </summary>
        public void ReplaceColorAll(int color, int replacement)
        {
            try
            {
                int count = 0;
                // Only the Text of each line is reassigned while the filtered query runs; the list
                // itself is not changed during the loop.
                foreach (SubLineData lineData in data.SubData.Where(line => !line.IsLocked && HasColor(line, color)))
                {
                    lineData.Text = ReplaceColorTags(lineData.Text, color, replacement);
                    count++;
                }
                if (count > 0)
                {
                    AddMemento();
                    ReflectMementoToControls();
                    MessageBox.Show(string.Format(Properties.Resources.ReplaceAllCompletedMessageFormat, count));
                }
                else
                {
                    MessageBox.Show("指定された色が見つかりません。");
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 指定の書式のどれかを持つ次の行を選択します。
        /// </summary>
        /// <param name="fields">検索する書式です。</param>
        /// <param name="isDown">下方向に検索するなら真です。</param>
        public void FindStyle(FindStyleFields fields, bool isDown)
        {
            try
            {
                // A row matches if it has any one of the requested styles, as decided by HasStyle.
                int rowIndex = FindRow(i => HasStyle(data.SubData[i], fields), isDown);
                if (rowIndex >= 0) grid.CurrentCell = grid[textColumn.Index, rowIndex];
                else MessageBox.Show("指定された書式が見つかりません。");
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 指定の誤りのどれかを持つ次の行を選択して、その行の誤りの説明を返します。
        /// </summary>
        /// <param name="fields">検索する誤りです。</param>
        /// <param name="isDown">下方向に検索するなら真です。</param>
        /// <returns>見つかった行の誤りの説明です。</returns>
        public string FindError(FindErrorFields fields, bool isDown)
        {
            try
            {
                // One validator built from the data and EditorConfig.Current serves both the
                // search and the message list.
                SubDataValidator validator = new SubDataValidator(data, EditorConfig.Current);
                int rowIndex = FindRow(i => GetErrorMessages(validator, i, fields).Any(), isDown);
                if (rowIndex < 0) return "誤りは見つかりませんでした。";

                grid.CurrentCell = grid[textColumn.Index, rowIndex];
                // The first line is "ID " plus the row's id, followed by one line per error found.
                return string.Join(Environment.NewLine, new string[] { "ID " + data.SubData[rowIndex].Id }.Concat(GetErrorMessages(validator, rowIndex, fields)));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                // A failure returns null, unlike the no-error case, which returns a message.
                return null;
            }
        }

        // 入力補助
        public override void PaintCells(int title, PlayTime currentPosition, TimeSpan shiftSpan, TimeSpan length)
        {
            try
            {
                if (grid.RowCount <= 0) return;
                // The highlighted row is the one PositionToRowIndex picks for the current title
                // and position.
                int currentGridIndex = PositionToRowIndex(title, currentPosition);
                // gridBorder adds up row heights below the header, and the loop stops once it
                // reaches the display height. Example: a 20 px header, 22 px rows and a 200 px
                // display paint 9 rows.
                int gridBorder = grid.ColumnHeadersHeight;

                //表示されている行だけを塗る
                for (int i = grid.FirstDisplayedScrollingRowIndex; gridBorder < grid.DisplayRectangle.Height && i < grid.RowCount; i++)
                {
                    SubLineData lineData = data.SubData[i];

                    // 現在行の背景色変更
                    grid.Rows[i].DefaultCellStyle.BackColor = (i == currentGridIndex) ? currentCellColor : defaultCellColor;
                    // Cells without an error take the row's colour, so the highlight stays visible
                    // across the row.
                    Color rowColor = grid.Rows[i].DefaultCellStyle.BackColor;

                    // 時刻とページ間隔の誤り
                    grid[idColumn.Index, i].Style.BackColor = HasEndError(i, shiftSpan, length) ? errorCellColor : rowColor;
                    // 長さが短すぎる（又は長すぎる）
                    grid[durationColumn.Index, i].Style.BackColor = HasDurationError(lineData) ? errorCellColor : rowColor;
                    // 一秒あたりの文字数が多すぎる
                    grid[lengthPerSecColumn.Index, i].Style.BackColor = lineData.HasLengthPerSecError(maxLengthPerSec, lengthDictionary) ? errorCellColor : rowColor;
                    // 行の長さ、行数、使用できない漢字
                    grid[textColumn.Index, i].Style.BackColor = HasTextError(lineData) ? errorCellColor : rowColor;

                    gridBorder += grid.Rows[i].Height;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕データで、タイトルと時刻から該当する時刻を含む行または最も近い行を返します。
        /// </summary>
        public override int PositionToRowIndex(int title, PlayTime position)
        {
            try
            {
                int rowIndex = -1;
                TimeSpan ts = TimeSpan.Zero;
                // Loops over grid rows but reads data.SubData, relying on both having the same
                // count.
                for (int i = 0; i < grid.RowCount; i++)
                {
                    SubLineData lineData = data.SubData[i];
                    // Only lines with both times and the same title take part.
                    if (lineData.HasStartEnd && title == lineData.Title)
                    {
                        // The start is inclusive and the end exclusive, so a position equal to the
                        // end matches the next line instead.
                        if (position >= lineData.StartTime && position < lineData.EndTime)
                        {
                            rowIndex = i;
                            break;
                        }
                        TimeSpan timeSpan = (position < lineData.StartTime) ? lineData.StartTime - position : position - lineData.EndTime;
                        if (rowIndex < 0 || timeSpan < ts)
                        {
                            rowIndex = i;
                            ts = timeSpan;
                        }
                    }
                }
                // Returns -1 when no line with both times has this title.
                return rowIndex;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return -1;
            }
        }

        // 設定
        public override void SetMaxLengthPerSec(double value)
        {
            try
            {
                // The base and the editing control get the same value, so both hold the same
                // limit.
                base.SetMaxLengthPerSec(value);
                subEditingControl.SetMaxLengthPerSec(value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public override void SetLengthDictionary(Dictionary<string, float> value)
        {
            try
            {
                base.SetLengthDictionary(value);
                subEditingControl.SetLengthDictionary(value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 使用できる漢字の範囲を設定する
        /// </summary>
        /// <param name="value">値です。</param>
        public void SetLearnedGrade(KanjiLearningGrade value)
        {
            try
            {
                // Only stored; HasTextError reads it on the next paint.
                learnedGrade = value;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕テキストのフォントを設定する
        /// </summary>
        /// <param name="value">フォントです。</param>
        public void SetFont(Font value)
        {
            try
            {
                // The font is passed only to the editing control; the grid does not keep it.
                subEditingControl.SetFont(value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 色の選択ダイアログのユーザー設定色を設定する
        /// </summary>
        /// <param name="value">ユーザー設定色です。</param>
        public void SetDialogColors(int[] value)
        {
            try
            {
                // The field is used by SwitchColor's colour cycle, and the control gets its own
                // copy of the reference.
                dialogColors = value;
                subEditingControl.SetDialogColors(value);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        // 内部処理
        /// <summary>
        /// 行のセルに字幕行の内容を表示します。グリッドに無い列は飛ばします。
        /// </summary>
        protected void SetRowCells(DataGridViewCellCollection cells, SubLineData lineData)
        {
            // The lock cell shows the shared image or nothing.
            cells[lockedColumn.Index].Value = lineData.IsLocked ? LockedImage : null;
            cells[idColumn.Index].Value = lineData.Id;
            // The title cell is filled only if that column belongs to this grid; otherwise the
            // title stays in the data only.
            if (titleColumn.DataGridView == grid) cells[titleColumn.Index].Value = lineData.Title;
            // Times are formatted with the data's time code and frame unit, the same ones used to
            // round them in SetCellData.
            cells[startColumn.Index].Value = lineData.StartTime.ToTimeString(data.TimeCode, data.FrameUnit);
            cells[endColumn.Index].Value = lineData.EndTime.ToTimeString(data.TimeCode, data.FrameUnit);
            cells[durationColumn.Index].Value = TimeSpan.GetDurationText(lineData.StartTime, lineData.EndTime, data.TimeCode, data.FrameUnit);
            cells[lengthPerSecColumn.Index].Value = lineData.GetLengthPerSecStr(lengthDictionary);
            cells[layoutColumn.Index].Value = GetLayoutImage(lineData.AlignmentEnum, lineData.ArrangementEnum);
            // The text cell shows StrippedText, not the tagged Text stored in the data.
            cells[textColumn.Index].Value = lineData.StrippedText;
            // Stored \N markers become real line breaks for display, the reverse of ToStoredText.
            cells[originalTextColumn.Index].Value = lineData.OriginalText.Replace(@"\N", Environment.NewLine);
            cells[commentColumn.Index].Value = lineData.Comment.Replace(@"\N", Environment.NewLine);
        }

        /// <summary>
        /// 変更した行の表示を更新して、記録します。行の選択状態は保たれます。
        /// </summary>
        protected void UpdateRows(List<int> rowIndexes)
        {
            // An empty list returns before AddMemento, so nothing is recorded.
            if (rowIndexes.Count <= 0) return;
            foreach (int rowIndex in rowIndexes)
            {
                SetRowCells(grid.Rows[rowIndex].Cells, data.SubData[rowIndex]);
            }
            AddMemento();
        }

        /// <summary>
        /// 選択されているセルの行を昇順で返します。選択が無ければ現在の行を返します。
        /// </summary>
        protected List<int> GetTargetRowIndexes()
        {
            // Distinct row indexes of all selected cells, sorted ascending. With no selection it
            // uses the current row, which must exist.
            List<int> rowIndexes = grid.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.RowIndex).Distinct().ToList();
            if (rowIndexes.Count <= 0) rowIndexes.Add(grid.CurrentCell.RowIndex);
            rowIndexes.Sort();
            return rowIndexes;
        }

        /// <summary>
        /// 選択されているセルの行のうち、ロックされていない行を昇順で返します。
        /// </summary>
        protected List<int> GetUnlockedRowIndexes()
        {
            // Keeps the ascending order of GetTargetRowIndexes.
            return GetTargetRowIndexes().Where(i => !data.SubData[i].IsLocked).ToList();
        }

        /// <summary>
        /// 行を削除して、記録します。全て削除したときは空の行を1行残します。
        /// </summary>
        /// <returns>削除したなら真です。</returns>
        protected bool RemoveRows(List<int> rowIndexes)
        {
            // Returns false for an empty list so callers skip the rebuild.
            if (rowIndexes.Count <= 0) return false;
            // Removes from the highest index down so the lower indexes stay valid.
            for (int i = rowIndexes.Count - 1; i >= 0; i--)
            {
                data.SubData.RemoveAt(rowIndexes[i]);
            }
            // A blank line is added when all lines are gone, so the grid keeps one row; AddRow and
            // AppendText read the last line without checking for an empty list.
            if (data.SubData.Count <= 0) data.SubData.Add(new SubLineData());
            // The memento is added here, before the caller rebuilds the grid.
            AddMemento();
            return true;
        }

        /// <summary>
        /// 行をシリアル化してクリップボードに記録します。
        /// </summary>
        protected void CopyRowsToClipboard(List<int> rowIndexes)
        {
            using (StringWriter writer = new StringWriter())
            {
                // The rows are stored as an XML string under the custom format name, which
                // InsertRowFromClipborad reads back.
                new XmlSerializer(typeof(List<SubLineData>)).Serialize(writer, rowIndexes.Select(i => data.SubData[i]).ToList());
                Clipboard.SetData(ROW_DATA_FORMAT, writer.ToString());
            }
        }

        /// <summary>
        /// 行の字幕テキスト全体を指定の色にします。白は既定の色なのでタグを付けません。
        /// </summary>
        protected void ApplyColor(List<int> rowIndexes, Color color)
        {
            foreach (int rowIndex in rowIndexes)
            {
                SubLineData lineData = data.SubData[rowIndex];
                // All colour tags are removed, so partial colouring inside the text is lost.
                string text = ColorTagRegex.Replace(lineData.Text, string.Empty);
                // White gets no tag; any other colour gets a single tag at the front, e.g. ARGB
                // FFFF0000 becomes {\c0xFFFF0000}.
                lineData.Text = (color.ToArgb() == Color.White.ToArgb()) ? text : ToColorTag(color.ToArgb()) + text;
            }
            UpdateRows(rowIndexes);
        }

        /// <summary>
        /// IMEの逆変換で行の字幕テキストにルビを付けて、記録します。
        /// </summary>
        protected void AppendRubies(List<int> rowIndexes)
        {
            // An empty list returns early with no converter and no memento.
            if (rowIndexes.Count <= 0) return;
            // One converter is shared by all rows and disposed after the loop.
            using (ReverseConverter converter = new ReverseConverter())
            {
                foreach (int rowIndex in rowIndexes)
                {
                    data.SubData[rowIndex].Text = converter.AppendRuby(data.SubData[rowIndex].Text);
                }
            }
            UpdateRows(rowIndexes);
        }

        /// <summary>
        /// 現在の行の次(上方向なら前)から一周して、条件に合う最初の行を返します。無ければ-1です。
        /// </summary>
        protected int FindRow(Func<int, bool> predicate, bool isDown)
        {
            int count = data.SubData.Count;
            int current = (grid.CurrentCell != null) ? grid.CurrentCell.RowIndex : -1;
            for (int n = 1; n <= count; n++)
            {
                // Steps outward from the current row and wraps, checking the current row last.
                // Example: with 5 rows and current 3, down visits 4, 0, 1, 2, 3 and up visits 2,
                // 1, 0, 4, 3; the double modulo keeps the up direction from going negative.
                int rowIndex = isDown ? (current + n) % count : ((current - n) % count + count) % count;
                if (predicate(rowIndex)) return rowIndex;
            }
            // Also -1 when the list is empty, since the loop does not run.
            return -1;
        }

        /// <summary>
        /// 文字列が見つかった項目の列を返します。見つからなければnullです。
        /// </summary>
        protected DataGridViewColumn GetFoundTextColumn(SubLineData lineData, string str, FindTextFields fields)
        {
            // Fields are tried in a fixed order: main text, ruby, original, comment. Both text
            // matches return the text column.
            if (fields.HasFlag(FindTextFields.MainText) && lineData.FindText(str)) return textColumn;
            // Each word's ruby characters are joined into one string before searching, so a match
            // can span several ruby characters.
            if (fields.HasFlag(FindTextFields.RubyText) && GetWords(lineData).Any(w => string.Concat(w.Ruby.Select(c => c.Char)).Contains(str))) return textColumn;
            if (fields.HasFlag(FindTextFields.OriginalText) && lineData.OriginalText.Contains(str)) return originalTextColumn;
            if (fields.HasFlag(FindTextFields.Comment) && lineData.Comment.Contains(str)) return commentColumn;
            return null;
        }

        /// <summary>
        /// 行が指定の書式のどれかを持つかです。
        /// </summary>
        protected bool HasStyle(SubLineData lineData, FindStyleFields fields)
        {
            IEnumerable<Charactor> charactors = GetCharactors(lineData);
            // A dash is the \D character, and any alignment other than BOTTOM_CENTER counts as a
            // style.
            return (fields.HasFlag(FindStyleFields.Dash) && charactors.Any(c => c.Char == @"\D"))
                || (fields.HasFlag(FindStyleFields.Italic) && charactors.Any(c => c.IsItalic))
                || (fields.HasFlag(FindStyleFields.Color) && charactors.Any(c => c.Color.ToArgb() != Color.White.ToArgb()))
                || (fields.HasFlag(FindStyleFields.Ruby) && GetWords(lineData).Any(w => w.Ruby.Count > 0))
                || (fields.HasFlag(FindStyleFields.HorizontalBox) && lineData.Lines.SelectMany(l => l.Boxes).Any(b => b.IsHorizontal))
                || (fields.HasFlag(FindStyleFields.Alignment) && lineData.AlignmentEnum != EnumAlignment.BOTTOM_CENTER);
        }

        /// <summary>
        /// 行が指定の色の文字(ルビを含む)を持つかです。
        /// </summary>
        protected bool HasColor(SubLineData lineData, int color)
        {
            // Base and ruby characters are both checked, empty characters are skipped, and colours
            // must match exactly as ARGB.
            return GetWords(lineData).SelectMany(w => w.Text.Concat(w.Ruby)).Any(c => c.Char != string.Empty && c.Color.ToArgb() == color);
        }

        /// <summary>
        /// 行の誤りの説明を、指定の誤りについて返します。
        /// </summary>
        protected IEnumerable<string> GetErrorMessages(SubDataValidator validator, int rowIndex, FindErrorFields fields)
        {
            // Each requested check runs on its own in a fixed order, so a row can collect several
            // messages.
            List<string> messages = new List<string>();
            IEnumerable<int> indexes;
            IEnumerable<string> kanjis;
            if (fields.HasFlag(FindErrorFields.StartIsEmpty) && validator.IsStartEmpty(rowIndex)) messages.Add("イン点がありません。");
            if (fields.HasFlag(FindErrorFields.EndIsEmpty) && validator.IsEndEmpty(rowIndex)) messages.Add("アウト点がありません。");
            if (fields.HasFlag(FindErrorFields.StartIsOutOfMediaDuration) && validator.IsStartOutOfMediaDuration(rowIndex)) messages.Add("イン点がメディアの範囲外です。");
            if (fields.HasFlag(FindErrorFields.EndIsOutOfMediaDuration) && validator.IsEndOutOfMediaDuration(rowIndex)) messages.Add("アウト点がメディアの範囲外です。");
            if (fields.HasFlag(FindErrorFields.DurationIsLessThanOrEqualToZero) && validator.IsDurationLessThanOrEqualsToZero(rowIndex)) messages.Add("表示時間が0以下です。");
            if (fields.HasFlag(FindErrorFields.DurationIsTooShort) && validator.IsDurationTooShort(rowIndex)) messages.Add("表示時間が短すぎます。");
            if (fields.HasFlag(FindErrorFields.DurationIsTooLong) && validator.IsDurationTooLong(rowIndex)) messages.Add("表示時間が長すぎます。");
            // Colliding lines are named by their ids, not by their row numbers.
            if (fields.HasFlag(FindErrorFields.CollisionWithOther) && validator.CollisionsWithOther(rowIndex, out indexes)) messages.Add("ID " + string.Join(", ", indexes.Select(i => data.SubData[i].Id)) + " と重なっています。");
            if (fields.HasFlag(FindErrorFields.PreviousIsTooNear) && validator.IsPreviousTooNear(rowIndex)) messages.Add("前の字幕との間隔が短すぎます。");
            if (fields.HasFlag(FindErrorFields.NextIsTooNear) && validator.IsNextTooNear(rowIndex)) messages.Add("次の字幕との間隔が短すぎます。");
            if (fields.HasFlag(FindErrorFields.LengthPerSecIsTooLong) && validator.IsLengthPerSecTooLong(rowIndex)) messages.Add("1秒あたりの文字数が多すぎます。");
            // Line indexes are zero-based and shown as one-based, e.g. 0 and 2 become "1, 3".
            if (fields.HasFlag(FindErrorFields.LengthALineIsTooLong) && validator.IsLengthPerLineTooLong(rowIndex, out indexes)) messages.Add(string.Join(", ", indexes.Select(i => (i + 1).ToString())) + "行目が長すぎます。");
            if (fields.HasFlag(FindErrorFields.LinesCountAPageIsTooLong) && validator.IsLinesCountPerPageTooLong(rowIndex)) messages.Add("行数が多すぎます。");
            if (fields.HasFlag(FindErrorFields.LineEndWithWhiteSpace) && validator.LineEndsWithWhiteSpace(rowIndex, out indexes)) messages.Add(string.Join(", ", indexes.Select(i => (i + 1).ToString())) + "行目が空白で終わっています。");
            if (fields.HasFlag(FindErrorFields.FirstLineIsEmpty) && validator.IsFirstLineEmpty(rowIndex)) messages.Add("最初の行が空です。");
            if (fields.HasFlag(FindErrorFields.LastLineIsEmpty) && validator.IsLastLineEmpty(rowIndex)) messages.Add("最後の行が空です。");
            if (fields.HasFlag(FindErrorFields.ContainsUnlearnedKanji) && validator.ContainsUnlearnedKanji(rowIndex, out kanjis)) messages.Add("使用できない漢字があります: " + string.Concat(kanjis));
            return messages;
        }

        /// <summary>
        /// 時刻の欠け、前後関係、メディアの範囲、同じタイトルの前の行とのページ間隔のどれかに誤りがあるかです。
        /// </summary>
        protected bool HasEndError(int rowIndex, TimeSpan shiftSpan, TimeSpan length)
        {
            SubLineData lineData = data.SubData[rowIndex];
            // A line with neither time set is treated as a blank line, not an error.
            if (lineData.StartTime.IsEmpty() && lineData.EndTime.IsEmpty()) return false;
            // Only one time set, or an end at or before the start, is an error.
            if (!lineData.HasStartEnd || lineData.EndTime <= lineData.StartTime) return true;
            // The media range check runs only when length is positive; valid times lie from
            // shiftSpan to shiftSpan + length.
            if (length > TimeSpan.Zero && (lineData.StartTime < PlayTime.Zero + shiftSpan || lineData.EndTime > PlayTime.Zero + shiftSpan + length)) return true;

            // The previous line is the nearest earlier one with both times, whatever its title;
            // the gap counts only if its title matches.
            SubLineData previous = data.SubData.Take(rowIndex).LastOrDefault(line => line.HasStartEnd);
            // Example: previous end 10s and a 2-frame minimum gap, so a start 1 frame after 10s is
            // an error; a start of exactly 10s passes only when allowZeroInPageInterval is true.
            return previous != null && previous.Title == lineData.Title
                && lineData.StartTime < previous.EndTime.AddSecondsAndFrames(minPageInterval.Seconds, minPageInterval.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan)
                && !(allowZeroInPageInterval && lineData.StartTime == previous.EndTime);
        }

        /// <summary>
        /// 表示時間が最小表示時間より短いか、最大表示時間より長いかです。
        /// </summary>
        protected bool HasDurationError(SubLineData lineData)
        {
            // Too short when start plus minDuration is after the end; too long only when enabled
            // and start plus maxDuration is before the end. A line without both times never errs
            // here.
            return lineData.HasStartEnd
                && (lineData.StartTime.AddSecondsAndFrames(minDuration.Seconds, minDuration.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan) > lineData.EndTime
                    || (isEnabledMaxDuration && lineData.StartTime.AddSecondsAndFrames(maxDuration.Seconds, maxDuration.Frames, data.TimeCode, data.FrameUnit, data.ShiftedSpan) < lineData.EndTime));
        }

        /// <summary>
        /// 1行の長さ、ページの行数、使用できない漢字のどれかに誤りがあるかです。
        /// </summary>
        protected bool HasTextError(SubLineData lineData)
        {
            // Vertical lines use their own length limit. The kanji check skips words that have
            // ruby or a mark.
            float maxLength = lineData.IsVertical ? maxLengthAVerticalLine : maxLengthALine;
            return lineData.GetLengthALine(lengthDictionary).Any(length => length > maxLength)
                || lineData.Lines.Count > maxLinesCountAPage
                || GetWords(lineData).Where(w => !w.HasRubyOrMark).SelectMany(w => w.Text).Any(c => !learnedGrade.CanUse(c.Char));
        }

        /// <summary>
        /// 汎用色（指定なしの白と、色の選択ダイアログのユーザー設定色）のうち、指定の色の次(逆方向なら前)の色を返します。
        /// </summary>
        /// <param name="color">今の色のARGB値です。汎用色でなければ最初(逆方向なら最後)の色を返します。</param>
        /// <param name="dialogColors">色の選択ダイアログのユーザー設定色(0x00BBGGRR)です。</param>
        /// <param name="isReverse">逆方向に切り替えるなら真です。</param>
        internal static int NextGeneralColor(int color, int[] dialogColors, bool isReverse)
        {
            //ダイアログの色は0x00BBGGRRなので、不透明のARGBに直す
            List<int> colors = new List<int> { Color.White.ToArgb() };
            // A null array leaves white as the only colour.
            foreach (int dialogColor in dialogColors ?? new int[0])
            {
                // FromWin32 turns 0x00BBGGRR into an opaque colour; duplicates, including white,
                // are added once.
                int argb = ColorTranslator.FromWin32(dialogColor).ToArgb();
                if (!colors.Contains(argb)) colors.Add(argb);
            }

            // Example with [white, A, B]: forward from A gives B, from B wraps to white, and an
            // unknown colour goes to white; reverse from white or an unknown colour gives B.
            int index = colors.IndexOf(color);
            if (isReverse) index = (index <= 0) ? colors.Count - 1 : index - 1;
            else index = (index < 0 || index >= colors.Count - 1) ? 0 : index + 1;
            return colors[index];
        }

        /// <summary>
        /// 行の字幕テキストの単語を返します。
        /// </summary>
        protected static IEnumerable<Word> GetWords(SubLineData lineData)
        {
            // Flattens lines, then boxes, then words, in text order.
            return lineData.Lines.SelectMany(l => l.Boxes).SelectMany(b => b.Words);
        }

        /// <summary>
        /// 行の字幕テキストの親文字のうち、行末の空の文字を除いたものを返します。
        /// </summary>
        protected static IEnumerable<Charactor> GetCharactors(SubLineData lineData)
        {
            // Characters with an empty Char are left out, so a line with none yields an empty
            // sequence.
            return GetWords(lineData).SelectMany(w => w.Text).Where(c => c.Char != string.Empty);
        }

        /// <summary>
        /// セルに入力された文字列を保存する形にします。改行は\Nにします。
        /// </summary>
        protected static string ToStoredText(object value)
        {
            // Null stores an empty string.
            if (value == null) return string.Empty;
            // CRLF is replaced first so it becomes one \N, e.g. "a\r\nb" gives "a\Nb" rather than
            // two markers.
            return value.ToString().Replace(Environment.NewLine, @"\N").Replace("\n", @"\N").Replace("\r", @"\N");
        }

        /// <summary>
        /// 色のタグを返します。
        /// </summary>
        protected static string ToColorTag(int color)
        {
            // Eight uppercase hex digits of the ARGB value, e.g. -65536 gives {\c0xFFFF0000}.
            return @"{\c0x" + color.ToString("X8") + "}";
        }

        /// <summary>
        /// 色のタグの値を返します。
        /// </summary>
        protected static int ParseColorTag(Match match)
        {
            string value = match.Groups[1].Value;
            // Hex parsing returns the two's-complement int, e.g. FFFF0000 gives -65536, so it
            // matches ToArgb; decimal tags may carry a minus sign.
            return value.StartsWith("0x") ? int.Parse(value.Substring(2), System.Globalization.NumberStyles.HexNumber) : int.Parse(value);
        }

        /// <summary>
        /// 指定の色のタグを置き換えます。白は既定の色なので、白を置き換えるときは先頭にも置き換え後の色を付けます。
        /// </summary>
        protected static string ReplaceColorTags(string text, int color, int replacement)
        {
            // Only tags whose value equals the colour are rewritten; others are kept unchanged.
            string replaced = ColorTagRegex.Replace(text, m => ParseColorTag(m) == color ? ToColorTag(replacement) : m.Value);
            // Untagged text counts as white, so replacing white also puts the replacement tag at
            // the front.
            return (color == Color.White.ToArgb()) ? ToColorTag(replacement) + replaced : replaced;
        }

        /// <summary>
        /// 文字列の末尾で有効な斜体、色、縦中横のタグを返します。
        /// </summary>
        protected static string GetActiveTags(string text)
        {
            Match italic = ItalicTagRegex.Matches(text).Cast<Match>().LastOrDefault();
            Match color = ColorTagRegex.Matches(text).Cast<Match>().LastOrDefault();
            Match horizontal = HorizontalTagRegex.Matches(text).Cast<Match>().LastOrDefault();
            // The last tag of each kind decides: italic and horizontal count only if the last one
            // is on, and a colour counts only if it is not white. Example:
            // "{\i1}a{\i0}{\c0xFFFF0000}b" gives just the colour tag.
            return ((italic != null && italic.Value == @"{\i1}") ? italic.Value : string.Empty)
                + ((color != null && ParseColorTag(color) != Color.White.ToArgb()) ? color.Value : string.Empty)
                + ((horizontal != null && horizontal.Value == @"{\h1}") ? horizontal.Value : string.Empty);
        }

        /// <summary>
        /// 書式付きの文字列を改行でつなぎます。前の文字列の書式が後ろに続かないように、有効な書式を戻してからつなぎます。
        /// </summary>
        protected static string JoinTaggedTexts(IEnumerable<string> texts)
        {
            string joined = null;
            // Empty texts are skipped, so they add no empty lines.
            foreach (string text in texts.Where(s => s != string.Empty))
            {
                if (joined == null)
                {
                    joined = text;
                    continue;
                }
                string active = GetActiveTags(joined);
                // Before each break, any open italic, colour or horizontal state is closed.
                // Example: "{\i1}A" and "B" join as "{\i1}A{\i0}\NB"; a colour is closed with a
                // white tag.
                string reset = (active.Contains(@"{\i1}") ? @"{\i0}" : string.Empty)
                    + (ColorTagRegex.IsMatch(active) ? ToColorTag(Color.White.ToArgb()) : string.Empty)
                    + (active.Contains(@"{\h1}") ? @"{\h0}" : string.Empty);
                joined += reset + @"\N" + text;
            }
            // An empty string when every text was empty.
            return joined ?? string.Empty;
        }

        /// <summary>
        /// 最初の改行(\N)の位置を返します。エスケープされた文字は飛ばします。無ければ-1です。
        /// </summary>
        protected static int IndexOfLineBreak(string text)
        {
            // Stops one short of the end so text[i + 1] is valid. A backslash followed by anything
            // else is skipped as a pair, so an escaped backslash followed by N is not a break.
            for (int i = 0; i < text.Length - 1; i++)
            {
                if (text[i] != '\\') continue;
                if (text[i + 1] == 'N') return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// ロックされた行に表示する錠前の画像です。
        /// </summary>
        protected static Bitmap LockedImage
        {
            get
            {
                // Drawn once and shared by all lock cells; it is kept for the life of the process.
                if (lockedImage == null)
                {
                    lockedImage = new Bitmap(12, 12);
                    using (Graphics g = Graphics.FromImage(lockedImage))
                    using (Pen pen = new Pen(Color.DimGray, 2f))
                    {
                        g.DrawArc(pen, 3, 1, 6, 8, 180, 180);
                        // The arc forms the shackle and the filled rectangle the body, within
                        // 12×12 pixels.
                        g.FillRectangle(Brushes.DarkGoldenrod, 1, 5, 10, 7);
                    }
                }
                return lockedImage;
            }
        }

        /// <summary>
        /// 画面の枠の中に、表示位置と揃え方のとおりに長短2行の字幕を表す線を描いた画像を返します。
        /// </summary>
        protected static Bitmap GetLayoutImage(EnumAlignment alignment, EnumArrangement arrangement)
        {
            string key = alignment.ToString() + "," + arrangement.ToString();
            Bitmap image;
            // One image per alignment and arrangement pair is cached and shared by all cells that
            // use that pair.
            if (layoutImages.TryGetValue(key, out image)) return image;

            image = new Bitmap(24, 16);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.DrawRectangle(Pens.Gray, 0, 0, 23, 15);
                int[] lengths = { 10, 6 };
                for (int i = 0; i < lengths.Length; i++)
                {
                    //行頭、中央、行末に揃える
                    int offset = (arrangement == EnumArrangement.HEAD) ? 0 : (arrangement == EnumArrangement.CENTER) ? (10 - lengths[i]) / 2 : 10 - lengths[i];
                    // The two top alignments draw vertical bars 3 pixels apart, like vertical text
                    // lines; the others draw horizontal bars.
                    switch (alignment)
                    {
                        case EnumAlignment.RIGHT_TOP:
                            g.FillRectangle(Brushes.Black, 19 - i * 3, 2 + offset, 2, lengths[i]);
                            break;
                        case EnumAlignment.LEFT_TOP:
                            g.FillRectangle(Brushes.Black, 6 - i * 3, 2 + offset, 2, lengths[i]);
                            break;
                        default:
                            // BOTTOM_LEFT starts at x 2 and BOTTOM_RIGHT at x 12; any other
                            // alignment starts at x 7, centring the 10-pixel span in the 24-pixel
                            // frame.
                            int left = (alignment == EnumAlignment.BOTTOM_LEFT) ? 2 : (alignment == EnumAlignment.BOTTOM_RIGHT) ? 12 : 7;
                            g.FillRectangle(Brushes.Black, left + offset, 9 + i * 3, lengths[i], 2);
                            break;
                    }
                }
            }
            // Cached images are never removed or disposed.
            layoutImages.Add(key, image);
            return image;
        }

        #endregion
    }
}
