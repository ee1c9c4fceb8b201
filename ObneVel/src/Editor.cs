/*
 * Holds the state of the Editor window, which is spread across partial class declarations: a
 * static handle to an editor, fixed timer interval constants, helper form and timer references,
 * guard flags, the loaded data object, and references to the window's menu items, buttons, split
 * containers, grids and grid columns. These declarations hold state only and run no logic, so
 * every reference field starts null and every plain bool starts false, while the nullable wave
 * flag starts null. Editor extends Player, so these fields sit alongside whatever state Player
 * carries. Most fields are protected so classes deriving from Editor can read and replace them,
 * while the two frame playback fields are private to Editor.
 */
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using BrariDex;
using ZaltaLix;
using Ionic.Zip;
using System.Threading;
using System.Runtime.Remoting.Messaging;

namespace ObneVel {
    public partial class Editor : Player {
        /// <summary>
        /// Static and public, so one reference is shared by all code in the AppDomain, and any
        /// caller can overwrite it; as a reference field it reads null until some code assigns an
        /// Editor to it.
        /// </summary>
        public static Editor Current;
        
        /// <summary>
        /// Being const, these values are fixed at compile time and copied into every place that
        /// reads them, so code in another assembly that uses them keeps the old number until it is
        /// rebuilt.
        /// </summary>
        protected const int PAINT_TIMER_INTERVAL = 100;
        protected const int AUTO_SCROLL_TIMER_INTERVAL = 10;

        /// <summary>
        /// Reference fields like this one have no initializer, so they stay null until assigned,
        /// and any use before that throws NullReferenceException.
        /// </summary>
        protected DataManager dataManager;
        /// <summary>
        /// The helper form fields are protected and unset here, so a subclass can reach or replace
        /// the same window instance that Editor code uses.
        /// </summary>
        protected FindForm findForm;
        protected StringMemoryForm stringMemoryForm;
        protected BookmarkForm bookmarkForm;
        protected SpeedRatioForm speedRatioForm;
        protected EqualizerForm equalizerForm;
        /// <summary>
        /// System.Windows.Forms timers raise Tick through the message loop on the thread that owns
        /// the form, so their handlers can touch controls directly, but a slow handler also stalls
        /// the UI for that time.
        /// </summary>
        protected System.Windows.Forms.Timer paintTimer;
        protected System.Windows.Forms.Timer autoScrollTimer;
        protected System.Windows.Forms.Timer backupTimer;

        /// <summary>
        /// Each guard flag starts false, which is also the default for a bool field, so the
        /// initializer only makes the starting state explicit; being protected, subclasses can set
        /// or clear them as well.
        /// </summary>
        protected bool isForbiddenUpdateMemento = false;
        protected bool isForbiddenPaint = false;
        protected bool isForbiddenScroll = false;
        protected bool isForbiddenScrollWave = false;
        protected bool isForbiddenDrawGuide = false;
        /// <summary>
        /// Same default as the guards above: false until code sets it.
        /// </summary>
        protected bool isUpdatingAssistant = false;

        /// <summary>
        /// Starts null; no data object exists until one is created and stored here.
        /// </summary>
        protected ZentalioData data;
        protected int processIndex = 0;   //複数の処理が行われるのを防ぐためのプロパティ

        #region Controls

        //File
        protected ToolStripMenuItem createNewToolStripMenuItem;
        /// <summary>
        /// Like every control field in this region, these menu items are declared without an
        /// initializer and stay null until some code creates and assigns them, so an event handler
        /// that reads one earlier would throw.
        /// </summary>
        protected ToolStripMenuItem openOxkFileToolStripMenuItem;
        protected ToolStripMenuItem openBackupFileToolStripMenuItem;
        protected ToolStripMenuItem saveToolStripMenuItem;
        protected ToolStripMenuItem saveAsToolStripMenuItem;
        protected ToolStripMenuItem importFromSrtToolStripMenuItem;
        protected ToolStripMenuItem importFromSbvToolStripMenuItem;
        protected ToolStripMenuItem importFromLambdaToolStripMenuItem;
        protected ToolStripMenuItem importFromWebVttToolStripMenuItem;
        protected ToolStripMenuItem importFromSrv3ToolStripMenuItem;
        protected ToolStripMenuItem importFromXSubtitleToolStripMenuItem;
        protected ToolStripMenuItem importFromNabToolStripMenuItem;
        protected ToolStripMenuItem importFromElraRoCsvToolStripMenuItem;
        protected ToolStripMenuItem importSubFromXlsToolStripMenuItem;
        protected ToolStripMenuItem importSubFromOdsToolStripMenuItem;
        protected ToolStripMenuItem importFromOxkToolStripMenuItem;
        protected ToolStripMenuItem importWritingTextToolStripMenuItem;
        protected ToolStripMenuItem exportToSrtToolStripMenuItem;
        protected ToolStripMenuItem exportToSamiToolStripMenuItem;
        protected ToolStripMenuItem exportToCastToolStripMenuItem;
        protected ToolStripMenuItem exportToSbvToolStripMenuItem;
        protected ToolStripMenuItem exportToLambdaToolStripMenuItem;
        protected ToolStripMenuItem exportToXSubtitleToolStripMenuItem;
        protected ToolStripMenuItem exportToSrv3ToolStripMenuItem;
        protected ToolStripMenuItem exportToWebVttToolStripMenuItem;
        protected ToolStripMenuItem exportToXlsSubToolStripMenuItem;
        protected ToolStripMenuItem exportToOdsSubToolStripMenuItem;
        protected ToolStripMenuItem exportToOxcToolStripMenuItem;
        protected ToolStripMenuItem exportToOxvToolStripMenuItem;
        protected ToolStripMenuItem exportToOxzToolStripMenuItem;
        protected ToolStripMenuItem exportWritingTextToolStripMenuItem;

        //Edit
        protected ToolStripMenuItem editValueToolStripMenuItem;
        /// <summary>
        /// Edit menu entries; each is a separate ToolStripMenuItem instance, so enabling or
        /// disabling one has no effect on the matching item in the cells context menu further down.
        /// </summary>
        protected ToolStripMenuItem commitToolStripMenuItem;
        protected ToolStripMenuItem cancelEditingToolStripMenuItem;
        protected ToolStripMenuItem undoToolStripMenuItem;
        protected ToolStripMenuItem redoToolStripMenuItem;
        protected ToolStripMenuItem cutToolStripMenuItem;
        protected ToolStripMenuItem copyToolStripMenuItem;
        protected ToolStripMenuItem pasteToolStripMenuItem;
        protected ToolStripMenuItem deleteToolStripMenuItem;
        protected ToolStripMenuItem findToolStripMenuItem;
        protected ToolStripMenuItem stringMemoryToolStripMenuItem;
        protected ToolStripMenuItem selectAllToolStripMenuItem;

        //Media
        protected ToolStripMenuItem rewindToolStripMenuItem;
        /// <summary>
        /// Media menu entries; frameControlToolStripMenuItem and jumpToolStripMenuItem sit beside
        /// their related items but are plain fields with no parent link, so any submenu nesting
        /// comes from how the items are added to menus.
        /// </summary>
        protected ToolStripMenuItem skipToolStripMenuItem;
        protected ToolStripMenuItem frameControlToolStripMenuItem;
        protected ToolStripMenuItem backToPrevFrameToolStripMenuItem;
        protected ToolStripMenuItem goToNextFrameToolStripMenuItem;
        protected ToolStripMenuItem playCurrentFrameToolStripMenuItem;
        protected ToolStripMenuItem jumpToolStripMenuItem;
        protected ToolStripMenuItem jumpToCurrentRowStartToolStripMenuItem;
        protected ToolStripMenuItem jumpToCurrentRowEndToolStripMenuItem;
        protected ToolStripMenuItem timeSearchToolStripMenuItem;
        protected ToolStripMenuItem bookmarkToolStripMenuItem;
        protected ToolStripMenuItem changeAspectRatioToolStripMenuItem;

        //Sub
        protected ToolStripMenuItem timeCodeSettingToolStripMenuItem;
        /// <summary>
        /// Subtitle menu entries, again plain protected references with no initial value.
        /// </summary>
        protected ToolStripMenuItem timeShiftEditToolStripMenuItem;
        protected ToolStripMenuItem setSubFontToolStripMenuItem;
        protected ToolStripMenuItem editMenuSubToolStripMenuItem;
        protected ToolStripMenuItem setMenuSignImageToolStripMenuItem;
        protected ToolStripMenuItem sortByStartTimeToolStripMenuItem;
        protected ToolStripMenuItem renumberSubtitlesToolStripMenuItem;
        protected ToolStripMenuItem autoAppendRubiesAllToolStripMenuItem;
        protected ToolStripMenuItem cleanupToolStripMenuItem;
        protected ToolStripMenuItem createSignRowsFromSubToolStripMenuItem;
        protected ToolStripMenuItem createGuideMediaRowsFromSubToolStripMenuItem;
        protected ToolStripMenuItem openSignFilesFromFolderToolStripMenuItem;
        protected ToolStripMenuItem openGuideMediaFilesFromFolderToolStripMenuItem;

        //Help
        protected ToolStripMenuItem showOkosukeWebPageToolStripMenuItem;

        //Sound
        protected SplitContainer splitContainer;
        /// <summary>
        /// SplitContainer holds two panels split by a movable bar, so each of these fields splits
        /// one area of the window into two resizable panes.
        /// </summary>
        protected SplitContainer screenSplitContainer;
        protected Button speedRatioButton;
        protected Button backToPrevFrameButton;
        protected Button goToNextFrameButton;
        protected Button equalizerButton;

        //Media
        protected System.Windows.Forms.Panel guidePanel;

        //ToolControl
        protected ToolControl toolControl;

        //Sub
        protected SplitContainer subEditingSplitContainer;
        /// <summary>
        /// The three Grid fields, one each for subtitle, sign and guide media rows, are separate
        /// instances, and each has its own set of column fields declared below it.
        /// </summary>
        protected Grid subDataGridView;
        /// <summary>
        /// DataGridViewImageColumn shows an image in each cell rather than text, which is why the
        /// locked and layout columns use this type and the rest use text box columns.
        /// </summary>
        protected DataGridViewImageColumn subLockedColumn;
        protected DataGridViewTextBoxColumn subIdColumn;
        protected DataGridViewTextBoxColumn subTitleColumn;
        protected DataGridViewTextBoxColumn subStartColumn;
        protected DataGridViewTextBoxColumn subEndColumn;
        protected DataGridViewTextBoxColumn subDurationColumn;
        protected DataGridViewTextBoxColumn subLengthPerSecColumn;
        /// <summary>
        /// Second image column of the subtitle grid; the other columns of this grid are text box
        /// columns.
        /// </summary>
        protected DataGridViewImageColumn subLayoutColumn;
        protected DataGridViewTextBoxColumn subOriginalTextColumn;
        protected DataGridViewTextBoxColumn subTextColumn;
        protected DataGridViewTextBoxColumn subCommentColumn;
        protected Button subEditButton;
        protected Button expandSubEditingAreaButton;
        protected Button collapseSubEditingAreaButton;
        protected SubEditingControl subEditingControl;

        //Sign
        protected Grid signDataGridView;
        /// <summary>
        /// Sign grid columns; all are text box columns, so every cell value shows as text.
        /// </summary>
        protected DataGridViewTextBoxColumn signIdColumn;
        protected DataGridViewTextBoxColumn signTitleColumn;
        protected DataGridViewTextBoxColumn signStartColumn;
        protected DataGridViewTextBoxColumn signEndColumn;
        protected DataGridViewTextBoxColumn signDurationColumn;
        protected DataGridViewTextBoxColumn signStartInSignVideoColumn;
        protected DataGridViewTextBoxColumn signFileNameColumn;
        protected DataGridViewTextBoxColumn signCommentColumn;

        //GuideMedia
        protected Grid guideMediaDataGridView;
        protected DataGridViewTextBoxColumn guideMediaIdColumn;
        protected DataGridViewTextBoxColumn guideMediaTitleColumn;
        protected DataGridViewTextBoxColumn guideMediaStartColumn;
        protected DataGridViewTextBoxColumn guideMediaFileNameColumn;
        protected DataGridViewTextBoxColumn guideMediaPhoneticColumn;
        /// <summary>
        /// DataGridViewComboBoxColumn shows a drop-down list in each cell, and DataGridView raises
        /// its DataError event when a cell holds a value that is not among the column's items.
        /// </summary>
        protected DataGridViewComboBoxColumn guideMediaVoiceColumn;
        protected DataGridViewTextBoxColumn guideMediaSpeedColumn;
        protected DataGridViewTextBoxColumn guideMediaCommentColumn;

        //Write
        protected WritePanel writePanel;

        //ContextMenu
        protected ContextMenuStrip cellsContextMenuStrip;
        /// <summary>
        /// Items of the cells context menu; these are separate objects from the Edit menu items
        /// with similar names.
        /// </summary>
        protected ToolStripMenuItem editValueCellsToolStripMenuItem;
        protected ToolStripMenuItem cutCellsToolStripMenuItem;
        protected ToolStripMenuItem copyCellsToolStripMenuItem;
        protected ToolStripMenuItem pasteCellsToolStripMenuItem;
        protected ToolStripMenuItem deleteCellsToolStripMenuItem;
        protected ToolStripMenuItem selectRowToolStripMenuItem;

        /// <summary>
        /// Second context menu, holding the row level commands below it.
        /// </summary>
        protected ContextMenuStrip rowsContextMenuStrip;
        protected ToolStripMenuItem cutRowToolStripMenuItem;
        protected ToolStripMenuItem copyRowToolStripMenuItem;
        protected ToolStripMenuItem insertRowFromClipboardToolStripMenuItem;
        protected ToolStripMenuItem insertRowFromClipboardPreviousToolStripMenuItem;
        protected ToolStripMenuItem insertRowFromClipboardNextToolStripMenuItem;
        protected ToolStripMenuItem insertDefaultRowToolStripMenuItem;
        protected ToolStripMenuItem insertDefaultRowPreviousToolStripMenuItem;
        protected ToolStripMenuItem insertDefaultRowNextToolStripMenuItem;
        protected ToolStripMenuItem deleteRowToolStripMenuItem;
        protected ToolStripMenuItem joinRowsToolStripMenuItem;
        protected ToolStripMenuItem splitRowToolStripMenuItem;
        protected ToolStripMenuItem splitRowWithCopyToolStripMenuItem;
        protected ToolStripMenuItem splitRowWithFirstLineEndToolStripMenuItem;
        /// <summary>
        /// ToolStripSeparator draws a dividing line between groups of items in the menu it is added
        /// to.
        /// </summary>
        protected ToolStripSeparator rowsContextMenuStripSeparator;
        protected ToolStripMenuItem italicizeRowsToolStripMenuItem;
        protected ToolStripMenuItem changeColorRowsToolStripMenuItem;
        protected ToolStripMenuItem switchToGeneralColorForwardRowsToolStripMenuItem;
        protected ToolStripMenuItem switchToGeneralColorBackwardRowsToolStripMenuItem;
        protected ToolStripMenuItem changeColorWithDialogRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentToBottomLeftRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentToBottomCenterRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentToBottomRightRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentToRightTopRowsToolStripMenuItem;
        protected ToolStripMenuItem changeAlignmentToLeftTopRowsToolStripMenuItem;
        protected ToolStripMenuItem changeArrangementRowsToolStripMenuItem;
        protected ToolStripMenuItem changeArrangementToHeadRowsToolStripMenuItem;
        protected ToolStripMenuItem changeArrangementToCenterRowsToolStripMenuItem;
        protected ToolStripMenuItem changeArrangementToFootRowsToolStripMenuItem;
        protected ToolStripMenuItem autoAppendRubiesRowsToolStripMenuItem;
        protected ToolStripMenuItem takeSubTextToOriginalTextToolStripMenuItem;
        protected ToolStripMenuItem moveSubTextToOriginalTextToolStripMenuItem;
        protected ToolStripMenuItem copySubTextToOriginalTextToolStripMenuItem;
        protected ToolStripMenuItem sendSubTextToWritingTextToolStripMenuItem;
        protected ToolStripMenuItem sendSubTextToWritingTextAppendToolStripMenuItem;
        protected ToolStripMenuItem sendSubTextToWritingTextOverwriteToolStripMenuItem;
        protected ToolStripMenuItem changeTitleToolStripMenuItem;
        protected ToolStripMenuItem switchLockedToolStripMenuItem;
        protected ToolStripMenuItem lockRowToolStripMenuItem;
        protected ToolStripMenuItem unlockRowToolStripMenuItem;
        protected ToolStripMenuItem swapLockedForUnlockedAllRowsToolStripMenuItem;
        protected ToolStripMenuItem unlockAllRowsToolStripMenuItem;

        /// <summary>
        /// These four items sit outside the Controls region but are declared the same way and also
        /// start null.
        /// </summary>
        protected ToolStripMenuItem openMediaFileWithSoundToolStripMenuItem;
        protected ToolStripMenuItem openMediaFileWithoutSoundToolStripMenuItem;
        protected ToolStripMenuItem showWaveToolStripMenuItem;
        protected ToolStripMenuItem hideWaveToolStripMenuItem;

        #endregion

        //Wave
        protected SplitContainer waveSplitContainer;
        /// <summary>
        /// Split container and panel for the sound wave area.
        /// </summary>
        protected System.Windows.Forms.Panel soundWavePanel;

        /// <summary>
        /// Nullable, so it has three states rather than two: null as initialized, true and false;
        /// code that reads it has to handle null on its own, for example GetValueOrDefault() turns
        /// null into false.
        /// </summary>
        protected bool? isHideSoundWave = null;

        /// <summary>
        /// Starts false until some code sets it.
        /// </summary>
        protected bool isOpenMediaFile = false;

        /// <summary>
        /// Private rather than protected, so only Editor code, across all its partial declarations,
        /// can touch this timer and the flag below, and classes deriving from Editor cannot.
        /// </summary>
        private System.Windows.Forms.Timer framePlayingTimer;
        /// <summary>
        /// Starts false, matching the default for a bool field.
        /// </summary>
        private bool isFramePlaying = false;
    }
}
