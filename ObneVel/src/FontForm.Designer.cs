namespace ObneVel
{
	partial class FontForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontForm));
			this.useConfigFontCheckBox = new System.Windows.Forms.CheckBox();
			this.fontFamilyLabel = new System.Windows.Forms.Label();
			this.fontFamilyComboBox = new System.Windows.Forms.ComboBox();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.percentLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// useConfigFontCheckBox
			// 
			resources.ApplyResources(this.useConfigFontCheckBox, "useConfigFontCheckBox");
			this.useConfigFontCheckBox.Name = "useConfigFontCheckBox";
			this.useConfigFontCheckBox.UseVisualStyleBackColor = true;
			this.useConfigFontCheckBox.CheckedChanged += new System.EventHandler(this.useConfigFontCheckBox_CheckedChanged);
			// 
			// fontFamilyLabel
			// 
			resources.ApplyResources(this.fontFamilyLabel, "fontFamilyLabel");
			this.fontFamilyLabel.Name = "fontFamilyLabel";
			// 
			// fontFamilyComboBox
			// 
			this.fontFamilyComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.fontFamilyComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			resources.ApplyResources(this.fontFamilyComboBox, "fontFamilyComboBox");
			this.fontFamilyComboBox.Name = "fontFamilyComboBox";
			// 
			// fontSizeLabel
			// 
			resources.ApplyResources(this.fontSizeLabel, "fontSizeLabel");
			this.fontSizeLabel.Name = "fontSizeLabel";
			// 
			// fontSizeNumericUpDown
			// 
			resources.ApplyResources(this.fontSizeNumericUpDown, "fontSizeNumericUpDown");
			this.fontSizeNumericUpDown.DecimalPlaces = 1;
			this.fontSizeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.fontSizeNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.fontSizeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fontSizeNumericUpDown.Name = "fontSizeNumericUpDown";
			this.fontSizeNumericUpDown.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			// 
			// percentLabel
			// 
			resources.ApplyResources(this.percentLabel, "percentLabel");
			this.percentLabel.Name = "percentLabel";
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
			// FontForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.percentLabel);
			this.Controls.Add(this.fontSizeNumericUpDown);
			this.Controls.Add(this.fontSizeLabel);
			this.Controls.Add(this.fontFamilyComboBox);
			this.Controls.Add(this.fontFamilyLabel);
			this.Controls.Add(this.useConfigFontCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FontForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox useConfigFontCheckBox;
		private System.Windows.Forms.Label fontFamilyLabel;
		private System.Windows.Forms.ComboBox fontFamilyComboBox;
		private System.Windows.Forms.Label fontSizeLabel;
		private System.Windows.Forms.NumericUpDown fontSizeNumericUpDown;
		private System.Windows.Forms.Label percentLabel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
