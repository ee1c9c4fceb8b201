namespace ObneVel
{
	partial class AspectRatioForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspectRatioForm));
			this.forceCheckBox = new System.Windows.Forms.CheckBox();
			this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.separatorLabel = new System.Windows.Forms.Label();
			this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// forceCheckBox
			// 
			resources.ApplyResources(this.forceCheckBox, "forceCheckBox");
			this.forceCheckBox.Name = "forceCheckBox";
			this.forceCheckBox.UseVisualStyleBackColor = true;
			this.forceCheckBox.CheckedChanged += new System.EventHandler(this.forceCheckBox_CheckedChanged);
			// 
			// widthNumericUpDown
			// 
			resources.ApplyResources(this.widthNumericUpDown, "widthNumericUpDown");
			this.widthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.widthNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.widthNumericUpDown.Name = "widthNumericUpDown";
			this.widthNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			// 
			// separatorLabel
			// 
			resources.ApplyResources(this.separatorLabel, "separatorLabel");
			this.separatorLabel.Name = "separatorLabel";
			// 
			// heightNumericUpDown
			// 
			resources.ApplyResources(this.heightNumericUpDown, "heightNumericUpDown");
			this.heightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.heightNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.heightNumericUpDown.Name = "heightNumericUpDown";
			this.heightNumericUpDown.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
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
			// AspectRatioForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.heightNumericUpDown);
			this.Controls.Add(this.separatorLabel);
			this.Controls.Add(this.widthNumericUpDown);
			this.Controls.Add(this.forceCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AspectRatioForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.CheckBox forceCheckBox;
		private System.Windows.Forms.NumericUpDown widthNumericUpDown;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.NumericUpDown heightNumericUpDown;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
