/*
 * Edits one subtitle line. The LineData setter copies a SubLineData's id, title, times, alignment,
 * arrangement, tagged text, original text and comment into the child controls. Commit copies the
 * edited values back, raises LineDataChanged only if some field differs, and then raises EndEdit.
 * The duration, length and maximum-length displays are recomputed from the settings fields
 * (timeCode, frameUnit, maxLengthPerSec, lengthDictionary, font) that the host supplies through
 * the Set methods, and those methods refresh the display only while a line is loaded. Formatting
 * buttons and menu items forward to subTextEditingTextBox. lastSelectedControl, kept current by
 * Enter handlers, decides which box the simple menu and the ten string memories act on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ZaltaLix;
using SyveRex;
using BrariDex;
using SeldaVex;

namespace ObneVel
{
    /// <summary>
    /// 字幕編集コントロール
    /// </summary>
    public partial class SubEditingControl : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubEditingControl()
        {
            // Every handler in this class wraps its body in the same try/catch. Exceptions are
            // passed to ErrMsg.Show with the executing assembly and the current method instead of
            // being rethrown, so callers do not see failures.
            try
            {
                //初期化
                InitializeComponent();
                // InitializeComponent has already wired directionComboBox_SelectedIndexChanged.
                // Selecting index 0 here fires it, and it fills alignmentComboBox with the three
                // lower items and selects bottom centre. The next line therefore selects an index
                // that exists.
                directionComboBox.SelectedIndex = HorizontalLineIndex;
                // This repeats the selection the direction handler just made, so the starting
                // state is horizontal, bottom centre, head. That is the same state the LineData
                // setter's default cases produce.
                alignmentComboBox.SelectedIndex = BottomCenterIndex;
                arrangementComboBox.SelectedIndex = HeadIndex;
                // Starting at the main text box gives the string-memory, register and CanEditText
                // logic a target before the user has entered any control.
                lastSelectedControl = subTextEditingTextBox;
                EnabledChanged += SubEditingControl_EnabledChanged;
                // These handlers are hooked in code, after InitializeComponent, rather than in the
                // designer file.
                subTextEditingTextBox.TaggedTextChanged += subTextEditingTextBox_TaggedTextChanged;
                subTextEditingTextBox.SelectionChanged += subTextEditingTextBox_SelectionChanged;
                // Both handlers are run once by hand so the buttons and length box match the empty
                // text box. The TaggedTextChanged call changes nothing yet, because lineData is
                // still null.
                subTextEditingTextBox_TaggedTextChanged(this, EventArgs.Empty);
                subTextEditingTextBox_SelectionChanged(this, EventArgs.Empty);
                subTextEditingTextBox.KeyDown += (_, e) =>
                {
                };
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 字幕編集コントロールを初期化する。
        /// </summary>
        /// <param name="edition">字幕編集ソフトの版。</param>
        public void Initialize(EnumEdition edition)
        {
            // Initialize is the only place that subscribes OnLanguageChanged. Until it has been
            // called, this control keeps the strings it was built with when the language changes.
            try
            {
                //字幕編集ソフトをエディターの場合は、不要なコントロールを非表示にする。
                if (edition == EnumEdition.BarriorFreeEditorForLibrary)
                {
                    //1行最大文字数を非表示にして、1行文字数を左に詰める。
                    int dif = maxLengthTextBox.Right - lengthTextBox.Right;
                    // dif is how far the maximum-length box's right edge lies beyond the length
                    // box's right edge. Shifting the length box by dif makes it end where the
                    // hidden box ended. For example, right edges of 300 and 240 give dif 60, so a
                    // length box at Left 180 moves to 240.
                    maxLengthTextBox.Visible = false;
                    lengthTextBox.Left += dif;

                    //文字列メモリーを非表示にする。
                    contextMenuStrip.Items.Remove(stringMemoriesToolStripMenuItem);
                    // The memories submenu is removed from both menus, and the separator below it
                    // in the simple menu is removed too. simpleToolStripSeparator1 still divides
                    // commit and cancel from the clipboard items, and the full menu keeps
                    // toolStripSeparator2.
                    simpleContextMenuStrip.Items.Remove(stringMemoriesSimpleToolStripMenuItem);
                    simpleContextMenuStrip.Items.Remove(simpleToolStripSeparator2);
                }

                //言語変更のイベントハンドラを登録する。
                EditorConfig.Current.LanguageChanged += OnLanguageChanged;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// 本当なら<see cref="EnabledChanged"/>をオーバーライドすればいいけどエラーがでるので、
        /// 別に作る。
        private void SubEditingControl_EnabledChanged(object sender, EventArgs e)
        {
            // SubEditingControl_Paint reads the same Enabled flag to decide whether to draw the
            // blue editing frame.
            try
            {
                //編集中かどうかで表示/非表示を切り替える。
                commitButton.Visible = Enabled;
                cancelButton.Visible = Enabled;
                // Deactivating the shared ToolTip silences every tip on this control while it is
                // not editing, including the tips set per control in the designer.
                toolTip.Active = Enabled;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        #region LineData *
        /// <summary>
        /// 字幕行データを取得or設定する。
        /// </summary>
        public SubLineData LineData
        {
            // The getter returns the instance the setter stored, or one Commit created. Commit
            // writes into that object directly, so callers holding it see the committed values.
            get
            {
                try
                {
                    return lineData;
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                    return null;
                }
            }
            set
            {
                try
                {
                    //設定値がnullなら何もしない。
                    if (value == null)
                    {
                        // A null assignment is ignored. The current line and all displayed values
                        // stay as they were, so this property cannot clear the control.
                        return;
                    }

                    //イベントハンドラを削除する。
                    if (lineData != null)
                    {
                        // Unhooking the previous line first means its later StartChanged or
                        // EndChanged events no longer touch these boxes. Assigning the same
                        // instance again removes and re-adds the handlers, leaving a single
                        // subscription.
                        lineData.StartChanged -= lineData_StartChanged;
                        lineData.EndChanged -= lineData_EndChanged;
                    }

                    //値を取得して、イベントハンドラを登録する。
                    lineData = value;
                    lineData.StartChanged += lineData_StartChanged;
                    lineData.EndChanged += lineData_EndChanged;

                    //各コントロールに情報を設定する。
                    idTextBox.Text = lineData.Id;
                    // lineData.Title is read once into a local so the range test and the text use
                    // the same value.
                    int title = lineData.Title;
                    // Only titles from 1 to 99 are shown. A title of 7 displays "7", while 0,
                    // negatives and 100 or more leave the box empty.
                    titleTextBox.Text = (title >= 1 && title <= 99) ? title.ToString() : string.Empty;
                    // An empty start time disables the box instead of showing a value. Commit and
                    // TimeTextBox_TextChanged read a disabled box as PlayTime.Empty, so an empty
                    // start stays empty through an edit unless the box is re-enabled.
                    if (lineData.StartTime.IsEmpty())
                    {
                        startTimeTextBox.Enabled = false;
                        startTimeTextBox.Text = string.Empty;
                    }
                    else
                    {
                        startTimeTextBox.Enabled = true;
                        startTimeTextBox.SetTime(lineData.StartTime, timeCode, frameUnit);
                    }
                    // The end box follows the same empty-means-disabled rule as the start box.
                    if (lineData.EndTime.IsEmpty())
                    {
                        endTimeTextBox.Enabled = false;
                        endTimeTextBox.Text = string.Empty;
                    }
                    else
                    {
                        endTimeTextBox.Enabled = true;
                        endTimeTextBox.SetTime(lineData.EndTime, timeCode, frameUnit);
                    }
                    // The duration comes from the line's stored times, formatted with the timeCode
                    // and frameUnit held at this moment. Calling SetTimeCode before assigning
                    // LineData gives the intended format.
                    durationTextBox.Text = SeldaVex.TimeSpan.GetDurationText(
                        lineData.StartTime, lineData.EndTime, timeCode, frameUnit);
                    // Each case sets direction before alignment. A change of direction fires
                    // directionComboBox_SelectedIndexChanged, which refills the alignment list
                    // (two vertical or three horizontal items) before the alignment index is
                    // chosen. For LEFT_TOP, direction 1 refills upper right and upper left, then
                    // index 1 selects upper left. If the direction is unchanged, no event fires
                    // and the existing items already fit.
                    switch (lineData.AlignmentEnum)
                    {
                        case EnumAlignment.RIGHT_TOP:
                            directionComboBox.SelectedIndex = VerticalLineIndex;
                            alignmentComboBox.SelectedIndex = RightTopIndex;
                            break;
                        case EnumAlignment.LEFT_TOP:
                            directionComboBox.SelectedIndex = VerticalLineIndex;
                            alignmentComboBox.SelectedIndex = LeftTopIndex;
                            break;
                        case EnumAlignment.BOTTOM_LEFT:
                            directionComboBox.SelectedIndex = HorizontalLineIndex;
                            alignmentComboBox.SelectedIndex = BottomLeftIndex;
                            break;
                        case EnumAlignment.BOTTOM_CENTER:
                            directionComboBox.SelectedIndex = HorizontalLineIndex;
                            alignmentComboBox.SelectedIndex = BottomCenterIndex;
                            break;
                        case EnumAlignment.BOTTOM_RIGHT:
                            directionComboBox.SelectedIndex = HorizontalLineIndex;
                            alignmentComboBox.SelectedIndex = BottomRightIndex;
                            break;
                        // Any alignment value not listed falls back to horizontal bottom centre,
                        // the same as BOTTOM_CENTER. Commit then writes BOTTOM_CENTER back if that
                        // line is committed.
                        default:
                            directionComboBox.SelectedIndex = HorizontalLineIndex;
                            alignmentComboBox.SelectedIndex = BottomCenterIndex;
                            break;
                    }
                    switch (lineData.ArrangementEnum)
                    {
                        // HEAD shares its case with default, so any arrangement value besides
                        // CENTER and FOOT shows as head.
                        case ZaltaLix.EnumArrangement.HEAD:
                        default:
                            arrangementComboBox.SelectedIndex = HeadIndex;
                            break;
                        case ZaltaLix.EnumArrangement.CENTER:
                            arrangementComboBox.SelectedIndex = CenterIndex;
                            break;
                        case ZaltaLix.EnumArrangement.FOOT:
                            arrangementComboBox.SelectedIndex = FootIndex;
                            break;
                    }
                    // The maximum length is derived from the stored times and the current
                    // maxLengthPerSec. After this, the text box is rebuilt from the tagged text
                    // with the stored font and the line's own vertical flag.
                    maxLengthTextBox.Text = lineData.GetMaxLengthStr(
                        maxLengthPerSec, timeCode, frameUnit);

                    //テキストボックスを作り直す。
                    subTextEditingTextBox.Initialize(lineData.Text, font, lineData.IsVertical);

                    //原語と注意書き
                    originalTextTextBox.Text = lineData.OriginalText.Replace(@"\N", Environment.NewLine);
                    // Original text and comment are stored with the two characters \N as line
                    // breaks and shown with Environment.NewLine. Commit converts them back, so a
                    // stored "A\NB" appears as two lines and returns as "A\NB".
                    commentTextBox.Text = lineData.Comment.Replace(@"\N", Environment.NewLine);
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                }
            }
        }

        /// <summary>
        /// This handler runs when the shown SubLineData's start time is changed from outside this
        /// control. It reapplies the setter's empty-means-disabled rule to the start box only.
        /// </summary>
        private void lineData_StartChanged(object sender, EventArgs e)
        {
            try
            {
                // lineData is not null here, because this handler is only attached to the object
                // held in lineData.
                if (lineData.StartTime.IsEmpty())
                {
                    startTimeTextBox.Enabled = false;
                    startTimeTextBox.Text = string.Empty;
                }
                else
                {
                    startTimeTextBox.Enabled = true;
                    startTimeTextBox.SetTime(lineData.StartTime, timeCode, frameUnit);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// This is the end-time counterpart of lineData_StartChanged, using the same rule on
        /// endTimeTextBox.
        /// </summary>
        private void lineData_EndChanged(object sender, EventArgs e)
        {
            try
            {
                if (lineData.EndTime.IsEmpty())
                {
                    endTimeTextBox.Enabled = false;
                    endTimeTextBox.Text = string.Empty;
                }
                else
                {
                    endTimeTextBox.Enabled = true;
                    endTimeTextBox.SetTime(lineData.EndTime, timeCode, frameUnit);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// Both time boxes raise this on every text change. Duration and maximum length therefore
        /// follow what is being typed, before anything is committed to lineData.
        /// </summary>
        private void TimeTextBox_TextChanged(object sender, EventArgs e)
        {
            //表示時間を変更する。
            PlayTime start = startTimeTextBox.Enabled ? startTimeTextBox.Time : PlayTime.Empty;
            PlayTime end = endTimeTextBox.Enabled ? endTimeTextBox.Time : PlayTime.Empty;
            durationTextBox.Text = SeldaVex.TimeSpan.GetDurationText(start, end, timeCode, frameUnit);
            // The static GetMaxLengthStr is used because the typed times are not yet in lineData,
            // so the instance overload would give the stored value instead.
            maxLengthTextBox.Text = SubLineData.GetMaxLengthStr(
                start, end, maxLengthPerSec, timeCode, frameUnit);
        }
        #endregion

        #region SubTextEditingTextBox *

        /// <summary>
        /// 最後に選択したコントロールを取得する。
        /// </summary>
        public Control LastSelectedControl
        {
            // The value is whichever control last ran control_Enter, or the main text box after an
            // editing button was entered. It can be a combo box or the commit button as well as a
            // text box.
            get
            {
                try
                {
                    return lastSelectedControl;
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                    return null;
                }
            }
        }

        /// <summary>
        /// subTextEditingTextBoxの文字列編集ボックスの文字列が変更されるときに呼び出される。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void subTextEditingTextBox_TaggedTextChanged(object sender, EventArgs e)
        {
            try
            {
                //行の長さの表示を更新する。
                if (lineData != null)
                {
                    // A throwaway SubLineData with the line's times and the box's current tagged
                    // text is measured. Lengths then reflect unsaved typing without changing
                    // lineData.
                    SubLineData line = new SubLineData();
                    line.StartTime = lineData.StartTime;
                    line.EndTime = lineData.EndTime;
                    line.Text = subTextEditingTextBox.TaggedText;
                    // The total length is followed by the per-line lengths in brackets, with each
                    // "/" from GetLengthALineStr turned into "+". If GetLength gives 14 and
                    // GetLengthALineStr gives "8/6", the box reads "14 (8+6)".
                    lengthTextBox.Text = line.GetLength(lengthDictionary).ToString() + " ("
                    + line.GetLengthALineStr(lengthDictionary).Replace("/", "+") + ")";
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// subTextEditingTextBoxの文字列編集ボックスの入力カーソルの位置が変更されるときに
        /// 呼び出される。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void subTextEditingTextBox_SelectionChanged(object sender, EventArgs e)
        {
            // Each formatting command is reset from what subTextEditingTextBox says the current
            // selection allows. The button's Enabled and back colour and the matching menu item
            // are set from one flag, so all three stay in step.
            try
            {
                //斜体ボタンを設定する。
                bool canSwitchItalic = subTextEditingTextBox.CanSwitchItalic;
                Color c;
                if (canSwitchItalic)
                {
                    // Available commands use the normal control colour and unavailable ones the
                    // dark control colour. The same choice is repeated below for colour, ruby and
                    // box direction.
                    c = SystemColors.Control;
                }
                else
                {
                    c = SystemColors.ControlDark;
                }
                switchItalicButton.Enabled = canSwitchItalic;
                switchItalicButton.BackColor = c;
                switchItalicContextToolStripMenuItem.Enabled = canSwitchItalic;
                string toolTipText;
                // When italics can be switched and the selection is already italic, the button
                // offers to cancel, with a blue border and cancel texts. Otherwise it offers to
                // apply, with a black border. OnLanguageChanged repeats this choice so the texts
                // survive a language switch.
                if (canSwitchItalic && subTextEditingTextBox.SelectionItalic)
                {
                    toolTipText = Properties.Resources.CancelItalics;
                    c = Color.Blue;
                    switchItalicContextToolStripMenuItem.Text = Properties.Resources.CancelItalicsToolStrip;
                }
                else
                {
                    toolTipText = Properties.Resources.ApplyItalics;
                    c = Color.Black;
                    switchItalicContextToolStripMenuItem.Text = Properties.Resources.ApplyItalicsToolStrip;
                }
                switchItalicButton.FlatAppearance.BorderColor = c;
                toolTip.SetToolTip(switchItalicButton, toolTipText);

                //文字色ボタンを設定する。
                bool canChangeColor = subTextEditingTextBox.CanChangeColor;
                if (canChangeColor)
                {
                    c = SystemColors.Control;
                }
                else
                {
                    c = SystemColors.ControlDark;
                }
                changeColorButton.Enabled = canChangeColor;
                changeColorButton.BackColor = c;
                changeColorContextToolStripMenuItem.Enabled = canChangeColor;
                // The colour submenu's forward, backward and dialog items share the canChangeColor
                // flag, so they are all enabled or disabled together with the button.
                switchToGeneralColorForwardToolStripMenuItem.Enabled = canChangeColor;
                switchToGeneralColorBackwardToolStripMenuItem.Enabled = canChangeColor;
                openColorDialogToolStripMenuItem.Enabled = canChangeColor;

                //ルビボタンを設定する。
                bool canEditRuby = subTextEditingTextBox.CanEditRuby;
                if (canEditRuby)
                {
                    c = SystemColors.Control;
                }
                else
                {
                    c = SystemColors.ControlDark;
                }
                editRubyButton.Enabled = canEditRuby;
                editRubyButton.BackColor = c;
                editRubyContextToolStripMenuItem.Enabled = canEditRuby;

                //縦文字内横組み(カッコ付き)を設定する。
                bool canSwitchBoxDirection = subTextEditingTextBox.CanSwitchBoxDirection;
                if (canSwitchBoxDirection)
                {
                    c = SystemColors.Control;
                }
                else
                {
                    c = SystemColors.ControlDark;
                }
                // directionComboBox_SelectedIndexChanged also sets this button's Enabled from the
                // direction, so whichever of the two handlers runs last decides the button's
                // state.
                switchBoxDirectionButton.Enabled = canSwitchBoxDirection;
                switchBoxDirectionButton.BackColor = c;
                switchBoxDirectionContextToolStripMenuItem.Enabled = canSwitchBoxDirection;
                // As with italics, a selection that is already a horizontal box flips the button
                // to its cancel texts and blue border. Any other state shows the apply texts and a
                // black border.
                if (canSwitchBoxDirection && subTextEditingTextBox.IsSelectionHorizontalBox)
                {
                    toolTipText = Properties.Resources.CancelHorizontalInVertical;
                    c = Color.Blue;
                    switchBoxDirectionContextToolStripMenuItem.Text = Properties.Resources.CancelHorizontalInVerticalToolStrip;
                }
                else
                {
                    toolTipText = Properties.Resources.ApplyHorizontalInVertical;
                    c = Color.Black;
                    switchBoxDirectionContextToolStripMenuItem.Text = Properties.Resources.ApplyHorizontalInVerticalToolStrip;
                }
                switchBoxDirectionButton.FlatAppearance.BorderColor = c;
                toolTip.SetToolTip(switchBoxDirectionButton, toolTipText);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// The button and the full context menu item share this handler. A clicked editing button
        /// hands focus back to the text box in editingButton_Enter, so the dash goes in where the
        /// text box's caret is.
        /// </summary>
        private void insertDashButton_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.InsertDash();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void switchItalicButton_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.SwitchItalic();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void changeColorButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts at the selection's colour with the remembered custom colours.
                // Only OK applies the colour and keeps the dialog's custom colours in
                // dialogColors, so Cancel leaves both untouched. The open-dialog item of the
                // colour submenu uses this same handler.
                ColorDialog dialog = new ColorDialog();
                dialog.Color = subTextEditingTextBox.SelectionColor;
                dialog.CustomColors = dialogColors;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    subTextEditingTextBox.ChangeColor(dialog.Color);
                    dialogColors = dialog.CustomColors;
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void switchToGeneralColorForwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The forward item passes false to SwitchColor and the backward item below passes
                // true. Keep that pairing if either handler is changed.
                subTextEditingTextBox.SwitchColor(false);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void switchToGeneralColorBackwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.SwitchColor(true);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void editRubyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // TextForm receives the ruby button's current tool tip text and the selection's
                // existing ruby. ChangeRuby runs only when the form returns OK with its edited
                // text.
                TextForm form = new TextForm(toolTip.GetToolTip(editRubyButton), subTextEditingTextBox.SelectionRuby);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    subTextEditingTextBox.ChangeRuby(form.EditedText);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// The designer wires the context item named deleteAllRubiesContextToolStripMenuItem to
        /// this handler as well, so both run ClearStyles.
        /// </summary>
        private void clearStylesButton_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.ClearStyles();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void switchBoxDirectionButton_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.SwitchBoxDirection();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// The full context menu is attached only to subTextEditingTextBox. Its clipboard items
        /// therefore call that box directly and ignore lastSelectedControl, unlike the simple
        /// menu's handlers.
        /// </summary>
        private void cutContextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.Cut();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void copyContextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.Copy();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void pasteContextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.Paste();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                subTextEditingTextBox.SelectAll();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// Changing direction rebuilds the alignment list and resets its selection. Vertical gives
        /// two items with upper right selected, and horizontal gives three with bottom centre
        /// selected, so the previous alignment choice is not kept.
        /// </summary>
        private void directionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The text box's IsVertical follows the combo box at once, so the layout of the
                // text being edited changes before any commit.
                bool isVertical = directionComboBox.SelectedIndex == VerticalLineIndex;
                subTextEditingTextBox.IsVertical = isVertical;

                //縦文字内横組みのボタンの有効/無効を切り替える。
                switchBoxDirectionButton.Enabled = isVertical;

                //配置のアイテムを変更する。
                alignmentComboBox.Items.Clear();
                // These item texts come from Properties.Resources rather than the designer
                // resources. That is why OnLanguageChanged rewrites them separately and assumes
                // these same counts.
                if (isVertical)
                {
                    alignmentComboBox.Items.Add(Properties.Resources.UpperRight);
                    alignmentComboBox.Items.Add(Properties.Resources.UpperLeft);
                    alignmentComboBox.SelectedIndex = RightTopIndex;
                }
                else
                {
                    alignmentComboBox.Items.Add(Properties.Resources.LowerLeft);
                    alignmentComboBox.Items.Add(Properties.Resources.LowerCenter);
                    alignmentComboBox.Items.Add(Properties.Resources.LowerRight);
                    alignmentComboBox.SelectedIndex = BottomCenterIndex;
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }
        #endregion

        #region commitButton *
        /// <summary>
        /// The full context menu's commit item uses this handler too. F2 and the simple menu's
        /// commit item call Commit by their own paths.
        /// </summary>
        private void commitButton_Click(object sender, EventArgs e)
        {
            try
            {
                Commit();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 編集中の字幕行を決定する。
        /// </summary>
        public void Commit()
        {
            /*
             *　＜前提＞
             *　UIスレッドで実行すること。
             */
            try
            {
                //変更した値をlineDataに設定する。
                if (lineData == null)
                {
                    // With no line loaded, a new SubLineData is created so the comparisons below
                    // have a target. Unlike a line assigned through LineData, it is not hooked to
                    // lineData_StartChanged or lineData_EndChanged.
                    lineData = new SubLineData();
                }
                // modified becomes true as soon as any field differs, and it alone decides whether
                // LineDataChanged is raised.
                bool modified = false;

                string id = idTextBox.Text;
                // Each field is written only when the edited value differs, so SubLineData's
                // setters run only for real changes.
                if (id != lineData.Id)
                {
                    lineData.Id = id;
                    modified = true;
                }

                // A disabled time box means an empty time. A line without a start stays empty
                // unless the box was enabled by a double-click or by SelectStartTextBox, which
                // both put zero in it.
                PlayTime startTime = startTimeTextBox.Enabled
                ? startTimeTextBox.Time : PlayTime.Empty;
                if (startTime != lineData.StartTime)
                {
                    lineData.StartTime = startTime;
                    modified = true;
                }

                PlayTime endTime = endTimeTextBox.Enabled
                ? endTimeTextBox.Time : PlayTime.Empty;
                if (endTime != lineData.EndTime)
                {
                    lineData.EndTime = endTime;
                    modified = true;
                }

                EnumAlignment alignment;
                // Any direction index other than 1, including -1 when nothing is selected, is
                // treated as horizontal.
                switch (directionComboBox.SelectedIndex)
                {
                    default:
                        {
                            // Unknown alignment indices fall back to each direction's default,
                            // bottom centre or right top. Direction 1 with alignment 1 gives
                            // LEFT_TOP, and direction 0 with alignment 2 gives BOTTOM_RIGHT.
                            switch (alignmentComboBox.SelectedIndex)
                            {
                                case BottomLeftIndex://左下
                                    alignment = EnumAlignment.BOTTOM_LEFT;
                                    break;
                                case BottomCenterIndex://中央下
                                    alignment = EnumAlignment.BOTTOM_CENTER;
                                    break;
                                case BottomRightIndex://右下
                                    alignment = EnumAlignment.BOTTOM_RIGHT;
                                    break;
                                default://中央下
                                    alignment = EnumAlignment.BOTTOM_CENTER;
                                    break;
                            }
                        }
                        break;
                    case VerticalLineIndex:
                        {
                            switch (alignmentComboBox.SelectedIndex)
                            {
                                case RightTopIndex://右上
                                    alignment = EnumAlignment.RIGHT_TOP;
                                    break;
                                case LeftTopIndex://左上
                                    alignment = EnumAlignment.LEFT_TOP;
                                    break;
                                default://右上
                                    alignment = EnumAlignment.RIGHT_TOP;
                                    break;
                            }
                        }
                        break;
                }
                if (alignment != lineData.AlignmentEnum)
                {
                    lineData.AlignmentEnum = alignment;
                    modified = true;
                }

                EnumArrangement arrangement;
                // These indices must match the ones the LineData setter selects for each
                // EnumArrangement. Index 0 and any unknown index both mean HEAD.
                switch (arrangementComboBox.SelectedIndex)
                {
                    case HeadIndex://HEAD
                        arrangement = EnumArrangement.HEAD;
                        break;
                    case CenterIndex://CENTER
                        arrangement = EnumArrangement.CENTER;
                        break;
                    case FootIndex://FOOT
                        arrangement = EnumArrangement.FOOT;
                        break;
                    default://HEAD
                        arrangement = EnumArrangement.HEAD;
                        break;
                }
                if (arrangement != lineData.ArrangementEnum)
                {
                    lineData.ArrangementEnum = arrangement;
                    modified = true;
                }

                // The comparison uses the tagged form of the text, so a change in styling alone,
                // with the same visible characters, still counts as a modification.
                string text = subTextEditingTextBox.TaggedText;
                if (text != lineData.Text)
                {
                    lineData.Text = text;
                    modified = true;
                }

                //原語
                string originalText = originalTextTextBox.Text.Replace(Environment.NewLine, @"\N");
                // The boxes' Environment.NewLine sequences were turned into the two characters \N
                // above, reversing the setter. Unchanged multi-line text therefore compares equal
                // to the stored value.
                if (originalText != lineData.OriginalText)
                {
                    lineData.OriginalText = originalText;
                    modified = true;
                }

                //コメント
                string comment = commentTextBox.Text.Replace(Environment.NewLine, @"\N");
                if (comment != lineData.Comment)
                {
                    lineData.Comment = comment;
                    modified = true;
                }

                //変更した場合、LineDataChangedイベントを発生させる。
                if (modified && LineDataChanged != null)
                {
                    // This is raised only when a field changed and a handler is attached. EndEdit
                    // follows in every case, so a commit with no changes still ends the edit, and
                    // listeners see the updated line before EndEdit arrives.
                    LineDataChanged(this, EventArgs.Empty);
                }

                //字幕編集を終わる。
                EndEdit(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Esc, the cancel button and both menus' cancel items end editing this way without writing
        /// anything back. The child controls keep their edited values until the next LineData
        /// assignment overwrites them.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                //字幕編集を終わる。
                EndEdit(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// 挿入ボタンの<see cref="Control.Enter"/>イベントでコマンドボタンの最後に入力した
        /// コントロールを変えないように、最後に入力したコントロールを登録しておく。
        private void editingButton_Enter(object sender, EventArgs e)
        {
            // Select moves focus off the button at once, so clicks never leave focus on a
            // formatting button. lastSelectedControl is set to the text box rather than left at
            // whatever was entered before.
            try
            {
                subTextEditingTextBox.Select();
                lastSelectedControl = subTextEditingTextBox;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// This is wired to the text boxes, combo boxes, time boxes and the commit button.
        /// lastSelectedControl can therefore be a control that is not a TextBox, and then the
        /// TextBox-based commands below do nothing.
        /// </summary>
        private void control_Enter(object sender, EventArgs e)
        {
            try
            {
                Control control = sender as Control;
                if (control != null)
                {
                    lastSelectedControl = control;
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        #region その他

        /// <summary>
        /// 文字ごとの長さの辞書を登録する。
        /// </summary>
        /// <param name="value">文字ごとの長さの辞書。</param>
        public void SetLengthDictionary(Dictionary<string, float> value)
        {
            // The measurement repeats subTextEditingTextBox_TaggedTextChanged so a new dictionary
            // shows at once. Keep the two in step if the display format changes.
            try
            {
                lengthDictionary = value;

                //行の長さの表示を更新する。
                if (lineData != null)
                {
                    SubLineData line = new SubLineData();
                    line.StartTime = lineData.StartTime;
                    line.EndTime = lineData.EndTime;
                    line.Text = subTextEditingTextBox.TaggedText;
                    lengthTextBox.Text = line.GetLength(lengthDictionary).ToString() + " ("
                    + line.GetLengthALineStr(lengthDictionary).Replace("/", "+") + ")";
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 1秒辺りの最大字数を登録する。
        /// </summary>
        /// <param name="value">1秒辺りの最大字数</param>
        public void SetMaxLengthPerSec(double value)
        {
            try
            {
                // The display is recomputed from lineData's stored times, not the time boxes.
                // Times typed but not committed are reflected only when a time box's text next
                // changes.
                maxLengthPerSec = value;

                //字幕1行最大文字数を更新する。
                if (lineData != null)
                {
                    maxLengthTextBox.Text = lineData.GetMaxLengthStr(maxLengthPerSec, timeCode, frameUnit);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// タイムコードの表示方法を登録する。
        /// </summary>
        /// <param name="_timeCode">タイムコードの種類を表す列挙子。</param>
        /// <param name="_frameUnit">フレーム数の単位を表す列挙子。</param>
        public void SetTimeCode(TimeCode _timeCode, FrameUnit _frameUnit)
        {
            try
            {
                // With a line loaded, both time boxes are rewritten from lineData in the new
                // format, which replaces any uncommitted times typed into them.
                timeCode = _timeCode;
                frameUnit = _frameUnit;

                //字幕行データ情報の周りのテキストボックスの情報を更新する。
                if (lineData != null)
                {
                    startTimeTextBox.SetTime(lineData.StartTime, timeCode, frameUnit);
                    endTimeTextBox.SetTime(lineData.EndTime, timeCode, frameUnit);
                    maxLengthTextBox.Text = lineData.GetMaxLengthStr(maxLengthPerSec, timeCode, frameUnit);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 字幕テキストに適用するフォントを登録する。
        /// </summary>
        /// <param name="value">フォント。</param>
        public void SetFont(Font value)
        {
            try
            {
                // The text box is rebuilt from its current tagged text, so unsaved edits survive a
                // font change. Verticality is taken from the direction combo box, not from
                // lineData.
                font = value;
                subTextEditingTextBox.Initialize(subTextEditingTextBox.TaggedText, font,
                directionComboBox.SelectedIndex == VerticalLineIndex);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 字幕テキスト本文以外のテキストに適用するフォントを登録する。
        /// </summary>
        /// <param name="value">フォント。</param>
        public void SetTextFont(Font value)
        {
            try
            {
                // Only the original text and comment boxes change here. The subtitle text box gets
                // its font through SetFont.
                originalTextTextBox.Font = value;
                commentTextBox.Font = value;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 自動折り返しを登録する。
        /// </summary>
        /// <param name="value">自動折り返しにするならtrue。</param>
        public void SetWordWrap(bool value)
        {
            try
            {
                // Word wrap applies to the two plain text boxes only, not to
                // subTextEditingTextBox.
                originalTextTextBox.WordWrap = value;
                commentTextBox.WordWrap = value;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// ダイアログのユーザー設定色を登録する。
        /// </summary>
        /// <param name="value">ダイアログのユーザー設定色。</param>
        public void SetDialogColors(int[] value)
        {
            try
            {
                // The array reference is kept as given. changeColorButton_Click replaces it with
                // the dialog's array after an OK, so callers should read colours back from their
                // own source, since this field has no getter.
                dialogColors = value;
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 文字列メモリを取得or設定する。
        /// </summary>
        public string[] StringMemories
        {
            get
            {
                try
                {
                    // The stored array itself is returned. RegisterAsStringMemory writes into this
                    // same array, so a caller holding it sees registrations.
                    return stringMemories;
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                    return null;
                }
            }
            set
            {
                try
                {
                    //表示するメニューの情報を設定する。
                    void act(ToolStripMenuItem menuItem, ToolStripMenuItem insertMenuItem, int index)
                    {
                        // Each slot labels its submenu in both menus. A null or empty slot shows
                        // the unregistered label and disables insertion. The access key is (index
                        // + 1) % 10, so slots 1 to 9 get digits 1 to 9 and index 9 gets "(&0)".
                        string s = stringMemories[index];
                        if (string.IsNullOrEmpty(s))
                        {
                            menuItem.Text = Properties.Resources.Unregistered + " (&" + ((index + 1) % 10) + ")";
                            insertMenuItem.Enabled = false;
                        }
                        else
                        {
                            menuItem.Text = s + " (&" + ((index + 1) % 10) + ")";
                            insertMenuItem.Enabled = true;
                        }
                    }

                    // A null array is ignored and the menus keep their labels. Any array given
                    // must have at least ten entries, because indices 0 to 9 are read below.
                    if (value == null)
                    {
                        return;
                    }
                    // The reference is stored, not copied, so later changes to the caller's array
                    // reach this control's memories without a new assignment, though the menu
                    // labels change only when this setter runs again.
                    stringMemories = value;
                    // Each index fills the full and the simple menu one after the other, so the
                    // two menu sets never show different labels for a slot.
                    act(stringMemory1ToolStripMenuItem, insertStringMemory1ToolStripMenuItem, 0);
                    act(stringMemory1SimpleToolStripMenuItem, insertStringMemory1SimpleToolStripMenuItem, 0);
                    act(stringMemory2ToolStripMenuItem, insertStringMemory2ToolStripMenuItem, 1);
                    act(stringMemory2SimpleToolStripMenuItem, insertStringMemory2SimpleToolStripMenuItem, 1);
                    act(stringMemory3ToolStripMenuItem, insertStringMemory3ToolStripMenuItem, 2);
                    act(stringMemory3SimpleToolStripMenuItem, insertStringMemory3SimpleToolStripMenuItem, 2);
                    act(stringMemory4ToolStripMenuItem, insertStringMemory4ToolStripMenuItem, 3);
                    act(stringMemory4SimpleToolStripMenuItem, insertStringMemory4SimpleToolStripMenuItem, 3);
                    act(stringMemory5ToolStripMenuItem, insertStringMemory5ToolStripMenuItem, 4);
                    act(stringMemory5SimpleToolStripMenuItem, insertStringMemory5SimpleToolStripMenuItem, 4);
                    act(stringMemory6ToolStripMenuItem, insertStringMemory6ToolStripMenuItem, 5);
                    act(stringMemory6SimpleToolStripMenuItem, insertStringMemory6SimpleToolStripMenuItem, 5);
                    act(stringMemory7ToolStripMenuItem, insertStringMemory7ToolStripMenuItem, 6);
                    act(stringMemory7SimpleToolStripMenuItem, insertStringMemory7SimpleToolStripMenuItem, 6);
                    act(stringMemory8ToolStripMenuItem, insertStringMemory8ToolStripMenuItem, 7);
                    act(stringMemory8SimpleToolStripMenuItem, insertStringMemory8SimpleToolStripMenuItem, 7);
                    act(stringMemory9ToolStripMenuItem, insertStringMemory9ToolStripMenuItem, 8);
                    act(stringMemory9SimpleToolStripMenuItem, insertStringMemory9SimpleToolStripMenuItem, 8);
                    act(stringMemory10ToolStripMenuItem, insertStringMemory10ToolStripMenuItem, 9);
                    act(stringMemory10SimpleToolStripMenuItem, insertStringMemory10SimpleToolStripMenuItem, 9);
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                }
            }
        }

        /// <summary>
        /// ID(番号)のテキストボックスを選択する。
        /// </summary>
        public void SelectIdTextBox()
        {
            try
            {
                idTextBox.Select();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 開始時刻のテキストボックスを選択する。
        /// </summary>
        public void SelectStartTextBox()
        {
            try
            {
                //入力できないなら、入力できるようにして0を入力する。
                if (!startTimeTextBox.Enabled)
                {
                    startTimeTextBox.Enabled = true;
                    startTimeTextBox.SetTime(PlayTime.Zero, timeCode, frameUnit);
                }
                startTimeTextBox.Select();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 終了時刻のテキストボックスを選択する。
        /// </summary>
        public void SelectEndTextBox()
        {
            try
            {
                //入力できないなら、入力できるようにして0を入力する。
                if (!endTimeTextBox.Enabled)
                {
                    endTimeTextBox.Enabled = true;
                    endTimeTextBox.SetTime(PlayTime.Zero, timeCode, frameUnit);
                }
                endTimeTextBox.Select();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// テキストボックスを選択する。
        /// </summary>
        public void SelectTextBox()
        {
            try
            {
                // Select and then Focus are both called on the main text box, the only selection
                // method here that calls both.
                subTextEditingTextBox.Select();
                subTextEditingTextBox.Focus();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 原語のテキストボックスを選択する。
        /// </summary>
        public void SelectOriginalTextBox()
        {
            try
            {
                originalTextTextBox.Select();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 注意書きのテキストボックスを選択する。
        /// </summary>
        public void SelectCommentTextBox()
        {
            try
            {
                commentTextBox.Select();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }
        #endregion

        #region コンテキストメニュー *

        /// <summary>
        /// The simple menu belongs to originalTextTextBox and commentTextBox. It acts on
        /// lastSelectedControl, which their Enter events set, and does nothing when that control is
        /// not a TextBox.
        /// </summary>
        private void cutSimpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //選択したコントロールで入力中のテキストボックスなら、範囲選択したテキストを切り取る。
                TextBox t = lastSelectedControl as TextBox;
                if (t != null)
                {
                    t.Cut();
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void copySimpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //選択したコントロールで入力中のテキストボックスなら、範囲選択したテキストをコピーする。
                TextBox t = lastSelectedControl as TextBox;
                if (t != null)
                {
                    t.Copy();
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void pasteSimpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //選択したコントロールで入力中のテキストボックスなら、範囲選択したテキストを貼り付ける。
                TextBox t = lastSelectedControl as TextBox;
                if (t != null)
                {
                    t.Paste();
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void selectAllSimpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //選択したコントロールで入力中のテキストボックスなら、全て選択する。
                TextBox t = lastSelectedControl as TextBox;
                if (t != null)
                {
                    t.SelectAll();
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void commitSimpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Commit();
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// Item n of either menu calls this with index n - 1. The full and simple menus share these
        /// ten handlers through the designer wiring.
        /// </summary>
        private void insertStringMemory1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(0);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(1);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(2);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(3);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(4);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(5);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(6);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(7);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(8);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void insertStringMemory10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertStringMemory(9);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 文字列メモリを挿入する。
        /// </summary>
        /// <param name="index">文字列メモリのインデックス。</param>
        public void InsertStringMemory(int index)
        {
            // The main text box is tested first so it gets its own Paste(string). Any other
            // TextBox gets TextBox.Paste, which replaces its selection, and other controls get
            // nothing. index must lie within stringMemories, which must be set; an empty slot's
            // insert item is disabled by the StringMemories setter.
            try
            {
                //入力中のテキストボックスなら、貼りつける。
                if (lastSelectedControl == subTextEditingTextBox)
                {
                    subTextEditingTextBox.Paste(stringMemories[index]);
                }
                else
                {
                    TextBox t = lastSelectedControl as TextBox;
                    if (t != null)
                    {
                        t.Paste(stringMemories[index]);
                    }
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(0);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(1);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(2);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(3);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(4);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(5);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(6);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(7);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(8);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        private void registerAsStringMemory10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RegisterAsStringMemory(9);
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 入力中のコントロールで選択した文字列を登録する。
        /// </summary>
        /// <param name="index">文字列メモリのインデックス。</param>
        public void RegisterAsStringMemory(int index)
        {
            // The source of the selection follows the same rule as InsertStringMemory: the main
            // text box, then any TextBox, otherwise nothing is stored.
            try
            {
                //選択した文字列を取得する。
                string str;
                if (lastSelectedControl == subTextEditingTextBox)
                {
                    str = subTextEditingTextBox.SelectionText;
                }
                else
                {
                    TextBox t = lastSelectedControl as TextBox;
                    if (t != null)
                    {
                        str = t.SelectedText;
                    }
                    else
                    {
                        return;
                    }
                }

                //文字列を設定する。
                stringMemories[index] = str;
                // An empty selection is stored too, and the setter would later label that slot as
                // unregistered. Menu labels are not refreshed here, only when StringMemories is
                // assigned again.
                if (StringMemoriesChanged != null)
                {
                    StringMemoriesChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 編集中かどうかを判断する。
        /// </summary>
        public bool CanEditText
        {
            get
            {
                try
                {
                    // This is true for the main text box or any TextBox. Combo boxes and the
                    // commit button also set lastSelectedControl, and for them it is false.
                    return LastSelectedControl == subTextEditingTextBox
                    || LastSelectedControl is TextBox;
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択中の文字列があるかどうかを取得する。
        /// </summary>
        public bool HasSelectedText
        {
            get
            {
                try
                {
                    string s;
                    // This uses the same target rule as RegisterAsStringMemory, so it tells
                    // whether registering now would store a non-empty string.
                    if (lastSelectedControl == subTextEditingTextBox)
                    {
                        s = subTextEditingTextBox.SelectionText;
                    }
                    else
                    {
                        TextBox t = lastSelectedControl as TextBox;
                        if (t != null)
                        {
                            s = t.SelectedText;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    return !string.IsNullOrEmpty(s);
                }
                catch (Exception ex)
                {
                    #region リリース
                    ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                    System.Reflection.MethodInfo.GetCurrentMethod());
                    #endregion
                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// 字幕編集コントロールのキーダウンイベントを処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubEditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Most child controls are wired to this handler as well as the control itself.
            // e.Handled is never set, so the focused control still processes the key after this
            // runs.
            switch (e.KeyCode)
            {
                case Keys.F2://F2:字幕編集を決定する。
                    Commit();
                    break;
                case Keys.Escape://Esc:字幕編集をキャンセルする。
                    // Esc ends editing exactly as the cancel button does, without writing the
                    // edited values back.
                    EndEdit(this, EventArgs.Empty);
                    break;
                case Keys.F11:
                    // Only the Running state pauses; any other filter state calls Play, so F11
                    // toggles playback.
                    if (DshowControler.Current.FilterState == EnumFilterState.Running)
                    {
                        Editor.Current.Pause(this, EventArgs.Empty);
                    }
                    else
                    {
                        Editor.Current.Play(this, EventArgs.Empty);
                    }
                    break;
            }
        }

        /// <summary>
        /// 字幕編集コントロールの描画時のイベントを処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubEditingControl_Paint(object sender, PaintEventArgs e)
        {
            //編集中なら、編集中であることを表示する。
            if (Enabled)
            {
                // The 4-pixel pen is centred on the rectangle's edges, so about half of it falls
                // outside the control and is clipped. With Width 200, the right edge is drawn at x
                // 200 and only x 198 to 199 shows.
                using (Pen pen = new Pen(Color.Blue, 4f))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width, Height);
                }
            }
        }

        /// <summary>
        /// 字幕編集コントロールのサイズ変更時のイベントを処理する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubEditingControl_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                //画面幅が0幅なら何もしない。
                //(画面幅が0幅なのに後続の処理を実行すると内部エラーが出る)
                if (ClientSize.Width > 0)
                {
                    //注意書きと原語の幅を設定する。
                    originalTextGroupBox.Width = ClientSize.Width / 2
                    - originalTextGroupBox.Left - originalTextGroupBox.Margin.Right;
                    // Each group box takes half the client width minus margins. With client width
                    // 800, original Left 3 and margins of 3, the original box gets 400 - 3 - 3 =
                    // 394, the comment box starts at 403 and gets 800 - 403 - 3 = 394.
                    commentGroupBox.Left = ClientSize.Width / 2 + commentGroupBox.Margin.Left;
                    commentGroupBox.Width = ClientSize.Width
                    - commentGroupBox.Left - commentGroupBox.Margin.Right;
                }
            }
            catch (Exception ex)
            {
                #region リリース
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(),
                System.Reflection.MethodInfo.GetCurrentMethod());
                #endregion
            }
        }

        /// <summary>
        /// 言語を変更したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            //動的に切り替える必要があるリソース文字列を更新する。
            ResourceManager r
            = new System.Resources.ResourceManager(typeof(SubEditingControl));
            // A fresh ResourceManager reads the designer strings for the current culture. Combo
            // items are replaced by index, so the three arrangement and two direction items must
            // already exist.
            arrangementComboBox.Items[0] = r.GetString("arrangementComboBox.Items");
            arrangementComboBox.Items[1] = r.GetString("arrangementComboBox.Items1");
            arrangementComboBox.Items[2] = r.GetString("arrangementComboBox.Items2");
            cancelButton.Text = r.GetString("cancelButton.Text");
            cancelSimpleToolStripMenuItem.Text = r.GetString("cancelSimpleToolStripMenuItem.Text");
            cancelToolStripMenuItem.Text = r.GetString("cancelToolStripMenuItem.Text");
            changeColorContextToolStripMenuItem.Text = r.GetString("changeColorContextToolStripMenuItem.Text");
            commentGroupBox.Text = r.GetString("commentGroupBox.Text");
            commitButton.Text = r.GetString("commitButton.Text");
            commitSimpleToolStripMenuItem.Text = r.GetString("commitSimpleToolStripMenuItem.Text");
            commitToolStripMenuItem.Text = r.GetString("commitToolStripMenuItem.Text");
            copyContextToolStripMenuItem.Text = r.GetString("copyContextToolStripMenuItem.Text");
            copySimpleToolStripMenuItem.Text = r.GetString("copySimpleToolStripMenuItem.Text");
            cutContextToolStripMenuItem.Text = r.GetString("cutContextToolStripMenuItem.Text");
            cutSimpleToolStripMenuItem.Text = r.GetString("cutSimpleToolStripMenuItem.Text");
            deleteAllRubiesContextToolStripMenuItem.Text = r.GetString("deleteAllRubiesContextToolStripMenuItem.Text");
            directionComboBox.Items[0] = r.GetString("directionComboBox.Items");
            directionComboBox.Items[1] = r.GetString("directionComboBox.Items1");
            editRubyContextToolStripMenuItem.Text = r.GetString("editRubyContextToolStripMenuItem.Text");
            insertDashContextToolStripMenuItem.Text = r.GetString("insertDashContextToolStripMenuItem.Text");
            insertStringMemory1SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory1SimpleToolStripMenuItem.Text");
            insertStringMemory1ToolStripMenuItem.Text = r.GetString("insertStringMemory1ToolStripMenuItem.Text");
            insertStringMemory2SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory2SimpleToolStripMenuItem.Text");
            insertStringMemory2ToolStripMenuItem.Text = r.GetString("insertStringMemory2ToolStripMenuItem.Text");
            insertStringMemory3SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory3SimpleToolStripMenuItem.Text");
            insertStringMemory3ToolStripMenuItem.Text = r.GetString("insertStringMemory3ToolStripMenuItem.Text");
            insertStringMemory4SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory4SimpleToolStripMenuItem.Text");
            insertStringMemory4ToolStripMenuItem.Text = r.GetString("insertStringMemory4ToolStripMenuItem.Text");
            insertStringMemory5SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory5SimpleToolStripMenuItem.Text");
            insertStringMemory5ToolStripMenuItem.Text = r.GetString("insertStringMemory5ToolStripMenuItem.Text");
            insertStringMemory6SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory6SimpleToolStripMenuItem.Text");
            insertStringMemory6ToolStripMenuItem.Text = r.GetString("insertStringMemory6ToolStripMenuItem.Text");
            insertStringMemory7SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory7SimpleToolStripMenuItem.Text");
            insertStringMemory7ToolStripMenuItem.Text = r.GetString("insertStringMemory7ToolStripMenuItem.Text");
            insertStringMemory8SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory8SimpleToolStripMenuItem.Text");
            insertStringMemory8ToolStripMenuItem.Text = r.GetString("insertStringMemory8ToolStripMenuItem.Text");
            insertStringMemory9SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory9SimpleToolStripMenuItem.Text");
            insertStringMemory9ToolStripMenuItem.Text = r.GetString("insertStringMemory9ToolStripMenuItem.Text");
            insertStringMemory10SimpleToolStripMenuItem.Text = r.GetString("insertStringMemory10SimpleToolStripMenuItem.Text");
            insertStringMemory10ToolStripMenuItem.Text = r.GetString("insertStringMemory10ToolStripMenuItem.Text");
            openColorDialogToolStripMenuItem.Text = r.GetString("openColorDialogToolStripMenuItem.Text");
            originalTextGroupBox.Text = r.GetString("originalTextGroupBox.Text");
            pasteContextToolStripMenuItem.Text = r.GetString("pasteContextToolStripMenuItem.Text");
            pasteSimpleToolStripMenuItem.Text = r.GetString("pasteSimpleToolStripMenuItem.Text");
            registerAsStringMemory1SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory1SimpleToolStripMenuItem.Text");
            registerAsStringMemory1ToolStripMenuItem.Text = r.GetString("registerAsStringMemory1ToolStripMenuItem.Text");
            registerAsStringMemory2SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory2SimpleToolStripMenuItem.Text");
            registerAsStringMemory2ToolStripMenuItem.Text = r.GetString("registerAsStringMemory2ToolStripMenuItem.Text");
            registerAsStringMemory3SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory3SimpleToolStripMenuItem.Text");
            registerAsStringMemory3ToolStripMenuItem.Text = r.GetString("registerAsStringMemory3ToolStripMenuItem.Text");
            registerAsStringMemory4SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory4SimpleToolStripMenuItem.Text");
            registerAsStringMemory4ToolStripMenuItem.Text = r.GetString("registerAsStringMemory4ToolStripMenuItem.Text");
            registerAsStringMemory5SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory5SimpleToolStripMenuItem.Text");
            registerAsStringMemory5ToolStripMenuItem.Text = r.GetString("registerAsStringMemory5ToolStripMenuItem.Text");
            registerAsStringMemory6SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory6SimpleToolStripMenuItem.Text");
            registerAsStringMemory6ToolStripMenuItem.Text = r.GetString("registerAsStringMemory6ToolStripMenuItem.Text");
            registerAsStringMemory7SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory7SimpleToolStripMenuItem.Text");
            registerAsStringMemory7ToolStripMenuItem.Text = r.GetString("registerAsStringMemory7ToolStripMenuItem.Text");
            registerAsStringMemory8SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory8SimpleToolStripMenuItem.Text");
            registerAsStringMemory8ToolStripMenuItem.Text = r.GetString("registerAsStringMemory8ToolStripMenuItem.Text");
            registerAsStringMemory9SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory9SimpleToolStripMenuItem.Text");
            registerAsStringMemory9ToolStripMenuItem.Text = r.GetString("registerAsStringMemory9ToolStripMenuItem.Text");
            registerAsStringMemory10SimpleToolStripMenuItem.Text = r.GetString("registerAsStringMemory10SimpleToolStripMenuItem.Text");
            registerAsStringMemory10ToolStripMenuItem.Text = r.GetString("registerAsStringMemory10ToolStripMenuItem.Text");
            selectAllSimpleToolStripMenuItem.Text = r.GetString("selectAllSimpleToolStripMenuItem.Text");
            selectAllToolStripMenuItem.Text = r.GetString("selectAllToolStripMenuItem.Text");
            stringMemoriesSimpleToolStripMenuItem.Text = r.GetString("stringMemoriesSimpleToolStripMenuItem.Text");
            stringMemoriesToolStripMenuItem.Text = r.GetString("stringMemoriesToolStripMenuItem.Text");
            // The main text box's Text is reset from resources along with the menus and labels,
            // even while a line is loaded.
            subTextEditingTextBox.Text = r.GetString("subTextEditingTextBox.Text");
            switchBoxDirectionContextToolStripMenuItem.Text = r.GetString("switchBoxDirectionContextToolStripMenuItem.Text");
            switchItalicContextToolStripMenuItem.Text = r.GetString("switchItalicContextToolStripMenuItem.Text");
            switchToGeneralColorBackwardToolStripMenuItem.Text = r.GetString("switchToGeneralColorBackwardToolStripMenuItem.Text");
            switchToGeneralColorForwardToolStripMenuItem.Text = r.GetString("switchToGeneralColorForwardToolStripMenuItem.Text");
            textGroupBox.Text = r.GetString("textGroupBox.Text");
            toolTip.SetToolTip(idTextBox, r.GetString("idTextBox.ToolTip"));
            toolTip.SetToolTip(titleTextBox, r.GetString("titleTextBox.ToolTip"));
            toolTip.SetToolTip(startTimeTextBox, r.GetString("startTimeTextBox.ToolTip"));
            toolTip.SetToolTip(endTimeTextBox, r.GetString("endTimeTextBox.ToolTip"));
            toolTip.SetToolTip(durationTextBox, r.GetString("durationTextBox.ToolTip"));
            toolTip.SetToolTip(changeColorButton, r.GetString("changeColorButton.ToolTip"));
            toolTip.SetToolTip(clearStylesButton, r.GetString("clearStylesButton.ToolTip"));
            toolTip.SetToolTip(editRubyButton, r.GetString("editRubyButton.ToolTip"));
            toolTip.SetToolTip(insertDashButton, r.GetString("insertDashButton.ToolTip"));
            toolTip.SetToolTip(switchBoxDirectionButton, r.GetString("switchBoxDirectionButton.ToolTip"));
            toolTip.SetToolTip(switchItalicButton, r.GetString("switchItalicButton.ToolTip"));
            toolTip.SetToolTip(directionComboBox, r.GetString("directionComboBox.ToolTip"));
            toolTip.SetToolTip(alignmentComboBox, r.GetString("alignmentComboBox.ToolTip"));
            toolTip.SetToolTip(arrangementComboBox, r.GetString("arrangementComboBox.ToolTip"));
            toolTip.SetToolTip(lengthTextBox, r.GetString("lengthTextBox.ToolTip"));
            toolTip.SetToolTip(maxLengthTextBox, r.GetString("maxLengthTextBox.ToolTip"));
            // The alignment items come from Properties.Resources, as in
            // directionComboBox_SelectedIndexChanged. The index counts assumed here, two for
            // vertical and three for horizontal, match that handler.
            if (directionComboBox.SelectedIndex == VerticalLineIndex)
            {
                alignmentComboBox.Items[0] = Properties.Resources.UpperRight;
                alignmentComboBox.Items[1] = Properties.Resources.UpperLeft;
            }
            else
            {
                alignmentComboBox.Items[0] = Properties.Resources.LowerLeft;
                alignmentComboBox.Items[1] = Properties.Resources.LowerCenter;
                alignmentComboBox.Items[2] = Properties.Resources.LowerRight;
            }

            // The designer strings set above for the italic and box-direction items are
            // overwritten by the state-dependent texts, repeating the choice made in
            // subTextEditingTextBox_SelectionChanged.
            if (subTextEditingTextBox.CanSwitchBoxDirection && subTextEditingTextBox.IsSelectionHorizontalBox)
            {
                switchBoxDirectionContextToolStripMenuItem.Text = Properties.Resources.CancelHorizontalInVerticalToolStrip;
                toolTip.SetToolTip(switchBoxDirectionButton, Properties.Resources.CancelHorizontalInVertical);
            }
            else
            {
                switchBoxDirectionContextToolStripMenuItem.Text = Properties.Resources.ApplyHorizontalInVerticalToolStrip;
                toolTip.SetToolTip(switchBoxDirectionButton, Properties.Resources.ApplyHorizontalInVertical);
            }
            if (subTextEditingTextBox.CanSwitchItalic && subTextEditingTextBox.SelectionItalic)
            {
                switchItalicContextToolStripMenuItem.Text = Properties.Resources.CancelItalicsToolStrip;
                toolTip.SetToolTip(switchItalicButton, Properties.Resources.CancelItalics);
            }
            else
            {
                switchItalicContextToolStripMenuItem.Text = Properties.Resources.ApplyItalicsToolStrip;
                toolTip.SetToolTip(switchItalicButton, Properties.Resources.ApplyItalics);
            }

            //表示するメニューのテキストを設定する。
            void act(ToolStripMenuItem menuItem, int index)
            {
                // Only empty slots are relabelled, with the same access-key digit the
                // StringMemories setter uses. Filled slots show the user's own string, which needs
                // no translation, and stringMemories must be set before a language change.
                if (string.IsNullOrEmpty(stringMemories[index]))
                {
                    menuItem.Text = Properties.Resources.Unregistered + " (&" + ((index + 1) % 10) + ")";
                }
            }
            act(stringMemory1ToolStripMenuItem, 0);
            act(stringMemory1SimpleToolStripMenuItem, 0);
            act(stringMemory2ToolStripMenuItem, 1);
            act(stringMemory2SimpleToolStripMenuItem, 1);
            act(stringMemory3ToolStripMenuItem, 2);
            act(stringMemory3SimpleToolStripMenuItem, 2);
            act(stringMemory4ToolStripMenuItem, 3);
            act(stringMemory4SimpleToolStripMenuItem, 3);
            act(stringMemory5ToolStripMenuItem, 4);
            act(stringMemory5SimpleToolStripMenuItem, 4);
            act(stringMemory6ToolStripMenuItem, 5);
            act(stringMemory6SimpleToolStripMenuItem, 5);
            act(stringMemory7ToolStripMenuItem, 6);
            act(stringMemory7SimpleToolStripMenuItem, 6);
            act(stringMemory8ToolStripMenuItem, 7);
            act(stringMemory8SimpleToolStripMenuItem, 7);
            act(stringMemory9ToolStripMenuItem, 8);
            act(stringMemory9SimpleToolStripMenuItem, 8);
            act(stringMemory10ToolStripMenuItem, 9);
            act(stringMemory10SimpleToolStripMenuItem, 9);
        }

        /// <summary>
        /// Disabled controls show no tool tip of their own, and the panel receives the mouse moves
        /// over them. The disabled time box's tip is therefore shown by hand at its centre.
        /// </summary>
        private void timeFlowLayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Control c = timeFlowLayoutPanel.GetChildAtPoint(e.Location);
            if (c != null)
            {
                // toolTipControl makes the tip show once. A new tip appears only after
                // toolTipControl has been cleared over empty panel space.
                if (!c.Enabled && toolTipControl == null)
                {
                    string s = toolTip.GetToolTip(c);
                    toolTip.Show(s, c, c.Width / 2, c.Height / 2);
                    toolTipControl = c;
                }
            }
            else
            {
                // When the pointer reaches empty panel space, the manually shown tip is hidden and
                // the slot is freed for the next disabled box.
                if (toolTipControl != null)
                {
                    toolTip.Hide(toolTipControl);
                    toolTipControl = null;
                }
            }
        }

        private void timeFlowLayoutPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //ダブルクリックしたテキストボックスを操作できるようにして、0を入力して、入力状態にする。
            Control c = timeFlowLayoutPanel.GetChildAtPoint(e.Location);
            // A disabled box gets no clicks itself, so the panel handles the double-click. Enabled
            // children are ignored, as are disabled children other than the two time boxes.
            if (c != null && !c.Enabled)
            {
                if (c == startTimeTextBox)
                {
                    // This has the same effect as SelectStartTextBox: enable the box, set zero,
                    // and focus it, so Commit will save a start time of zero unless it is edited.
                    startTimeTextBox.Enabled = true;
                    startTimeTextBox.SetTime(PlayTime.Zero, timeCode, frameUnit);
                    startTimeTextBox.Select();
                }
                else if (c == endTimeTextBox)
                {
                    // The end box gets the same treatment, ending up enabled at zero with focus.
                    endTimeTextBox.Enabled = true;
                    endTimeTextBox.SetTime(PlayTime.Zero, timeCode, frameUnit);
                    endTimeTextBox.Select();
                }
            }
        }
    }
}
