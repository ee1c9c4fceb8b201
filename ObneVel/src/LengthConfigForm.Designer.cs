namespace ObneVel
{
	partial class LengthConfigForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LengthConfigForm));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.lengthDataGridView = new System.Windows.Forms.DataGridView();
			this.charColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.lengthDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.Name = "descriptionLabel";
			// 
			// lengthDataGridView
			// 
			this.lengthDataGridView.AllowUserToResizeRows = false;
			resources.ApplyResources(this.lengthDataGridView, "lengthDataGridView");
			this.lengthDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lengthDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.charColumn,
            this.lengthColumn});
			this.lengthDataGridView.Name = "lengthDataGridView";
			this.lengthDataGridView.RowHeadersVisible = false;
			this.lengthDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.lengthDataGridView_DataError);
			// 
			// charColumn
			// 
			resources.ApplyResources(this.charColumn, "charColumn");
			this.charColumn.Name = "charColumn";
			// 
			// lengthColumn
			// 
			resources.ApplyResources(this.lengthColumn, "lengthColumn");
			this.lengthColumn.Name = "lengthColumn";
			this.lengthColumn.ValueType = typeof(float);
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
			// LengthConfigForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.lengthDataGridView);
			this.Controls.Add(this.descriptionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LengthConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.lengthDataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.DataGridView lengthDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn charColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn lengthColumn;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
