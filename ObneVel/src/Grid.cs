/*
 * Extends DataGridView so that a subtitle grid drives, and follows, a playback controller through
 * an editor and a data manager. Initialize stores these collaborators, creates two timers and
 * attaches every handler, so it must run before the handlers are used. Key presses, clicks and row
 * changes become data manager calls: taking start and end timings, inserting or deleting rows,
 * trimming timings, committing edited text, and seeking playback to a row's start time. A 10 ms
 * timer keeps the grid scrolled to the playing row. Mouse input or a user scroll stops that timer
 * and starts a delay timer, which snaps back to the current cell and resumes following.
 */
using SeldaVex;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariDex;
using SyveRex;

namespace ObneVel
{
	public class Grid : DataGridView
	{
		/// <summary>
		/// Used to suspend painting and subtitle updates during key handling, to toggle the redo
		/// and edit buttons, and to read the memento flag.
		/// </summary>
		protected Editor editor;
		protected DataManager dataManager;
		/// <summary>
		/// Supplies the current title, shifted position and filter state; click, row-change and
		/// Backspace handling write a new title or position back to it.
		/// </summary>
		protected DshowControler dshow;

		protected ContextMenuStrip cellsContextMenu;
		protected ToolStripMenuItem cutCellsToolStripMenuItem;
		protected ToolStripMenuItem copyCellsToolStripMenuItem;

        protected ContextMenuStrip rowsContextMenu;

		/// <summary>
		/// Holds the active editor only between EditingControlShowing and CellEndEdit; CellEndEdit
		/// checks these two fields to decide which value to commit, then sets them to null.
		/// </summary>
		protected DataGridViewTextBoxEditingControl textBoxEditingControl;
		protected DataGridViewComboBoxEditingControl comboBoxEditingControl;

		/// <summary>
		/// Ticks every 10 ms while playback-following is on, re-scrolling the grid to the row at
		/// the playback position.
		/// </summary>
		protected Timer autoScrollTimer;
		/// <summary>
		/// Delay after user mouse or scroll input; its interval is reloaded from EditorConfig
		/// before each start.
		/// </summary>
		protected Timer forbidAutoScrollTimer;

		/// <summary>
		/// When false, clicking a row or moving the current cell to another row does not seek
		/// playback to that row.
		/// </summary>
		public bool EnabledToTakeCurrentPosition = true;
		
		protected bool isEditingCell;
		/// <summary>
		/// Set by an arrow key inside the text editor and consumed by the next CellValidating,
		/// which then cancels to keep the cell in edit mode.
		/// </summary>
		protected bool doesKeepEditing;
 
        /// <summary>
        /// Last row seen by CurrentCellChanged; starting at -1 makes the first current cell count
        /// as a row change.
        /// </summary>
        protected int currentCellRowIndex;
		
		public void Initialize(Editor _editor, DataManager _dataManager, DshowControler _dshow, ContextMenuStrip _cellsContextMenu, ToolStripMenuItem _cutCellToolStripMenuItem, ToolStripMenuItem _copyCellToolStripMenuItem, ContextMenuStrip _rowsContextMenu)
		{
			try
			{
				// Both fields stay null until a first call, so a repeat call detaches the old
				// handlers first and none end up attached twice.
				if (dataManager != null || dshow != null)
				{
					EditingControlShowing -= This_EditingControlShowing;
					CellBeginEdit -= This_CellBeginEdit;
					CellEndEdit -= This_CellEndEdit;
					CellValidating -= This_CellValidating;
					PreviewKeyDown -= This_PreviewKeyDown;
					KeyDown -= This_KeyDown;
					autoScrollTimer.Tick -= AutoScrollTimer_Tick;
					forbidAutoScrollTimer.Tick -= ScrollTimer_Tick;
					CellClick -= This_CellClick;
					CellDoubleClick -= This_CellDoubleClick;
					CellEnter -= This_CellEnter;
					Scroll -= This_Scroll;
					SelectionChanged -= This_SelectionChanged;
					CurrentCellChanged -= This_CurrentCellChanged;
					CellValueChanged -= This_CellValueChanged;
				}
                
                editor = _editor;
                dataManager = _dataManager;
                dshow = _dshow;
                cellsContextMenu = _cellsContextMenu;
                cutCellsToolStripMenuItem = _cutCellToolStripMenuItem;
                copyCellsToolStripMenuItem = _copyCellToolStripMenuItem;
                rowsContextMenu = _rowsContextMenu;

                autoScrollTimer = new Timer { Interval = 10 };
                forbidAutoScrollTimer = new Timer();
                currentCellRowIndex = -1;

				EditingControlShowing += This_EditingControlShowing;
				CellBeginEdit += This_CellBeginEdit;
				CellEndEdit += This_CellEndEdit;
				CellValidating += This_CellValidating;
				PreviewKeyDown += This_PreviewKeyDown;
				KeyDown += This_KeyDown;
				autoScrollTimer.Tick += AutoScrollTimer_Tick;
				forbidAutoScrollTimer.Tick += ScrollTimer_Tick;
				CellClick += This_CellClick;
				CellDoubleClick += This_CellDoubleClick;
				CellEnter += This_CellEnter;
				Scroll += This_Scroll;
				SelectionChanged += This_SelectionChanged;
				CurrentCellChanged += This_CurrentCellChanged;
				CellValueChanged += This_CellValueChanged;
				
				// Cuts flicker from the frequent scrolls and Invalidate calls driven by the
				// timers.
				DoubleBuffered = true;
			}
			catch (Exception ex)
			{
				// Exceptions here and in every handler below are shown through ErrMsg and not
				// rethrown.
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
        }

        /// <summary>
        /// When non-empty, Left and Right without Shift move only between these column indices.
        /// </summary>
        public int[] SelectableColumnIndices { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Example with indices {1,3,5}: from column 4, Left picks the largest index below 4,
            // giving 3, and Right picks the smallest above 4, giving 5. From column 1 no index is
            // lower, so DefaultIfEmpty gives the minimum 1 and the cell stays put; Right at 5
            // stays at 5 the same way.
            if (SelectableColumnIndices != null && SelectableColumnIndices.Any() && !e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        CurrentCell = this[SelectableColumnIndices.Where(i => i < CurrentCell.ColumnIndex).DefaultIfEmpty(SelectableColumnIndices.Min()).Max(), CurrentCell.RowIndex];
                        // Full-row selection is cleared so only the new cell is selected.
                        foreach (DataGridViewRow row in SelectedRows) row.Selected = false;
                        CurrentCell.Selected = true;
                        e.Handled = true;
                        return;
                    case Keys.Right:
                        CurrentCell = this[SelectableColumnIndices.Where(i => i > CurrentCell.ColumnIndex).DefaultIfEmpty(SelectableColumnIndices.Max()).Min(), CurrentCell.RowIndex];
                        foreach (DataGridViewRow row in SelectedRows) row.Selected = false;
                        CurrentCell.Selected = true;
                        e.Handled = true;
                        return;
                }
            }

            // Shift+arrows, other keys, or an empty index list fall through to the default
            // DataGridView handling.
            base.OnKeyDown(e);
        }

		/// <summary>
		/// The stored flag also decides whether ScrollTimer_Tick restarts following after a user
		/// interaction.
		/// </summary>
		public void SetAutoScroll(bool value)
		{
			try
			{
				isAutoScrollEnabled = value;
				if (value)
				{
					autoScrollTimer.Start();
				}
				else
				{
					autoScrollTimer.Stop();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// True only while the timer is scrolling, so This_Scroll can tell its own scrolls from the
		/// user's.
		/// </summary>
		bool isAutoScrolling;
		/// <summary>
		/// Set by any mouse press or release; cleared when the delay timer fires or when the
		/// current row changes with no mouse button held.
		/// </summary>
		bool isForbiddenAutoScroll;
		bool isAutoScrollEnabled = true;
		
		private void AutoScrollTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				// Follows only while the filter is running, so a paused grid stays where the user
				// left it.
				if (dshow.FilterState == EnumFilterState.Running)
                {
                    isAutoScrolling = true;

					dataManager.ScrollToCurrentRow(dshow.CurrentTitle, dshow.ShiftedCurrentPosition, false);
					
					isAutoScrolling = false;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void ScrollTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				// Fires only once, after the user stops scrolling or clicking. It snaps back to
				// the current cell and then resumes playback auto-scroll if it is enabled.
				forbidAutoScrollTimer.Stop();

				dataManager.ScrollToCurrentCell();
				Invalidate();

                // Cleared before restarting, so that later row changes in CurrentCellChanged
                // scroll to the cell again.
                isForbiddenAutoScroll = false;
				if (isAutoScrollEnabled)
				{
					autoScrollTimer.Start();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Shortcuts are enabled for clipboard keys, and HideSelection is off so the text selection
		/// stays visible. The PreviewKeyDown hook is detached in CellEndEdit, so reuse of the same
		/// editing control does not stack handlers.
		/// </summary>
		public void This_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			try
			{
				var textBox = e.Control as DataGridViewTextBoxEditingControl;
				
				if (textBox != null)
				{
					textBoxEditingControl = textBox;
					textBoxEditingControl.PreviewKeyDown += EditingControl_PreviewKeyDown;
					textBoxEditingControl.ShortcutsEnabled = true;
					textBoxEditingControl.HideSelection = false;
				}
				else
				{
					var comboBox = e.Control as DataGridViewComboBoxEditingControl;

					if (comboBox != null)
					{
						comboBoxEditingControl = comboBox;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
		
		/// <summary>
		/// Redo stays disabled for as long as a cell is in edit mode and is enabled again in
		/// CellEndEdit.
		/// </summary>
		public void This_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				isEditingCell = true;

                editor.SwitchRedoButtonEnabled(false);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				isEditingCell = false;
				
				editor.SwitchRedoButtonEnabled(true);
				// The text box is checked first. A combo box commits its SelectedItem cast to
				// string, which is null when nothing is selected.
				if (textBoxEditingControl != null)
				{
					dataManager.UpdateValue(textBoxEditingControl.Text);

					textBoxEditingControl.PreviewKeyDown -= EditingControl_PreviewKeyDown;
					textBoxEditingControl = null;
				}
				else if (comboBoxEditingControl != null)
				{
					dataManager.UpdateValue((string)comboBoxEditingControl.SelectedItem);
						
					comboBoxEditingControl = null;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Arrow keys set doesKeepEditing so the validation that would end the edit is cancelled.
		/// Shift+Up selects from the start to the caret: with the caret at 7, start becomes 0 and
		/// length 7. Shift+Down selects from the caret to the end: with 12 characters and start 7,
		/// length is 5. Plain Up and Down move the caret to the start or the end.
		/// </summary>
		public void EditingControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				switch (e.KeyCode)
				{
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
						doesKeepEditing = true;
						break;
				}
	
				if (e.Shift)
				{
					if (e.KeyCode == Keys.Up)
					{
						var selectionStart = textBoxEditingControl.SelectionStart;
                            
						textBoxEditingControl.SelectionStart = 0;
                        textBoxEditingControl.SelectionLength = selectionStart;
					}
					else if (e.KeyCode == Keys.Down)
					{
						textBoxEditingControl.SelectionLength = textBoxEditingControl.TextLength - textBoxEditingControl.SelectionStart;
					}
				}
				else
				{
					if (e.KeyCode == Keys.Up)
					{
						textBoxEditingControl.SelectionStart = 0;
                        textBoxEditingControl.SelectionLength = 0;
					}
					else if (e.KeyCode == Keys.Down)
					{
						textBoxEditingControl.SelectionStart = textBoxEditingControl.TextLength;
                        textBoxEditingControl.SelectionLength = 0;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			try
			{
				// Only the first validation after an arrow key is cancelled, because the flag is
				// reset here.
				if (doesKeepEditing)
				{
					e.Cancel = true;
					
					doesKeepEditing = false;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				// With Ctrl held, Tab moves focus out of the grid; This_KeyDown sets StandardTab
				// back to false after it handles any key other than a Ctrl+arrow.
				if (e.Control)
				{
					this.StandardTab = true;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Ctrl+arrow is replayed as the plain arrow through OnKeyDown, so it also honours
				// the selectable-column jumps. It returns before painting is suspended.
				if (e.Control)
				{
					switch (e.KeyCode)
					{
						case Keys.Left:
						case Keys.Up:
						case Keys.Right:
						case Keys.Down:
							OnKeyDown(new KeyEventArgs(e.KeyData & ~Keys.Control));
                            e.Handled = true;
							return;
					}
				}

				// Painting and subtitle updates stay suspended while the key is applied. If an
				// exception is thrown below, the catch clears these flags as well.
				editor.SetForbidPaint(true);
				editor.SetForbidUpdateSubs(true);

				// Title and position are read once before the switch; the Backspace branch passes
				// this copy by reference.
				var currentTitle = dshow.CurrentTitle;
				var currentPosition = dshow.ShiftedCurrentPosition;
                
				// With whole rows selected the keys act on rows: Insert adds a default row,
				// passing true without Shift and false with it, and Delete removes the row.
				// Otherwise they act on the cell.
				if (SelectedRows.Count > 0)
				{
					switch (e.KeyCode)
					{
						case Keys.I:
							dataManager.TakeStartTiming(dshow.CurrentTitle, currentPosition, dshow.FilterState == EnumFilterState.Running);
							break;
						case Keys.O:
							dataManager.TakeEndTiming(currentPosition);
							break;
						case Keys.Insert:
							if (e.Shift == false)
							{
                                dataManager.InsertDefaultRow(true);
							}
							else
							{
                                dataManager.InsertDefaultRow(false);
							}
							break;
						case Keys.Delete:
							dataManager.DeleteRow();
							break;
					}
				}
				else
				{
					switch (e.KeyCode)
					{
						case Keys.I:
							dataManager.TakeStartTiming(currentTitle, currentPosition, dshow.FilterState == EnumFilterState.Running);
							break;
						case Keys.O:
							dataManager.TakeEndTiming(currentPosition);
							break;
						case Keys.Back:
							// Backspace may change the position through the reference, and the
							// result is written back so playback moves with it.
							dataManager.Backspace(ref currentPosition);
							dshow.ShiftedCurrentPosition = currentPosition;
							break;
						case Keys.Delete:
							dataManager.Delete();
							break;
                        case Keys.Q:
                            // Q passes false and W passes true as the first argument, along with
                            // the Shift and Control modifier states.
                            dataManager.TrimTiming(false, e.Shift, e.Control);
                            break;
                        case Keys.W:
                            dataManager.TrimTiming(true, e.Shift, e.Control);
                            break;
                    }
				}

				StandardTab = false;
                editor.SetForbidPaint(false);
                editor.SetForbidUpdateSubs(false);
			}
			catch (Exception ex)
			{
				editor.SetForbidPaint(false);
				editor.SetForbidUpdateSubs(false);
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A click on a data row (header clicks give -1) hands the playback title and
				// position to the data manager by reference and writes the results back to dshow.
				// The editor's subtitle tick then runs at once, and the position is assigned again
				// afterwards.
				if (e.RowIndex >= 0 && CurrentCell != null && EnabledToTakeCurrentPosition)
                {
                    var currentTitle = dshow.CurrentTitle;
					var currentPosition = dshow.ShiftedCurrentPosition;

					dataManager.TakeCurrentPositionToStartTime(ref currentTitle, ref currentPosition);

                    dshow.CurrentTitle = currentTitle;
                    dshow.ShiftedCurrentPosition = currentPosition;
                    editor.SubTimer_Tick(this, EventArgs.Empty);
                    dshow.ShiftedCurrentPosition = currentPosition;
				}

				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					var grid = sender as Grid;

					// A click in a button column opens a file dialog, and the chosen file is
					// stored for that row; cancelling does nothing.
					if (grid != null && grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
					{
						using (var dlg = new OpenFileDialog())
						{
							if (dlg.ShowDialog() == DialogResult.OK)
							{
								dataManager.InputFileName(e.RowIndex, dlg.FileName);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Column -1 is the row header, so double-clicks there do not open the value
				// editor.
				if (e.ColumnIndex >= 0)
				{
					editor.EditValue(this, EventArgs.Empty);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// The memento is not updated while the editor forbids it.
				if (!editor.IsForbiddenUpdateMemento)
				{
					dataManager.UpdateMemento();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// A press stops both timers and blocks following; following resumes only after release
		/// plus the configured delay.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
        {
            autoScrollTimer.Stop();
            forbidAutoScrollTimer.Stop();
            isForbiddenAutoScroll = true;
            
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            autoScrollTimer.Stop();
            forbidAutoScrollTimer.Stop();
            isForbiddenAutoScroll = true;
            
            // TimeToAutoScroll sets how long the grid stays where the user left it before
            // ScrollTimer_Tick snaps back.
            forbidAutoScrollTimer.Interval = EditorConfig.Current.TimeToAutoScroll.ToMilliSec();
			forbidAutoScrollTimer.Start();
            
            base.OnMouseUp(e);
        }

        public void This_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Each user scroll restarts the delay, so it counts from the last scroll event;
                // during a mouse interaction OnMouseUp manages the timers instead.
                if (!isAutoScrolling)
                {
                    if (!isForbiddenAutoScroll)
                    {
                        autoScrollTimer.Stop();
                        forbidAutoScrollTimer.Stop();

                        forbidAutoScrollTimer.Interval = EditorConfig.Current.TimeToAutoScroll.ToMilliSec();
                        forbidAutoScrollTimer.Start();
                    }
                }
                 
                if (!editor.IsForbiddenUpdateMemento)
                {
                    dataManager.UpdateMemento();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

		public void This_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// The data manager is notified before the menu and buttons are switched.
				dataManager.OnCurrentRowChanged();

                // Selected rows get the rows menu with the edit buttons off; cell selection gets
                // the cells menu with them on.
                if (SelectedRows.Count > 0)
                {
                    ContextMenuStrip = rowsContextMenu;
                    editor.SwitchEditButtonsEnabled(false, this);
                }
                else
                {
                    ContextMenuStrip = cellsContextMenu;
                    editor.SwitchEditButtonsEnabled(true, this);
                }
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		public void This_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if (CurrentCell != null)
				{
                    // Seeking and scrolling happen only when the row changes. A move within the
                    // same row still reaches OnCurrentRowChanged.
                    if (CurrentCell.RowIndex != currentCellRowIndex)
                    {
                        // A change with no mouse button held comes from the keyboard or from code;
                        // clicks are sent to playback by This_CellClick.
                        if (EnabledToTakeCurrentPosition && MouseButtons == MouseButtons.None)
						{
							var currentTitle = dshow.CurrentTitle;
							var currentPosition = dshow.ShiftedCurrentPosition;

							dataManager.TakeCurrentPositionToStartTime(ref currentTitle, ref currentPosition);

							dshow.CurrentTitle = currentTitle;
							dshow.ShiftedCurrentPosition = currentPosition;
							editor.SubTimer_Tick(this, EventArgs.Empty);
							dshow.ShiftedCurrentPosition = currentPosition;
						}

						// A keyboard row change lifts the mouse block at once, so the grid scrolls
						// to the new cell without waiting for the delay timer.
						if (MouseButtons == MouseButtons.None)
						{
							isForbiddenAutoScroll = false;
						}
						
						if (!isForbiddenAutoScroll)
						{
							dataManager.ScrollToCurrentCell();
							Invalidate();
						}
                    }

					dataManager.OnCurrentRowChanged();
                    
					currentCellRowIndex = CurrentCell.RowIndex;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void This_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Only edits in the current row notify the data manager; other rows and a null
				// current cell are ignored.
				if (CurrentCell != null && e.RowIndex == CurrentCell.RowIndex)
				{
					dataManager.OnCurrentRowChanged();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
	}
}
