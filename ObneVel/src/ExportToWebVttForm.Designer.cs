namespace ObneVel
{
	partial class ExportToWebVttForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportToWebVttForm));
			System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.hoursRepresentationGroupBox = new System.Windows.Forms.GroupBox();
			this.hoursRepresentationFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.visibleHoursRadioButton = new System.Windows.Forms.RadioButton();
			this.optionalHoursRadioButton = new System.Windows.Forms.RadioButton();
			this.outputItemsGroupBox = new System.Windows.Forms.GroupBox();
			this.outputItemsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.outputsStyleBlockCheckBox = new System.Windows.Forms.CheckBox();
			this.outputsSubtitleIdCheckBox = new System.Windows.Forms.CheckBox();
			this.outputsRubyTagCheckBox = new System.Windows.Forms.CheckBox();
			this.outputsNoteCheckBox = new System.Windows.Forms.CheckBox();
			this.voiceNamesGroupBox = new System.Windows.Forms.GroupBox();
			this.voiceNamesDataGridView = new System.Windows.Forms.DataGridView();
			this.ColorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.VoiceNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.outputFileGroupBox = new System.Windows.Forms.GroupBox();
			this.outputFileRefButton = new System.Windows.Forms.Button();
			this.outputFileNameTextBox = new System.Windows.Forms.TextBox();
			this.encodingGroupBox = new System.Windows.Forms.GroupBox();
			this.insertsBomCheckBox = new System.Windows.Forms.CheckBox();
			this.newLineGroupBox = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.crlfRadioButton = new System.Windows.Forms.RadioButton();
			this.lfRadioButton = new System.Windows.Forms.RadioButton();
			this.crRadioButton = new System.Windows.Forms.RadioButton();
			this.hoursRepresentationGroupBox.SuspendLayout();
			this.hoursRepresentationFlowLayoutPanel.SuspendLayout();
			this.outputItemsGroupBox.SuspendLayout();
			this.outputItemsFlowLayoutPanel.SuspendLayout();
			this.voiceNamesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.voiceNamesDataGridView)).BeginInit();
			this.outputFileGroupBox.SuspendLayout();
			this.encodingGroupBox.SuspendLayout();
			this.newLineGroupBox.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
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
			// hoursRepresentationGroupBox
			// 
			resources.ApplyResources(this.hoursRepresentationGroupBox, "hoursRepresentationGroupBox");
			this.hoursRepresentationGroupBox.Controls.Add(this.hoursRepresentationFlowLayoutPanel);
			this.hoursRepresentationGroupBox.Name = "hoursRepresentationGroupBox";
			this.hoursRepresentationGroupBox.TabStop = false;
			// 
			// hoursRepresentationFlowLayoutPanel
			// 
			resources.ApplyResources(this.hoursRepresentationFlowLayoutPanel, "hoursRepresentationFlowLayoutPanel");
			this.hoursRepresentationFlowLayoutPanel.Controls.Add(this.visibleHoursRadioButton);
			this.hoursRepresentationFlowLayoutPanel.Controls.Add(this.optionalHoursRadioButton);
			this.hoursRepresentationFlowLayoutPanel.Name = "hoursRepresentationFlowLayoutPanel";
			// 
			// visibleHoursRadioButton
			// 
			resources.ApplyResources(this.visibleHoursRadioButton, "visibleHoursRadioButton");
			this.visibleHoursRadioButton.Checked = true;
			this.visibleHoursRadioButton.Name = "visibleHoursRadioButton";
			this.visibleHoursRadioButton.TabStop = true;
			this.visibleHoursRadioButton.UseVisualStyleBackColor = true;
			// 
			// optionalHoursRadioButton
			// 
			resources.ApplyResources(this.optionalHoursRadioButton, "optionalHoursRadioButton");
			this.optionalHoursRadioButton.Name = "optionalHoursRadioButton";
			this.optionalHoursRadioButton.UseVisualStyleBackColor = true;
			// 
			// outputItemsGroupBox
			// 
			resources.ApplyResources(this.outputItemsGroupBox, "outputItemsGroupBox");
			this.outputItemsGroupBox.Controls.Add(this.outputItemsFlowLayoutPanel);
			this.outputItemsGroupBox.Name = "outputItemsGroupBox";
			this.outputItemsGroupBox.TabStop = false;
			// 
			// outputItemsFlowLayoutPanel
			// 
			resources.ApplyResources(this.outputItemsFlowLayoutPanel, "outputItemsFlowLayoutPanel");
			this.outputItemsFlowLayoutPanel.Controls.Add(this.outputsStyleBlockCheckBox);
			this.outputItemsFlowLayoutPanel.Controls.Add(this.outputsSubtitleIdCheckBox);
			this.outputItemsFlowLayoutPanel.Controls.Add(this.outputsRubyTagCheckBox);
			this.outputItemsFlowLayoutPanel.Controls.Add(this.outputsNoteCheckBox);
			this.outputItemsFlowLayoutPanel.Name = "outputItemsFlowLayoutPanel";
			// 
			// outputsStyleBlockCheckBox
			// 
			resources.ApplyResources(this.outputsStyleBlockCheckBox, "outputsStyleBlockCheckBox");
			this.outputsStyleBlockCheckBox.Checked = true;
			this.outputsStyleBlockCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.outputsStyleBlockCheckBox.Name = "outputsStyleBlockCheckBox";
			this.outputsStyleBlockCheckBox.UseVisualStyleBackColor = true;
			// 
			// outputsSubtitleIdCheckBox
			// 
			resources.ApplyResources(this.outputsSubtitleIdCheckBox, "outputsSubtitleIdCheckBox");
			this.outputsSubtitleIdCheckBox.Checked = true;
			this.outputsSubtitleIdCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.outputsSubtitleIdCheckBox.Name = "outputsSubtitleIdCheckBox";
			this.outputsSubtitleIdCheckBox.UseVisualStyleBackColor = true;
			// 
			// outputsRubyTagCheckBox
			// 
			resources.ApplyResources(this.outputsRubyTagCheckBox, "outputsRubyTagCheckBox");
			this.outputsRubyTagCheckBox.Checked = true;
			this.outputsRubyTagCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.outputsRubyTagCheckBox.Name = "outputsRubyTagCheckBox";
			this.outputsRubyTagCheckBox.UseVisualStyleBackColor = true;
			// 
			// outputsNoteCheckBox
			// 
			resources.ApplyResources(this.outputsNoteCheckBox, "outputsNoteCheckBox");
			this.outputsNoteCheckBox.Checked = true;
			this.outputsNoteCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.outputsNoteCheckBox.Name = "outputsNoteCheckBox";
			this.outputsNoteCheckBox.UseVisualStyleBackColor = true;
			// 
			// voiceNamesGroupBox
			// 
			resources.ApplyResources(this.voiceNamesGroupBox, "voiceNamesGroupBox");
			this.voiceNamesGroupBox.Controls.Add(this.voiceNamesDataGridView);
			this.voiceNamesGroupBox.Name = "voiceNamesGroupBox";
			this.voiceNamesGroupBox.TabStop = false;
			// 
			// voiceNamesDataGridView
			// 
			resources.ApplyResources(this.voiceNamesDataGridView, "voiceNamesDataGridView");
			this.voiceNamesDataGridView.AllowUserToAddRows = false;
			this.voiceNamesDataGridView.AllowUserToDeleteRows = false;
			this.voiceNamesDataGridView.AllowUserToResizeColumns = false;
			this.voiceNamesDataGridView.AllowUserToResizeRows = false;
			headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
			headerCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.voiceNamesDataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
			this.voiceNamesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.voiceNamesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColorColumn,
			this.VoiceNameColumn});
			this.voiceNamesDataGridView.Name = "voiceNamesDataGridView";
			this.voiceNamesDataGridView.RowTemplate.Height = 21;
			// 
			// ColorColumn
			// 
			this.ColorColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			resources.ApplyResources(this.ColorColumn, "ColorColumn");
			this.ColorColumn.Name = "ColorColumn";
			this.ColorColumn.ReadOnly = true;
			this.ColorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ColorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// VoiceNameColumn
			// 
			this.VoiceNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.VoiceNameColumn, "VoiceNameColumn");
			this.VoiceNameColumn.Name = "VoiceNameColumn";
			this.VoiceNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.VoiceNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// outputFileGroupBox
			// 
			resources.ApplyResources(this.outputFileGroupBox, "outputFileGroupBox");
			this.outputFileGroupBox.Controls.Add(this.outputFileRefButton);
			this.outputFileGroupBox.Controls.Add(this.outputFileNameTextBox);
			this.outputFileGroupBox.Name = "outputFileGroupBox";
			this.outputFileGroupBox.TabStop = false;
			// 
			// outputFileRefButton
			// 
			resources.ApplyResources(this.outputFileRefButton, "outputFileRefButton");
			this.outputFileRefButton.Name = "outputFileRefButton";
			this.outputFileRefButton.UseVisualStyleBackColor = true;
			this.outputFileRefButton.Click += new System.EventHandler(this.outputFileRefButton_Click);
			// 
			// outputFileNameTextBox
			// 
			resources.ApplyResources(this.outputFileNameTextBox, "outputFileNameTextBox");
			this.outputFileNameTextBox.Name = "outputFileNameTextBox";
			this.outputFileNameTextBox.ReadOnly = true;
			// 
			// encodingGroupBox
			// 
			resources.ApplyResources(this.encodingGroupBox, "encodingGroupBox");
			this.encodingGroupBox.Controls.Add(this.insertsBomCheckBox);
			this.encodingGroupBox.Name = "encodingGroupBox";
			this.encodingGroupBox.TabStop = false;
			// 
			// insertsBomCheckBox
			// 
			resources.ApplyResources(this.insertsBomCheckBox, "insertsBomCheckBox");
			this.insertsBomCheckBox.Name = "insertsBomCheckBox";
			this.insertsBomCheckBox.UseVisualStyleBackColor = true;
			// 
			// newLineGroupBox
			// 
			resources.ApplyResources(this.newLineGroupBox, "newLineGroupBox");
			this.newLineGroupBox.Controls.Add(this.flowLayoutPanel1);
			this.newLineGroupBox.Name = "newLineGroupBox";
			this.newLineGroupBox.TabStop = false;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.crlfRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.lfRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.crRadioButton);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// crlfRadioButton
			// 
			resources.ApplyResources(this.crlfRadioButton, "crlfRadioButton");
			this.crlfRadioButton.Checked = true;
			this.crlfRadioButton.Name = "crlfRadioButton";
			this.crlfRadioButton.TabStop = true;
			this.crlfRadioButton.UseVisualStyleBackColor = true;
			// 
			// lfRadioButton
			// 
			resources.ApplyResources(this.lfRadioButton, "lfRadioButton");
			this.lfRadioButton.Name = "lfRadioButton";
			this.lfRadioButton.UseVisualStyleBackColor = true;
			// 
			// crRadioButton
			// 
			resources.ApplyResources(this.crRadioButton, "crRadioButton");
			this.crRadioButton.Name = "crRadioButton";
			this.crRadioButton.UseVisualStyleBackColor = true;
			// 
			// ExportToWebVttForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.newLineGroupBox);
			this.Controls.Add(this.encodingGroupBox);
			this.Controls.Add(this.outputFileGroupBox);
			this.Controls.Add(this.voiceNamesGroupBox);
			this.Controls.Add(this.outputItemsGroupBox);
			this.Controls.Add(this.hoursRepresentationGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportToWebVttForm";
			this.ShowIcon = false;
			this.hoursRepresentationGroupBox.ResumeLayout(false);
			this.hoursRepresentationFlowLayoutPanel.ResumeLayout(false);
			this.hoursRepresentationFlowLayoutPanel.PerformLayout();
			this.outputItemsGroupBox.ResumeLayout(false);
			this.outputItemsFlowLayoutPanel.ResumeLayout(false);
			this.outputItemsFlowLayoutPanel.PerformLayout();
			this.voiceNamesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.voiceNamesDataGridView)).EndInit();
			this.outputFileGroupBox.ResumeLayout(false);
			this.outputFileGroupBox.PerformLayout();
			this.encodingGroupBox.ResumeLayout(false);
			this.encodingGroupBox.PerformLayout();
			this.newLineGroupBox.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox hoursRepresentationGroupBox;
		private System.Windows.Forms.RadioButton optionalHoursRadioButton;
		private System.Windows.Forms.RadioButton visibleHoursRadioButton;
		private System.Windows.Forms.GroupBox outputItemsGroupBox;
		private System.Windows.Forms.CheckBox outputsNoteCheckBox;
		private System.Windows.Forms.CheckBox outputsRubyTagCheckBox;
		private System.Windows.Forms.CheckBox outputsSubtitleIdCheckBox;
		private System.Windows.Forms.CheckBox outputsStyleBlockCheckBox;
		private System.Windows.Forms.GroupBox voiceNamesGroupBox;
		private System.Windows.Forms.DataGridView voiceNamesDataGridView;
		private System.Windows.Forms.GroupBox outputFileGroupBox;
		private System.Windows.Forms.Button outputFileRefButton;
		private System.Windows.Forms.TextBox outputFileNameTextBox;
		private System.Windows.Forms.FlowLayoutPanel hoursRepresentationFlowLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel outputItemsFlowLayoutPanel;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn VoiceNameColumn;
		private System.Windows.Forms.GroupBox encodingGroupBox;
		private System.Windows.Forms.CheckBox insertsBomCheckBox;
		private System.Windows.Forms.GroupBox newLineGroupBox;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.RadioButton crlfRadioButton;
		private System.Windows.Forms.RadioButton lfRadioButton;
		private System.Windows.Forms.RadioButton crRadioButton;
	}
}
