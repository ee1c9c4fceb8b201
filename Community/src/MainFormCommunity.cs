/*
 * Builds the main window of the Community edition and hands its controls to an Editor. The
 * constructor runs InitializeComponent, which creates the menus, the player control panel, the
 * video and caption panels, three grids, an editing control and a collapsed wave area, and wires
 * the Load and version-information handlers. MainForm_Load then passes the edition value and
 * nearly every control, by position, to the Editor constructor. It may also show a registration
 * dialog. Apart from version information, no menu item or button gets a Click handler here, so any
 * other behaviour has to come from the Editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;
using ZaltaLix;
using ObneVel;

namespace おこ助Community
{
    /// <summary>
    /// Subclass of MainForm that supplies the Community edition's layout and passes its controls to
    /// an Editor when the form loads.
    /// </summary>
    public class MainFormCommunity : MainForm
    {
        /// <summary>
        /// Assigned once in MainForm_Load and never read in this class. Holding the reference keeps
        /// the Editor reachable for as long as the form lives. It stays null if the Editor
        /// constructor throws.
        /// </summary>
        private Editor editor;

        //------
        //構築
        //------

        public MainFormCommunity()
        {
            // Must run before Load fires. It assigns every control field that MainForm_Load passes
            // to Editor, and it subscribes MainForm_Load to Load, so the form has no Load handling
            // without it.
            this.InitializeComponent();
        }


        //------
        //処理
        //------

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // A single try covers both the Editor construction and the registration dialog. If
            // either throws, the error goes to ErrMsg.Show and Load returns normally, so the form
            // still appears, possibly without an editor. The Editor arguments are purely
            // positional and grouped by the Japanese section comments: menu, DVD, file, edit,
            // media, tool, help, then frame controls, grids, columns and context menus. Inserting,
            // removing or reordering a single argument shifts every later one onto the wrong
            // parameter. Each `new ToolStripMenuItem()`, `new Button()` or `new
            // DataGridViewTextBoxColumn()` fills a slot for which this form has no control. These
            // instances belong to no menu or container here, so the user cannot reach them.
            try
            {
                //エディター
                this.editor = new Editor
                (
                    EnumEdition.OkosukeCommunity,
                    0,

                    //メインフォーム
                    this,

                    //メニュー
                    this.menuStrip,

                    //DVD
                    this.openDvdToolStripMenuItem,
                    this.openAudioCdToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),

                    //ファイル
                    this.createNewToolStripMenuItem,
                    this.openOxkFileToolStripMenuItem,
                    this.openBackupFileToolStripMenuItem,
                    this.saveToolStripMenuItem,
                    this.saveWithNameToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.importFromOxkToolStripMenuItem,
                    this.importWritingTextToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.exportToOxvToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.closeToolStripMenuItem,

                    //編集
                    this.editValueToolStripMenuItem,
                    this.commitToolStripMenuItem,
                    this.cancelEditingToolStripMenuItem,
                    this.undoToolStripMenuItem,
                    this.redoToolStripMenuItem,
                    this.cutToolStripMenuItem,
                    this.copyToolStripMenuItem,
                    this.pasteToolStripMenuItem,
                    this.deleteToolStripMenuItem,
                    this.findToolStripMenuItem,
                    new ToolStripMenuItem(),
                    this.selectAllToolStripMenuItem,

                    //メディア
                    //  コントロール
                    this.playToolStripMenuItem,
                    this.pauseToolStripMenuItem,
                    this.stopToolStripMenuItem,
                    this.rewindToolStripMenuItem,
                    this.skipToolStripMenuItem,

                    //  フレーム操作
                    this.frameControlToolStripMenuItem,
                    this.backToPrevFrameToolStripMenuItem,
                    this.goToNextFrameToolStripMenuItem,
                    this.playCurrentFrameToolStripMenuItem,

                    //  ジャンプ
                    this.jumpToolStripMenuItem,
                    this.jumpToSelectedRowStartToolStripMenuItem,
                    this.jumpToSelectedRowEndToolStripMenuItem,
                    this.playPrevChapterToolStripMenuItem,
                    this.playNextChapterToolStripMenuItem,

                    //  DVDメニュー
                    this.showDvdMenuToolStripMenuItem,
                    this.showRootMenuToolStripMenuItem,
                    this.showTitleMenuToolStripMenuItem,
                    this.showSubpictureMenuToolStripMenuItem,
                    this.showAudioMenuToolStripMenuItem,
                    this.showChapterMenuToolStripMenuItem,
                    this.showAngleMenuToolStripMenuItem,

                    //  その他
                    this.timeSearchToolStripMenuItem,
                    this.bookmarkToolStripMenuItem,
                    this.applyFullScreenToolStripMenuItem,
                    this.releaseFullScreenToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),

                    //ツール
                    this.configToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.timeShiftEditToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.sortByStartTimeToolStripMenuItem,
                    this.renumberSubtitlesToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),

                    //ヘルプ
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.showOkosukeWebPageToolStripMenuItem,

                    //外枠・コントロール
                    this.splitContainer,
                    this.screenSplitContainer,
                    this.controlPanel,
                    this.speedRatioButton,
                    this.playButton,
                    this.pauseButton,
                    this.stopButton,
                    this.playPrevChapterButton,
                    this.playNextChapterButton,
                    this.backToPrevFrameButton,
                    this.goToNextFrameButton,
                    this.positionPanel,
                    this.seekBar,
                    this.applyFullScreenButton,
                    this.releaseFullScreenButton,
                    new Button(),
                    this.videoSizeButton,
                    this.fontSizeButton,
                    this.volumeButton,
                    this.equalizerButton,
                    this.screenPanel,
                    this.captionPanel,
                    this.signPanel,
                    this.guidePanel,
                    this.toolControl,
                    this.subEditingSplitContainer,
                    this.subDataGridView,
                    this.subLockedColumn,
                    this.subIdColumn,
                    new DataGridViewTextBoxColumn(),
                    this.subStartColumn,
                    this.subEndColumn,
                    this.subDurationColumn,
                    this.subLengthPerSecColumn,
                    this.subLayoutColumn,
                    this.subOriginalTextColumn,
                    this.subTextColumn,
                    this.subCommentColumn,
                    this.subEditButton,
                    this.expandSubEditingAreaButton,
                    this.collapseSubEditingAreaButton,
                    this.subEditingControl,
                    this.signDataGridView,
                    this.signIdColumn,
                    this.signTitleColumn,
                    this.signStartColumn,
                    this.signEndColumn,
                    this.signDurationColumn,
                    this.signStartInSignVideoColumn,
                    this.signFileNameColumn,
                    this.signCommentColumn,
                    this.guideMediaDataGridView,
                    this.guideMediaIdColumn,
                    this.guideMediaTitleColumn,
                    this.guideMediaStartColumn,
                    this.guideMediaFileNameColumn,
                    this.guideMediaPhoneticColumn,
                    this.guideMediaVoiceColumn,
                    this.guideMediaSpeedColumn,
                    this.guideMediaCommentColumn,
                    this.writePanel,
                    this.cellsContextMenuStrip,
                    this.editValueCellsToolStripMenuItem,
                    this.cutCellsToolStripMenuItem,
                    this.copyCellsToolStripMenuItem,
                    this.pasteCellsToolStripMenuItem,
                    this.deleteCellsToolStripMenuItem,
                    this.selectRowToolStripMenuItem,
                    this.rowsContextMenuStrip,
                    this.cutRowToolStripMenuItem,
                    this.copyRowToolStripMenuItem,
                    this.insertRowFromClipboardToolStripMenuItem,
                    this.insertRowFromClipboardPreviousToolStripMenuItem,
                    this.insertRowFromClipboardNextToolStripMenuItem,
                    this.insertDefaultRowToolStripMenuItem,
                    this.insertDefaultRowPreviousToolStripMenuItem,
                    this.insertDefaultRowNextToolStripMenuItem,
                    this.deleteRowToolStripMenuItem,
                    this.joinRowsToolStripMenuItem,
                    this.splitRowToolStripMenuItem,
                    this.splitRowWithCopyToolStripMenuItem,
                    this.splitRowWithFirstLineEndToolStripMenuItem,
                    this.toolStripSeparatorR1,
                    this.italicizeRowToolStripMenuItem,
                    this.changeColorRowToolStripMenuItem,
                    this.switchToGeneralColorForwardRowToolStripMenuItem,
                    this.switchToGeneralColorBackwardRowToolStripMenuItem,
                    this.changeColorWithDialogRowToolStripMenuItem,
                    this.changeAlignmentRowsToolStripMenuItem,
                    this.changeAlignmentToBottomLeftRowsToolStripMenuItem,
                    this.changeAlignmentToBottomCenterRowsToolStripMenuItem,
                    this.changeAlignmentToBottomRightRowsToolStripMenuItem,
                    this.changeAlignmentToRightTopRowsToolStripMenuItem,
                    this.changeAlignmentToLeftTopRowsToolStripMenuItem,
                    this.changeArrangementRowsToolStripMenuItem,
                    this.changeArrangementToHeadRowsToolStripMenuItem,
                    this.changeArrangementToCenterRowsToolStripMenuItem,
                    this.changeArrangementToFootRowsToolStripMenuItem,
                    new ToolStripMenuItem(),
                    this.takeSubTextToOriginalTextToolStripMenuItem,
                    this.moveSubTextToOriginalTextToolStripMenuItem,
                    this.copySubTextToOriginalTextToolStripMenuItem,
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    new ToolStripMenuItem(),
                    this.changeTitleToolStripMenuItem,
                    this.switchLockedToolStripMenuItem,
                    this.lockRowToolStripMenuItem,
                    this.unlockRowToolStripMenuItem,
                    this.swapLockedAllToolStripMenuItem,
                    this.unlockAllRowsToolStripMenuItem,
                    this.toolTip,
                    this.openMediaFileWithSoundToolStripMenuItem,
                    this.openMediaFileWithoutSoundToolStripMenuItem,
                    this.showWaveToolStripMenuItem,
                    this.hideWaveToolStripMenuItem,
                    this.waveSplitContainer,
                    this.soundWavePanel
                );

                // RegisterBrowseForm の表示を試みる。
                if (RegisterBrowseForm.ShouldShow == true)
                {
                    // ShowDialog does not dispose a form when it closes, so the using block is
                    // what releases the dialog's window handle and resources. The dialog only
                    // appears when the static ShouldShow property returns true.
                    using (RegisterBrowseForm browseForm = new RegisterBrowseForm())
                    {
                        // Only an OK result leads to the write below. Cancel, or closing the
                        // dialog any other way, writes nothing.
                        if (browseForm.ShowDialog() == DialogResult.OK)
                        {
                            // Static call made after the dialog has returned OK but while it is
                            // still inside its using block, before disposal.
                            RegisterBrowseForm.WriteRegisteredFile();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported together with the executing assembly and the current
                // method, both found by reflection, so the report names where it failed. The
                // exception is not rethrown.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// This handler is subscribed in InitializeComponent. The version menu item is deliberately
        /// left out of the Editor argument list, and this form handles it directly.
        /// </summary>
        private void versionInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as Load: any failure while showing the version dialog is reported
            // through ErrMsg.Show and then swallowed.
            try
            {
                // Passes the executing assembly, which is this Community executable and not a
                // library, with null as the second argument.
                VerInfo.Show(Assembly.GetExecutingAssembly(), null);
            }
            catch (Exception ex)
            {
                // Reports the failure with this handler's own MethodInfo, so the error names the
                // version handler rather than Load.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
            }
        }

        //Windows フォーム デザイナー

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Standard Windows Forms dispose pattern. Managed components are released only when
        /// disposing is true, not on a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // `components` is null only if InitializeComponent never ran. The null check keeps
            // Dispose from throwing in that case.
            if (disposing && (components != null))
            {
                // Disposes the toolTip and both context menu strips, which were created with
                // `this.components` as their container. Child controls are not covered here;
                // base.Dispose handles them.
                components.Dispose();
            }

            // Must always run, even when components is null, so that the form's handle and its
            // child controls are released.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormCommunity));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openOxkFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.openBackupFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importWritingTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importFromOxkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveWithNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToOxvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelEditingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMediaFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMediaFileWithSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMediaFileWithoutSoundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDvdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAudioCdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.playToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.jumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.jumpToSelectedRowStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jumpToSelectedRowEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rewindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playPrevChapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playNextChapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frameControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playCurrentFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backToPrevFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToNextFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDvdMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRootMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTitleMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSubpictureMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAudioMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showChapterMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAngleMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.applyFullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseFullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showWaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideWaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.bookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeShiftEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByStartTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renumberSubtitlesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOkosukeWebPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.versionInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cellsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editValueCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorC1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorC2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rowsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowFromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowFromClipboardPreviousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowFromClipboardNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertDefaultRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertDefaultRowPreviousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertDefaultRowNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.joinRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitRowWithCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitRowWithFirstLineEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorR1 = new System.Windows.Forms.ToolStripSeparator();
            this.italicizeRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToGeneralColorForwardRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToGeneralColorBackwardRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorWithDialogRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToHorizontalRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToBottomLeftRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToBottomCenterRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToBottomRightRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToVerticalRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToRightTopRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAlignmentToLeftTopRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeArrangementRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeArrangementToHeadRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeArrangementToCenterRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeArrangementToFootRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.takeSubTextToOriginalTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveSubTextToOriginalTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySubTextToOriginalTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchLockedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockAllRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.soundWavePanel = new System.Windows.Forms.Panel();
            this.waveSplitContainer = new System.Windows.Forms.SplitContainer();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.applyFullScreenButton = new System.Windows.Forms.Button();
            this.releaseFullScreenButton = new System.Windows.Forms.Button();
            this.equalizerButton = new System.Windows.Forms.Button();
            this.speedRatioButton = new System.Windows.Forms.Button();
            this.videoSizeButton = new System.Windows.Forms.Button();
            this.volumeButton = new System.Windows.Forms.Button();
            this.fontSizeButton = new System.Windows.Forms.Button();
            this.positionPanel = new System.Windows.Forms.Panel();
            this.playNextChapterButton = new System.Windows.Forms.Button();
            this.goToNextFrameButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.playButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.playPrevChapterButton = new System.Windows.Forms.Button();
            this.backToPrevFrameButton = new System.Windows.Forms.Button();
            this.seekBar = new System.Windows.Forms.TrackBar();
            this.screenSplitContainer = new System.Windows.Forms.SplitContainer();
            this.screenPanel = new ZaltaLix.ScreenPanel();
            this.signPanel = new ZaltaLix.SubScreenPanel();
            this.captionPanel = new System.Windows.Forms.Panel();
            this.guidePanel = new System.Windows.Forms.Panel();
            this.editingPanel = new System.Windows.Forms.Panel();
            this.subEditingSplitContainer = new System.Windows.Forms.SplitContainer();
            this.subDataGridView = new ObneVel.Grid();
            this.subLockedColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.subIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subStartColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subEndColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subDurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subLengthPerSecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subLayoutColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.subTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subOriginalTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subCommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expandSubEditingAreaButton = new System.Windows.Forms.Button();
            this.collapseSubEditingAreaButton = new System.Windows.Forms.Button();
            this.subEditButton = new System.Windows.Forms.Button();
            this.subEditingControl = new ObneVel.SubEditingControl();
            this.signDataGridView = new ObneVel.Grid();
            this.signIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signTitleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signStartColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signEndColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signDurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signStartInSignVideoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signFileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signFileRefColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.signCommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaDataGridView = new ObneVel.Grid();
            this.guideMediaIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaTitleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaStartColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaFileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaFileRefColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.guideMediaPhoneticColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaVoiceColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.guideMediaSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guideMediaCommentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.writePanel = new ObneVel.WritePanel();
            this.toolControl = new ObneVel.ToolControl();
            this.swapLockedAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorR2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparatorR3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip.SuspendLayout();
            this.cellsContextMenuStrip.SuspendLayout();
            this.rowsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveSplitContainer)).BeginInit();
            this.waveSplitContainer.Panel1.SuspendLayout();
            this.waveSplitContainer.Panel2.SuspendLayout();
            this.waveSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.controlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seekBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.screenSplitContainer)).BeginInit();
            this.screenSplitContainer.Panel1.SuspendLayout();
            this.screenSplitContainer.Panel2.SuspendLayout();
            this.screenSplitContainer.SuspendLayout();
            this.editingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subEditingSplitContainer)).BeginInit();
            this.subEditingSplitContainer.Panel1.SuspendLayout();
            this.subEditingSplitContainer.Panel2.SuspendLayout();
            this.subEditingSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.signDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideMediaDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.mediaToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1264, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewToolStripMenuItem,
            this.openFileToolStripMenuItem,
            this.saveFileToolStripMenuItem,
            this.toolStripSeparator11,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.fileToolStripMenuItem.Text = "ファイル (&F)";
            // 
            // createNewToolStripMenuItem
            // 
            this.createNewToolStripMenuItem.Name = "createNewToolStripMenuItem";
            this.createNewToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.createNewToolStripMenuItem.Text = "新規作成 (&N)";
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openOxkFileToolStripMenuItem,
            this.toolStripSeparator12,
            this.openBackupFileToolStripMenuItem,
            this.importWritingTextToolStripMenuItem,
            this.toolStripSeparator1,
            this.importFromOxkToolStripMenuItem});
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.openFileToolStripMenuItem.Text = "開く (&O)";
            // 
            // openOxkFileToolStripMenuItem
            // 
            this.openOxkFileToolStripMenuItem.Name = "openOxkFileToolStripMenuItem";
            this.openOxkFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openOxkFileToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.openOxkFileToolStripMenuItem.Text = "ファイルを開く (&O)";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(200, 6);
            // 
            // openBackupFileToolStripMenuItem
            // 
            this.openBackupFileToolStripMenuItem.Name = "openBackupFileToolStripMenuItem";
            this.openBackupFileToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.openBackupFileToolStripMenuItem.Text = "バックアップを開く (&B)";
            // 
            // importWritingTextToolStripMenuItem
            // 
            this.importWritingTextToolStripMenuItem.Name = "importWritingTextToolStripMenuItem";
            this.importWritingTextToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.importWritingTextToolStripMenuItem.Text = "書き起こしテキストを開く (&T)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // importFromOxkToolStripMenuItem
            // 
            this.importFromOxkToolStripMenuItem.Name = "importFromOxkToolStripMenuItem";
            this.importFromOxkToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.importFromOxkToolStripMenuItem.Text = "oxkファイルをインポート (&K)";
            // 
            // saveFileToolStripMenuItem
            // 
            this.saveFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveWithNameToolStripMenuItem,
            this.toolStripSeparator13,
            this.exportToOxvToolStripMenuItem});
            this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
            this.saveFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.saveFileToolStripMenuItem.Text = "保存する (&S)";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.saveToolStripMenuItem.Text = "上書き保存 (&S)";
            // 
            // saveWithNameToolStripMenuItem
            // 
            this.saveWithNameToolStripMenuItem.Name = "saveWithNameToolStripMenuItem";
            this.saveWithNameToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.saveWithNameToolStripMenuItem.Text = "名前を付けて保存 (&A)";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(211, 6);
            // 
            // exportToOxvToolStripMenuItem
            // 
            this.exportToOxvToolStripMenuItem.Name = "exportToOxvToolStripMenuItem";
            this.exportToOxvToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.exportToOxvToolStripMenuItem.Text = "おとみ、おきく形式で保存 (&V)";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(139, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.closeToolStripMenuItem.Text = "終了 (&X)";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editValueToolStripMenuItem,
            this.commitToolStripMenuItem,
            this.cancelEditingToolStripMenuItem,
            this.toolStripSeparator21,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator22,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator23,
            this.findToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.editToolStripMenuItem.Text = "編集 (&E)";
            // 
            // editValueToolStripMenuItem
            // 
            this.editValueToolStripMenuItem.Name = "editValueToolStripMenuItem";
            this.editValueToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.editValueToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.editValueToolStripMenuItem.Text = "セル値を編集 (&E)";
            // 
            // commitToolStripMenuItem
            // 
            this.commitToolStripMenuItem.Name = "commitToolStripMenuItem";
            this.commitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
            | System.Windows.Forms.Keys.Back)
            | System.Windows.Forms.Keys.Control)));
            this.commitToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.commitToolStripMenuItem.Text = "編集を確定 (&E)";
            // 
            // cancelEditingToolStripMenuItem
            // 
            this.cancelEditingToolStripMenuItem.Name = "cancelEditingToolStripMenuItem";
            this.cancelEditingToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
            | System.Windows.Forms.Keys.Back)
            | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.Control)));
            this.cancelEditingToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.cancelEditingToolStripMenuItem.Text = "編集をキャンセル (&X)";
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(260, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.undoToolStripMenuItem.Text = "元に戻す (&U)";
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.redoToolStripMenuItem.Text = "やり直し (&R)";
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(260, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.cutToolStripMenuItem.Text = "切り取り (&T)";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.copyToolStripMenuItem.Text = "コピー (&C)";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.pasteToolStripMenuItem.Text = "貼り付け (&P)";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.deleteToolStripMenuItem.Text = "削除 (&D)";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.selectAllToolStripMenuItem.Text = "すべて選択 (&A)";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(260, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
            this.findToolStripMenuItem.Text = "検索・置換 (&F)";
            // 
            // mediaToolStripMenuItem
            // 
            this.mediaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMediaToolStripMenuItem,
            this.toolStripSeparator31,
            this.playToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripSeparator32,
            this.jumpToolStripMenuItem,
            this.frameControlToolStripMenuItem,
            this.showDvdMenuToolStripMenuItem,
            this.toolStripSeparator33,
            this.applyFullScreenToolStripMenuItem,
            this.releaseFullScreenToolStripMenuItem,
            this.showWaveToolStripMenuItem,
            this.hideWaveToolStripMenuItem});
            this.mediaToolStripMenuItem.Name = "mediaToolStripMenuItem";
            this.mediaToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            this.mediaToolStripMenuItem.Text = "メディア (&M)";
            // 
            // openMediaToolStripMenuItem
            // 
            this.openMediaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMediaFileToolStripMenuItem,
            this.openDvdToolStripMenuItem,
            this.openAudioCdToolStripMenuItem});
            this.openMediaToolStripMenuItem.Name = "openMediaToolStripMenuItem";
            this.openMediaToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.openMediaToolStripMenuItem.Text = "開く (&O)";
            // 
            // openMediaFileToolStripMenuItem
            // 
            this.openMediaFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMediaFileWithSoundToolStripMenuItem,
            this.openMediaFileWithoutSoundToolStripMenuItem});
            this.openMediaFileToolStripMenuItem.Name = "openMediaFileToolStripMenuItem";
            this.openMediaFileToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.openMediaFileToolStripMenuItem.Text = "映像/音声ファイルを開く (&F)";
            // 
            // openMediaFileWithSoundToolStripMenuItem
            // 
            this.openMediaFileWithSoundToolStripMenuItem.Name = "openMediaFileWithSoundToolStripMenuItem";
            this.openMediaFileWithSoundToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.openMediaFileWithSoundToolStripMenuItem.Text = "波形あり (&W)";
            // 
            // openMediaFileWithoutSoundToolStripMenuItem
            // 
            this.openMediaFileWithoutSoundToolStripMenuItem.Name = "openMediaFileWithoutSoundToolStripMenuItem";
            this.openMediaFileWithoutSoundToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.openMediaFileWithoutSoundToolStripMenuItem.Text = "波形なし (&N)";
            // 
            // openDvdToolStripMenuItem
            // 
            this.openDvdToolStripMenuItem.Name = "openDvdToolStripMenuItem";
            this.openDvdToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.openDvdToolStripMenuItem.Text = "DVDを開く (&D)";
            // 
            // openAudioCdToolStripMenuItem
            // 
            this.openAudioCdToolStripMenuItem.Name = "openAudioCdToolStripMenuItem";
            this.openAudioCdToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.openAudioCdToolStripMenuItem.Text = "オーディオCDを開く (&C)";
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new System.Drawing.Size(205, 6);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)));
            this.playToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.playToolStripMenuItem.Text = "再生 (&P)";
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.pauseToolStripMenuItem.Text = "一時停止 (&P)";
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.stopToolStripMenuItem.Text = "停止 (&S)";
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(205, 6);
            // 
            // jumpToolStripMenuItem
            // 
            this.jumpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeSearchToolStripMenuItem,
            this.toolStripSeparator34,
            this.jumpToSelectedRowStartToolStripMenuItem,
            this.jumpToSelectedRowEndToolStripMenuItem,
            this.rewindToolStripMenuItem,
            this.skipToolStripMenuItem,
            this.playPrevChapterToolStripMenuItem,
            this.playNextChapterToolStripMenuItem});
            this.jumpToolStripMenuItem.Name = "jumpToolStripMenuItem";
            this.jumpToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.jumpToolStripMenuItem.Text = "ジャンプ (&J)";
            // 
            // timeSearchToolStripMenuItem
            // 
            this.timeSearchToolStripMenuItem.Name = "timeSearchToolStripMenuItem";
            this.timeSearchToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.timeSearchToolStripMenuItem.Text = "タイムサーチ (&T)";
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new System.Drawing.Size(273, 6);
            // 
            // jumpToSelectedRowStartToolStripMenuItem
            // 
            this.jumpToSelectedRowStartToolStripMenuItem.Name = "jumpToSelectedRowStartToolStripMenuItem";
            this.jumpToSelectedRowStartToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.jumpToSelectedRowStartToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.jumpToSelectedRowStartToolStripMenuItem.Text = "選択字幕のイン点へ (&I)";
            // 
            // jumpToSelectedRowEndToolStripMenuItem
            // 
            this.jumpToSelectedRowEndToolStripMenuItem.Name = "jumpToSelectedRowEndToolStripMenuItem";
            this.jumpToSelectedRowEndToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.M)));
            this.jumpToSelectedRowEndToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.jumpToSelectedRowEndToolStripMenuItem.Text = "選択字幕のアウト点へ (&O)";
            // 
            // rewindToolStripMenuItem
            // 
            this.rewindToolStripMenuItem.Name = "rewindToolStripMenuItem";
            this.rewindToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.rewindToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.rewindToolStripMenuItem.Text = "5秒巻き戻す (&B)";
            // 
            // skipToolStripMenuItem
            // 
            this.skipToolStripMenuItem.Name = "skipToolStripMenuItem";
            this.skipToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.skipToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.skipToolStripMenuItem.Text = "5秒スキップ (&F)";
            // 
            // playPrevChapterToolStripMenuItem
            // 
            this.playPrevChapterToolStripMenuItem.Name = "playPrevChapterToolStripMenuItem";
            this.playPrevChapterToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.playPrevChapterToolStripMenuItem.Text = "前のチャプターへ (&P)";
            // 
            // playNextChapterToolStripMenuItem
            // 
            this.playNextChapterToolStripMenuItem.Name = "playNextChapterToolStripMenuItem";
            this.playNextChapterToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.playNextChapterToolStripMenuItem.Text = "次のチャプターへ (&N)";
            // 
            // frameControlToolStripMenuItem
            // 
            this.frameControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playCurrentFrameToolStripMenuItem,
            this.backToPrevFrameToolStripMenuItem,
            this.goToNextFrameToolStripMenuItem});
            this.frameControlToolStripMenuItem.Name = "frameControlToolStripMenuItem";
            this.frameControlToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.frameControlToolStripMenuItem.Text = "コマ操作 (&F)";
            // 
            // playCurrentFrameToolStripMenuItem
            // 
            this.playCurrentFrameToolStripMenuItem.Name = "playCurrentFrameToolStripMenuItem";
            this.playCurrentFrameToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemQuestion)));
            this.playCurrentFrameToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.playCurrentFrameToolStripMenuItem.Text = "コマ再生 (&P)";
            // 
            // backToPrevFrameToolStripMenuItem
            // 
            this.backToPrevFrameToolStripMenuItem.Name = "backToPrevFrameToolStripMenuItem";
            this.backToPrevFrameToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemcomma)));
            this.backToPrevFrameToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.backToPrevFrameToolStripMenuItem.Text = "コマ戻し (&B)";
            // 
            // goToNextFrameToolStripMenuItem
            // 
            this.goToNextFrameToolStripMenuItem.Name = "goToNextFrameToolStripMenuItem";
            this.goToNextFrameToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemPeriod)));
            this.goToNextFrameToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.goToNextFrameToolStripMenuItem.Text = "コマ送り (&F)";
            // 
            // showDvdMenuToolStripMenuItem
            // 
            this.showDvdMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showRootMenuToolStripMenuItem,
            this.showTitleMenuToolStripMenuItem,
            this.showSubpictureMenuToolStripMenuItem,
            this.showAudioMenuToolStripMenuItem,
            this.showChapterMenuToolStripMenuItem,
            this.showAngleMenuToolStripMenuItem});
            this.showDvdMenuToolStripMenuItem.Name = "showDvdMenuToolStripMenuItem";
            this.showDvdMenuToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.showDvdMenuToolStripMenuItem.Text = "DVDメニュー (&D)";
            // 
            // showRootMenuToolStripMenuItem
            // 
            this.showRootMenuToolStripMenuItem.Name = "showRootMenuToolStripMenuItem";
            this.showRootMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showRootMenuToolStripMenuItem.Text = "ルートメニュー (&R)";
            // 
            // showTitleMenuToolStripMenuItem
            // 
            this.showTitleMenuToolStripMenuItem.Name = "showTitleMenuToolStripMenuItem";
            this.showTitleMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showTitleMenuToolStripMenuItem.Text = "タイトルメニュー (&T)";
            // 
            // showSubpictureMenuToolStripMenuItem
            // 
            this.showSubpictureMenuToolStripMenuItem.Name = "showSubpictureMenuToolStripMenuItem";
            this.showSubpictureMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showSubpictureMenuToolStripMenuItem.Text = "字幕メニュー (&S)";
            // 
            // showAudioMenuToolStripMenuItem
            // 
            this.showAudioMenuToolStripMenuItem.Name = "showAudioMenuToolStripMenuItem";
            this.showAudioMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showAudioMenuToolStripMenuItem.Text = "オーディオメニュー (&A)";
            // 
            // showChapterMenuToolStripMenuItem
            // 
            this.showChapterMenuToolStripMenuItem.Name = "showChapterMenuToolStripMenuItem";
            this.showChapterMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showChapterMenuToolStripMenuItem.Text = "チャプターメニュー (&C)";
            // 
            // showAngleMenuToolStripMenuItem
            // 
            this.showAngleMenuToolStripMenuItem.Name = "showAngleMenuToolStripMenuItem";
            this.showAngleMenuToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showAngleMenuToolStripMenuItem.Text = "アングルメニュー (&G)";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(205, 6);
            // 
            // applyFullScreenToolStripMenuItem
            // 
            this.applyFullScreenToolStripMenuItem.Name = "applyFullScreenToolStripMenuItem";
            this.applyFullScreenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
            | System.Windows.Forms.Keys.Back)
            | System.Windows.Forms.Keys.Alt)));
            this.applyFullScreenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.applyFullScreenToolStripMenuItem.Text = "全画面表示 (&F)";
            // 
            // releaseFullScreenToolStripMenuItem
            // 
            this.releaseFullScreenToolStripMenuItem.Name = "releaseFullScreenToolStripMenuItem";
            this.releaseFullScreenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.releaseFullScreenToolStripMenuItem.Text = "全画面表示を解除 (&F)";
            // 
            // showWaveToolStripMenuItem
            // 
            this.showWaveToolStripMenuItem.Name = "showWaveToolStripMenuItem";
            this.showWaveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.showWaveToolStripMenuItem.Text = "音声波形を表示 (&W)";
            this.showWaveToolStripMenuItem.Visible = false;
            // 
            // hideWaveToolStripMenuItem
            // 
            this.hideWaveToolStripMenuItem.Name = "hideWaveToolStripMenuItem";
            this.hideWaveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.hideWaveToolStripMenuItem.Text = "音声波形を非表示 (&W)";
            this.hideWaveToolStripMenuItem.Visible = false;
            // 
            // toolToolStripMenuItem
            // 
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configToolStripMenuItem,
            this.toolStripSeparator41,
            this.bookmarkToolStripMenuItem,
            this.timeShiftEditToolStripMenuItem,
            this.sortByStartTimeToolStripMenuItem,
            this.renumberSubtitlesToolStripMenuItem});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            this.toolToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.toolToolStripMenuItem.Text = "ツール (&T)";
            // 
            // configToolStripMenuItem
            // 
            this.configToolStripMenuItem.Name = "configToolStripMenuItem";
            this.configToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.configToolStripMenuItem.Text = "環境設定 (&O)";
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            this.toolStripSeparator41.Size = new System.Drawing.Size(215, 6);
            // 
            // bookmarkToolStripMenuItem
            // 
            this.bookmarkToolStripMenuItem.Name = "bookmarkToolStripMenuItem";
            this.bookmarkToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.bookmarkToolStripMenuItem.Text = "しおり (&B)";
            // 
            // timeShiftEditToolStripMenuItem
            // 
            this.timeShiftEditToolStripMenuItem.Name = "timeShiftEditToolStripMenuItem";
            this.timeShiftEditToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.timeShiftEditToolStripMenuItem.Text = "タイムシフト (&T)";
            // 
            // sortByStartTimeToolStripMenuItem
            // 
            this.sortByStartTimeToolStripMenuItem.Name = "sortByStartTimeToolStripMenuItem";
            this.sortByStartTimeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.sortByStartTimeToolStripMenuItem.Text = "イン点でソート (&S)";
            // 
            // renumberSubtitlesToolStripMenuItem
            // 
            this.renumberSubtitlesToolStripMenuItem.Name = "renumberSubtitlesToolStripMenuItem";
            this.renumberSubtitlesToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.renumberSubtitlesToolStripMenuItem.Text = "字幕番号の再ナンバリング (&N)";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showOkosukeWebPageToolStripMenuItem,
            this.toolStripSeparator51,
            this.versionInformationToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.helpToolStripMenuItem.Text = "ヘルプ (&H)";
            // 
            // showOkosukeWebPageToolStripMenuItem
            // 
            this.showOkosukeWebPageToolStripMenuItem.Name = "showOkosukeWebPageToolStripMenuItem";
            this.showOkosukeWebPageToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.showOkosukeWebPageToolStripMenuItem.Text = "おこ助 Webページ（オンラインヘルプ） (&H)";
            // 
            // toolStripSeparator51
            // 
            this.toolStripSeparator51.Name = "toolStripSeparator51";
            this.toolStripSeparator51.Size = new System.Drawing.Size(273, 6);
            // 
            // versionInformationToolStripMenuItem
            // 
            this.versionInformationToolStripMenuItem.Name = "versionInformationToolStripMenuItem";
            this.versionInformationToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.versionInformationToolStripMenuItem.Text = "バージョン情報 (&V)";
            this.versionInformationToolStripMenuItem.Click += new System.EventHandler(this.versionInformationToolStripMenuItem_Click);
            // 
            // cellsContextMenuStrip
            // 
            this.cellsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editValueCellsToolStripMenuItem,
            this.toolStripSeparatorC1,
            this.cutCellsToolStripMenuItem,
            this.copyCellsToolStripMenuItem,
            this.pasteCellsToolStripMenuItem,
            this.deleteCellsToolStripMenuItem,
            this.toolStripSeparatorC2,
            this.selectRowToolStripMenuItem});
            this.cellsContextMenuStrip.Name = "contextMenuStrip";
            this.cellsContextMenuStrip.Size = new System.Drawing.Size(157, 148);
            // 
            // editValueCellsToolStripMenuItem
            // 
            this.editValueCellsToolStripMenuItem.Name = "editValueCellsToolStripMenuItem";
            this.editValueCellsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.editValueCellsToolStripMenuItem.Text = "セル値を編集 (&E)";
            // 
            // toolStripSeparatorC1
            // 
            this.toolStripSeparatorC1.Name = "toolStripSeparatorC1";
            this.toolStripSeparatorC1.Size = new System.Drawing.Size(153, 6);
            // 
            // cutCellsToolStripMenuItem
            // 
            this.cutCellsToolStripMenuItem.Name = "cutCellsToolStripMenuItem";
            this.cutCellsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.cutCellsToolStripMenuItem.Text = "切り取り (&T)";
            // 
            // copyCellsToolStripMenuItem
            // 
            this.copyCellsToolStripMenuItem.Name = "copyCellsToolStripMenuItem";
            this.copyCellsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.copyCellsToolStripMenuItem.Text = "コピー (&C)";
            // 
            // pasteCellsToolStripMenuItem
            // 
            this.pasteCellsToolStripMenuItem.Name = "pasteCellsToolStripMenuItem";
            this.pasteCellsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.pasteCellsToolStripMenuItem.Text = "貼り付け (&P)";
            // 
            // deleteCellsToolStripMenuItem
            // 
            this.deleteCellsToolStripMenuItem.Name = "deleteCellsToolStripMenuItem";
            this.deleteCellsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.deleteCellsToolStripMenuItem.Text = "削除 (&D)";
            // 
            // toolStripSeparatorC2
            // 
            this.toolStripSeparatorC2.Name = "toolStripSeparatorC2";
            this.toolStripSeparatorC2.Size = new System.Drawing.Size(153, 6);
            // 
            // selectRowToolStripMenuItem
            // 
            this.selectRowToolStripMenuItem.Name = "selectRowToolStripMenuItem";
            this.selectRowToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.selectRowToolStripMenuItem.Text = "行を選択 (&R)";
            // 
            // rowsContextMenuStrip
            // 
            this.rowsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutRowToolStripMenuItem,
            this.copyRowToolStripMenuItem,
            this.insertRowFromClipboardToolStripMenuItem,
            this.insertDefaultRowToolStripMenuItem,
            this.deleteRowToolStripMenuItem,
            this.joinRowsToolStripMenuItem,
            this.splitRowToolStripMenuItem,
            this.toolStripSeparatorR1,
            this.italicizeRowToolStripMenuItem,
            this.changeColorRowToolStripMenuItem,
            this.changeAlignmentRowsToolStripMenuItem,
            this.changeArrangementRowsToolStripMenuItem,
            this.takeSubTextToOriginalTextToolStripMenuItem,
            this.changeTitleToolStripMenuItem,
            this.switchLockedToolStripMenuItem});
            this.rowsContextMenuStrip.Name = "rowsCcontextMenuStrip";
            this.rowsContextMenuStrip.Size = new System.Drawing.Size(232, 318);
            // 
            // cutRowToolStripMenuItem
            // 
            this.cutRowToolStripMenuItem.Name = "cutRowToolStripMenuItem";
            this.cutRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.cutRowToolStripMenuItem.Text = "切り取り (&T)";
            // 
            // copyRowToolStripMenuItem
            // 
            this.copyRowToolStripMenuItem.Name = "copyRowToolStripMenuItem";
            this.copyRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.copyRowToolStripMenuItem.Text = "コピー (&C)";
            // 
            // insertRowFromClipboardToolStripMenuItem
            // 
            this.insertRowFromClipboardToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertRowFromClipboardPreviousToolStripMenuItem,
            this.insertRowFromClipboardNextToolStripMenuItem});
            this.insertRowFromClipboardToolStripMenuItem.Name = "insertRowFromClipboardToolStripMenuItem";
            this.insertRowFromClipboardToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.insertRowFromClipboardToolStripMenuItem.Text = "コピーした行を挿入 (&M)";
            // 
            // insertRowFromClipboardPreviousToolStripMenuItem
            // 
            this.insertRowFromClipboardPreviousToolStripMenuItem.Name = "insertRowFromClipboardPreviousToolStripMenuItem";
            this.insertRowFromClipboardPreviousToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertRowFromClipboardPreviousToolStripMenuItem.Text = "上に挿入 (&U)";
            // 
            // insertRowFromClipboardNextToolStripMenuItem
            // 
            this.insertRowFromClipboardNextToolStripMenuItem.Name = "insertRowFromClipboardNextToolStripMenuItem";
            this.insertRowFromClipboardNextToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertRowFromClipboardNextToolStripMenuItem.Text = "下に挿入 (&D)";
            // 
            // insertDefaultRowToolStripMenuItem
            // 
            this.insertDefaultRowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertDefaultRowPreviousToolStripMenuItem,
            this.insertDefaultRowNextToolStripMenuItem});
            this.insertDefaultRowToolStripMenuItem.Name = "insertDefaultRowToolStripMenuItem";
            this.insertDefaultRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.insertDefaultRowToolStripMenuItem.Text = "挿入 (&I)";
            // 
            // insertDefaultRowPreviousToolStripMenuItem
            // 
            this.insertDefaultRowPreviousToolStripMenuItem.Name = "insertDefaultRowPreviousToolStripMenuItem";
            this.insertDefaultRowPreviousToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertDefaultRowPreviousToolStripMenuItem.Text = "上に挿入 (&U)";
            // 
            // insertDefaultRowNextToolStripMenuItem
            // 
            this.insertDefaultRowNextToolStripMenuItem.Name = "insertDefaultRowNextToolStripMenuItem";
            this.insertDefaultRowNextToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.insertDefaultRowNextToolStripMenuItem.Text = "下に挿入 (&D)";
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.deleteRowToolStripMenuItem.Text = "削除 (&D)";
            // 
            // joinRowsToolStripMenuItem
            // 
            this.joinRowsToolStripMenuItem.Name = "joinRowsToolStripMenuItem";
            this.joinRowsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.joinRowsToolStripMenuItem.Text = "結合 (&J)";
            // 
            // splitRowToolStripMenuItem
            // 
            this.splitRowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splitRowWithCopyToolStripMenuItem,
            this.splitRowWithFirstLineEndToolStripMenuItem});
            this.splitRowToolStripMenuItem.Name = "splitRowToolStripMenuItem";
            this.splitRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.splitRowToolStripMenuItem.Text = "再生位置で分割 (&S)";
            // 
            // splitRowWithCopyToolStripMenuItem
            // 
            this.splitRowWithCopyToolStripMenuItem.Name = "splitRowWithCopyToolStripMenuItem";
            this.splitRowWithCopyToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.splitRowWithCopyToolStripMenuItem.Text = "テキストを複製する (&C)";
            // 
            // splitRowWithFirstLineEndToolStripMenuItem
            // 
            this.splitRowWithFirstLineEndToolStripMenuItem.Name = "splitRowWithFirstLineEndToolStripMenuItem";
            this.splitRowWithFirstLineEndToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.splitRowWithFirstLineEndToolStripMenuItem.Text = "最初の行末で分割する (&B)";
            // 
            // toolStripSeparatorR1
            // 
            this.toolStripSeparatorR1.Name = "toolStripSeparatorR1";
            this.toolStripSeparatorR1.Size = new System.Drawing.Size(228, 6);
            // 
            // italicizeRowToolStripMenuItem
            // 
            this.italicizeRowToolStripMenuItem.Name = "italicizeRowToolStripMenuItem";
            this.italicizeRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.italicizeRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.italicizeRowToolStripMenuItem.Text = "斜体の切り替え (&I)";
            // 
            // changeColorRowToolStripMenuItem
            // 
            this.changeColorRowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchToGeneralColorForwardRowToolStripMenuItem,
            this.switchToGeneralColorBackwardRowToolStripMenuItem,
            this.changeColorWithDialogRowToolStripMenuItem});
            this.changeColorRowToolStripMenuItem.Name = "changeColorRowToolStripMenuItem";
            this.changeColorRowToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.changeColorRowToolStripMenuItem.Text = "文字色を変更 (&F)";
            // 
            // switchToGeneralColorForwardRowToolStripMenuItem
            // 
            this.switchToGeneralColorForwardRowToolStripMenuItem.Name = "switchToGeneralColorForwardRowToolStripMenuItem";
            this.switchToGeneralColorForwardRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.switchToGeneralColorForwardRowToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.switchToGeneralColorForwardRowToolStripMenuItem.Text = "順方向に汎用色切り替え (&F)";
            // 
            // switchToGeneralColorBackwardRowToolStripMenuItem
            // 
            this.switchToGeneralColorBackwardRowToolStripMenuItem.Name = "switchToGeneralColorBackwardRowToolStripMenuItem";
            this.switchToGeneralColorBackwardRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift)
            | System.Windows.Forms.Keys.P)));
            this.switchToGeneralColorBackwardRowToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.switchToGeneralColorBackwardRowToolStripMenuItem.Text = "逆方向に汎用色切り替え (&B)";
            // 
            // changeColorWithDialogRowToolStripMenuItem
            // 
            this.changeColorWithDialogRowToolStripMenuItem.Name = "changeColorWithDialogRowToolStripMenuItem";
            this.changeColorWithDialogRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.changeColorWithDialogRowToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.changeColorWithDialogRowToolStripMenuItem.Text = "パレットを開く (&P)";
            // 
            // changeAlignmentRowsToolStripMenuItem
            // 
            this.changeAlignmentRowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeAlignmentToHorizontalRowsToolStripMenuItem,
            this.changeAlignmentToVerticalRowsToolStripMenuItem});
            this.changeAlignmentRowsToolStripMenuItem.Name = "changeAlignmentRowsToolStripMenuItem";
            this.changeAlignmentRowsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.changeAlignmentRowsToolStripMenuItem.Text = "表示方向・位置を変更 (&P)";
            // 
            // changeAlignmentToHorizontalRowsToolStripMenuItem
            // 
            this.changeAlignmentToHorizontalRowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeAlignmentToBottomLeftRowsToolStripMenuItem,
            this.changeAlignmentToBottomCenterRowsToolStripMenuItem,
            this.changeAlignmentToBottomRightRowsToolStripMenuItem});
            this.changeAlignmentToHorizontalRowsToolStripMenuItem.Name = "changeAlignmentToHorizontalRowsToolStripMenuItem";
            this.changeAlignmentToHorizontalRowsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.changeAlignmentToHorizontalRowsToolStripMenuItem.Text = "横書き (&H)";
            // 
            // changeAlignmentToBottomLeftRowsToolStripMenuItem
            // 
            this.changeAlignmentToBottomLeftRowsToolStripMenuItem.Name = "changeAlignmentToBottomLeftRowsToolStripMenuItem";
            this.changeAlignmentToBottomLeftRowsToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.changeAlignmentToBottomLeftRowsToolStripMenuItem.Text = "左下 (&L)";
            // 
            // changeAlignmentToBottomCenterRowsToolStripMenuItem
            // 
            this.changeAlignmentToBottomCenterRowsToolStripMenuItem.Name = "changeAlignmentToBottomCenterRowsToolStripMenuItem";
            this.changeAlignmentToBottomCenterRowsToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.changeAlignmentToBottomCenterRowsToolStripMenuItem.Text = "下中央 (&C)";
            // 
            // changeAlignmentToBottomRightRowsToolStripMenuItem
            // 
            this.changeAlignmentToBottomRightRowsToolStripMenuItem.Name = "changeAlignmentToBottomRightRowsToolStripMenuItem";
            this.changeAlignmentToBottomRightRowsToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.changeAlignmentToBottomRightRowsToolStripMenuItem.Text = "右下 (&R)";
            // 
            // changeAlignmentToVerticalRowsToolStripMenuItem
            // 
            this.changeAlignmentToVerticalRowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeAlignmentToRightTopRowsToolStripMenuItem,
            this.changeAlignmentToLeftTopRowsToolStripMenuItem});
            this.changeAlignmentToVerticalRowsToolStripMenuItem.Name = "changeAlignmentToVerticalRowsToolStripMenuItem";
            this.changeAlignmentToVerticalRowsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.changeAlignmentToVerticalRowsToolStripMenuItem.Text = "縦書き (&V)";
            // 
            // changeAlignmentToRightTopRowsToolStripMenuItem
            // 
            this.changeAlignmentToRightTopRowsToolStripMenuItem.Name = "changeAlignmentToRightTopRowsToolStripMenuItem";
            this.changeAlignmentToRightTopRowsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.changeAlignmentToRightTopRowsToolStripMenuItem.Text = "右上 (&R)";
            // 
            // changeAlignmentToLeftTopRowsToolStripMenuItem
            // 
            this.changeAlignmentToLeftTopRowsToolStripMenuItem.Name = "changeAlignmentToLeftTopRowsToolStripMenuItem";
            this.changeAlignmentToLeftTopRowsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.changeAlignmentToLeftTopRowsToolStripMenuItem.Text = "左上 (&L)";
            // 
            // changeArrangementRowsToolStripMenuItem
            // 
            this.changeArrangementRowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeArrangementToHeadRowsToolStripMenuItem,
            this.changeArrangementToCenterRowsToolStripMenuItem,
            this.changeArrangementToFootRowsToolStripMenuItem});
            this.changeArrangementRowsToolStripMenuItem.Name = "changeArrangementRowsToolStripMenuItem";
            this.changeArrangementRowsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.changeArrangementRowsToolStripMenuItem.Text = "揃え方を変更 (&A)";
            // 
            // changeArrangementToHeadRowsToolStripMenuItem
            // 
            this.changeArrangementToHeadRowsToolStripMenuItem.Name = "changeArrangementToHeadRowsToolStripMenuItem";
            this.changeArrangementToHeadRowsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.changeArrangementToHeadRowsToolStripMenuItem.Text = "行頭 (&H)";
            // 
            // changeArrangementToCenterRowsToolStripMenuItem
            // 
            this.changeArrangementToCenterRowsToolStripMenuItem.Name = "changeArrangementToCenterRowsToolStripMenuItem";
            this.changeArrangementToCenterRowsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.changeArrangementToCenterRowsToolStripMenuItem.Text = "中央 (&C)";
            // 
            // changeArrangementToFootRowsToolStripMenuItem
            // 
            this.changeArrangementToFootRowsToolStripMenuItem.Name = "changeArrangementToFootRowsToolStripMenuItem";
            this.changeArrangementToFootRowsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.changeArrangementToFootRowsToolStripMenuItem.Text = "行末 (&F)";
            // 
            // takeSubTextToOriginalTextToolStripMenuItem
            // 
            this.takeSubTextToOriginalTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveSubTextToOriginalTextToolStripMenuItem,
            this.copySubTextToOriginalTextToolStripMenuItem});
            this.takeSubTextToOriginalTextToolStripMenuItem.Name = "takeSubTextToOriginalTextToolStripMenuItem";
            this.takeSubTextToOriginalTextToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.takeSubTextToOriginalTextToolStripMenuItem.Text = "字幕テキストを原文テキストへ (&O)";
            // 
            // moveSubTextToOriginalTextToolStripMenuItem
            // 
            this.moveSubTextToOriginalTextToolStripMenuItem.Name = "moveSubTextToOriginalTextToolStripMenuItem";
            this.moveSubTextToOriginalTextToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.moveSubTextToOriginalTextToolStripMenuItem.Text = "移動 (&M)";
            // 
            // copySubTextToOriginalTextToolStripMenuItem
            // 
            this.copySubTextToOriginalTextToolStripMenuItem.Name = "copySubTextToOriginalTextToolStripMenuItem";
            this.copySubTextToOriginalTextToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.copySubTextToOriginalTextToolStripMenuItem.Text = "コピー (&C)";
            // 
            // changeTitleToolStripMenuItem
            // 
            this.changeTitleToolStripMenuItem.Name = "changeTitleToolStripMenuItem";
            this.changeTitleToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.changeTitleToolStripMenuItem.Text = "DVDタイトル番号の変更 (&N)";
            // 
            // switchLockedToolStripMenuItem
            // 
            this.switchLockedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockRowToolStripMenuItem,
            this.unlockRowToolStripMenuItem,
            this.toolStripSeparatorR2,
            this.swapLockedAllToolStripMenuItem,
            this.toolStripSeparatorR3,
            this.unlockAllRowsToolStripMenuItem});
            this.switchLockedToolStripMenuItem.Name = "switchLockedToolStripMenuItem";
            this.switchLockedToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.switchLockedToolStripMenuItem.Text = "編集ロック (&L)";
            // 
            // lockRowToolStripMenuItem
            // 
            this.lockRowToolStripMenuItem.Name = "lockRowToolStripMenuItem";
            this.lockRowToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.lockRowToolStripMenuItem.Text = "ロックする (&L)";
            // 
            // unlockRowToolStripMenuItem
            // 
            this.unlockRowToolStripMenuItem.Name = "unlockRowToolStripMenuItem";
            this.unlockRowToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.unlockRowToolStripMenuItem.Text = "アンロックする (&U)";
            // 
            // unlockAllRowsToolStripMenuItem
            // 
            this.unlockAllRowsToolStripMenuItem.Name = "unlockAllRowsToolStripMenuItem";
            this.unlockAllRowsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.unlockAllRowsToolStripMenuItem.Text = "すべてアンロックする (&A)";
            // 
            // soundWavePanel
            // 
            this.soundWavePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soundWavePanel.Enabled = false;
            this.soundWavePanel.Location = new System.Drawing.Point(0, 0);
            this.soundWavePanel.Name = "soundWavePanel";
            this.soundWavePanel.Size = new System.Drawing.Size(150, 46);
            this.soundWavePanel.TabIndex = 0;
            // 
            // waveSplitContainer
            // 
            this.waveSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.waveSplitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.waveSplitContainer.ForeColor = System.Drawing.Color.Black;
            this.waveSplitContainer.Location = new System.Drawing.Point(0, 26);
            this.waveSplitContainer.Name = "waveSplitContainer";
            this.waveSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // waveSplitContainer.Panel1
            // 
            this.waveSplitContainer.Panel1.Controls.Add(this.splitContainer);
            this.waveSplitContainer.Panel1MinSize = 100;
            // 
            // waveSplitContainer.Panel2
            // 
            this.waveSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.waveSplitContainer.Panel2.Controls.Add(this.soundWavePanel);
            this.waveSplitContainer.Panel2Collapsed = true;
            this.waveSplitContainer.Size = new System.Drawing.Size(1264, 656);
            this.waveSplitContainer.SplitterDistance = 383;
            this.waveSplitContainer.TabIndex = 3;
            this.waveSplitContainer.TabStop = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.Color.Black;
            this.splitContainer.Panel1.Controls.Add(this.controlPanel);
            this.splitContainer.Panel1.Controls.Add(this.screenSplitContainer);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.editingPanel);
            this.splitContainer.Panel2.Controls.Add(this.toolControl);
            this.splitContainer.Size = new System.Drawing.Size(1264, 656);
            this.splitContainer.SplitterDistance = 630;
            this.splitContainer.TabIndex = 1;
            this.splitContainer.TabStop = false;
            // 
            // controlPanel
            // 
            this.controlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlPanel.BackColor = System.Drawing.SystemColors.Control;
            this.controlPanel.Controls.Add(this.applyFullScreenButton);
            this.controlPanel.Controls.Add(this.releaseFullScreenButton);
            this.controlPanel.Controls.Add(this.equalizerButton);
            this.controlPanel.Controls.Add(this.speedRatioButton);
            this.controlPanel.Controls.Add(this.videoSizeButton);
            this.controlPanel.Controls.Add(this.volumeButton);
            this.controlPanel.Controls.Add(this.fontSizeButton);
            this.controlPanel.Controls.Add(this.positionPanel);
            this.controlPanel.Controls.Add(this.playNextChapterButton);
            this.controlPanel.Controls.Add(this.goToNextFrameButton);
            this.controlPanel.Controls.Add(this.stopButton);
            this.controlPanel.Controls.Add(this.playButton);
            this.controlPanel.Controls.Add(this.pauseButton);
            this.controlPanel.Controls.Add(this.playPrevChapterButton);
            this.controlPanel.Controls.Add(this.backToPrevFrameButton);
            this.controlPanel.Controls.Add(this.seekBar);
            this.controlPanel.Location = new System.Drawing.Point(0, 576);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(630, 80);
            this.controlPanel.TabIndex = 0;
            // 
            // applyFullScreenButton
            // 
            this.applyFullScreenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyFullScreenButton.Location = new System.Drawing.Point(592, 42);
            this.applyFullScreenButton.Name = "applyFullScreenButton";
            this.applyFullScreenButton.Size = new System.Drawing.Size(35, 35);
            this.applyFullScreenButton.TabIndex = 15;
            this.applyFullScreenButton.TabStop = false;
            this.applyFullScreenButton.UseVisualStyleBackColor = true;
            // 
            // releaseFullScreenButton
            // 
            this.releaseFullScreenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.releaseFullScreenButton.Location = new System.Drawing.Point(592, 42);
            this.releaseFullScreenButton.Name = "releaseFullScreenButton";
            this.releaseFullScreenButton.Size = new System.Drawing.Size(35, 35);
            this.releaseFullScreenButton.TabIndex = 16;
            this.releaseFullScreenButton.TabStop = false;
            this.releaseFullScreenButton.UseVisualStyleBackColor = true;
            // 
            // equalizerButton
            // 
            this.equalizerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.equalizerButton.Location = new System.Drawing.Point(510, 42);
            this.equalizerButton.Name = "equalizerButton";
            this.equalizerButton.Size = new System.Drawing.Size(35, 35);
            this.equalizerButton.TabIndex = 12;
            this.equalizerButton.TabStop = false;
            this.equalizerButton.UseVisualStyleBackColor = true;
            // 
            // speedRatioButton
            // 
            this.speedRatioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.speedRatioButton.Location = new System.Drawing.Point(3, 42);
            this.speedRatioButton.Name = "speedRatioButton";
            this.speedRatioButton.Size = new System.Drawing.Size(35, 35);
            this.speedRatioButton.TabIndex = 0;
            this.speedRatioButton.TabStop = false;
            this.speedRatioButton.UseVisualStyleBackColor = true;
            // 
            // videoSizeButton
            // 
            this.videoSizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.videoSizeButton.Location = new System.Drawing.Point(551, 42);
            this.videoSizeButton.Name = "videoSizeButton";
            this.videoSizeButton.Size = new System.Drawing.Size(35, 35);
            this.videoSizeButton.TabIndex = 14;
            this.videoSizeButton.TabStop = false;
            this.videoSizeButton.UseVisualStyleBackColor = true;
            // 
            // volumeButton
            // 
            this.volumeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeButton.Location = new System.Drawing.Point(469, 42);
            this.volumeButton.Name = "volumeButton";
            this.volumeButton.Size = new System.Drawing.Size(35, 35);
            this.volumeButton.TabIndex = 11;
            this.volumeButton.TabStop = false;
            this.volumeButton.UseVisualStyleBackColor = true;
            // 
            // fontSizeButton
            // 
            this.fontSizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fontSizeButton.Location = new System.Drawing.Point(428, 42);
            this.fontSizeButton.Name = "fontSizeButton";
            this.fontSizeButton.Size = new System.Drawing.Size(35, 35);
            this.fontSizeButton.TabIndex = 10;
            this.fontSizeButton.TabStop = false;
            this.fontSizeButton.UseVisualStyleBackColor = true;
            // 
            // positionPanel
            // 
            this.positionPanel.Location = new System.Drawing.Point(3, 3);
            this.positionPanel.Name = "positionPanel";
            this.positionPanel.Size = new System.Drawing.Size(130, 33);
            this.positionPanel.TabIndex = 8;
            // 
            // playNextChapterButton
            // 
            this.playNextChapterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.playNextChapterButton.Location = new System.Drawing.Point(167, 42);
            this.playNextChapterButton.Name = "playNextChapterButton";
            this.playNextChapterButton.Size = new System.Drawing.Size(35, 35);
            this.playNextChapterButton.TabIndex = 6;
            this.playNextChapterButton.TabStop = false;
            this.playNextChapterButton.UseVisualStyleBackColor = true;
            // 
            // goToNextFrameButton
            // 
            this.goToNextFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.goToNextFrameButton.Location = new System.Drawing.Point(167, 42);
            this.goToNextFrameButton.Name = "goToNextFrameButton";
            this.goToNextFrameButton.Size = new System.Drawing.Size(35, 35);
            this.goToNextFrameButton.TabIndex = 7;
            this.goToNextFrameButton.TabStop = false;
            this.goToNextFrameButton.UseVisualStyleBackColor = true;
            // 
            // stopButton
            // 
            this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stopButton.Location = new System.Drawing.Point(126, 42);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(35, 35);
            this.stopButton.TabIndex = 5;
            this.stopButton.TabStop = false;
            this.stopButton.UseVisualStyleBackColor = true;
            // 
            // playButton
            // 
            this.playButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.playButton.Location = new System.Drawing.Point(85, 42);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(35, 35);
            this.playButton.TabIndex = 3;
            this.playButton.TabStop = false;
            this.playButton.UseVisualStyleBackColor = true;
            // 
            // pauseButton
            // 
            this.pauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pauseButton.Location = new System.Drawing.Point(85, 42);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(35, 35);
            this.pauseButton.TabIndex = 4;
            this.pauseButton.TabStop = false;
            this.pauseButton.UseVisualStyleBackColor = true;
            // 
            // playPrevChapterButton
            // 
            this.playPrevChapterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.playPrevChapterButton.Location = new System.Drawing.Point(44, 42);
            this.playPrevChapterButton.Name = "playPrevChapterButton";
            this.playPrevChapterButton.Size = new System.Drawing.Size(35, 35);
            this.playPrevChapterButton.TabIndex = 1;
            this.playPrevChapterButton.TabStop = false;
            this.playPrevChapterButton.UseVisualStyleBackColor = true;
            // 
            // backToPrevFrameButton
            // 
            this.backToPrevFrameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.backToPrevFrameButton.Location = new System.Drawing.Point(44, 42);
            this.backToPrevFrameButton.Name = "backToPrevFrameButton";
            this.backToPrevFrameButton.Size = new System.Drawing.Size(35, 35);
            this.backToPrevFrameButton.TabIndex = 2;
            this.backToPrevFrameButton.TabStop = false;
            this.backToPrevFrameButton.UseVisualStyleBackColor = true;
            // 
            // seekBar
            // 
            this.seekBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.seekBar.Location = new System.Drawing.Point(139, 6);
            this.seekBar.Name = "seekBar";
            this.seekBar.Size = new System.Drawing.Size(488, 45);
            this.seekBar.TabIndex = 9;
            this.seekBar.TabStop = false;
            this.seekBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // screenSplitContainer
            // 
            this.screenSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.screenSplitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.screenSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.screenSplitContainer.Name = "screenSplitContainer";
            this.screenSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // screenSplitContainer.Panel1
            // 
            this.screenSplitContainer.Panel1.Controls.Add(this.screenPanel);
            this.screenSplitContainer.Panel1.Controls.Add(this.signPanel);
            this.screenSplitContainer.Panel1.Controls.Add(this.captionPanel);
            // 
            // screenSplitContainer.Panel2
            // 
            this.screenSplitContainer.Panel2.Controls.Add(this.guidePanel);
            this.screenSplitContainer.Size = new System.Drawing.Size(630, 576);
            this.screenSplitContainer.SplitterDistance = 468;
            this.screenSplitContainer.TabIndex = 1;
            this.screenSplitContainer.TabStop = false;
            // 
            // screenPanel
            // 
            this.screenPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel.Location = new System.Drawing.Point(0, 0);
            this.screenPanel.Name = "screenPanel";
            this.screenPanel.Size = new System.Drawing.Size(630, 468);
            this.screenPanel.TabIndex = 4;
            // 
            // signPanel
            // 
            this.signPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.signPanel.Location = new System.Drawing.Point(180, 0);
            this.signPanel.Name = "signPanel";
            this.signPanel.Size = new System.Drawing.Size(240, 135);
            this.signPanel.TabIndex = 6;
            // 
            // captionPanel
            // 
            this.captionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionPanel.Location = new System.Drawing.Point(0, 0);
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.Size = new System.Drawing.Size(630, 468);
            this.captionPanel.TabIndex = 5;
            // 
            // guidePanel
            // 
            this.guidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guidePanel.Location = new System.Drawing.Point(0, 0);
            this.guidePanel.Name = "guidePanel";
            this.guidePanel.Size = new System.Drawing.Size(630, 104);
            this.guidePanel.TabIndex = 0;
            // 
            // editingPanel
            // 
            this.editingPanel.Controls.Add(this.subEditingSplitContainer);
            this.editingPanel.Controls.Add(this.signDataGridView);
            this.editingPanel.Controls.Add(this.guideMediaDataGridView);
            this.editingPanel.Controls.Add(this.writePanel);
            this.editingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editingPanel.Location = new System.Drawing.Point(0, 55);
            this.editingPanel.Name = "editingPanel";
            this.editingPanel.Size = new System.Drawing.Size(630, 601);
            this.editingPanel.TabIndex = 1;
            // 
            // subEditingSplitContainer
            // 
            this.subEditingSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subEditingSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.subEditingSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.subEditingSplitContainer.Name = "subEditingSplitContainer";
            this.subEditingSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // subEditingSplitContainer.Panel1
            // 
            this.subEditingSplitContainer.Panel1.Controls.Add(this.subDataGridView);
            // 
            // subEditingSplitContainer.Panel2
            // 
            this.subEditingSplitContainer.Panel2.Controls.Add(this.expandSubEditingAreaButton);
            this.subEditingSplitContainer.Panel2.Controls.Add(this.collapseSubEditingAreaButton);
            this.subEditingSplitContainer.Panel2.Controls.Add(this.subEditButton);
            this.subEditingSplitContainer.Panel2.Controls.Add(this.subEditingControl);
            this.subEditingSplitContainer.Size = new System.Drawing.Size(630, 601);
            this.subEditingSplitContainer.SplitterDistance = 320;
            this.subEditingSplitContainer.TabIndex = 0;
            this.subEditingSplitContainer.TabStop = false;
            // 
            // subDataGridView
            // 
            this.subDataGridView.AllowUserToAddRows = false;
            this.subDataGridView.AllowUserToDeleteRows = false;
            this.subDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.subDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.subDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.subLockedColumn,
            this.subIdColumn,
            this.subStartColumn,
            this.subEndColumn,
            this.subDurationColumn,
            this.subLengthPerSecColumn,
            this.subLayoutColumn,
            this.subTextColumn,
            this.subOriginalTextColumn,
            this.subCommentColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.subDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.subDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.subDataGridView.Location = new System.Drawing.Point(0, 0);
            this.subDataGridView.Name = "subDataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.subDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.subDataGridView.RowTemplate.Height = 21;
            this.subDataGridView.SelectableColumnIndices = null;
            this.subDataGridView.Size = new System.Drawing.Size(630, 320);
            this.subDataGridView.TabIndex = 1;
            // 
            // subLockedColumn
            // 
            this.subLockedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.subLockedColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.subLockedColumn.HeaderText = "";
            this.subLockedColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.subLockedColumn.Name = "subLockedColumn";
            this.subLockedColumn.ReadOnly = true;
            this.subLockedColumn.Width = 5;
            // 
            // subIdColumn
            // 
            this.subIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subIdColumn.HeaderText = "";
            this.subIdColumn.Name = "subIdColumn";
            this.subIdColumn.ReadOnly = true;
            this.subIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subIdColumn.Width = 5;
            // 
            // subStartColumn
            // 
            this.subStartColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subStartColumn.HeaderText = "イン点";
            this.subStartColumn.Name = "subStartColumn";
            this.subStartColumn.ReadOnly = true;
            this.subStartColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subStartColumn.Width = 41;
            // 
            // subEndColumn
            // 
            this.subEndColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subEndColumn.HeaderText = "アウト点";
            this.subEndColumn.Name = "subEndColumn";
            this.subEndColumn.ReadOnly = true;
            this.subEndColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subEndColumn.Width = 49;
            // 
            // subDurationColumn
            // 
            this.subDurationColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subDurationColumn.HeaderText = "Dur";
            this.subDurationColumn.Name = "subDurationColumn";
            this.subDurationColumn.ReadOnly = true;
            this.subDurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subDurationColumn.Width = 29;
            // 
            // subLengthPerSecColumn
            // 
            this.subLengthPerSecColumn.HeaderText = "Len/s";
            this.subLengthPerSecColumn.Name = "subLengthPerSecColumn";
            this.subLengthPerSecColumn.ReadOnly = true;
            this.subLengthPerSecColumn.Visible = false;
            // 
            // subLayoutColumn
            // 
            this.subLayoutColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subLayoutColumn.HeaderText = "配置";
            this.subLayoutColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.subLayoutColumn.Name = "subLayoutColumn";
            this.subLayoutColumn.ReadOnly = true;
            this.subLayoutColumn.Width = 35;
            // 
            // subTextColumn
            // 
            this.subTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.subTextColumn.HeaderText = "字幕テキスト";
            this.subTextColumn.MinimumWidth = 230;
            this.subTextColumn.Name = "subTextColumn";
            this.subTextColumn.ReadOnly = true;
            this.subTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subTextColumn.Width = 230;
            // 
            // subOriginalTextColumn
            // 
            this.subOriginalTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subOriginalTextColumn.HeaderText = "原";
            this.subOriginalTextColumn.Name = "subOriginalTextColumn";
            this.subOriginalTextColumn.ReadOnly = true;
            this.subOriginalTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subOriginalTextColumn.Width = 23;
            // 
            // subCommentColumn
            // 
            this.subCommentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.subCommentColumn.HeaderText = "メモ";
            this.subCommentColumn.Name = "subCommentColumn";
            this.subCommentColumn.ReadOnly = true;
            this.subCommentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subCommentColumn.Width = 28;
            // 
            // expandSubEditingAreaButton
            // 
            this.expandSubEditingAreaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expandSubEditingAreaButton.Location = new System.Drawing.Point(606, 2);
            this.expandSubEditingAreaButton.Margin = new System.Windows.Forms.Padding(2);
            this.expandSubEditingAreaButton.Name = "expandSubEditingAreaButton";
            this.expandSubEditingAreaButton.Size = new System.Drawing.Size(22, 22);
            this.expandSubEditingAreaButton.TabIndex = 2;
            this.expandSubEditingAreaButton.TabStop = false;
            this.expandSubEditingAreaButton.UseVisualStyleBackColor = true;
            // 
            // collapseSubEditingAreaButton
            // 
            this.collapseSubEditingAreaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.collapseSubEditingAreaButton.Location = new System.Drawing.Point(606, 2);
            this.collapseSubEditingAreaButton.Margin = new System.Windows.Forms.Padding(2);
            this.collapseSubEditingAreaButton.Name = "collapseSubEditingAreaButton";
            this.collapseSubEditingAreaButton.Size = new System.Drawing.Size(22, 22);
            this.collapseSubEditingAreaButton.TabIndex = 2;
            this.collapseSubEditingAreaButton.TabStop = false;
            this.collapseSubEditingAreaButton.UseVisualStyleBackColor = true;
            // 
            // subEditButton
            // 
            this.subEditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.subEditButton.Location = new System.Drawing.Point(527, 2);
            this.subEditButton.Margin = new System.Windows.Forms.Padding(2);
            this.subEditButton.Name = "subEditButton";
            this.subEditButton.Size = new System.Drawing.Size(75, 22);
            this.subEditButton.TabIndex = 1;
            this.subEditButton.TabStop = false;
            this.subEditButton.Text = "編集";
            this.subEditButton.UseVisualStyleBackColor = true;
            // 
            // subEditingControl
            // 
            this.subEditingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subEditingControl.LineData = null;
            this.subEditingControl.Location = new System.Drawing.Point(0, 0);
            this.subEditingControl.Name = "subEditingControl";
            this.subEditingControl.Size = new System.Drawing.Size(630, 277);
            this.subEditingControl.StringMemories = null;
            this.subEditingControl.TabIndex = 0;
            // 
            // signDataGridView
            // 
            this.signDataGridView.AllowUserToAddRows = false;
            this.signDataGridView.AllowUserToDeleteRows = false;
            this.signDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.signDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.signDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.signDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.signIdColumn,
            this.signTitleColumn,
            this.signStartColumn,
            this.signEndColumn,
            this.signDurationColumn,
            this.signStartInSignVideoColumn,
            this.signFileNameColumn,
            this.signFileRefColumn,
            this.signCommentColumn});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.signDataGridView.DefaultCellStyle = dataGridViewCellStyle6;
            this.signDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signDataGridView.Location = new System.Drawing.Point(0, 0);
            this.signDataGridView.Name = "signDataGridView";
            this.signDataGridView.RowTemplate.Height = 21;
            this.signDataGridView.SelectableColumnIndices = null;
            this.signDataGridView.Size = new System.Drawing.Size(630, 601);
            this.signDataGridView.TabIndex = 1;
            this.signDataGridView.Visible = false;
            // 
            // signIdColumn
            // 
            this.signIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signIdColumn.HeaderText = "";
            this.signIdColumn.Name = "signIdColumn";
            this.signIdColumn.ReadOnly = true;
            this.signIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signIdColumn.Width = 5;
            // 
            // signTitleColumn
            // 
            this.signTitleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signTitleColumn.HeaderText = "Title";
            this.signTitleColumn.Name = "signTitleColumn";
            this.signTitleColumn.ReadOnly = true;
            this.signTitleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signTitleColumn.Width = 34;
            // 
            // signStartColumn
            // 
            this.signStartColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signStartColumn.HeaderText = "イン点";
            this.signStartColumn.Name = "signStartColumn";
            this.signStartColumn.ReadOnly = true;
            this.signStartColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signStartColumn.Width = 37;
            // 
            // signEndColumn
            // 
            this.signEndColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signEndColumn.HeaderText = "アウト点";
            this.signEndColumn.Name = "signEndColumn";
            this.signEndColumn.ReadOnly = true;
            this.signEndColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signEndColumn.Width = 33;
            // 
            // signDurationColumn
            // 
            this.signDurationColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signDurationColumn.HeaderText = "Dur";
            this.signDurationColumn.Name = "signDurationColumn";
            this.signDurationColumn.ReadOnly = true;
            this.signDurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signDurationColumn.Width = 29;
            // 
            // signStartInSignVideoColumn
            // 
            this.signStartInSignVideoColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.signStartInSignVideoColumn.HeaderText = "同期映像の再生開始点";
            this.signStartInSignVideoColumn.Name = "signStartInSignVideoColumn";
            this.signStartInSignVideoColumn.ReadOnly = true;
            this.signStartInSignVideoColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signStartInSignVideoColumn.Width = 73;
            // 
            // signFileNameColumn
            // 
            this.signFileNameColumn.HeaderText = "ファイル名";
            this.signFileNameColumn.Name = "signFileNameColumn";
            this.signFileNameColumn.ReadOnly = true;
            this.signFileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.signFileNameColumn.Width = 368;
            // 
            // signFileRefColumn
            // 
            this.signFileRefColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.signFileRefColumn.HeaderText = "参照";
            this.signFileRefColumn.Name = "signFileRefColumn";
            this.signFileRefColumn.ReadOnly = true;
            this.signFileRefColumn.Width = 32;
            // 
            // signCommentColumn
            // 
            this.signCommentColumn.HeaderText = "メモ";
            this.signCommentColumn.Name = "signCommentColumn";
            this.signCommentColumn.ReadOnly = true;
            this.signCommentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // guideMediaDataGridView
            // 
            this.guideMediaDataGridView.AllowUserToAddRows = false;
            this.guideMediaDataGridView.AllowUserToDeleteRows = false;
            this.guideMediaDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.guideMediaDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.guideMediaDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.guideMediaDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.guideMediaIdColumn,
            this.guideMediaTitleColumn,
            this.guideMediaStartColumn,
            this.guideMediaFileNameColumn,
            this.guideMediaFileRefColumn,
            this.guideMediaPhoneticColumn,
            this.guideMediaVoiceColumn,
            this.guideMediaSpeedColumn,
            this.guideMediaCommentColumn});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.guideMediaDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.guideMediaDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guideMediaDataGridView.Location = new System.Drawing.Point(0, 0);
            this.guideMediaDataGridView.Name = "guideMediaDataGridView";
            this.guideMediaDataGridView.RowTemplate.Height = 21;
            this.guideMediaDataGridView.SelectableColumnIndices = null;
            this.guideMediaDataGridView.Size = new System.Drawing.Size(630, 601);
            this.guideMediaDataGridView.TabIndex = 2;
            this.guideMediaDataGridView.Visible = false;
            // 
            // guideMediaIdColumn
            // 
            this.guideMediaIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.guideMediaIdColumn.HeaderText = "";
            this.guideMediaIdColumn.Name = "guideMediaIdColumn";
            this.guideMediaIdColumn.ReadOnly = true;
            this.guideMediaIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaIdColumn.Width = 5;
            // 
            // guideMediaTitleColumn
            // 
            this.guideMediaTitleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.guideMediaTitleColumn.HeaderText = "Title";
            this.guideMediaTitleColumn.Name = "guideMediaTitleColumn";
            this.guideMediaTitleColumn.ReadOnly = true;
            this.guideMediaTitleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaTitleColumn.Width = 34;
            // 
            // guideMediaStartColumn
            // 
            this.guideMediaStartColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.guideMediaStartColumn.HeaderText = "イン点";
            this.guideMediaStartColumn.Name = "guideMediaStartColumn";
            this.guideMediaStartColumn.ReadOnly = true;
            this.guideMediaStartColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaStartColumn.Width = 41;
            // 
            // guideMediaFileNameColumn
            // 
            this.guideMediaFileNameColumn.HeaderText = "ファイル名";
            this.guideMediaFileNameColumn.Name = "guideMediaFileNameColumn";
            this.guideMediaFileNameColumn.ReadOnly = true;
            this.guideMediaFileNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaFileNameColumn.Width = 442;
            // 
            // guideMediaFileRefColumn
            // 
            this.guideMediaFileRefColumn.HeaderText = "参照";
            this.guideMediaFileRefColumn.Name = "guideMediaFileRefColumn";
            this.guideMediaFileRefColumn.ReadOnly = true;
            this.guideMediaFileRefColumn.Width = 40;
            // 
            // guideMediaPhoneticColumn
            // 
            this.guideMediaPhoneticColumn.HeaderText = "読み上げテキスト";
            this.guideMediaPhoneticColumn.Name = "guideMediaPhoneticColumn";
            this.guideMediaPhoneticColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaPhoneticColumn.Visible = false;
            // 
            // guideMediaVoiceColumn
            // 
            this.guideMediaVoiceColumn.HeaderText = "声種";
            this.guideMediaVoiceColumn.Items.AddRange(new object[] {
            "f1",
            "f2",
            "m1",
            "m2",
            "imd1",
            "r1",
            "dvd",
            "jgr"});
            this.guideMediaVoiceColumn.Name = "guideMediaVoiceColumn";
            this.guideMediaVoiceColumn.Visible = false;
            this.guideMediaVoiceColumn.Width = 40;
            // 
            // guideMediaSpeedColumn
            // 
            this.guideMediaSpeedColumn.HeaderText = "速さ";
            this.guideMediaSpeedColumn.Name = "guideMediaSpeedColumn";
            this.guideMediaSpeedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaSpeedColumn.Visible = false;
            this.guideMediaSpeedColumn.Width = 40;
            // 
            // guideMediaCommentColumn
            // 
            this.guideMediaCommentColumn.HeaderText = "メモ";
            this.guideMediaCommentColumn.Name = "guideMediaCommentColumn";
            this.guideMediaCommentColumn.ReadOnly = true;
            this.guideMediaCommentColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.guideMediaCommentColumn.Width = 50;
            // 
            // writePanel
            // 
            this.writePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.writePanel.IsLengthVisible = true;
            this.writePanel.Location = new System.Drawing.Point(0, 0);
            this.writePanel.Name = "writePanel";
            this.writePanel.Size = new System.Drawing.Size(630, 601);
            this.writePanel.StringMemories = null;
            this.writePanel.TabIndex = 3;
            this.writePanel.Visible = false;
            // 
            // toolControl
            // 
            this.toolControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolControl.IsLoopEnabled = false;
            this.toolControl.IsMoveUpEnabled = false;
            this.toolControl.IsWritingLengthVisible = false;
            this.toolControl.Location = new System.Drawing.Point(0, 0);
            this.toolControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.toolControl.MoveUpSpan = default(ObneVel.SecondsAndFrames);
            this.toolControl.Name = "toolControl";
            this.toolControl.SelectedEditingMode = ObneVel.EditingMode.Sub;
            this.toolControl.Size = new System.Drawing.Size(630, 55);
            this.toolControl.TabIndex = 0;
            // 
            // swapLockedAllToolStripMenuItem
            // 
            this.swapLockedAllToolStripMenuItem.Name = "swapLockedAllToolStripMenuItem";
            this.swapLockedAllToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.swapLockedAllToolStripMenuItem.Text = "すべて反転 (&I)";
            // 
            // toolStripSeparatorR2
            // 
            this.toolStripSeparatorR2.Name = "toolStripSeparatorR2";
            this.toolStripSeparatorR2.Size = new System.Drawing.Size(182, 6);
            // 
            // toolStripSeparatorR3
            // 
            this.toolStripSeparatorR3.Name = "toolStripSeparatorR3";
            this.toolStripSeparatorR3.Size = new System.Drawing.Size(182, 6);
            // 
            // MainFormCommunity
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1264, 682);
            this.Controls.Add(this.waveSplitContainer);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainFormCommunity";
            this.Text = "おこ助Community";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.cellsContextMenuStrip.ResumeLayout(false);
            this.rowsContextMenuStrip.ResumeLayout(false);
            this.waveSplitContainer.Panel1.ResumeLayout(false);
            this.waveSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.waveSplitContainer)).EndInit();
            this.waveSplitContainer.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.controlPanel.ResumeLayout(false);
            this.controlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seekBar)).EndInit();
            this.screenSplitContainer.Panel1.ResumeLayout(false);
            this.screenSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.screenSplitContainer)).EndInit();
            this.screenSplitContainer.ResumeLayout(false);
            this.editingPanel.ResumeLayout(false);
            this.subEditingSplitContainer.Panel1.ResumeLayout(false);
            this.subEditingSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subEditingSplitContainer)).EndInit();
            this.subEditingSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.signDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guideMediaDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Top-level menu bar. It is also assigned to MainMenuStrip, and it is passed to Editor
        /// ahead of its individual items.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        /// <summary>
        /// Media menu. Besides open, play, jump, frame and DVD submenus, it holds the wave
        /// show/hide items, which start invisible.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mediaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator51;
        /// <summary>
        /// The only menu item with a Click handler subscribed in this file. It is not passed to
        /// Editor.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem versionInformationToolStripMenuItem;
        /// <summary>
        /// Splits the window into the player side on the left (Panel1, black background) and the
        /// editing side on the right (Panel2). The initial splitter distance is 630.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;
        /// <summary>
        /// Anchored bottom, left and right, so it stays at the bottom of the left pane and
        /// stretches with it. The seek bar above it is anchored top, left and right inside it.
        /// </summary>
        private System.Windows.Forms.Panel controlPanel;
        private System.Windows.Forms.Button playPrevChapterButton;
        private System.Windows.Forms.Button backToPrevFrameButton;
        private System.Windows.Forms.Button playNextChapterButton;
        /// <summary>
        /// Occupies the same rectangle as playNextChapterButton at (167,42). In the same way,
        /// pauseButton shares a spot with playButton and backToPrevFrameButton with
        /// playPrevChapterButton. This form sets no visibility on any of these pairs.
        /// </summary>
        private System.Windows.Forms.Button goToNextFrameButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Panel positionPanel;
        /// <summary>
        /// Trackbar with its ticks turned off and TabStop false. Like the panel's buttons, it
        /// cannot be reached with the Tab key.
        /// </summary>
        private System.Windows.Forms.TrackBar seekBar;
        private System.Windows.Forms.Button fontSizeButton;
        private System.Windows.Forms.Button volumeButton;
        /// <summary>
        /// Created with `components` as its container, so the form's Dispose releases it. Editor
        /// receives it next to the row-lock items.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Right-click menu for grid cells. It is not assigned to any grid here; it is only handed
        /// to Editor, along with its items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cellsContextMenuStrip;
        /// <summary>
        /// Right-click menu for rows, holding nested submenus for inserting, splitting, colour,
        /// alignment, arrangement, text transfer and lock state.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip rowsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorC2;
        private System.Windows.Forms.ToolStripMenuItem selectRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorR1;
        private System.Windows.Forms.ToolStripMenuItem italicizeRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeColorRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertDefaultRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertDefaultRowPreviousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertDefaultRowNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeShiftEditToolStripMenuItem;
        /// <summary>
        /// Splits the player area horizontally into the screen region (468 high) and the guidePanel
        /// region beneath it.
        /// </summary>
        private System.Windows.Forms.SplitContainer screenSplitContainer;
        /// <summary>
        /// Placed in the same panel as screenPanel and captionPanel. It is anchored to the top
        /// only, at x 180, and sized 240×135, while the other two fill that panel. All three
        /// therefore overlap.
        /// </summary>
        private ZaltaLix.SubScreenPanel signPanel;
        private ZaltaLix.ScreenPanel screenPanel;
        /// <summary>
        /// Docked to fill the same area as screenPanel. Their stacking follows the order in which
        /// they were added to the panel.
        /// </summary>
        private System.Windows.Forms.Panel captionPanel;
        private System.Windows.Forms.Panel guidePanel;
        private System.Windows.Forms.ToolStripMenuItem createNewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentRowsToolStripMenuItem;
        private System.Windows.Forms.Button videoSizeButton;
        private System.Windows.Forms.ToolStripMenuItem joinRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowFromClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowFromClipboardPreviousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowFromClipboardNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renumberSubtitlesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editValueCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorC1;
        private System.Windows.Forms.Button speedRatioButton;
        /// <summary>
        /// Starts disabled, inside Panel2 of waveSplitContainer, which is collapsed at start. The
        /// panel is therefore neither visible nor usable until Panel2Collapsed is cleared.
        /// </summary>
        private System.Windows.Forms.Panel soundWavePanel;
        /// <summary>
        /// Outer container directly under the menu. Panel1 holds the whole player/editor split, and
        /// Panel2 holds the wave panel. Panel1MinSize is 100.
        /// </summary>
        private System.Windows.Forms.SplitContainer waveSplitContainer;
        private System.Windows.Forms.ToolStripMenuItem showOkosukeWebPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitRowWithCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitRowWithFirstLineEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeArrangementRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeArrangementToHeadRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeArrangementToCenterRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeArrangementToFootRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem takeSubTextToOriginalTextToolStripMenuItem;
        /// <summary>
        /// Shortcut is Ctrl+Enter, from LButton|MButton|Back = 13 plus Control.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem commitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToHorizontalRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToBottomLeftRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToBottomCenterRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToBottomRightRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToVerticalRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToRightTopRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeAlignmentToLeftTopRowsToolStripMenuItem;
        /// <summary>
        /// Shortcut is Ctrl+Shift+Enter, built the same way as commit with Shift added.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cancelEditingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openOxkFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openBackupFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveWithNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMediaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMediaFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMediaFileWithSoundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMediaFileWithoutSoundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDvdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openAudioCdToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
        private System.Windows.Forms.ToolStripMenuItem frameControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jumpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeSearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rewindToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem skipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jumpToSelectedRowStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jumpToSelectedRowEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playPrevChapterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playNextChapterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playCurrentFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backToPrevFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToNextFrameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem showDvdMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRootMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTitleMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSubpictureMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAudioMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showChapterMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAngleMenuToolStripMenuItem;
        /// <summary>
        /// Docked at the top of the editing side, 55 pixels high. It starts in EditingMode.Sub,
        /// which matches the subtitle grid being the only editing view that starts visible.
        /// </summary>
        private ObneVel.ToolControl toolControl;
        /// <summary>
        /// Container for four Dock-Fill views: subEditingSplitContainer, signDataGridView,
        /// guideMediaDataGridView and writePanel. All but the first start invisible. It is the one
        /// container on the editing side that is not passed to Editor.
        /// </summary>
        private System.Windows.Forms.Panel editingPanel;
        private ObneVel.Grid signDataGridView;
        /// <summary>
        /// FixedPanel is Panel2, so when the window resizes, the subtitle grid above absorbs the
        /// change and the editing control below keeps its height.
        /// </summary>
        private System.Windows.Forms.SplitContainer subEditingSplitContainer;
        /// <summary>
        /// Set to EditOnF2, which matches the F2 shortcut on editValueToolStripMenuItem. Users
        /// cannot add or delete rows directly, and rows auto-size to all cells.
        /// </summary>
        private ObneVel.Grid subDataGridView;
        private System.Windows.Forms.Button subEditButton;
        private ObneVel.SubEditingControl subEditingControl;
        /// <summary>
        /// Same grid type as signDataGridView, and also hidden at start. Its phonetic, voice and
        /// speed columns are hidden too, and are the only columns not marked read-only.
        /// </summary>
        private ObneVel.Grid guideMediaDataGridView;
        private System.Windows.Forms.ToolStripMenuItem sortByStartTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveSubTextToOriginalTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySubTextToOriginalTextToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaTitleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaStartColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaFileNameColumn;
        private System.Windows.Forms.DataGridViewButtonColumn guideMediaFileRefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaPhoneticColumn;
        /// <summary>
        /// Combo-box column with a fixed list of choices set in InitializeComponent. It starts
        /// hidden and has no SortMode setting.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn guideMediaVoiceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn guideMediaCommentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signTitleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signStartColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signEndColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signDurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signStartInSignVideoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signFileNameColumn;
        private System.Windows.Forms.DataGridViewButtonColumn signFileRefColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signCommentColumn;
        private System.Windows.Forms.Button equalizerButton;
        /// <summary>
        /// Shares position (606,2) and size with collapseSubEditingAreaButton. Both are anchored
        /// top-right in Panel2 above subEditingControl.
        /// </summary>
        private System.Windows.Forms.Button expandSubEditingAreaButton;
        private System.Windows.Forms.Button collapseSubEditingAreaButton;
        private System.Windows.Forms.ToolStripMenuItem switchLockedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockAllRowsToolStripMenuItem;
        /// <summary>
        /// Starts hidden and fills the editing area. IsLengthVisible is true and StringMemories is
        /// null at start.
        /// </summary>
        private ObneVel.WritePanel writePanel;
        private System.Windows.Forms.ToolStripMenuItem exportToOxvToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem importWritingTextToolStripMenuItem;
        /// <summary>
        /// Shortcut is Alt+Enter, from the same LButton|MButton|Back combination (Enter) with Alt.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem applyFullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseFullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        /// <summary>
        /// Drawn at (592,42), the same spot as releaseFullScreenButton. Both are anchored
        /// bottom-right, so they move together when the panel widens.
        /// </summary>
        private System.Windows.Forms.Button applyFullScreenButton;
        private System.Windows.Forms.Button releaseFullScreenButton;
        private System.Windows.Forms.ToolStripMenuItem importFromOxkToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorForwardRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorBackwardRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeColorWithDialogRowToolStripMenuItem;
        /// <summary>
        /// Starts invisible, as does hideWaveToolStripMenuItem. Neither can be clicked until its
        /// Visible property is set.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem showWaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideWaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bookmarkToolStripMenuItem;
        /// <summary>
        /// First column of the subtitle grid. It is a read-only image column that zooms its image
        /// and has a null NullValue, so empty cells draw no placeholder image.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn subLockedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subStartColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subEndColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subDurationColumn;
        /// <summary>
        /// Hidden, read-only column that keeps the default auto-size mode, unlike its neighbours.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn subLengthPerSecColumn;
        private System.Windows.Forms.DataGridViewImageColumn subLayoutColumn;
        /// <summary>
        /// The only subtitle column with auto-sizing off. It is fixed at 230 pixels with a 230
        /// minimum, while the other columns size to their content.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn subTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subOriginalTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subCommentColumn;
        private System.Windows.Forms.ToolStripMenuItem changeTitleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorR2;
        /// <summary>
        /// Added under the row-lock submenu between the two R-separators. The designer creates it
        /// near the end of the creation list, but its menu position comes from the switchLocked
        /// AddRange call.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem swapLockedAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorR3;
    }
}
