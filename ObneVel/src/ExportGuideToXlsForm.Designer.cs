namespace ObneVel {
	partial class ExportGuideToXlsForm {
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.commentColumnIndexLabel = new System.Windows.Forms.Label();
			this.guideIdColumnIndexLabel = new System.Windows.Forms.Label();
			this.textColumnIndexLabel = new System.Windows.Forms.Label();
			this.durationColumnIndexLabel = new System.Windows.Forms.Label();
			this.endColumnIndexLabel = new System.Windows.Forms.Label();
			this.startColumnIndexLabel = new System.Windows.Forms.Label();
			this.infoIdColumnIndexLabel = new System.Windows.Forms.Label();
			this.commentColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.guideIdColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.textColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.durationColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.endColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.startColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.infoIdColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.commentColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.guideIdColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.textColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.durationColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.startColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.endColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.infoIdColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.outputFileNameGroupBox = new System.Windows.Forms.GroupBox();
			this.outputFileRefButton = new System.Windows.Forms.Button();
			this.outputFileNameTextBox = new System.Windows.Forms.TextBox();
			this.outputColumnsGroupBox = new System.Windows.Forms.GroupBox();
			this.memoColumnIndexLabel = new System.Windows.Forms.Label();
			this.memoColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.memoColumnCheckBox = new System.Windows.Forms.CheckBox();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.guideIdColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.durationColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIdColumnIndexNumericUpDown)).BeginInit();
			this.outputFileNameGroupBox.SuspendLayout();
			this.outputColumnsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoColumnIndexNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// commentColumnIndexLabel
			// 
			this.commentColumnIndexLabel.AutoSize = true;
			this.commentColumnIndexLabel.Location = new System.Drawing.Point(225, 195);
			this.commentColumnIndexLabel.Name = "commentColumnIndexLabel";
			this.commentColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.commentColumnIndexLabel.TabIndex = 23;
			this.commentColumnIndexLabel.Text = "列目";
			// 
			// guideIdColumnIndexLabel
			// 
			this.guideIdColumnIndexLabel.AutoSize = true;
			this.guideIdColumnIndexLabel.Location = new System.Drawing.Point(225, 145);
			this.guideIdColumnIndexLabel.Name = "guideIdColumnIndexLabel";
			this.guideIdColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.guideIdColumnIndexLabel.TabIndex = 17;
			this.guideIdColumnIndexLabel.Text = "列目";
			// 
			// textColumnIndexLabel
			// 
			this.textColumnIndexLabel.AutoSize = true;
			this.textColumnIndexLabel.Location = new System.Drawing.Point(225, 170);
			this.textColumnIndexLabel.Name = "textColumnIndexLabel";
			this.textColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.textColumnIndexLabel.TabIndex = 20;
			this.textColumnIndexLabel.Text = "列目";
			// 
			// durationColumnIndexLabel
			// 
			this.durationColumnIndexLabel.AutoSize = true;
			this.durationColumnIndexLabel.Location = new System.Drawing.Point(225, 95);
			this.durationColumnIndexLabel.Name = "durationColumnIndexLabel";
			this.durationColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.durationColumnIndexLabel.TabIndex = 11;
			this.durationColumnIndexLabel.Text = "列目";
			// 
			// endColumnIndexLabel
			// 
			this.endColumnIndexLabel.AutoSize = true;
			this.endColumnIndexLabel.Location = new System.Drawing.Point(225, 70);
			this.endColumnIndexLabel.Name = "endColumnIndexLabel";
			this.endColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.endColumnIndexLabel.TabIndex = 8;
			this.endColumnIndexLabel.Text = "列目";
			// 
			// startColumnIndexLabel
			// 
			this.startColumnIndexLabel.AutoSize = true;
			this.startColumnIndexLabel.Location = new System.Drawing.Point(225, 45);
			this.startColumnIndexLabel.Name = "startColumnIndexLabel";
			this.startColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.startColumnIndexLabel.TabIndex = 5;
			this.startColumnIndexLabel.Text = "列目";
			// 
			// infoIdColumnIndexLabel
			// 
			this.infoIdColumnIndexLabel.AutoSize = true;
			this.infoIdColumnIndexLabel.Location = new System.Drawing.Point(225, 20);
			this.infoIdColumnIndexLabel.Name = "infoIdColumnIndexLabel";
			this.infoIdColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.infoIdColumnIndexLabel.TabIndex = 2;
			this.infoIdColumnIndexLabel.Text = "列目";
			// 
			// commentColumnIndexNumericUpDown
			// 
			this.commentColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 193);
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
			this.commentColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.commentColumnIndexNumericUpDown.TabIndex = 22;
			this.commentColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.commentColumnIndexNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
			// 
			// guideIdColumnIndexNumericUpDown
			// 
			this.guideIdColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 143);
			this.guideIdColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.guideIdColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.guideIdColumnIndexNumericUpDown.Name = "guideIdColumnIndexNumericUpDown";
			this.guideIdColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.guideIdColumnIndexNumericUpDown.TabIndex = 16;
			this.guideIdColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.guideIdColumnIndexNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
			// 
			// textColumnIndexNumericUpDown
			// 
			this.textColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 168);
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
			this.textColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.textColumnIndexNumericUpDown.TabIndex = 19;
			this.textColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textColumnIndexNumericUpDown.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			// 
			// durationColumnIndexNumericUpDown
			// 
			this.durationColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 93);
			this.durationColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.durationColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.durationColumnIndexNumericUpDown.Name = "durationColumnIndexNumericUpDown";
			this.durationColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.durationColumnIndexNumericUpDown.TabIndex = 10;
			this.durationColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.durationColumnIndexNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// endColumnIndexNumericUpDown
			// 
			this.endColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 68);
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
			this.endColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.endColumnIndexNumericUpDown.TabIndex = 7;
			this.endColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.endColumnIndexNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// startColumnIndexNumericUpDown
			// 
			this.startColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 43);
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
			this.startColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.startColumnIndexNumericUpDown.TabIndex = 4;
			this.startColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.startColumnIndexNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// infoIdColumnIndexNumericUpDown
			// 
			this.infoIdColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 18);
			this.infoIdColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.infoIdColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.infoIdColumnIndexNumericUpDown.Name = "infoIdColumnIndexNumericUpDown";
			this.infoIdColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.infoIdColumnIndexNumericUpDown.TabIndex = 1;
			this.infoIdColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.infoIdColumnIndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// commentColumnCheckBox
			// 
			this.commentColumnCheckBox.AutoSize = true;
			this.commentColumnCheckBox.Checked = true;
			this.commentColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.commentColumnCheckBox.Location = new System.Drawing.Point(6, 194);
			this.commentColumnCheckBox.Name = "commentColumnCheckBox";
			this.commentColumnCheckBox.Size = new System.Drawing.Size(57, 16);
			this.commentColumnCheckBox.TabIndex = 21;
			this.commentColumnCheckBox.Text = "コメント";
			this.commentColumnCheckBox.UseVisualStyleBackColor = true;
			this.commentColumnCheckBox.CheckedChanged += new System.EventHandler(this.commentColumnCheckBox_CheckedChanged);
			// 
			// guideIdColumnCheckBox
			// 
			this.guideIdColumnCheckBox.AutoSize = true;
			this.guideIdColumnCheckBox.Checked = true;
			this.guideIdColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.guideIdColumnCheckBox.Location = new System.Drawing.Point(6, 144);
			this.guideIdColumnCheckBox.Name = "guideIdColumnCheckBox";
			this.guideIdColumnCheckBox.Size = new System.Drawing.Size(100, 16);
			this.guideIdColumnCheckBox.TabIndex = 15;
			this.guideIdColumnCheckBox.Text = "音声ガイド番号";
			this.guideIdColumnCheckBox.UseVisualStyleBackColor = true;
			this.guideIdColumnCheckBox.CheckedChanged += new System.EventHandler(this.guideIdColumnCheckBox_CheckedChanged);
			// 
			// textColumnCheckBox
			// 
			this.textColumnCheckBox.AutoSize = true;
			this.textColumnCheckBox.Checked = true;
			this.textColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.textColumnCheckBox.Location = new System.Drawing.Point(6, 169);
			this.textColumnCheckBox.Name = "textColumnCheckBox";
			this.textColumnCheckBox.Size = new System.Drawing.Size(78, 16);
			this.textColumnCheckBox.TabIndex = 18;
			this.textColumnCheckBox.Text = "ナレーション";
			this.textColumnCheckBox.UseVisualStyleBackColor = true;
			this.textColumnCheckBox.CheckedChanged += new System.EventHandler(this.textColumnCheckBox_CheckedChanged);
			// 
			// durationColumnCheckBox
			// 
			this.durationColumnCheckBox.AutoSize = true;
			this.durationColumnCheckBox.Checked = true;
			this.durationColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.durationColumnCheckBox.Location = new System.Drawing.Point(6, 94);
			this.durationColumnCheckBox.Name = "durationColumnCheckBox";
			this.durationColumnCheckBox.Size = new System.Drawing.Size(86, 16);
			this.durationColumnCheckBox.TabIndex = 9;
			this.durationColumnCheckBox.Text = "デュレーション";
			this.durationColumnCheckBox.UseVisualStyleBackColor = true;
			this.durationColumnCheckBox.CheckedChanged += new System.EventHandler(this.durationColumnCheckBox_CheckedChanged);
			// 
			// startColumnCheckBox
			// 
			this.startColumnCheckBox.AutoSize = true;
			this.startColumnCheckBox.Checked = true;
			this.startColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.startColumnCheckBox.Location = new System.Drawing.Point(6, 44);
			this.startColumnCheckBox.Name = "startColumnCheckBox";
			this.startColumnCheckBox.Size = new System.Drawing.Size(54, 16);
			this.startColumnCheckBox.TabIndex = 3;
			this.startColumnCheckBox.Text = "イン点";
			this.startColumnCheckBox.UseVisualStyleBackColor = true;
			this.startColumnCheckBox.CheckedChanged += new System.EventHandler(this.startColumnCheckBox_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(116, 297);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// endColumnCheckBox
			// 
			this.endColumnCheckBox.AutoSize = true;
			this.endColumnCheckBox.Checked = true;
			this.endColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.endColumnCheckBox.Location = new System.Drawing.Point(6, 69);
			this.endColumnCheckBox.Name = "endColumnCheckBox";
			this.endColumnCheckBox.Size = new System.Drawing.Size(62, 16);
			this.endColumnCheckBox.TabIndex = 6;
			this.endColumnCheckBox.Text = "アウト点";
			this.endColumnCheckBox.UseVisualStyleBackColor = true;
			this.endColumnCheckBox.CheckedChanged += new System.EventHandler(this.endColumnCheckBox_CheckedChanged);
			// 
			// infoIdColumnCheckBox
			// 
			this.infoIdColumnCheckBox.AutoSize = true;
			this.infoIdColumnCheckBox.Checked = true;
			this.infoIdColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.infoIdColumnCheckBox.Location = new System.Drawing.Point(6, 19);
			this.infoIdColumnCheckBox.Name = "infoIdColumnCheckBox";
			this.infoIdColumnCheckBox.Size = new System.Drawing.Size(84, 16);
			this.infoIdColumnCheckBox.TabIndex = 0;
			this.infoIdColumnCheckBox.Text = "音情報番号";
			this.infoIdColumnCheckBox.UseVisualStyleBackColor = true;
			this.infoIdColumnCheckBox.CheckedChanged += new System.EventHandler(this.infoIdColumnCheckBox_CheckedChanged);
			// 
			// outputFileNameGroupBox
			// 
			this.outputFileNameGroupBox.Controls.Add(this.outputFileRefButton);
			this.outputFileNameGroupBox.Controls.Add(this.outputFileNameTextBox);
			this.outputFileNameGroupBox.Location = new System.Drawing.Point(12, 12);
			this.outputFileNameGroupBox.Name = "outputFileNameGroupBox";
			this.outputFileNameGroupBox.Size = new System.Drawing.Size(260, 50);
			this.outputFileNameGroupBox.TabIndex = 2;
			this.outputFileNameGroupBox.TabStop = false;
			this.outputFileNameGroupBox.Text = "エクスポート先のファイル";
			// 
			// outputFileRefButton
			// 
			this.outputFileRefButton.Location = new System.Drawing.Point(217, 16);
			this.outputFileRefButton.Name = "outputFileRefButton";
			this.outputFileRefButton.Size = new System.Drawing.Size(37, 23);
			this.outputFileRefButton.TabIndex = 1;
			this.outputFileRefButton.Text = "参照";
			this.outputFileRefButton.UseVisualStyleBackColor = true;
			this.outputFileRefButton.Click += new System.EventHandler(this.outputFileRefButton_Click);
			// 
			// outputFileNameTextBox
			// 
			this.outputFileNameTextBox.Location = new System.Drawing.Point(6, 18);
			this.outputFileNameTextBox.Name = "outputFileNameTextBox";
			this.outputFileNameTextBox.ReadOnly = true;
			this.outputFileNameTextBox.Size = new System.Drawing.Size(205, 19);
			this.outputFileNameTextBox.TabIndex = 0;
			// 
			// outputColumnsGroupBox
			// 
			this.outputColumnsGroupBox.Controls.Add(this.commentColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.memoColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.guideIdColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.textColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.durationColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.endColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.startColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.infoIdColumnIndexLabel);
			this.outputColumnsGroupBox.Controls.Add(this.commentColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.memoColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.guideIdColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.textColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.durationColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.endColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.startColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.infoIdColumnIndexNumericUpDown);
			this.outputColumnsGroupBox.Controls.Add(this.commentColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.memoColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.guideIdColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.textColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.durationColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.endColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.startColumnCheckBox);
			this.outputColumnsGroupBox.Controls.Add(this.infoIdColumnCheckBox);
			this.outputColumnsGroupBox.Location = new System.Drawing.Point(12, 68);
			this.outputColumnsGroupBox.Name = "outputColumnsGroupBox";
			this.outputColumnsGroupBox.Size = new System.Drawing.Size(260, 220);
			this.outputColumnsGroupBox.TabIndex = 3;
			this.outputColumnsGroupBox.TabStop = false;
			this.outputColumnsGroupBox.Text = "出力項目の選択";
			// 
			// memoColumnIndexLabel
			// 
			this.memoColumnIndexLabel.AutoSize = true;
			this.memoColumnIndexLabel.Location = new System.Drawing.Point(225, 120);
			this.memoColumnIndexLabel.Name = "memoColumnIndexLabel";
			this.memoColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.memoColumnIndexLabel.TabIndex = 14;
			this.memoColumnIndexLabel.Text = "列目";
			// 
			// memoColumnIndexNumericUpDown
			// 
			this.memoColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 118);
			this.memoColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
			this.memoColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.memoColumnIndexNumericUpDown.Name = "memoColumnIndexNumericUpDown";
			this.memoColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.memoColumnIndexNumericUpDown.TabIndex = 13;
			this.memoColumnIndexNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.memoColumnIndexNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// memoColumnCheckBox
			// 
			this.memoColumnCheckBox.AutoSize = true;
			this.memoColumnCheckBox.Checked = true;
			this.memoColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.memoColumnCheckBox.Location = new System.Drawing.Point(6, 119);
			this.memoColumnCheckBox.Name = "memoColumnCheckBox";
			this.memoColumnCheckBox.Size = new System.Drawing.Size(72, 16);
			this.memoColumnCheckBox.TabIndex = 12;
			this.memoColumnCheckBox.Text = "セリフ・メモ";
			this.memoColumnCheckBox.UseVisualStyleBackColor = true;
			this.memoColumnCheckBox.CheckedChanged += new System.EventHandler(this.memoColumnCheckBox_CheckedChanged);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(197, 297);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// ExportGuideToXlsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(284, 332);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.outputFileNameGroupBox);
			this.Controls.Add(this.outputColumnsGroupBox);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportGuideToXlsForm";
			this.ShowIcon = false;
			this.Text = "ExportGuidToXlsForm";
			((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.guideIdColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.durationColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIdColumnIndexNumericUpDown)).EndInit();
			this.outputFileNameGroupBox.ResumeLayout(false);
			this.outputFileNameGroupBox.PerformLayout();
			this.outputColumnsGroupBox.ResumeLayout(false);
			this.outputColumnsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoColumnIndexNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label commentColumnIndexLabel;
		private System.Windows.Forms.Label guideIdColumnIndexLabel;
		private System.Windows.Forms.Label textColumnIndexLabel;
		private System.Windows.Forms.Label durationColumnIndexLabel;
		private System.Windows.Forms.Label endColumnIndexLabel;
		private System.Windows.Forms.Label startColumnIndexLabel;
		private System.Windows.Forms.Label infoIdColumnIndexLabel;
		private System.Windows.Forms.NumericUpDown commentColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown guideIdColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown textColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown durationColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown endColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown startColumnIndexNumericUpDown;
		private System.Windows.Forms.NumericUpDown infoIdColumnIndexNumericUpDown;
		private System.Windows.Forms.CheckBox commentColumnCheckBox;
		private System.Windows.Forms.CheckBox guideIdColumnCheckBox;
		private System.Windows.Forms.CheckBox textColumnCheckBox;
		private System.Windows.Forms.CheckBox durationColumnCheckBox;
		private System.Windows.Forms.CheckBox startColumnCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.CheckBox endColumnCheckBox;
		private System.Windows.Forms.CheckBox infoIdColumnCheckBox;
		private System.Windows.Forms.GroupBox outputFileNameGroupBox;
		private System.Windows.Forms.Button outputFileRefButton;
		private System.Windows.Forms.TextBox outputFileNameTextBox;
		private System.Windows.Forms.GroupBox outputColumnsGroupBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label memoColumnIndexLabel;
		private System.Windows.Forms.NumericUpDown memoColumnIndexNumericUpDown;
		private System.Windows.Forms.CheckBox memoColumnCheckBox;
	}
}
