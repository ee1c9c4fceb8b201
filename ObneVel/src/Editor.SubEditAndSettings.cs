/*
 * Editor methods that start and end in-place editing of a subtitle row, plus setters that push
 * settings into the menus, grid columns, backup timer and update flags. The four update-forbid
 * flags are shared state: SetForbidUpdateSubs writes them all at once, and SetAssistant sets them
 * while it swaps in new data and a new assistant, then clears them. OnTimeCodeChanged enables menu
 * items by time-code format, and OnLanguageChanged rebuilds localized texts, including the rewind
 * and skip labels that SetSkipSpan also writes. Every method except the two On handlers reports
 * any exception through ErrMsg.Show and returns normally.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ZaltaLix;
using SyveRex;
using BrariDex;
using SeldaVex;

namespace ObneVel
{
    /// <summary>
    /// プレイヤーです
    /// </summary>
    public partial class Editor : Player
    {
        /// <summary>
        /// 字幕の変更を開始します
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        public void BeginSubEdit(object sender, EventArgs e)
        {
            try
            {
                // The grid's current row index is used directly as an index into data.SubData, so
                // grid rows must be in the same order as that list. A locked row does nothing.
                // With no current cell, CurrentCell is null and the resulting exception goes to
                // the catch below.
                if (!(data.SubData[subDataGridView.CurrentCell.RowIndex].IsLocked))
                {
                    SwitchSubGridForEditingControlEnabled(true);
                    subEditingControl.SelectTextBox();
                }
            }
            catch (Exception err)
            {
                // Errors are shown with the executing assembly and current method and are not
                // rethrown, so the handler always returns normally to the caller.
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕の変更を終了します
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void EndSubEdit(object sender, EventArgs e)
        {
            try
            {
                // Turning the editing control off and then focusing the grid hands keyboard input
                // back to the table, undoing what BeginSubEdit switched on.
                SwitchSubGridForEditingControlEnabled(false);
                subDataGridView.Focus();
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 表示単位が変更されたときの処理をします。
        /// </summary>
        /// <param name="timeCode">変更された表示単位</param>
        public void OnTimeCodeChanged(TimeCode timeCode)
        {
            // The menus fall into three groups: the first is enabled for every format except DeciSeconds.
            bool enabled = timeCode != TimeCode.DeciSeconds;
            timeCodeSettingToolStripMenuItem.Enabled = enabled;
            exportToSamiToolStripMenuItem.Enabled = enabled;
            exportToWebVttToolStripMenuItem.Enabled = enabled;
            exportToXlsSubToolStripMenuItem.Enabled = enabled;
            exportToOdsSubToolStripMenuItem.Enabled = enabled;
            // The second group needs the first condition and also excludes MilliSeconds, so it is enabled
            // only when the format is neither DeciSeconds nor MilliSeconds.
            enabled = enabled && (timeCode != TimeCode.MilliSeconds);
            exportToCastToolStripMenuItem.Enabled = enabled;
            exportToLambdaToolStripMenuItem.Enabled = enabled;
            importFromLambdaToolStripMenuItem.Enabled = enabled;
            // The inversion applies to the narrowed flag, so the third group is enabled exactly
            // when the format is DeciSeconds or MilliSeconds. Adding a new format changes which group it falls into.
            enabled = !enabled;
            exportToOxcToolStripMenuItem.Enabled = enabled;
            importFromWebVttToolStripMenuItem.Enabled = enabled;
            importFromElraRoCsvToolStripMenuItem.Enabled = enabled;
            openDvdToolStripMenuItem.Enabled = enabled;
            openAudioCdToolStripMenuItem.Enabled = enabled;
            // This item depends only on NonDropFrames29_97 and ignores the grouping above.
            importFromNabToolStripMenuItem.Enabled = (timeCode == TimeCode.NonDropFrames29_97);
            UpdateWindowTitle();
        }

        /// <summary>
        /// 字幕、ガイド及びシグ準備の更新を妨げます
        /// </summary>
        /// <param name="value">フラグ</param>
        public void SetForbidUpdateSubs(bool value)
        {
            try
            {
                // All four flags get the same value. SetAssistant clears all four at its end, so a
                // true value set here does not survive a later successful SetAssistant call.
                isForbiddenUpdateSub = value;
                isForbiddenUpdateSub2 = value;
                isForbiddenUpdateGuide = value;
                isForbiddenUpdateSign = value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 描画を妨げます
        /// </summary>
        /// <param name="value">フラグ</param>
        public void SetForbidPaint(bool value)
        {
            try
            {
                isForbiddenPaint = value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// スクロールを妨げます
        /// </summary>
        /// <param name="value">フラグ</param>
        public void SetForbidScroll(bool value)
        {
            try
            {
                isForbiddenScroll = value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ガイドパネルの可視状態を設定します
        /// </summary>
        /// <param name="value">表示中フラグ</param>
        public void SetGuidePanelVisible(bool value)
        {
            try
            {
                // Panel2Collapsed is the inverse of visibility: passing true expands the second
                // panel of the split container, and passing false collapses it.
                screenSplitContainer.Panel2Collapsed = !value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// テーブルの折り返しを設定します
        /// </summary>
        /// <param name="value">折り返し</param>
        public void SetGridWordWrap(bool value)
        {
            try
            {
                DataGridViewTriState mode;
                // The bool maps to an explicit True or False, never NotSet, so each column's own
                // style fixes its wrap mode instead of inheriting one.
                if (value)
                {
                    mode = DataGridViewTriState.True;
                }
                else
                {
                    mode = DataGridViewTriState.False;
                }
                // This column list matches the one in SetGridFont and covers the subtitle, sign
                // and guide-media tables. A column added to one method also needs adding to the
                // other.
                subIdColumn.DefaultCellStyle.WrapMode = mode;
                subTitleColumn.DefaultCellStyle.WrapMode = mode;
                subStartColumn.DefaultCellStyle.WrapMode = mode;
                subEndColumn.DefaultCellStyle.WrapMode = mode;
                subDurationColumn.DefaultCellStyle.WrapMode = mode;
                subLengthPerSecColumn.DefaultCellStyle.WrapMode = mode;
                subOriginalTextColumn.DefaultCellStyle.WrapMode = mode;
                subTextColumn.DefaultCellStyle.WrapMode = mode;
                subCommentColumn.DefaultCellStyle.WrapMode = mode;
                signIdColumn.DefaultCellStyle.WrapMode = mode;
                signTitleColumn.DefaultCellStyle.WrapMode = mode;
                signStartColumn.DefaultCellStyle.WrapMode = mode;
                signEndColumn.DefaultCellStyle.WrapMode = mode;
                signDurationColumn.DefaultCellStyle.WrapMode = mode;
                signStartInSignVideoColumn.DefaultCellStyle.WrapMode = mode;
                signFileNameColumn.DefaultCellStyle.WrapMode = mode;
                signCommentColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaIdColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaTitleColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaStartColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaFileNameColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaPhoneticColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaVoiceColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaSpeedColumn.DefaultCellStyle.WrapMode = mode;
                guideMediaCommentColumn.DefaultCellStyle.WrapMode = mode;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// テーブルのフォントを設定します
        /// </summary>
        /// <param name="value">フォント</param>
        public void SetGridFont(Font value)
        {
            try
            {
                // The one Font object passed in is assigned to every column's default style, so
                // all three tables use the same instance.
                subIdColumn.DefaultCellStyle.Font = value;
                subTitleColumn.DefaultCellStyle.Font = value;
                subStartColumn.DefaultCellStyle.Font = value;
                subEndColumn.DefaultCellStyle.Font = value;
                subDurationColumn.DefaultCellStyle.Font = value;
                subLengthPerSecColumn.DefaultCellStyle.Font = value;
                subOriginalTextColumn.DefaultCellStyle.Font = value;
                subTextColumn.DefaultCellStyle.Font = value;
                subCommentColumn.DefaultCellStyle.Font = value;
                signIdColumn.DefaultCellStyle.Font = value;
                signTitleColumn.DefaultCellStyle.Font = value;
                signStartColumn.DefaultCellStyle.Font = value;
                signEndColumn.DefaultCellStyle.Font = value;
                signDurationColumn.DefaultCellStyle.Font = value;
                signStartInSignVideoColumn.DefaultCellStyle.Font = value;
                signFileNameColumn.DefaultCellStyle.Font = value;
                signCommentColumn.DefaultCellStyle.Font = value;
                guideMediaIdColumn.DefaultCellStyle.Font = value;
                guideMediaTitleColumn.DefaultCellStyle.Font = value;
                guideMediaStartColumn.DefaultCellStyle.Font = value;
                guideMediaFileNameColumn.DefaultCellStyle.Font = value;
                guideMediaPhoneticColumn.DefaultCellStyle.Font = value;
                guideMediaVoiceColumn.DefaultCellStyle.Font = value;
                guideMediaSpeedColumn.DefaultCellStyle.Font = value;
                guideMediaCommentColumn.DefaultCellStyle.Font = value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 早送りするスパンをセットします
        /// </summary>
        /// <param name="value">時間</param>
        public void SetSkipSpan(SeldaVex.TimeSpan value)
        {
            try
            {
                // Both labels are built from value.Value through resource format strings.
                // OnLanguageChanged rebuilds them from the config's SkipSpanValue, so the two need
                // the same value for the text to stay consistent.
                rewindToolStripMenuItem.Text = string.Format(Properties.Resources.RewindFormat, value.Value);
                skipToolStripMenuItem.Text = string.Format(Properties.Resources.SkipFormat, value.Value);
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// バックアップの有効無効状態を設定します
        /// </summary>
        /// <param name="value">フラグ</param>
        public void SetAutoBackupEnabled(bool value)
        {
            try
            {
                // Only the timer's running state changes here. The interval is set separately by
                // SetAutoBackupInterval.
                backupTimer.Enabled = value;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// バックアップの間隔を設定します
        /// </summary>
        /// <param name="value">間隔</param>
        public void SetAutoBackupInterval(SeldaVex.TimeSpan value)
        {
            try
            {
                // value.Value is treated as seconds and scaled to milliseconds, and the int cast
                // drops any fraction. For example, 2.5 gives 2500 and 0.0004 gives 0.
                backupTimer.Interval = (int)(value.Value * 1000d);
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 字幕出力を設定します
        /// </summary>
        /// <param name="_data">字幕及びシグ及びガイド</param>
        public void SetAssistant(ZentalioData _data)
        {
            try
            {
                // isUpdatingAssistant stays true for the whole swap and is cleared only on the
                // last line, after every step has succeeded.
                isUpdatingAssistant = true;
                // data is replaced before the wait below, so anything that reads the field from
                // this point on gets the new object.
                data = _data;
                // Repeats until no update reports that it is running and all four forbid flags are
                // true. A forbid flag is set only while its matching isUpdating flag is false, so
                // an update already in progress is left to finish first.
                do
                {
                    if (!isUpdatingSub) isForbiddenUpdateSub = true;
                    if (!isUpdatingSub2) isForbiddenUpdateSub2 = true;
                    if (!isUpdatingGuide) isForbiddenUpdateGuide = true;
                    if (!isUpdatingSign) isForbiddenUpdateSign = true;
                } while (isUpdatingSub || isUpdatingSub2 || isUpdatingGuide || isUpdatingSign || !isForbiddenUpdateSub || !isForbiddenUpdateSub2 || !isForbiddenUpdateGuide || !isForbiddenUpdateSign);
                // The flags are set again here and stay true while the assistant is replaced and
                // the data redrawn.
                isForbiddenUpdateSub = true;
                isForbiddenUpdateSub2 = true;
                isForbiddenUpdateGuide = true;
                isForbiddenUpdateSign = true;
                // The old assistant stops its guide and sign playback before its reference is
                // dropped.
                if (assistant != null)
                {
                    assistant.StopGuide();
                    assistant.StopSign();
                    assistant = null;
                }
                // The new assistant is built from the new data and initialized before config,
                // screen and signPanel, because each of those receives it during its own
                // Initialize call.
                assistant = data.ToAssistant();
                assistant.Initialize(this, dshow, screen, captionPanel, signPanel, ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG, SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG, config);
                config.Initialize(edition, this, dshow, assistant, timeShiftForm, videoSizeForm, fontSizeForm, volumeForm);
                screen.Initialize(dshow, assistant);
                signPanel.Initialize(assistant);
                ((EditorConfig)config).TimeCode = data.TimeCode;
                ((EditorConfig)config).FrameUnit = data.FrameUnit;
                // The font-size button is enabled only when media is loaded (MediaKind is not
                // None) and the new assistant uses the config font.
                fontSizeButton.Enabled = ((dshow.MediaKind != EnumMediaKind.None) && (assistant.UseConfigFont));
                // The config has just taken the data's TimeCode and FrameUnit. The redraw then
                // runs while all four updates are still forbidden.
                data.Redraw();
                // Updates are allowed again only after the redraw. If any earlier step throws, the
                // catch only reports the error, so the four flags and isUpdatingAssistant keep
                // their true values.
                isForbiddenUpdateSub = false;
                isForbiddenUpdateSub2 = false;
                isForbiddenUpdateGuide = false;
                isForbiddenUpdateSign = false;
                isUpdatingAssistant = false;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 言語が変更されたときの処理をします
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        protected override void OnLanguageChanged(object sender, EventArgs e)
        {
            UpdateWindowTitle();
            // The skip span is read from the config, not from the last SetSkipSpan argument, and
            // the labels are rebuilt with the new language's format strings.
            double skipSpanValue = ((EditorConfig)config).SkipSpanValue;
            rewindToolStripMenuItem.Text = string.Format(Properties.Resources.RewindFormat, skipSpanValue);
            skipToolStripMenuItem.Text = string.Format(Properties.Resources.SkipFormat, skipSpanValue);
            // The accessible names and tooltips of the four buttons use the same resource strings,
            // so screen-reader text and hover text stay in step.
            backToPrevFrameButton.AccessibleName = Properties.Resources.FrameRewind;
            goToNextFrameButton.AccessibleName = Properties.Resources.FrameAdvance;
            speedRatioButton.AccessibleName = Properties.Resources.ChangeSpeed;
            equalizerButton.AccessibleName = Properties.Resources.GraphicEqualizer;
            toolTip.SetToolTip(backToPrevFrameButton, Properties.Resources.FrameRewind);
            toolTip.SetToolTip(goToNextFrameButton, Properties.Resources.FrameAdvance);
            toolTip.SetToolTip(speedRatioButton, Properties.Resources.ChangeSpeed);
            toolTip.SetToolTip(equalizerButton, Properties.Resources.GraphicEqualizer);
            // The insert menu text depends on whether the row held by dataManager was copied or
            // cut, as reported by IsCopyRow.
            insertRowFromClipboardToolStripMenuItem.Text = dataManager.IsCopyRow ? Properties.Resources.InsertCopiedRow : Properties.Resources.InsertCutRow;
            // The base handler runs after the editor's own texts have been updated.
            base.OnLanguageChanged(sender, e);
        }
    }
}
