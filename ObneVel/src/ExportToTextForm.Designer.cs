namespace ObneVel
{
	partial class ExportToTextForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToTextForm));
			this.okButton = new System.Windows.Forms.Button();
			this.fileNameGroupBox = new System.Windows.Forms.GroupBox();
			this.fileNameRefButton = new System.Windows.Forms.Button();
			this.fileNameTextBox = new System.Windows.Forms.TextBox();
			this.textEncodingGroupBox = new System.Windows.Forms.GroupBox();
			this.textEncodingComboBox = new System.Windows.Forms.ComboBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.fileNameGroupBox.SuspendLayout();
			this.textEncodingGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// fileNameGroupBox
			// 
			this.fileNameGroupBox.Controls.Add(this.fileNameRefButton);
			this.fileNameGroupBox.Controls.Add(this.fileNameTextBox);
			resources.ApplyResources(this.fileNameGroupBox, "fileNameGroupBox");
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
			// textEncodingGroupBox
			// 
			this.textEncodingGroupBox.Controls.Add(this.textEncodingComboBox);
			resources.ApplyResources(this.textEncodingGroupBox, "textEncodingGroupBox");
			this.textEncodingGroupBox.Name = "textEncodingGroupBox";
			this.textEncodingGroupBox.TabStop = false;
			// 
			// textEncodingComboBox
			// 
			this.textEncodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.textEncodingComboBox.FormattingEnabled = true;
			this.textEncodingComboBox.Items.AddRange(new object[] {
			resources.GetString("textEncodingComboBox.Items"),
			resources.GetString("textEncodingComboBox.Items1")});
			resources.ApplyResources(this.textEncodingComboBox, "textEncodingComboBox");
			this.textEncodingComboBox.Name = "textEncodingComboBox";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ExportToTextForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.textEncodingGroupBox);
			this.Controls.Add(this.fileNameGroupBox);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportToTextForm";
			this.ShowIcon = false;
			this.fileNameGroupBox.ResumeLayout(false);
			this.fileNameGroupBox.PerformLayout();
			this.textEncodingGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.GroupBox fileNameGroupBox;
		private System.Windows.Forms.Button fileNameRefButton;
		private System.Windows.Forms.TextBox fileNameTextBox;
		private System.Windows.Forms.GroupBox textEncodingGroupBox;
		private System.Windows.Forms.ComboBox textEncodingComboBox;
		private System.Windows.Forms.Button cancelButton;
	}
}
