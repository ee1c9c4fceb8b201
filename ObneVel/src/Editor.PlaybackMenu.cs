/*
 * Handles the editor's cell editing and playback commands: it opens value dialogs or the inline
 * editor for the current grid cell, maps keys to transport actions, steps frames, moves between
 * row times and the player, and switches the full-screen, sound-wave and helper-window layouts.
 * Most position actions read the title and position from dshow, let dataManager adjust or consume
 * them, and write the result back, which keeps the grids and playback in step. The frame-forward
 * key depends on framePlayingTimer and isFramePlaying, which OnKeyDown, framePlayingTimer_Tick and
 * OnKeyUp share. ApplyFullScreen and ReleaseFullScreen are a pair, and the second undoes the
 * first's layout changes according to isHideSoundWave and the config. Every method catches any
 * exception and reports it through ErrMsg.Show.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

using Microsoft.Win32;
using BrariDex;
using ZaltaLix;
using SyveRex;
using ObneVel.Properties;
using Ionic.Zip;
using ClosedXML.Excel;
using SeldaVex;

namespace ObneVel
{
	public partial class Editor : Player
	{
		/// <summary>
		/// Opens an editor for the current cell of the grid that matches the selected editing mode.
		/// Sub rows use the inline editing control, while sign and guide-media cells get a modal
		/// dialog whose result goes back through dataManager.UpdateValue. Columns that are not
		/// listed do nothing.
		/// </summary>
		public void EditValue(Object sender, EventArgs e)
		{
			try
			{
				// In Sub mode the grid row index is used directly as an index into data.SubData,
				// so the grid rows must stay in the same order as that list.
				if(toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					var cell = this.subDataGridView.CurrentCell;

					// Locked rows are skipped without any message, so a locked row cannot be
					// edited here.
					if(false == this.data.SubData[cell.RowIndex].IsLocked)
					{
						var value = (cell.Value != null ? cell.Value.ToString() : string.Empty);

						if(cell.ColumnIndex == this.subIdColumn.Index)
						{
							// Each column first switches the grid into editing-control mode and
							// then focuses the matching text box in subEditingControl. A new
							// editable column needs a branch of its own.
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectIdTextBox();
						}
						else if(cell.ColumnIndex == this.subStartColumn.Index)
						{
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectStartTextBox();
						}
						else if(cell.ColumnIndex == this.subEndColumn.Index)
						{
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectEndTextBox();
						}
						else if(cell.ColumnIndex == this.subTextColumn.Index)
						{
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectTextBox();
						}
						else if(cell.ColumnIndex == this.subOriginalTextColumn.Index)
						{
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectOriginalTextBox();
						}
						else if(cell.ColumnIndex == this.subCommentColumn.Index)
						{
							this.SwitchSubGridForEditingControlEnabled(true);
							this.subEditingControl.SelectCommentTextBox();
						}
					}
				}
				else if(toolControl.SelectedEditingMode == EditingMode.Sign)
				{
					var cell = this.signDataGridView.CurrentCell;
					// A null cell value becomes an empty string, so the time parser and the text
					// dialog always receive a string.
					var value = (cell.Value != null ? cell.Value.ToString() : string.Empty);

					// All three time columns share one TimeForm. The cell text is parsed with the
					// document's time code, and the chosen time is formatted back with the same
					// time code and frame unit, so the stored text keeps that format.
					if(cell.ColumnIndex == this.signStartColumn.Index
						|| cell.ColumnIndex == this.signEndColumn.Index
						|| cell.ColumnIndex == this.signStartInSignVideoColumn.Index)
					{
						var timeCode = this.data.TimeCode;
						var frameUnit = this.data.FrameUnit;
						using(var timeForm = new TimeForm(SeldaVex.PlayTime.FromTimeString(value, timeCode), timeCode, frameUnit, Resources.DirectTimeInput))
						{
							timeForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
							// The cell's display rectangle is converted to screen coordinates so
							// the dialog can be centred over the cell.
							var rect = this.signDataGridView.RectangleToScreen(this.signDataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true));
							// The dialog is centred on the cell and then clamped to the primary
							// screen's working area. Min keeps the right and bottom edges on
							// screen, and Max then keeps the left and top edges. For example, a
							// cell at X=100 that is 80 wide and a 300-wide form give
							// 100+(80-300)/2 = -10, which Max raises to a working-area left of 0.
							// If the form is wider than the area, the left edge wins.
							timeForm.Location
								= new System.Drawing.Point(
									Math.Max(
											Math.Min(rect.X + (rect.Width - timeForm.Width) / 2
													, Screen.PrimaryScreen.WorkingArea.Right - timeForm.Width)
											, Screen.PrimaryScreen.WorkingArea.Left),
									Math.Max(
											Math.Min(rect.Y + (rect.Height - timeForm.Height) / 2
													, Screen.PrimaryScreen.WorkingArea.Bottom - timeForm.Height)
											, Screen.PrimaryScreen.WorkingArea.Top));
							if(timeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								// Only an OK result writes a value. A cancelled dialog leaves the
								// cell as it was.
								this.dataManager.UpdateValue(timeForm.Time.ToTimeString(timeCode, frameUnit));
							}
						}
					}
					else if(cell.ColumnIndex == this.signCommentColumn.Index)
					{
						// Comment text is edited in a dialog that uses the configured text font
						// and word-wrap setting, so the config must be an EditorConfig.
						using(var editingForm = new EditingForm(value, ((EditorConfig)config).TextFont, ((EditorConfig)config).IsTextWordWrap))
						{
							editingForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
							var rect = this.signDataGridView.RectangleToScreen(this.signDataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true));
							// Uses the same centre-and-clamp placement as the time dialog.
							editingForm.Location
								= new System.Drawing.Point(
									Math.Max(
											Math.Min(rect.X + (rect.Width - editingForm.Width) / 2
													, Screen.PrimaryScreen.WorkingArea.Right - editingForm.Width)
											, Screen.PrimaryScreen.WorkingArea.Left),
									Math.Max(
											Math.Min(rect.Y + (rect.Height - editingForm.Height) / 2
													, Screen.PrimaryScreen.WorkingArea.Bottom - editingForm.Height)
											, Screen.PrimaryScreen.WorkingArea.Top));
							if(editingForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								this.dataManager.UpdateValue(editingForm.TextString);
							}
						}
					}
				}
				else if(toolControl.SelectedEditingMode == EditingMode.GuideMedia)
				{
					var cell = this.guideMediaDataGridView.CurrentCell;
					var value = (cell.Value != null ? cell.Value.ToString() : string.Empty);

					// Guide media has one time column, the start, and it is edited the same way as
					// the sign time columns.
					if(cell.ColumnIndex == this.guideMediaStartColumn.Index)
					{
						var timeCode = this.data.TimeCode;
						var frameUnit = this.data.FrameUnit;
						using(var timeForm = new TimeForm(SeldaVex.PlayTime.FromTimeString(value, timeCode), timeCode, frameUnit, Resources.DirectTimeInput))
						{
							timeForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
							var rect = this.guideMediaDataGridView.RectangleToScreen(this.guideMediaDataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true));
							timeForm.Location
								= new System.Drawing.Point(
									Math.Max(
											Math.Min(rect.X + (rect.Width - timeForm.Width) / 2
													, Screen.PrimaryScreen.WorkingArea.Right - timeForm.Width)
											, Screen.PrimaryScreen.WorkingArea.Left),
									Math.Max(
											Math.Min(rect.Y + (rect.Height - timeForm.Height) / 2
													, Screen.PrimaryScreen.WorkingArea.Bottom - timeForm.Height)
											, Screen.PrimaryScreen.WorkingArea.Top));
							if(timeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								this.dataManager.UpdateValue(timeForm.Time.ToTimeString(timeCode, frameUnit));
							}
						}
					}
					else if(cell.ColumnIndex == this.guideMediaCommentColumn.Index)
					{
						// The guide-media comment uses the same text dialog as the sign comment.
						using(var editingForm = new EditingForm(value, ((EditorConfig)config).TextFont, ((EditorConfig)config).IsTextWordWrap))
						{
							editingForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
							var rect = this.guideMediaDataGridView.RectangleToScreen(this.guideMediaDataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true));
							editingForm.Location
								= new System.Drawing.Point(
									Math.Max(
											Math.Min(rect.X + (rect.Width - editingForm.Width) / 2
													, Screen.PrimaryScreen.WorkingArea.Right - editingForm.Width)
											, Screen.PrimaryScreen.WorkingArea.Left),
									Math.Max(
											Math.Min(rect.Y + (rect.Height - editingForm.Height) / 2
													, Screen.PrimaryScreen.WorkingArea.Bottom - editingForm.Height)
											, Screen.PrimaryScreen.WorkingArea.Top));
							if(editingForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
							{
								this.dataManager.UpdateValue(editingForm.TextString);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Any failure is reported with the assembly and the current method and is then
				// swallowed, so the caller continues as normal.
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Commits the pending edit through dataManager, but only in Sub mode. In the other modes
		/// this does nothing.
		/// </summary>
		public void Commit(Object sender, EventArgs e)
		{
			try
			{
				if(toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					this.dataManager.Commit();
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ExpandSubEditingArea(Object sender, EventArgs e)
		{
			try
			{
				// Moves the splitter to the value of PAINT_TIMER_INTERVAL and swaps the two
				// buttons, so only the button for the opposite action is visible.
				this.subEditingSplitContainer.SplitterDistance = PAINT_TIMER_INTERVAL;
				this.expandSubEditingAreaButton.Visible = false;
				this.collapseSubEditingAreaButton.Visible = true;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void CollapseSubEditingArea(Object sender, EventArgs e)
		{
			try
			{
				// Places the splitter 284 pixels above the container's bottom edge, so the second
				// panel keeps that height less the splitter width. The button visibility is
				// swapped back.
				this.subEditingSplitContainer.SplitterDistance
						= this.subEditingSplitContainer.Height - 284;
				this.collapseSubEditingAreaButton.Visible = false;
				this.expandSubEditingAreaButton.Visible = true;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Maps single keys to playback and row-navigation actions. Painting and sub updates are
		/// suspended while the key is handled and are turned back on after the switch.
		/// </summary>
		void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				SetForbidPaint(true);
				SetForbidUpdateSubs(true);

				// The current title and position are read before the switch because the M key
				// passes them by ref to dataManager and then writes the possibly changed values
				// back.
				Int32 title = this.dshow.CurrentTitle;
				SeldaVex.PlayTime position = this.dshow.ShiftedCurrentPosition;

				switch(e.KeyCode)
				{
					case System.Windows.Forms.Keys.M:
						// Shift+M uses the end time of the current row and plain M uses the start
						// time. Whatever dataManager leaves in title and position becomes the
						// player's new title and position.
						if(e.Shift)
						{
							this.dataManager.TakeCurrentPositionToEndTime(ref title, ref position);
						}
						else
						{
							this.dataManager.TakeCurrentPositionToStartTime(ref title, ref position);
						}
						this.dshow.CurrentTitle = title;
						this.dshow.ShiftedCurrentPosition = position;
						break;
					case System.Windows.Forms.Keys.J:
						// J scrolls the grid to the row that matches the current title and
						// position.
						this.dataManager.ScrollToCurrentRow(title, position, true);
						break;
					case System.Windows.Forms.Keys.K:
						if(e.Shift)
						{
							((EditorConfig)config).SpeedRatio = 1.0;
						}
						else
						{
							if(this.speedRatioButton.Enabled)
							{
								if(this.speedRatioForm.Visible)
								{
									this.speedRatioForm.Hide();
								}
								else
								{
									this.ShowSpeedRatioForm(this, EventArgs.Empty);
								}
							}
						}
						break;
					case System.Windows.Forms.Keys.Space:
                    case System.Windows.Forms.Keys.F11:
                        // Space and F11 toggle playback: a running filter graph is paused, and any
                        // other state starts playing.
                        if(EnumFilterState.Running == this.dshow.FilterState)
						{
							this.Pause(this, EventArgs.Empty);
						}
						else
						{
							this.Play(this, EventArgs.Empty);
						}
						break;
					case System.Windows.Forms.Keys.B:
						this.Rewind(this, EventArgs.Empty);
						break;
					case System.Windows.Forms.Keys.N:
						this.Skip(this, EventArgs.Empty);
						break;
					case System.Windows.Forms.Keys.Oemcomma:
						this.BackToPrevFrame(this, EventArgs.Empty);
						break;
					case System.Windows.Forms.Keys.OemPeriod:
						// Frame-forward state machine. The first key-down arms framePlayingTimer.
						// A repeated key-down while the timer is still armed steps one frame. If
						// the timer fires first, continuous play starts. Once frame playing has
						// begun, further key-downs are ignored until OnKeyUp clears
						// isFramePlaying.
						if(this.isFramePlaying == false)
						{
							if(this.framePlayingTimer.Enabled)
							{
								this.GoToNextFrame(this, EventArgs.Empty);
                            }
                            else
							{
								this.framePlayingTimer.Enabled = true;
                            }
						}
						break;
					case System.Windows.Forms.Keys.OemQuestion:
						// The question-mark key plays the current frame without moving the
						// position first.
						this.PlayCurrentFrame(this, EventArgs.Empty);
						break;
				}

				SetForbidPaint(false);
				SetForbidUpdateSubs(false);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Fires when the frame-forward key is held past the timer interval. It marks frame playing
		/// as active and disarms the timer so it fires only once, then starts normal play, which
		/// OnKeyUp later pauses.
		/// </summary>
		private void framePlayingTimer_Tick(Object sender, EventArgs e)
		{
			try
			{
				this.isFramePlaying = true;
				this.framePlayingTimer.Enabled = false;
				this.Play(sender, EventArgs.Empty);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Completes the key actions that OnKeyDown starts. Releasing comma calls
		/// PlayUntilNextFrame(0) after the step back.
		/// </summary>
		void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				switch(e.KeyCode)
				{
					case System.Windows.Forms.Keys.Oemcomma:
						this.dshow.PlayUntilNextFrame(0);
						break;
					case System.Windows.Forms.Keys.OemPeriod:
						// The timer is disarmed before the checks so a pending tick cannot start
						// play after the key is released.
						this.framePlayingTimer.Enabled = false;
						// After a long press, playback is paused. After a short press, where the
						// timer never fired, PlayUntilNextFrame(1) is called instead. The flag is
						// then cleared so the next key-down arms the timer again.
						if(this.isFramePlaying)
						{
							this.Pause(sender, EventArgs.Empty);
						}
						else
						{
							this.dshow.PlayUntilNextFrame(1);
						}
						this.isFramePlaying = false;
						break;
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void SetCurrentPosition(SeldaVex.PlayTime currentPosition)
		{
			try
			{
				// The position is set, the sub timer handler runs once so the subs are refreshed
				// for that position, and the position is set again so the requested value stands
				// even if the tick moved it.
				this.dshow.CurrentPosition = currentPosition;
				this.SubTimer_Tick(this, EventArgs.Empty);
				this.dshow.CurrentPosition = currentPosition;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ScrollToCurrentPosition(Object sender, EventArgs e)
		{
			try
			{
				// Scrolls the grid to the row at the player's shifted position in the current
				// title.
				this.dataManager.ScrollToCurrentRow(this.dshow.CurrentTitle, this.dshow.ShiftedCurrentPosition, true);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void Rewind(Object sender, EventArgs e)
		{
			try
			{
				// Rewind and Skip move by the configured SkipSpan.
				this.dshow.Rewind(((EditorConfig)config).SkipSpan);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void Skip(Object sender, EventArgs e)
		{
			try
			{
				this.dshow.Skip(((EditorConfig)config).SkipSpan);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void BackToPrevFrame(Object sender, EventArgs e)
		{
			try
			{
				// After each frame step the wave view is scrolled so it follows the new position.
				this.dshow.BackToPrevFrame();
				this.dataManager.ScrollWaveToCurrentPosition();
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void GoToNextFrame(Object sender, System.EventArgs e)
		{
			try
			{
				this.dshow.GoToNextFrame();
				this.dataManager.ScrollWaveToCurrentPosition();
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void PlayCurrentFrame(Object sender, System.EventArgs e)
		{
			try
			{
				// Here the wave view is scrolled before the frame plays, which is the reverse of
				// the order used by the step methods.
				this.dataManager.ScrollWaveToCurrentPosition();
				this.dshow.PlayUntilNextFrame(0);
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void JumpToCurrentRowStart(Object sender, EventArgs e)
		{
			try
			{
				// Uses the same exchange as the M key: dataManager may replace the title and the
				// position, and both are written back, with the title set before the position.
				Int32 title = this.dshow.CurrentTitle;
				SeldaVex.PlayTime position = this.dshow.ShiftedCurrentPosition;

				this.dataManager.TakeCurrentPositionToStartTime(ref title, ref position);

				this.dshow.CurrentTitle = title;
				this.dshow.ShiftedCurrentPosition = position;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void JumpToCurrentRowEnd(Object sender, EventArgs e)
		{
			try
			{
				// Same as JumpToCurrentRowStart, but it uses the end time of the current row.
				Int32 title = this.dshow.CurrentTitle;
				SeldaVex.PlayTime position = this.dshow.ShiftedCurrentPosition;

				this.dataManager.TakeCurrentPositionToEndTime(ref title, ref position);

				this.dshow.CurrentTitle = title;
				this.dshow.ShiftedCurrentPosition = position;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void TimeSearch(object sender, EventArgs e)
		{
			try
			{
				// The dialog starts at the current shifted position, is centred over the position
				// panel and clamped like the cell dialogs, and on OK seeks to the entered time.
				using(var timeForm = new TimeForm(this.dshow.ShiftedCurrentPosition, this.data.TimeCode, this.data.FrameUnit, Resources.TimeSearch))
				{
					timeForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
					var rect = this.positionPanel.RectangleToScreen(this.positionPanel.DisplayRectangle);
					timeForm.Location
						= new System.Drawing.Point(
							Math.Max(
									Math.Min(rect.X + (rect.Width - timeForm.Width) / 2
											, Screen.PrimaryScreen.WorkingArea.Right - timeForm.Width)
									, Screen.PrimaryScreen.WorkingArea.Left),
							Math.Max(
									Math.Min(rect.Y + (rect.Height - timeForm.Height) / 2
											, Screen.PrimaryScreen.WorkingArea.Bottom - timeForm.Height)
									, Screen.PrimaryScreen.WorkingArea.Top));
					if(timeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						this.dshow.ShiftedCurrentPosition = timeForm.Time;
					}
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ShowBookmark(Object sender, EventArgs e)
		{
			try
			{
                // The bookmark window is shown as a window owned by mainForm, and only when it is
                // hidden, so repeated calls only leave it open.
                if (!this.bookmarkForm.Visible)
                {
                    this.bookmarkForm.Show(this.mainForm);
                }
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ShowSpeedRatioForm(Object sender, EventArgs e)
		{
			try
			{
				// The bottom-left corner of the caption panel is converted to screen coordinates,
				// and the form's height is subtracted so the form's bottom-left corner sits on
				// that point.
				var p = this.mainForm.PointToScreen(new System.Drawing.Point(this.captionPanel.Left, this.captionPanel.Bottom));
				p.Y -= this.speedRatioForm.Height;
				this.speedRatioForm.Location = p;
				// The size is captured before Show and assigned again after it, so the form keeps
				// the size it had before being shown.
				var s = this.speedRatioForm.Size;
				this.speedRatioForm.Show();
				this.speedRatioForm.Size = s;
				this.speedRatioForm.BringToFront();
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ShowEqualizerForm(Object sender, EventArgs e)
		{
			try
			{
				// The equalizer is anchored by its bottom-right corner to the caption panel's
				// bottom-right corner, so both its width and its height are subtracted.
				var p = this.mainForm.PointToScreen(new System.Drawing.Point(this.captionPanel.Right, this.captionPanel.Bottom));
				p.X -= this.equalizerForm.Width;
				p.Y -= this.equalizerForm.Height;
				this.equalizerForm.Location = p;
				var s = this.equalizerForm.Size;
				this.equalizerForm.Show();
				this.equalizerForm.Size = s;
				this.equalizerForm.BringToFront();
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Switches to a borderless, maximized layout and hides the menu, the control panel and the
		/// side panel. ReleaseFullScreen undoes each of these steps, so any change made here needs
		/// a matching change there.
		/// </summary>
		public override void ApplyFullScreen()
		{
			try
			{
				// This flag stays raised while the code resizes the window and is lowered only at
				// the end.
				this.isForbiddenSaveFormSize = true;

				// A maximized window is first made Normal, so that the later switch to Maximized
				// after the border is removed is a real state change.
				if(this.mainForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
				{
					this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
				}

				// WAVE
				if(this.isHideSoundWave != null && false == this.isHideSoundWave)
				{
					this.waveSplitContainer.Panel2Collapsed = true;
					this.isHideSoundWave = false;
					this.isForbiddenSaveFormSize = true;
				}

				this.showWaveToolStripMenuItem.Enabled = false;
				this.hideWaveToolStripMenuItem.Enabled = false;
				this.openMediaFileWithSoundToolStripMenuItem.Enabled = false;

				this.splitContainer.Panel2Collapsed = true;
				this.mainForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;

				// The control panel moves down 39 pixels and shrinks by the same amount.
				// ReleaseFullScreen reverses this only when isLoad is set.
				this.controlPanel.Top += 39;
				this.controlPanel.Height -= 39;

				// The position panel is placed 6 pixels after the next-chapter button, and the
				// seek bar fills the space up to 6 pixels before the font-size button.
				this.positionPanel.Left = this.playNextChapterButton.Right + 6;
				this.seekBar.Left = this.positionPanel.Right + 6;
				this.seekBar.Width = this.fontSizeButton.Left - 6 - this.seekBar.Left;

				this.menuStrip.Visible = false;
				this.controlPanel.Visible = false;
				this.applyFullScreenButton.Visible = false;
				this.applyFullScreenToolStripMenuItem.Visible = false;
				// The shortcut moves from the apply item to the release item, so the same key
				// combination always reaches whichever of the two items is visible.
				this.applyFullScreenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.None;
				this.releaseFullScreenButton.Visible = true;
				this.releaseFullScreenToolStripMenuItem.Visible = true;
				this.releaseFullScreenToolStripMenuItem.ShortcutKeys
						= System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton
						| System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Alt;

				this.isForbiddenSaveFormSize = false;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Restores the bordered, sizable window and the side panel, then chooses the window state
		/// and the wave menu state from isHideSoundWave and the config.
		/// </summary>
		public override void ReleaseFullScreen()
		{
			try
			{
				this.isForbiddenSaveFormSize = true;

				this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
				this.mainForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
				this.splitContainer.Panel2Collapsed = false;

				// WAVE
				if(this.isHideSoundWave != null)
				{
					// If the wave is hidden, only "show wave" is enabled and the general
					// IsMaximized setting applies. If the wave is shown, its panel is reopened and
					// IsMaximizedOnShownWave applies. With no wave state, IsMaximized alone
					// decides.
					if(true == this.isHideSoundWave)
					{
						this.showWaveToolStripMenuItem.Enabled = true;
						this.hideWaveToolStripMenuItem.Enabled = false;

						if(((EditorConfig)config).IsMaximized)
						{
							this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
						}
					}
					else
					{
						this.waveSplitContainer.Panel2Collapsed = false;
						this.isForbiddenSaveFormSize = true;
						this.showWaveToolStripMenuItem.Enabled = false;
						this.hideWaveToolStripMenuItem.Enabled = true;
						if(((EditorConfig)config).IsMaximizedOnShownWave)
						{
							this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
						}
					}
				}
				else if(((EditorConfig)config).IsMaximized)
				{
					this.mainForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				}

				this.openMediaFileWithSoundToolStripMenuItem.Enabled = true;

				// The 39-pixel shift made by ApplyFullScreen is undone only when isLoad is set.
				// The seek bar then stretches to 3 pixels short of the control panel's width.
				if(this.isLoad)
				{
					this.controlPanel.Top -= 39;
					this.controlPanel.Height += 39;

					this.positionPanel.Left = this.speedRatioButton.Left;
					this.seekBar.Left = this.positionPanel.Right + 6;
					this.seekBar.Width = this.controlPanel.Width - 3 - this.seekBar.Left;
				}

				this.menuStrip.Visible = true;
				this.controlPanel.Visible = true;
				this.releaseFullScreenButton.Visible = false;
				this.releaseFullScreenToolStripMenuItem.Visible = false;
				this.releaseFullScreenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.None;
				this.applyFullScreenButton.Visible = true;
				this.applyFullScreenToolStripMenuItem.Visible = true;
				// The shortcut is handed back to the apply item and cleared from the release item.
				this.applyFullScreenToolStripMenuItem.ShortcutKeys
						= System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton
						| System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Alt;
				// control_Enter is then run as if the control had just been entered.
				this.control_Enter(this, EventArgs.Empty);

				this.isForbiddenSaveFormSize = false;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void SetUsingChannel(HorizontalAlignment value)
		{
			try
			{
				// The chosen alignment is passed to dshow.Balance as the output channel.
				this.dshow.Balance = value;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public override void Config(object sender, EventArgs e)
		{
			try
			{
				// The dialog receives config by ref. On OK, Apply writes the settings to config,
				// and the font-size and volume forms reload their values from it.
				using(var editorConfigForm = new EditorConfigForm(ref config))
				{
					// The subtitle font can be set in the dialog only as far as dataManager
					// reports that the config font is in use.
					editorConfigForm.SetSubFontConfigurable(this.dataManager.GetUseConfigFont());
					if(editorConfigForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						editorConfigForm.Apply(config);
						this.fontSizeForm.SetValue();
						this.volumeForm.SetValue();
					}
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ChangeAspectRatio(Object sender, EventArgs e)
		{
			try
			{
				using(var aspectRatioForm = new AspectRatioForm(this.dshow.DoesForceAspectRatio, this.dshow.AspectRatio))
				{
					if(aspectRatioForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// Video size is recalculated after the ratio is set, and dataManager
						// receives the ratio read back from dshow, so it gets the value that the
						// player holds.
						this.dshow.AspectRatio = aspectRatioForm.AspectRatio;
						this.SetVideoSize();
						this.dataManager.SetAspectRatio(this.dshow.AspectRatio);
					}
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		public void ShowSoundWavePanel(Object sender, EventArgs e)
		{
			try
			{
				// The panel is opened when the wave is hidden or its state is still null. If it is
				// already shown, only the menu items are updated.
				if(isHideSoundWave != false)
				{
					this.isHideSoundWave = false;
					this.isForbiddenSaveFormSize = true;
					this.waveSplitContainer.Panel2Collapsed = false;
					// The window is made Normal before the saved wave-layout width and height are
					// applied, and only then is it maximized if that is configured. After that,
					// the three splitter distances saved for the wave layout are restored.
					mainForm.WindowState = FormWindowState.Normal;
                    mainForm.Width = EditorConfig.Current.WidthOnShownWave;
                    mainForm.Height = EditorConfig.Current.HeightOnShownWave;
                    mainForm.WindowState = EditorConfig.Current.IsMaximizedOnShownWave 
                        ? FormWindowState.Maximized : FormWindowState.Normal;
                    waveSplitContainer.SplitterDistance = EditorConfig.Current.WaveSplitterDistance;
                    splitContainer.SplitterDistance = EditorConfig.Current.SplitterDistanceOnShownWave;
                    screenSplitContainer.SplitterDistance = EditorConfig.Current.ScreenSplitterDistanceOnShownWave;
                    isForbiddenSaveFormSize = false;
				}
				// In both cases "hide wave" ends up visible and enabled, and "show wave" ends up
				// hidden and disabled.
				this.hideWaveToolStripMenuItem.Enabled = true;
				this.hideWaveToolStripMenuItem.Visible = true;
				this.showWaveToolStripMenuItem.Enabled = false;
				this.showWaveToolStripMenuItem.Visible = false;
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
	}
}
