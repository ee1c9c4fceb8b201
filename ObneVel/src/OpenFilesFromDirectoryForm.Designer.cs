namespace ObneVel
{
	partial class OpenFilesFromDirectoryForm
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFilesFromDirectoryForm));
			this.directoryLabel = new System.Windows.Forms.Label();
			this.directoryTextBox = new System.Windows.Forms.TextBox();
			this.browseButton = new System.Windows.Forms.Button();
			this.extensionLabel = new System.Windows.Forms.Label();
			this.extensionComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// directoryLabel
			// 
			resources.ApplyResources(this.directoryLabel, "directoryLabel");
			this.directoryLabel.Name = "directoryLabel";
			// 
			// directoryTextBox
			// 
			resources.ApplyResources(this.directoryTextBox, "directoryTextBox");
			this.directoryTextBox.Name = "directoryTextBox";
			this.directoryTextBox.TextChanged += new System.EventHandler(this.input_Changed);
			// 
			// browseButton
			// 
			resources.ApplyResources(this.browseButton, "browseButton");
			this.browseButton.Name = "browseButton";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
			// 
			// extensionLabel
			// 
			resources.ApplyResources(this.extensionLabel, "extensionLabel");
			this.extensionLabel.Name = "extensionLabel";
			// 
			// extensionComboBox
			// 
			this.extensionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.extensionComboBox, "extensionComboBox");
			this.extensionComboBox.Name = "extensionComboBox";
			this.extensionComboBox.SelectedIndexChanged += new System.EventHandler(this.input_Changed);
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
			// OpenFilesFromDirectoryForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.extensionComboBox);
			this.Controls.Add(this.extensionLabel);
			this.Controls.Add(this.browseButton);
			this.Controls.Add(this.directoryTextBox);
			this.Controls.Add(this.directoryLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenFilesFromDirectoryForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label directoryLabel;
		private System.Windows.Forms.TextBox directoryTextBox;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.Label extensionLabel;
		private System.Windows.Forms.ComboBox extensionComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
