/*
 * These are the Edit and file-exchange menu handlers of the editor form, held as part of a partial
 * Editor class. Each handler forwards its action to the shared dataManager, which holds the
 * subtitle data, undo history and saved state. Some handlers first apply a condition, a dialog or
 * a confirmation, and some then read or update shared state in dshow, config or the grids. Every
 * handler catches any exception and reports it through ErrMsg.Show with the current method, so a
 * failing command shows an error instead of reaching the form's event loop. UpdateWindowTitle
 * builds the caption from the opened file name, its saved state, the edition and the process
 * index.
 */
namespace ObneVel
{
    using System;
    using System.Windows.Forms;
    using ZaltaLix;
    using ObneVel.Properties;
    using System.IO;
    using SyveRex;
    using SeldaVex;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public partial class Editor : Player
    {
        #region Event handlers
        
        /// <summary>
        /// Imports a file in the format of the other edition, replacing the current data once the
        /// user agrees to discard it.
        /// </summary>
        public void ImportFromOxk(object sender, EventArgs e)
        {
            try
            {
                // OnDiscard returning false means the user kept the current work, so no dialog
                // opens and nothing is replaced.
                if (!OnDiscard())
                {
                    return;
                }

                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // The edition sets both directions of the swap: the Community edition opens
                    // .oxk files through ImportFromOxk, and every other edition opens .oxc files
                    // through ImportFromOxc.
                    bool isCommunity = edition == EnumEdition.OkosukeCommunity;

                    openFileDialog.Filter = String.Format(Properties.Resources.FileFilterFormat, isCommunity ? Properties.Resources.Okosuke : Properties.Resources.OkosukeCommunity, isCommunity ? "oxk" : "oxc");
                    openFileDialog.DefaultExt = isCommunity ? "oxk" : "oxc";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (isCommunity)
                        {
                            dataManager.ImportFromOxk(openFileDialog.FileName);
                        }
                        else
                        {
                            dataManager.ImportFromOxc(openFileDialog.FileName);
                        }

                        // After a successful import, playback is reset to a 10.0 frame rate and a
                        // zero shift. Sub-grid editing is also switched off. If the import call
                        // throws, these three steps are skipped.
                        dshow.SetFrameRate(10.0);
                        dshow.ShiftedSpan = SeldaVex.TimeSpan.Zero;
                        this.SwitchSubGridForEditingControlEnabled(false);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Exports the data as .oxc, which is only allowed for real-time timecodes.
        /// </summary>
        public void ExportToOxc(object sender, EventArgs e)
        {
            try
            {
                // Any timecode other than MilliSeconds or DeciSeconds, such as a 29.97 fps
                // drop-frame code, ends the handler with a message before any dialog opens. The
                // check reads data.TimeCode, not the configured timecode that UpdateWindowTitle
                // shows.
                if (data.TimeCode != TimeCode.MilliSeconds && data.TimeCode != TimeCode.DeciSeconds)
                {
                    MessageBox.Show(Properties.Resources.CannotExportWithThisTimecodeMessage);
                    return;
                }

                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = String.Format(Properties.Resources.FileFilterFormat, Properties.Resources.OkosukeCommunity, "oxc");
                    dialog.DefaultExt = "oxc";
                    // The dialog starts in the last import/export folder from the config. After a
                    // successful write, the folder of the chosen file becomes the new value. If
                    // ExportToOxc throws, the next line is skipped and the old folder is kept.
                    dialog.InitialDirectory = ((EditorConfig)config).ImportAndExportDialogDirectory;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        this.dataManager.ExportToOxc(dialog.FileName);
                        ((EditorConfig)config).ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Exports the data as .oxv, using and updating the same remembered folder as the other
        /// exports.
        /// </summary>
        public void ExportToOxv(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = String.Format(Properties.Resources.FileFilterFormat, "OXV", "oxv");
                    dialog.DefaultExt = "oxv";
                    dialog.InitialDirectory = ((EditorConfig)config).ImportAndExportDialogDirectory;

                    // A cancelled dialog leaves both the data and the remembered folder unchanged.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dataManager.ExportToOxv(dialog.FileName);
                        ((EditorConfig)config).ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Exports the data as .oxz. It works like ExportToOxv but calls dataManager.ExportToOxz.
        /// </summary>
        public void ExportToOxz(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = String.Format(Properties.Resources.FileFilterFormat, "OXZ", "oxz");
                    dialog.DefaultExt = "oxz";
                    dialog.InitialDirectory = ((EditorConfig)config).ImportAndExportDialogDirectory;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        this.dataManager.ExportToOxz(dialog.FileName);
                        ((EditorConfig)config).ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Saves a copy of the data to a fixed file in a subfolder of the user's local application
        /// data folder. It does not ask the user for a location.
        /// </summary>
        public void Backup(object sender, EventArgs e)
        {
            try
            {
                // The folder is built from Environment.SpecialFolder.LocalApplicationData plus a
                // fixed subfolder name, and is created on first use so that Save has a target
                // directory.
                string directoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC");

                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // The file name comes from EditorConfig.BackupFileName. The second argument passed
                // to Save is false.
                dataManager.Save(Path.Combine(directoryPath, ((EditorConfig)config).BackupFileName), false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Rebuilds the main window caption from the opened file, its saved state, the configured
        /// timecode, the edition and the process index.
        /// </summary>
        public void UpdateWindowTitle()
        {
            try
            {
                // Nothing is built while dataManager or config is still null, so the caption stays
                // as it was.
                if (dataManager == null || config == null)
                {
                    return;
                }

                string title = String.Empty;

                // For data with no file name, the caption starts with the PleaseSave text between
                // asterisks, but only while the data is unsaved. Saved data with no name gets no
                // prefix at all.
                if (String.IsNullOrEmpty(dataManager.OpenedFileName))
                {
                    if (!dataManager.IsSaved)
                    {
                        title += "***" + Properties.Resources.PleaseSave + "***";
                    }
                }
                else
                {
                    // A named file is shown by its file name only, with "* " in front while
                    // changes are unsaved. For example, an unsaved C:\work\movie.xyz gives "*
                    // movie.xyz".
                    if (!dataManager.IsSaved)
                    {
                        title += "* ";
                    }

                    title += Path.GetFileName(dataManager.OpenedFileName);
                }

                // Only the OkosukePro edition shows the timecode, read from EditorConfig.TimeCode.
                // Both real-time codes share the "[RT]" label. A timecode not listed here adds
                // nothing.
                if (edition == EnumEdition.OkosukePro)
                {
                    switch (((EditorConfig)config).TimeCode)
                    {
                        case TimeCode.MilliSeconds:
                        case TimeCode.DeciSeconds:
                            title += " [RT]";
                            break;
                        case TimeCode.DropFrames29_97:
                            title += " [29.97 fps DF]";
                            break;
                        case TimeCode.NonDropFrames29_97:
                            title += " [29.97 fps NDF]";
                            break;
                        case TimeCode.NonDropFrames25_0:
                            title += " [25.0 fps]";
                            break;
                        case TimeCode.NonDropFrames24_0:
                            title += " [24.0 fps]";
                            break;
                        case TimeCode.NonDropFrames23_976:
                            title += " [23.976 fps]";
                            break;
                    }
                }

                // The separator is always added, so an untitled saved document gives a caption
                // that begins with " - ".
                title += " - ";

                // Each edition gets its own product label. An edition value not listed in the
                // switch leaves nothing after the separator.
                switch (edition)
                {
                    case EnumEdition.OkosukePro:
                        title += Properties.Resources.OkosukePro3;
                        break;
                    case EnumEdition.OkosukeCommunity:
                        title += Properties.Resources.OkosukeCommunity;
                        break;
                    case EnumEdition.OkosukeForGuide:
                        title += "おこ助forGuide";
                        break;
                    case EnumEdition.OkosukeForDvd:
                        title += "おこ助 Pro";
                        break;
                    case EnumEdition.BarriorFreeEditorForLibrary:
                        title += "図書館専用バリアフリーエディタ";
                        break;
                }

                // Every edition except Community adds a 1-based instance number. For example,
                // processIndex 0 in the Pro edition with DropFrames29_97 gives "* movie.xyz [29.97
                // fps DF] - <Pro3 label> [1]".
                if (edition != EnumEdition.OkosukeCommunity)
                {
                    title += " [" + (this.processIndex + 1).ToString() + "]";
                }

                // The caption is assigned in a single step after the whole string is built, so the
                // window never shows a partial title.
                mainForm.Text = title;
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Undo and the handlers that follow it have no logic of their own. They only route the
        /// menu command to the matching dataManager method inside the shared error reporting.
        /// </summary>
        public void Undo(object sender, EventArgs e)
        {
            try
            {
                dataManager.Undo();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Redo(object sender, EventArgs e)
        {
            try
            {
                dataManager.Redo();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Cut(object sender, EventArgs e)
        {
            try
            {
                dataManager.Cut();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Copy(object sender, EventArgs e)
        {
            try
            {
                dataManager.Copy();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Paste(object sender, EventArgs e)
        {
            try
            {
                dataManager.Paste();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Delete(object sender, EventArgs e)
        {
            try
            {
                dataManager.Delete();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Opens the find window as a modeless window owned by the main form.
        /// </summary>
        public void Find(object sender, EventArgs e)
        {
            try
            {
                // If the window is already visible, it is left as it is, so repeated clicks do not
                // reopen it.
                if (!findForm.Visible)
                {
                    findForm.Show(mainForm);
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Opens the string memory window in the same way as Find: modeless, owned by mainForm, and
        /// only when it is not already visible.
        /// </summary>
        public void ShowStringMemory(object sender, EventArgs e)
        {
            try
            {
                if (!stringMemoryForm.Visible)
                {
                    stringMemoryForm.Show(mainForm);
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void SelectAll(object sender, EventArgs e)
        {
            try
            {
                dataManager.SelectAll();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Widens the current cell selection to whole rows in the grid that matches the active
        /// editing mode.
        /// </summary>
        public void SelectRow(object sender, EventArgs e)
        {
            try
            {
                Grid selectedGrid = null; 
                // Only the Sub, Sign and GuideMedia modes have a grid here. Any other mode returns
                // without changing the selection.
                switch (toolControl.SelectedEditingMode)
                {
                    case EditingMode.Sub:
                        selectedGrid = subDataGridView;
                        break;
                    case EditingMode.Sign:
                        selectedGrid = signDataGridView;
                        break;
                    case EditingMode.GuideMedia:
                        selectedGrid = guideMediaDataGridView;
                        break;
                    default:
                        return;
                }

                // The distinct row indices are copied with ToArray before any row is selected.
                // Selecting a row changes SelectedCells, which would otherwise still be in use by
                // the query. For example, cells at (row 2, col 0), (row 2, col 3) and (row 5, col
                // 1) select rows 2 and 5.
                foreach (int rowIndex in selectedGrid.SelectedCells.OfType<DataGridViewCell>().Select(cell => cell.RowIndex).Distinct().ToArray())
                {
                    selectedGrid.Rows[rowIndex].Selected = true;
                }                
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Delegates dash insertion to dataManager.
        /// </summary>
        public void InsertDash(object sender, EventArgs e)
        {
            try
            {
                this.dataManager.InsertDash();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Delegates italic formatting to dataManager.
        /// </summary>
        public void MakeItalic(object sender, EventArgs e)
        {
            try
            {
                dataManager.MakeItalic();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The forward direction of the general color cycle passes false to SwitchColor.
        /// </summary>
        public void SwitchToGeneralColorForward(object sender, EventArgs e)
        {
            try
            {
                dataManager.SwitchColor(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The backward direction passes true to SwitchColor, the opposite of the forward handler
        /// above.
        /// </summary>
        public void SwitchToGeneralColorBackward(object sender, EventArgs e)
        {
            try
            {
                dataManager.SwitchColor(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Lets the user pick any color for the current selection.
        /// </summary>
        public void ChangeColor(object sender, EventArgs e)
        {
            try
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    // The dialog's custom color slots are loaded from the config. They are written
                    // back only after OK and a successful ChangeColor, so a cancelled dialog keeps
                    // the stored slots.
                    dialog.CustomColors = ((EditorConfig)config).DialogColors;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dataManager.ChangeColor(dialog.Color);
                        ((EditorConfig)config).DialogColors = dialog.CustomColors;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Cuts the selected row through dataManager, then disables the edit buttons by calling
        /// SwitchEditButtonsEnabled(false, null). If CutRow throws, the buttons are left as they
        /// were.
        /// </summary>
        public void CutRow(object sender, EventArgs e)
        {
            try
            {
                dataManager.CutRow();
                this.SwitchEditButtonsEnabled(false, null);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Copies the selected row, then disables the edit buttons in the same way as CutRow.
        /// </summary>
        public void CopyRow(object sender, EventArgs e)
        {
            try
            {
                dataManager.CopyRow();
                this.SwitchEditButtonsEnabled(false, null);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts the clipboard row before the current one. For all the insert handlers below,
        /// false means previous and true means next.
        /// </summary>
        public void InsertRowFromClipBoardPrevious(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertRowFromClipborad(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts the clipboard row after the current one by passing true.
        /// </summary>
        public void InsertRowFromClipBoardNext(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertRowFromClipborad(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a default row before the current row.
        /// </summary>
        public void InsertDefaultRowPrevious(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertDefaultRow(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a default row after the current row.
        /// </summary>
        public void InsertDefaultRowNext(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertDefaultRow(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a sub row before the current row.
        /// </summary>
        public void InsertSubRowPrevious(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertSubRow(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a sub row after the current row.
        /// </summary>
        public void InsertSubRowNext(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertSubRow(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a guide row before the current row.
        /// </summary>
        public void InsertGuideRowPrevious(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertGuideRow(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a guide row after the current row.
        /// </summary>
        public void InsertGuideRowNext(object sender, EventArgs e)
        {
            try
            {
                dataManager.InsertGuideRow(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Deletes the selected row or rows through dataManager.
        /// </summary>
        public void DeleteRow(object sender, EventArgs e)
        {
            try
            {
                dataManager.DeleteRow();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Merges the selected rows through dataManager.JoinRows.
        /// </summary>
        public void JoinRows(object sender, EventArgs e)
        {
            try
            {
                dataManager.JoinRows();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Splits the current row at the shifted playback position from dshow. The true flag
        /// selects the copy variant.
        /// </summary>
        public void SplitRowWithCopy(object sender, EventArgs e)
        {
            try
            {
                dataManager.SplitRow(dshow.ShiftedCurrentPosition, true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Splits at the same shifted playback position but passes false, which selects the variant
        /// named for ending the first line.
        /// </summary>
        public void SplitRowWithFirstLineEnd(object sender, EventArgs e)
        {
            try
            {
                dataManager.SplitRow(dshow.ShiftedCurrentPosition, false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The alignment handlers differ only in the EnumAlignment value they pass. This one sets
        /// bottom-left.
        /// </summary>
        public void ChangeAlignmentToBottomLeft(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeAlignment(EnumAlignment.BOTTOM_LEFT);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the bottom-center alignment.
        /// </summary>
        public void ChangeAlignmentToBottomCenter(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeAlignment(EnumAlignment.BOTTOM_CENTER);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the bottom-right alignment.
        /// </summary>
        public void ChangeAlignmentToBottomRight(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeAlignment(EnumAlignment.BOTTOM_RIGHT);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the right-top alignment.
        /// </summary>
        public void ChangeAlignmentToRightTop(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeAlignment(EnumAlignment.RIGHT_TOP);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Sets the left-top alignment.
        /// </summary>
        public void ChangeAlignmentToLeftTop(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeAlignment(EnumAlignment.LEFT_TOP);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The arrangement handlers pass HEAD, CENTER or FOOT to ChangeArrangement. This one passes
        /// HEAD.
        /// </summary>
        public void ChangeArrangementToHead(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeArrangement(EnumArrangement.HEAD);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Passes CENTER to ChangeArrangement.
        /// </summary>
        public void ChangeArrangementToCenter(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeArrangement(EnumArrangement.CENTER);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Passes FOOT to ChangeArrangement.
        /// </summary>
        public void ChangeArrangementToFoot(object sender, EventArgs e)
        {
            try
            {
                dataManager.ChangeArrangement(EnumArrangement.FOOT);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Asks for a title, starting from the title dshow is currently playing, and applies it
        /// only when the dialog returns OK.
        /// </summary>
        public void ChangeTitle(object sender, EventArgs e)
        {
            try
            {
                using (DvdTitleForm form = new DvdTitleForm(dshow.CurrentTitle))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        dataManager.ChangeTitle(form.Title);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Passes true to TakeSubTextToOriginalText, the move variant of taking the sub text into
        /// the original text.
        /// </summary>
        public void MoveSubTextToOriginalText(object sender, EventArgs e)
        {
            try
            {
                this.dataManager.TakeSubTextToOriginalText(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Passes false to TakeSubTextToOriginalText, the copy variant.
        /// </summary>
        public void CopySubTextToOriginalText(object sender, EventArgs e)
        {
            try
            {
                this.dataManager.TakeSubTextToOriginalText(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Appends the sub text to the writing text by passing true, with no confirmation.
        /// </summary>
        public void SendSubTextToWritingTextAppend(object sender, EventArgs e)
        {
            try
            {
                this.dataManager.SendSubTextToWritingText(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Overwrites the writing text with the sub text by passing false.
        /// </summary>
        public void SendSubTextToWritingTextOverwrite(object sender, EventArgs e)
        {
            try
            {
                // Because of the short-circuit test, an empty writing panel is overwritten without
                // a prompt. Otherwise the user must press OK in an OK/Cancel box, and Cancel
                // leaves the text unchanged.
                if (String.IsNullOrEmpty(this.writePanel.Text) || MessageBox.Show(Properties.Resources.TranscriptionWillBeOverwrittenMessage, String.Empty, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this.dataManager.SendSubTextToWritingText(false);
                }
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Locks the selected rows by passing true to SwitchLocked.
        /// </summary>
        public void LockSelectedRow(object sender, EventArgs e)
        {
            try
            {
                dataManager.SwitchLocked(true);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Unlocks the selected rows by passing false to SwitchLocked.
        /// </summary>
        public void UnlockSelectedRow(object sender, EventArgs e)
        {
            try
            {
                dataManager.SwitchLocked(false);
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Swaps the locked and unlocked state of all rows, not only the selected ones.
        /// </summary>
        public void SwapLockedForUnlocledAllRows(object sender, EventArgs e)
        {
            try
            {
                dataManager.SwapLockedForUnlockedAll();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Clears the lock on every row through dataManager.UnlockAll.
        /// </summary>
        public void UnlockAllRows(object sender, EventArgs e)
        {
            try
            {
                dataManager.UnlockAll();
            }
            catch (Exception exception)
            {
                ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
