/*
 * A tool panel beside a subtitle grid that switches among four editing modes, shows or hides
 * option groups to match the mode, and keeps loop playback, a writing-length display flag and a
 * pause move-up span in step with the shared config. Initialize must run after construction to
 * supply the editor, config, data manager and grid; handlers that null-check those fields do
 * nothing before then. Changes made by the user flow from control events into config and the data
 * manager, while SetTimeCode and the MoveUpSpan setter reshape or fill the span inputs under the
 * isForbiddenUpdate flag so those writes are not echoed back to config. Most members catch
 * exceptions and report them through SyveRex.ErrMsg.Show instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ObneVel
{
    public partial class ToolControl : UserControl
    {
        /// <summary>
        /// Receives EditingModeChanged after every mode switch and control_Enter after several
        /// option changes; null until Initialize, and those calls are skipped while it is null.
        /// </summary>
        private Editor editor;
        private EditorConfig config;
        /// <summary>
        /// Ends and returns written text, appends it to the sub grid, and starts or stops speech
        /// recognition for the buttons in this panel.
        /// </summary>
        private DataManager dataManager;

        /// <summary>
        /// Grid whose current row fills idTextBox and which JumpToTheIdRow scans; subIdColumn holds
        /// the IDs compared, subTextColumn is the cell that becomes current after a match.
        /// </summary>
        private Grid subGrid;
        private DataGridViewColumn subIdColumn;
        private DataGridViewColumn subTextColumn;

        /// <summary>
        /// True while this code itself writes the span inputs, so their ValueChanged handlers skip
        /// writing config. Without it, setting seconds and then frames would store an intermediate
        /// span that pairs the new seconds with the old frames.
        /// </summary>
        private bool isForbiddenUpdate = false;

        /// <summary>
        /// Builds only the designer layout; Initialize must follow before the panel is usable.
        /// </summary>
        public ToolControl()
        {
            InitializeComponent();
        }

        // ウィンドウが開くときに呼ばれます
        public void Initialize(Editor _editor, EditorConfig _config, DataManager _dataManager,
            Grid _subGrid, DataGridViewColumn _subIdColumn, DataGridViewColumn _subTextColumn)
        {
            try
            {
                editor = _editor;
                config = _config;
                dataManager = _dataManager;
                subGrid = _subGrid;
                subIdColumn = _subIdColumn;
                subTextColumn = _subTextColumn;
                isForbiddenUpdate = false;

                // In that edition the mode combo is hidden so the mode can only change through the
                // send button, and the send group gets a fixed caption.
                if (config.Edition == ZaltaLix.EnumEdition.BarriorFreeEditorForLibrary)
                {
                    editingModeGroupBox.Visible = false;
                    sendTextGroupBox.Text = "書き起こしモード";
                }
                // Forces Sub mode on each open. The direct handler call below refreshes group
                // visibility even when index 1 was already selected, because WinForms raises no
                // SelectedIndexChanged when the index does not change.
                SelectedEditingMode = EditingMode.Sub;
                editingModeComboBox_SelectedIndexChanged(this, EventArgs.Empty);

                // Subscribed only here, after the fields are set, because both handlers use config
                // or the grid.
                this.config.LanguageChanged += OnLanguageChanged;
                subGrid.CurrentCellChanged += subGrid_CurrentCellChanged;
                // Run once now so idTextBox shows the ID of the row that is already current.
                subGrid_CurrentCellChanged(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Index 0 is Writing, 1 Sub, 2 Sign, 3 GuideMedia. Any other index, including -1 for no
        /// selection, reads as Sub, and any unlisted enum value is written as index 1. Setting a
        /// different index raises SelectedIndexChanged, which reworks the panel.
        /// </summary>
        public EditingMode SelectedEditingMode
        {
            get
            {
                try
                {
                    switch (editingModeComboBox.SelectedIndex)
                    {
                        case 0:
                            return EditingMode.Writing;
                        case 1:
                        default:
                            return EditingMode.Sub;
                        case 2:
                            return EditingMode.Sign;
                        case 3:
                            return EditingMode.GuideMedia;
                    }
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return EditingMode.Sub;
                }
            }
            set
            {
                try
                {
                    switch (value)
                    {
                        case EditingMode.Writing:
                            editingModeComboBox.SelectedIndex = 0;
                            break;
                        case EditingMode.Sub:
                        default:
                            editingModeComboBox.SelectedIndex = 1;
                            break;
                        case EditingMode.Sign:
                            editingModeComboBox.SelectedIndex = 2;
                            break;
                        case EditingMode.GuideMedia:
                            editingModeComboBox.SelectedIndex = 3;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        // テロップモードで制作中の字数を表示するならtrue
        public bool IsWritingLengthVisible
        {
            get
            {
                try
                {
                    return isWritingLengthVisibleCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    isWritingLengthVisibleCheckBox.Checked = value;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        // ループ再生するならtrue
        public bool IsLoopEnabled
        {
            get
            {
                try
                {
                    return isLoopEnabledCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    isLoopEnabledCheckBox.Checked = value;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        // ポーズ切り上げを有効にするならtrue
        public bool IsMoveUpEnabled
        {
            get
            {
                try
                {
                    return isMoveUpEnabledCheckBox.Checked;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    // Writing Checked raises CheckedChanged only when the value changes; the span
                    // inputs are enabled here as well so they match even when it does not.
                    isMoveUpEnabledCheckBox.Checked = value;
                    moveUpSpanSecNumericUpDown.Enabled = value;
                    moveUpSpanSecLabel.Enabled = value;
                    moveUpSpanFrmNumericUpDown.Enabled = value;
                    moveUpSpanFrmLabel.Enabled = value;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        // ポーズ切り上げの時間
        public SecondsAndFrames MoveUpSpan
        {
            // Returns the span shown in the inputs. With decimal places (millisecond or decisecond
            // time codes) the fraction of the seconds box becomes Frames: 1.250 with 3 places
            // gives Truncate 1 and 0.250 × 1000 = 250, so (1, 250); 2.3 with 1 place gives (2, 3).
            // With no decimal places the seconds and frame boxes are read directly.
            get
            {
                try
                {
                    int decimalPlaces = moveUpSpanSecNumericUpDown.DecimalPlaces;
                    if (decimalPlaces > 0)
                    {
                        decimal dSec = moveUpSpanSecNumericUpDown.Value;
                        decimal tSec = Math.Truncate(dSec);
                        return new SecondsAndFrames((int)tSec, (int)((dSec - tSec) * (decimal)Math.Pow(10, decimalPlaces)));
                    }
                    else
                    {
                        return new SecondsAndFrames((int)moveUpSpanSecNumericUpDown.Value, (int)moveUpSpanFrmNumericUpDown.Value);
                    }
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return new SecondsAndFrames();
                }
            }
            // Inverse of the getter: (1, 250) with 3 places becomes 1 + 250 / 1000 = 1.250 in the
            // seconds box and 0 in the hidden frame box. A value outside a box's Minimum and
            // Maximum makes NumericUpDown throw, which the catch reports.
            set
            {
                try
                {
                    isForbiddenUpdate = true;

                    int decimalPlaces = moveUpSpanSecNumericUpDown.DecimalPlaces;
                    if (decimalPlaces > 0)
                    {
                        moveUpSpanSecNumericUpDown.Value = value.Seconds + value.Frames / (decimal)Math.Pow(10, decimalPlaces);
                        moveUpSpanFrmNumericUpDown.Value = 0;
                    }
                    else
                    {
                        moveUpSpanSecNumericUpDown.Value = value.Seconds;
                        moveUpSpanFrmNumericUpDown.Value = value.Frames;
                    }

                    isForbiddenUpdate = false;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }

        // タイムコードが変わったとき
        public void SetTimeCode(SeldaVex.TimeCode timeCode)
        {
            try
            {
                isForbiddenUpdate = true;

                if (timeCode == SeldaVex.TimeCode.MilliSeconds)
                {
                    moveUpSpanSecNumericUpDown.DecimalPlaces = 3;
                    moveUpSpanSecNumericUpDown.Increment = new decimal(1, 0, 0, false, 1);
                    moveUpSpanSecNumericUpDown.Width = 60;
                    moveUpSpanFrmNumericUpDown.Visible = false;
                    moveUpSpanFrmLabel.Visible = false;
                }
                else if (timeCode == SeldaVex.TimeCode.DeciSeconds)
                {
                    moveUpSpanSecNumericUpDown.DecimalPlaces = 1;
                    moveUpSpanSecNumericUpDown.Increment = new decimal(1, 0, 0, false, 1);
                    moveUpSpanSecNumericUpDown.Width = 50;
                    moveUpSpanFrmNumericUpDown.Visible = false;
                    moveUpSpanFrmLabel.Visible = false;
                }
                else
                {
                    moveUpSpanSecNumericUpDown.DecimalPlaces = 0;
                    moveUpSpanSecNumericUpDown.Increment = 1;
                    moveUpSpanSecNumericUpDown.Width = 40;
                    moveUpSpanFrmNumericUpDown.Visible = true;
                    moveUpSpanFrmLabel.Visible = true;
                    // The frame box upper bound is one below the frame rate in the enum name: 23
                    // for the 24 and 23.976 codes, 24 for 25, and 29 for every other code.
                    if (timeCode == SeldaVex.TimeCode.NonDropFrames24_0 || timeCode == SeldaVex.TimeCode.NonDropFrames23_976)
                        moveUpSpanFrmNumericUpDown.Maximum = 23;
                    else if (timeCode == SeldaVex.TimeCode.NonDropFrames25_0)
                        moveUpSpanFrmNumericUpDown.Maximum = 24;
                    else
                        moveUpSpanFrmNumericUpDown.Maximum = 29;
                }

                // Changing DecimalPlaces or lowering Maximum can clamp a box's value and raise
                // ValueChanged; the flag kept those events from writing config until here.
                isForbiddenUpdate = false;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Acts as a toggle. In Writing mode it ends the writing through dataManager.EndWrite; a
        /// null result means nothing is sent, so focus returns to the edit control and the mode
        /// stays Writing. Otherwise the mode switches to Sub before the text is appended to the sub
        /// grid. From any other mode it only switches to Writing.
        /// </summary>
        private void sendTextToSubButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedEditingMode == EditingMode.Writing)
                {
                    string text = dataManager.EndWrite();
                    if (text == null)
                    {
                        dataManager.SelectEditControl();
                        return;
                    }
                    SelectedEditingMode = EditingMode.Sub;
                    dataManager.AppendTextToSubGrid(text);
                }
                else
                {
                    SelectedEditingMode = EditingMode.Writing;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // 制作中の字数の表示を変えたとき
        private void isWritingLengthVisibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The value goes both to the data manager for display and to config for storage;
                // the null checks let this run before Initialize has supplied them.
                bool value = IsWritingLengthVisible;

                if (dataManager != null)
                    dataManager.SetIsWritingLengthVisible(value);

                if (config != null)
                    config.IsWritingLengthVisible = value;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // コンボボックスの項目が変わったとき
        private void editingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early until Initialize has set config, so selection changes raised during
            // setup are ignored. Writing mode shows the send, writing-length and speech groups and
            // hides loop, move-up and ID; other modes do the reverse. The transcriber edition
            // always shows the send group, never shows loop, and labels the button 開始 or 終了 to
            // match the toggle.
            try
            {
                if (config == null)
                    return;
                bool isWriting = (SelectedEditingMode == EditingMode.Writing); // テロップ(書き込み)モードならtrue
                bool isTranscriber = (config.Edition == ZaltaLix.EnumEdition.BarriorFreeEditorForLibrary); // 書き起こし版ならtrue

                sendTextGroupBox.Visible = isWriting || isTranscriber;
                if (isTranscriber)
                    sendTextToSubButton.Text = isWriting ? "終了" : "開始";
                writingLengthVisibleGroupBox.Visible = isWriting;
                elraroGroupBox.Visible = isWriting;
                loopGroupBox.Visible = !isWriting && !isTranscriber;
                moveUpGroupBox.Visible = !isWriting;
                idGroupBox.Visible = !isWriting;
                if (isWriting)
                {
                    // Unchecking raises the loop handler, which also stores false in config.
                    isLoopEnabledCheckBox.Checked = false;
                }
                else
                {
                    // Leaving Writing stops speech recognition and restores the start-only button
                    // state, so the pair matches when Writing is entered again.
                    if (dataManager != null)
                        dataManager.StopSpeechRecognition();
                    startElraroButton.Visible = true;
                    stopElraroButton.Visible = false;
                }

                if (editor != null)
                    editor.EditingModeChanged(); // メインウィンドウのオブジェクトを更新させるには必要
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // コンボボックスを閉じたとき
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                if (editor != null)
                    editor.control_Enter(this, EventArgs.Empty); // 選択が切り替わらないと挙動が変なのでリセットする
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // ループ再生のチェック表示が切り替わったとき
        private void isLoopEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the new check state so the setting persists in config.
                if (config != null)
                    config.IsLoopEnabled = IsLoopEnabled;

                if (editor != null)
                    editor.control_Enter(this, EventArgs.Empty); // 選択が切り替わらないと挙動が変なのでリセットする
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // ポーズ切り上げを有効にするチェックを変更したとき
        private void isMoveUpEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors the IsMoveUpEnabled setter so user clicks and code both keep the span
                // inputs enabled only while move-up is on.
                bool value = IsMoveUpEnabled;
                moveUpSpanSecNumericUpDown.Enabled = value;
                moveUpSpanSecLabel.Enabled = value;
                moveUpSpanFrmNumericUpDown.Enabled = value;
                moveUpSpanFrmLabel.Enabled = value;

                if (config != null)
                    config.IsMoveUpEnabled = value;

                if (editor != null)
                    editor.control_Enter(this, EventArgs.Empty); // 選択が切り替わらないと挙動が変なのでリセットする
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // ポーズ切り上げの時間を変更したとき(秒・小数)
        private void moveUpSpanSecNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Both boxes recompute the whole span through MoveUpSpan, so a change in either
                // one stores the combined seconds and frames.
                if (config != null && !isForbiddenUpdate)
                    config.MoveUpSpan = MoveUpSpan;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // ポーズ切り上げの時間を変更したとき(フレーム)
        private void moveUpSpanFrmNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (config != null && !isForbiddenUpdate)
                    config.MoveUpSpan = MoveUpSpan;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }


        private void subGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // With no current cell, for example on an empty grid, idTextBox keeps its previous
                // text.
                if (subGrid.CurrentCell != null)
                {
                    idTextBox.Text = subGrid[subIdColumn.Index, subGrid.CurrentCell.RowIndex].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void jumpToTheIdRowButton_Click(object sender, EventArgs e)
        {
            try
            {
                JumpToTheIdRow();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void idTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Return key triggers the jump; other keys edit the box as usual.
                if (e.KeyCode == Keys.Return)
                {
                    JumpToTheIdRow();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Scans rows from the top and stops at the first whose ID cell, trimmed, equals the
        /// trimmed text exactly; with no match nothing changes. The match moves the current cell to
        /// that row's text column and focuses the grid, and that change raises CurrentCellChanged,
        /// which rewrites idTextBox with the row's untrimmed ID.
        /// </summary>
        private void JumpToTheIdRow()
        {
            try
            {
                for (int i = 0; i < subGrid.RowCount; i++)
                {
                    if (idTextBox.Text.Trim() == subGrid[subIdColumn.Index, i].Value.ToString().Trim())
                    {
                        subGrid.CurrentCell = subGrid[subTextColumn.Index, i];
                        subGrid.Select();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void startElraroButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons swap visibility so only the one that applies to the current
                // recognition state is shown.
                dataManager.StartSpeechRecognition();
                startElraroButton.Visible = false;
                stopElraroButton.Visible = true;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void stopElraroButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores the start-only state, the same state the mode handler sets on leaving
                // Writing.
                dataManager.StopSpeechRecognition();
                startElraroButton.Visible = true;
                stopElraroButton.Visible = false;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 言語が変更されたときの挙動を設定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Reloads captions for the current UI culture. The combo items are replaced in place,
            // so their order, and with it the index mapping in SelectedEditingMode, stays the
            // same.
            var resources = new System.Resources.ResourceManager(typeof(ToolControl));

            editingModeComboBox.Items[0] = resources.GetString("editingModeComboBox.Items");
            editingModeComboBox.Items[1] = resources.GetString("editingModeComboBox.Items1");
            editingModeComboBox.Items[2] = resources.GetString("editingModeComboBox.Items2");
            editingModeComboBox.Items[3] = resources.GetString("editingModeComboBox.Items3");
            editingModeGroupBox.Text = resources.GetString("editingModeGroupBox.Text");
            idGroupBox.Text = resources.GetString("idGroupBox.Text");
            isLoopEnabledCheckBox.Text = resources.GetString("isLoopEnabledCheckBox.Text");
            isMoveUpEnabledCheckBox.Text = resources.GetString("isMoveUpEnabledCheckBox.Text");
            isWritingLengthVisibleCheckBox.Text = resources.GetString("isWritingLengthVisibleCheckBox.Text");
            jumpToTheIdRowButton.Text = resources.GetString("jumpToTheIdRowButton.Text");
            loopGroupBox.Text = resources.GetString("loopGroupBox.Text");
            moveUpGroupBox.Text = resources.GetString("moveUpGroupBox.Text");
            moveUpSpanFrmLabel.Text = resources.GetString("moveUpSpanFrmLabel.Text");
            moveUpSpanSecLabel.Text = resources.GetString("moveUpSpanSecLabel.Text");
            sendTextGroupBox.Text = resources.GetString("sendTextGroupBox.Text");
            sendTextToSubButton.Text = resources.GetString("sendTextToSubButton.Text");
            startElraroButton.Text = resources.GetString("startElraroButton.Text");
            stopElraroButton.Text = resources.GetString("stopElraroButton.Text");
            elraroGroupBox.Text = resources.GetString("elraroGroupBox.Text");
            writingLengthVisibleGroupBox.Text = resources.GetString("writingLengthVisibleGroupBox.Text");
        }

    }
}
