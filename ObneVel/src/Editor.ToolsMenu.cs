/*
 * Handles the editor's tool-menu commands and keeps menus, buttons and panels in step with the
 * editing mode and the open media. Drawing the sound wave extracts the audio once into a per-user
 * cache folder, trims that folder to 2 GiB, and hands the wave file to dataManager for drawing.
 * The timecode and time-shift commands work out a time difference from a dialog and pass it to
 * dataManager. The paint, scroll and guide handlers share the isForbidden flags with DrawSoundWave
 * and EditingModeChanged, which raise them to hold those handlers off during long or
 * layout-changing work. Every public method catches its own exceptions and reports them through
 * ErrMsg.Show instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Forms;
using SyveRex;
using BrariDex;
using ZaltaLix;
using SeldaVex;
using ObneVel.Properties;
using MultiLanguage;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Label = System.Windows.Forms.Label;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	public partial class Editor : Player
	{
		//--------------------
		public bool DrawSoundWave()
		{
			// Returns true when the wave is shown again, built, or there is no media to build it
			// from. Returns false when extraction is cancelled or fails, or when an exception is
			// caught.
			try
			{
				// A wave that was only hidden is already built, so re-showing it just swaps the
				// panel and menu items back without extracting again.
				if (isHideSoundWave == true)// 波形を表示する
				{
					isHideSoundWave = false;
					
					soundWavePanel.Visible = true;
					// Only one of the show and hide items is visible and enabled at a time; the
					// other methods here keep that pairing.
					hideWaveToolStripMenuItem.Enabled = true;
					hideWaveToolStripMenuItem.Visible = true;
					showWaveToolStripMenuItem.Enabled = false;
					showWaveToolStripMenuItem.Visible = false;
					return true;
				}
				else
				{
					isHideSoundWave = false;
					
					// All update, paint and scroll handlers are suppressed while the wave is
					// built, so timers cannot redraw half-built state. Every exit path must clear
					// these flags again, the catch below included.
					isForbiddenUpdatePosition = true;
					isForbiddenUpdateSub = true;
					isForbiddenUpdateSub2 = true;
					isForbiddenUpdateGuide = true;
					isForbiddenUpdateSign = true;
					isForbiddenUpdateMemento = true;
					isForbiddenDrawGuide = true;
					isForbiddenPaint = true;
					isForbiddenScroll = true;
					isForbiddenScrollWave = true;

					// 波形を作成する
					if(!string.IsNullOrEmpty(dshow.OpenedFileName) || !string.IsNullOrEmpty(dshow.OpenedDvdPath))
					{
						// ワーキングディレクトリ
						string oldWorkingDir = Directory.GetCurrentDirectory();
						// The cache lives under the user's local application data folder, so it
						// persists between runs and is not shared between users.
						string localApplicationDataDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
						string workDir = Path.Combine(localApplicationDataDir, "QUADENO", "Wave");
						{
							// ファイルサイズが大きい場合は削除する
							var workDirInfo = new DirectoryInfo(workDir);
							// GetFiles below needs the folder to exist, so it is created on first
							// use.
							if(!workDirInfo.Exists) workDirInfo.Create();//フォルダが存在していない場合、フォルダを作る
							var workDirFiles = new List<FileInfo>(workDirInfo.GetFiles());
							// Sorting by ascending last access time puts the least recently used
							// wave first, which is the one deleted first.
							workDirFiles.Sort((file1, file2) => file1.LastAccessTime.CompareTo(file2.LastAccessTime));
							// 2147483648 bytes is 2 GiB. Each pass deletes the oldest file and
							// lists the folder again, so the size check sees the deletion. For
							// example, 2.5 GiB of cache whose oldest file is 0.3 GiB drops to 2.2
							// GiB, and the next oldest file is deleted too.
							while(dataManager.CalculateDirectorySize(workDirInfo) > 2147483648)
							{
								workDirFiles.First().Delete();
								// The list is rebuilt because the deleted file's FileInfo would
								// otherwise stay at the front of it.
								workDirFiles = new List<FileInfo>(workDirInfo.GetFiles());
								workDirFiles.Sort((file1, file2) => file1.LastAccessTime.CompareTo(file2.LastAccessTime));
							}
						
							
							string waveFileName;//音声データを抽出するファイルの名前
							if(!string.IsNullOrEmpty(dshow.OpenedFileName))
							{
								waveFileName = Path.GetFileNameWithoutExtension(dshow.OpenedFileName) + "_" + Path.GetFullPath(dshow.OpenedFileName).GetHashCode().ToString("X8") + ".wav";//ファイル名の拡張子を.wavに変え、フルパスの値を付ける　例）GW2.mp4→GW2_1A2B3C4D.wav
								// The wave is extracted only when no cached file of that name
								// exists, so a second open of the same media reuses it. The full
								// path's hash keeps media files with the same base name but
								// different folders or extensions apart.
								if(Directory.GetFiles(workDir, waveFileName).Length == 0)// 音声を抜き出す
								{
									// The progress dialog runs this lambda with a BackgroundWorker
									// as sender, and the cast depends on that. The worker and its
									// event args go on to ConvertSoundWaveFile, which writes into
									// workDir.
									using(var waitProgressForm = new WaitProgressForm(Resources.ExtractingAudioData, (sender, e) => dshow.ConvertSoundWaveFile(workDir, dshow.OpenedFileName, (BackgroundWorker)sender, e)))
									{
										// Any result other than OK, whether a cancel or an error,
										// is treated as a failed extraction.
										if(waitProgressForm.ShowDialog() != DialogResult.OK)
										{
											// 中断（エラー）の場合は不完全なファイルを閉じて、削除する
											if(File.Exists(Path.Combine(workDir, waveFileName)))
											{
												System.Threading.Thread.Sleep(1000);		// ファイルを開放するのに数秒必要
												File.Delete(Path.Combine(workDir, waveFileName));
											}
											dataManager.HideSoundWave();// 中断（エラー）の場合は音声処理が行われていないので「波形を表示する」処理を行わない
											// These items are hidden here, but HideSoundWavePanel
											// just below makes the show item visible and enabled
											// again. The net effect is that the user can retry.
											showWaveToolStripMenuItem.Visible = false;
											showWaveToolStripMenuItem.Enabled = false;
											hideWaveToolStripMenuItem.Visible = false;
											hideWaveToolStripMenuItem.Enabled = false;
											// Besides the menu items, this collapses the wave
											// panel if it is open and restores the saved window
											// layout.
											HideSoundWavePanel(this, EventArgs.Empty);
											
											// The early return skips the common reset further
											// down, so the flags have to be cleared on this path
											// too.
											isForbiddenUpdatePosition = false;
											isForbiddenUpdateSub = false;
											isForbiddenUpdateSub2 = false;
											isForbiddenUpdateGuide = false;
											isForbiddenUpdateSign = false;
											isForbiddenUpdateMemento = false;
											isForbiddenDrawGuide = false;
											isForbiddenPaint = false;
											isForbiddenScroll = false;
											isForbiddenScrollWave = false;
											
											return false;
										}
									}
								}
								// Both a fresh extraction and a cached file found earlier arrive
								// here with the same file name.
								dataManager.DrawSoundWaveAndSubRect(Path.Combine(workDir, waveFileName));
								dataManager.ShowSoundWave();
								showWaveToolStripMenuItem.Visible = false;
								showWaveToolStripMenuItem.Enabled = false;
								hideWaveToolStripMenuItem.Visible = true;
								hideWaveToolStripMenuItem.Enabled = true;
								// ワーキングディレクトリを戻す
								Directory.SetCurrentDirectory(oldWorkingDir);
							}
						}
					}
						
					// This normal-path reset also runs when no media is open, in which case
					// nothing was built.
					isForbiddenUpdatePosition = false;
					isForbiddenUpdateSub = false;
					isForbiddenUpdateSub2 = false;
					isForbiddenUpdateGuide = false;
					isForbiddenUpdateSign = false;
					isForbiddenUpdateMemento = false;
					isForbiddenDrawGuide = false;
					isForbiddenPaint = false;
					isForbiddenScroll = false;
					isForbiddenScrollWave = false;
				}
				return true;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				// Without this reset, one exception would leave painting, scrolling and updating
				// blocked for the rest of the session.
				isForbiddenUpdatePosition = false;
				isForbiddenUpdateSub = false;
				isForbiddenUpdateSub2 = false;
				isForbiddenUpdateGuide = false;
				isForbiddenUpdateSign = false;
				isForbiddenUpdateMemento = false;
				isForbiddenDrawGuide = false;
				isForbiddenPaint = false;
				isForbiddenScroll = false;
				isForbiddenScrollWave = false;
				return false;
			}
		}
		//--------------------
		public void HideSoundWavePanel(object sender, EventArgs e)
		{
			// Also wired as an event handler, hence the sender and args. When the panel is already
			// collapsed, only the menu items change.
			try
			{
				if (!waveSplitContainer.Panel2Collapsed)// 波形が表示されている場合は
				{
					isHideSoundWave = true;//隠す

					// 保存設定をする前に小画面に戻す
					isForbiddenSaveFormSize = true;

					// The window first leaves maximized state so the saved width and height take
					// effect. The saved maximized state is applied after that, and the splitters
					// are placed last. isForbiddenSaveFormSize stays raised through these steps so
					// the changes are not stored as settings.
					waveSplitContainer.Panel2Collapsed = true;// 波形を折りたたむ
					mainForm.WindowState = FormWindowState.Normal;// 最大化を解除
					
					// 小画面の時の大きさにする
					mainForm.Width = EditorConfig.Current.Width;
					mainForm.Height = EditorConfig.Current.Height;
					mainForm.WindowState = EditorConfig.Current.IsMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
					splitContainer.SplitterDistance = EditorConfig.Current.SplitterDistance;
					screenSplitContainer.SplitterDistance = EditorConfig.Current.ScreenSplitterDistance;
					
					// 小画面の保存設定を適用する
					isForbiddenSaveFormSize = false;
				}
				showWaveToolStripMenuItem.Visible = true;
				showWaveToolStripMenuItem.Enabled = true;
				hideWaveToolStripMenuItem.Visible = false;
				hideWaveToolStripMenuItem.Enabled = false;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void TimeCodeSetting(object sender, EventArgs e)
		{
			// For frame-based timecodes, the dialog asks which time the current frame should show.
			// The gap between that time and the current position becomes extra shift on the player
			// and in the data.
			try
			{
				// NDFなら設定しない
				if (data.TimeCode == TimeCode.DeciSeconds)return;
				
				var currentPosition = dshow.ShiftedCurrentPosition;
				
				// The dialog is seeded with the current mode, frame unit and shifted position, and
				// nothing changes unless it returns OK.
				using(var frm = new TimeCodeForm(data.TimeCode,data.FrameUnit, currentPosition))
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// The dialog must never return DeciSeconds, since this method returns early
						// for that mode.
						if(frm.TimeCode == TimeCode.DeciSeconds) throw new InvalidOperationException();
						
						// For MilliSeconds the existing shift is undone in the data and the player
						// goes back to 29.97 fps with zero shift.
						if(frm.TimeCode == TimeCode.MilliSeconds)
						{
							// Passing the negated current shift moves the data back by exactly
							// what was applied. For example, a shift of 3 s moves every time by -3
							// s.
							dataManager.TimeCodeSetting(-dshow.ShiftedSpan, frm.TimeCode, frm.FrameUnit);
							dshow.SetFrameRate(29.97);
							dshow.ShiftedSpan = TimeSpan.Zero;
						}
						else
						{
							// For example, a position of 00:01:00 with 00:01:05 entered gives +5
							// s. ShiftedSpan goes from 2 s to 7 s, and the data is moved by 7 - 2
							// = 5 s, only the change.
							var diffPlayTime = frm.NewCurrentTime - currentPosition;
							
							var oldShiftedSpan = dshow.ShiftedSpan;
							
							var rate = 29.97;
							// The frame rate comes from the timecode just chosen. Any timecode not
							// listed falls back to 29.97.
							if(frm.TimeCode == TimeCode.NonDropFrames23_976)
								rate = 23.976;
							else if(frm.TimeCode == TimeCode.NonDropFrames24_0)
								rate = 24;
							else if(frm.TimeCode == TimeCode.NonDropFrames25_0)
								rate = 25;
							// The rate is set before the shift is applied.
							dshow.SetFrameRate(rate);
													
							dshow.ShiftedSpan += diffPlayTime;
														
							// 編集用設定
							dataManager.TimeCodeSetting(dshow.ShiftedSpan - oldShiftedSpan, frm.TimeCode, frm.FrameUnit);
						}

						// Runs the position timer handler once, so the display shows the new rate
						// and shift without waiting for the next tick.
						PositionTimer_Tick(this, EventArgs.Empty);

						((EditorConfig)config).TimeCode = frm.TimeCode;
						((EditorConfig)config).FrameUnit = frm.FrameUnit;
					}
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void TimeShiftEdit(object sender, EventArgs e)
		{
			// Picks the grid that matches the editing mode. Writing, and any mode not listed,
			// falls to the sub grid through the default label.
			try
			{
				var timeCode = data.TimeCode;
				Grid grid;
				int startColumnIndex;
				bool includesLockedRows;
				PlayTime playTime;
				
				switch (toolControl.SelectedEditingMode)
				{
					case EditingMode.Sub:
					default:
						grid = subDataGridView;
						startColumnIndex = subStartColumn.Index;
						break;
					case EditingMode.Sign:
						grid = signDataGridView;
						startColumnIndex = signStartColumn.Index;
						break;
					case EditingMode.GuideMedia:
						grid = guideMediaDataGridView;
						startColumnIndex = guideMediaStartColumn.Index;
						break;
				}
				
				// With rows selected, they are sorted by row index so the topmost row's start time
				// seeds the dialog, whatever order the collection returns them in.
				if(grid.SelectedRows.Count > 0)
				{
					// This is only the dialog's starting value. dataManager receives the dialog's
					// own IncludesLockedRows.
					includesLockedRows = true;
					var rows = grid.SelectedRows.Cast<DataGridViewRow>().ToList();
					rows.Sort((r1, r2) => r1.Index.CompareTo(r2.Index));
					playTime = PlayTime.FromTimeString(rows.First().Cells[startColumnIndex].Value.ToString(), timeCode);
				}
				else
				{
					includesLockedRows = false;
					// With no rows selected, the start cell of the current cell's row is used
					// instead.
					playTime = PlayTime.FromTimeString(grid[startColumnIndex, grid.CurrentCell.RowIndex].Value.ToString(), timeCode);
				}
				
				using(var frm = new TimeShiftForm(timeCode, includesLockedRows, playTime, dshow))
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// The shift amount, what it applies to and the locked-row choice all come
						// from the dialog.
						dataManager.TimeShift(frm.ShiftedSpan, frm.Subject, frm.IncludesLockedRows);
					}
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SetSubFont(object sender, EventArgs e)
		{
			try
			{
				// The dialog starts from the current font settings, and they are written back only
				// on OK.
				using (var frm = new FontForm(dataManager.GetUseConfigFont(), dataManager.GetFontFamilyName(), dataManager.GetFontSizeRatio()))
				{
					if (frm.ShowDialog() == DialogResult.OK)
					{
						dataManager.SetFont(frm.UseConfigFont, frm.FontFamilyName, frm.FontSizeRatio);
					}
				}

			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void EditMenuSub(object sender, EventArgs e)
		{
			try
			{
				// The current menu sub data is edited in the dialog and replaced only on OK.
				using (var frm = new MenuSubForm(dataManager.GetMenuSub()))
				{
					if (frm.ShowDialog() == DialogResult.OK)
					{
						dataManager.SetMenuSub(frm.SubRaw);
					}
				}
				
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SetMenuSignImage(object sender, EventArgs e)
		{
			try
			{
				using(var fileOpenDialog = new OpenFileDialog())
				{
					// The dialog opens in the last folder used for media, and that folder is
					// updated after each successful pick.
					fileOpenDialog.InitialDirectory = ((EditorConfig)config).MediaDialogDirectory;
					
					if(fileOpenDialog.ShowDialog() == DialogResult.OK)
					{
						dataManager.SetMenuSignImageFileName(fileOpenDialog.FileName);
						((EditorConfig)config).MediaDialogDirectory = Path.GetDirectoryName(fileOpenDialog.FileName);
					}
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		//--------------------
		public void SortByStartTime(object sender, EventArgs e)
		{
			try
			{
				// Delegates to dataManager; this handler adds only error reporting.
				dataManager.SortByStartTime();
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void RenumberSubtitles(object sender, EventArgs e)
		{
			try
			{
				using (var renumberForm = new RenumberForm())
				{
					if (renumberForm.ShowDialog() == DialogResult.OK)
					{
						// Range, target, whether empty-text rows are skipped and the first number
						// all come from the dialog.
						dataManager.RenumberSubtitles(renumberForm.Range, renumberForm.Target, renumberForm.ExcludesEmptyTextRows, renumberForm.FirstId);
					}
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void Cleanup(object sender, EventArgs e)
		{
			try
			{
				using(var frm = new CleanupForm())
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// Only the fields ticked in the dialog are cleaned.
						dataManager.Cleanup(frm.Fields);
					}
				}
			}
			catch(Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void AutoAppendRubiesAll(object sender, EventArgs e)
		{
			try
			{
				// Applies to all rows, so the user confirms first; cancelling changes nothing.
				if (MessageBox.Show(Resources.AutomaticRubyAllMessage, Resources.AutomaticRuby, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					dataManager.AutoAppendRubiesAll();
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void AutoAppendRubies(object sender, EventArgs e)
		{
			try
			{
				// Same confirmation as the all-rows version, but dataManager.AutoAppendRubies
				// takes no row list here.
				if(MessageBox.Show(Resources.AutomaticRubySelectedMessage, Resources.AutomaticRuby, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					dataManager.AutoAppendRubies();
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void CreateSignRowsFromSub(object sender, EventArgs e)
		{
			try
			{
				// Existing sign rows are overwritten, so the user confirms first.
				if(MessageBox.Show(Resources.SignWillBeOverwrittenMessage, string.Empty, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// The mode is switched before CreateRowsFromSub. The sign and guide-media
					// handlers differ only in this mode, so the rows created follow whichever mode
					// was set just before.
					toolControl.SelectedEditingMode = EditingMode.Sign;
					dataManager.CreateRowsFromSub();
				}
			}
			catch(Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void CreateGuideMediaRowsFromSub(object sender, EventArgs e)
		{
			try
			{
				if(MessageBox.Show(Resources.GuideMediaWillBeOverwrittenMessage, string.Empty, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					toolControl.SelectedEditingMode = EditingMode.GuideMedia;
					dataManager.CreateRowsFromSub();
				}
			}
			catch(Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void OpenSignFilesFromFolder(object sender, EventArgs e)
		{
			try
			{
				// The sign version offers video patterns and the guide-media version below offers
				// audio patterns. The pattern the user picks comes back as frm.Extension.
				using(var frm = new OpenFilesFromDirectoryForm(new []{"*.avi", "*.mpg"}))
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// As with row creation, the mode set here decides which table receives the
						// file names.
						toolControl.SelectedEditingMode = EditingMode.Sign;
						dataManager.SetFileNamesFromDirectory(frm.DirectoryName, frm.Extension);
					}
				}
			}
			catch(Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void OpenGuideMediaFilesFromFolder(object sender, EventArgs e)
		{
			try
			{
				using(var frm = new OpenFilesFromDirectoryForm(new []{"*.wav", "*.mp3"}))
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						toolControl.SelectedEditingMode = EditingMode.GuideMedia;
						dataManager.SetFileNamesFromDirectory(frm.DirectoryName, frm.Extension);
					}
				}
			}
			catch(Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void ShowOkosukeWebPage(object sender, EventArgs e)
		{
			try
			{
				// Opens one of two web pages through the shell, chosen by the edition.
				System.Diagnostics.Process.Start(edition == EnumEdition.OkosukeCommunity ? "https://www.product.example/product/community/" : "https://www.product.example/manual3/");
			}
			catch(Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		// 編集モードが変更された場合に以下のメソッドを呼び出してもらう
		//--------------------
		public void EditingModeChanged()
		{
			try
			{
				// Paint handling is held off while the grids and panels are swapped, and released
				// at the end of the method.
				isForbiddenPaint = true;
				
				// Row commands that exist only for subtitles are shown in Sub mode and hidden in
				// every other mode.
				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					renumberSubtitlesToolStripMenuItem.Enabled = true;
					cutRowToolStripMenuItem.Visible = true;
					copyRowToolStripMenuItem.Visible = true;
					insertRowFromClipboardToolStripMenuItem.Visible = true;
					splitRowWithFirstLineEndToolStripMenuItem.Visible = true;
					rowsContextMenuStripSeparator.Visible = true;
					italicizeRowsToolStripMenuItem.Visible = true;
					changeColorRowsToolStripMenuItem.Visible = true;
					changeAlignmentRowsToolStripMenuItem.Visible = true;
					changeArrangementRowsToolStripMenuItem.Visible = true;
					takeSubTextToOriginalTextToolStripMenuItem.Visible = true;
					sendSubTextToWritingTextToolStripMenuItem.Visible = true;
					switchLockedToolStripMenuItem.Visible = true;
				}
				else
				{
					renumberSubtitlesToolStripMenuItem.Enabled = false;
					cutRowToolStripMenuItem.Visible = false;
					copyRowToolStripMenuItem.Visible = false;
					insertRowFromClipboardToolStripMenuItem.Visible = false;
					splitRowWithFirstLineEndToolStripMenuItem.Visible = false;
					rowsContextMenuStripSeparator.Visible = false;
					italicizeRowsToolStripMenuItem.Visible = false;
					changeColorRowsToolStripMenuItem.Visible = false;
					changeAlignmentRowsToolStripMenuItem.Visible = false;
					changeArrangementRowsToolStripMenuItem.Visible = false;
					takeSubTextToOriginalTextToolStripMenuItem.Visible = false;
					sendSubTextToWritingTextToolStripMenuItem.Visible = false;
					switchLockedToolStripMenuItem.Visible = false;
				}
				
				// Inserting a default row is offered in every mode.
				insertDefaultRowToolStripMenuItem.Visible = true;

				if (toolControl.SelectedEditingMode == EditingMode.Sub)
				{
					joinRowsToolStripMenuItem.Visible = true;
					splitRowToolStripMenuItem.Visible = true;
				}
				else
				{
					joinRowsToolStripMenuItem.Visible = false;
					splitRowToolStripMenuItem.Visible = false;
				}

				// 波形データ
				if (toolControl.SelectedEditingMode == EditingMode.Writing)
				{
					// Writing mode has no timed rows, so time shifting and wave editing are turned
					// off only there.
					timeShiftEditToolStripMenuItem.Enabled = false;
					dataManager.SetCanWaveEdit(false);
				}
				else
				{
					timeShiftEditToolStripMenuItem.Enabled = true;
					dataManager.SetCanWaveEdit(true);
				}

				// 編集モード切替
				switch (toolControl.SelectedEditingMode)
				{
					// Exactly one of the four views is visible, and only the visible grid
					// auto-scrolls. In Writing mode no grid scrolls.
					case EditingMode.Writing:
						writePanel.Visible = true;
						subEditingSplitContainer.Visible = false;
						signDataGridView.Visible = false;
						guideMediaDataGridView.Visible = false;
						subDataGridView.SetAutoScroll(false);
						signDataGridView.SetAutoScroll(false);
						guideMediaDataGridView.SetAutoScroll(false);
						break;
					case EditingMode.Sub:
						writePanel.Visible = false;
						subEditingSplitContainer.Visible = true;
						signDataGridView.Visible = false;
						guideMediaDataGridView.Visible = false;
						subDataGridView.SetAutoScroll(true);
						signDataGridView.SetAutoScroll(false);
						guideMediaDataGridView.SetAutoScroll(false);
						break;
					case EditingMode.Sign:
						writePanel.Visible = false;
						subEditingSplitContainer.Visible = false;
						signDataGridView.Visible = true;
						guideMediaDataGridView.Visible = false;
						subDataGridView.SetAutoScroll(false);
						signDataGridView.SetAutoScroll(true);
						guideMediaDataGridView.SetAutoScroll(false);
						break;
					case EditingMode.GuideMedia:
						writePanel.Visible = false;
						subEditingSplitContainer.Visible = false;
						signDataGridView.Visible = false;
						guideMediaDataGridView.Visible = true;
						subDataGridView.SetAutoScroll(false);
						signDataGridView.SetAutoScroll(false);
						guideMediaDataGridView.SetAutoScroll(true);
						break;
				}

				// Switching modes always leaves the sub grid in non-editing state, showing the
				// edit button and hiding commit and cancel.
				SwitchSubGridForEditingControlEnabled(false);

				// Called after the view switch, so dataManager sees the new mode.
				dataManager.SwitchEditManager();

				isForbiddenPaint = false;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void PaintCells(object sender, EventArgs e)
		{
			try
			{
				// Skipped while another step holds isForbiddenPaint or in full screen. Raising the
				// flag during the call also stops this handler from re-entering itself.
				if (!isForbiddenPaint && !config.IsFullScreen)// フルスクリーン時は編集データは反応させない
				{
					isForbiddenPaint = true;
					
					dataManager.PaintCells(dshow.CurrentTitle, dshow.ShiftedCurrentPosition, dshow.ShiftedSpan, dshow.Duration);
					
					isForbiddenPaint = false;
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void ScrollWave(object sender, EventArgs e)
		{
			try
			{
				// Same guard pattern as PaintCells. The play marker on the wave always moves, but
				// the view scrolls only while playing, so the user can browse the wave while
				// paused.
				if (!isForbiddenScrollWave)
				{
					isForbiddenScrollWave = true;
					var playTime = dshow.ShiftedCurrentPosition;
					dataManager.MovePlayTimeOnWave(playTime);
					if (dshow.FilterState == EnumFilterState.Running)//再生状態であった時のみスクロールする
					{
						dataManager.ScrollWaveToCurrentPosition();
					}
					isForbiddenScrollWave = false;
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void DrawGuide(object sender, EventArgs e)
		{
			try
			{
				// data is null when nothing is loaded, and then nothing is drawn.
				if (!isForbiddenDrawGuide && data != null)
				{
					isForbiddenDrawGuide = true;
					// A font is built from the configured guide settings on each call and disposed
					// once drawing ends.
					var ft = new Font(((EditorConfig)config).GuideFontFamily, ((EditorConfig)config).GuideFontSize);

					// Only Sub mode draws the original text; in other modes the font is created
					// and disposed without drawing.
					if (toolControl.SelectedEditingMode == EditingMode.Sub)
					{
						data.DrawOriginalText(guidePanel, ft, dshow.CurrentTitle, dshow.ShiftedCurrentPosition);
					}

					ft.Dispose();
					isForbiddenDrawGuide = false;
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public override void SwitchPlayForPause(bool isEnablizeToPlay)
		{
			try
			{
				// The base class switches the play and pause state first. Ctrl+Space is then given
				// to only one of the two items, so the same key plays when playing is possible and
				// pauses otherwise.
				base.SwitchPlayForPause(isEnablizeToPlay);
				if(isEnablizeToPlay)
				{
					pauseToolStripMenuItem.ShortcutKeys = Keys.None;
					playToolStripMenuItem.ShortcutKeys = Keys.Space | Keys.Control;
				}
				else
				{
					playToolStripMenuItem.ShortcutKeys = Keys.None;
					pauseToolStripMenuItem.ShortcutKeys = Keys.Space | Keys.Control;
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public override void SwitchEnabledControlMedia()
		{
			try
			{
				base.SwitchEnabledControlMedia();

				bool enabled;
				// Any open media kind enables the general media controls; None disables them.
				if (dshow.MediaKind == EnumMediaKind.None)
				{
					enabled = false;
				}
				else
				{
					enabled = true;
				}

				jumpToolStripMenuItem.Enabled = enabled;
				changeAspectRatioToolStripMenuItem.Enabled = enabled;
				fontSizeButton.Enabled = enabled;
				volumeButton.Enabled = enabled;

				// Video size buttons follow their own rule in the base class, between the general
				// controls and the equalizer.
				base.SwitchEnabledVideoSizeButton();

				equalizerButton.Enabled = enabled;

				// Frame stepping and speed control are enabled only for a video or audio file
				// that is not a CD track (cdas). The chapter buttons take their place otherwise.
				if (dshow.MediaKind == EnumMediaKind.MediaFile && cdas == null)
				{
					enabled = true;
				}
				else
				{
					enabled = false;
				}

				frameControlToolStripMenuItem.Enabled = enabled;
				// Frame-step buttons and chapter buttons swap places, so exactly one pair is
				// visible.
				backToPrevFrameButton.Visible = enabled;
				backToPrevFrameButton.Enabled = enabled;
				goToNextFrameButton.Visible = enabled;
				goToNextFrameButton.Enabled = enabled;
				playPrevChapterButton.Visible = !enabled;
				playNextChapterButton.Visible = !enabled;

				speedRatioButton.Enabled = enabled;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SwitchEditButtonsEnabled(bool value, Grid grid)
		{
			try
			{
				copyToolStripMenuItem.Enabled = value;
				cutToolStripMenuItem.Enabled = value;
				pasteToolStripMenuItem.Enabled = value;
				deleteToolStripMenuItem.Enabled = value;
				// The clipboard insert does not follow value. It depends only on whether
				// dataManager holds a copied or cut row, and its text says which.
				insertRowFromClipboardToolStripMenuItem.Enabled = dataManager.HasClipboardValue;
				insertRowFromClipboardToolStripMenuItem.Text = dataManager.IsCopyRow ? Resources.InsertCopiedRow : Resources.InsertCutRow;
				
				if(grid != null)
				{
					// シチュ１・・行が選択されていない時、またはロックされている行が選択された時
					if (grid.SelectedRows.Count <= 0 || grid == subDataGridView && grid.SelectedRows.Cast<DataGridViewRow>().Any(row => data.SubData[row.Index].IsLocked))
					{
						joinRowsToolStripMenuItem.Enabled = false;
						splitRowToolStripMenuItem.Enabled = false;
					}
					// シチュ２・・選択された行が１つ（ロック解除）
					else if (grid.SelectedRows.Count <= 1)
					{
						// For example, 0 rows selected disables both commands, 1 unlocked row
						// enables split only, and 3 unlocked rows enable join only.
						joinRowsToolStripMenuItem.Enabled = false;
						splitRowToolStripMenuItem.Enabled = true;
					}
					// シチュ３・・選択された行が２つ以上（ロック解除）
					else
					{
						joinRowsToolStripMenuItem.Enabled = true;
						splitRowToolStripMenuItem.Enabled = false;
					}
				}
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SwitchUndoButtonEnabled(bool value)
		{
			try
			{
				// Enabled state comes entirely from the caller.
				undoToolStripMenuItem.Enabled = value;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SwitchRedoButtonEnabled(bool value)
		{
			try
			{
				// Same pattern as undo.
				redoToolStripMenuItem.Enabled = value;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void SwitchSubGridForEditingControlEnabled(bool canEdit)
		{
			try
			{
				// canEdit true turns on the editing control and the commit and cancel items, and
				// hides the begin-edit button and item. false does the reverse, so the two sets
				// are never on together.
				subEditingControl.Enabled = canEdit;
				subEditButton.Enabled = !canEdit;
				subEditButton.Visible = !canEdit;
				editValueToolStripMenuItem.Enabled = !canEdit;
				editValueToolStripMenuItem.Visible = !canEdit;
				commitToolStripMenuItem.Enabled = canEdit;
				commitToolStripMenuItem.Visible = canEdit;
				cancelEditingToolStripMenuItem.Enabled = canEdit;
				cancelEditingToolStripMenuItem.Visible = canEdit;
				// Always re-enabled here, which undoes MakeDisabledBeginSubEdit.
				editValueCellsToolStripMenuItem.Enabled = true;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
		//--------------------
		public void MakeDisabledBeginSubEdit()
		{
			try
			{
				// Blocks the three ways of starting a sub edit until
				// SwitchSubGridForEditingControlEnabled runs again. A call with false brings all
				// three back.
				subEditButton.Enabled = false;
				editValueToolStripMenuItem.Enabled = false;
				editValueCellsToolStripMenuItem.Enabled = false;
			}
			catch (Exception ex)// エラー
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
	}
}
