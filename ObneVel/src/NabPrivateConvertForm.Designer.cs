namespace ObneVel
{
	partial class NabPrivateConvertForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NabPrivateConvertForm));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.privateCharDataGridView = new System.Windows.Forms.DataGridView();
			this.imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.replacementColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.privateCharDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.Name = "descriptionLabel";
			// 
			// privateCharDataGridView
			// 
			this.privateCharDataGridView.AllowUserToAddRows = false;
			this.privateCharDataGridView.AllowUserToDeleteRows = false;
			this.privateCharDataGridView.AllowUserToResizeRows = false;
			resources.ApplyResources(this.privateCharDataGridView, "privateCharDataGridView");
			this.privateCharDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.privateCharDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.privateCharDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageColumn,
            this.replacementColumn});
			this.privateCharDataGridView.Name = "privateCharDataGridView";
			this.privateCharDataGridView.RowHeadersVisible = false;
			// 
			// imageColumn
			// 
			resources.ApplyResources(this.imageColumn, "imageColumn");
			this.imageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.imageColumn.Name = "imageColumn";
			this.imageColumn.ReadOnly = true;
			// 
			// replacementColumn
			// 
			resources.ApplyResources(this.replacementColumn, "replacementColumn");
			this.replacementColumn.Name = "replacementColumn";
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
			// NabPrivateConvertForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.privateCharDataGridView);
			this.Controls.Add(this.descriptionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NabPrivateConvertForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NabPrivateConvertForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.privateCharDataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.DataGridView privateCharDataGridView;
		private System.Windows.Forms.DataGridViewImageColumn imageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn replacementColumn;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
	}
}
