namespace ObneVel
{
    partial class SubEditingControl
    {
        System.Collections.Generic.Dictionary<string, float> lengthDictionary;
        double maxLengthPerSec;
        SeldaVex.TimeCode timeCode;
        SeldaVex.FrameUnit frameUnit;
        System.Drawing.Font font;
        int[] dialogColors;
        string[] stringMemories;
        const int HorizontalLineIndex = 0;
        const int VerticalLineIndex = 1;
        const int BottomLeftIndex = 0;
        const int BottomCenterIndex = 1;
        const int BottomRightIndex = 2;
        const int RightTopIndex = 0;
        const int LeftTopIndex = 1;
        const int HeadIndex = 0;
        const int CenterIndex = 1;
        const int FootIndex = 2;
        private SubLineData lineData;
        System.Windows.Forms.Control lastSelectedControl;
        System.Windows.Forms.Control toolTipControl;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TextBox maxLengthTextBox;
        private System.Windows.Forms.TextBox lengthTextBox;
        private System.Windows.Forms.ComboBox alignmentComboBox;
        private System.Windows.Forms.ComboBox arrangementComboBox;
        private System.Windows.Forms.Button insertDashButton;
        private System.Windows.Forms.Button switchItalicButton;
        private System.Windows.Forms.Button changeColorButton;
        private System.Windows.Forms.Button editRubyButton;
        private System.Windows.Forms.Button clearStylesButton;
        private System.Windows.Forms.Button switchBoxDirectionButton;
        private System.Windows.Forms.GroupBox textGroupBox;
        private System.Windows.Forms.GroupBox originalTextGroupBox;
        private System.Windows.Forms.TextBox originalTextTextBox;
        private System.Windows.Forms.GroupBox commentGroupBox;
        private System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Button commitButton;
        private SubTextEditingTextBox subTextEditingTextBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertDashContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchItalicContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeColorContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editRubyContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAllRubiesContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchBoxDirectionContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cutContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteContextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem commitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip simpleContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem cutSimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteSimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllSimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commitSimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator simpleToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem stringMemoriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory1SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory2SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory3SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory4SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory5SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory1SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory1SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory2SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory2SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory3SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory3SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory4SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory4SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory5SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory5SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator simpleToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem stringMemoriesSimpleToolStripMenuItem;
        private System.Windows.Forms.ComboBox directionComboBox;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubEditingControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textGroupBox = new System.Windows.Forms.GroupBox();
            this.maxLengthTextBox = new System.Windows.Forms.TextBox();
            this.lengthTextBox = new System.Windows.Forms.TextBox();
            this.arrangementComboBox = new System.Windows.Forms.ComboBox();
            this.alignmentComboBox = new System.Windows.Forms.ComboBox();
            this.directionComboBox = new System.Windows.Forms.ComboBox();
            this.subTextEditingTextBox = new ObneVel.SubTextEditingTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.commitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.insertDashContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchItalicContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeColorContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToGeneralColorForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchToGeneralColorBackwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openColorDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRubyContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchBoxDirectionContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllRubiesContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cutContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertDashButton = new System.Windows.Forms.Button();
            this.switchItalicButton = new System.Windows.Forms.Button();
            this.switchBoxDirectionButton = new System.Windows.Forms.Button();
            this.changeColorButton = new System.Windows.Forms.Button();
            this.clearStylesButton = new System.Windows.Forms.Button();
            this.editRubyButton = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.originalTextGroupBox = new System.Windows.Forms.GroupBox();
            this.originalTextTextBox = new System.Windows.Forms.TextBox();
            this.simpleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.commitSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stringMemoriesSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory1SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory1SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory1SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory2SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory2SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory2SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory3SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory3SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory3SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory4SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory4SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory4SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory5SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory5SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory5SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory6SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory6SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory6SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory7SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory7SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory7SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory8SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory8SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory8SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory9SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory9SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory9SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory10SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory10SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory10SimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cutSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllSimpleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commentGroupBox = new System.Windows.Forms.GroupBox();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.commitButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.durationTextBox = new System.Windows.Forms.TextBox();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.startTimeTextBox = new ObneVel.TimeTextBox();
            this.endTimeTextBox = new ObneVel.TimeTextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.timeFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.textGroupBox.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.originalTextGroupBox.SuspendLayout();
            this.simpleContextMenuStrip.SuspendLayout();
            this.commentGroupBox.SuspendLayout();
            this.timeFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.textGroupBox);
            this.toolTip.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.toolTip.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.splitContainer1.TabStop = false;
            this.toolTip.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            this.splitContainer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // textGroupBox
            // 
            resources.ApplyResources(this.textGroupBox, "textGroupBox");
            this.textGroupBox.Controls.Add(this.maxLengthTextBox);
            this.textGroupBox.Controls.Add(this.lengthTextBox);
            this.textGroupBox.Controls.Add(this.arrangementComboBox);
            this.textGroupBox.Controls.Add(this.alignmentComboBox);
            this.textGroupBox.Controls.Add(this.directionComboBox);
            this.textGroupBox.Controls.Add(this.subTextEditingTextBox);
            this.textGroupBox.Controls.Add(this.insertDashButton);
            this.textGroupBox.Controls.Add(this.switchItalicButton);
            this.textGroupBox.Controls.Add(this.switchBoxDirectionButton);
            this.textGroupBox.Controls.Add(this.changeColorButton);
            this.textGroupBox.Controls.Add(this.clearStylesButton);
            this.textGroupBox.Controls.Add(this.editRubyButton);
            this.textGroupBox.Name = "textGroupBox";
            this.textGroupBox.TabStop = false;
            this.toolTip.SetToolTip(this.textGroupBox, resources.GetString("textGroupBox.ToolTip"));
            // 
            // maxLengthTextBox
            // 
            resources.ApplyResources(this.maxLengthTextBox, "maxLengthTextBox");
            this.maxLengthTextBox.Name = "maxLengthTextBox";
            this.maxLengthTextBox.ReadOnly = true;
            this.maxLengthTextBox.TabStop = false;
            this.toolTip.SetToolTip(this.maxLengthTextBox, resources.GetString("maxLengthTextBox.ToolTip"));
            this.maxLengthTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.maxLengthTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // lengthTextBox
            // 
            resources.ApplyResources(this.lengthTextBox, "lengthTextBox");
            this.lengthTextBox.Name = "lengthTextBox";
            this.lengthTextBox.ReadOnly = true;
            this.lengthTextBox.TabStop = false;
            this.toolTip.SetToolTip(this.lengthTextBox, resources.GetString("lengthTextBox.ToolTip"));
            this.lengthTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.lengthTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // arrangementComboBox
            // 
            resources.ApplyResources(this.arrangementComboBox, "arrangementComboBox");
            this.arrangementComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.arrangementComboBox.FormattingEnabled = true;
            this.arrangementComboBox.Items.AddRange(new object[] {
            resources.GetString("arrangementComboBox.Items"),
            resources.GetString("arrangementComboBox.Items1"),
            resources.GetString("arrangementComboBox.Items2")});
            this.arrangementComboBox.Name = "arrangementComboBox";
            this.toolTip.SetToolTip(this.arrangementComboBox, resources.GetString("arrangementComboBox.ToolTip"));
            this.arrangementComboBox.Enter += new System.EventHandler(this.control_Enter);
            this.arrangementComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // alignmentComboBox
            // 
            resources.ApplyResources(this.alignmentComboBox, "alignmentComboBox");
            this.alignmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alignmentComboBox.FormattingEnabled = true;
            this.alignmentComboBox.Items.AddRange(new object[] {
            resources.GetString("alignmentComboBox.Items"),
            resources.GetString("alignmentComboBox.Items1"),
            resources.GetString("alignmentComboBox.Items2")});
            this.alignmentComboBox.Name = "alignmentComboBox";
            this.toolTip.SetToolTip(this.alignmentComboBox, resources.GetString("alignmentComboBox.ToolTip"));
            this.alignmentComboBox.Enter += new System.EventHandler(this.control_Enter);
            this.alignmentComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // directionComboBox
            // 
            resources.ApplyResources(this.directionComboBox, "directionComboBox");
            this.directionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directionComboBox.FormattingEnabled = true;
            this.directionComboBox.Items.AddRange(new object[] {
            resources.GetString("directionComboBox.Items"),
            resources.GetString("directionComboBox.Items1")});
            this.directionComboBox.Name = "directionComboBox";
            this.toolTip.SetToolTip(this.directionComboBox, resources.GetString("directionComboBox.ToolTip"));
            this.directionComboBox.SelectedIndexChanged += new System.EventHandler(this.directionComboBox_SelectedIndexChanged);
            this.directionComboBox.Enter += new System.EventHandler(this.control_Enter);
            this.directionComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // subTextEditingTextBox
            // 
            resources.ApplyResources(this.subTextEditingTextBox, "subTextEditingTextBox");
            this.subTextEditingTextBox.BackColor = System.Drawing.Color.Black;
            this.subTextEditingTextBox.ContextMenuStrip = this.contextMenuStrip;
            this.subTextEditingTextBox.ForeColor = System.Drawing.Color.White;
            this.subTextEditingTextBox.IsVertical = false;
            this.subTextEditingTextBox.Name = "subTextEditingTextBox";
            this.subTextEditingTextBox.TaggedText = "";
            this.toolTip.SetToolTip(this.subTextEditingTextBox, resources.GetString("subTextEditingTextBox.ToolTip"));
            this.subTextEditingTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.subTextEditingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commitToolStripMenuItem,
            this.cancelToolStripMenuItem,
            this.toolStripSeparator1,
            this.insertDashContextToolStripMenuItem,
            this.switchItalicContextToolStripMenuItem,
            this.changeColorContextToolStripMenuItem,
            this.editRubyContextToolStripMenuItem,
            this.switchBoxDirectionContextToolStripMenuItem,
            this.deleteAllRubiesContextToolStripMenuItem,
            this.stringMemoriesToolStripMenuItem,
            this.toolStripSeparator2,
            this.cutContextToolStripMenuItem,
            this.copyContextToolStripMenuItem,
            this.pasteContextToolStripMenuItem,
            this.selectAllToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.toolTip.SetToolTip(this.contextMenuStrip, resources.GetString("contextMenuStrip.ToolTip"));
            // 
            // commitToolStripMenuItem
            // 
            resources.ApplyResources(this.commitToolStripMenuItem, "commitToolStripMenuItem");
            this.commitToolStripMenuItem.Name = "commitToolStripMenuItem";
            this.commitToolStripMenuItem.Click += new System.EventHandler(this.commitButton_Click);
            // 
            // cancelToolStripMenuItem
            // 
            resources.ApplyResources(this.cancelToolStripMenuItem, "cancelToolStripMenuItem");
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // insertDashContextToolStripMenuItem
            // 
            resources.ApplyResources(this.insertDashContextToolStripMenuItem, "insertDashContextToolStripMenuItem");
            this.insertDashContextToolStripMenuItem.Name = "insertDashContextToolStripMenuItem";
            this.insertDashContextToolStripMenuItem.Click += new System.EventHandler(this.insertDashButton_Click);
            // 
            // switchItalicContextToolStripMenuItem
            // 
            resources.ApplyResources(this.switchItalicContextToolStripMenuItem, "switchItalicContextToolStripMenuItem");
            this.switchItalicContextToolStripMenuItem.Name = "switchItalicContextToolStripMenuItem";
            this.switchItalicContextToolStripMenuItem.Click += new System.EventHandler(this.switchItalicButton_Click);
            // 
            // changeColorContextToolStripMenuItem
            // 
            resources.ApplyResources(this.changeColorContextToolStripMenuItem, "changeColorContextToolStripMenuItem");
            this.changeColorContextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchToGeneralColorForwardToolStripMenuItem,
            this.switchToGeneralColorBackwardToolStripMenuItem,
            this.openColorDialogToolStripMenuItem});
            this.changeColorContextToolStripMenuItem.Name = "changeColorContextToolStripMenuItem";
            // 
            // switchToGeneralColorForwardToolStripMenuItem
            // 
            resources.ApplyResources(this.switchToGeneralColorForwardToolStripMenuItem, "switchToGeneralColorForwardToolStripMenuItem");
            this.switchToGeneralColorForwardToolStripMenuItem.Name = "switchToGeneralColorForwardToolStripMenuItem";
            this.switchToGeneralColorForwardToolStripMenuItem.Click += new System.EventHandler(this.switchToGeneralColorForwardToolStripMenuItem_Click);
            // 
            // switchToGeneralColorBackwardToolStripMenuItem
            // 
            resources.ApplyResources(this.switchToGeneralColorBackwardToolStripMenuItem, "switchToGeneralColorBackwardToolStripMenuItem");
            this.switchToGeneralColorBackwardToolStripMenuItem.Name = "switchToGeneralColorBackwardToolStripMenuItem";
            this.switchToGeneralColorBackwardToolStripMenuItem.Click += new System.EventHandler(this.switchToGeneralColorBackwardToolStripMenuItem_Click);
            // 
            // openColorDialogToolStripMenuItem
            // 
            resources.ApplyResources(this.openColorDialogToolStripMenuItem, "openColorDialogToolStripMenuItem");
            this.openColorDialogToolStripMenuItem.Name = "openColorDialogToolStripMenuItem";
            this.openColorDialogToolStripMenuItem.Click += new System.EventHandler(this.changeColorButton_Click);
            // 
            // editRubyContextToolStripMenuItem
            // 
            resources.ApplyResources(this.editRubyContextToolStripMenuItem, "editRubyContextToolStripMenuItem");
            this.editRubyContextToolStripMenuItem.Name = "editRubyContextToolStripMenuItem";
            this.editRubyContextToolStripMenuItem.Click += new System.EventHandler(this.editRubyButton_Click);
            // 
            // switchBoxDirectionContextToolStripMenuItem
            // 
            resources.ApplyResources(this.switchBoxDirectionContextToolStripMenuItem, "switchBoxDirectionContextToolStripMenuItem");
            this.switchBoxDirectionContextToolStripMenuItem.Name = "switchBoxDirectionContextToolStripMenuItem";
            this.switchBoxDirectionContextToolStripMenuItem.Click += new System.EventHandler(this.switchBoxDirectionButton_Click);
            // 
            // deleteAllRubiesContextToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteAllRubiesContextToolStripMenuItem, "deleteAllRubiesContextToolStripMenuItem");
            this.deleteAllRubiesContextToolStripMenuItem.Name = "deleteAllRubiesContextToolStripMenuItem";
            this.deleteAllRubiesContextToolStripMenuItem.Click += new System.EventHandler(this.clearStylesButton_Click);
            // 
            // stringMemoriesToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemoriesToolStripMenuItem, "stringMemoriesToolStripMenuItem");
            this.stringMemoriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stringMemory1ToolStripMenuItem,
            this.stringMemory2ToolStripMenuItem,
            this.stringMemory3ToolStripMenuItem,
            this.stringMemory4ToolStripMenuItem,
            this.stringMemory5ToolStripMenuItem,
            this.stringMemory6ToolStripMenuItem,
            this.stringMemory7ToolStripMenuItem,
            this.stringMemory8ToolStripMenuItem,
            this.stringMemory9ToolStripMenuItem,
            this.stringMemory10ToolStripMenuItem});
            this.stringMemoriesToolStripMenuItem.Name = "stringMemoriesToolStripMenuItem";
            // 
            // stringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory1ToolStripMenuItem, "stringMemory1ToolStripMenuItem");
            this.stringMemory1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory1ToolStripMenuItem,
            this.registerAsStringMemory1ToolStripMenuItem});
            this.stringMemory1ToolStripMenuItem.Name = "stringMemory1ToolStripMenuItem";
            // 
            // insertStringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory1ToolStripMenuItem, "insertStringMemory1ToolStripMenuItem");
            this.insertStringMemory1ToolStripMenuItem.Name = "insertStringMemory1ToolStripMenuItem";
            this.insertStringMemory1ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory1ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory1ToolStripMenuItem, "registerAsStringMemory1ToolStripMenuItem");
            this.registerAsStringMemory1ToolStripMenuItem.Name = "registerAsStringMemory1ToolStripMenuItem";
            this.registerAsStringMemory1ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory1ToolStripMenuItem_Click);
            // 
            // stringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory2ToolStripMenuItem, "stringMemory2ToolStripMenuItem");
            this.stringMemory2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory2ToolStripMenuItem,
            this.registerAsStringMemory2ToolStripMenuItem});
            this.stringMemory2ToolStripMenuItem.Name = "stringMemory2ToolStripMenuItem";
            // 
            // insertStringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory2ToolStripMenuItem, "insertStringMemory2ToolStripMenuItem");
            this.insertStringMemory2ToolStripMenuItem.Name = "insertStringMemory2ToolStripMenuItem";
            this.insertStringMemory2ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory2ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory2ToolStripMenuItem, "registerAsStringMemory2ToolStripMenuItem");
            this.registerAsStringMemory2ToolStripMenuItem.Name = "registerAsStringMemory2ToolStripMenuItem";
            this.registerAsStringMemory2ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory2ToolStripMenuItem_Click);
            // 
            // stringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory3ToolStripMenuItem, "stringMemory3ToolStripMenuItem");
            this.stringMemory3ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory3ToolStripMenuItem,
            this.registerAsStringMemory3ToolStripMenuItem});
            this.stringMemory3ToolStripMenuItem.Name = "stringMemory3ToolStripMenuItem";
            // 
            // insertStringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory3ToolStripMenuItem, "insertStringMemory3ToolStripMenuItem");
            this.insertStringMemory3ToolStripMenuItem.Name = "insertStringMemory3ToolStripMenuItem";
            this.insertStringMemory3ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory3ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory3ToolStripMenuItem, "registerAsStringMemory3ToolStripMenuItem");
            this.registerAsStringMemory3ToolStripMenuItem.Name = "registerAsStringMemory3ToolStripMenuItem";
            this.registerAsStringMemory3ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory3ToolStripMenuItem_Click);
            // 
            // stringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory4ToolStripMenuItem, "stringMemory4ToolStripMenuItem");
            this.stringMemory4ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory4ToolStripMenuItem,
            this.registerAsStringMemory4ToolStripMenuItem});
            this.stringMemory4ToolStripMenuItem.Name = "stringMemory4ToolStripMenuItem";
            // 
            // insertStringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory4ToolStripMenuItem, "insertStringMemory4ToolStripMenuItem");
            this.insertStringMemory4ToolStripMenuItem.Name = "insertStringMemory4ToolStripMenuItem";
            this.insertStringMemory4ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory4ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory4ToolStripMenuItem, "registerAsStringMemory4ToolStripMenuItem");
            this.registerAsStringMemory4ToolStripMenuItem.Name = "registerAsStringMemory4ToolStripMenuItem";
            this.registerAsStringMemory4ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory4ToolStripMenuItem_Click);
            // 
            // stringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory5ToolStripMenuItem, "stringMemory5ToolStripMenuItem");
            this.stringMemory5ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory5ToolStripMenuItem,
            this.registerAsStringMemory5ToolStripMenuItem});
            this.stringMemory5ToolStripMenuItem.Name = "stringMemory5ToolStripMenuItem";
            // 
            // insertStringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory5ToolStripMenuItem, "insertStringMemory5ToolStripMenuItem");
            this.insertStringMemory5ToolStripMenuItem.Name = "insertStringMemory5ToolStripMenuItem";
            this.insertStringMemory5ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory5ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory5ToolStripMenuItem, "registerAsStringMemory5ToolStripMenuItem");
            this.registerAsStringMemory5ToolStripMenuItem.Name = "registerAsStringMemory5ToolStripMenuItem";
            this.registerAsStringMemory5ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory5ToolStripMenuItem_Click);
            // 
            // stringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory6ToolStripMenuItem, "stringMemory6ToolStripMenuItem");
            this.stringMemory6ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory6ToolStripMenuItem,
            this.registerAsStringMemory6ToolStripMenuItem});
            this.stringMemory6ToolStripMenuItem.Name = "stringMemory6ToolStripMenuItem";
            // 
            // insertStringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory6ToolStripMenuItem, "insertStringMemory6ToolStripMenuItem");
            this.insertStringMemory6ToolStripMenuItem.Name = "insertStringMemory6ToolStripMenuItem";
            this.insertStringMemory6ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory6ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory6ToolStripMenuItem, "registerAsStringMemory6ToolStripMenuItem");
            this.registerAsStringMemory6ToolStripMenuItem.Name = "registerAsStringMemory6ToolStripMenuItem";
            this.registerAsStringMemory6ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory6ToolStripMenuItem_Click);
            // 
            // stringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory7ToolStripMenuItem, "stringMemory7ToolStripMenuItem");
            this.stringMemory7ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory7ToolStripMenuItem,
            this.registerAsStringMemory7ToolStripMenuItem});
            this.stringMemory7ToolStripMenuItem.Name = "stringMemory7ToolStripMenuItem";
            // 
            // insertStringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory7ToolStripMenuItem, "insertStringMemory7ToolStripMenuItem");
            this.insertStringMemory7ToolStripMenuItem.Name = "insertStringMemory7ToolStripMenuItem";
            this.insertStringMemory7ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory7ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory7ToolStripMenuItem, "registerAsStringMemory7ToolStripMenuItem");
            this.registerAsStringMemory7ToolStripMenuItem.Name = "registerAsStringMemory7ToolStripMenuItem";
            this.registerAsStringMemory7ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory7ToolStripMenuItem_Click);
            // 
            // stringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory8ToolStripMenuItem, "stringMemory8ToolStripMenuItem");
            this.stringMemory8ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory8ToolStripMenuItem,
            this.registerAsStringMemory8ToolStripMenuItem});
            this.stringMemory8ToolStripMenuItem.Name = "stringMemory8ToolStripMenuItem";
            // 
            // insertStringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory8ToolStripMenuItem, "insertStringMemory8ToolStripMenuItem");
            this.insertStringMemory8ToolStripMenuItem.Name = "insertStringMemory8ToolStripMenuItem";
            this.insertStringMemory8ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory8ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory8ToolStripMenuItem, "registerAsStringMemory8ToolStripMenuItem");
            this.registerAsStringMemory8ToolStripMenuItem.Name = "registerAsStringMemory8ToolStripMenuItem";
            this.registerAsStringMemory8ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory8ToolStripMenuItem_Click);
            // 
            // stringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory9ToolStripMenuItem, "stringMemory9ToolStripMenuItem");
            this.stringMemory9ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory9ToolStripMenuItem,
            this.registerAsStringMemory9ToolStripMenuItem});
            this.stringMemory9ToolStripMenuItem.Name = "stringMemory9ToolStripMenuItem";
            // 
            // insertStringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory9ToolStripMenuItem, "insertStringMemory9ToolStripMenuItem");
            this.insertStringMemory9ToolStripMenuItem.Name = "insertStringMemory9ToolStripMenuItem";
            this.insertStringMemory9ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory9ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory9ToolStripMenuItem, "registerAsStringMemory9ToolStripMenuItem");
            this.registerAsStringMemory9ToolStripMenuItem.Name = "registerAsStringMemory9ToolStripMenuItem";
            this.registerAsStringMemory9ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory9ToolStripMenuItem_Click);
            // 
            // stringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory10ToolStripMenuItem, "stringMemory10ToolStripMenuItem");
            this.stringMemory10ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory10ToolStripMenuItem,
            this.registerAsStringMemory10ToolStripMenuItem});
            this.stringMemory10ToolStripMenuItem.Name = "stringMemory10ToolStripMenuItem";
            // 
            // insertStringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory10ToolStripMenuItem, "insertStringMemory10ToolStripMenuItem");
            this.insertStringMemory10ToolStripMenuItem.Name = "insertStringMemory10ToolStripMenuItem";
            this.insertStringMemory10ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory10ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory10ToolStripMenuItem, "registerAsStringMemory10ToolStripMenuItem");
            this.registerAsStringMemory10ToolStripMenuItem.Name = "registerAsStringMemory10ToolStripMenuItem";
            this.registerAsStringMemory10ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory10ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // cutContextToolStripMenuItem
            // 
            resources.ApplyResources(this.cutContextToolStripMenuItem, "cutContextToolStripMenuItem");
            this.cutContextToolStripMenuItem.Name = "cutContextToolStripMenuItem";
            this.cutContextToolStripMenuItem.Click += new System.EventHandler(this.cutContextToolStripMenuItem_Click);
            // 
            // copyContextToolStripMenuItem
            // 
            resources.ApplyResources(this.copyContextToolStripMenuItem, "copyContextToolStripMenuItem");
            this.copyContextToolStripMenuItem.Name = "copyContextToolStripMenuItem";
            this.copyContextToolStripMenuItem.Click += new System.EventHandler(this.copyContextToolStripMenuItem_Click);
            // 
            // pasteContextToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteContextToolStripMenuItem, "pasteContextToolStripMenuItem");
            this.pasteContextToolStripMenuItem.Name = "pasteContextToolStripMenuItem";
            this.pasteContextToolStripMenuItem.Click += new System.EventHandler(this.pasteContextToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // insertDashButton
            // 
            resources.ApplyResources(this.insertDashButton, "insertDashButton");
            this.insertDashButton.BackColor = System.Drawing.SystemColors.Control;
            this.insertDashButton.Name = "insertDashButton";
            this.insertDashButton.TabStop = false;
            this.toolTip.SetToolTip(this.insertDashButton, resources.GetString("insertDashButton.ToolTip"));
            this.insertDashButton.UseVisualStyleBackColor = false;
            this.insertDashButton.Click += new System.EventHandler(this.insertDashButton_Click);
            this.insertDashButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // switchItalicButton
            // 
            resources.ApplyResources(this.switchItalicButton, "switchItalicButton");
            this.switchItalicButton.BackColor = System.Drawing.SystemColors.Control;
            this.switchItalicButton.Name = "switchItalicButton";
            this.switchItalicButton.TabStop = false;
            this.toolTip.SetToolTip(this.switchItalicButton, resources.GetString("switchItalicButton.ToolTip"));
            this.switchItalicButton.UseVisualStyleBackColor = false;
            this.switchItalicButton.Click += new System.EventHandler(this.switchItalicButton_Click);
            this.switchItalicButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // switchBoxDirectionButton
            // 
            resources.ApplyResources(this.switchBoxDirectionButton, "switchBoxDirectionButton");
            this.switchBoxDirectionButton.BackColor = System.Drawing.SystemColors.Control;
            this.switchBoxDirectionButton.Name = "switchBoxDirectionButton";
            this.switchBoxDirectionButton.TabStop = false;
            this.toolTip.SetToolTip(this.switchBoxDirectionButton, resources.GetString("switchBoxDirectionButton.ToolTip"));
            this.switchBoxDirectionButton.UseVisualStyleBackColor = false;
            this.switchBoxDirectionButton.Click += new System.EventHandler(this.switchBoxDirectionButton_Click);
            this.switchBoxDirectionButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // changeColorButton
            // 
            resources.ApplyResources(this.changeColorButton, "changeColorButton");
            this.changeColorButton.BackColor = System.Drawing.SystemColors.Control;
            this.changeColorButton.Name = "changeColorButton";
            this.changeColorButton.TabStop = false;
            this.toolTip.SetToolTip(this.changeColorButton, resources.GetString("changeColorButton.ToolTip"));
            this.changeColorButton.UseVisualStyleBackColor = false;
            this.changeColorButton.Click += new System.EventHandler(this.changeColorButton_Click);
            this.changeColorButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // clearStylesButton
            // 
            resources.ApplyResources(this.clearStylesButton, "clearStylesButton");
            this.clearStylesButton.BackColor = System.Drawing.SystemColors.Control;
            this.clearStylesButton.Name = "clearStylesButton";
            this.clearStylesButton.TabStop = false;
            this.toolTip.SetToolTip(this.clearStylesButton, resources.GetString("clearStylesButton.ToolTip"));
            this.clearStylesButton.UseVisualStyleBackColor = false;
            this.clearStylesButton.Click += new System.EventHandler(this.clearStylesButton_Click);
            this.clearStylesButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // editRubyButton
            // 
            resources.ApplyResources(this.editRubyButton, "editRubyButton");
            this.editRubyButton.BackColor = System.Drawing.SystemColors.Control;
            this.editRubyButton.Name = "editRubyButton";
            this.editRubyButton.TabStop = false;
            this.toolTip.SetToolTip(this.editRubyButton, resources.GetString("editRubyButton.ToolTip"));
            this.editRubyButton.UseVisualStyleBackColor = false;
            this.editRubyButton.Click += new System.EventHandler(this.editRubyButton_Click);
            this.editRubyButton.Enter += new System.EventHandler(this.editingButton_Enter);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.originalTextGroupBox);
            this.toolTip.SetToolTip(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTip"));
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.commentGroupBox);
            this.toolTip.SetToolTip(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTip"));
            this.splitContainer2.TabStop = false;
            this.toolTip.SetToolTip(this.splitContainer2, resources.GetString("splitContainer2.ToolTip"));
            this.splitContainer2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // originalTextGroupBox
            // 
            resources.ApplyResources(this.originalTextGroupBox, "originalTextGroupBox");
            this.originalTextGroupBox.Controls.Add(this.originalTextTextBox);
            this.originalTextGroupBox.Name = "originalTextGroupBox";
            this.originalTextGroupBox.TabStop = false;
            this.toolTip.SetToolTip(this.originalTextGroupBox, resources.GetString("originalTextGroupBox.ToolTip"));
            // 
            // originalTextTextBox
            // 
            this.originalTextTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.originalTextTextBox, "originalTextTextBox");
            this.originalTextTextBox.ContextMenuStrip = this.simpleContextMenuStrip;
            this.originalTextTextBox.Name = "originalTextTextBox";
            this.toolTip.SetToolTip(this.originalTextTextBox, resources.GetString("originalTextTextBox.ToolTip"));
            this.originalTextTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.originalTextTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // simpleContextMenuStrip
            // 
            resources.ApplyResources(this.simpleContextMenuStrip, "simpleContextMenuStrip");
            this.simpleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commitSimpleToolStripMenuItem,
            this.cancelSimpleToolStripMenuItem,
            this.simpleToolStripSeparator1,
            this.stringMemoriesSimpleToolStripMenuItem,
            this.simpleToolStripSeparator2,
            this.cutSimpleToolStripMenuItem,
            this.copySimpleToolStripMenuItem,
            this.pasteSimpleToolStripMenuItem,
            this.selectAllSimpleToolStripMenuItem});
            this.simpleContextMenuStrip.Name = "simpleContextMenuStrip";
            this.toolTip.SetToolTip(this.simpleContextMenuStrip, resources.GetString("simpleContextMenuStrip.ToolTip"));
            // 
            // commitSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.commitSimpleToolStripMenuItem, "commitSimpleToolStripMenuItem");
            this.commitSimpleToolStripMenuItem.Name = "commitSimpleToolStripMenuItem";
            this.commitSimpleToolStripMenuItem.Click += new System.EventHandler(this.commitSimpleToolStripMenuItem_Click);
            // 
            // cancelSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.cancelSimpleToolStripMenuItem, "cancelSimpleToolStripMenuItem");
            this.cancelSimpleToolStripMenuItem.Name = "cancelSimpleToolStripMenuItem";
            this.cancelSimpleToolStripMenuItem.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // simpleToolStripSeparator1
            // 
            resources.ApplyResources(this.simpleToolStripSeparator1, "simpleToolStripSeparator1");
            this.simpleToolStripSeparator1.Name = "simpleToolStripSeparator1";
            // 
            // stringMemoriesSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemoriesSimpleToolStripMenuItem, "stringMemoriesSimpleToolStripMenuItem");
            this.stringMemoriesSimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stringMemory1SimpleToolStripMenuItem,
            this.stringMemory2SimpleToolStripMenuItem,
            this.stringMemory3SimpleToolStripMenuItem,
            this.stringMemory4SimpleToolStripMenuItem,
            this.stringMemory5SimpleToolStripMenuItem,
            this.stringMemory6SimpleToolStripMenuItem,
            this.stringMemory7SimpleToolStripMenuItem,
            this.stringMemory8SimpleToolStripMenuItem,
            this.stringMemory9SimpleToolStripMenuItem,
            this.stringMemory10SimpleToolStripMenuItem});
            this.stringMemoriesSimpleToolStripMenuItem.Name = "stringMemoriesSimpleToolStripMenuItem";
            // 
            // stringMemory1SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory1SimpleToolStripMenuItem, "stringMemory1SimpleToolStripMenuItem");
            this.stringMemory1SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory1SimpleToolStripMenuItem,
            this.registerAsStringMemory1SimpleToolStripMenuItem});
            this.stringMemory1SimpleToolStripMenuItem.Name = "stringMemory1SimpleToolStripMenuItem";
            // 
            // insertStringMemory1SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory1SimpleToolStripMenuItem, "insertStringMemory1SimpleToolStripMenuItem");
            this.insertStringMemory1SimpleToolStripMenuItem.Name = "insertStringMemory1SimpleToolStripMenuItem";
            this.insertStringMemory1SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory1ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory1SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory1SimpleToolStripMenuItem, "registerAsStringMemory1SimpleToolStripMenuItem");
            this.registerAsStringMemory1SimpleToolStripMenuItem.Name = "registerAsStringMemory1SimpleToolStripMenuItem";
            this.registerAsStringMemory1SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory1ToolStripMenuItem_Click);
            // 
            // stringMemory2SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory2SimpleToolStripMenuItem, "stringMemory2SimpleToolStripMenuItem");
            this.stringMemory2SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory2SimpleToolStripMenuItem,
            this.registerAsStringMemory2SimpleToolStripMenuItem});
            this.stringMemory2SimpleToolStripMenuItem.Name = "stringMemory2SimpleToolStripMenuItem";
            // 
            // insertStringMemory2SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory2SimpleToolStripMenuItem, "insertStringMemory2SimpleToolStripMenuItem");
            this.insertStringMemory2SimpleToolStripMenuItem.Name = "insertStringMemory2SimpleToolStripMenuItem";
            this.insertStringMemory2SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory2ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory2SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory2SimpleToolStripMenuItem, "registerAsStringMemory2SimpleToolStripMenuItem");
            this.registerAsStringMemory2SimpleToolStripMenuItem.Name = "registerAsStringMemory2SimpleToolStripMenuItem";
            this.registerAsStringMemory2SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory2ToolStripMenuItem_Click);
            // 
            // stringMemory3SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory3SimpleToolStripMenuItem, "stringMemory3SimpleToolStripMenuItem");
            this.stringMemory3SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory3SimpleToolStripMenuItem,
            this.registerAsStringMemory3SimpleToolStripMenuItem});
            this.stringMemory3SimpleToolStripMenuItem.Name = "stringMemory3SimpleToolStripMenuItem";
            // 
            // insertStringMemory3SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory3SimpleToolStripMenuItem, "insertStringMemory3SimpleToolStripMenuItem");
            this.insertStringMemory3SimpleToolStripMenuItem.Name = "insertStringMemory3SimpleToolStripMenuItem";
            this.insertStringMemory3SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory3ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory3SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory3SimpleToolStripMenuItem, "registerAsStringMemory3SimpleToolStripMenuItem");
            this.registerAsStringMemory3SimpleToolStripMenuItem.Name = "registerAsStringMemory3SimpleToolStripMenuItem";
            this.registerAsStringMemory3SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory3ToolStripMenuItem_Click);
            // 
            // stringMemory4SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory4SimpleToolStripMenuItem, "stringMemory4SimpleToolStripMenuItem");
            this.stringMemory4SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory4SimpleToolStripMenuItem,
            this.registerAsStringMemory4SimpleToolStripMenuItem});
            this.stringMemory4SimpleToolStripMenuItem.Name = "stringMemory4SimpleToolStripMenuItem";
            // 
            // insertStringMemory4SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory4SimpleToolStripMenuItem, "insertStringMemory4SimpleToolStripMenuItem");
            this.insertStringMemory4SimpleToolStripMenuItem.Name = "insertStringMemory4SimpleToolStripMenuItem";
            this.insertStringMemory4SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory4ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory4SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory4SimpleToolStripMenuItem, "registerAsStringMemory4SimpleToolStripMenuItem");
            this.registerAsStringMemory4SimpleToolStripMenuItem.Name = "registerAsStringMemory4SimpleToolStripMenuItem";
            this.registerAsStringMemory4SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory4ToolStripMenuItem_Click);
            // 
            // stringMemory5SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory5SimpleToolStripMenuItem, "stringMemory5SimpleToolStripMenuItem");
            this.stringMemory5SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory5SimpleToolStripMenuItem,
            this.registerAsStringMemory5SimpleToolStripMenuItem});
            this.stringMemory5SimpleToolStripMenuItem.Name = "stringMemory5SimpleToolStripMenuItem";
            // 
            // insertStringMemory5SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory5SimpleToolStripMenuItem, "insertStringMemory5SimpleToolStripMenuItem");
            this.insertStringMemory5SimpleToolStripMenuItem.Name = "insertStringMemory5SimpleToolStripMenuItem";
            this.insertStringMemory5SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory5ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory5SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory5SimpleToolStripMenuItem, "registerAsStringMemory5SimpleToolStripMenuItem");
            this.registerAsStringMemory5SimpleToolStripMenuItem.Name = "registerAsStringMemory5SimpleToolStripMenuItem";
            this.registerAsStringMemory5SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory5ToolStripMenuItem_Click);
            // 
            // stringMemory6SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory6SimpleToolStripMenuItem, "stringMemory6SimpleToolStripMenuItem");
            this.stringMemory6SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory6SimpleToolStripMenuItem,
            this.registerAsStringMemory6SimpleToolStripMenuItem});
            this.stringMemory6SimpleToolStripMenuItem.Name = "stringMemory6SimpleToolStripMenuItem";
            // 
            // insertStringMemory6SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory6SimpleToolStripMenuItem, "insertStringMemory6SimpleToolStripMenuItem");
            this.insertStringMemory6SimpleToolStripMenuItem.Name = "insertStringMemory6SimpleToolStripMenuItem";
            this.insertStringMemory6SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory6ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory6SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory6SimpleToolStripMenuItem, "registerAsStringMemory6SimpleToolStripMenuItem");
            this.registerAsStringMemory6SimpleToolStripMenuItem.Name = "registerAsStringMemory6SimpleToolStripMenuItem";
            this.registerAsStringMemory6SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory6ToolStripMenuItem_Click);
            // 
            // stringMemory7SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory7SimpleToolStripMenuItem, "stringMemory7SimpleToolStripMenuItem");
            this.stringMemory7SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory7SimpleToolStripMenuItem,
            this.registerAsStringMemory7SimpleToolStripMenuItem});
            this.stringMemory7SimpleToolStripMenuItem.Name = "stringMemory7SimpleToolStripMenuItem";
            // 
            // insertStringMemory7SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory7SimpleToolStripMenuItem, "insertStringMemory7SimpleToolStripMenuItem");
            this.insertStringMemory7SimpleToolStripMenuItem.Name = "insertStringMemory7SimpleToolStripMenuItem";
            this.insertStringMemory7SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory7ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory7SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory7SimpleToolStripMenuItem, "registerAsStringMemory7SimpleToolStripMenuItem");
            this.registerAsStringMemory7SimpleToolStripMenuItem.Name = "registerAsStringMemory7SimpleToolStripMenuItem";
            this.registerAsStringMemory7SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory7ToolStripMenuItem_Click);
            // 
            // stringMemory8SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory8SimpleToolStripMenuItem, "stringMemory8SimpleToolStripMenuItem");
            this.stringMemory8SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory8SimpleToolStripMenuItem,
            this.registerAsStringMemory8SimpleToolStripMenuItem});
            this.stringMemory8SimpleToolStripMenuItem.Name = "stringMemory8SimpleToolStripMenuItem";
            // 
            // insertStringMemory8SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory8SimpleToolStripMenuItem, "insertStringMemory8SimpleToolStripMenuItem");
            this.insertStringMemory8SimpleToolStripMenuItem.Name = "insertStringMemory8SimpleToolStripMenuItem";
            this.insertStringMemory8SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory8ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory8SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory8SimpleToolStripMenuItem, "registerAsStringMemory8SimpleToolStripMenuItem");
            this.registerAsStringMemory8SimpleToolStripMenuItem.Name = "registerAsStringMemory8SimpleToolStripMenuItem";
            this.registerAsStringMemory8SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory8ToolStripMenuItem_Click);
            // 
            // stringMemory9SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory9SimpleToolStripMenuItem, "stringMemory9SimpleToolStripMenuItem");
            this.stringMemory9SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory9SimpleToolStripMenuItem,
            this.registerAsStringMemory9SimpleToolStripMenuItem});
            this.stringMemory9SimpleToolStripMenuItem.Name = "stringMemory9SimpleToolStripMenuItem";
            // 
            // insertStringMemory9SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory9SimpleToolStripMenuItem, "insertStringMemory9SimpleToolStripMenuItem");
            this.insertStringMemory9SimpleToolStripMenuItem.Name = "insertStringMemory9SimpleToolStripMenuItem";
            this.insertStringMemory9SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory9ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory9SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory9SimpleToolStripMenuItem, "registerAsStringMemory9SimpleToolStripMenuItem");
            this.registerAsStringMemory9SimpleToolStripMenuItem.Name = "registerAsStringMemory9SimpleToolStripMenuItem";
            this.registerAsStringMemory9SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory9ToolStripMenuItem_Click);
            // 
            // stringMemory10SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory10SimpleToolStripMenuItem, "stringMemory10SimpleToolStripMenuItem");
            this.stringMemory10SimpleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory10SimpleToolStripMenuItem,
            this.registerAsStringMemory10SimpleToolStripMenuItem});
            this.stringMemory10SimpleToolStripMenuItem.Name = "stringMemory10SimpleToolStripMenuItem";
            // 
            // insertStringMemory10SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory10SimpleToolStripMenuItem, "insertStringMemory10SimpleToolStripMenuItem");
            this.insertStringMemory10SimpleToolStripMenuItem.Name = "insertStringMemory10SimpleToolStripMenuItem";
            this.insertStringMemory10SimpleToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory10ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory10SimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory10SimpleToolStripMenuItem, "registerAsStringMemory10SimpleToolStripMenuItem");
            this.registerAsStringMemory10SimpleToolStripMenuItem.Name = "registerAsStringMemory10SimpleToolStripMenuItem";
            this.registerAsStringMemory10SimpleToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory10ToolStripMenuItem_Click);
            // 
            // simpleToolStripSeparator2
            // 
            resources.ApplyResources(this.simpleToolStripSeparator2, "simpleToolStripSeparator2");
            this.simpleToolStripSeparator2.Name = "simpleToolStripSeparator2";
            // 
            // cutSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.cutSimpleToolStripMenuItem, "cutSimpleToolStripMenuItem");
            this.cutSimpleToolStripMenuItem.Name = "cutSimpleToolStripMenuItem";
            this.cutSimpleToolStripMenuItem.Click += new System.EventHandler(this.cutSimpleToolStripMenuItem_Click);
            // 
            // copySimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.copySimpleToolStripMenuItem, "copySimpleToolStripMenuItem");
            this.copySimpleToolStripMenuItem.Name = "copySimpleToolStripMenuItem";
            this.copySimpleToolStripMenuItem.Click += new System.EventHandler(this.copySimpleToolStripMenuItem_Click);
            // 
            // pasteSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteSimpleToolStripMenuItem, "pasteSimpleToolStripMenuItem");
            this.pasteSimpleToolStripMenuItem.Name = "pasteSimpleToolStripMenuItem";
            this.pasteSimpleToolStripMenuItem.Click += new System.EventHandler(this.pasteSimpleToolStripMenuItem_Click);
            // 
            // selectAllSimpleToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllSimpleToolStripMenuItem, "selectAllSimpleToolStripMenuItem");
            this.selectAllSimpleToolStripMenuItem.Name = "selectAllSimpleToolStripMenuItem";
            this.selectAllSimpleToolStripMenuItem.Click += new System.EventHandler(this.selectAllSimpleToolStripMenuItem_Click);
            // 
            // commentGroupBox
            // 
            resources.ApplyResources(this.commentGroupBox, "commentGroupBox");
            this.commentGroupBox.Controls.Add(this.commentTextBox);
            this.commentGroupBox.Name = "commentGroupBox";
            this.commentGroupBox.TabStop = false;
            this.toolTip.SetToolTip(this.commentGroupBox, resources.GetString("commentGroupBox.ToolTip"));
            // 
            // commentTextBox
            // 
            this.commentTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.commentTextBox.ContextMenuStrip = this.simpleContextMenuStrip;
            this.commentTextBox.Name = "commentTextBox";
            this.toolTip.SetToolTip(this.commentTextBox, resources.GetString("commentTextBox.ToolTip"));
            this.commentTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.commentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // commitButton
            // 
            resources.ApplyResources(this.commitButton, "commitButton");
            this.commitButton.Name = "commitButton";
            this.toolTip.SetToolTip(this.commitButton, resources.GetString("commitButton.ToolTip"));
            this.commitButton.UseVisualStyleBackColor = true;
            this.commitButton.Click += new System.EventHandler(this.commitButton_Click);
            this.commitButton.Enter += new System.EventHandler(this.control_Enter);
            this.commitButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // idTextBox
            // 
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.Name = "idTextBox";
            this.toolTip.SetToolTip(this.idTextBox, resources.GetString("idTextBox.ToolTip"));
            this.idTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.idTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // durationTextBox
            // 
            resources.ApplyResources(this.durationTextBox, "durationTextBox");
            this.durationTextBox.Name = "durationTextBox";
            this.durationTextBox.ReadOnly = true;
            this.toolTip.SetToolTip(this.durationTextBox, resources.GetString("durationTextBox.ToolTip"));
            this.durationTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.durationTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.ReadOnly = true;
            this.toolTip.SetToolTip(this.titleTextBox, resources.GetString("titleTextBox.ToolTip"));
            this.titleTextBox.Enter += new System.EventHandler(this.control_Enter);
            // 
            // startTimeTextBox
            // 
            resources.ApplyResources(this.startTimeTextBox, "startTimeTextBox");
            this.startTimeTextBox.Name = "startTimeTextBox";
            this.startTimeTextBox.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.startTimeTextBox, resources.GetString("startTimeTextBox.ToolTip"));
            this.startTimeTextBox.TextChanged += new System.EventHandler(this.TimeTextBox_TextChanged);
            this.startTimeTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.startTimeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // endTimeTextBox
            // 
            resources.ApplyResources(this.endTimeTextBox, "endTimeTextBox");
            this.endTimeTextBox.Name = "endTimeTextBox";
            this.endTimeTextBox.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.endTimeTextBox, resources.GetString("endTimeTextBox.ToolTip"));
            this.endTimeTextBox.TextChanged += new System.EventHandler(this.TimeTextBox_TextChanged);
            this.endTimeTextBox.Enter += new System.EventHandler(this.control_Enter);
            this.endTimeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.toolTip.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            // 
            // timeFlowLayoutPanel
            // 
            resources.ApplyResources(this.timeFlowLayoutPanel, "timeFlowLayoutPanel");
            this.timeFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.timeFlowLayoutPanel.Controls.Add(this.idTextBox);
            this.timeFlowLayoutPanel.Controls.Add(this.titleTextBox);
            this.timeFlowLayoutPanel.Controls.Add(this.startTimeTextBox);
            this.timeFlowLayoutPanel.Controls.Add(this.endTimeTextBox);
            this.timeFlowLayoutPanel.Controls.Add(this.durationTextBox);
            this.timeFlowLayoutPanel.Name = "timeFlowLayoutPanel";
            this.toolTip.SetToolTip(this.timeFlowLayoutPanel, resources.GetString("timeFlowLayoutPanel.ToolTip"));
            this.timeFlowLayoutPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.timeFlowLayoutPanel_MouseDoubleClick);
            this.timeFlowLayoutPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.timeFlowLayoutPanel_MouseMove);
            // 
            // SubEditingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.commitButton);
            this.Controls.Add(this.timeFlowLayoutPanel);
            this.Name = "SubEditingControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.SizeChanged += new System.EventHandler(this.SubEditingControl_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SubEditingControl_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubEditingControl_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.textGroupBox.ResumeLayout(false);
            this.textGroupBox.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.originalTextGroupBox.ResumeLayout(false);
            this.originalTextGroupBox.PerformLayout();
            this.simpleContextMenuStrip.ResumeLayout(false);
            this.commentGroupBox.ResumeLayout(false);
            this.commentGroupBox.PerformLayout();
            this.timeFlowLayoutPanel.ResumeLayout(false);
            this.timeFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolStripMenuItem stringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory6SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory7SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory8SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory9SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory10SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory6SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory6SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory7SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory7SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory8SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory8SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory9SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory9SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory10SimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory10SimpleToolStripMenuItem;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelSimpleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorForwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorBackwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openColorDialogToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel timeFlowLayoutPanel;
        private TimeTextBox startTimeTextBox;
        private TimeTextBox endTimeTextBox;
        private System.Windows.Forms.TextBox durationTextBox;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;

        public event System.EventHandler EndEdit;
        public event System.EventHandler LineDataChanged;
        public event System.EventHandler StringMemoriesChanged;
    }
}
