namespace ObneVel {
    public partial class EditorConfigForm : System.Windows.Forms.Form {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorConfigForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.runTabPage = new System.Windows.Forms.TabPage();
            this.substituteForDashGroupBox = new System.Windows.Forms.GroupBox();
            this.substituteForDashTextBox = new System.Windows.Forms.TextBox();
            this.usingChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.usingChannelFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.centerChannelRadioButton = new System.Windows.Forms.RadioButton();
            this.leftChannelRadioButton = new System.Windows.Forms.RadioButton();
            this.rightChannelRadioButton = new System.Windows.Forms.RadioButton();
            this.dashStringGroupBox = new System.Windows.Forms.GroupBox();
            this.dashStringFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.wideBarAsDashRadioButton = new System.Windows.Forms.RadioButton();
            this.arrowAsDashRadioButton = new System.Windows.Forms.RadioButton();
            this.timeToAutoScrollGroupBox = new System.Windows.Forms.GroupBox();
            this.timeToAutoScrollLabel = new System.Windows.Forms.Label();
            this.timeToAutoScrollNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.autoInsertIntervalGroupBox = new System.Windows.Forms.GroupBox();
            this.autoInsertIntervalFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.autoInsertIntervalSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.autoInsertIntervalSecLabel = new System.Windows.Forms.Label();
            this.autoInsertIntervalFrmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.autoInsertIntervalFrmLabel = new System.Windows.Forms.Label();
            this.backspaceSpanGroupBox = new System.Windows.Forms.GroupBox();
            this.backspaceSpanLabel = new System.Windows.Forms.Label();
            this.backspaceSpanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.videoVolumeGroupBox = new System.Windows.Forms.GroupBox();
            this.videoMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.videoVolumeLabel = new System.Windows.Forms.Label();
            this.videoVolumeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.guideVolumeGroupBox = new System.Windows.Forms.GroupBox();
            this.guideMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.guideVolumeLabel = new System.Windows.Forms.Label();
            this.guideVolumeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.skipSpanGroupBox = new System.Windows.Forms.GroupBox();
            this.skipSpanLabel = new System.Windows.Forms.Label();
            this.skipSpanNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.signEnabledGroupBox = new System.Windows.Forms.GroupBox();
            this.signEnabledFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.signVisibleRadioButton = new System.Windows.Forms.RadioButton();
            this.signHiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.viewTabPage = new System.Windows.Forms.TabPage();
            this.subViewGroupBox = new System.Windows.Forms.GroupBox();
            this.subViewFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.overlayingSubbedRadioButton = new System.Windows.Forms.RadioButton();
            this.aroundSubbedRadioButton = new System.Windows.Forms.RadioButton();
            this.subHiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.useNarrowRubyCheckBox = new System.Windows.Forms.CheckBox();
            this.subFontSizeLabel = new System.Windows.Forms.Label();
            this.subFontSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.subFontFamilyComboBox = new System.Windows.Forms.ComboBox();
            this.guideViewGroupBox = new System.Windows.Forms.GroupBox();
            this.guideViewFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.guideVisibleRadioButton = new System.Windows.Forms.RadioButton();
            this.guideHiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.guideFontSizeLabel = new System.Windows.Forms.Label();
            this.guideFontSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.guideFontFamilyComboBox = new System.Windows.Forms.ComboBox();
            this.cellColorGroupBox = new System.Windows.Forms.GroupBox();
            this.cellColorFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.defaultCellColorButton = new System.Windows.Forms.Button();
            this.defaultCellColorLabel = new System.Windows.Forms.Label();
            this.currentCellColorButton = new System.Windows.Forms.Button();
            this.currentCellColorLabel = new System.Windows.Forms.Label();
            this.errorCellColorButton = new System.Windows.Forms.Button();
            this.errorCellColorLabel = new System.Windows.Forms.Label();
            this.gridViewGroupBox = new System.Windows.Forms.GroupBox();
            this.gridFontButton = new System.Windows.Forms.Button();
            this.gridWordWrapCheckBox = new System.Windows.Forms.CheckBox();
            this.textViewGroupBox = new System.Windows.Forms.GroupBox();
            this.textFontButton = new System.Windows.Forms.Button();
            this.textWordWrapCheckBox = new System.Windows.Forms.CheckBox();
            this.ruleTabPage = new System.Windows.Forms.TabPage();
            this.usableKanjiGroupBox = new System.Windows.Forms.GroupBox();
            this.usableKanjiComboBox = new System.Windows.Forms.ComboBox();
            this.maxLengthAVerticalLineGroupBox = new System.Windows.Forms.GroupBox();
            this.maxLengthAVerticalLineLabel = new System.Windows.Forms.Label();
            this.maxLengthAVerticalLineNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxLengthALineGroupBox = new System.Windows.Forms.GroupBox();
            this.maxLengthALineLabel = new System.Windows.Forms.Label();
            this.maxLengthALineNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDurationGroupBox = new System.Windows.Forms.GroupBox();
            this.maxDurationFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.isEnabledMaxDurationCheckBox = new System.Windows.Forms.CheckBox();
            this.maxDurationSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDurationSecLabel = new System.Windows.Forms.Label();
            this.maxDurationFrmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxDurationFrmLabel = new System.Windows.Forms.Label();
            this.minDurationGroupBox = new System.Windows.Forms.GroupBox();
            this.minDurationFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.minDurationSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minDurationSecLabel = new System.Windows.Forms.Label();
            this.minDurationFrmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minDurationFrmLabel = new System.Windows.Forms.Label();
            this.maxLinesCountAPageGroupBox = new System.Windows.Forms.GroupBox();
            this.maxLinesCountAPageLabel = new System.Windows.Forms.Label();
            this.maxLinesCountAPageNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minPageIntervalGroupBox = new System.Windows.Forms.GroupBox();
            this.minPageIntervalFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.minPageIntervalSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minPageIntervalSecLabel = new System.Windows.Forms.Label();
            this.minPageIntervalFrmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minPageIntervalFrmLabel = new System.Windows.Forms.Label();
            this.allowZeroInPageIntervalCheckBox = new System.Windows.Forms.CheckBox();
            this.howToCountLengthGroupBox = new System.Windows.Forms.GroupBox();
            this.howToCountLengthButton = new System.Windows.Forms.Button();
            this.maxLengthPerSecGroupBox = new System.Windows.Forms.GroupBox();
            this.maxLengthPerSecLabel = new System.Windows.Forms.Label();
            this.maxLengthPerSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.otherTabPage = new System.Windows.Forms.TabPage();
            this.checkNewestVersionGroupBox = new System.Windows.Forms.GroupBox();
            this.doesCheckNewestVersionCheckBox = new System.Windows.Forms.CheckBox();
            this.configFileIOGroupBox = new System.Windows.Forms.GroupBox();
            this.loadConfigFileButton = new System.Windows.Forms.Button();
            this.saveConfigFileButton = new System.Windows.Forms.Button();
            this.autoBackupGroupBox = new System.Windows.Forms.GroupBox();
            this.autoBackupFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.autoBackupEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.autoBackupIntervalLabel1 = new System.Windows.Forms.Label();
            this.autoBackupIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.autoBackupIntervalLabel2 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.runTabPage.SuspendLayout();
            this.substituteForDashGroupBox.SuspendLayout();
            this.usingChannelGroupBox.SuspendLayout();
            this.usingChannelFlowLayoutPanel.SuspendLayout();
            this.dashStringGroupBox.SuspendLayout();
            this.dashStringFlowLayoutPanel.SuspendLayout();
            this.timeToAutoScrollGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeToAutoScrollNumericUpDown)).BeginInit();
            this.autoInsertIntervalGroupBox.SuspendLayout();
            this.autoInsertIntervalFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoInsertIntervalSecNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoInsertIntervalFrmNumericUpDown)).BeginInit();
            this.backspaceSpanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backspaceSpanNumericUpDown)).BeginInit();
            this.videoVolumeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoVolumeNumericUpDown)).BeginInit();
            this.guideVolumeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guideVolumeNumericUpDown)).BeginInit();
            this.skipSpanGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skipSpanNumericUpDown)).BeginInit();
            this.signEnabledGroupBox.SuspendLayout();
            this.signEnabledFlowLayoutPanel.SuspendLayout();
            this.viewTabPage.SuspendLayout();
            this.subViewGroupBox.SuspendLayout();
            this.subViewFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subFontSizeNumericUpDown)).BeginInit();
            this.guideViewGroupBox.SuspendLayout();
            this.guideViewFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guideFontSizeNumericUpDown)).BeginInit();
            this.cellColorGroupBox.SuspendLayout();
            this.cellColorFlowLayoutPanel.SuspendLayout();
            this.gridViewGroupBox.SuspendLayout();
            this.textViewGroupBox.SuspendLayout();
            this.ruleTabPage.SuspendLayout();
            this.usableKanjiGroupBox.SuspendLayout();
            this.maxLengthAVerticalLineGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthAVerticalLineNumericUpDown)).BeginInit();
            this.maxLengthALineGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthALineNumericUpDown)).BeginInit();
            this.maxDurationGroupBox.SuspendLayout();
            this.maxDurationFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationSecNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationFrmNumericUpDown)).BeginInit();
            this.minDurationGroupBox.SuspendLayout();
            this.minDurationFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minDurationSecNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDurationFrmNumericUpDown)).BeginInit();
            this.maxLinesCountAPageGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLinesCountAPageNumericUpDown)).BeginInit();
            this.minPageIntervalGroupBox.SuspendLayout();
            this.minPageIntervalFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPageIntervalSecNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minPageIntervalFrmNumericUpDown)).BeginInit();
            this.howToCountLengthGroupBox.SuspendLayout();
            this.maxLengthPerSecGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthPerSecNumericUpDown)).BeginInit();
            this.otherTabPage.SuspendLayout();
            this.checkNewestVersionGroupBox.SuspendLayout();
            this.configFileIOGroupBox.SuspendLayout();
            this.autoBackupGroupBox.SuspendLayout();
            this.autoBackupFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupIntervalNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.runTabPage);
            this.tabControl.Controls.Add(this.viewTabPage);
            this.tabControl.Controls.Add(this.ruleTabPage);
            this.tabControl.Controls.Add(this.otherTabPage);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // runTabPage
            // 
            this.runTabPage.Controls.Add(this.substituteForDashGroupBox);
            this.runTabPage.Controls.Add(this.usingChannelGroupBox);
            this.runTabPage.Controls.Add(this.dashStringGroupBox);
            this.runTabPage.Controls.Add(this.timeToAutoScrollGroupBox);
            this.runTabPage.Controls.Add(this.autoInsertIntervalGroupBox);
            this.runTabPage.Controls.Add(this.backspaceSpanGroupBox);
            this.runTabPage.Controls.Add(this.videoVolumeGroupBox);
            this.runTabPage.Controls.Add(this.guideVolumeGroupBox);
            this.runTabPage.Controls.Add(this.skipSpanGroupBox);
            this.runTabPage.Controls.Add(this.signEnabledGroupBox);
            resources.ApplyResources(this.runTabPage, "runTabPage");
            this.runTabPage.Name = "runTabPage";
            this.runTabPage.UseVisualStyleBackColor = true;
            // 
            // substituteForDashGroupBox
            // 
            this.substituteForDashGroupBox.Controls.Add(this.substituteForDashTextBox);
            resources.ApplyResources(this.substituteForDashGroupBox, "substituteForDashGroupBox");
            this.substituteForDashGroupBox.Name = "substituteForDashGroupBox";
            this.substituteForDashGroupBox.TabStop = false;
            // 
            // substituteForDashTextBox
            // 
            resources.ApplyResources(this.substituteForDashTextBox, "substituteForDashTextBox");
            this.substituteForDashTextBox.Name = "substituteForDashTextBox";
            // 
            // usingChannelGroupBox
            // 
            resources.ApplyResources(this.usingChannelGroupBox, "usingChannelGroupBox");
            this.usingChannelGroupBox.Controls.Add(this.usingChannelFlowLayoutPanel);
            this.usingChannelGroupBox.Name = "usingChannelGroupBox";
            this.usingChannelGroupBox.TabStop = false;
            // 
            // usingChannelFlowLayoutPanel
            // 
            this.usingChannelFlowLayoutPanel.Controls.Add(this.centerChannelRadioButton);
            this.usingChannelFlowLayoutPanel.Controls.Add(this.leftChannelRadioButton);
            this.usingChannelFlowLayoutPanel.Controls.Add(this.rightChannelRadioButton);
            resources.ApplyResources(this.usingChannelFlowLayoutPanel, "usingChannelFlowLayoutPanel");
            this.usingChannelFlowLayoutPanel.Name = "usingChannelFlowLayoutPanel";
            // 
            // centerChannelRadioButton
            // 
            resources.ApplyResources(this.centerChannelRadioButton, "centerChannelRadioButton");
            this.centerChannelRadioButton.Name = "centerChannelRadioButton";
            this.centerChannelRadioButton.TabStop = true;
            this.centerChannelRadioButton.UseVisualStyleBackColor = true;
            // 
            // leftChannelRadioButton
            // 
            resources.ApplyResources(this.leftChannelRadioButton, "leftChannelRadioButton");
            this.leftChannelRadioButton.Name = "leftChannelRadioButton";
            this.leftChannelRadioButton.TabStop = true;
            this.leftChannelRadioButton.UseVisualStyleBackColor = true;
            // 
            // rightChannelRadioButton
            // 
            resources.ApplyResources(this.rightChannelRadioButton, "rightChannelRadioButton");
            this.rightChannelRadioButton.Name = "rightChannelRadioButton";
            this.rightChannelRadioButton.TabStop = true;
            this.rightChannelRadioButton.UseVisualStyleBackColor = true;
            // 
            // dashStringGroupBox
            // 
            resources.ApplyResources(this.dashStringGroupBox, "dashStringGroupBox");
            this.dashStringGroupBox.Controls.Add(this.dashStringFlowLayoutPanel);
            this.dashStringGroupBox.Name = "dashStringGroupBox";
            this.dashStringGroupBox.TabStop = false;
            // 
            // dashStringFlowLayoutPanel
            // 
            this.dashStringFlowLayoutPanel.Controls.Add(this.wideBarAsDashRadioButton);
            this.dashStringFlowLayoutPanel.Controls.Add(this.arrowAsDashRadioButton);
            resources.ApplyResources(this.dashStringFlowLayoutPanel, "dashStringFlowLayoutPanel");
            this.dashStringFlowLayoutPanel.Name = "dashStringFlowLayoutPanel";
            // 
            // wideBarAsDashRadioButton
            // 
            resources.ApplyResources(this.wideBarAsDashRadioButton, "wideBarAsDashRadioButton");
            this.wideBarAsDashRadioButton.Name = "wideBarAsDashRadioButton";
            this.wideBarAsDashRadioButton.TabStop = true;
            this.wideBarAsDashRadioButton.UseVisualStyleBackColor = true;
            this.wideBarAsDashRadioButton.CheckedChanged += new System.EventHandler(this.wideBarAsDashRadioButton_CheckedChanged);
            // 
            // arrowAsDashRadioButton
            // 
            resources.ApplyResources(this.arrowAsDashRadioButton, "arrowAsDashRadioButton");
            this.arrowAsDashRadioButton.Name = "arrowAsDashRadioButton";
            this.arrowAsDashRadioButton.TabStop = true;
            this.arrowAsDashRadioButton.UseVisualStyleBackColor = true;
            this.arrowAsDashRadioButton.CheckedChanged += new System.EventHandler(this.arrowAsDashRadioButton_CheckedChanged);
            // 
            // timeToAutoScrollGroupBox
            // 
            resources.ApplyResources(this.timeToAutoScrollGroupBox, "timeToAutoScrollGroupBox");
            this.timeToAutoScrollGroupBox.Controls.Add(this.timeToAutoScrollLabel);
            this.timeToAutoScrollGroupBox.Controls.Add(this.timeToAutoScrollNumericUpDown);
            this.timeToAutoScrollGroupBox.Name = "timeToAutoScrollGroupBox";
            this.timeToAutoScrollGroupBox.TabStop = false;
            // 
            // timeToAutoScrollLabel
            // 
            resources.ApplyResources(this.timeToAutoScrollLabel, "timeToAutoScrollLabel");
            this.timeToAutoScrollLabel.Name = "timeToAutoScrollLabel";
            // 
            // timeToAutoScrollNumericUpDown
            // 
            this.timeToAutoScrollNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.timeToAutoScrollNumericUpDown, "timeToAutoScrollNumericUpDown");
            this.timeToAutoScrollNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.timeToAutoScrollNumericUpDown.Name = "timeToAutoScrollNumericUpDown";
            // 
            // autoInsertIntervalGroupBox
            // 
            resources.ApplyResources(this.autoInsertIntervalGroupBox, "autoInsertIntervalGroupBox");
            this.autoInsertIntervalGroupBox.Controls.Add(this.autoInsertIntervalFlowLayoutPanel);
            this.autoInsertIntervalGroupBox.Name = "autoInsertIntervalGroupBox";
            this.autoInsertIntervalGroupBox.TabStop = false;
            // 
            // autoInsertIntervalFlowLayoutPanel
            // 
            this.autoInsertIntervalFlowLayoutPanel.Controls.Add(this.autoInsertIntervalSecNumericUpDown);
            this.autoInsertIntervalFlowLayoutPanel.Controls.Add(this.autoInsertIntervalSecLabel);
            this.autoInsertIntervalFlowLayoutPanel.Controls.Add(this.autoInsertIntervalFrmNumericUpDown);
            this.autoInsertIntervalFlowLayoutPanel.Controls.Add(this.autoInsertIntervalFrmLabel);
            resources.ApplyResources(this.autoInsertIntervalFlowLayoutPanel, "autoInsertIntervalFlowLayoutPanel");
            this.autoInsertIntervalFlowLayoutPanel.Name = "autoInsertIntervalFlowLayoutPanel";
            // 
            // autoInsertIntervalSecNumericUpDown
            // 
            resources.ApplyResources(this.autoInsertIntervalSecNumericUpDown, "autoInsertIntervalSecNumericUpDown");
            this.autoInsertIntervalSecNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.autoInsertIntervalSecNumericUpDown.Name = "autoInsertIntervalSecNumericUpDown";
            // 
            // autoInsertIntervalSecLabel
            // 
            resources.ApplyResources(this.autoInsertIntervalSecLabel, "autoInsertIntervalSecLabel");
            this.autoInsertIntervalSecLabel.Name = "autoInsertIntervalSecLabel";
            // 
            // autoInsertIntervalFrmNumericUpDown
            // 
            resources.ApplyResources(this.autoInsertIntervalFrmNumericUpDown, "autoInsertIntervalFrmNumericUpDown");
            this.autoInsertIntervalFrmNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.autoInsertIntervalFrmNumericUpDown.Name = "autoInsertIntervalFrmNumericUpDown";
            // 
            // autoInsertIntervalFrmLabel
            // 
            resources.ApplyResources(this.autoInsertIntervalFrmLabel, "autoInsertIntervalFrmLabel");
            this.autoInsertIntervalFrmLabel.Name = "autoInsertIntervalFrmLabel";
            // 
            // backspaceSpanGroupBox
            // 
            resources.ApplyResources(this.backspaceSpanGroupBox, "backspaceSpanGroupBox");
            this.backspaceSpanGroupBox.Controls.Add(this.backspaceSpanLabel);
            this.backspaceSpanGroupBox.Controls.Add(this.backspaceSpanNumericUpDown);
            this.backspaceSpanGroupBox.Name = "backspaceSpanGroupBox";
            this.backspaceSpanGroupBox.TabStop = false;
            // 
            // backspaceSpanLabel
            // 
            resources.ApplyResources(this.backspaceSpanLabel, "backspaceSpanLabel");
            this.backspaceSpanLabel.Name = "backspaceSpanLabel";
            // 
            // backspaceSpanNumericUpDown
            // 
            this.backspaceSpanNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.backspaceSpanNumericUpDown, "backspaceSpanNumericUpDown");
            this.backspaceSpanNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.backspaceSpanNumericUpDown.Name = "backspaceSpanNumericUpDown";
            // 
            // videoVolumeGroupBox
            // 
            this.videoVolumeGroupBox.Controls.Add(this.videoMuteCheckBox);
            this.videoVolumeGroupBox.Controls.Add(this.videoVolumeLabel);
            this.videoVolumeGroupBox.Controls.Add(this.videoVolumeNumericUpDown);
            resources.ApplyResources(this.videoVolumeGroupBox, "videoVolumeGroupBox");
            this.videoVolumeGroupBox.Name = "videoVolumeGroupBox";
            this.videoVolumeGroupBox.TabStop = false;
            // 
            // videoMuteCheckBox
            // 
            resources.ApplyResources(this.videoMuteCheckBox, "videoMuteCheckBox");
            this.videoMuteCheckBox.Name = "videoMuteCheckBox";
            this.videoMuteCheckBox.UseVisualStyleBackColor = true;
            this.videoMuteCheckBox.CheckedChanged += new System.EventHandler(this.videoMuteCheckBox_CheckedChanged);
            // 
            // videoVolumeLabel
            // 
            resources.ApplyResources(this.videoVolumeLabel, "videoVolumeLabel");
            this.videoVolumeLabel.Name = "videoVolumeLabel";
            // 
            // videoVolumeNumericUpDown
            // 
            resources.ApplyResources(this.videoVolumeNumericUpDown, "videoVolumeNumericUpDown");
            this.videoVolumeNumericUpDown.Name = "videoVolumeNumericUpDown";
            // 
            // guideVolumeGroupBox
            // 
            resources.ApplyResources(this.guideVolumeGroupBox, "guideVolumeGroupBox");
            this.guideVolumeGroupBox.Controls.Add(this.guideMuteCheckBox);
            this.guideVolumeGroupBox.Controls.Add(this.guideVolumeLabel);
            this.guideVolumeGroupBox.Controls.Add(this.guideVolumeNumericUpDown);
            this.guideVolumeGroupBox.Name = "guideVolumeGroupBox";
            this.guideVolumeGroupBox.TabStop = false;
            // 
            // guideMuteCheckBox
            // 
            resources.ApplyResources(this.guideMuteCheckBox, "guideMuteCheckBox");
            this.guideMuteCheckBox.Name = "guideMuteCheckBox";
            this.guideMuteCheckBox.UseVisualStyleBackColor = true;
            this.guideMuteCheckBox.CheckedChanged += new System.EventHandler(this.guideMuteCheckBox_CheckedChanged);
            // 
            // guideVolumeLabel
            // 
            resources.ApplyResources(this.guideVolumeLabel, "guideVolumeLabel");
            this.guideVolumeLabel.Name = "guideVolumeLabel";
            // 
            // guideVolumeNumericUpDown
            // 
            resources.ApplyResources(this.guideVolumeNumericUpDown, "guideVolumeNumericUpDown");
            this.guideVolumeNumericUpDown.Name = "guideVolumeNumericUpDown";
            // 
            // skipSpanGroupBox
            // 
            this.skipSpanGroupBox.Controls.Add(this.skipSpanLabel);
            this.skipSpanGroupBox.Controls.Add(this.skipSpanNumericUpDown);
            resources.ApplyResources(this.skipSpanGroupBox, "skipSpanGroupBox");
            this.skipSpanGroupBox.Name = "skipSpanGroupBox";
            this.skipSpanGroupBox.TabStop = false;
            // 
            // skipSpanLabel
            // 
            resources.ApplyResources(this.skipSpanLabel, "skipSpanLabel");
            this.skipSpanLabel.Name = "skipSpanLabel";
            // 
            // skipSpanNumericUpDown
            // 
            this.skipSpanNumericUpDown.DecimalPlaces = 1;
            resources.ApplyResources(this.skipSpanNumericUpDown, "skipSpanNumericUpDown");
            this.skipSpanNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.skipSpanNumericUpDown.Name = "skipSpanNumericUpDown";
            // 
            // signEnabledGroupBox
            // 
            resources.ApplyResources(this.signEnabledGroupBox, "signEnabledGroupBox");
            this.signEnabledGroupBox.Controls.Add(this.signEnabledFlowLayoutPanel);
            this.signEnabledGroupBox.Name = "signEnabledGroupBox";
            this.signEnabledGroupBox.TabStop = false;
            // 
            // signEnabledFlowLayoutPanel
            // 
            this.signEnabledFlowLayoutPanel.Controls.Add(this.signVisibleRadioButton);
            this.signEnabledFlowLayoutPanel.Controls.Add(this.signHiddenRadioButton);
            resources.ApplyResources(this.signEnabledFlowLayoutPanel, "signEnabledFlowLayoutPanel");
            this.signEnabledFlowLayoutPanel.Name = "signEnabledFlowLayoutPanel";
            // 
            // signVisibleRadioButton
            // 
            resources.ApplyResources(this.signVisibleRadioButton, "signVisibleRadioButton");
            this.signVisibleRadioButton.Name = "signVisibleRadioButton";
            this.signVisibleRadioButton.TabStop = true;
            this.signVisibleRadioButton.UseVisualStyleBackColor = true;
            // 
            // signHiddenRadioButton
            // 
            resources.ApplyResources(this.signHiddenRadioButton, "signHiddenRadioButton");
            this.signHiddenRadioButton.Name = "signHiddenRadioButton";
            this.signHiddenRadioButton.TabStop = true;
            this.signHiddenRadioButton.UseVisualStyleBackColor = true;
            // 
            // viewTabPage
            // 
            this.viewTabPage.Controls.Add(this.subViewGroupBox);
            this.viewTabPage.Controls.Add(this.guideViewGroupBox);
            this.viewTabPage.Controls.Add(this.cellColorGroupBox);
            this.viewTabPage.Controls.Add(this.gridViewGroupBox);
            this.viewTabPage.Controls.Add(this.textViewGroupBox);
            resources.ApplyResources(this.viewTabPage, "viewTabPage");
            this.viewTabPage.Name = "viewTabPage";
            this.viewTabPage.UseVisualStyleBackColor = true;
            // 
            // subViewGroupBox
            // 
            this.subViewGroupBox.Controls.Add(this.subViewFlowLayoutPanel);
            this.subViewGroupBox.Controls.Add(this.useNarrowRubyCheckBox);
            this.subViewGroupBox.Controls.Add(this.subFontSizeLabel);
            this.subViewGroupBox.Controls.Add(this.subFontSizeNumericUpDown);
            this.subViewGroupBox.Controls.Add(this.subFontFamilyComboBox);
            resources.ApplyResources(this.subViewGroupBox, "subViewGroupBox");
            this.subViewGroupBox.Name = "subViewGroupBox";
            this.subViewGroupBox.TabStop = false;
            // 
            // subViewFlowLayoutPanel
            // 
            resources.ApplyResources(this.subViewFlowLayoutPanel, "subViewFlowLayoutPanel");
            this.subViewFlowLayoutPanel.Controls.Add(this.overlayingSubbedRadioButton);
            this.subViewFlowLayoutPanel.Controls.Add(this.aroundSubbedRadioButton);
            this.subViewFlowLayoutPanel.Controls.Add(this.subHiddenRadioButton);
            this.subViewFlowLayoutPanel.Name = "subViewFlowLayoutPanel";
            // 
            // overlayingSubbedRadioButton
            // 
            resources.ApplyResources(this.overlayingSubbedRadioButton, "overlayingSubbedRadioButton");
            this.overlayingSubbedRadioButton.Name = "overlayingSubbedRadioButton";
            this.overlayingSubbedRadioButton.TabStop = true;
            this.overlayingSubbedRadioButton.UseVisualStyleBackColor = true;
            // 
            // aroundSubbedRadioButton
            // 
            resources.ApplyResources(this.aroundSubbedRadioButton, "aroundSubbedRadioButton");
            this.aroundSubbedRadioButton.Name = "aroundSubbedRadioButton";
            this.aroundSubbedRadioButton.TabStop = true;
            this.aroundSubbedRadioButton.UseVisualStyleBackColor = true;
            // 
            // subHiddenRadioButton
            // 
            resources.ApplyResources(this.subHiddenRadioButton, "subHiddenRadioButton");
            this.subHiddenRadioButton.Name = "subHiddenRadioButton";
            this.subHiddenRadioButton.TabStop = true;
            this.subHiddenRadioButton.UseVisualStyleBackColor = true;
            // 
            // useNarrowRubyCheckBox
            // 
            resources.ApplyResources(this.useNarrowRubyCheckBox, "useNarrowRubyCheckBox");
            this.useNarrowRubyCheckBox.Checked = true;
            this.useNarrowRubyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useNarrowRubyCheckBox.Name = "useNarrowRubyCheckBox";
            this.useNarrowRubyCheckBox.UseVisualStyleBackColor = true;
            // 
            // subFontSizeLabel
            // 
            resources.ApplyResources(this.subFontSizeLabel, "subFontSizeLabel");
            this.subFontSizeLabel.Name = "subFontSizeLabel";
            // 
            // subFontSizeNumericUpDown
            // 
            resources.ApplyResources(this.subFontSizeNumericUpDown, "subFontSizeNumericUpDown");
            this.subFontSizeNumericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.subFontSizeNumericUpDown.Maximum = new decimal(new int[] {
            72,
            0,
            0,
            0});
            this.subFontSizeNumericUpDown.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.subFontSizeNumericUpDown.Name = "subFontSizeNumericUpDown";
            this.subFontSizeNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // subFontFamilyComboBox
            // 
            resources.ApplyResources(this.subFontFamilyComboBox, "subFontFamilyComboBox");
            this.subFontFamilyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.subFontFamilyComboBox.FormattingEnabled = true;
            this.subFontFamilyComboBox.Name = "subFontFamilyComboBox";
            // 
            // guideViewGroupBox
            // 
            this.guideViewGroupBox.Controls.Add(this.guideViewFlowLayoutPanel);
            this.guideViewGroupBox.Controls.Add(this.guideFontSizeLabel);
            this.guideViewGroupBox.Controls.Add(this.guideFontSizeNumericUpDown);
            this.guideViewGroupBox.Controls.Add(this.guideFontFamilyComboBox);
            resources.ApplyResources(this.guideViewGroupBox, "guideViewGroupBox");
            this.guideViewGroupBox.Name = "guideViewGroupBox";
            this.guideViewGroupBox.TabStop = false;
            // 
            // guideViewFlowLayoutPanel
            // 
            resources.ApplyResources(this.guideViewFlowLayoutPanel, "guideViewFlowLayoutPanel");
            this.guideViewFlowLayoutPanel.Controls.Add(this.guideVisibleRadioButton);
            this.guideViewFlowLayoutPanel.Controls.Add(this.guideHiddenRadioButton);
            this.guideViewFlowLayoutPanel.Name = "guideViewFlowLayoutPanel";
            // 
            // guideVisibleRadioButton
            // 
            resources.ApplyResources(this.guideVisibleRadioButton, "guideVisibleRadioButton");
            this.guideVisibleRadioButton.Name = "guideVisibleRadioButton";
            this.guideVisibleRadioButton.TabStop = true;
            this.guideVisibleRadioButton.UseVisualStyleBackColor = true;
            // 
            // guideHiddenRadioButton
            // 
            resources.ApplyResources(this.guideHiddenRadioButton, "guideHiddenRadioButton");
            this.guideHiddenRadioButton.Name = "guideHiddenRadioButton";
            this.guideHiddenRadioButton.TabStop = true;
            this.guideHiddenRadioButton.UseVisualStyleBackColor = true;
            // 
            // guideFontSizeLabel
            // 
            resources.ApplyResources(this.guideFontSizeLabel, "guideFontSizeLabel");
            this.guideFontSizeLabel.Name = "guideFontSizeLabel";
            // 
            // guideFontSizeNumericUpDown
            // 
            resources.ApplyResources(this.guideFontSizeNumericUpDown, "guideFontSizeNumericUpDown");
            this.guideFontSizeNumericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.guideFontSizeNumericUpDown.Maximum = new decimal(new int[] {
            72,
            0,
            0,
            0});
            this.guideFontSizeNumericUpDown.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.guideFontSizeNumericUpDown.Name = "guideFontSizeNumericUpDown";
            this.guideFontSizeNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // guideFontFamilyComboBox
            // 
            resources.ApplyResources(this.guideFontFamilyComboBox, "guideFontFamilyComboBox");
            this.guideFontFamilyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.guideFontFamilyComboBox.FormattingEnabled = true;
            this.guideFontFamilyComboBox.Name = "guideFontFamilyComboBox";
            // 
            // cellColorGroupBox
            // 
            this.cellColorGroupBox.Controls.Add(this.cellColorFlowLayoutPanel);
            resources.ApplyResources(this.cellColorGroupBox, "cellColorGroupBox");
            this.cellColorGroupBox.Name = "cellColorGroupBox";
            this.cellColorGroupBox.TabStop = false;
            // 
            // cellColorFlowLayoutPanel
            // 
            this.cellColorFlowLayoutPanel.Controls.Add(this.defaultCellColorButton);
            this.cellColorFlowLayoutPanel.Controls.Add(this.defaultCellColorLabel);
            this.cellColorFlowLayoutPanel.Controls.Add(this.currentCellColorButton);
            this.cellColorFlowLayoutPanel.Controls.Add(this.currentCellColorLabel);
            this.cellColorFlowLayoutPanel.Controls.Add(this.errorCellColorButton);
            this.cellColorFlowLayoutPanel.Controls.Add(this.errorCellColorLabel);
            resources.ApplyResources(this.cellColorFlowLayoutPanel, "cellColorFlowLayoutPanel");
            this.cellColorFlowLayoutPanel.Name = "cellColorFlowLayoutPanel";
            // 
            // defaultCellColorButton
            // 
            resources.ApplyResources(this.defaultCellColorButton, "defaultCellColorButton");
            this.defaultCellColorButton.Name = "defaultCellColorButton";
            this.defaultCellColorButton.UseVisualStyleBackColor = true;
            this.defaultCellColorButton.Click += new System.EventHandler(this.defaultCellColorButton_Click);
            // 
            // defaultCellColorLabel
            // 
            resources.ApplyResources(this.defaultCellColorLabel, "defaultCellColorLabel");
            this.defaultCellColorLabel.Name = "defaultCellColorLabel";
            // 
            // currentCellColorButton
            // 
            resources.ApplyResources(this.currentCellColorButton, "currentCellColorButton");
            this.currentCellColorButton.Name = "currentCellColorButton";
            this.currentCellColorButton.UseVisualStyleBackColor = true;
            this.currentCellColorButton.Click += new System.EventHandler(this.currentCellColorButton_Click);
            // 
            // currentCellColorLabel
            // 
            resources.ApplyResources(this.currentCellColorLabel, "currentCellColorLabel");
            this.currentCellColorLabel.Name = "currentCellColorLabel";
            // 
            // errorCellColorButton
            // 
            resources.ApplyResources(this.errorCellColorButton, "errorCellColorButton");
            this.errorCellColorButton.Name = "errorCellColorButton";
            this.errorCellColorButton.UseVisualStyleBackColor = true;
            this.errorCellColorButton.Click += new System.EventHandler(this.errorCellColorButton_Click);
            // 
            // errorCellColorLabel
            // 
            resources.ApplyResources(this.errorCellColorLabel, "errorCellColorLabel");
            this.errorCellColorLabel.Name = "errorCellColorLabel";
            // 
            // gridViewGroupBox
            // 
            this.gridViewGroupBox.Controls.Add(this.gridFontButton);
            this.gridViewGroupBox.Controls.Add(this.gridWordWrapCheckBox);
            resources.ApplyResources(this.gridViewGroupBox, "gridViewGroupBox");
            this.gridViewGroupBox.Name = "gridViewGroupBox";
            this.gridViewGroupBox.TabStop = false;
            // 
            // gridFontButton
            // 
            resources.ApplyResources(this.gridFontButton, "gridFontButton");
            this.gridFontButton.Name = "gridFontButton";
            this.gridFontButton.UseVisualStyleBackColor = true;
            this.gridFontButton.Click += new System.EventHandler(this.gridFontButton_Click);
            // 
            // gridWordWrapCheckBox
            // 
            resources.ApplyResources(this.gridWordWrapCheckBox, "gridWordWrapCheckBox");
            this.gridWordWrapCheckBox.Name = "gridWordWrapCheckBox";
            this.gridWordWrapCheckBox.UseVisualStyleBackColor = true;
            // 
            // textViewGroupBox
            // 
            this.textViewGroupBox.Controls.Add(this.textFontButton);
            this.textViewGroupBox.Controls.Add(this.textWordWrapCheckBox);
            resources.ApplyResources(this.textViewGroupBox, "textViewGroupBox");
            this.textViewGroupBox.Name = "textViewGroupBox";
            this.textViewGroupBox.TabStop = false;
            // 
            // textFontButton
            // 
            resources.ApplyResources(this.textFontButton, "textFontButton");
            this.textFontButton.Name = "textFontButton";
            this.textFontButton.UseVisualStyleBackColor = true;
            this.textFontButton.Click += new System.EventHandler(this.textFontButton_Click);
            // 
            // textWordWrapCheckBox
            // 
            resources.ApplyResources(this.textWordWrapCheckBox, "textWordWrapCheckBox");
            this.textWordWrapCheckBox.Name = "textWordWrapCheckBox";
            this.textWordWrapCheckBox.UseVisualStyleBackColor = true;
            // 
            // ruleTabPage
            // 
            this.ruleTabPage.Controls.Add(this.usableKanjiGroupBox);
            this.ruleTabPage.Controls.Add(this.maxLengthAVerticalLineGroupBox);
            this.ruleTabPage.Controls.Add(this.maxLengthALineGroupBox);
            this.ruleTabPage.Controls.Add(this.maxDurationGroupBox);
            this.ruleTabPage.Controls.Add(this.minDurationGroupBox);
            this.ruleTabPage.Controls.Add(this.maxLinesCountAPageGroupBox);
            this.ruleTabPage.Controls.Add(this.minPageIntervalGroupBox);
            this.ruleTabPage.Controls.Add(this.howToCountLengthGroupBox);
            this.ruleTabPage.Controls.Add(this.maxLengthPerSecGroupBox);
            resources.ApplyResources(this.ruleTabPage, "ruleTabPage");
            this.ruleTabPage.Name = "ruleTabPage";
            this.ruleTabPage.UseVisualStyleBackColor = true;
            // 
            // usableKanjiGroupBox
            // 
            resources.ApplyResources(this.usableKanjiGroupBox, "usableKanjiGroupBox");
            this.usableKanjiGroupBox.Controls.Add(this.usableKanjiComboBox);
            this.usableKanjiGroupBox.Name = "usableKanjiGroupBox";
            this.usableKanjiGroupBox.TabStop = false;
            // 
            // usableKanjiComboBox
            // 
            resources.ApplyResources(this.usableKanjiComboBox, "usableKanjiComboBox");
            this.usableKanjiComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.usableKanjiComboBox.FormattingEnabled = true;
            this.usableKanjiComboBox.Items.AddRange(new object[] {
            resources.GetString("usableKanjiComboBox.Items"),
            resources.GetString("usableKanjiComboBox.Items1"),
            resources.GetString("usableKanjiComboBox.Items2"),
            resources.GetString("usableKanjiComboBox.Items3"),
            resources.GetString("usableKanjiComboBox.Items4"),
            resources.GetString("usableKanjiComboBox.Items5"),
            resources.GetString("usableKanjiComboBox.Items6"),
            resources.GetString("usableKanjiComboBox.Items7"),
            resources.GetString("usableKanjiComboBox.Items8")});
            this.usableKanjiComboBox.Name = "usableKanjiComboBox";
            // 
            // maxLengthAVerticalLineGroupBox
            // 
            resources.ApplyResources(this.maxLengthAVerticalLineGroupBox, "maxLengthAVerticalLineGroupBox");
            this.maxLengthAVerticalLineGroupBox.Controls.Add(this.maxLengthAVerticalLineLabel);
            this.maxLengthAVerticalLineGroupBox.Controls.Add(this.maxLengthAVerticalLineNumericUpDown);
            this.maxLengthAVerticalLineGroupBox.Name = "maxLengthAVerticalLineGroupBox";
            this.maxLengthAVerticalLineGroupBox.TabStop = false;
            // 
            // maxLengthAVerticalLineLabel
            // 
            resources.ApplyResources(this.maxLengthAVerticalLineLabel, "maxLengthAVerticalLineLabel");
            this.maxLengthAVerticalLineLabel.Name = "maxLengthAVerticalLineLabel";
            // 
            // maxLengthAVerticalLineNumericUpDown
            // 
            this.maxLengthAVerticalLineNumericUpDown.DecimalPlaces = 1;
            this.maxLengthAVerticalLineNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.maxLengthAVerticalLineNumericUpDown, "maxLengthAVerticalLineNumericUpDown");
            this.maxLengthAVerticalLineNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxLengthAVerticalLineNumericUpDown.Name = "maxLengthAVerticalLineNumericUpDown";
            this.maxLengthAVerticalLineNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // maxLengthALineGroupBox
            // 
            resources.ApplyResources(this.maxLengthALineGroupBox, "maxLengthALineGroupBox");
            this.maxLengthALineGroupBox.Controls.Add(this.maxLengthALineLabel);
            this.maxLengthALineGroupBox.Controls.Add(this.maxLengthALineNumericUpDown);
            this.maxLengthALineGroupBox.Name = "maxLengthALineGroupBox";
            this.maxLengthALineGroupBox.TabStop = false;
            // 
            // maxLengthALineLabel
            // 
            resources.ApplyResources(this.maxLengthALineLabel, "maxLengthALineLabel");
            this.maxLengthALineLabel.Name = "maxLengthALineLabel";
            // 
            // maxLengthALineNumericUpDown
            // 
            this.maxLengthALineNumericUpDown.DecimalPlaces = 1;
            this.maxLengthALineNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.maxLengthALineNumericUpDown, "maxLengthALineNumericUpDown");
            this.maxLengthALineNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxLengthALineNumericUpDown.Name = "maxLengthALineNumericUpDown";
            this.maxLengthALineNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // maxDurationGroupBox
            // 
            resources.ApplyResources(this.maxDurationGroupBox, "maxDurationGroupBox");
            this.maxDurationGroupBox.Controls.Add(this.maxDurationFlowLayoutPanel);
            this.maxDurationGroupBox.Name = "maxDurationGroupBox";
            this.maxDurationGroupBox.TabStop = false;
            // 
            // maxDurationFlowLayoutPanel
            // 
            this.maxDurationFlowLayoutPanel.Controls.Add(this.isEnabledMaxDurationCheckBox);
            this.maxDurationFlowLayoutPanel.Controls.Add(this.maxDurationSecNumericUpDown);
            this.maxDurationFlowLayoutPanel.Controls.Add(this.maxDurationSecLabel);
            this.maxDurationFlowLayoutPanel.Controls.Add(this.maxDurationFrmNumericUpDown);
            this.maxDurationFlowLayoutPanel.Controls.Add(this.maxDurationFrmLabel);
            resources.ApplyResources(this.maxDurationFlowLayoutPanel, "maxDurationFlowLayoutPanel");
            this.maxDurationFlowLayoutPanel.Name = "maxDurationFlowLayoutPanel";
            // 
            // isEnabledMaxDurationCheckBox
            // 
            resources.ApplyResources(this.isEnabledMaxDurationCheckBox, "isEnabledMaxDurationCheckBox");
            this.isEnabledMaxDurationCheckBox.Name = "isEnabledMaxDurationCheckBox";
            this.isEnabledMaxDurationCheckBox.UseVisualStyleBackColor = true;
            this.isEnabledMaxDurationCheckBox.CheckedChanged += new System.EventHandler(this.isEnabledMaxDurationCheckBox_CheckedChanged);
            // 
            // maxDurationSecNumericUpDown
            // 
            resources.ApplyResources(this.maxDurationSecNumericUpDown, "maxDurationSecNumericUpDown");
            this.maxDurationSecNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.maxDurationSecNumericUpDown.Name = "maxDurationSecNumericUpDown";
            // 
            // maxDurationSecLabel
            // 
            resources.ApplyResources(this.maxDurationSecLabel, "maxDurationSecLabel");
            this.maxDurationSecLabel.Name = "maxDurationSecLabel";
            // 
            // maxDurationFrmNumericUpDown
            // 
            resources.ApplyResources(this.maxDurationFrmNumericUpDown, "maxDurationFrmNumericUpDown");
            this.maxDurationFrmNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.maxDurationFrmNumericUpDown.Name = "maxDurationFrmNumericUpDown";
            // 
            // maxDurationFrmLabel
            // 
            resources.ApplyResources(this.maxDurationFrmLabel, "maxDurationFrmLabel");
            this.maxDurationFrmLabel.Name = "maxDurationFrmLabel";
            // 
            // minDurationGroupBox
            // 
            resources.ApplyResources(this.minDurationGroupBox, "minDurationGroupBox");
            this.minDurationGroupBox.Controls.Add(this.minDurationFlowLayoutPanel);
            this.minDurationGroupBox.Name = "minDurationGroupBox";
            this.minDurationGroupBox.TabStop = false;
            // 
            // minDurationFlowLayoutPanel
            // 
            this.minDurationFlowLayoutPanel.Controls.Add(this.minDurationSecNumericUpDown);
            this.minDurationFlowLayoutPanel.Controls.Add(this.minDurationSecLabel);
            this.minDurationFlowLayoutPanel.Controls.Add(this.minDurationFrmNumericUpDown);
            this.minDurationFlowLayoutPanel.Controls.Add(this.minDurationFrmLabel);
            resources.ApplyResources(this.minDurationFlowLayoutPanel, "minDurationFlowLayoutPanel");
            this.minDurationFlowLayoutPanel.Name = "minDurationFlowLayoutPanel";
            // 
            // minDurationSecNumericUpDown
            // 
            resources.ApplyResources(this.minDurationSecNumericUpDown, "minDurationSecNumericUpDown");
            this.minDurationSecNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.minDurationSecNumericUpDown.Name = "minDurationSecNumericUpDown";
            // 
            // minDurationSecLabel
            // 
            resources.ApplyResources(this.minDurationSecLabel, "minDurationSecLabel");
            this.minDurationSecLabel.Name = "minDurationSecLabel";
            // 
            // minDurationFrmNumericUpDown
            // 
            resources.ApplyResources(this.minDurationFrmNumericUpDown, "minDurationFrmNumericUpDown");
            this.minDurationFrmNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.minDurationFrmNumericUpDown.Name = "minDurationFrmNumericUpDown";
            // 
            // minDurationFrmLabel
            // 
            resources.ApplyResources(this.minDurationFrmLabel, "minDurationFrmLabel");
            this.minDurationFrmLabel.Name = "minDurationFrmLabel";
            // 
            // maxLinesCountAPageGroupBox
            // 
            resources.ApplyResources(this.maxLinesCountAPageGroupBox, "maxLinesCountAPageGroupBox");
            this.maxLinesCountAPageGroupBox.Controls.Add(this.maxLinesCountAPageLabel);
            this.maxLinesCountAPageGroupBox.Controls.Add(this.maxLinesCountAPageNumericUpDown);
            this.maxLinesCountAPageGroupBox.Name = "maxLinesCountAPageGroupBox";
            this.maxLinesCountAPageGroupBox.TabStop = false;
            // 
            // maxLinesCountAPageLabel
            // 
            resources.ApplyResources(this.maxLinesCountAPageLabel, "maxLinesCountAPageLabel");
            this.maxLinesCountAPageLabel.Name = "maxLinesCountAPageLabel";
            // 
            // maxLinesCountAPageNumericUpDown
            // 
            resources.ApplyResources(this.maxLinesCountAPageNumericUpDown, "maxLinesCountAPageNumericUpDown");
            this.maxLinesCountAPageNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxLinesCountAPageNumericUpDown.Name = "maxLinesCountAPageNumericUpDown";
            this.maxLinesCountAPageNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // minPageIntervalGroupBox
            // 
            resources.ApplyResources(this.minPageIntervalGroupBox, "minPageIntervalGroupBox");
            this.minPageIntervalGroupBox.Controls.Add(this.minPageIntervalFlowLayoutPanel);
            this.minPageIntervalGroupBox.Controls.Add(this.allowZeroInPageIntervalCheckBox);
            this.minPageIntervalGroupBox.Name = "minPageIntervalGroupBox";
            this.minPageIntervalGroupBox.TabStop = false;
            // 
            // minPageIntervalFlowLayoutPanel
            // 
            resources.ApplyResources(this.minPageIntervalFlowLayoutPanel, "minPageIntervalFlowLayoutPanel");
            this.minPageIntervalFlowLayoutPanel.Controls.Add(this.minPageIntervalSecNumericUpDown);
            this.minPageIntervalFlowLayoutPanel.Controls.Add(this.minPageIntervalSecLabel);
            this.minPageIntervalFlowLayoutPanel.Controls.Add(this.minPageIntervalFrmNumericUpDown);
            this.minPageIntervalFlowLayoutPanel.Controls.Add(this.minPageIntervalFrmLabel);
            this.minPageIntervalFlowLayoutPanel.Name = "minPageIntervalFlowLayoutPanel";
            // 
            // minPageIntervalSecNumericUpDown
            // 
            resources.ApplyResources(this.minPageIntervalSecNumericUpDown, "minPageIntervalSecNumericUpDown");
            this.minPageIntervalSecNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.minPageIntervalSecNumericUpDown.Name = "minPageIntervalSecNumericUpDown";
            // 
            // minPageIntervalSecLabel
            // 
            resources.ApplyResources(this.minPageIntervalSecLabel, "minPageIntervalSecLabel");
            this.minPageIntervalSecLabel.Name = "minPageIntervalSecLabel";
            // 
            // minPageIntervalFrmNumericUpDown
            // 
            resources.ApplyResources(this.minPageIntervalFrmNumericUpDown, "minPageIntervalFrmNumericUpDown");
            this.minPageIntervalFrmNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.minPageIntervalFrmNumericUpDown.Name = "minPageIntervalFrmNumericUpDown";
            // 
            // minPageIntervalFrmLabel
            // 
            resources.ApplyResources(this.minPageIntervalFrmLabel, "minPageIntervalFrmLabel");
            this.minPageIntervalFrmLabel.Name = "minPageIntervalFrmLabel";
            // 
            // allowZeroInPageIntervalCheckBox
            // 
            resources.ApplyResources(this.allowZeroInPageIntervalCheckBox, "allowZeroInPageIntervalCheckBox");
            this.allowZeroInPageIntervalCheckBox.Name = "allowZeroInPageIntervalCheckBox";
            this.allowZeroInPageIntervalCheckBox.UseVisualStyleBackColor = true;
            // 
            // howToCountLengthGroupBox
            // 
            resources.ApplyResources(this.howToCountLengthGroupBox, "howToCountLengthGroupBox");
            this.howToCountLengthGroupBox.Controls.Add(this.howToCountLengthButton);
            this.howToCountLengthGroupBox.Name = "howToCountLengthGroupBox";
            this.howToCountLengthGroupBox.TabStop = false;
            // 
            // howToCountLengthButton
            // 
            resources.ApplyResources(this.howToCountLengthButton, "howToCountLengthButton");
            this.howToCountLengthButton.Name = "howToCountLengthButton";
            this.howToCountLengthButton.UseVisualStyleBackColor = true;
            this.howToCountLengthButton.Click += new System.EventHandler(this.howToCountLengthButton_Click);
            // 
            // maxLengthPerSecGroupBox
            // 
            resources.ApplyResources(this.maxLengthPerSecGroupBox, "maxLengthPerSecGroupBox");
            this.maxLengthPerSecGroupBox.Controls.Add(this.maxLengthPerSecLabel);
            this.maxLengthPerSecGroupBox.Controls.Add(this.maxLengthPerSecNumericUpDown);
            this.maxLengthPerSecGroupBox.Name = "maxLengthPerSecGroupBox";
            this.maxLengthPerSecGroupBox.TabStop = false;
            // 
            // maxLengthPerSecLabel
            // 
            resources.ApplyResources(this.maxLengthPerSecLabel, "maxLengthPerSecLabel");
            this.maxLengthPerSecLabel.Name = "maxLengthPerSecLabel";
            // 
            // maxLengthPerSecNumericUpDown
            // 
            this.maxLengthPerSecNumericUpDown.DecimalPlaces = 1;
            this.maxLengthPerSecNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            resources.ApplyResources(this.maxLengthPerSecNumericUpDown, "maxLengthPerSecNumericUpDown");
            this.maxLengthPerSecNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxLengthPerSecNumericUpDown.Name = "maxLengthPerSecNumericUpDown";
            this.maxLengthPerSecNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // otherTabPage
            // 
            this.otherTabPage.Controls.Add(this.checkNewestVersionGroupBox);
            this.otherTabPage.Controls.Add(this.configFileIOGroupBox);
            this.otherTabPage.Controls.Add(this.autoBackupGroupBox);
            resources.ApplyResources(this.otherTabPage, "otherTabPage");
            this.otherTabPage.Name = "otherTabPage";
            this.otherTabPage.UseVisualStyleBackColor = true;
            // 
            // checkNewestVersionGroupBox
            // 
            resources.ApplyResources(this.checkNewestVersionGroupBox, "checkNewestVersionGroupBox");
            this.checkNewestVersionGroupBox.Controls.Add(this.doesCheckNewestVersionCheckBox);
            this.checkNewestVersionGroupBox.Name = "checkNewestVersionGroupBox";
            this.checkNewestVersionGroupBox.TabStop = false;
            // 
            // doesCheckNewestVersionCheckBox
            // 
            resources.ApplyResources(this.doesCheckNewestVersionCheckBox, "doesCheckNewestVersionCheckBox");
            this.doesCheckNewestVersionCheckBox.Name = "doesCheckNewestVersionCheckBox";
            this.doesCheckNewestVersionCheckBox.UseVisualStyleBackColor = true;
            // 
            // configFileIOGroupBox
            // 
            resources.ApplyResources(this.configFileIOGroupBox, "configFileIOGroupBox");
            this.configFileIOGroupBox.Controls.Add(this.loadConfigFileButton);
            this.configFileIOGroupBox.Controls.Add(this.saveConfigFileButton);
            this.configFileIOGroupBox.Name = "configFileIOGroupBox";
            this.configFileIOGroupBox.TabStop = false;
            // 
            // loadConfigFileButton
            // 
            resources.ApplyResources(this.loadConfigFileButton, "loadConfigFileButton");
            this.loadConfigFileButton.Name = "loadConfigFileButton";
            this.loadConfigFileButton.UseVisualStyleBackColor = true;
            this.loadConfigFileButton.Click += new System.EventHandler(this.loadConfigFileButton_Click);
            // 
            // saveConfigFileButton
            // 
            resources.ApplyResources(this.saveConfigFileButton, "saveConfigFileButton");
            this.saveConfigFileButton.Name = "saveConfigFileButton";
            this.saveConfigFileButton.UseVisualStyleBackColor = true;
            this.saveConfigFileButton.Click += new System.EventHandler(this.saveConfigFileButton_Click);
            // 
            // autoBackupGroupBox
            // 
            resources.ApplyResources(this.autoBackupGroupBox, "autoBackupGroupBox");
            this.autoBackupGroupBox.Controls.Add(this.autoBackupFlowLayoutPanel);
            this.autoBackupGroupBox.Name = "autoBackupGroupBox";
            this.autoBackupGroupBox.TabStop = false;
            // 
            // autoBackupFlowLayoutPanel
            // 
            this.autoBackupFlowLayoutPanel.Controls.Add(this.autoBackupEnabledCheckBox);
            this.autoBackupFlowLayoutPanel.Controls.Add(this.autoBackupIntervalLabel1);
            this.autoBackupFlowLayoutPanel.Controls.Add(this.autoBackupIntervalNumericUpDown);
            this.autoBackupFlowLayoutPanel.Controls.Add(this.autoBackupIntervalLabel2);
            resources.ApplyResources(this.autoBackupFlowLayoutPanel, "autoBackupFlowLayoutPanel");
            this.autoBackupFlowLayoutPanel.Name = "autoBackupFlowLayoutPanel";
            // 
            // autoBackupEnabledCheckBox
            // 
            resources.ApplyResources(this.autoBackupEnabledCheckBox, "autoBackupEnabledCheckBox");
            this.autoBackupEnabledCheckBox.Name = "autoBackupEnabledCheckBox";
            this.autoBackupEnabledCheckBox.UseVisualStyleBackColor = true;
            this.autoBackupEnabledCheckBox.CheckedChanged += new System.EventHandler(this.autoBackupEnabledCheckBox_CheckedChanged);
            // 
            // autoBackupIntervalLabel1
            // 
            resources.ApplyResources(this.autoBackupIntervalLabel1, "autoBackupIntervalLabel1");
            this.autoBackupIntervalLabel1.Name = "autoBackupIntervalLabel1";
            // 
            // autoBackupIntervalNumericUpDown
            // 
            resources.ApplyResources(this.autoBackupIntervalNumericUpDown, "autoBackupIntervalNumericUpDown");
            this.autoBackupIntervalNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.autoBackupIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autoBackupIntervalNumericUpDown.Name = "autoBackupIntervalNumericUpDown";
            this.autoBackupIntervalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // autoBackupIntervalLabel2
            // 
            resources.ApplyResources(this.autoBackupIntervalLabel2, "autoBackupIntervalLabel2");
            this.autoBackupIntervalLabel2.Name = "autoBackupIntervalLabel2";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // EditorConfigForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditorConfigForm";
            this.tabControl.ResumeLayout(false);
            this.runTabPage.ResumeLayout(false);
            this.substituteForDashGroupBox.ResumeLayout(false);
            this.substituteForDashGroupBox.PerformLayout();
            this.usingChannelGroupBox.ResumeLayout(false);
            this.usingChannelFlowLayoutPanel.ResumeLayout(false);
            this.usingChannelFlowLayoutPanel.PerformLayout();
            this.dashStringGroupBox.ResumeLayout(false);
            this.dashStringFlowLayoutPanel.ResumeLayout(false);
            this.dashStringFlowLayoutPanel.PerformLayout();
            this.timeToAutoScrollGroupBox.ResumeLayout(false);
            this.timeToAutoScrollGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeToAutoScrollNumericUpDown)).EndInit();
            this.autoInsertIntervalGroupBox.ResumeLayout(false);
            this.autoInsertIntervalFlowLayoutPanel.ResumeLayout(false);
            this.autoInsertIntervalFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoInsertIntervalSecNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoInsertIntervalFrmNumericUpDown)).EndInit();
            this.backspaceSpanGroupBox.ResumeLayout(false);
            this.backspaceSpanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backspaceSpanNumericUpDown)).EndInit();
            this.videoVolumeGroupBox.ResumeLayout(false);
            this.videoVolumeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoVolumeNumericUpDown)).EndInit();
            this.guideVolumeGroupBox.ResumeLayout(false);
            this.guideVolumeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guideVolumeNumericUpDown)).EndInit();
            this.skipSpanGroupBox.ResumeLayout(false);
            this.skipSpanGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skipSpanNumericUpDown)).EndInit();
            this.signEnabledGroupBox.ResumeLayout(false);
            this.signEnabledFlowLayoutPanel.ResumeLayout(false);
            this.signEnabledFlowLayoutPanel.PerformLayout();
            this.viewTabPage.ResumeLayout(false);
            this.subViewGroupBox.ResumeLayout(false);
            this.subViewGroupBox.PerformLayout();
            this.subViewFlowLayoutPanel.ResumeLayout(false);
            this.subViewFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subFontSizeNumericUpDown)).EndInit();
            this.guideViewGroupBox.ResumeLayout(false);
            this.guideViewGroupBox.PerformLayout();
            this.guideViewFlowLayoutPanel.ResumeLayout(false);
            this.guideViewFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guideFontSizeNumericUpDown)).EndInit();
            this.cellColorGroupBox.ResumeLayout(false);
            this.cellColorFlowLayoutPanel.ResumeLayout(false);
            this.cellColorFlowLayoutPanel.PerformLayout();
            this.gridViewGroupBox.ResumeLayout(false);
            this.gridViewGroupBox.PerformLayout();
            this.textViewGroupBox.ResumeLayout(false);
            this.textViewGroupBox.PerformLayout();
            this.ruleTabPage.ResumeLayout(false);
            this.usableKanjiGroupBox.ResumeLayout(false);
            this.maxLengthAVerticalLineGroupBox.ResumeLayout(false);
            this.maxLengthAVerticalLineGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthAVerticalLineNumericUpDown)).EndInit();
            this.maxLengthALineGroupBox.ResumeLayout(false);
            this.maxLengthALineGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthALineNumericUpDown)).EndInit();
            this.maxDurationGroupBox.ResumeLayout(false);
            this.maxDurationFlowLayoutPanel.ResumeLayout(false);
            this.maxDurationFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationSecNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDurationFrmNumericUpDown)).EndInit();
            this.minDurationGroupBox.ResumeLayout(false);
            this.minDurationFlowLayoutPanel.ResumeLayout(false);
            this.minDurationFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minDurationSecNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDurationFrmNumericUpDown)).EndInit();
            this.maxLinesCountAPageGroupBox.ResumeLayout(false);
            this.maxLinesCountAPageGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLinesCountAPageNumericUpDown)).EndInit();
            this.minPageIntervalGroupBox.ResumeLayout(false);
            this.minPageIntervalGroupBox.PerformLayout();
            this.minPageIntervalFlowLayoutPanel.ResumeLayout(false);
            this.minPageIntervalFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minPageIntervalSecNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minPageIntervalFrmNumericUpDown)).EndInit();
            this.howToCountLengthGroupBox.ResumeLayout(false);
            this.maxLengthPerSecGroupBox.ResumeLayout(false);
            this.maxLengthPerSecGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxLengthPerSecNumericUpDown)).EndInit();
            this.otherTabPage.ResumeLayout(false);
            this.checkNewestVersionGroupBox.ResumeLayout(false);
            this.checkNewestVersionGroupBox.PerformLayout();
            this.configFileIOGroupBox.ResumeLayout(false);
            this.autoBackupGroupBox.ResumeLayout(false);
            this.autoBackupFlowLayoutPanel.ResumeLayout(false);
            this.autoBackupFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoBackupIntervalNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage runTabPage;
        private System.Windows.Forms.TabPage viewTabPage;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox signEnabledGroupBox;
        private System.Windows.Forms.GroupBox guideVolumeGroupBox;
        private System.Windows.Forms.CheckBox guideMuteCheckBox;
        private System.Windows.Forms.Label guideVolumeLabel;
        private System.Windows.Forms.NumericUpDown guideVolumeNumericUpDown;
        private System.Windows.Forms.GroupBox videoVolumeGroupBox;
        private System.Windows.Forms.CheckBox videoMuteCheckBox;
        private System.Windows.Forms.Label videoVolumeLabel;
        private System.Windows.Forms.NumericUpDown videoVolumeNumericUpDown;
        private System.Windows.Forms.GroupBox textViewGroupBox;
        private System.Windows.Forms.Button textFontButton;
        private System.Windows.Forms.CheckBox textWordWrapCheckBox;
        private System.Windows.Forms.GroupBox gridViewGroupBox;
        private System.Windows.Forms.Button gridFontButton;
        private System.Windows.Forms.CheckBox gridWordWrapCheckBox;
        private System.Windows.Forms.GroupBox cellColorGroupBox;
        private System.Windows.Forms.Label errorCellColorLabel;
        private System.Windows.Forms.Button errorCellColorButton;
        private System.Windows.Forms.Label currentCellColorLabel;
        private System.Windows.Forms.Button currentCellColorButton;
        private System.Windows.Forms.Label defaultCellColorLabel;
        private System.Windows.Forms.Button defaultCellColorButton;
        private System.Windows.Forms.GroupBox skipSpanGroupBox;
        private System.Windows.Forms.Label skipSpanLabel;
        private System.Windows.Forms.NumericUpDown skipSpanNumericUpDown;
        private System.Windows.Forms.TabPage ruleTabPage;
        private System.Windows.Forms.GroupBox maxLengthPerSecGroupBox;
        private System.Windows.Forms.Label maxLengthPerSecLabel;
        private System.Windows.Forms.NumericUpDown maxLengthPerSecNumericUpDown;
        private System.Windows.Forms.TabPage otherTabPage;
        private System.Windows.Forms.GroupBox autoBackupGroupBox;
        private System.Windows.Forms.Label autoBackupIntervalLabel1;
        private System.Windows.Forms.NumericUpDown autoBackupIntervalNumericUpDown;
        private System.Windows.Forms.CheckBox autoBackupEnabledCheckBox;
        private System.Windows.Forms.GroupBox howToCountLengthGroupBox;
        private System.Windows.Forms.Button howToCountLengthButton;
        private System.Windows.Forms.GroupBox configFileIOGroupBox;
        private System.Windows.Forms.Button loadConfigFileButton;
        private System.Windows.Forms.Button saveConfigFileButton;
        private System.Windows.Forms.GroupBox minPageIntervalGroupBox;
        private System.Windows.Forms.NumericUpDown minPageIntervalSecNumericUpDown;
        private System.Windows.Forms.Label minPageIntervalSecLabel;
        private System.Windows.Forms.GroupBox checkNewestVersionGroupBox;
        private System.Windows.Forms.CheckBox doesCheckNewestVersionCheckBox;
        private System.Windows.Forms.GroupBox maxLinesCountAPageGroupBox;
        private System.Windows.Forms.Label maxLinesCountAPageLabel;
        private System.Windows.Forms.NumericUpDown maxLinesCountAPageNumericUpDown;
        private System.Windows.Forms.RadioButton signHiddenRadioButton;
        private System.Windows.Forms.RadioButton signVisibleRadioButton;
        private System.Windows.Forms.Label minPageIntervalFrmLabel;
        private System.Windows.Forms.NumericUpDown minPageIntervalFrmNumericUpDown;
        private System.Windows.Forms.GroupBox minDurationGroupBox;
        private System.Windows.Forms.Label minDurationFrmLabel;
        private System.Windows.Forms.NumericUpDown minDurationSecNumericUpDown;
        private System.Windows.Forms.Label minDurationSecLabel;
        private System.Windows.Forms.NumericUpDown minDurationFrmNumericUpDown;
        private System.Windows.Forms.GroupBox backspaceSpanGroupBox;
        private System.Windows.Forms.Label backspaceSpanLabel;
        private System.Windows.Forms.NumericUpDown backspaceSpanNumericUpDown;
        private System.Windows.Forms.CheckBox allowZeroInPageIntervalCheckBox;
        private System.Windows.Forms.GroupBox autoInsertIntervalGroupBox;
        private System.Windows.Forms.Label autoInsertIntervalFrmLabel;
        private System.Windows.Forms.Label autoInsertIntervalSecLabel;
        private System.Windows.Forms.NumericUpDown autoInsertIntervalSecNumericUpDown;
        private System.Windows.Forms.NumericUpDown autoInsertIntervalFrmNumericUpDown;
        private System.Windows.Forms.GroupBox subViewGroupBox;
        private System.Windows.Forms.Label subFontSizeLabel;
        private System.Windows.Forms.RadioButton subHiddenRadioButton;
        private System.Windows.Forms.NumericUpDown subFontSizeNumericUpDown;
        private System.Windows.Forms.RadioButton aroundSubbedRadioButton;
        private System.Windows.Forms.ComboBox subFontFamilyComboBox;
        private System.Windows.Forms.RadioButton overlayingSubbedRadioButton;
        private System.Windows.Forms.GroupBox guideViewGroupBox;
        private System.Windows.Forms.RadioButton guideHiddenRadioButton;
        private System.Windows.Forms.RadioButton guideVisibleRadioButton;
        private System.Windows.Forms.Label guideFontSizeLabel;
        private System.Windows.Forms.NumericUpDown guideFontSizeNumericUpDown;
        private System.Windows.Forms.ComboBox guideFontFamilyComboBox;
        private System.Windows.Forms.GroupBox maxLengthALineGroupBox;
        private System.Windows.Forms.Label maxLengthALineLabel;
        private System.Windows.Forms.NumericUpDown maxLengthALineNumericUpDown;
        private System.Windows.Forms.GroupBox maxDurationGroupBox;
        private System.Windows.Forms.CheckBox isEnabledMaxDurationCheckBox;
        private System.Windows.Forms.Label maxDurationFrmLabel;
        private System.Windows.Forms.NumericUpDown maxDurationSecNumericUpDown;
        private System.Windows.Forms.Label maxDurationSecLabel;
        private System.Windows.Forms.NumericUpDown maxDurationFrmNumericUpDown;
        private System.Windows.Forms.GroupBox maxLengthAVerticalLineGroupBox;
        private System.Windows.Forms.Label maxLengthAVerticalLineLabel;
        private System.Windows.Forms.NumericUpDown maxLengthAVerticalLineNumericUpDown;
        private System.Windows.Forms.GroupBox timeToAutoScrollGroupBox;
        private System.Windows.Forms.Label timeToAutoScrollLabel;
        private System.Windows.Forms.NumericUpDown timeToAutoScrollNumericUpDown;
        private System.Windows.Forms.GroupBox usableKanjiGroupBox;
        private System.Windows.Forms.ComboBox usableKanjiComboBox;
        private System.Windows.Forms.CheckBox useNarrowRubyCheckBox;
        private System.Windows.Forms.GroupBox dashStringGroupBox;
        private System.Windows.Forms.RadioButton arrowAsDashRadioButton;
        private System.Windows.Forms.RadioButton wideBarAsDashRadioButton;
        private System.Windows.Forms.GroupBox usingChannelGroupBox;
        private System.Windows.Forms.RadioButton rightChannelRadioButton;
        private System.Windows.Forms.RadioButton leftChannelRadioButton;
        private System.Windows.Forms.RadioButton centerChannelRadioButton;
        private System.Windows.Forms.Label autoBackupIntervalLabel2;
        private System.Windows.Forms.FlowLayoutPanel signEnabledFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel autoInsertIntervalFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel dashStringFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel usingChannelFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel subViewFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel guideViewFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel cellColorFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel minPageIntervalFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel minDurationFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel maxDurationFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel autoBackupFlowLayoutPanel;
        private System.Windows.Forms.GroupBox substituteForDashGroupBox;
        private System.Windows.Forms.TextBox substituteForDashTextBox;
    }
}
