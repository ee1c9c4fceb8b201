/*
 * Keeps a grid of guide-media rows (title, start time, file name, phonetic text, voice, speed,
 * comment) in step with the list `data.GuideMediaData`, and records each change as an undo/redo
 * memento. A single cell edit goes through SetCellData, which stores a normalized value in the
 * data row and writes that stored form back to the cell. Changes to the row set (insert, delete,
 * fill from subtitles or from a directory) change the list first, then call AddMemento and
 * ReflectMementoToControls, which rebuilds every grid row from the data. Grid row index and list
 * index are used interchangeably, so the two must stay the same length and order. TakeStartTiming,
 * PositionToRowIndex and PaintCells use the playback position to stamp start times and to
 * highlight the nearest row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZaltaLix;
using SyveRex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	/// <summary>
	/// Every method reports exceptions through ErrMsg.Show instead of rethrowing, except
	/// CreateRowsFromSub. A failed step therefore leaves the data and grid as far as it got.
	/// </summary>
	public class GuideMediaGridEditManager : GridEditManager
	{
		#region インスタンス変数

		/// <summary>
		/// These four columns are compared by reference in GetCellData and SetCellData to decide
		/// which field of the row a cell maps to.
		/// </summary>
		protected DataGridViewTextBoxColumn fileNameColumn;
		protected DataGridViewTextBoxColumn phoneticColumn;
		protected DataGridViewComboBoxColumn voiceColumn;
		protected DataGridViewTextBoxColumn speedColumn;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// The base receives four new text columns that belong to no grid in the slots after the
		/// start column, and zeros or an empty dictionary for its trailing parameters. The four
		/// guide-media columns are kept in this class instead.
		/// </summary>
		public GuideMediaGridEditManager(Mementoes<IDataMemento> _mementoes, Editor _editor, DataManager _dataManager, DataGridView _grid, DataGridViewTextBoxColumn _idColumn,
			DataGridViewTextBoxColumn _titleColumn, DataGridViewTextBoxColumn _startColumn, DataGridViewTextBoxColumn _fileNameColumn, DataGridViewTextBoxColumn _phoneticColumn,
			DataGridViewComboBoxColumn _voiceColumn, DataGridViewTextBoxColumn _speedColumn, DataGridViewTextBoxColumn _commentColumn, TimeSpan _backspaceSpan,
			Color _defaultCellColor, Color _currentCellColor, Color _errorCellColor, bool _isMoveUpEnabled, SecondsAndFrames _moveUpSpan, SecondsAndFrames _autoInsertInterval,
			SecondsAndFrames _minPageInterval, bool _allowZeroInPageInterval, SecondsAndFrames _minDuration, SecondsAndFrames _maxDuration, bool _isEnabledMaxDuration)
			: base(_mementoes, _editor, _dataManager, _grid, _idColumn, _titleColumn, _startColumn, new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
			new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), _commentColumn, _backspaceSpan, _defaultCellColor, _currentCellColor, _errorCellColor,
			_isMoveUpEnabled, _moveUpSpan, _autoInsertInterval, _minPageInterval, _allowZeroInPageInterval, _minDuration, _maxDuration, _isEnabledMaxDuration, 0, 0, 0,
			new Dictionary<string, float>(), 0)
		{
			try
			{
				this.fileNameColumn = _fileNameColumn;
				this.phoneticColumn = _phoneticColumn;
				this.voiceColumn = _voiceColumn;
				this.speedColumn = _speedColumn;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		#endregion

		#region メソッド

		// メメント関係
		// コントロールの現在値でメメントデータを初期化メソッド
		public override void InitializeMementoes()
		{
			try
			{
				// メメントデータの作成
				GuideMediaGridMemento memento = new GuideMediaGridMemento();
				memento.Data = this.data;
				memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
				memento.RowIndex = this.grid.CurrentCell.RowIndex;
				memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;

				// メメントデータの初期化
				this.mementoes.Initialize(memento);

				// のび太アシスタントの更新
				this.editor.SetAssistant(this.data);

				// ボタンの有効無効の切り換え
				this.editor.SwitchUndoButtonEnabled(this.mementoes.CanUndo);
				this.editor.SwitchRedoButtonEnabled(this.mementoes.CanRedo);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// コントロールの現在値でメメントデータを追加メソッド
		public override void AddMemento()
		{
			// Appends a snapshot after each data change and refreshes the undo/redo buttons. It
			// also sets IsSaved to false, so every recorded edit counts as unsaved.
			try
			{
				// メメントデータの作成
				GuideMediaGridMemento memento = new GuideMediaGridMemento();
				memento.Data = this.data;
				memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
				memento.RowIndex = this.grid.CurrentCell.RowIndex;
				memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;

				// メメントデータの追加
				this.mementoes.Add(memento);

				// のび太アシスタントの更新
				this.editor.SetAssistant(this.data);

				// ボタンの有効無効の切り換え
				this.editor.SwitchUndoButtonEnabled(this.mementoes.CanUndo);
				this.editor.SwitchRedoButtonEnabled(this.mementoes.CanRedo);

				// 状態変更
				this.dataManager.IsSaved = false;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// コントロールの現在値でカレントメメントデータを置き換えるメソッド
		public override void UpdateMemento()
		{
			// Changes only the cursor and scroll fields of the current snapshot in place. History
			// length, the data reference and IsSaved stay as they are, so moving the cursor is not
			// an undoable step.
			try
			{
				// メメントデータの作成
				GuideMediaGridMemento memento = ((GuideMediaGridMemento)(this.mementoes.GetCurrentMemento()));
				memento.ColumnIndex = this.grid.CurrentCell.ColumnIndex;
				memento.RowIndex = this.grid.CurrentCell.RowIndex;
				memento.FirstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;

				// カレントメメントデータの更新
				this.mementoes.UpdateCurrentMemento(memento);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// メメント値でコントロールを更新メソッド
		public override void ReflectMementoToControls()
		{
			// Rebuilds the whole grid from `data.GuideMediaData`, then restores cursor, row
			// selection and scroll. Row index and scroll are clamped to the new row count: if the
			// cursor was on row 7 and five rows remain, it lands on row 4. The column index is
			// reused without clamping.
			try
			{
				int columnIndex;
				int rowIndex;
				int firstDisplayedScrollingRowIndex;
				bool isSelected = false;

				// カーソルと表示位置の保存
				if (this.grid.Rows.Count > 0)
				{
					columnIndex = this.grid.CurrentCell.ColumnIndex;
					rowIndex = this.grid.CurrentCell.RowIndex;
					firstDisplayedScrollingRowIndex = this.grid.FirstDisplayedScrollingRowIndex;
					isSelected = this.grid.CurrentRow.Selected;
				}
				else
				{
					// With no rows there is nothing to read, so the cursor defaults to column 2 on
					// the first row.
					columnIndex = 2;
					rowIndex = 0;
					firstDisplayedScrollingRowIndex = 0;
				}

				// 行の削除
				this.grid.Rows.Clear();

				// 行の再作成
				for (int i = 0; i < this.data.GuideMediaData.Count; i++)
				{
					DataGridViewRow row = new DataGridViewRow();
					row.CreateCells(this.grid);
					GuideMediaLineData lineData = this.data.GuideMediaData[i];
					row.Cells[this.idColumn.Index].Value = lineData.Id;
					row.Cells[this.titleColumn.Index].Value = lineData.Title;
					// The start time is shown as text formatted with the data's time code and
					// frame unit, while the data keeps the PlayTime.
					row.Cells[this.startColumn.Index].Value = lineData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
					row.Cells[this.fileNameColumn.Index].Value = lineData.FileName;
					row.Cells[this.phoneticColumn.Index].Value = lineData.Phonetic;
					row.Cells[this.voiceColumn.Index].Value = lineData.Voice;
					row.Cells[this.speedColumn.Index].Value = lineData.Speed;
					row.Cells[this.commentColumn.Index].Value = lineData.Comment;

					this.grid.Rows.Add(row);
				}

				// 行が存在ならば作成したデータにカーソルと行を戻す
				if (this.grid.Rows.Count > 0)
				{
					// 列の状態を反映
					if (rowIndex >= this.grid.Rows.Count)
					{
						this.grid.CurrentCell = this.grid[columnIndex, this.grid.Rows.Count - 1];
					}
					else
					{
						this.grid.CurrentCell = this.grid[columnIndex, rowIndex];
					}

					// 行の選択状態を反映
					if (isSelected)
					{
						this.grid.CurrentRow.Selected = true;
					}

					// グリッドの表示位置を反映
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
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// データの操作
		public override object GetCellData(DataGridViewColumn column, int rowIndex)
		{
			// Returns the stored value, not the cell text, so the start column yields a PlayTime.
			// The id column and any other column return null.
			try
			{
				if (column == this.titleColumn)
				{
					return this.data.GuideMediaData[rowIndex].Title;
				}
				else if (column == this.startColumn)
				{
					return this.data.GuideMediaData[rowIndex].StartTime;
				}
				else if (column == this.fileNameColumn)
				{
					return this.data.GuideMediaData[rowIndex].FileName;
				}
				else if (column == this.phoneticColumn)
				{
					return this.data.GuideMediaData[rowIndex].Phonetic;
				}
				else if (column == this.voiceColumn)
				{
					return this.data.GuideMediaData[rowIndex].Voice;
				}
				else if (column == this.speedColumn)
				{
					return this.data.GuideMediaData[rowIndex].Speed;
				}
				else if (column == this.commentColumn)
				{
					return this.data.GuideMediaData[rowIndex].Comment;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}
		public override void SetCellData(DataGridViewColumn column, int rowIndex, object value)
		{
			// Each branch fills the data field and then overwrites the cell with what was stored,
			// so the grid shows the normalized value. Text that does not parse as a number makes
			// Int32.Parse throw; the catch reports it and leaves that field unchanged. Writes to
			// the id column are ignored.
			try
			{
				if (column == this.titleColumn)
				{
					if (value == null)
					{
						// A cleared title cell becomes title 0.
						this.data.GuideMediaData[rowIndex].Title = 0;
					}
					else if (value.GetType() == typeof(int))
					{
						this.data.GuideMediaData[rowIndex].Title = (int)value;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].Title = Int32.Parse(value.ToString());
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].Title;
				}
				else if (column == this.startColumn)
				{		// 時間軸を伴うので処理を行う
					if (value == null)
					{
						this.data.GuideMediaData[rowIndex].StartTime = PlayTime.Empty;
					}
					else if (value.GetType() == typeof(PlayTime))
					{
						// Start times are rounded with TimeCode, FrameUnit and ShiftedSpan whether
						// they arrive as a PlayTime or as text. Text is first parsed with
						// FromTimeString.
						this.data.GuideMediaData[rowIndex].StartTime = ((PlayTime)value).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
					}
					else
					{
						this.data.GuideMediaData[rowIndex].StartTime = PlayTime.FromTimeString(value.ToString(), this.data.TimeCode).Round(this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
				}
				else if (column == this.fileNameColumn)
				{
					if (value == null)
					{
						this.data.GuideMediaData[rowIndex].FileName = String.Empty;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].FileName = value.ToString();
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].FileName;
				}
				else if (column == this.phoneticColumn)
				{
					if (value == null)
					{
						this.data.GuideMediaData[rowIndex].Phonetic = String.Empty;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].Phonetic = value.ToString();
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].Phonetic;
				}
				else if (column == this.voiceColumn)
				{
					if (value == null)
					{
						this.data.GuideMediaData[rowIndex].Voice = String.Empty;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].Voice = value.ToString();
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].Voice;
				}
				else if (column == this.speedColumn)
				{
					if (value == null)
					{
						// A cleared speed cell resets to 100 rather than 0.
						this.data.GuideMediaData[rowIndex].Speed = 100;
					}
					else if (value.GetType() == typeof(int))
					{
						this.data.GuideMediaData[rowIndex].Speed = (int)value;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].Speed = Int32.Parse(value.ToString());
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].Speed;
				}
				else if (column == this.commentColumn)
				{
					if (value == null)
					{
						this.data.GuideMediaData[rowIndex].Comment = String.Empty;
					}
					else
					{
						this.data.GuideMediaData[rowIndex].Comment = value.ToString();
					}
					this.grid[column.Index, rowIndex].Value = this.data.GuideMediaData[rowIndex].Comment;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// タイミング調整用メソッド
		public override void TakeStartTiming(int currentTitle, PlayTime currentPosition, bool isPlaying)
		{
			// Stamps the current row with the playback position and title, records one memento,
			// and moves the cursor down one row so repeated calls fill consecutive rows.
			try
			{
				// 先行表出補正
				if ((this.isMoveUpEnabled) && (isPlaying))
				{
					// While playing, the stamped time is moved earlier by moveUpSpan (seconds and
					// frames). Paused positions are taken as they are.
					currentPosition = currentPosition.AddSecondsAndFrames(-this.moveUpSpan.Seconds, -this.moveUpSpan.Frames,
						this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan);
				}

				// 開始時間・タイトルを現在の時間軸上の値に変更
				DataGridViewColumn column = this.startColumn;
				int rowIndex = this.grid.CurrentCell.RowIndex;
				this.SetCellData(column, rowIndex, currentPosition);
				this.SetCellData(this.titleColumn, rowIndex, currentTitle);

				// ガイトラデータの行数がカレント行と同じならば行を追加する
				if (rowIndex >= this.grid.RowCount - 1)
				{
					this.AddEmptyRow();
				}

				// メメントの登録
				this.AddMemento();

				// カーソルを次の行に移動
				this.grid.CurrentCell = this.grid[this.startColumn.Index, rowIndex + 1];
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// 行の編集
		public override void AddEmptyRow()
		{
			// Appends one row to the data and one to the grid without a full rebuild and without
			// recording a memento; the caller records it. The new id is MaxGuideMediaId + 1.
			try
			{
				// 空のデータを追加
				this.data.GuideMediaData.Add(new GuideMediaLineData() { Id = (this.data.MaxGuideMediaId + 1).ToString() });

				// 追加したデータを元に行を作成して追加
				DataGridViewRow row = new DataGridViewRow();
				row.CreateCells(this.grid);
				GuideMediaLineData lineData = this.data.GuideMediaData[this.data.GuideMediaData.Count - 1];
				row.Cells[this.idColumn.Index].Value = lineData.Id;
				row.Cells[this.titleColumn.Index].Value = lineData.Title;
				row.Cells[this.startColumn.Index].Value = lineData.StartTime.ToTimeString(this.data.TimeCode, this.data.FrameUnit);
				row.Cells[this.fileNameColumn.Index].Value = lineData.FileName;
				row.Cells[this.phoneticColumn.Index].Value = lineData.Phonetic;
				row.Cells[this.voiceColumn.Index].Value = lineData.Voice;
				row.Cells[this.speedColumn.Index].Value = lineData.Speed;
				row.Cells[this.commentColumn.Index].Value = lineData.Comment;

				this.grid.Rows.Add(row);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public void InsertRow(bool isNext)
		{
			try
			{
				// Inserts before the current row, or after it when isNext is true. For example,
				// cursor on row 3 with isNext gives insertIndex 4.
				int rowIndex = this.grid.CurrentCell.RowIndex;
				if (isNext)
				{
					rowIndex++;
				}
				int insertIndex = rowIndex;

				GuideMediaLineData lineData = new GuideMediaLineData();
				lineData.Id = (this.data.MaxGuideMediaId + 1).ToString();
				// The new row takes its title from the current row's title cell. The `(int)` cast
				// needs the cell to hold a boxed int, which SetCellData and the rebuild store.
				lineData.Title = (int)this.grid[this.titleColumn.Index, this.grid.CurrentCell.RowIndex].Value;
				this.data.GuideMediaData.Insert(insertIndex, lineData);
				
				this.AddMemento();
				this.ReflectMementoToControls();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public override void DeleteRow()
		{
			try
			{
				// Indices are sorted and removed from highest to lowest so that each removal does
				// not shift rows still to be removed. For example, rows 2 and 5 are removed as 5
				// then 2. With nothing selected, nothing is removed but a memento is still
				// recorded.
				DataGridViewSelectedRowCollection selectedRows = this.grid.SelectedRows;

				var indexList = new List<int>();
				for (int i = 0; i < selectedRows.Count; i++)
				{
					indexList.Add(selectedRows[i].Index);
				}
				indexList.Sort();

				// 指定行(複数)の削除(降順)
				for (int i = indexList.Count - 1; i >= 0; i--)
				{
					this.data.GuideMediaData.RemoveAt(indexList[i]);
				}

				// ガイトラデータが0行になったら1行だけダミーデータを入れる
				if (this.data.GuideMediaData.Count <= 0)
				{
					this.data.GuideMediaData.Add(new GuideMediaLineData());
				}

				// メメントの登録
				this.AddMemento();

				// メメントをコントロールに反映
				this.ReflectMementoToControls();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public override void ChangeTitleRow(int title)
		{
			// Sets the title on every selected row, updating data and cell through SetCellData,
			// then records a single memento for the whole batch.
			try
			{
				DataGridViewSelectedRowCollection selectedRows = this.grid.SelectedRows;

				// 選択行(複数)のタイトル変更
				foreach (DataGridViewRow selectedRow in selectedRows)
				{
					this.data.GuideMediaData[selectedRow.Index].Title = title;
					this.SetCellData(this.titleColumn, selectedRow.Index, title);
				}

				// メメントの登録
				this.AddMemento();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public void CreateRowsFromSub()
		{
			// Replaces all rows with one row per subtitle line, copying only id and start time. It
			// has no try/catch, so exceptions reach the caller.
			this.data.GuideMediaData.Clear();
			foreach (SubLineData subData in this.data.SubData)
			{
				GuideMediaLineData lineData = new GuideMediaLineData();
				lineData.Id = subData.Id;
				lineData.StartTime = subData.StartTime;
				this.data.GuideMediaData.Add(lineData);
			}

			// メメントの登録
			this.AddMemento();

			// メメントをコントロールに反映
			this.ReflectMementoToControls();
		}
		public void SetFilesFromDirectory(string directoryName, string searchPattern)
		{
			try
			{
				// Only the leading run of digits in the bare file name is used as an id. Stored
				// file names are the full paths returned by EnumerateFiles.
				Regex regex = new Regex("^[0-9]+");

				var validFiles = new List<Tuple<int, string>>();
				var invalidFiles = new List<string>();

				foreach (var file in Directory.EnumerateFiles(directoryName, searchPattern))
				{
					Match match = regex.Match(Path.GetFileName(file));
					if (match.Success)
					{
						// A digit run too long for int makes int.Parse throw. The catch reports
						// it; rows already given a file name keep it, and no memento is added.
						int id = int.Parse(match.Value);
						// Row ids are compared as numbers, so a file "007_x" matches a row with id
						// "7". Rows whose id is not numeric never match.
						GuideMediaLineData lineData = this.data.GuideMediaData.FirstOrDefault(line =>
						{
							int lineId;
							if (int.TryParse(line.Id, out lineId))
							{
								return lineId == id;
							}
							return false;
						});
						
						// すでに存在するIDならパステキストを設定、存在しなければ新規データを設定
						if (lineData != null)
						{
							lineData.FileName = file;
						}
						else
						{
							// Unmatched numbered files become new rows. Two files with the same
							// number both become rows carrying that id.
							validFiles.Add(Tuple.Create(id, file));    // id付きのファイル情報
						}
					}
					else
					{
						invalidFiles.Add(file);    // 不正なファイル情報
					}
				}

				// ID付きのファイル情報を昇順ソートして設定
				validFiles.Sort((a, b) => a.Item1 - b.Item1);
				foreach (var validFile in validFiles)
				{
					GuideMediaLineData lineData = new GuideMediaLineData();
					lineData.Id = validFile.Item1.ToString();
					lineData.FileName = validFile.Item2;
					this.data.GuideMediaData.Add(lineData);
				}

				// ID無しのファイル情報を昇順ソートして設定
				invalidFiles.Sort();
				foreach (var invalidFile in invalidFiles)
				{
					GuideMediaLineData lineData = new GuideMediaLineData();
					// Files without a leading number are added after the numbered ones, sorted by
					// path. Each takes its id from MaxGuideMediaId + 1 at the moment it is added.
					lineData.Id = (this.data.MaxGuideMediaId + 1).ToString();
					lineData.FileName = invalidFile;
					this.data.GuideMediaData.Add(lineData);
				}

				// メメントの登録
				this.AddMemento();

				// メメントをコントロールに反映
				this.ReflectMementoToControls();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// ユーティリティ
		// 入力補助メソッド
		public override void PaintCells(int title, PlayTime currentPosition, TimeSpan shiftSpan, TimeSpan length)
		{
			try
			{
				// 現在行の背景色変更（表示されている行だけ）
				int currentGridIndex = PositionToRowIndex(title, currentPosition);
				int gridBorder = grid.ColumnHeadersHeight;
				// Only rows on screen are recoloured. Starting below the header, row heights are
				// summed until they pass the display height. For example, a header of 20 and rows
				// 22 high in a display 100 high give sums 20, 42, 64 and 86, so four rows are
				// painted, the last one partly visible.
				for (int i = grid.FirstDisplayedScrollingRowIndex; gridBorder < grid.DisplayRectangle.Height && i < grid.RowCount; i++)
				{
					grid.Rows[i].DefaultCellStyle.BackColor = (i == currentGridIndex) ? currentCellColor : defaultCellColor;
					gridBorder += grid.Rows[i].Height;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		// 画面変更に応じて変化する値の要求メソッド
		public override int PositionToRowIndex(int title, PlayTime position)
		{
			// Returns the row with the given title and a non-empty start time whose start lies
			// closest to the position, before or after it, or -1 if none qualifies. For example,
			// starts at 10s and 20s with position 16s give distances 6s and 4s, so the second row
			// is chosen. Ties keep the earlier row because the comparison is strict. The loop runs
			// to grid.RowCount but reads the data list.
			try
			{
				int rowIndexWork = -1;
				TimeSpan spanWork = TimeSpan.Zero;
				for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
				{
					GuideMediaLineData lineData = this.data.GuideMediaData[rowIndex];
					if ((!lineData.StartTime.IsEmpty()) && (title == lineData.Title))
					{
						TimeSpan currentSpan;
						if (position < lineData.StartTime)
						{
							currentSpan = lineData.StartTime - position;
						}
						else
						{
							currentSpan = position - lineData.StartTime;
						}
						if ((rowIndexWork < 0) || (currentSpan < spanWork))
						{
							rowIndexWork = rowIndex;
							spanWork = currentSpan;
						}
					}
				}
				return rowIndexWork;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return -1;
			}
		}

		#endregion
	}
}
