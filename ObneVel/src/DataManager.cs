/*
 * Coordinates one subtitle project across three grids (subtitles, sign video rows, guide media
 * rows), a WPF waveform control and a free-text write panel. DataManager keeps a single active
 * GridEditManager in dataEditManager. Every load, import and mode switch disposes it and builds a
 * new one from a fresh memento stack. Most public methods are thin wrappers: the write panel's
 * Visible flag and the manager's concrete type decide whether a command goes to the grid, to the
 * write panel, or nowhere. Sub grid events and timing calls keep the waveform's per-row rectangles
 * in step with the grid, but only while a wave file name is recorded. Every member catches its own
 * exceptions, reports them through ErrMsg.Show and returns a fallback value, so callers never see
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using Ionic.Zlib;
using ZaltaLix;
using SyveRex;
using BrariDex;
using SeldaVex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	/// <summary>
	/// Holds references to controls owned by the form and keeps a cached copy of every editing
	/// setting. Each newly built edit manager is given those cached values, so a manager created
	/// after a settings change starts with the same values as the one it replaces. The constructor
	/// does not create an edit manager; Initialize or one of the load or import methods must run
	/// before most members can reach dataEditManager.
	/// </summary>
	public class DataManager
	{
		/// <summary>
		/// Static slot for a shared DataManager instance; the constructor below does not assign it.
		/// </summary>
		public static DataManager Current;

		/// <summary>
		/// The active edit manager. Its runtime type (SubGridEditManager, SignGridEditManager or
		/// GuideMediaGridEditManager in the code shown) decides which grid the wrappers act on, and
		/// many wrappers test that type before forwarding. It is null after construction until the
		/// first Initialize or load.
		/// </summary>
		protected GridEditManager dataEditManager;
		/// <summary>
		/// Target of SaveOverride. Initialize sets it to an empty string, OpenOxkFile and
		/// SaveWithName set a path, and the import, merge and backup paths set it to null, so a
		/// later SaveOverride has no usable file name.
		/// </summary>
		protected String openedFileName;
		/// <summary>
		/// Backing field for IsSaved; assign through the property so the window title is refreshed.
		/// </summary>
		protected Boolean isSaved;
		/// <summary>
		/// Path of the wave file shown in the waveform, or an empty string when none is loaded.
		/// Almost every waveform update checks this first, so while it is empty the grid and
		/// waveform are not synchronised. Only DrawSoundWaveAndSubRect sets it and only
		/// ClearSoundWaveAndSubRect empties it.
		/// </summary>
		protected String openedWavFileName;

		protected Editor editor;
		protected ToolControl toolControl;
		/// <summary>
		/// Set by SetBookmarkForm. Initialize, OpenOxkFile, OpenOxkFiles, ImportFromOxc,
		/// TimeCodeSetting and TimeShift dereference it, so it must be set before any of them runs.
		/// </summary>
		protected BookmarkForm bookmarkForm;
		/// <summary>
		/// Set by SetStringMemoryForm; SetStringMemories writes to it.
		/// </summary>
		protected StringMemoryForm stringMemoryForm;

		/// <summary>
		/// Sub grid and its columns. They are handed to every SubGridEditManager, and
		/// UpdateSubRectOnWave compares a column index with the start, end and locked columns to
		/// decide which part of a waveform rectangle to change.
		/// </summary>
		protected DataGridView subDataGridView;
		protected DataGridViewImageColumn subLockedColumn;
		protected DataGridViewTextBoxColumn subIdColumn;
		protected DataGridViewTextBoxColumn subTitleColumn;
		protected DataGridViewTextBoxColumn subStartColumn;
		protected DataGridViewTextBoxColumn subEndColumn;
		protected DataGridViewTextBoxColumn subDurationColumn;
		protected DataGridViewTextBoxColumn subLengthPerSecColumn;
		protected DataGridViewImageColumn subLayoutColumn;
		protected DataGridViewTextBoxColumn subOriginalTextColumn;
		protected DataGridViewTextBoxColumn subTextColumn;
		protected DataGridViewTextBoxColumn subCommentColumn;
		protected SubEditingControl subEditingControl;

		/// <summary>
		/// Sign grid and its columns, handed to each SignGridEditManager; InputFileName writes to
		/// signFileNameColumn.
		/// </summary>
		protected DataGridView signDataGridView;
		protected DataGridViewTextBoxColumn signIdColumn;
		protected DataGridViewTextBoxColumn signTitleColumn;
		protected DataGridViewTextBoxColumn signStartColumn;
		protected DataGridViewTextBoxColumn signEndColumn;
		protected DataGridViewTextBoxColumn signDurationColumn;
		protected DataGridViewTextBoxColumn signStartInSignVideoColumn;
		protected DataGridViewTextBoxColumn signFileNameColumn;
		protected DataGridViewTextBoxColumn signCommentColumn;

		/// <summary>
		/// Guide media grid and its columns, handed to each GuideMediaGridEditManager;
		/// InputFileName and InputVoiceKind write to the file name and voice columns.
		/// </summary>
		protected DataGridView guideMediaDataGridView;
		protected DataGridViewTextBoxColumn guideMediaIdColumn;
		protected DataGridViewTextBoxColumn guideMediaTitleColumn;
		protected DataGridViewTextBoxColumn guideMediaStartColumn;
		protected DataGridViewTextBoxColumn guideMediaFileNameColumn;
		protected DataGridViewTextBoxColumn guideMediaPhoneticColumn;
		protected DataGridViewComboBoxColumn guideMediaVoiceColumn;
		protected DataGridViewTextBoxColumn guideMediaSpeedColumn;
		protected DataGridViewTextBoxColumn guideMediaCommentColumn;

		/// <summary>
		/// Cached editing settings. The Set… methods further down store a value here and forward it
		/// to the live manager, and every manager constructor in this class reads these fields.
		/// </summary>
		protected TimeSpan backspaceSpan;
		protected Color defaultCellColor;
		protected Color currentCellColor;
		protected Color errorCellColor;
		/// <summary>
		/// These three colours are stored, and forwarded only when the current manager is a
		/// GuideGridEditManager; none of the constructor calls in this class receive them.
		/// </summary>
		protected Color overlappedSubCellColor;
		protected Color previousSubCellColor;
		protected Color memoCellColor;
		protected Boolean isMoveUpEnabled;
		protected SecondsAndFrames moveUpSpan;
		protected SecondsAndFrames autoInsertInterval;
		protected SecondsAndFrames minPageInterval;
		protected Boolean allowZeroInPageInterval;
		protected SecondsAndFrames minDuration;
		protected SecondsAndFrames maxDuration;
		protected Boolean isEnabledMaxDuration;
		protected Double maxLengthPerSec;
		protected Single maxLengthALine;
		protected Single maxLengthAVerticalLine;
		protected Dictionary<String, Single> lengthDictionary;
		/// <summary>
		/// Page line limit used by EndWrite to flag pages with too many lines.
		/// SetMaxLinesCountAPage forces it to 3 in the OkosukeCommunity edition.
		/// </summary>
		protected Int32 maxLinesCountAPage;
		protected KanjiLearningGrade learnedGrade;
		protected Font font;
		protected Int32[] dialogColors;

		/// <summary>
		/// Last string memory array passed to SetStringMemories; the same array also goes to the
		/// manager, the memory form and the write panel.
		/// </summary>
		protected String[] stringMemories;

		/// <summary>
		/// Panel that hosts the waveform. waveHost is the WinForms ElementHost that carries the WPF
		/// WaveControl inside it.
		/// </summary>
		protected Panel soundWavePanel;
		protected System.Windows.Forms.Integration.ElementHost waveHost;
		protected WaveControl waveControl;

		/// <summary>
		/// Free-text writing surface. When it is visible, grid commands are skipped or sent to it
		/// instead, so its Visible flag acts as the switch between writing mode and grid editing
		/// throughout this class.
		/// </summary>
		protected WritePanel writePanel;

		protected Boolean IsKeyDownOnSubDataGrid;
		protected Boolean IsLeftMouseDownOnSubDataGrid;
		/// <summary>
		/// Records whether the last row clipboard operation was CopyRow (true) or CutRow (false);
		/// IsCopyRow reads it.
		/// </summary>
		private Boolean isCopyRow;

		/// <summary>
		/// Stores all control references, builds the waveform host and subscribes to the sub grid
		/// events. Because no edit manager exists yet, the event handlers only run once Initialize
		/// or a load has created one.
		/// </summary>
		public DataManager(
			Editor _editor, ToolControl _toolControl,
			DataGridView _subDataGridView, DataGridViewImageColumn _subLockedColumn, DataGridViewTextBoxColumn _subIdColumn,
			DataGridViewTextBoxColumn _subTitleColumn, DataGridViewTextBoxColumn _subStartColumn,
			DataGridViewTextBoxColumn _subEndColumn, DataGridViewTextBoxColumn _subDurationColumn,
			DataGridViewTextBoxColumn _subLengthPerSecColumn, DataGridViewImageColumn _subLayoutColumn,
			DataGridViewTextBoxColumn _subOriginalTextColumn, DataGridViewTextBoxColumn _subTextColumn,
			DataGridViewTextBoxColumn _subCommentColumn, SubEditingControl _subEditingControl,
			DataGridView _signDataGridView, DataGridViewTextBoxColumn _signIdColumn, DataGridViewTextBoxColumn _signTitleColumn,
			DataGridViewTextBoxColumn _signStartColumn, DataGridViewTextBoxColumn _signEndColumn,
			DataGridViewTextBoxColumn _signDurationColumn, DataGridViewTextBoxColumn _signStartInSignVideoColumn,
			DataGridViewTextBoxColumn _signFileNameColumn, DataGridViewTextBoxColumn _signCommentColumn,
			DataGridView _guideMediaDataGridView, DataGridViewTextBoxColumn _guideMediaIdColumn, DataGridViewTextBoxColumn _guideMediaTitleColumn,
			DataGridViewTextBoxColumn _guideMediaStartColumn, DataGridViewTextBoxColumn _guideMediaFileNameColumn,
			DataGridViewTextBoxColumn _guideMediaPhoneticColumn, DataGridViewComboBoxColumn _guideMediaVoiceColumn,
			DataGridViewTextBoxColumn _guideMediaSpeedColumn, DataGridViewTextBoxColumn _guideMediaCommentColumn,
			WritePanel _writePanel, Panel _soundWavePanel)
		{
			try
			{
				editor = _editor;
				toolControl = _toolControl;
				subDataGridView = _subDataGridView;
				subLockedColumn = _subLockedColumn;
				subIdColumn = _subIdColumn;
				subTitleColumn = _subTitleColumn;
				subStartColumn = _subStartColumn;
				subEndColumn = _subEndColumn;
				subDurationColumn = _subDurationColumn;
				subLengthPerSecColumn = _subLengthPerSecColumn;
				subLayoutColumn = _subLayoutColumn;
				subOriginalTextColumn = _subOriginalTextColumn;
				subTextColumn = _subTextColumn;
				subCommentColumn = _subCommentColumn;
				subEditingControl = _subEditingControl;
				signDataGridView = _signDataGridView;
				signIdColumn = _signIdColumn;
				signTitleColumn = _signTitleColumn;
				signStartColumn = _signStartColumn;
				signEndColumn = _signEndColumn;
				signDurationColumn = _signDurationColumn;
				signStartInSignVideoColumn = _signStartInSignVideoColumn;
				signFileNameColumn = _signFileNameColumn;
				signCommentColumn = _signCommentColumn;
				guideMediaDataGridView = _guideMediaDataGridView;
				guideMediaIdColumn = _guideMediaIdColumn;
				guideMediaTitleColumn = _guideMediaTitleColumn;
				guideMediaStartColumn = _guideMediaStartColumn;
				guideMediaFileNameColumn = _guideMediaFileNameColumn;
				guideMediaPhoneticColumn = _guideMediaPhoneticColumn;
				guideMediaVoiceColumn = _guideMediaVoiceColumn;
				guideMediaSpeedColumn = _guideMediaSpeedColumn;
				guideMediaCommentColumn = _guideMediaCommentColumn;
				writePanel = _writePanel;
				soundWavePanel = _soundWavePanel;
				// The waveform is a WPF control, so an ElementHost docked to fill the panel wraps
				// it inside the WinForms sound wave panel.
				waveHost = new System.Windows.Forms.Integration.ElementHost();
				waveHost.Dock = DockStyle.Fill;
				soundWavePanel.Controls.Add(waveHost);
				// The WaveControl is given this DataManager, and the handlers and timing methods
				// here are the path between the waveform and the grid.
				waveControl = new WaveControl(this);
				waveHost.Child = waveControl;
				// Starts with no wave file, which keeps every waveform sync path switched off
				// until DrawSoundWaveAndSubRect runs.
				openedWavFileName = String.Empty;

				// These four handlers mirror sub grid selection, edits, row insertions and
				// removals onto the waveform rectangles.
				subDataGridView.SelectionChanged += subDataGridView_SelectionChanged;
				subDataGridView.CellValueChanged += subDataGridView_CellValueChanged;
				subDataGridView.RowsAdded += subDataGridView_RowsAdded;
				subDataGridView.RowsRemoved += subDataGridView_RowsRemoved;
			}
			catch (Exception ex)
			{
				// This catch-and-report pattern appears in nearly every member: the exception is
				// shown through ErrMsg.Show with the current method and assembly, and execution
				// continues with a fallback.
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Mirrors the grid selection onto the waveform. It runs only when a wave is loaded, the
		/// grid (not the write panel) is showing and the sub manager is active.
		/// </summary>
		private void subDataGridView_SelectionChanged(Object sender, EventArgs e)
		{
			try
			{
				if (
					!String.IsNullOrEmpty(OpenedWavFileName) &&
					!writePanel.Visible &&
					dataEditManager is SubGridEditManager)
				{
					var indexList = new List<Int32>();

					// Row indexes are collected from whole-row selections and from single selected
					// cells, without duplicates. For example, row 3 fully selected plus cells in
					// rows 3 and 5 gives [3, 5].
					foreach (DataGridViewRow row in subDataGridView.SelectedRows)
					{
						if (!indexList.Contains(row.Index)) indexList.Add(row.Index);
					}

					foreach (DataGridViewCell cell in subDataGridView.SelectedCells)
					{
						if (!indexList.Contains(cell.RowIndex)) indexList.Add(cell.RowIndex);
					}

					// An empty list is not passed on, so when nothing is selected the waveform
					// keeps its previous highlighted rectangles.
					if (indexList.Count > 0)
					{
						waveControl.SelectSubRects(indexList);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Forwards a single cell edit to UpdateSubRectOnWave. A header change has RowIndex -1 and
		/// is excluded. The value is read back through the manager's GetCellData rather than from
		/// the grid cell, so the waveform receives the manager's typed value.
		/// </summary>
		public void subDataGridView_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex >= 0 && !String.IsNullOrEmpty(OpenedWavFileName) && !writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						UpdateSubRectOnWave(
							e.ColumnIndex, e.RowIndex,
							gridEditManager.GetCellData(subDataGridView.Columns[e.ColumnIndex], e.RowIndex));
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Adds a waveform rectangle for a newly added sub row, using the start time, end time and
		/// locked flag stored at e.RowIndex. The casts assume those three columns hold PlayTime,
		/// PlayTime and Boolean values.
		/// </summary>
		private void subDataGridView_RowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName) && !writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						var startTime = (PlayTime)gridEditManager.GetCellData(subStartColumn, e.RowIndex);
						var endTime = (PlayTime)gridEditManager.GetCellData(subEndColumn, e.RowIndex);
						var isLocked = (Boolean)gridEditManager.GetCellData(subLockedColumn, e.RowIndex);
						waveControl.AddSubRect(startTime, endTime, isLocked);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// A removal clears every rectangle on the waveform; this handler does not redraw them.
		/// DrawSubRectOnWave rebuilds them from the data.
		/// </summary>
		private void subDataGridView_RowsRemoved(Object sender, DataGridViewRowsRemovedEventArgs e)
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName) && !writePanel.Visible &&
					dataEditManager is SubGridEditManager)
				{
					ClearSubRectOnWave();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Called with a time to write into a row's start cell. The current cell is moved first
		/// because ReflectCurrentCellValueToData writes to whatever cell is current; reversing
		/// these two steps would write the time into the previously current cell.
		/// </summary>
		public void UpdateStartTime(Int32 index, PlayTime time)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					subDataGridView.CurrentCell = subDataGridView[subStartColumn.Index, index];
					dataEditManager?.ReflectCurrentCellValueToData(time);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Same as UpdateStartTime, but targets the end column of the given row.
		/// </summary>
		public void UpdateEndTime(Int32 index, PlayTime time)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					subDataGridView.CurrentCell = subDataGridView[subEndColumn.Index, index];
					dataEditManager?.ReflectCurrentCellValueToData(time);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Moves the current cell to the start column of the row after index, creating that row
		/// when index is the last one. With 5 rows and index 4, AddEmptyRow runs first so row 5
		/// exists before the grid is indexed.
		/// </summary>
		public void SelectNextStartCell(Int32 index)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						if (index + 1 >= subDataGridView.Rows.Count)
						{
							gridEditManager.AddEmptyRow();
						}

						subDataGridView.CurrentCell = subDataGridView[subStartColumn.Index, index + 1];
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Passes a playback position to the editor; no grid or waveform state changes here.
		/// </summary>
		public void UpdateCurrentTime(PlayTime currentTime)
		{
			try
			{
				editor.SetCurrentPosition(currentTime);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Moves the current cell to the start column of a row, only for the sub grid while it is
		/// showing.
		/// </summary>
		public void SetCurrentCellToStart(Int32 index)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					subDataGridView.CurrentCell = subDataGridView[subStartColumn.Index, index];
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Moves the current cell to the end column. Grid.EnabledToTakeCurrentPosition is cleared
		/// during the move and set again after it. If the assignment throws, the catch runs before
		/// the reset, so the flag stays false. The cast requires subDataGridView to be a Grid.
		/// </summary>
		public void SetCurrentCellToEnd(Int32 index)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = false;
					subDataGridView.CurrentCell = subDataGridView[subEndColumn.Index, index];
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Appends a sub line through the sub manager; for other managers, or while the write panel
		/// is showing, nothing happens.
		/// </summary>
		public void AddSubLine(SubLineData lineData)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.AddRow(lineData);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Returns the current row index of the sub grid. It returns 0 in writing mode, in other
		/// grid modes and when there is no current cell (the null access is caught), so 0 does not
		/// always mean the first row.
		/// </summary>
		public Int32 GetCurrentRow()
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					return subDataGridView.CurrentCell.RowIndex;
				}
				else return 0;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return 0;
			}
		}

		/// <summary>
		/// Makes the text cell of a row current, with the same EnabledToTakeCurrentPosition guard
		/// as SetCurrentCellToEnd.
		/// </summary>
		public void SetCurrentRow(Int32 index)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = false;
					subDataGridView.CurrentCell = subDataGridView[subTextColumn.Index, index];
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Selects or deselects one sub grid row; an out-of-range index throws and is reported by
		/// the catch.
		/// </summary>
		public void SetRowSelect(Int32 index, Boolean value)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					subDataGridView.Rows[index].Selected = value;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Puts the current cell on a row's text column and then starts text editing through the
		/// editor. The order matters because BeginSubEdit acts on the row that is current at that
		/// moment.
		/// </summary>
		public void EditSubRow(Int32 index)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					subDataGridView.CurrentCell = subDataGridView[subTextColumn.Index, index];
					editor.BeginSubEdit(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Clears the selection on every row, then selects the current cell again so that one cell
		/// stays selected. Without a current cell the last step throws and is reported.
		/// </summary>
		public void DeselectRows()
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					for (Int32 i = 0; i < subDataGridView.RowCount; i++)
					{
						subDataGridView.Rows[i].Selected = false;
					}

					subDataGridView.CurrentCell.Selected = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Read-only view of the wave file name; an empty string means no waveform sync.
		/// </summary>
		public String OpenedWavFileName
		{
			get
			{
				try { return this.openedWavFileName; }
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return String.Empty;
				}
			}
		}

		/// <summary>
		/// Read-only view of the file SaveOverride writes to; it may be null, empty or a path.
		/// </summary>
		public String OpenedFileName
		{
			get
			{
				try { return this.openedFileName; }
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return String.Empty;
				}
			}
		}

		/// <summary>
		/// Setting this always calls editor.UpdateWindowTitle, even when the value does not change.
		/// </summary>
		public Boolean IsSaved
		{
			get
			{
				try { return this.isSaved; }
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
			set
			{
				try
				{
					this.isSaved = value;
					editor.UpdateWindowTitle();
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Current project data from the active manager. Before any manager exists this returns
		/// null after showing an error, and callers such as TimeCodeSetting would then fail on it.
		/// </summary>
		public ZentalioData Data
		{
			get
			{
				try { return this.dataEditManager.GetData(); }
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return null;
				}
			}
		}

		/// <summary>
		/// Starts a new, empty project in sub mode whatever the current tool mode is. It builds a
		/// data object with one blank line in each of the four lists, wraps it in a fresh memento
		/// stack and replaces the manager. It then applies the time settings and resets the write
		/// panel, bookmarks, string memories and waveform. The project has no file name and is
		/// marked as saved.
		/// </summary>
		public void Initialize(TimeSpan shifted, TimeCode timeCode, FrameUnit frameUnit)
		{
			try
			{
				// Rectangles are cleared while the old manager still exists and the wave file name
				// is still set.
				this.ClearSubRectOnWave();
				var mementoes = new Mementoes<IDataMemento>();
				var memento = new SubGridMemento();
				// 設定されている表示形式からメメントオブジェクトを生成し、初期化する
				var data = new ZentalioData();
				// Each list gets one empty line so every grid has a row to edit from the start.
				data.SubData.Add(new SubLineData());
				data.GuideData.Add(new GuideLineData());
				data.SignData.Add(new SignLineData());
				data.GuideMediaData.Add(new GuideMediaLineData());
				memento.Data = data;
				mementoes.Initialize(memento);

				// The previous manager is disposed before it is replaced.
				if (dataEditManager != null) dataEditManager.Dispose();
				this.dataEditManager = new SubGridEditManager(
					mementoes, editor, this,
					subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
					subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
					subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
					isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
					minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
					lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				dataEditManager.ReflectMementoToControls();
				// InitializeMementoes runs here and again after the time settings are applied and
				// written into the data object.
				this.dataEditManager.InitializeMementoes();
				// The shifted span is passed as the change relative to the new manager's data; the
				// same values are then written into the data object directly.
				dataEditManager.TimeCodeSetting(shifted, timeCode, frameUnit);
				data.ShiftedSpan = shifted;
				data.TimeCode = timeCode;
				data.FrameUnit = frameUnit;
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);
				this.writePanel.Text = String.Empty;
				// bookmarkForm must already be set. If it is null, the exception skips the
				// remaining steps, including resetting the file name and IsSaved.
				this.bookmarkForm.Initialize(dataEditManager.GetBookmarks(), timeCode, frameUnit, shifted);
				this.SetStringMemories(data.StringMemories);
				this.waveControl.Initialize();
				// A new project has an empty file name (not null) and starts out as saved.
				this.openedFileName = String.Empty;
				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Loads a project file into the grid that matches the current tool mode. In the
		/// OkosukeCommunity edition the file is decrypted through Cryptograph's Rijndael transform
		/// and the time shift is folded into the line times; other editions read plain XML and
		/// switch the tool to the mode stored in the file. shiftedSpan returns the span the loaded
		/// data ends with, or zero on failure. A backup file is loaded as an unsaved project with
		/// no file name.
		/// </summary>
		public void OpenOxkFile(String fileName, out TimeSpan shiftedSpan, Boolean isBackupFile)
		{
			try
			{
				var serializer = new XmlSerializer(typeof(ZentalioData));
				IDataMemento memento;
				// Writing and any other mode fall back to SubGridMemento.
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				ZentalioData data;
				// FileShare.ReadWrite allows reading a file that another process still has open
				// for writing.
				using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity)
					{
						// The CryptoStream decrypts while the serializer reads, so the plain XML
						// is never written to disk.
						using (var rijndael = Cryptograph.CreateRijndael())
						using (var decryptor = rijndael.CreateDecryptor())
						using (var cryptStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read))
						{
							data = (ZentalioData)serializer.Deserialize(cryptStream);
						}
					}
					else
					{
						data = (ZentalioData) serializer.Deserialize(fileStream);
					}
				}
				// Empty lists get a blank line before the times are adjusted, so the added line is
				// shifted as well.
				data.AddEmptyLineIfHasEmptyData();

				// 制作が短編エディションなら、再構成する
				if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity)
				{
					foreach (SubLineData sub in data.SubData)
					{
						// Removes the project shift from every time. With ShiftedSpan 01:00:00, a
						// start of 01:00:05 becomes 00:00:05. Guide media lines have only a start
						// time.
						sub.StartTime -= data.ShiftedSpan;
						sub.EndTime -= data.ShiftedSpan;
					}
					foreach (GuideLineData guide in data.GuideData)
					{
						guide.StartTime -= data.ShiftedSpan;
						guide.EndTime -= data.ShiftedSpan;
					}
					foreach (SignLineData sign in data.SignData)
					{
						sign.StartTime -= data.ShiftedSpan;
						sign.EndTime -= data.ShiftedSpan;
					}
					foreach (GuideMediaLineData media in data.GuideMediaData)
					{
						media.StartTime -= data.ShiftedSpan;
					}
					// After folding the shift into the times, the data is reset to DeciSeconds,
					// Normal frame unit and a zero shift, so in this edition shiftedSpan below is
					// always zero.
					data.TimeCode = TimeCode.DeciSeconds;
					data.FrameUnit = FrameUnit.Normal;
					data.ShiftedSpan = TimeSpan.Zero;
				}

				memento.Data = data;
				// Read after the possible reset, so it reports the span the loaded data really
				// carries.
				shiftedSpan = memento.Data.ShiftedSpan;
				this.ClearSubRectOnWave();
				var gridMementoes = new Mementoes<IDataMemento>();
				gridMementoes.Initialize(memento);

				if (dataEditManager != null) dataEditManager.Dispose();
				// Writing mode edits sub data, so it shares the sub manager with Sub mode.
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						gridMementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						gridMementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						gridMementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				// A backup keeps no file name, so a later SaveOverride does not overwrite the
				// backup file.
				this.openedFileName = isBackupFile ? null : fileName;
				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();
				if (data.EditedText != null)
				{
					// Save stores line breaks as the literal text &#xD;&#xA;; this converts them
					// back to the platform newline. A null EditedText leaves the write panel text
					// as it was.
					this.writePanel.Text = data.EditedText.Replace("&#xD;&#xA;", Environment.NewLine);
				}

				// Bookmarks are rebuilt with the loaded data's time code, frame unit and shift so
				// they display in the same format as the grid.
				this.bookmarkForm.Initialize(dataEditManager.GetBookmarks(), data.TimeCode, data.FrameUnit, data.ShiftedSpan);
				this.SetStringMemories(data.StringMemories);

				// Other editions restore the editing mode saved in the file; the community edition
				// keeps the current mode.
				if (EditorConfig.Current.Edition != EnumEdition.OkosukeCommunity) toolControl.SelectedEditingMode = data.EnumLastEditingMode;
				// A normal file opens as saved; a backup opens as unsaved so the user is prompted
				// to store it.
				this.IsSaved = !isBackupFile;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				// The out parameter must be assigned on every path; a failed load reports zero.
				shiftedSpan = TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Merges several project files into one unsaved project. The files must agree on time
		/// code, frame rate and shift span, except where every time code is DeciSeconds or MilliSeconds.
		/// </summary>
		public void OpenOxkFiles(String[] fileNames, out TimeSpan shiftedSpan)
		{
			// The memento class is chosen by tool mode, falling back to SubGridMemento, as in
			// OpenOxkFile.
			try
			{
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				var serializer = new XmlSerializer(typeof(ZentalioData));
				// ToArray forces every file to be read and closed before any checks run. One
				// unreadable file sends control to the catch, so nothing is merged and shiftedSpan
				// is zero. An empty fileNames array passes the checks and then fails in Aggregate,
				// which also lands in the catch.
				var collection = fileNames.Select(fileName =>
				{
					using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						// In the OkosukeCommunity edition each file is decrypted the same way as
						// in OpenOxkFile.
						if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity)
						{
							using (var rijndael = Cryptograph.CreateRijndael())
							using (var decryptor = rijndael.CreateDecryptor())
							using (var cryptStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read))
							{
								return (ZentalioData) serializer.Deserialize(cryptStream);
							}
						}
						else
						{
							return (ZentalioData)serializer.Deserialize(fileStream);
						}
					}
				}).ToArray();

				var timecodes = collection.Select(oxk => oxk.TimeCode).Distinct().ToArray();
				// Only applies when some file uses a time code other than DeciSeconds or MilliSeconds. In
				// that case all files must share the same time code, frame rate and formatted
				// shift span, or nothing is opened and the player's shift span is returned.
				if (timecodes.Any(timecode => timecode != TimeCode.DeciSeconds && timecode != TimeCode.MilliSeconds))
				{
					// The shifts are compared as strings formatted with the single shared time
					// code, so two spans that differ by less than one displayed unit count as
					// equal.
					if (timecodes.Length != 1 ||
						collection.Select(oxk => oxk.FrameUnit).Distinct().Count() != 1 ||
						collection.Select(oxk => oxk.ShiftedSpan.ToTimeString(timecodes.First())).Distinct().Count() != 1)
					{
						System.Windows.Forms.MessageBox.Show(Properties.Resources.CannotOpenMultiFilesMessage);
						// On a mismatch the method returns the player's current shift and leaves
						// the loaded project untouched.
						shiftedSpan = DshowControler.Current.ShiftedSpan;
						return;
					}
				}

				// Files are merged pairwise from left to right: three files give Mix(Mix(a, b),
				// c). A single file is returned unchanged.
				var data = collection.Aggregate((a, b) => ZentalioData.Mix(a, b));
				data.AddEmptyLineIfHasEmptyData();
				// Each source file brought its own ids, so the ids of all four lists are
				// renumbered after the merge.
				data.RenumberSubId(0, RenumberTarget.BothLockedAndUnlocked, false, 1);
				data.RenumberGuideId();
				data.RenumberSignId();
				data.RenumberGuideMediaId();

				// 制作が短編エディションなら、再構成する
				if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity || timecodes.Any(timecode => timecode == TimeCode.DeciSeconds))
				{
					foreach (SubLineData sub in data.SubData)
					{
						sub.StartTime -= data.ShiftedSpan;
						sub.EndTime -= data.ShiftedSpan;
					}
					foreach (GuideLineData guide in data.GuideData)
					{
						guide.StartTime -= data.ShiftedSpan;
						guide.EndTime -= data.ShiftedSpan;
					}
					foreach (SignLineData sign in data.SignData)
					{
						sign.StartTime -= data.ShiftedSpan;
						sign.EndTime -= data.ShiftedSpan;
					}
					foreach (GuideMediaLineData media in data.GuideMediaData)
					{
						media.StartTime -= data.ShiftedSpan;
					}
					data.TimeCode = TimeCode.DeciSeconds;
					data.FrameUnit = FrameUnit.Normal;
					data.ShiftedSpan = TimeSpan.Zero;
				}

				memento.Data = data;
				// Reports the merged data's shift; it is zero when the block above ran.
				shiftedSpan = memento.Data.ShiftedSpan;
				this.ClearSubRectOnWave();
				var gridMementoes = new Mementoes<IDataMemento>();
				gridMementoes.Initialize(memento);

				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						gridMementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine,
						maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						gridMementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						gridMementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				// A merged project has no single source file, so it gets no file name.
				this.openedFileName = null;
				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();
				// Unlike OpenOxkFile, an empty or missing EditedText clears the write panel, so no
				// text from the previous project remains.
				if (data.EditedText != null && data.EditedText != String.Empty)
				{
					this.writePanel.Text = data.EditedText.Replace("&#xD;&#xA;", Environment.NewLine);
				}
				else
				{
					this.writePanel.Text = String.Empty;
				}

				this.bookmarkForm.Initialize(dataEditManager.GetBookmarks(), data.TimeCode, data.FrameUnit, data.ShiftedSpan);
				this.SetStringMemories(data.StringMemories);

				// The merge is marked unsaved; the tool mode is not taken from any of the files.
				this.IsSaved = false;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				shiftedSpan = TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Writes to the current file name. When it is null or empty, the FileStream constructor
		/// throws inside Save and the error is shown there.
		/// </summary>
		public void SaveOverride()
		{
			try
			{
				this.Save(this.openedFileName, true);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// The new name is stored before saving, so it stays as the target even if the write fails.
		/// </summary>
		public void SaveWithName(String fileName)
		{
			try
			{
				this.openedFileName = fileName;
				this.Save(fileName, true);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Serialises the current data, with the write panel text, to fileName. FileMode.Create
		/// truncates any existing file. In the OkosukeCommunity edition the XML is encrypted
		/// through a CryptoStream. doesUpdateSaved false writes the file without marking the
		/// project as saved.
		/// </summary>
		public void Save(String fileName, Boolean doesUpdateSaved)
		{
			try
			{
				using (var fileStream = new FileStream(fileName, FileMode.Create))
				{
					ZentalioData oxk = dataEditManager.GetData();

					// Every line break style is stored as the literal text &#xD;&#xA;. Windows
					// newlines are replaced first so a CRLF pair becomes one marker, not two:
					// "a\r\nb\nc" becomes "a&#xD;&#xA;b&#xD;&#xA;c". The open methods turn the
					// marker back into Environment.NewLine.
					oxk.EditedText = this.writePanel.Text.Replace(Environment.NewLine, "&#xD;&#xA;").Replace("\n", "&#xD;&#xA;").Replace("\r", "&#xD;&#xA;");

					var serializer = new XmlSerializer(typeof(ZentalioData));
					if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity)
					{
						using (var rijndael = Cryptograph.CreateRijndael())
						using (var encryptor = rijndael.CreateEncryptor())
						using (var cryptStream = new CryptoStream(fileStream, encryptor, CryptoStreamMode.Write))
						{
							serializer.Serialize(cryptStream, oxk);
						}
					}
					else
					{
						serializer.Serialize(fileStream, oxk);
					}
				}
				// IsSaved is set only after the stream is closed; an exception anywhere above
				// skips it.
				if (doesUpdateSaved) this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Starts a new project and fills the write panel with a text file.
		/// </summary>
		public void ImportWritingText(String fileName, TimeSpan shifted, TimeCode timeCode, FrameUnit frameUnit)
		{
			try
			{
				// The file is decoded as Shift_JIS unless a byte order mark names another
				// encoding, because byte order mark detection is switched on.
				var sr = new StreamReader(fileName, Encoding.GetEncoding("Shift_JIS"), true);
				var str = sr.ReadToEnd();
				sr.Close();
				sr.Dispose();

				// Initialize clears the write panel text, so the file contents must be assigned
				// after it, not before.
				this.Initialize(shifted, timeCode, frameUnit);
				toolControl.SelectedEditingMode = EditingMode.Writing;

				this.writePanel.Text = str;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Replaces the project with an SRT import. The current data is read only for its TimeCode
		/// and ShiftedSpan, which the parser uses; nothing else from it is kept. The new manager is
		/// built for the current tool mode, and the import counts as saved but has no file name.
		/// </summary>
		public void ImportFromSrt(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				// The imported data replaces the current data object completely.
				data = SrtIO.Import(fileName, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				// Blank lines are added where lists are empty so every grid has a row.
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				// Old rectangles are cleared, the old manager disposed, and the rectangles redrawn
				// from the imported data further down.
				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				// Rectangles are redrawn only when a wave is loaded.
				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				// The import is marked as saved even though no file name is stored.
				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Same flow as ImportFromSrt, for SBV files, with the current time code and shift passed
		/// to the parser.
		/// </summary>
		public void ImportFromSbv(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				// The SBV parser receives the current time code and shift.
				data = SbvIO.Import(fileName, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports one Lambda file, or two merged into one project. When fileName2 is null only
		/// fileName1 is read. If any parse returns null the method returns early, leaving the
		/// project, grid and saved flag unchanged.
		/// </summary>
		public void ImportFromLambda(String fileName1, Int32 title1, String fileName2, Int32 title2, EnumArrangement defaultArrangement, Boolean insertsIndent)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				if (fileName2 == null)
				{
					// A null result means the parser gave up; returning here keeps the current
					// project.
					data = LambdaIO.Import(fileName1, title1, data.TimeCode, data.ShiftedSpan, defaultArrangement, insertsIndent);
					if (data == null) return;
				}
				else
				{
					var data1 = LambdaIO.Import(fileName1, title1, data.TimeCode, data.ShiftedSpan, defaultArrangement, insertsIndent);
					if (data1 == null) return;
					var data2 = LambdaIO.Import(fileName2, title2, data.TimeCode, data.ShiftedSpan, defaultArrangement, insertsIndent);
					if (data2 == null) return;
					// Both files are parsed with the same settings and combined into one data
					// object.
					data = ZentalioData.Mix(data1, data2);
				}
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// WebVTT import with an optional CSS file; unlike the SRT path, no time code or shift from
		/// the current data is passed to the parser.
		/// </summary>
		public void ImportFromWebVtt(String fileName, String cssFileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				// Only the file names reach the parser here.
				data = WebVttIO.Import(fileName, cssFileName);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// SRV3 import; the parser receives only the file name.
		/// </summary>
		public void ImportFromSrv3(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				data = Srv3IO.Import(fileName);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// XSubtitle import; the parser receives only the file name.
		/// </summary>
		public void ImportFromXSubtitle(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				data = XSubtitleIO.Import(fileName);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// NAB import; the parser receives the current frame unit instead of the time code and
		/// shift.
		/// </summary>
		public void ImportFromNab(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				// The frame unit comes from the data being replaced.
				data = NabIO.Import(fileName, data.FrameUnit);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// CSV import through ElraRoIO; the parser receives only the file name.
		/// </summary>
		public void ImportFromElraRoCsv(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				data = ElraRoIO.Import(fileName);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports subtitles from a worksheet. sheetIndex, config and title go to the parser with
		/// the current time code and shift.
		/// </summary>
		public void ImportSubFromXls(String fileName, Int32 sheetIndex, EditorConfig config, Int32 title)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				data = XlsSubIO.Import(fileName, sheetIndex, config, title, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Same as ImportSubFromXls, but reads an ODS spreadsheet.
		/// </summary>
		public void ImportSubFromOds(String fileName, Int32 sheetIndex, EditorConfig config, Int32 title)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				data = OdsSubIO.Import(fileName, sheetIndex, config, title, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				this.ClearSubRectOnWave();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports guide data from a worksheet. Unlike the subtitle imports, the fallback memento
		/// is GuideGridMemento, and waveform rectangles are neither cleared nor redrawn.
		/// </summary>
		public void ImportGuideFromXls(String fileName, Int32 sheetIndex, EditorConfig config, Int32 title)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					// Writing and any other mode get a GuideGridMemento here, while the manager
					// built below for Writing is still a SubGridEditManager.
					memento = new GuideGridMemento();
				}

				data = XlsGuideIO.Import(fileName, sheetIndex, config, title, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				// No ClearSubRectOnWave call precedes the replacement, so the waveform keeps the
				// rectangles of the previous data.
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ODS version of ImportGuideFromXls, with the same GuideGridMemento fallback and no
		/// waveform update.
		/// </summary>
		public void ImportGuideFromOds(String fileName, Int32 sheetIndex, EditorConfig config, Int32 title)
		{
			try
			{
				var data = dataEditManager.GetData();
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new GuideGridMemento();
				}

				data = OdsGuideIO.Import(fileName, sheetIndex, config, title, data.TimeCode, data.ShiftedSpan);
				this.openedFileName = null;
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);

				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(
						mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(
						mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(
						mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports a plain (never decrypted) project file as an unsaved, fresh project. The shift
		/// is folded into the line times, and the font flag, menu fields, bookmarks and string
		/// memories are reset. A sub manager is always built, whatever the current mode. The tool
		/// then switches to Writing when the file has write panel text and to Sub otherwise.
		/// </summary>
		public void ImportFromOxk(String fileName)
		{
			try
			{
				var serializer = new XmlSerializer(typeof(ZentalioData));
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				ZentalioData data;
				// This path reads plain XML in every edition.
				using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					data = (ZentalioData)serializer.Deserialize(fileStream);
				}
				foreach (SubLineData sub in data.SubData)
				{
					// Folds the shift into the times: with ShiftedSpan 00:00:10, an end time of
					// 00:00:25 becomes 00:00:15.
					sub.StartTime -= data.ShiftedSpan;
					sub.EndTime -= data.ShiftedSpan;
				}
				foreach (GuideLineData guide in data.GuideData)
				{
					guide.StartTime -= data.ShiftedSpan;
					guide.EndTime -= data.ShiftedSpan;
				}
				foreach (SignLineData sign in data.SignData)
				{
					sign.StartTime -= data.ShiftedSpan;
					sign.EndTime -= data.ShiftedSpan;
				}
				foreach (GuideMediaLineData media in data.GuideMediaData)
				{
					media.StartTime -= data.ShiftedSpan;
				}
				data.TimeCode = TimeCode.DeciSeconds;
				data.FrameUnit = FrameUnit.Normal;
				data.ShiftedSpan = TimeSpan.Zero;
				// These resets drop settings that belong to a full project: the configured font is
				// used, the menu fields are blanked, bookmarks are emptied and the ten memory
				// slots start as null.
				data.UseConfigFont = true;
				data.MenuSub = String.Empty;
				data.MenuSignImageFileName = String.Empty;
				data.Bookmarks = new List<PlayTime2>();
				data.StringMemories = new String[10];
				// Here blank lines are added after the shift, so the added lines keep their
				// default times.
				data.AddEmptyLineIfHasEmptyData();
				memento.Data = data;
				this.ClearSubRectOnWave();
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);
				if (dataEditManager != null) dataEditManager.Dispose();

				// The manager is always a sub manager, regardless of mode.
				this.dataEditManager = new SubGridEditManager(mementoes, editor, this,
					subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
					subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
					subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
					isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
					minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
					lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);

				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				this.openedFileName = null;
				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();
				// The editing mode follows the content: text means Writing, otherwise Sub.
				if (!String.IsNullOrEmpty(data.EditedText))
				{
					this.writePanel.Text = data.EditedText.Replace("&#xD;&#xA;", Environment.NewLine);
					toolControl.SelectedEditingMode = EditingMode.Writing;
				}
				else
				{
					this.writePanel.Text = String.Empty;
					toolControl.SelectedEditingMode = EditingMode.Sub;
				}

				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Imports an encrypted project file, in any edition. As in ImportFromOxk, the shift is
		/// folded into the times and the time settings are reset. Unlike that method, fonts, menu
		/// fields, bookmarks and string memories are kept, the manager follows the current mode,
		/// and other editions switch to the mode stored in the file.
		/// </summary>
		public void ImportFromOxc(String fileName)
		{
			try
			{
				var serializer = new XmlSerializer(typeof(ZentalioData));
				IDataMemento memento;
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					memento = new SubGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					memento = new SignGridMemento();
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					memento = new GuideMediaGridMemento();
				}
				else
				{
					memento = new SubGridMemento();
				}

				ZentalioData data;
				using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// This path always decrypts, unlike OpenOxkFile, which decrypts only in the
					// OkosukeCommunity edition.
					using (var rijndael = Cryptograph.CreateRijndael())
					using (var decryptor = rijndael.CreateDecryptor())
					using (var cryptStream = new CryptoStream(fileStream, decryptor, CryptoStreamMode.Read))
					{
						data = (ZentalioData)serializer.Deserialize(cryptStream);
					}
				}
				// Blank lines are added before the shift, so they are shifted as well.
				data.AddEmptyLineIfHasEmptyData();
				foreach (SubLineData sub in data.SubData)
				{
					sub.StartTime -= data.ShiftedSpan;
					sub.EndTime -= data.ShiftedSpan;
				}
				foreach (GuideLineData guide in data.GuideData)
				{
					guide.StartTime -= data.ShiftedSpan;
					guide.EndTime -= data.ShiftedSpan;
				}
				foreach (SignLineData sign in data.SignData)
				{
					sign.StartTime -= data.ShiftedSpan;
					sign.EndTime -= data.ShiftedSpan;
				}
				foreach (GuideMediaLineData media in data.GuideMediaData)
				{
					media.StartTime -= data.ShiftedSpan;
				}
				data.TimeCode = TimeCode.DeciSeconds;
				data.FrameUnit = FrameUnit.Normal;
				data.ShiftedSpan = TimeSpan.Zero;
				memento.Data = data;
				this.ClearSubRectOnWave();
				var mementoes = new Mementoes<IDataMemento>();
				mementoes.Initialize(memento);
				if (dataEditManager != null) dataEditManager.Dispose();

				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					dataEditManager = new SubGridEditManager(mementoes, editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					dataEditManager = new SignGridEditManager(mementoes, editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					dataEditManager = new GuideMediaGridEditManager(mementoes, editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				dataEditManager.ReflectMementoToControls();
				this.dataEditManager.InitializeMementoes();
				editor.SetAssistant(data);

				this.openedFileName = null;
				if (!String.IsNullOrEmpty(OpenedWavFileName)) this.DrawSubRectOnWave();
				// A null EditedText leaves the write panel text unchanged.
				if (data.EditedText != null)
				{
					this.writePanel.Text = data.EditedText.Replace("&#xD;&#xA;", Environment.NewLine);
				}

				this.bookmarkForm.Initialize(dataEditManager.GetBookmarks(), data.TimeCode, data.FrameUnit, data.ShiftedSpan);
				this.SetStringMemories(data.StringMemories);

				if (EditorConfig.Current.Edition != EnumEdition.OkosukeCommunity) toolControl.SelectedEditingMode = data.EnumLastEditingMode;
				this.IsSaved = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes the write panel text to a file as UTF-8; the StreamWriter with Encoding.UTF8
		/// writes a byte order mark. A completion message follows.
		/// </summary>
		public void ExportWritingText(String fileName)
		{
			try
			{
				var sw = new StreamWriter(fileName, false, Encoding.UTF8);
				sw.Write(writePanel.Text);
				sw.Close();
				sw.Dispose();

				System.Windows.Forms.MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Each export below reads the current data from the manager and hands it to a format
		/// writer. Errors are shown through the shared catch, and no completion message is shown.
		/// </summary>
		public void ExportToSrt(String fileName, Encoding encoding)
		{
			try
			{
				var data = dataEditManager.GetData();
				SrtIO.Export(fileName, encoding, data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// SAMI export also needs a total duration, which the caller supplies.
		/// </summary>
		public void ExportToSami(String fileName, Encoding encoding, TimeSpan duration)
		{
			try
			{
				var data = dataEditManager.GetData();
				SamiIO.Export(fileName, encoding, data, duration);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public void ExportToCast(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				CastIO.Export(fileName, data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToSbv(String fileName, Encoding encoding)
		{
			try
			{
				var data = dataEditManager.GetData();
				SbvIO.Export(fileName, encoding, data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Exports Lambda files. With one file name, duplicates in the data abort the export and
		/// show the message produced by HasDuplicate. With two names the data is split in two. The
		/// first part is always written, and the second only when it has sub lines.
		/// </summary>
		public void ExportToLambda(String fileName1, String fileName2, Boolean outputComment, Encoding encoding, String styleSeparator)
		{
			try
			{
				var data = dataEditManager.GetData();

				if (String.IsNullOrEmpty(fileName2))
				{
					String mes;
					if (data.HasDuplicate(out mes))
					{
						System.Windows.Forms.MessageBox.Show(mes);
						return;
					}

					LambdaIO.Export(fileName1, data, outputComment, encoding, styleSeparator);
				}
				else
				{
					String mes;
					var splitted = data.Split(out mes);
					// Split returns null with a message when the data cannot be divided; nothing
					// is written in that case.
					if (splitted == null)
					{
						System.Windows.Forms.MessageBox.Show(mes);
						return;
					}
					LambdaIO.Export(fileName1, splitted[0], outputComment, encoding, styleSeparator);
					// 書き出し
					if (splitted[1].SubData.Count > 0)
					{
						LambdaIO.Export(fileName2, splitted[1], outputComment, encoding, styleSeparator);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToXSubtitle(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				XSubtitleIO.Export(fileName, data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToSrv3(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				Srv3IO.Export(fileName, data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// WebVTT export takes no file name from here; WebVttIO.Export decides where and how to
		/// write.
		/// </summary>
		public void ExportToWebVtt()
		{
			try
			{
				var data = dataEditManager.GetData();
				WebVttIO.Export(data);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToXlsSub(String fileName, EditorConfig config)
		{
			try
			{
				var data = dataEditManager.GetData();
				XlsSubIO.Export(fileName, data, config);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToOdsSub(String fileName, EditorConfig config)
		{
			try
			{
				var data = dataEditManager.GetData();
				OdsSubIO.Export(fileName, data, config);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToXlsGuide(String fileName, EditorConfig config)
		{
			try
			{
				var data = dataEditManager.GetData();
				XlsGuideIO.Export(fileName, data, config);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ExportToOdsGuide(String fileName, EditorConfig config)
		{
			try
			{
				var data = dataEditManager.GetData();
				OdsGuideIO.Export(fileName, data, config);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes an encrypted project file with the write panel text blanked and the font flag and
		/// menu fields replaced by defaults. The three replaced values are saved in locals and put
		/// back after writing; EditedText is not restored. If serialisation throws, the restore
		/// lines are skipped.
		/// </summary>
		public void ExportToOxc(String fileName)
		{
			try
			{
				var data = dataEditManager.GetData();
				data.EditedText = String.Empty;
				var useConfigFont = data.UseConfigFont;
				var menuSub = data.MenuSub;
				var menuSignImage = data.MenuSignImageFileName;
				// Exported files use the configured font and carry no menu subtitle or menu image.
				data.UseConfigFont = true;
				data.MenuSub = String.Empty;
				data.MenuSignImageFileName = String.Empty;
				var serializer = new XmlSerializer(typeof(ZentalioData));

				using (var fileStream = new FileStream(fileName, FileMode.Create))
				{
					using (var rijndael = Cryptograph.CreateRijndael())
					using (var encryptor = rijndael.CreateEncryptor())
					using (var cryptStream = new CryptoStream(fileStream, encryptor, CryptoStreamMode.Write))
					{
						serializer.Serialize(cryptStream, data);
					}
				}
				data.UseConfigFont = useConfigFont;
				data.MenuSub = menuSub;
				data.MenuSignImageFileName = menuSignImage;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Converts the data to its assistant form and writes it as encrypted XML, then shows a
		/// completion message.
		/// </summary>
		public void ExportToOxv(String fileName)
		{
			try
			{
				var assistant = dataEditManager.GetData().ToAssistantForSave();
				Assistant.ToEncryptoXml(fileName, assistant);
				System.Windows.Forms.MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Builds a password-protected archive: the assistant file, plus every sign video, the menu
		/// sign image and every guide media file that exists on disk. The assistant file is written
		/// first to a fixed path under the local application data folder. It is deleted only after
		/// the save dialog closes, so an exception before that point leaves it in place.
		/// </summary>
		public void ExportToOxz(String fileName)
		{
			try
			{
				var assistantFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "assistant.oxv");
				var data = dataEditManager.GetData();
				var assistant = data.ToAssistantForSave();
				Assistant.ToEncryptoXml(assistantFileName, assistant);
				// Entry names use UTF-8. The archive uses AES-256 encryption, switches to Zip64
				// only when sizes require it and favours speed over compression.
				var zip = new ZipFile(Encoding.UTF8);
				zip.Password = "<ZIP_PASSWORD>";
				zip.Encryption = EncryptionAlgorithm.WinZipAes256;
				zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
				zip.UseUnicodeAsNecessary = true;
				zip.CompressionLevel = CompressionLevel.BestSpeed;
				// The empty directory argument places each entry at the archive root, so files are
				// told apart only by name.
				zip.AddFile(assistantFileName, "");
				foreach (SignLineData signLine in data.SignData)
				{
					// Duplicates are detected by file name alone: two sign files with the same
					// name in different folders add only the first. Missing files are skipped.
					if (File.Exists(signLine.FileName) && !zip.ContainsEntry(Path.GetFileName(signLine.FileName))) zip.AddFile(signLine.FileName, "");
				}
				if (File.Exists(data.MenuSignImageFileName) && !zip.ContainsEntry(Path.GetFileName(data.MenuSignImageFileName))) zip.AddFile(data.MenuSignImageFileName, "");
				foreach (GuideMediaLineData mediaLine in data.GuideMediaData)
				{
					if (File.Exists(mediaLine.FileName) && !zip.ContainsEntry(Path.GetFileName(mediaLine.FileName))) zip.AddFile(mediaLine.FileName, "");
				}
				// The archive is written inside ZipProgressForm, and ShowDialog blocks until that
				// finishes.
				var form = new ZipProgressForm(zip, ZipActionType.Save, fileName);
				form.ShowDialog();
				new FileInfo(assistantFileName).Delete();
				System.Windows.Forms.MessageBox.Show(Properties.Resources.ExportIsCompletedMessage);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Records an undo step for grid edits. IsSaved becomes false even while the write panel is
		/// showing, when no step is recorded.
		/// </summary>
		public void AddMemento()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.AddMemento();
				}
				this.IsSaved = false;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Updates the current undo step of the grid manager without adding a new one; it does
		/// nothing in writing mode.
		/// </summary>
		public void UpdateMemento()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.UpdateMemento();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Undo and Redo go to the write panel's own history while it is showing, and to the
		/// manager's memento stack otherwise.
		/// </summary>
		public void Undo()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.Undo();
				}
				else
				{
					writePanel.Undo();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void Redo()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.Redo();
				}
				else
				{
					writePanel.Redo();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Takes the playback position as a start time. EnabledToTakeCurrentPosition is cleared for
		/// the duration of the manager call and set again afterwards; an exception leaves it false.
		/// </summary>
		public void TakeStartTiming(Int32 currentTitle, PlayTime currentPosition, Boolean isPlaying)
		{
			try
			{
				if (!writePanel.Visible)
				{
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = false;
					dataEditManager?.TakeStartTiming(currentTitle, currentPosition, isPlaying);
					((Grid)subDataGridView).EnabledToTakeCurrentPosition = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Takes the playback position as an end time, using the same EnabledToTakeCurrentPosition
		/// guard as TakeStartTiming.
		/// </summary>
		public void TakeEndTiming(PlayTime currentPosition)
		{
			try
			{
				if (!writePanel.Visible)
				{
					((Grid) subDataGridView).EnabledToTakeCurrentPosition = false;
					dataEditManager?.TakeEndTiming(currentPosition);
					((Grid) subDataGridView).EnabledToTakeCurrentPosition = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Trims timing through whichever manager is active; the flags are passed through
		/// unchanged.
		/// </summary>
		public void TrimTiming(Boolean isForward, Boolean isDeca, Boolean withNext)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.TrimTiming(isForward, isDeca, withNext);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Cut, Copy, Paste and Delete act on grid cells through the manager, or on the write panel
		/// while it is showing.
		/// </summary>
		public void Cut()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.CutCellValue();
				}
				else
				{
					writePanel.Cut();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void Copy()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.CopyCellValue();
				}
				else
				{
					writePanel.Copy();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void Paste()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.PasteCellValue();
				}
				else
				{
					writePanel.Paste();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void Delete()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.DeleteCellValue();
				}
				else
				{
					writePanel.Delete();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The manager may change currentPosition through the ref parameter, and the caller sees
		/// the new value.
		/// </summary>
		public void Backspace(ref PlayTime currentPosition)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.Backspace(ref currentPosition);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Grid search is available only for the sub manager; in writing mode the search runs in
		/// the write panel instead. Other managers ignore the request.
		/// </summary>
		public void FindText(String str, FindTextFields fields, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible)
				{
					if (dataEditManager is SubGridEditManager)
					{
						((SubGridEditManager)dataEditManager).FindText(str, fields, isDown);
					}
				}
				else
				{
					writePanel.Find(str, isDown);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Colour search applies only to the sub grid; in writing mode nothing happens.
		/// </summary>
		public void FindColor(Int32 color, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((SubGridEditManager) dataEditManager).FindColor(color, isDown);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Style search applies only to the sub grid.
		/// </summary>
		public void FindStyle(FindStyleFields fields, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((SubGridEditManager) dataEditManager).FindStyle(fields, isDown);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Returns the sub manager's search result. It returns null in writing mode, for other
		/// managers and after an error, so callers cannot tell these cases apart.
		/// </summary>
		public String FindError(FindErrorFields fields, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					return((SubGridEditManager)dataEditManager).FindError(fields, isDown);
				}
				return null;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return null;
			}
		}

		/// <summary>
		/// Replaces one match in the sub grid, or in the write panel while it is showing. The ruby
		/// replacement applies only to the grid.
		/// </summary>
		public void ReplaceText(String str, String replacement, String replacementRuby, FindTextFields fields, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible)
				{
					if (dataEditManager is SubGridEditManager)
					{
						((SubGridEditManager)dataEditManager).ReplaceText(str, replacement, replacementRuby, fields, isDown);
					}
				}
				else
				{
					writePanel.Replace(str, replacement, isDown);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Colour replacement applies only to the sub grid.
		/// </summary>
		public void ReplaceColor(Int32 color, Int32 replacement, Boolean isDown)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((SubGridEditManager)dataEditManager).ReplaceColor(color, replacement, isDown);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Replace-all in the sub grid, or in the write panel while it is showing; the ruby text is
		/// ignored in writing mode.
		/// </summary>
		public void ReplaceTextAll(String str, String replacement, String replacementRuby, FindTextFields fields)
		{
			try
			{
				if (!writePanel.Visible)
				{
					if (dataEditManager is SubGridEditManager)
					{
						((SubGridEditManager)dataEditManager).ReplaceTextAll(str, replacement, replacementRuby, fields);
					}
				}
				else
				{
					writePanel.ReplaceAll(str, replacement);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Replaces every matching colour in the sub grid.
		/// </summary>
		public void ReplaceColorAll(Int32 color, Int32 replacement)
		{
			try
			{
				if (!writePanel.Visible && dataEditManager is SubGridEditManager)
				{
					((SubGridEditManager)dataEditManager).ReplaceColorAll(color, replacement);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// SelectAll and InsertDash apply only to the write panel; grid mode ignores them.
		/// </summary>
		public void SelectAll()
		{
			try
			{
				if (writePanel.Visible)
				{
					writePanel.SelectAll();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void InsertDash()
		{
			try
			{
				if (writePanel.Visible)
				{
					writePanel.InsertDash();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// MakeItalic, SwitchColor and ChangeColor act only on the sub grid while it is showing.
		/// </summary>
		public void MakeItalic()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.MakeItalic();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void SwitchColor(Boolean isReverse)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.SwitchColor(isReverse);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ChangeColor(Color color)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.ChangeColor(color);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes a file name into a row of the sign or guide media grid and then records an undo
		/// step. For the sub manager nothing happens and no step is recorded.
		/// </summary>
		public void InputFileName(Int32 rowIndex, String fileName)
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SignGridEditManager signGridEditManager:
							signGridEditManager.SetCellData(signFileNameColumn, rowIndex, fileName);
							this.AddMemento();
							break;
						case GuideMediaGridEditManager guideMediaGridEditManager:
							guideMediaGridEditManager.SetCellData(guideMediaFileNameColumn, rowIndex, fileName);
							this.AddMemento();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Fills file names from a directory for the sign or guide media grid; no undo step is
		/// recorded here.
		/// </summary>
		public void SetFileNamesFromDirectory(String directoryName, String filterPattern)
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SignGridEditManager signGridEditManager:
							signGridEditManager.SetFilesFromDirectory(directoryName, filterPattern);
							break;
						case GuideMediaGridEditManager guideMediaGridEditManager:
							guideMediaGridEditManager.SetFilesFromDirectory(directoryName, filterPattern);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Builds sign or guide media rows from the sub data through the active manager; other
		/// managers ignore it.
		/// </summary>
		public void CreateRowsFromSub()
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SignGridEditManager signGridEditManager:
							signGridEditManager.CreateRowsFromSub();
							break;
						case GuideMediaGridEditManager guideMediaGridEditManager:
							guideMediaGridEditManager.CreateRowsFromSub();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Sets a guide media row's voice and records an undo step; other managers ignore it.
		/// </summary>
		public void InputVoiceKind(Int32 rowIndex, String value)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as GuideMediaGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.SetCellData(guideMediaVoiceColumn, rowIndex, value);
						this.AddMemento();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Applies one edited cell to its waveform rectangle. The start column moves the left edge,
		/// the end column moves the right edge and the locked column changes the locked state.
		/// Other columns are ignored. value must be a PlayTime for the first two and a Boolean for
		/// the third, or the cast throws and is reported.
		/// </summary>
		public void UpdateSubRectOnWave(Int32 targetColumnIndex, Int32 targetRowIndex, Object value)
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName))
				{
					if (targetColumnIndex == subStartColumn.Index)
					{
						waveControl.SetSubRectLeft(targetRowIndex, (PlayTime)value);
					}
					else if (targetColumnIndex == subEndColumn.Index)
					{
						waveControl.SetSubRectRight(targetRowIndex, (PlayTime)value);
					}
					else if (targetColumnIndex == subLockedColumn.Index)
					{
						waveControl.SetSubRectLocked(targetRowIndex, (Boolean)value);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes a value into the current cell of whichever grid is active and records an undo
		/// step.
		/// </summary>
		public void UpdateValue(String value)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.ReflectCurrentCellValueToData(value);
					this.AddMemento();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Commits pending sub grid edits; other managers ignore it.
		/// </summary>
		public void Commit()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Cuts the selected sub rows and records that the clipboard holds a cut, not a copy.
		/// </summary>
		public void CutRow()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.CutRow();
						isCopyRow = false;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Copies the selected sub rows and records that the clipboard holds a copy.
		/// </summary>
		public void CopyRow()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.CopyRow();
						isCopyRow = true;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// True only when the sub grid is showing and its manager reports clipboard content;
		/// otherwise false.
		/// </summary>
		public Boolean HasClipboardValue
		{
			get
			{
				try
				{
					if (!writePanel.Visible)
					{
						var gridEditManager = dataEditManager as SubGridEditManager;
						if (gridEditManager != null)
						{
							return gridEditManager.HasClipboardValue;
						}
					}
					return false;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
		}

		/// <summary>
		/// True when nothing is on the clipboard or the last row operation was a copy. After CutRow
		/// with rows on the clipboard it is false; with an empty clipboard it is true.
		/// </summary>
		public Boolean IsCopyRow
		{
			get
			{
				try
				{
					return !HasClipboardValue || isCopyRow;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
		}
		
		/// <summary>
		/// Inserts the clipboard rows before or after the current row, only in the sub grid.
		/// </summary>
		public void InsertRowFromClipborad(Boolean isNext)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.InsertRowFromClipborad(isNext);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Inserts a blank row in any grid type. A guide manager is asked for a non-sub row
		/// (false); InsertSubRow asks it for a sub row (true).
		/// </summary>
		public void InsertDefaultRow(Boolean isNext)
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SubGridEditManager gridEditManager:
							gridEditManager.InsertRow(isNext);
							break;
						case GuideGridEditManager guideGridEditManager:
							guideGridEditManager.InsertRow(false, isNext);
							break;
						case SignGridEditManager signGridEditManager:
							signGridEditManager.InsertRow(isNext);
							break;
						case GuideMediaGridEditManager guideMediaGridEditManager:
							guideMediaGridEditManager.InsertRow(isNext);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Inserts a sub row; for the guide manager this is the true variant of InsertRow. Other
		/// managers ignore it.
		/// </summary>
		public void InsertSubRow(Boolean isNext)
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SubGridEditManager gridEditManager:
							gridEditManager.InsertRow(isNext);
							break;
						case GuideGridEditManager guideGridEditManager:
							guideGridEditManager.InsertRow(true, isNext);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Inserts a guide row; only a GuideGridEditManager responds.
		/// </summary>
		public void InsertGuideRow(Boolean isNext)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as GuideGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.InsertRow(false, isNext);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Deletes the selected rows through whichever manager is active.
		/// </summary>
		public void DeleteRow()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.DeleteRow();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Joins rows only in the sub and guide grids.
		/// </summary>
		public void JoinRows()
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SubGridEditManager gridEditManager:
							gridEditManager.JoinRows();
							break;
						case GuideGridEditManager guideGridEditManager:
							guideGridEditManager.JoinRows();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Splits a row at the playback position. doesCopy reaches only the sub manager; the guide
		/// manager's SplitRow has no such option.
		/// </summary>
		public void SplitRow(PlayTime currentPosition, Boolean doesCopy)
		{
			try
			{
				if (!writePanel.Visible)
				{
					switch (dataEditManager)
					{
						case SubGridEditManager gridEditManager:
							gridEditManager.SplitRow(currentPosition, doesCopy);
							break;
						case GuideGridEditManager guideGridEditManager:
							guideGridEditManager.SplitRow(currentPosition);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ChangeAlignment and ChangeArrangement change the layout of the selected sub rows only.
		/// </summary>
		public void ChangeAlignment(EnumAlignment alignment)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.ChangeAlignmentRow(alignment);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ChangeArrangement(EnumArrangement arrangement)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.ChangeArrangementRow(arrangement);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Applied to every manager type. There is no null check, so without a manager the call
		/// throws and the error is shown.
		/// </summary>
		public void ChangeTitle(Int32 title)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.ChangeTitleRow(title);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// SwitchLocked, SwapLockedForUnlockedAll and UnlockAll change the locked state of sub rows
		/// only.
		/// </summary>
		public void SwitchLocked(Boolean isLocked)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.SwitchLockedRow(isLocked);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void SwapLockedForUnlockedAll()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.SwapLockedForUnlockedAll();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void UnlockAll()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.UnlockAll();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Refreshes the sub editing control from the new current row; other managers ignore it.
		/// </summary>
		public void OnCurrentRowChanged()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.ReflectCurrentRowToEditingControl();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The manager may change title and currentPosition through the ref parameters. The
		/// waveform is then moved to the resulting position, not to the one passed in.
		/// </summary>
		public void TakeCurrentPositionToStartTime(ref Int32 title, ref PlayTime currentPosition)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.TakeCurrentPositionToStartTime(ref title, ref currentPosition);
					if (!String.IsNullOrEmpty(OpenedWavFileName))
					{
						waveControl.CurrentTime = currentPosition;
						waveControl.ScrollToCurrentTime();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// End-time counterpart of TakeCurrentPositionToStartTime; the waveform follows the
		/// adjusted position.
		/// </summary>
		public void TakeCurrentPositionToEndTime(ref Int32 title, ref PlayTime currentPosition)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.TakeCurrentPositionToEndTime(ref title, ref currentPosition);
					if (!String.IsNullOrEmpty(OpenedWavFileName))
					{
						waveControl.CurrentTime = currentPosition;
						waveControl.ScrollToCurrentTime();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Scrolls the active grid to the row for the given title and position; moveCurrentCell is
		/// passed to the manager unchanged.
		/// </summary>
		public void ScrollToCurrentRow(Int32 title, PlayTime currentPosition, Boolean moveCurrentCell)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.ScrollToCurrentRow(title, currentPosition, moveCurrentCell);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void ScrollToCurrentCell()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.ScrollToCurrentCell();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Moves the waveform cursor to the player's shifted position and scrolls to it, when a
		/// wave is loaded.
		/// </summary>
		public void ScrollWaveToCurrentPosition()
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName))
				{
					waveControl.CurrentTime = DshowControler.Current.ShiftedCurrentPosition;
					waveControl.ScrollToCurrentTime();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Repaints grid cells for the current playback state through the active manager.
		/// </summary>
		public void PaintCells(Int32 title, PlayTime currentPosition, TimeSpan shiftSpan, TimeSpan length)
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager?.PaintCells(title, currentPosition, shiftSpan, length);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Sums the byte sizes of every file in a directory and all of its subdirectories,
		/// recursively. A folder with a 100-byte file and a subfolder holding a 50-byte file gives
		/// 150. Unlike most members it has no catch, so access errors reach the caller.
		/// </summary>
		public Int64 CalculateDirectorySize(DirectoryInfo targetDir)
		{
			Int64 size = 0;
			foreach (FileInfo file in targetDir.GetFiles())
			{
				size += file.Length;
			}
			foreach (DirectoryInfo dir in targetDir.GetDirectories())
			{
				size += CalculateDirectorySize(dir);
			}
			return (size);
		}
		
		/// <summary>
		/// Moves the waveform cursor without scrolling. There is no catch here either.
		/// </summary>
		public void MovePlayTimeOnWave(PlayTime position)
		{
			if (!String.IsNullOrEmpty(OpenedWavFileName))
			{
				waveControl.CurrentTime = position;
			}
		}

		/// <summary>
		/// Removes rectangles and wave and empties the wave file name, which turns off every
		/// waveform sync path until a wave is drawn again.
		/// </summary>
		public void ClearSoundWaveAndSubRect()
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName))
				{
					waveControl.ClearSubRects();
					waveControl.ClearWave();
					this.openedWavFileName = String.Empty;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Clears only the wave drawing; the file name stays, so rectangle sync remains active.
		/// </summary>
		public void ClearSoundWave()
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName))
				{
					waveControl.ClearWave();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Clears all rectangles, and only when a wave is loaded; the loaders call it before they
		/// replace the manager.
		/// </summary>
		public void ClearSubRectOnWave()
		{
			try
			{
				if (!String.IsNullOrEmpty(OpenedWavFileName))
				{
					waveControl.ClearSubRects();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ShowSoundWave and HideSoundWave use WPF visibility; Collapsed also removes the space the
		/// control takes in layout.
		/// </summary>
		public void ShowSoundWave()
		{
			try
			{
				waveControl.Visibility = System.Windows.Visibility.Visible;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void HideSoundWave()
		{
			try
			{
				waveControl.Visibility = System.Windows.Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Loads a wave file into the waveform and draws a rectangle for every sub line. The time
		/// settings are copied from the data before DrawWave so the wave is drawn with the
		/// project's time code and shift.
		/// </summary>
		public void DrawSoundWaveAndSubRect(String filename)
		{
			try
			{
				var data = dataEditManager.GetData();
				waveControl.ClearWave();
				waveControl.ShiftedSpan = data.ShiftedSpan;
				waveControl.TimeCode = data.TimeCode;
				waveControl.FrameUnit = data.FrameUnit;
				waveControl.DrawWave(filename);
				// The file name is recorded only after DrawWave returns, so a failed draw keeps
				// the previous name. ClearSubRectOnWave checks this name, so it has to run after
				// the assignment to clear anything when no wave was loaded before.
				this.openedWavFileName = filename;
				this.ClearSubRectOnWave();
				waveControl.DrawSubRects(data);

				// The current grid selection is reapplied to the new rectangles, collected the
				// same way as in the selection handler.
				var indexList = new List<Int32>();

				foreach (DataGridViewRow row in subDataGridView.SelectedRows)
				{
					if (!indexList.Contains(row.Index)) indexList.Add(row.Index);
				}

				foreach (DataGridViewCell cell in subDataGridView.SelectedCells)
				{
					if (!indexList.Contains(cell.RowIndex)) indexList.Add(cell.RowIndex);
				}
				waveControl.SelectSubRects(indexList);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Rebuilds every rectangle from the current data and reapplies the grid selection. The
		/// loaders call it after replacing the manager.
		/// </summary>
		public void DrawSubRectOnWave()
		{
			try
			{
				this.ClearSubRectOnWave();
				var data = dataEditManager.GetData();
				waveControl.DrawSubRects(data);
				var indexList = new List<Int32>();

				foreach (DataGridViewRow row in subDataGridView.SelectedRows)
				{
					if (!indexList.Contains(row.Index)) indexList.Add(row.Index);
				}

				foreach (DataGridViewCell cell in subDataGridView.SelectedCells)
				{
					if (!indexList.Contains(cell.RowIndex)) indexList.Add(cell.RowIndex);
				}
				waveControl.SelectSubRects(indexList);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Allows or blocks editing on the waveform.
		/// </summary>
		public void SetCanWaveEdit(Boolean value)
		{
			try
			{
				waveControl.CanEdit = value;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Chooses which audio channel the waveform shows; a HorizontalAlignment value is used to
		/// name the channel.
		/// </summary>
		public void SetUsingChannel(HorizontalAlignment value)
		{
			try
			{
				waveControl.SelectedChannel = value;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Applies a change of shift, time code and frame unit everywhere. delta is added to the
		/// waveform's current shift, so the shift accumulates: 10 s plus a delta of 5 s gives 15 s.
		/// The write panel and manager receive the same delta, and the bookmark form is then
		/// refreshed from the resulting data.
		/// </summary>
		public void TimeCodeSetting(TimeSpan delta, TimeCode timeCode, FrameUnit frameUnit)
		{
			try
			{
				waveControl.ShiftedSpan = waveControl.ShiftedSpan + delta;
				waveControl.TimeCode = timeCode;
				waveControl.FrameUnit = frameUnit;
				this.writePanel.TimeCodeSetting(delta, timeCode, frameUnit);
				dataEditManager.TimeCodeSetting(delta, timeCode, frameUnit);
				var data = Data;
				bookmarkForm.SetTimeCodes(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Shifts times through the manager, then refreshes the bookmark form's formats from the
		/// updated data.
		/// </summary>
		public void TimeShift(TimeSpan shiftSpan, TimeShiftSubject subject, Boolean includesLockedRows)
		{
			try
			{
				dataEditManager.TimeShift(shiftSpan, subject, includesLockedRows);
				var data = Data;
				bookmarkForm.SetTimeCodes(data.TimeCode, data.FrameUnit, data.ShiftedSpan);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Copies sub text into the original text column, optionally deleting it afterwards. There
		/// is no write panel check here.
		/// </summary>
		public void TakeSubTextToOriginalText(Boolean deleteAfterCopy)
		{
			try
			{
				var gridEditManager = dataEditManager as SubGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.TakeTextToOriginalText(deleteAfterCopy);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Project font getters read from the current data. On error they fall back to true, an
		/// empty family name and a ratio of 0.1.
		/// </summary>
		public Boolean GetUseConfigFont()
		{
			try
			{
				return dataEditManager.GetData().UseConfigFont;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return true;
			}
		}
		public String GetFontFamilyName()
		{
			try
			{
				return dataEditManager.GetData().FontFamilyName;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return String.Empty;
			}
		}
		public Single GetFontSizeRatio()
		{
			try
			{
				return dataEditManager.GetData().FontSizeRatio;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return 0.1f;
			}
		}

		/// <summary>
		/// Stores the project font choice through the manager.
		/// </summary>
		public void SetFont(Boolean useConfigFont, String fontFamilyName, Single fontSizeRatio)
		{
			try
			{
				dataEditManager.SetFont(useConfigFont, fontFamilyName, fontSizeRatio);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Menu subtitle and menu sign image accessors read from, or write through, the current
		/// manager; the getters return an empty string on error.
		/// </summary>
		public String GetMenuSub()
		{
			try
			{
				return dataEditManager.GetData().MenuSub;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return String.Empty;
			}
		}

		public void SetMenuSub(String menuSub)
		{
			try
			{
				dataEditManager.SetMenuSub(menuSub);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public String GetMenuSignImage()
		{
			try
			{
				return dataEditManager.GetData().MenuSignImageFileName;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return String.Empty;
			}
		}

		public void SetMenuSignImageFileName(String fileName)
		{
			try
			{
				dataEditManager.SetMenuSignImageFileName(fileName);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Appends text to the sub grid. In the OkosukeCommunity edition the write panel is cleared
		/// first; other managers ignore the call.
		/// </summary>
		public void AppendTextToSubGrid(String text)
		{
			try
			{
				if (dataEditManager is SubGridEditManager gridEditManager)
				{
					if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity) writePanel.Text = String.Empty;
					gridEditManager.AppendText(text);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Copies the selected sub text into the write panel and switches to Writing; the
		/// OkosukeCommunity edition skips this.
		/// </summary>
		public void SendSubTextToWritingText(Boolean appends)
		{
			try
			{
				if (EditorConfig.Current.Edition != EnumEdition.OkosukeCommunity)
				{
					if (dataEditManager is SubGridEditManager gridEditManager)
					{
						var text = gridEditManager.SelectedRawText;
						// When appending, trailing line breaks are trimmed and one blank line
						// separates old and new text: "A\r\n" plus "B" becomes "A", newline,
						// newline, "B".
						if (appends && writePanel.Text.Length > 0) text = writePanel.Text.TrimEnd('\n', '\r') + Environment.NewLine + Environment.NewLine + text;
						writePanel.Text = text;
						toolControl.SelectedEditingMode = EditingMode.Writing;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Sorts rows by start time through the active manager. There is no write panel check.
		/// </summary>
		public void SortByStartTime()
		{
			try
			{
				dataEditManager?.SortByStartTime();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Renumbers sub ids with the given range, target, empty-row rule and first id; only the
		/// sub grid responds.
		/// </summary>
		public void RenumberSubtitles(RenumberRange range, RenumberTarget target, Boolean excludesEmptyTextRows, Int32 firstId)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.Renumber(range, target, excludesEmptyTextRows, firstId);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Rounds times through the active manager. There is no write panel check.
		/// </summary>
		public void Round()
		{
			try
			{
				dataEditManager?.Round();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Cleans up the chosen fields in the sub grid only.
		/// </summary>
		public void Cleanup(CleanupFields fields)
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.Cleanup(fields);
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The two ruby helpers act only in the sub grid: one on every row, one on the current
		/// selection.
		/// </summary>
		public void AutoAppendRubiesAll()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.AutoAppendRubiesAll();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void AutoAppendRubies()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.AutoAppendRubies();
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Rebuilds the manager for the current tool mode while keeping the project data. A wait
		/// form stays visible during the rebuild. The old manager's current undo step is updated
		/// before disposal so the latest edits are in the mementoes the new manager receives. The
		/// last editing mode and string memories carry over, and focus moves to the new edit
		/// control.
		/// </summary>
		public void SwitchEditManager()
		{
			try
			{
				// ウェイトメッセージ画面を表示する
				var waitMessageForm = new WaitMessageForm();
				waitMessageForm.Show();
				waitMessageForm.BringToFront();
				waitMessageForm.Refresh();

				GridEditManager newManager = null;
				// Without this step, edits made since the last undo step would not be in the
				// mementoes handed to the new manager.
				dataEditManager.UpdateMemento();
				if (dataEditManager != null) dataEditManager.Dispose();
				if (toolControl.SelectedEditingMode == EditingMode.Sub || toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					// Each branch takes the memento stack for its own grid from the old manager.
					newManager = new SubGridEditManager(dataEditManager.GetSubGridMementoes(), editor, this,
						subDataGridView, subLockedColumn, subIdColumn, subTitleColumn, subStartColumn,
						subEndColumn, subDurationColumn, subLengthPerSecColumn, subLayoutColumn, subOriginalTextColumn, subTextColumn,
						subCommentColumn, subEditingControl, backspaceSpan, defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration, maxLengthPerSec, maxLengthALine, maxLengthAVerticalLine,
						lengthDictionary, maxLinesCountAPage, learnedGrade, font, dialogColors);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					newManager = new SignGridEditManager(dataEditManager.GetSignGridMementoes(), editor, this,
						signDataGridView, signIdColumn, signTitleColumn, signStartColumn, signEndColumn,
						signDurationColumn, signStartInSignVideoColumn, signFileNameColumn, signCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}
				else if (toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					newManager = new GuideMediaGridEditManager(dataEditManager.GetGuideMediaGridMementoes(), editor, this,
						guideMediaDataGridView, guideMediaIdColumn, guideMediaTitleColumn, guideMediaStartColumn,
						guideMediaFileNameColumn, guideMediaPhoneticColumn, guideMediaVoiceColumn, guideMediaSpeedColumn, guideMediaCommentColumn, backspaceSpan,
						defaultCellColor, currentCellColor, errorCellColor,
						isMoveUpEnabled, moveUpSpan, autoInsertInterval, minPageInterval, allowZeroInPageInterval,
						minDuration, maxDuration, isEnabledMaxDuration);
				}

				// If the mode is none of Sub, Writing, Sign or GuideMedia, newManager stays null and this
				// line throws; the catch then leaves the wait form open.
				newManager.SetLastEditingMode(toolControl.SelectedEditingMode);
				// String memories are copied from the old manager before the reference is
				// replaced.
				newManager.SetStringMemories(dataEditManager.GetStringMemories());
				dataEditManager = newManager;
				dataEditManager.ReflectMementoToControls();
				dataEditManager.SetAssistant();
				waitMessageForm.Close();
				// Focus moves to the new grid or the write panel only after the wait form closes.
				this.SelectEditControl();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Passes the edition to the waveform.
		/// </summary>
		public void SetEdition(EnumEdition value)
		{
			try
			{
				waveControl.SetEdition(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Each setter from here on stores the value in its cached field, so later managers get it,
		/// and pushes it to the live manager when one exists.
		/// </summary>
		public void SetDefaultCellColor(Color value)
		{
			try
			{
				this.defaultCellColor = value;
				dataEditManager?.SetDefaultCellColor(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetCurrentCellColor(Color value)
		{
			try
			{
				this.currentCellColor = value;
				dataEditManager?.SetCurrentCellColor(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetErrorCellColor(Color value)
		{
			try
			{
				this.errorCellColor = value;
				dataEditManager?.SetErrorCellColor(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// The overlapped, previous and memo colours reach only a GuideGridEditManager; other
		/// managers just keep the cached value.
		/// </summary>
		public void SetOverlappedSubCellColor(Color value)
		{
			try
			{
				this.overlappedSubCellColor = value;
				var gridEditManager = dataEditManager as GuideGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetOverlappedSubCellColor(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetPreviousSubCellColor(Color value)
		{
			try
			{
				this.previousSubCellColor = value;
				var gridEditManager = dataEditManager as GuideGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetPreviousSubCellColor(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetMemoCellColor(Color value)
		{
			try
			{
				this.memoCellColor = value;
				var gridEditManager = dataEditManager as GuideGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetMemoCellColor(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetMoveUpEnabled(Boolean value)
		{
			try
			{
				this.isMoveUpEnabled = value;
				dataEditManager?.SetMoveUpEnabled(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetMoveUpSpan(SecondsAndFrames value)
		{
			try
			{
				this.moveUpSpan = value;
				dataEditManager?.SetMoveUpSpan(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetAutoInsertInterval(SecondsAndFrames value)
		{
			try
			{
				this.autoInsertInterval = value;
				dataEditManager?.SetAutoInsertInterval(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetBackspaceSpan(TimeSpan value)
		{
			try
			{
				this.backspaceSpan = value;
				dataEditManager?.SetBackspaceSpan(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The interval and the allow-zero flag are stored and forwarded together.
		/// </summary>
		public void SetMinPageInterval(SecondsAndFrames interval, Boolean allowZero)
		{
			try
			{
				this.minPageInterval = interval;
				this.allowZeroInPageInterval = allowZero;
				dataEditManager?.SetMinPageInterval(interval, allowZero);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetMinDuration(SecondsAndFrames value)
		{
			try
			{
				this.minDuration = value;
				dataEditManager?.SetMinDuration(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The maximum duration and whether it applies are stored and forwarded together.
		/// </summary>
		public void SetMaxDuration(SecondsAndFrames value, Boolean isEnabled)
		{
			try
			{
				this.maxDuration = value;
				this.isEnabledMaxDuration = isEnabled;
				dataEditManager?.SetMaxDuration(value, isEnabled);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
	    
		public void SetMaxLengthPerSec(Double value)
		{
			try
			{
				this.maxLengthPerSec = value;
				dataEditManager?.SetMaxLengthPerSec(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
	    
		public void SetMaxLengthALine(Single value)
		{
			try
			{
				this.maxLengthALine = value;
				dataEditManager?.SetMaxLengthALine(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetMaxLengthAVerticalLine(Single value)
		{
			try
			{
				this.maxLengthAVerticalLine = value;
				dataEditManager?.SetMaxLengthAVerticalLine(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The length table also goes to the write panel, which uses it alongside the grid.
		/// </summary>
		public void SetLengthDictionary(Dictionary<String, Single> value)
		{
			try
			{
				this.lengthDictionary = value;
				dataEditManager?.SetLengthDictionary(value);
				this.writePanel.SetLengthDictionary(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
	    
		/// <summary>
		/// The OkosukeCommunity edition forces three lines a page whatever is requested, which also
		/// fixes the limit EndWrite checks.
		/// </summary>
		public void SetMaxLinesCountAPage(Int32 value)
		{
			try
			{
				if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity) value = 3;
				this.maxLinesCountAPage = value;
				dataEditManager?.SetMaxLinesCountAPage(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// The OkosukeCommunity edition forces AllKanji. Only the sub manager receives the grade.
		/// </summary>
		public void SetLearnedGrade(KanjiLearningGrade value)
		{
			try
			{
				if (EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity) value = KanjiLearningGrade.AllKanji;
				this.learnedGrade = value;
				var gridEditManager = dataEditManager as SubGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetLearnedGrade(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Grid font and dialog colours reach only the sub manager.
		/// </summary>
		public void SetFont(Font value)
		{
			try
			{
				this.font = value;
				var gridEditManager = dataEditManager as SubGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetFont(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetDialogColors(Int32[] value)
		{
			try
			{
				this.dialogColors = value;
				var gridEditManager = dataEditManager as SubGridEditManager;
				if (gridEditManager != null)
				{
					gridEditManager.SetDialogColors(value);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Must be called before SetStringMemories, which writes to this form.
		/// </summary>
		public void SetStringMemoryForm(StringMemoryForm form)
		{
			try
			{
				this.stringMemoryForm = form;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Sends the same array to the manager, the memory form and the write panel. If the manager
		/// or form is missing, the later steps are skipped after the field has already been set.
		/// </summary>
		public void SetStringMemories(String[] value)
		{
			try
			{
				stringMemories = value;
				dataEditManager.SetStringMemories(value);
				stringMemoryForm.SetStringMemories(value);
				writePanel.StringMemories = value;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Inserts a memory slot into the write panel, or into the sub grid's text when it can edit
		/// text. Otherwise nothing happens.
		/// </summary>
		public void InsertStringMemory(Int32 index)
		{
			try
			{
				if (writePanel.Visible)
				{
					writePanel.InsertStringMemory(index);
				}
				else if (dataEditManager is SubGridEditManager && ((SubGridEditManager)dataEditManager).CanEditText)
				{
					((SubGridEditManager)dataEditManager).InsertStringMemory(index);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Stores the current selection in a memory slot, choosing the same target as
		/// InsertStringMemory.
		/// </summary>
		public void RegisterAsStringMemory(Int32 index)
		{
			try
			{
				if (writePanel.Visible)
				{
					writePanel.RegisterAsStringMemory(index);
				}
				else if (dataEditManager is SubGridEditManager && ((SubGridEditManager)dataEditManager).CanEditText)
				{
					((SubGridEditManager)dataEditManager).RegisterAsStringMemory(index);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// True while the write panel is showing, or when the sub manager reports editable text.
		/// </summary>
		public Boolean CanEditText
		{
			get
			{
				try
				{
					return writePanel.Visible || (dataEditManager is SubGridEditManager && ((SubGridEditManager)dataEditManager).CanEditText);
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
		}

		/// <summary>
		/// Reports a text selection from the write panel, or from the sub grid when it can edit
		/// text; otherwise false.
		/// </summary>
		public Boolean HasSelectedText
		{
			get
			{
				try
				{
					if (writePanel.Visible) return writePanel.HasSelectedText;
					if (dataEditManager is SubGridEditManager && ((SubGridEditManager)dataEditManager).CanEditText)
						return ((SubGridEditManager)dataEditManager).HasSelectedText;
					return false;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return false;
				}
			}
		}

		/// <summary>
		/// Word wrap and text font go to both the write panel and the sub editing control, so both
		/// text surfaces stay alike.
		/// </summary>
		public void SetTextWordWrap(Boolean value)
		{
			try
			{
				writePanel.SetWrapping(value);
				subEditingControl.SetWordWrap(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		public void SetTextFont(Font value)
		{
			try
			{
				writePanel.SetFont(value);
				subEditingControl.SetTextFont(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Shows or hides the line length display in the write panel.
		/// </summary>
		public void SetIsWritingLengthVisible(Boolean value)
		{
			try
			{
				writePanel.IsLengthVisible = value;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Focuses the active manager's edit control, or the write panel while it is showing.
		/// </summary>
		public void SelectEditControl()
		{
			try
			{
				if (!writePanel.Visible)
				{
					dataEditManager.SelectEditControl();
				}
				else
				{
					writePanel.Select();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Focuses the sub grid itself; other managers fall back to their edit control.
		/// </summary>
		public void SelectGrid()
		{
			try
			{
				if (!writePanel.Visible)
				{
					var gridEditManager = dataEditManager as SubGridEditManager;
					if (gridEditManager != null)
					{
						gridEditManager.SelectGrid();
					}
					else
					{
						dataEditManager.SelectEditControl();
					}
				}
				else
				{
					writePanel.Select();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Returns write panel text ready to become subtitle pages, or null when the user must fix
		/// something first. The OkosukeCommunity edition uses the whole text; other editions use
		/// only the selection and require it to be non-empty. An error returns an empty string,
		/// which differs from the null returned on cancel.
		/// </summary>
		public String EndWrite()
		{
			try
			{
				var isShort = EditorConfig.Current.Edition == EnumEdition.OkosukeCommunity;
				var text = isShort ? writePanel.Text : writePanel.SelectedText;
				// 「[Timestamp[・・・]]」をblankに置き換える
				var reg1 = new Regex(@"\[Timestamp\[.*?\]\]");
				// The lazy pattern removes each marker separately:
				// "a[Timestamp[1]]b[Timestamp[2]]" becomes "ab", not "a".
				text = reg1.Replace(text, String.Empty);

				if (!isShort && String.IsNullOrEmpty(text))
				{
					System.Windows.Forms.MessageBox.Show(Properties.Resources.TextIsNotSelectedMessage);
					return null;
				}

				// 最大行数を超えているページは無いかどうか調べる
				var pages = text.Split(new[] { Environment.NewLine + Environment.NewLine, "\n\n", "\r\r" }, StringSplitOptions.RemoveEmptyEntries);
				// Lines in each page are counted with empty lines ignored. With a limit of 2, a
				// page "a\nb\nc" has 3 lines and is flagged.
				var overLinesPages = pages.Where(page => page.Split(new[] { Environment.NewLine, "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries).Length > maxLinesCountAPage);

				if (overLinesPages.Count() > 0)
				{
					// The community edition refuses outright with a message naming the line limit.
					if (isShort)
					{
						System.Windows.Forms.MessageBox.Show(maxLinesCountAPage + "行を超える字幕ページがあります。" + Environment.NewLine + "表示されるブロックごとに空行を入れてください。");
						return null;
					}

					// Other editions ask, with No as the default. Answering No selects the first
					// over-long page in the write panel and returns null; Yes accepts the text as
					// it is.
					if (System.Windows.Forms.MessageBox.Show(String.Format(Properties.Resources.ExcessLinesMessageFormat, maxLinesCountAPage), String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						var over = overLinesPages.First();
						writePanel.Select(writePanel.SelectionStart + text.IndexOf(over), over.Length);
						return null;
					}
				}
				return text;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return String.Empty;
			}
		}

		/// <summary>
		/// Must be called before Initialize or any load that refreshes bookmarks.
		/// </summary>
		public void SetBookmarkForm(BookmarkForm form)
		{
			try
			{
				this.bookmarkForm = form;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Bookmarks, media file name, aspect ratio and wave usage are stored in the project
		/// through the manager. On error the getters fall back to an empty name, a 1:1 ratio and
		/// false.
		/// </summary>
		public void SetBookmarks(IEnumerable<PlayTime2> bookmarks)
		{
			try
			{
				dataEditManager.SetBookmarks(bookmarks);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public String GetMediaFileName()
		{
			try
			{
				return dataEditManager.GetMediaFileName();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return String.Empty;
			}
		}
		public void SetMediaFileName(String value)
		{
			try
			{
				dataEditManager.SetMediaFileName(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public Size GetAspectRatio()
		{
			try
			{
				return dataEditManager.GetAspectRatio();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return new Size(1, 1);
			}
		}
		public void SetAspectRatio(Size value)
		{
			try
			{
				dataEditManager.SetAspectRatio(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public Boolean GetUsesWave()
		{
			try
			{
				return dataEditManager.GetUsesWave();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
				return false;
			}
		}
		public void SetUsesWave(Boolean value)
		{
			try
			{
				dataEditManager.SetUsesWave(value);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		/// <summary>
		/// Speech recognition runs in the write panel; these two methods only start and stop it.
		/// </summary>
		public void StartSpeechRecognition()
		{
			try
			{
				writePanel.StartSpeechRecognition();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		public void StopSpeechRecognition()
		{
			try
			{
				writePanel.StopSpeechRecognition();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
	}
}
