namespace ObneVel
{
    partial class ImportSubFromXlsForm
    {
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSubFromXlsForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.fileNameGroupBox = new System.Windows.Forms.GroupBox();
            this.fileNameRefButton = new System.Windows.Forms.Button();
            this.fileNameTextBox = new System.Windows.Forms.TextBox();
            this.sheetIndexGroupBox = new System.Windows.Forms.GroupBox();
            this.sheetIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.columnIndexGroupBox = new System.Windows.Forms.GroupBox();
            this.originalTextColumnIndexLabel = new System.Windows.Forms.Label();
            this.originalTextColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.originalTextColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.commentColumnIndexLabel = new System.Windows.Forms.Label();
            this.alignmentColumnIndexLabel = new System.Windows.Forms.Label();
            this.textColumnIndexLabel = new System.Windows.Forms.Label();
            this.endColumnIndexLabel = new System.Windows.Forms.Label();
            this.startColumnIndexLabel = new System.Windows.Forms.Label();
            this.idColumnIndexLabel = new System.Windows.Forms.Label();
            this.commentColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.alignmentColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.textColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.endColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.startColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.idColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.commentColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alignmentColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.textColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.idColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.titleGroupBox = new System.Windows.Forms.GroupBox();
            this.titleNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.fileNameGroupBox.SuspendLayout();
            this.sheetIndexGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheetIndexNumericUpDown)).BeginInit();
            this.columnIndexGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalTextColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignmentColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).BeginInit();
            this.titleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // fileNameGroupBox
            // 
            resources.ApplyResources(this.fileNameGroupBox, "fileNameGroupBox");
            this.fileNameGroupBox.Controls.Add(this.fileNameRefButton);
            this.fileNameGroupBox.Controls.Add(this.fileNameTextBox);
            this.fileNameGroupBox.Name = "fileNameGroupBox";
            this.fileNameGroupBox.TabStop = false;
            // 
            // fileNameRefButton
            // 
            resources.ApplyResources(this.fileNameRefButton, "fileNameRefButton");
            this.fileNameRefButton.Name = "fileNameRefButton";
            this.fileNameRefButton.UseVisualStyleBackColor = true;
            this.fileNameRefButton.Click += new System.EventHandler(this.fileNameRefButton_Click);
            // 
            // fileNameTextBox
            // 
            resources.ApplyResources(this.fileNameTextBox, "fileNameTextBox");
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.ReadOnly = true;
            // 
            // sheetIndexGroupBox
            // 
            resources.ApplyResources(this.sheetIndexGroupBox, "sheetIndexGroupBox");
            this.sheetIndexGroupBox.Controls.Add(this.sheetIndexNumericUpDown);
            this.sheetIndexGroupBox.Name = "sheetIndexGroupBox";
            this.sheetIndexGroupBox.TabStop = false;
            // 
            // sheetIndexNumericUpDown
            // 
            resources.ApplyResources(this.sheetIndexNumericUpDown, "sheetIndexNumericUpDown");
            this.sheetIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sheetIndexNumericUpDown.Name = "sheetIndexNumericUpDown";
            this.sheetIndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // columnIndexGroupBox
            // 
            resources.ApplyResources(this.columnIndexGroupBox, "columnIndexGroupBox");
            this.columnIndexGroupBox.Controls.Add(this.originalTextColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.originalTextColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.originalTextColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.commentColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.alignmentColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.textColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.endColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.startColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.idColumnIndexLabel);
            this.columnIndexGroupBox.Controls.Add(this.commentColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.alignmentColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.textColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.endColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.startColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.idColumnCheckBox);
            this.columnIndexGroupBox.Controls.Add(this.commentColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.alignmentColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.textColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.endColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.idColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Controls.Add(this.startColumnIndexNumericUpDown);
            this.columnIndexGroupBox.Name = "columnIndexGroupBox";
            this.columnIndexGroupBox.TabStop = false;
            // 
            // originalTextColumnIndexLabel
            // 
            resources.ApplyResources(this.originalTextColumnIndexLabel, "originalTextColumnIndexLabel");
            this.originalTextColumnIndexLabel.Name = "originalTextColumnIndexLabel";
            // 
            // originalTextColumnCheckBox
            // 
            resources.ApplyResources(this.originalTextColumnCheckBox, "originalTextColumnCheckBox");
            this.originalTextColumnCheckBox.Name = "originalTextColumnCheckBox";
            this.originalTextColumnCheckBox.UseVisualStyleBackColor = true;
            this.originalTextColumnCheckBox.CheckedChanged += new System.EventHandler(this.originalTextColumnCheckBox_CheckedChanged);
            // 
            // originalTextColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.originalTextColumnIndexNumericUpDown, "originalTextColumnIndexNumericUpDown");
            this.originalTextColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.originalTextColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.originalTextColumnIndexNumericUpDown.Name = "originalTextColumnIndexNumericUpDown";
            this.originalTextColumnIndexNumericUpDown.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // commentColumnIndexLabel
            // 
            resources.ApplyResources(this.commentColumnIndexLabel, "commentColumnIndexLabel");
            this.commentColumnIndexLabel.Name = "commentColumnIndexLabel";
            // 
            // alignmentColumnIndexLabel
            // 
            resources.ApplyResources(this.alignmentColumnIndexLabel, "alignmentColumnIndexLabel");
            this.alignmentColumnIndexLabel.Name = "alignmentColumnIndexLabel";
            // 
            // textColumnIndexLabel
            // 
            resources.ApplyResources(this.textColumnIndexLabel, "textColumnIndexLabel");
            this.textColumnIndexLabel.Name = "textColumnIndexLabel";
            // 
            // endColumnIndexLabel
            // 
            resources.ApplyResources(this.endColumnIndexLabel, "endColumnIndexLabel");
            this.endColumnIndexLabel.Name = "endColumnIndexLabel";
            // 
            // startColumnIndexLabel
            // 
            resources.ApplyResources(this.startColumnIndexLabel, "startColumnIndexLabel");
            this.startColumnIndexLabel.Name = "startColumnIndexLabel";
            // 
            // idColumnIndexLabel
            // 
            resources.ApplyResources(this.idColumnIndexLabel, "idColumnIndexLabel");
            this.idColumnIndexLabel.Name = "idColumnIndexLabel";
            // 
            // commentColumnCheckBox
            // 
            resources.ApplyResources(this.commentColumnCheckBox, "commentColumnCheckBox");
            this.commentColumnCheckBox.Checked = true;
            this.commentColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.commentColumnCheckBox.Name = "commentColumnCheckBox";
            this.commentColumnCheckBox.UseVisualStyleBackColor = true;
            this.commentColumnCheckBox.CheckedChanged += new System.EventHandler(this.commentColumnCheckBox_CheckedChanged);
            // 
            // alignmentColumnCheckBox
            // 
            resources.ApplyResources(this.alignmentColumnCheckBox, "alignmentColumnCheckBox");
            this.alignmentColumnCheckBox.Checked = true;
            this.alignmentColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alignmentColumnCheckBox.Name = "alignmentColumnCheckBox";
            this.alignmentColumnCheckBox.UseVisualStyleBackColor = true;
            this.alignmentColumnCheckBox.CheckedChanged += new System.EventHandler(this.alignmentColumnCheckBox_CheckedChanged);
            // 
            // textColumnCheckBox
            // 
            resources.ApplyResources(this.textColumnCheckBox, "textColumnCheckBox");
            this.textColumnCheckBox.Checked = true;
            this.textColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.textColumnCheckBox.Name = "textColumnCheckBox";
            this.textColumnCheckBox.UseVisualStyleBackColor = true;
            this.textColumnCheckBox.CheckedChanged += new System.EventHandler(this.textColumnCheckBox_CheckedChanged);
            // 
            // endColumnCheckBox
            // 
            resources.ApplyResources(this.endColumnCheckBox, "endColumnCheckBox");
            this.endColumnCheckBox.Checked = true;
            this.endColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.endColumnCheckBox.Name = "endColumnCheckBox";
            this.endColumnCheckBox.UseVisualStyleBackColor = true;
            this.endColumnCheckBox.CheckedChanged += new System.EventHandler(this.endColumnCheckBox_CheckedChanged);
            // 
            // startColumnCheckBox
            // 
            resources.ApplyResources(this.startColumnCheckBox, "startColumnCheckBox");
            this.startColumnCheckBox.Checked = true;
            this.startColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.startColumnCheckBox.Name = "startColumnCheckBox";
            this.startColumnCheckBox.UseVisualStyleBackColor = true;
            this.startColumnCheckBox.CheckedChanged += new System.EventHandler(this.startColumnCheckBox_CheckedChanged);
            // 
            // idColumnCheckBox
            // 
            resources.ApplyResources(this.idColumnCheckBox, "idColumnCheckBox");
            this.idColumnCheckBox.Checked = true;
            this.idColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idColumnCheckBox.Name = "idColumnCheckBox";
            this.idColumnCheckBox.UseVisualStyleBackColor = true;
            this.idColumnCheckBox.CheckedChanged += new System.EventHandler(this.idColumnCheckBox_CheckedChanged);
            // 
            // commentColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.commentColumnIndexNumericUpDown, "commentColumnIndexNumericUpDown");
            this.commentColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.commentColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.commentColumnIndexNumericUpDown.Name = "commentColumnIndexNumericUpDown";
            this.commentColumnIndexNumericUpDown.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // alignmentColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.alignmentColumnIndexNumericUpDown, "alignmentColumnIndexNumericUpDown");
            this.alignmentColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.alignmentColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.alignmentColumnIndexNumericUpDown.Name = "alignmentColumnIndexNumericUpDown";
            this.alignmentColumnIndexNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // textColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.textColumnIndexNumericUpDown, "textColumnIndexNumericUpDown");
            this.textColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.textColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textColumnIndexNumericUpDown.Name = "textColumnIndexNumericUpDown";
            this.textColumnIndexNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // endColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.endColumnIndexNumericUpDown, "endColumnIndexNumericUpDown");
            this.endColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.endColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.endColumnIndexNumericUpDown.Name = "endColumnIndexNumericUpDown";
            this.endColumnIndexNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // idColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.idColumnIndexNumericUpDown, "idColumnIndexNumericUpDown");
            this.idColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.idColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.idColumnIndexNumericUpDown.Name = "idColumnIndexNumericUpDown";
            this.idColumnIndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // startColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.startColumnIndexNumericUpDown, "startColumnIndexNumericUpDown");
            this.startColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.startColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startColumnIndexNumericUpDown.Name = "startColumnIndexNumericUpDown";
            this.startColumnIndexNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // titleGroupBox
            // 
            resources.ApplyResources(this.titleGroupBox, "titleGroupBox");
            this.titleGroupBox.Controls.Add(this.titleNumericUpDown);
            this.titleGroupBox.Name = "titleGroupBox";
            this.titleGroupBox.TabStop = false;
            // 
            // titleNumericUpDown
            // 
            resources.ApplyResources(this.titleNumericUpDown, "titleNumericUpDown");
            this.titleNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.titleNumericUpDown.Name = "titleNumericUpDown";
            // 
            // ImportSubFromXlsForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.titleGroupBox);
            this.Controls.Add(this.columnIndexGroupBox);
            this.Controls.Add(this.sheetIndexGroupBox);
            this.Controls.Add(this.fileNameGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportSubFromXlsForm";
            this.ShowIcon = false;
            this.fileNameGroupBox.ResumeLayout(false);
            this.fileNameGroupBox.PerformLayout();
            this.sheetIndexGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheetIndexNumericUpDown)).EndInit();
            this.columnIndexGroupBox.ResumeLayout(false);
            this.columnIndexGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalTextColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignmentColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).EndInit();
            this.titleGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titleNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox fileNameGroupBox;
        private System.Windows.Forms.Button fileNameRefButton;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.GroupBox sheetIndexGroupBox;
        private System.Windows.Forms.NumericUpDown sheetIndexNumericUpDown;
        private System.Windows.Forms.GroupBox columnIndexGroupBox;
        private System.Windows.Forms.NumericUpDown textColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown endColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown startColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown commentColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown alignmentColumnIndexNumericUpDown;
        private System.Windows.Forms.GroupBox titleGroupBox;
        private System.Windows.Forms.NumericUpDown titleNumericUpDown;
        private System.Windows.Forms.CheckBox idColumnCheckBox;
        private System.Windows.Forms.NumericUpDown idColumnIndexNumericUpDown;
        private System.Windows.Forms.Label endColumnIndexLabel;
        private System.Windows.Forms.Label startColumnIndexLabel;
        private System.Windows.Forms.Label idColumnIndexLabel;
        private System.Windows.Forms.CheckBox endColumnCheckBox;
        private System.Windows.Forms.CheckBox startColumnCheckBox;
        private System.Windows.Forms.Label textColumnIndexLabel;
        private System.Windows.Forms.CheckBox textColumnCheckBox;
        private System.Windows.Forms.Label commentColumnIndexLabel;
        private System.Windows.Forms.Label alignmentColumnIndexLabel;
        private System.Windows.Forms.CheckBox commentColumnCheckBox;
        private System.Windows.Forms.CheckBox alignmentColumnCheckBox;
        private System.Windows.Forms.Label originalTextColumnIndexLabel;
        private System.Windows.Forms.CheckBox originalTextColumnCheckBox;
        private System.Windows.Forms.NumericUpDown originalTextColumnIndexNumericUpDown;
    }
}
