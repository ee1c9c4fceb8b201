/*
 * Extends the Player form with editor behaviour for closing, resizing, opening media, starting a
 * new document and the periodic timer ticks, sharing state through the inherited fields config,
 * data, dshow and dataManager. Closing and creating a new document both go through OnDiscard
 * first, which may save the document or veto the action. Closing then copies time settings and the
 * column widths of the three grids into the EditorConfig and, for some editions, writes it as XML.
 * The media-open handlers raise the isForbidden* flags before showing the file dialog, reapply
 * playback settings after a successful open, and lower the flags at the end before forcing one
 * PositionTimer_Tick. Most members catch exceptions and report them through ErrMsg.Show instead of
 * letting them propagate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using MultiLanguage;
using ZaltaLix;
using SyveRex;
using BrariDex;
using SeldaVex;

namespace ObneVel {
    public partial class Editor : Player {

        #region Variables

            /// <summary>
            /// Ignores sender and e and only asks dataManager to select the edit control, so the
            /// same handler works for whichever control raised Enter.
            /// </summary>
            public void control_Enter(object sender, System.EventArgs e) {
                dataManager.SelectEditControl();
            }

            /// <summary>
            /// If reading the flag throws, the getter reports the error and returns true, so a
            /// failed read leans toward forbidding memento updates rather than allowing them.
            /// </summary>
            public bool IsForbiddenUpdateMemento {
                get {
                    try {
                        return isForbiddenUpdateMemento;
                    }
                    catch (Exception exception) {
                        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                        return true;
                    }
                }
                set {
                    try {
                        isForbiddenUpdateMemento = value;
                    }
                    catch (Exception exception) {
                        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    }
                }
            }

        #endregion

        #region General Functions

            /// <summary>
            /// If reading dshow.Duration throws, the error is reported and SeldaVex.TimeSpan.Zero
            /// is returned, so callers get a zero length instead of an exception.
            /// </summary>
            public SeldaVex.TimeSpan MediaDuration {
                get {
                    try {
                        return dshow.Duration;
                    }
                    catch (Exception exception) {
                        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                        return SeldaVex.TimeSpan.Zero;
                    }
                }
            }

            /// <summary>
            /// When true, MainForm_Closing lets the form close even if OnDiscard returned false
            /// because the user cancelled or dismissed the save dialog; when false such a close is
            /// cancelled.
            /// </summary>
            public bool ForceExit {
                get;
                set;
            }

            /// <summary>
            /// Lets the close go ahead only if OnDiscard agrees or ForceExit is set. It then stops
            /// speech recognition, copies the time code, frame unit and every listed column width
            /// into config, writes config to disk for some editions, and calls the base handler
            /// last. An exception anywhere before the base call skips it, because the catch only
            /// reports the error.
            /// </summary>
            public override void MainForm_Closing(object sender, FormClosingEventArgs e) {
                try {
                    if (!OnDiscard()) {
                        if (!ForceExit) {
                            // Cancelling also returns before any config value is copied, so
                            // nothing from this session is stored when the close is refused.
                            e.Cancel = true;
                            return;
                        }
                    }
                    // 音声認識の待ち受けを止める
                    dataManager.StopSpeechRecognition();
                    ((EditorConfig) config).TimeCode = data.TimeCode;
                    ((EditorConfig) config).FrameUnit = data.FrameUnit;

                    ((EditorConfig) config).SubIdColumnWidth = subIdColumn.Width;
                    ((EditorConfig) config).SubTitleColumnWidth = subTitleColumn.Width;
                    ((EditorConfig) config).SubStartColumnWidth = subStartColumn.Width;
                    ((EditorConfig) config).SubEndColumnWidth = subEndColumn.Width;
                    ((EditorConfig) config).SubDurationColumnWidth = subDurationColumn.Width;
                    ((EditorConfig) config).SubOriginalTextColumnWidth = subOriginalTextColumn.Width;
                    ((EditorConfig) config).SubTextColumnWidth = subTextColumn.Width;
                    ((EditorConfig) config).SubCommentColumnWidth = subCommentColumn.Width;

                    ((EditorConfig) config).SignIdColumnWidth = signIdColumn.Width;
                    ((EditorConfig) config).SignTitleColumnWidth = signTitleColumn.Width;
                    ((EditorConfig) config).SignStartColumnWidth = signStartColumn.Width;
                    ((EditorConfig) config).SignEndColumnWidth = signEndColumn.Width;
                    ((EditorConfig) config).SignDurationColumnWidth = signDurationColumn.Width;
                    ((EditorConfig) config).SignStartInSignVideoColumnWidth = signStartInSignVideoColumn.Width;
                    ((EditorConfig) config).SignFileNameColumnWidth = signFileNameColumn.Width;
                    ((EditorConfig) config).SignCommentColumnWidth = signCommentColumn.Width;

                    ((EditorConfig) config).GuideMediaIdColumnWidth = guideMediaIdColumn.Width;
                    ((EditorConfig) config).GuideMediaTitleColumnWidth = guideMediaTitleColumn.Width;
                    ((EditorConfig) config).GuideMediaStartColumnWidth = guideMediaStartColumn.Width;
                    ((EditorConfig) config).GuideMediaFileNameColumnWidth = guideMediaFileNameColumn.Width;
                    ((EditorConfig) config).GuideMediaPhoneticColumnWidth = guideMediaPhoneticColumn.Width;
                    ((EditorConfig) config).GuideMediaVoiceColumnWidth = guideMediaVoiceColumn.Width;
                    ((EditorConfig) config).GuideMediaSpeedColumnWidth = guideMediaSpeedColumn.Width;
                    ((EditorConfig) config).GuideMediaCommentColumnWidth = guideMediaCommentColumn.Width;

                    // Only these six edition values write the config file; for any other edition
                    // the values copied above stay in memory only. OkosukePro and OkosukeForDvd
                    // share one file. The default branch cannot be reached inside this if, but it
                    // gives configFileName a value on every path, as C# requires before the
                    // variable is used.
                    if (edition == EnumEdition.OkosukePro3 || edition == EnumEdition.OkosukeCommunity || edition == EnumEdition.OkosukeForGuide || edition == EnumEdition.OkosukePro || edition == EnumEdition.OkosukeForDvd || edition == EnumEdition.BarriorFreeEditorForLibrary) {
                        string configFileName;
                        switch (edition) {
                            case EnumEdition.OkosukePro3:
                                configFileName = OKOSUKE_PRO3_CONFIG;
                                break;
                            case EnumEdition.OkosukeCommunity:
                                configFileName = OKOSUKE_COMMUNITY_CONFIG;
                                break;
                            case EnumEdition.OkosukeForGuide:
                                configFileName = OKOSUKE_GUIDE_CONFIG;
                                break;
                            case EnumEdition.OkosukePro:
                            case EnumEdition.OkosukeForDvd:
                                configFileName = OKOSUKE_PRO_CONFIG;
                                break;
                            case EnumEdition.BarriorFreeEditorForLibrary:
                                configFileName = BFEDITOR_CONFIG;
                                break;
                            default:
                                configFileName = OKOSUKE_PRO3_CONFIG;
                                break;
                        }
                        // The folder is created first because a FileStream opened with
                        // FileMode.Create creates or truncates the file but throws if its
                        // directory does not exist.
                        if (!Directory.Exists(Path.GetDirectoryName(configFileName)))
                            Directory.CreateDirectory(Path.GetDirectoryName(configFileName));
                        // FileMode.Create replaces any earlier config file completely, and the
                        // using block closes the stream even if Serialize throws.
                        using (FileStream fs = new FileStream(configFileName, FileMode.Create)) {
                            // The serializer is built for EditorConfig, so the object in config
                            // must be an EditorConfig, which the casts above already assume.
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(EditorConfig));
                            xmlSerializer.Serialize(fs, config);
                        }
                    }
                    // The base handler runs after the editor's config has been filled and saved.
                    base.MainForm_Closing(sender, e);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Records the window geometry as the user resizes. It keeps two separate sets of
            /// values: one for when the wave panel (waveSplitContainer.Panel2) is collapsed, and
            /// one with the OnShownWave suffix for when the panel is shown, so each layout keeps
            /// its own size and splitter positions.
            /// </summary>
            public override void MainForm_SizeChanged(object sender, System.EventArgs e) {
                try {
                    // Returns until isLoad is set, so size events raised while the form is still
                    // being set up do not overwrite the stored geometry.
                    if (!isLoad)
                        return;

                    // isForbiddenSaveFormSize lets other code resize the form without the change
                    // being stored.
                    if (isForbiddenSaveFormSize)
                        return;

                    switch (mainForm.WindowState) {
                        // Width and Height are stored only in the Normal state, so the stored
                        // values are always a restorable size and never the maximized one.
                        case FormWindowState.Normal:
                            if (waveSplitContainer.Panel2Collapsed) {
                                config.Width = mainForm.Width;
                                config.Height = mainForm.Height;
                                ((EditorConfig) config).SplitterDistance = splitContainer.SplitterDistance;
                                ((EditorConfig) config).ScreenSplitterDistance = screenSplitContainer.SplitterDistance;
                                config.IsMaximized = false;
                            }
                            else {
                                ((EditorConfig) config).WidthOnShownWave = mainForm.Width;
                                ((EditorConfig) config).HeightOnShownWave = mainForm.Height;
                                ((EditorConfig) config).SplitterDistanceOnShownWave = splitContainer.SplitterDistance;
                                ((EditorConfig) config).ScreenSplitterDistanceOnShownWave = screenSplitContainer.SplitterDistance;
                                ((EditorConfig) config).WaveSplitterDistance = waveSplitContainer.SplitterDistance;
                                ((EditorConfig) config).IsMaximizedOnShownWave = false;
                            }
                            break;
                        // Maximizing updates only the splitter distances and the maximized flag.
                        // For example, maximizing a 1024x768 window leaves 1024 and 768 in config.
                        case FormWindowState.Maximized:
                            if (waveSplitContainer.Panel2Collapsed) {
                                ((EditorConfig) config).SplitterDistance = splitContainer.SplitterDistance;
                                ((EditorConfig) config).ScreenSplitterDistance = screenSplitContainer.SplitterDistance;
                                config.IsMaximized = true;
                            }
                            else {
                                ((EditorConfig) config).SplitterDistanceOnShownWave = splitContainer.SplitterDistance;
                                ((EditorConfig) config).ScreenSplitterDistanceOnShownWave = screenSplitContainer.SplitterDistance;
                                ((EditorConfig) config).WaveSplitterDistance = waveSplitContainer.SplitterDistance;
                                ((EditorConfig) config).IsMaximizedOnShownWave = true;
                            }
                            break;
                        // Minimizing only clears the maximized flag of the current layout and
                        // leaves the stored sizes and splitter distances as they were.
                        case FormWindowState.Minimized:
                            if (waveSplitContainer.Panel2Collapsed) {
                                config.IsMaximized = false;
                            }
                            else {
                                ((EditorConfig) config).IsMaximizedOnShownWave = false;
                            }
                            break;
                    }
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Returns true when the caller may drop the current document: it is already saved, the
            /// user answers No, or the user answers Yes and the save finishes. Cancel, dismissing
            /// the save-as dialog, or an exception returns false. A document with no file name yet
            /// goes through a save-as dialog; otherwise it is overwritten in place.
            /// </summary>
            protected bool OnDiscard() {
                try {
                    if (!dataManager.IsSaved) {
                        // Yes saves, No falls through to return true without saving, and Cancel
                        // stops here.
                        DialogResult result = MessageBox.Show(Properties.Resources.DiscardMessage, string.Empty, MessageBoxButtons.YesNoCancel);
                        if (result == DialogResult.Cancel)
                            return false;

                        if (result == DialogResult.Yes) {
                            if (string.IsNullOrEmpty(dataManager.OpenedFileName)) {
                                using (SaveFileDialog dialog = new SaveFileDialog()) {
                                    // OkosukeCommunity documents get the oxc extension and every
                                    // other edition gets oxk; both filters are built from the
                                    // FileFilterFormat resource.
                                    if (edition == EnumEdition.OkosukeCommunity) {
                                        dialog.Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.OkosukeCommunity, "oxc");
                                        dialog.DefaultExt = "oxc";
                                    }
                                    else {
                                        dialog.Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Okosuke, "oxk");
                                        dialog.DefaultExt = "oxk";
                                    }
                                    dialog.InitialDirectory = ((EditorConfig) config).OxkDialogDirectory;
                                    // The chosen folder is stored in config only after
                                    // SaveWithName returns, so if the save throws, the previous
                                    // folder is kept and the catch returns false.
                                    if (DialogResult.OK == dialog.ShowDialog()) {
                                        dataManager.SaveWithName(dialog.FileName);
                                        ((EditorConfig) config).OxkDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                            }
                            else {
                                // If SaveOverride throws, the catch returns false and the caller
                                // keeps the document.
                                dataManager.SaveOverride();
                            }
                        }
                    }

                    return true;
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }

            /// <summary>
            /// Wraps the base DVD opening. Painting is suspended and any existing sound wave is
            /// hidden and cleared first. After base.OpenDvd, the time code, frame unit and dshow
            /// playback settings are reapplied. The speed ratio button is disabled for a DVD, and
            /// unlike OpenAudioCd the playback rate is not taken from config.
            /// </summary>
            public override void OpenDvd(object sender, System.EventArgs e) {
                try {
                    isForbiddenPaint = true;
                    HideSoundWavePanel(this, EventArgs.Empty);
                    // Wave data and subtitle rectangles are cleared only when a wav file name is
                    // recorded, meaning a wave was loaded earlier.
                    if (!String.IsNullOrEmpty(dataManager.OpenedWavFileName)) {
                        dataManager.ClearSoundWaveAndSubRect();
                    }

                    base.OpenDvd(sender, e);
                    // OkosukeCommunity always uses DeciSeconds. Other editions keep DeciSeconds if
                    // it is already chosen; any other time code becomes NonDropFrames29_97.
                    if (edition == EnumEdition.OkosukeCommunity) {
                        data.TimeCode = TimeCode.DeciSeconds;
                    }
                    else {
                        if (data.TimeCode != TimeCode.DeciSeconds)
                            data.TimeCode = TimeCode.NonDropFrames29_97;
                    }
                    data.FrameUnit = FrameUnit.Normal;
                    // These are set after base.OpenDvd so they apply to the newly opened source:
                    // the time shift comes from data, the gains from the equalizer form and the
                    // balance from config.
                    dshow.ShiftedSpan = data.ShiftedSpan;
                    dshow.Gains = equalizerForm.Gains;
                    dshow.Balance = ((EditorConfig) config).UsingChannelEnum;
                    speedRatioButton.Enabled = false;
                    // Reached only when nothing above threw; the catch block does not reset
                    // isForbiddenPaint.
                    isForbiddenPaint = false;
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Follows the same steps as OpenDvd for an audio CD, except that dshow.Rate is
            /// restored from the configured SpeedRatio and the speed ratio button is enabled.
            /// </summary>
            public override void OpenAudioCd(object sender, System.EventArgs e) {
                try {
                    isForbiddenPaint = true;
                    HideSoundWavePanel(this, EventArgs.Empty);
                    if (!String.IsNullOrEmpty(dataManager.OpenedWavFileName)) {
                        dataManager.ClearSoundWaveAndSubRect();
                    }
                    base.OpenAudioCd(sender, e);
                    if (edition == EnumEdition.OkosukeCommunity) {
                        data.TimeCode = TimeCode.DeciSeconds;
                    }
                    else {
                        if (data.TimeCode != TimeCode.DeciSeconds)
                            data.TimeCode = TimeCode.NonDropFrames29_97;
                    }
                    data.FrameUnit = FrameUnit.Normal;
                    dshow.ShiftedSpan = data.ShiftedSpan;
                    dshow.Rate = ((EditorConfig) config).SpeedRatio;
                    dshow.Gains = equalizerForm.Gains;
                    dshow.Balance = ((EditorConfig) config).UsingChannelEnum;
                    speedRatioButton.Enabled = true;
                    isForbiddenPaint = false;
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Opens a media file and also shows its sound wave. All update and paint flags are
            /// raised before the dialog so PositionTimer_Tick and the other paths that check them
            /// stay idle while the file is opened. Both normal exits, the early return and the end
            /// of the method, lower the flags again and force one PositionTimer_Tick.
            /// </summary>
            public void openMediaFileWithSoundToolStripMenuItem_Click(object sender, System.EventArgs e) {
                try {
                    // Player`s region
                        isForbiddenUpdatePosition = true;
                        isForbiddenUpdateSub = true;
                        isForbiddenUpdateSub2 = true;
                        isForbiddenUpdateGuide = true;
                        isForbiddenUpdateSign = true;

                        isForbiddenPaint = true;
                        isForbiddenDrawGuide = true;
                        // The patterns are joined with semicolons and TrimStart removes the
                        // leading '*' and '.' of the joined string only. For example,
                        // "*.avi;*.wav" becomes "avi;*.wav" before it is put into
                        // FileFilterFormat.
                        string[] MediaType = new string[] { "*.avi", "*.wav", "*.asf", "*.wm", "*.wmv", "*.wma", "*.mpg", "*.mpeg", "*.mpe", "*.mpv", "*.mpv2", "*.m1v", "*.mp3", "*.mp2", "*.mpa", "*.mp4", "*.m4v", "*.mp4v", "*.m4a", "*.aac", "*.adt", "*.adts", "*.3gp", "*.3g2", "*.3gp2", "*.3gpp", "*.aif", "*.aifc", "*.aiff", "*.mov", "*.qt", "*.au", "*.snd", "*.ivf", "*.flv", "*.fll", "*.mkv", "*.ogm", "*.ogg" };
                        using (OpenFileDialog dialog = new OpenFileDialog() {
                                Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Media, string.Join(";", MediaType).TrimStart('*', '.')),
                                InitialDirectory = ((EditorConfig) config).MediaDialogDirectory
                            }) {
                            if (DialogResult.OK == dialog.ShowDialog()) {
                                // The wave panel is enabled and shown, and any previously loaded
                                // wave is hidden and cleared, before the new file is opened.
                                soundWavePanel.Enabled = true;

                                ShowSoundWavePanel(this, EventArgs.Empty);
                                dataManager.HideSoundWave();
                                if (!String.IsNullOrEmpty(dataManager.OpenedWavFileName)) {
                                    dataManager.ClearSoundWaveAndSubRect();
                                }
                                if (base.OpenMediaFromFileName(dialog.FileName)) {
                                    dshow.OpenedFileName = dialog.FileName;
                                    // If the wave cannot be drawn, the file stays open as plain
                                    // media. The flags are cleared, both wave menu items are
                                    // hidden, and the method returns early without setting rate,
                                    // gains, balance, the media file name, the aspect ratio or the
                                    // dialog folder.
                                    if (!DrawSoundWave()) {
                                        isForbiddenPaint = false;
                                        isForbiddenDrawGuide = false;
                                        showWaveToolStripMenuItem.Enabled = false;
                                        showWaveToolStripMenuItem.Visible = false;
                                        hideWaveToolStripMenuItem.Enabled = false;
                                        hideWaveToolStripMenuItem.Visible = false;

                                        SwitchEnabledControlMedia();

                                        isForbiddenUpdatePosition = false;
                                        isForbiddenUpdateSub = false;
                                        isForbiddenUpdateSub2 = false;
                                        isForbiddenUpdateGuide = false;
                                        isForbiddenUpdateSign = false;

                                        PositionTimer_Tick(this, EventArgs.Empty);

                                        return;
                                    }
                                    dshow.ShiftedSpan = data.ShiftedSpan;
                                    dshow.Rate = ((EditorConfig) config).SpeedRatio;
                                    dshow.Gains = equalizerForm.Gains;
                                    dshow.Balance = ((EditorConfig) config).UsingChannelEnum;
                                    speedRatioButton.Enabled = true;
                                    dataManager.SetMediaFileName(dialog.FileName);
                                    if (edition != EnumEdition.OkosukeCommunity) {
                                        // Editions other than OkosukeCommunity reconcile the
                                        // aspect ratio. A positive ratio already stored in the
                                        // document is applied to dshow; otherwise the media's own
                                        // ratio is stored in the document. For example, a stored
                                        // 0x0 is replaced by dshow's value.
                                        Size aspectRatio = dataManager.GetAspectRatio();
                                        if (aspectRatio.Width > 0 && aspectRatio.Height > 0)
                                            dshow.AspectRatio = aspectRatio;
                                        else
                                            dataManager.SetAspectRatio(dshow.AspectRatio);
                                    }
                                    // Marks the document as using a wave, the counterpart of
                                    // SetUsesWave(false) in the handler that opens media without
                                    // sound.
                                    dataManager.SetUsesWave(true);
                                }
                                else {
                                    HideSoundWavePanel(this, EventArgs.Empty);
                                }
                                ((EditorConfig) config).MediaDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                                isForbiddenPaint = false;
                                isForbiddenDrawGuide = false;
                                // After the dialog is accepted, the show item is hidden and the
                                // hide item shown, so the wave can then be hidden from the menu.
                                showWaveToolStripMenuItem.Enabled = false;
                                showWaveToolStripMenuItem.Visible = false;
                                hideWaveToolStripMenuItem.Enabled = true;
                                hideWaveToolStripMenuItem.Visible = true;
                            }
                        }

                        // Runs whether or not the dialog was accepted, so control enabling and the
                        // update flags are restored after Cancel as well.
                        SwitchEnabledControlMedia();

                        isForbiddenUpdatePosition = false;
                        isForbiddenUpdateSub = false;
                        isForbiddenUpdateSub2 = false;
                        isForbiddenUpdateGuide = false;
                        isForbiddenUpdateSign = false;

                        // A manual tick after the flags are cleared refreshes the position display
                        // at once instead of waiting for the timer.
                        PositionTimer_Tick(this, EventArgs.Empty);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Works like the handler above but without a sound wave: the wave panel is hidden, the
            /// document is marked with SetUsesWave(false), and there is no early-return branch.
            /// </summary>
            public void openMediaFileWithoutSoundToolStripMenuItem_Click(object sender, System.EventArgs e) {
                try {
                    // Player`s region
                        isForbiddenUpdatePosition = true;
                        isForbiddenUpdateSub = true;
                        isForbiddenUpdateSub2 = true;
                        isForbiddenUpdateGuide = true;
                        isForbiddenUpdateSign = true;

                        isForbiddenPaint = true;
                        isForbiddenDrawGuide = true;
                        string[] MediaType = new string[] { "*.avi", "*.wav", "*.asf", "*.wm", "*.wmv", "*.wma", "*.mpg", "*.mpeg", "*.mpe", "*.mpv", "*.mpv2", "*.m1v", "*.mp3", "*.mp2", "*.mpa", "*.mp4", "*.m4v", "*.mp4v", "*.m4a", "*.aac", "*.adt", "*.adts", "*.3gp", "*.3g2", "*.3gp2", "*.3gpp", "*.aif", "*.aifc", "*.aiff", "*.mov", "*.qt", "*.au", "*.snd", "*.ivf", "*.flv", "*.fll", "*.mkv", "*.ogm", "*.ogg" };
                        using (OpenFileDialog dialog = new OpenFileDialog() {
                                Filter = string.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Media, String.Join(";", MediaType).TrimStart('*', '.')),
                                InitialDirectory = ((EditorConfig) config).MediaDialogDirectory
                            }) {
                            // On Cancel, control passes straight to re-enabling controls and
                            // clearing the flags.
                            if (DialogResult.OK == dialog.ShowDialog()) {
                                HideSoundWavePanel(this, EventArgs.Empty);
                                if (!String.IsNullOrEmpty(dataManager.OpenedWavFileName)) {
                                    dataManager.ClearSoundWaveAndSubRect();
                                }

                                if (base.OpenMediaFromFileName(dialog.FileName)) {
                                    dshow.ShiftedSpan = data.ShiftedSpan;
                                    dshow.Rate = ((EditorConfig) config).SpeedRatio;
                                    dshow.Gains = equalizerForm.Gains;
                                    dshow.Balance = ((EditorConfig) config).UsingChannelEnum;
                                    speedRatioButton.Enabled = true;
                                    dataManager.SetMediaFileName(dialog.FileName);
                                    if (edition != EnumEdition.OkosukeCommunity) {
                                        Size aspectRatio = dataManager.GetAspectRatio();
                                        if (aspectRatio.Width > 0 && aspectRatio.Height > 0)
                                            dshow.AspectRatio = aspectRatio;
                                        else
                                            dataManager.SetAspectRatio(dshow.AspectRatio);
                                    }
                                    dataManager.SetUsesWave(false);
                                }
                                isForbiddenPaint = false;
                                isForbiddenDrawGuide = false;
                                // The wave menu items are hidden only when a document file is
                                // open; for a document without a file name their state is left
                                // unchanged.
                                if (dataManager.OpenedFileName != string.Empty && dataManager.OpenedFileName != null) {
                                    showWaveToolStripMenuItem.Enabled = false;
                                    showWaveToolStripMenuItem.Visible = false;
                                    hideWaveToolStripMenuItem.Visible = false;
                                    hideWaveToolStripMenuItem.Enabled = false;
                                }
                                ((EditorConfig) config).MediaDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                            }
                        }

                        SwitchEnabledControlMedia();

                        isForbiddenUpdatePosition = false;
                        isForbiddenUpdateSub = false;
                        isForbiddenUpdateSub2 = false;
                        isForbiddenUpdateGuide = false;
                        isForbiddenUpdateSign = false;

                        PositionTimer_Tick(this, EventArgs.Empty);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Draws the shifted current position as text centred in positionPanel, using the
            /// document's time code and always FrameUnit.Normal. The text is cached in
            /// displayedPosition, so a tick that produces the same text as the last one draws
            /// nothing.
            /// </summary>
            public override void DrawTimeString() {
                try {
                    PlayTime PresentationTime = dshow.ShiftedCurrentPosition;
                    String nowPositionText = PresentationTime.ToTimeString(data.TimeCode, FrameUnit.Normal);
                    if (nowPositionText != displayedPosition) {
                        System.Drawing.Graphics g = positionPanel.CreateGraphics();
                        System.Drawing.Font     f = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14);
                        System.Drawing.SizeF    w = new System.Drawing.SizeF();
                        System.Drawing.PointF   p = System.Drawing.PointF.Empty;

                        w = g.MeasureString(nowPositionText, f);
                        // Centring example: a 200-pixel-wide panel and a 120-pixel-wide string
                        // give X = (200 - 120) / 2 = 40; Y is worked out the same way from the
                        // heights.
                        p.X = (positionPanel.Width - w.Width) / 2;
                        p.Y = (positionPanel.Height - w.Height) / 2;
                        displayedPosition = nowPositionText;
                        // The panel's graphics are drawn directly, outside a Paint event, so the
                        // old text must be erased with the back colour before the new text is
                        // drawn.
                        g.Clear(positionPanel.BackColor);
                        g.DrawString(nowPositionText, f, System.Drawing.Brushes.Black, p);
                        f.Dispose();
                        g.Dispose();
                    }
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Skips the base subtitle timer work while isUpdatingAssistant is set; GuideTimer_Tick
            /// and SignTimer_Tick below use the same guard.
            /// </summary>
            public override void SubTimer_Tick(object sender, EventArgs e) {
                try {
                    if (isUpdatingAssistant)
                        return;

                    base.SubTimer_Tick(sender, e);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Uses the same isUpdatingAssistant guard as SubTimer_Tick, for the guide timer.
            /// </summary>
            public override void GuideTimer_Tick(object sender, EventArgs e) {
                try {
                    if (isUpdatingAssistant)
                        return;

                    base.GuideTimer_Tick(sender, e);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Uses the same isUpdatingAssistant guard as SubTimer_Tick, for the sign timer.
            /// </summary>
            public override void SignTimer_Tick(object sender, EventArgs e) {
                try {
                    if (isUpdatingAssistant)
                        return;

                    base.SignTimer_Tick(sender, e);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Adds loop playback before the base tick: when looping is enabled and a subtitle row
            /// is selected, playback outside that row's interval jumps back to the row's start.
            /// </summary>
            public override void PositionTimer_Tick(object sender, EventArgs e) {
                try {
                    // Returns without calling the base tick while isUpdatingPosition is forbidden,
                    // which the media-open handlers set during opening.
                    if (isForbiddenUpdatePosition)
                        return;

                    if (((EditorConfig) config).IsLoopEnabled && subDataGridView.CurrentCell != null) {
                        int  index = subDataGridView.CurrentCell.RowIndex;
                        // The grid row index is used directly as an index into data.SubData, so
                        // grid rows must follow SubData order. Subtracting ShiftedSpan turns
                        // subtitle times into media times; for example, a subtitle at 00:01:10
                        // with a 10-second shift starts at 00:01:00 in the media.
                        PlayTime start = data.SubData[index].StartTime - data.ShiftedSpan;
                        PlayTime end = data.SubData[index].EndTime - data.ShiftedSpan;
                        SeldaVex.TimeSpan duration = dshow.Duration;
                        PlayTime now = dshow.CurrentPosition;

                        // Loops only over a valid interval: both times are set, both lie between
                        // zero and the media duration, and start is before end. With a 60 s
                        // duration, start at 10 s and end at 15 s, a position of 9 s or 16 s jumps
                        // to 10 s, while exactly 15 s stays where it is.
                        if ((!start.IsEmpty()) && (!end.IsEmpty()) && start >= PlayTime.Zero && end >= PlayTime.Zero && start < PlayTime.Zero + duration && end < PlayTime.Zero + duration && start < end) {
                            if (now < start || now > end)
                                dshow.CurrentPosition = start;
                        }
                    }

                    // The base tick runs after any jump, so it sees the corrected position.
                    base.PositionTimer_Tick(sender, e);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            /// <summary>
            /// Starts a new document once OnDiscard allows it. Editions other than OkosukeCommunity
            /// never start in DeciSeconds: that setting is switched to NonDropFrames29_97, and
            /// dshow's frame rate is set to 29.97 to match.
            /// </summary>
            public void CreateNew(object sender, EventArgs e) {
                try {
                    if (!OnDiscard())
                        return;

                    if (edition != EnumEdition.OkosukeCommunity) {
                        if (((EditorConfig) config).TimeCode == TimeCode.DeciSeconds) {
                            ((EditorConfig) config).TimeCode = TimeCode.NonDropFrames29_97;
                            dshow.SetFrameRate(29.97);
                        }
                    }
                    // Initialize reads the time code after the adjustment above, then the subtitle
                    // grid's editing controls are disabled for the empty document.
                    dataManager.Initialize(dshow.ShiftedSpan, ((EditorConfig) config).TimeCode, ((EditorConfig) config).FrameUnit);
                    SwitchSubGridForEditingControlEnabled(false);
                }
                catch (Exception exception) {
                    ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }

            #endregion
    }
}
