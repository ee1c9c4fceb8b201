using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace ObneVel
{
	partial	class ExportToLambdaForm
	{
		public ExportToLambdaForm(EditorConfig _config) {
			this.InitializeComponent();
			// Selects the second item, which Encoding maps to UTF-8; left at -1, Encoding would
			// return Shift_JIS.
			this.encodingComboBox.SelectedIndex = 1;
			// Must be set before the dialog is shown, since the file-picker handlers dereference
			// it.
			this.config = _config;
		}
	}
	partial class ExportToLambdaForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定してください。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// Controls added to the form are disposed here by the base class, not through
			// components.
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToLambdaForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.file1GroupBox = new System.Windows.Forms.GroupBox();
            this.fileRef1Button = new System.Windows.Forms.Button();
            this.fileName1TextBox = new System.Windows.Forms.TextBox();
            this.file2GroupBox = new System.Windows.Forms.GroupBox();
            this.fileRef2Button = new System.Windows.Forms.Button();
            this.fileName2TextBox = new System.Windows.Forms.TextBox();
            this.outputFieldGroupBox = new System.Windows.Forms.GroupBox();
            this.outputCommentCheckBox = new System.Windows.Forms.CheckBox();
            this.encodingGroupBox = new System.Windows.Forms.GroupBox();
            this.encodingComboBox = new System.Windows.Forms.ComboBox();
            this.styleSeparatorGroupBox = new System.Windows.Forms.GroupBox();
            this.styleSeparatorFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.separatorTabRadioButton = new System.Windows.Forms.RadioButton();
            this.separatorSpaceRadioButton = new System.Windows.Forms.RadioButton();
            this.file1GroupBox.SuspendLayout();
            this.file2GroupBox.SuspendLayout();
            this.outputFieldGroupBox.SuspendLayout();
            this.encodingGroupBox.SuspendLayout();
            this.styleSeparatorGroupBox.SuspendLayout();
            this.styleSeparatorFlowLayoutPanel.SuspendLayout();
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
            // file1GroupBox
            // 
            resources.ApplyResources(this.file1GroupBox, "file1GroupBox");
            this.file1GroupBox.Controls.Add(this.fileRef1Button);
            this.file1GroupBox.Controls.Add(this.fileName1TextBox);
            this.file1GroupBox.Name = "file1GroupBox";
            this.file1GroupBox.TabStop = false;
            // 
            // fileRef1Button
            // 
            resources.ApplyResources(this.fileRef1Button, "fileRef1Button");
            this.fileRef1Button.Name = "fileRef1Button";
            this.fileRef1Button.UseVisualStyleBackColor = true;
            this.fileRef1Button.Click += new System.EventHandler(this.fileRef1Button_Click);
            // 
            // fileName1TextBox
            // 
            resources.ApplyResources(this.fileName1TextBox, "fileName1TextBox");
            this.fileName1TextBox.Name = "fileName1TextBox";
            this.fileName1TextBox.ReadOnly = true;
            // 
            // file2GroupBox
            // 
            resources.ApplyResources(this.file2GroupBox, "file2GroupBox");
            this.file2GroupBox.Controls.Add(this.fileRef2Button);
            this.file2GroupBox.Controls.Add(this.fileName2TextBox);
            this.file2GroupBox.Name = "file2GroupBox";
            this.file2GroupBox.TabStop = false;
            // 
            // fileRef2Button
            // 
            resources.ApplyResources(this.fileRef2Button, "fileRef2Button");
            this.fileRef2Button.Name = "fileRef2Button";
            this.fileRef2Button.UseVisualStyleBackColor = true;
            this.fileRef2Button.Click += new System.EventHandler(this.fileRef2Button_Click);
            // 
            // fileName2TextBox
            // 
            resources.ApplyResources(this.fileName2TextBox, "fileName2TextBox");
            this.fileName2TextBox.Name = "fileName2TextBox";
            this.fileName2TextBox.ReadOnly = true;
            // 
            // outputFieldGroupBox
            // 
            this.outputFieldGroupBox.Controls.Add(this.outputCommentCheckBox);
            resources.ApplyResources(this.outputFieldGroupBox, "outputFieldGroupBox");
            this.outputFieldGroupBox.Name = "outputFieldGroupBox";
            this.outputFieldGroupBox.TabStop = false;
            // 
            // outputCommentCheckBox
            // 
            resources.ApplyResources(this.outputCommentCheckBox, "outputCommentCheckBox");
            this.outputCommentCheckBox.Name = "outputCommentCheckBox";
            this.outputCommentCheckBox.UseVisualStyleBackColor = true;
            // 
            // encodingGroupBox
            // 
            resources.ApplyResources(this.encodingGroupBox, "encodingGroupBox");
            this.encodingGroupBox.Controls.Add(this.encodingComboBox);
            this.encodingGroupBox.Name = "encodingGroupBox";
            this.encodingGroupBox.TabStop = false;
            // 
            // encodingComboBox
            // 
            resources.ApplyResources(this.encodingComboBox, "encodingComboBox");
            this.encodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodingComboBox.FormattingEnabled = true;
            this.encodingComboBox.Items.AddRange(new object[] {
            resources.GetString("encodingComboBox.Items"),
            resources.GetString("encodingComboBox.Items1")});
            this.encodingComboBox.Name = "encodingComboBox";
            // 
            // styleSeparatorGroupBox
            // 
            resources.ApplyResources(this.styleSeparatorGroupBox, "styleSeparatorGroupBox");
            this.styleSeparatorGroupBox.Controls.Add(this.styleSeparatorFlowLayoutPanel);
            this.styleSeparatorGroupBox.Name = "styleSeparatorGroupBox";
            this.styleSeparatorGroupBox.TabStop = false;
            // 
            // styleSeparatorFlowLayoutPanel
            // 
            this.styleSeparatorFlowLayoutPanel.Controls.Add(this.separatorTabRadioButton);
            this.styleSeparatorFlowLayoutPanel.Controls.Add(this.separatorSpaceRadioButton);
            resources.ApplyResources(this.styleSeparatorFlowLayoutPanel, "styleSeparatorFlowLayoutPanel");
            this.styleSeparatorFlowLayoutPanel.Name = "styleSeparatorFlowLayoutPanel";
            // 
            // separatorTabRadioButton
            // 
            resources.ApplyResources(this.separatorTabRadioButton, "separatorTabRadioButton");
            this.separatorTabRadioButton.Checked = true;
            this.separatorTabRadioButton.Name = "separatorTabRadioButton";
            this.separatorTabRadioButton.TabStop = true;
            this.separatorTabRadioButton.UseVisualStyleBackColor = true;
            // 
            // separatorSpaceRadioButton
            // 
            resources.ApplyResources(this.separatorSpaceRadioButton, "separatorSpaceRadioButton");
            this.separatorSpaceRadioButton.Name = "separatorSpaceRadioButton";
            this.separatorSpaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // ExportToLambdaForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.styleSeparatorGroupBox);
            this.Controls.Add(this.encodingGroupBox);
            this.Controls.Add(this.outputFieldGroupBox);
            this.Controls.Add(this.file2GroupBox);
            this.Controls.Add(this.file1GroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToLambdaForm";
            this.ShowIcon = false;
            this.file1GroupBox.ResumeLayout(false);
            this.file1GroupBox.PerformLayout();
            this.file2GroupBox.ResumeLayout(false);
            this.file2GroupBox.PerformLayout();
            this.outputFieldGroupBox.ResumeLayout(false);
            this.outputFieldGroupBox.PerformLayout();
            this.encodingGroupBox.ResumeLayout(false);
            this.styleSeparatorGroupBox.ResumeLayout(false);
            this.styleSeparatorFlowLayoutPanel.ResumeLayout(false);
            this.styleSeparatorFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox file1GroupBox;
		private System.Windows.Forms.TextBox fileName1TextBox;
		private System.Windows.Forms.Button fileRef1Button;
		private System.Windows.Forms.GroupBox file2GroupBox;
		private System.Windows.Forms.Button fileRef2Button;
		private System.Windows.Forms.TextBox fileName2TextBox;
		private System.Windows.Forms.GroupBox outputFieldGroupBox;
		private System.Windows.Forms.CheckBox outputCommentCheckBox;
		private System.Windows.Forms.GroupBox encodingGroupBox;
		private System.Windows.Forms.ComboBox encodingComboBox;
		private System.Windows.Forms.GroupBox styleSeparatorGroupBox;
		private System.Windows.Forms.FlowLayoutPanel styleSeparatorFlowLayoutPanel;
		private System.Windows.Forms.RadioButton separatorTabRadioButton;
		private System.Windows.Forms.RadioButton separatorSpaceRadioButton;
	}
}
