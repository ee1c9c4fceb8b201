namespace ObneVel
{
    partial class ToolControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolControl));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.editingModeGroupBox = new System.Windows.Forms.GroupBox();
            this.editingModeComboBox = new System.Windows.Forms.ComboBox();
            this.sendTextGroupBox = new System.Windows.Forms.GroupBox();
            this.sendTextToSubButton = new System.Windows.Forms.Button();
            this.writingLengthVisibleGroupBox = new System.Windows.Forms.GroupBox();
            this.isWritingLengthVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.elraroGroupBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.startElraroButton = new System.Windows.Forms.Button();
            this.stopElraroButton = new System.Windows.Forms.Button();
            this.loopGroupBox = new System.Windows.Forms.GroupBox();
            this.isLoopEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.moveUpGroupBox = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.isMoveUpEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.moveUpSpanSecNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.moveUpSpanSecLabel = new System.Windows.Forms.Label();
            this.moveUpSpanFrmNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.moveUpSpanFrmLabel = new System.Windows.Forms.Label();
            this.idGroupBox = new System.Windows.Forms.GroupBox();
            this.jumpToTheIdRowButton = new System.Windows.Forms.Button();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel.SuspendLayout();
            this.editingModeGroupBox.SuspendLayout();
            this.sendTextGroupBox.SuspendLayout();
            this.writingLengthVisibleGroupBox.SuspendLayout();
            this.elraroGroupBox.SuspendLayout();
            this.loopGroupBox.SuspendLayout();
            this.moveUpGroupBox.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpSpanSecNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpSpanFrmNumericUpDown)).BeginInit();
            this.idGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.editingModeGroupBox);
            this.flowLayoutPanel.Controls.Add(this.sendTextGroupBox);
            this.flowLayoutPanel.Controls.Add(this.writingLengthVisibleGroupBox);
            this.flowLayoutPanel.Controls.Add(this.elraroGroupBox);
            this.flowLayoutPanel.Controls.Add(this.loopGroupBox);
            this.flowLayoutPanel.Controls.Add(this.moveUpGroupBox);
            this.flowLayoutPanel.Controls.Add(this.idGroupBox);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // editingModeGroupBox
            // 
            this.editingModeGroupBox.Controls.Add(this.editingModeComboBox);
            resources.ApplyResources(this.editingModeGroupBox, "editingModeGroupBox");
            this.editingModeGroupBox.Name = "editingModeGroupBox";
            this.editingModeGroupBox.TabStop = false;
            // 
            // editingModeComboBox
            // 
            resources.ApplyResources(this.editingModeComboBox, "editingModeComboBox");
            this.editingModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.editingModeComboBox.FormattingEnabled = true;
            this.editingModeComboBox.Items.AddRange(new object[] {
            resources.GetString("editingModeComboBox.Items"),
            resources.GetString("editingModeComboBox.Items1"),
            resources.GetString("editingModeComboBox.Items2"),
            resources.GetString("editingModeComboBox.Items3")});
            this.editingModeComboBox.Name = "editingModeComboBox";
            this.editingModeComboBox.SelectedIndexChanged += new System.EventHandler(this.editingModeComboBox_SelectedIndexChanged);
            this.editingModeComboBox.DropDownClosed += new System.EventHandler(this.ComboBox_DropDownClosed);
            // 
            // sendTextGroupBox
            // 
            this.sendTextGroupBox.Controls.Add(this.sendTextToSubButton);
            resources.ApplyResources(this.sendTextGroupBox, "sendTextGroupBox");
            this.sendTextGroupBox.Name = "sendTextGroupBox";
            this.sendTextGroupBox.TabStop = false;
            // 
            // sendTextToSubButton
            // 
            resources.ApplyResources(this.sendTextToSubButton, "sendTextToSubButton");
            this.sendTextToSubButton.Name = "sendTextToSubButton";
            this.sendTextToSubButton.UseVisualStyleBackColor = true;
            this.sendTextToSubButton.Click += new System.EventHandler(this.sendTextToSubButton_Click);
            // 
            // writingLengthVisibleGroupBox
            // 
            this.writingLengthVisibleGroupBox.Controls.Add(this.isWritingLengthVisibleCheckBox);
            resources.ApplyResources(this.writingLengthVisibleGroupBox, "writingLengthVisibleGroupBox");
            this.writingLengthVisibleGroupBox.Name = "writingLengthVisibleGroupBox";
            this.writingLengthVisibleGroupBox.TabStop = false;
            // 
            // isWritingLengthVisibleCheckBox
            // 
            resources.ApplyResources(this.isWritingLengthVisibleCheckBox, "isWritingLengthVisibleCheckBox");
            this.isWritingLengthVisibleCheckBox.Name = "isWritingLengthVisibleCheckBox";
            this.isWritingLengthVisibleCheckBox.UseVisualStyleBackColor = true;
            this.isWritingLengthVisibleCheckBox.CheckedChanged += new System.EventHandler(this.isWritingLengthVisibleCheckBox_CheckedChanged);
            // 
            // elraroGroupBox
            // 
            this.elraroGroupBox.Controls.Add(this.panel1);
            this.elraroGroupBox.Controls.Add(this.startElraroButton);
            this.elraroGroupBox.Controls.Add(this.stopElraroButton);
            resources.ApplyResources(this.elraroGroupBox, "elraroGroupBox");
            this.elraroGroupBox.Name = "elraroGroupBox";
            this.elraroGroupBox.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // startElraroButton
            // 
            resources.ApplyResources(this.startElraroButton, "startElraroButton");
            this.startElraroButton.Name = "startElraroButton";
            this.startElraroButton.UseVisualStyleBackColor = true;
            this.startElraroButton.Click += new System.EventHandler(this.startElraroButton_Click);
            // 
            // stopElraroButton
            // 
            resources.ApplyResources(this.stopElraroButton, "stopElraroButton");
            this.stopElraroButton.Name = "stopElraroButton";
            this.stopElraroButton.UseVisualStyleBackColor = true;
            this.stopElraroButton.Click += new System.EventHandler(this.stopElraroButton_Click);
            // 
            // loopGroupBox
            // 
            this.loopGroupBox.Controls.Add(this.isLoopEnabledCheckBox);
            resources.ApplyResources(this.loopGroupBox, "loopGroupBox");
            this.loopGroupBox.Name = "loopGroupBox";
            this.loopGroupBox.TabStop = false;
            // 
            // isLoopEnabledCheckBox
            // 
            resources.ApplyResources(this.isLoopEnabledCheckBox, "isLoopEnabledCheckBox");
            this.isLoopEnabledCheckBox.Name = "isLoopEnabledCheckBox";
            this.isLoopEnabledCheckBox.UseVisualStyleBackColor = true;
            this.isLoopEnabledCheckBox.CheckedChanged += new System.EventHandler(this.isLoopEnabledCheckBox_CheckedChanged);
            // 
            // moveUpGroupBox
            // 
            this.moveUpGroupBox.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.moveUpGroupBox, "moveUpGroupBox");
            this.moveUpGroupBox.Name = "moveUpGroupBox";
            this.moveUpGroupBox.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.isMoveUpEnabledCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.moveUpSpanSecNumericUpDown);
            this.flowLayoutPanel1.Controls.Add(this.moveUpSpanSecLabel);
            this.flowLayoutPanel1.Controls.Add(this.moveUpSpanFrmNumericUpDown);
            this.flowLayoutPanel1.Controls.Add(this.moveUpSpanFrmLabel);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // isMoveUpEnabledCheckBox
            // 
            resources.ApplyResources(this.isMoveUpEnabledCheckBox, "isMoveUpEnabledCheckBox");
            this.isMoveUpEnabledCheckBox.Name = "isMoveUpEnabledCheckBox";
            this.isMoveUpEnabledCheckBox.UseVisualStyleBackColor = true;
            this.isMoveUpEnabledCheckBox.CheckedChanged += new System.EventHandler(this.isMoveUpEnabledCheckBox_CheckedChanged);
            // 
            // moveUpSpanSecNumericUpDown
            // 
            resources.ApplyResources(this.moveUpSpanSecNumericUpDown, "moveUpSpanSecNumericUpDown");
            this.moveUpSpanSecNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.moveUpSpanSecNumericUpDown.Name = "moveUpSpanSecNumericUpDown";
            this.moveUpSpanSecNumericUpDown.ValueChanged += new System.EventHandler(this.moveUpSpanSecNumericUpDown_ValueChanged);
            // 
            // moveUpSpanSecLabel
            // 
            resources.ApplyResources(this.moveUpSpanSecLabel, "moveUpSpanSecLabel");
            this.moveUpSpanSecLabel.Name = "moveUpSpanSecLabel";
            // 
            // moveUpSpanFrmNumericUpDown
            // 
            resources.ApplyResources(this.moveUpSpanFrmNumericUpDown, "moveUpSpanFrmNumericUpDown");
            this.moveUpSpanFrmNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.moveUpSpanFrmNumericUpDown.Name = "moveUpSpanFrmNumericUpDown";
            this.moveUpSpanFrmNumericUpDown.ValueChanged += new System.EventHandler(this.moveUpSpanFrmNumericUpDown_ValueChanged);
            // 
            // moveUpSpanFrmLabel
            // 
            resources.ApplyResources(this.moveUpSpanFrmLabel, "moveUpSpanFrmLabel");
            this.moveUpSpanFrmLabel.Name = "moveUpSpanFrmLabel";
            // 
            // idGroupBox
            // 
            this.idGroupBox.Controls.Add(this.jumpToTheIdRowButton);
            this.idGroupBox.Controls.Add(this.idTextBox);
            resources.ApplyResources(this.idGroupBox, "idGroupBox");
            this.idGroupBox.Name = "idGroupBox";
            this.idGroupBox.TabStop = false;
            // 
            // jumpToTheIdRowButton
            // 
            resources.ApplyResources(this.jumpToTheIdRowButton, "jumpToTheIdRowButton");
            this.jumpToTheIdRowButton.Name = "jumpToTheIdRowButton";
            this.jumpToTheIdRowButton.UseVisualStyleBackColor = true;
            this.jumpToTheIdRowButton.Click += new System.EventHandler(this.jumpToTheIdRowButton_Click);
            // 
            // idTextBox
            // 
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            // 
            // ToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "ToolControl";
            this.flowLayoutPanel.ResumeLayout(false);
            this.editingModeGroupBox.ResumeLayout(false);
            this.sendTextGroupBox.ResumeLayout(false);
            this.writingLengthVisibleGroupBox.ResumeLayout(false);
            this.writingLengthVisibleGroupBox.PerformLayout();
            this.elraroGroupBox.ResumeLayout(false);
            this.loopGroupBox.ResumeLayout(false);
            this.loopGroupBox.PerformLayout();
            this.moveUpGroupBox.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpSpanSecNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveUpSpanFrmNumericUpDown)).EndInit();
            this.idGroupBox.ResumeLayout(false);
            this.idGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.GroupBox sendTextGroupBox;
        private System.Windows.Forms.Button sendTextToSubButton;
        private System.Windows.Forms.GroupBox editingModeGroupBox;
        private System.Windows.Forms.ComboBox editingModeComboBox;
        private System.Windows.Forms.GroupBox moveUpGroupBox;
        private System.Windows.Forms.Label moveUpSpanFrmLabel;
        private System.Windows.Forms.NumericUpDown moveUpSpanFrmNumericUpDown;
        private System.Windows.Forms.Label moveUpSpanSecLabel;
        private System.Windows.Forms.NumericUpDown moveUpSpanSecNumericUpDown;
        private System.Windows.Forms.CheckBox isMoveUpEnabledCheckBox;
        private System.Windows.Forms.GroupBox idGroupBox;
        private System.Windows.Forms.Button jumpToTheIdRowButton;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.GroupBox loopGroupBox;
        private System.Windows.Forms.CheckBox isLoopEnabledCheckBox;
        private System.Windows.Forms.GroupBox writingLengthVisibleGroupBox;
        private System.Windows.Forms.CheckBox isWritingLengthVisibleCheckBox;
        private System.Windows.Forms.GroupBox elraroGroupBox;
        private System.Windows.Forms.Button startElraroButton;
        private System.Windows.Forms.Button stopElraroButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
