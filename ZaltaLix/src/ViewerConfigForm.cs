/*
 * A settings dialog that loads a ViewerConfig's values into WinForms controls when it is built and
 * copies the controls back into whichever ViewerConfig is passed to Apply. The constructor fills
 * the font list before setting any values. The OK and Cancel buttons carry dialog results, and
 * Apply is a separate call, so nothing is written back unless the caller invokes it. The
 * constructor and each public or event method pass any exception to SyveRex.ErrMsg.Show instead of
 * rethrowing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ZaltaLix
{
	public class ViewerConfigForm : Form
	{
		/// <summary>
		/// Only read in the constructor; Apply writes to its own argument, not to this field.
		/// </summary>
		protected ViewerConfig config;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private GroupBox videoVolumeGroupBox;
		private Label videoVolumeLabel;
		private NumericUpDown videoVolumeNumericUpDown;
		private GroupBox guideVolumeGroupBox;
		private Label guideVolumeLabel;
		private NumericUpDown guideVolumeNumericUpDown;
		private GroupBox fontGroupBox;
		private Label fontSizeLabel;
		private NumericUpDown fontSizeNumericUpDown;
		private ComboBox fontFamilyComboBox;
		private GroupBox subEnabledGroupBox;
		private CheckBox subEnabledCheckBox;
		private GroupBox signEnabledGroupBox;
		private CheckBox signEnabledCheckBox;
		private GroupBox timeShiftGroupBox;
		private Label timeShiftLabel;
		private NumericUpDown timeShiftNumericUpDown;
		private Button OkButton;
		private Button cancelButton;
		private GroupBox fullScreenGroupBox;
		private CheckBox fullScreenEnabledCheckBox;
		private CheckBox videoMuteCheckBox;
		private CheckBox guideMuteCheckBox;
		private GroupBox subPositionGroupBox;
		private RadioButton aroundSubbedRadioButton;
		private RadioButton overlayingSubbedRadioButton;

		public ViewerConfigForm(ref ViewerConfig _config)
				{
			try
			{
				//
				// Windows フォーム デザイナサポートに必要です。
				//
				InitializeComponent();
				
				config = _config;

				// The list must be filled before the SelectedItem assignment below, because a
				// DropDownList selects only an item it already holds. If the configured name is
				// missing, nothing is selected and Apply reads null.
				foreach(FontFamily family in FontFamily.Families) {
					fontFamilyComboBox.Items.Add(family.Name);
				}
				
				subEnabledCheckBox.Checked = config.SubEnabled;
				signEnabledCheckBox.Checked = config.SignEnabled;
				// A value outside a control's Minimum or Maximum throws, and the catch then skips
				// every later assignment, leaving those controls at their designer defaults.
				videoVolumeNumericUpDown.Value = config.VideoVolume;
				// Setting Checked to true fires the CheckedChanged handler wired in
				// InitializeComponent, which disables the volume box to match.
				videoMuteCheckBox.Checked = config.IsVideoMute;
				guideVolumeNumericUpDown.Value = config.GuideVolume;
				guideMuteCheckBox.Checked = config.IsGuideMute;
				fontFamilyComboBox.SelectedItem = config.SubFontFamily;
				// The accepted range is 16 to 72.
				fontSizeNumericUpDown.Value = (decimal)config.SubFontSize;
				if(config.IsOverlayingSubbed) {
					overlayingSubbedRadioButton.Checked = true;
				} else {
					aroundSubbedRadioButton.Checked = true;
				}
				// The accepted range is -60 to 60, shown with one decimal place; for example, 2.5
				// shows as 2.5.
				timeShiftNumericUpDown.Value = (decimal)config.ShiftSpan.Value;
				fullScreenEnabledCheckBox.Checked = config.IsFullScreen;
				
			}
			catch(Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
				}

		public void Apply(ViewerConfig viewerConfig)
		{
			try {
				viewerConfig.SubEnabled = subEnabledCheckBox.Checked;
				viewerConfig.SignEnabled = signEnabledCheckBox.Checked;
				viewerConfig.VideoVolume = (int)videoVolumeNumericUpDown.Value;
				viewerConfig.IsVideoMute = videoMuteCheckBox.Checked;
				viewerConfig.GuideVolume = (int)guideVolumeNumericUpDown.Value;
				viewerConfig.IsGuideMute = guideMuteCheckBox.Checked;
				viewerConfig.SubFontFamily = (string)fontFamilyComboBox.SelectedItem;
				viewerConfig.SubFontSize = (float)fontSizeNumericUpDown.Value;
				viewerConfig.IsOverlayingSubbed = overlayingSubbedRadioButton.Checked;
				// The decimal is converted to a double for the constructor, so -1.5 is passed as
				// -1.5.
				viewerConfig.ShiftSpan = new SeldaVex.TimeSpan((double)timeShiftNumericUpDown.Value);
				viewerConfig.IsFullScreen = fullScreenEnabledCheckBox.Checked;
			} catch(Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
			
		/// <summary>
		/// Disabling the group box also disables its font combo and size box, but Apply still
		/// copies their values.
		/// </summary>
		public void SetSubFontConfigurable(bool value)
		{
			try {
				fontGroupBox.Enabled = value;
			} catch(Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
			

		private void videoMuteCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try {
				// A muted volume box is only disabled; Apply still writes its number.
				videoVolumeNumericUpDown.Enabled = !videoMuteCheckBox.Checked;
			} catch(Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void guideMuteCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			try {
				guideVolumeNumericUpDown.Enabled = !guideMuteCheckBox.Checked;
			} catch(Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		#region Dispose
				
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
				#endregion

				#region Windows フォーム デザイナで生成されたコード
				private void InitializeComponent()
		{
			this.videoVolumeGroupBox = new System.Windows.Forms.GroupBox();
			this.videoMuteCheckBox = new System.Windows.Forms.CheckBox();
			this.videoVolumeLabel = new System.Windows.Forms.Label();
			this.videoVolumeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.guideVolumeGroupBox = new System.Windows.Forms.GroupBox();
			this.guideMuteCheckBox = new System.Windows.Forms.CheckBox();
			this.guideVolumeLabel = new System.Windows.Forms.Label();
			this.guideVolumeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fontGroupBox = new System.Windows.Forms.GroupBox();
			this.fontSizeLabel = new System.Windows.Forms.Label();
			this.fontSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fontFamilyComboBox = new System.Windows.Forms.ComboBox();
			this.subEnabledGroupBox = new System.Windows.Forms.GroupBox();
			this.subEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.signEnabledGroupBox = new System.Windows.Forms.GroupBox();
			this.signEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.timeShiftGroupBox = new System.Windows.Forms.GroupBox();
			this.timeShiftLabel = new System.Windows.Forms.Label();
			this.timeShiftNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.OkButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.fullScreenGroupBox = new System.Windows.Forms.GroupBox();
			this.fullScreenEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.subPositionGroupBox = new System.Windows.Forms.GroupBox();
			this.aroundSubbedRadioButton = new System.Windows.Forms.RadioButton();
			this.overlayingSubbedRadioButton = new System.Windows.Forms.RadioButton();
			this.videoVolumeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.videoVolumeNumericUpDown)).BeginInit();
			this.guideVolumeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.guideVolumeNumericUpDown)).BeginInit();
			this.fontGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).BeginInit();
			this.subEnabledGroupBox.SuspendLayout();
			this.signEnabledGroupBox.SuspendLayout();
			this.timeShiftGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeShiftNumericUpDown)).BeginInit();
			this.fullScreenGroupBox.SuspendLayout();
			this.subPositionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// videoVolumeGroupBox
			// 
			this.videoVolumeGroupBox.Controls.Add(this.videoMuteCheckBox);
			this.videoVolumeGroupBox.Controls.Add(this.videoVolumeLabel);
			this.videoVolumeGroupBox.Controls.Add(this.videoVolumeNumericUpDown);
			this.videoVolumeGroupBox.Location = new System.Drawing.Point(12, 63);
			this.videoVolumeGroupBox.Name = "videoVolumeGroupBox";
			this.videoVolumeGroupBox.Size = new System.Drawing.Size(84, 70);
			this.videoVolumeGroupBox.TabIndex = 2;
			this.videoVolumeGroupBox.TabStop = false;
			this.videoVolumeGroupBox.Text = "ビデオの音量";
			// 
			// videoMuteCheckBox
			// 
			this.videoMuteCheckBox.AutoSize = true;
			this.videoMuteCheckBox.Location = new System.Drawing.Point(6, 43);
			this.videoMuteCheckBox.Name = "videoMuteCheckBox";
			this.videoMuteCheckBox.Size = new System.Drawing.Size(57, 16);
			this.videoMuteCheckBox.TabIndex = 2;
			this.videoMuteCheckBox.Text = "ミュート";
			this.videoMuteCheckBox.UseVisualStyleBackColor = true;
			this.videoMuteCheckBox.CheckedChanged += new System.EventHandler(this.videoMuteCheckBox_CheckedChanged);
			// 
			// videoVolumeLabel
			// 
			this.videoVolumeLabel.AutoSize = true;
			this.videoVolumeLabel.Location = new System.Drawing.Point(52, 20);
			this.videoVolumeLabel.Name = "videoVolumeLabel";
			this.videoVolumeLabel.Size = new System.Drawing.Size(17, 12);
			this.videoVolumeLabel.TabIndex = 1;
			this.videoVolumeLabel.Text = "％";
			// 
			// videoVolumeNumericUpDown
			// 
			this.videoVolumeNumericUpDown.Location = new System.Drawing.Point(6, 18);
			this.videoVolumeNumericUpDown.Name = "videoVolumeNumericUpDown";
			this.videoVolumeNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.videoVolumeNumericUpDown.TabIndex = 0;
			this.videoVolumeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// guideVolumeGroupBox
			// 
			this.guideVolumeGroupBox.Controls.Add(this.guideMuteCheckBox);
			this.guideVolumeGroupBox.Controls.Add(this.guideVolumeLabel);
			this.guideVolumeGroupBox.Controls.Add(this.guideVolumeNumericUpDown);
			this.guideVolumeGroupBox.Location = new System.Drawing.Point(102, 63);
			this.guideVolumeGroupBox.Name = "guideVolumeGroupBox";
			this.guideVolumeGroupBox.Size = new System.Drawing.Size(110, 70);
			this.guideVolumeGroupBox.TabIndex = 3;
			this.guideVolumeGroupBox.TabStop = false;
			this.guideVolumeGroupBox.Text = "音声ガイドの音量";
			// 
			// guideMuteCheckBox
			// 
			this.guideMuteCheckBox.AutoSize = true;
			this.guideMuteCheckBox.Location = new System.Drawing.Point(6, 43);
			this.guideMuteCheckBox.Name = "guideMuteCheckBox";
			this.guideMuteCheckBox.Size = new System.Drawing.Size(57, 16);
			this.guideMuteCheckBox.TabIndex = 2;
			this.guideMuteCheckBox.Text = "ミュート";
			this.guideMuteCheckBox.UseVisualStyleBackColor = true;
			this.guideMuteCheckBox.CheckedChanged += new System.EventHandler(this.guideMuteCheckBox_CheckedChanged);
			// 
			// guideVolumeLabel
			// 
			this.guideVolumeLabel.AutoSize = true;
			this.guideVolumeLabel.Location = new System.Drawing.Point(52, 20);
			this.guideVolumeLabel.Name = "guideVolumeLabel";
			this.guideVolumeLabel.Size = new System.Drawing.Size(17, 12);
			this.guideVolumeLabel.TabIndex = 1;
			this.guideVolumeLabel.Text = "％";
			// 
			// guideVolumeNumericUpDown
			// 
			this.guideVolumeNumericUpDown.Location = new System.Drawing.Point(6, 18);
			this.guideVolumeNumericUpDown.Name = "guideVolumeNumericUpDown";
			this.guideVolumeNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.guideVolumeNumericUpDown.TabIndex = 0;
			this.guideVolumeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// fontGroupBox
			// 
			this.fontGroupBox.Controls.Add(this.fontSizeLabel);
			this.fontGroupBox.Controls.Add(this.fontSizeNumericUpDown);
			this.fontGroupBox.Controls.Add(this.fontFamilyComboBox);
			this.fontGroupBox.Location = new System.Drawing.Point(12, 190);
			this.fontGroupBox.Name = "fontGroupBox";
			this.fontGroupBox.Size = new System.Drawing.Size(200, 70);
			this.fontGroupBox.TabIndex = 5;
			this.fontGroupBox.TabStop = false;
			this.fontGroupBox.Text = "字幕のフォント";
			// 
			// fontSizeLabel
			// 
			this.fontSizeLabel.AutoSize = true;
			this.fontSizeLabel.Location = new System.Drawing.Point(52, 46);
			this.fontSizeLabel.Name = "fontSizeLabel";
			this.fontSizeLabel.Size = new System.Drawing.Size(15, 12);
			this.fontSizeLabel.TabIndex = 2;
			this.fontSizeLabel.Text = "pt";
			// 
			// fontSizeNumericUpDown
			// 
			this.fontSizeNumericUpDown.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.fontSizeNumericUpDown.Location = new System.Drawing.Point(6, 44);
			this.fontSizeNumericUpDown.Maximum = new decimal(new int[] {
            72,
            0,
            0,
            0});
			this.fontSizeNumericUpDown.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.fontSizeNumericUpDown.Name = "fontSizeNumericUpDown";
			this.fontSizeNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.fontSizeNumericUpDown.TabIndex = 1;
			this.fontSizeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontSizeNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			// 
			// fontFamilyComboBox
			// 
			this.fontFamilyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontFamilyComboBox.FormattingEnabled = true;
			this.fontFamilyComboBox.Location = new System.Drawing.Point(6, 18);
			this.fontFamilyComboBox.Name = "fontFamilyComboBox";
			this.fontFamilyComboBox.Size = new System.Drawing.Size(180, 20);
			this.fontFamilyComboBox.TabIndex = 0;
			// 
			// subEnabledGroupBox
			// 
			this.subEnabledGroupBox.Controls.Add(this.subEnabledCheckBox);
			this.subEnabledGroupBox.Location = new System.Drawing.Point(12, 12);
			this.subEnabledGroupBox.Name = "subEnabledGroupBox";
			this.subEnabledGroupBox.Size = new System.Drawing.Size(84, 45);
			this.subEnabledGroupBox.TabIndex = 0;
			this.subEnabledGroupBox.TabStop = false;
			this.subEnabledGroupBox.Text = "字幕の有無";
			// 
			// subEnabledCheckBox
			// 
			this.subEnabledCheckBox.AutoSize = true;
			this.subEnabledCheckBox.Location = new System.Drawing.Point(6, 18);
			this.subEnabledCheckBox.Name = "subEnabledCheckBox";
			this.subEnabledCheckBox.Size = new System.Drawing.Size(48, 16);
			this.subEnabledCheckBox.TabIndex = 0;
			this.subEnabledCheckBox.Text = "有効";
			this.subEnabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// signEnabledGroupBox
			// 
			this.signEnabledGroupBox.Controls.Add(this.signEnabledCheckBox);
			this.signEnabledGroupBox.Location = new System.Drawing.Point(102, 12);
			this.signEnabledGroupBox.Name = "signEnabledGroupBox";
			this.signEnabledGroupBox.Size = new System.Drawing.Size(110, 45);
			this.signEnabledGroupBox.TabIndex = 1;
			this.signEnabledGroupBox.TabStop = false;
			this.signEnabledGroupBox.Text = "手話映像の有無";
			// 
			// signEnabledCheckBox
			// 
			this.signEnabledCheckBox.AutoSize = true;
			this.signEnabledCheckBox.Location = new System.Drawing.Point(6, 18);
			this.signEnabledCheckBox.Name = "signEnabledCheckBox";
			this.signEnabledCheckBox.Size = new System.Drawing.Size(48, 16);
			this.signEnabledCheckBox.TabIndex = 0;
			this.signEnabledCheckBox.Text = "有効";
			this.signEnabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// timeShiftGroupBox
			// 
			this.timeShiftGroupBox.Controls.Add(this.timeShiftLabel);
			this.timeShiftGroupBox.Controls.Add(this.timeShiftNumericUpDown);
			this.timeShiftGroupBox.Location = new System.Drawing.Point(12, 266);
			this.timeShiftGroupBox.Name = "timeShiftGroupBox";
			this.timeShiftGroupBox.Size = new System.Drawing.Size(84, 45);
			this.timeShiftGroupBox.TabIndex = 6;
			this.timeShiftGroupBox.TabStop = false;
			this.timeShiftGroupBox.Text = "タイムシフト";
			// 
			// timeShiftLabel
			// 
			this.timeShiftLabel.AutoSize = true;
			this.timeShiftLabel.Location = new System.Drawing.Point(52, 20);
			this.timeShiftLabel.Name = "timeShiftLabel";
			this.timeShiftLabel.Size = new System.Drawing.Size(17, 12);
			this.timeShiftLabel.TabIndex = 1;
			this.timeShiftLabel.Text = "秒";
			// 
			// timeShiftNumericUpDown
			// 
			this.timeShiftNumericUpDown.DecimalPlaces = 1;
			this.timeShiftNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.timeShiftNumericUpDown.Location = new System.Drawing.Point(6, 18);
			this.timeShiftNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.timeShiftNumericUpDown.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
			this.timeShiftNumericUpDown.Name = "timeShiftNumericUpDown";
			this.timeShiftNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.timeShiftNumericUpDown.TabIndex = 0;
			this.timeShiftNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(66, 322);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 8;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(147, 322);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// fullScreenGroupBox
			// 
			this.fullScreenGroupBox.Controls.Add(this.fullScreenEnabledCheckBox);
			this.fullScreenGroupBox.Location = new System.Drawing.Point(102, 266);
			this.fullScreenGroupBox.Name = "fullScreenGroupBox";
			this.fullScreenGroupBox.Size = new System.Drawing.Size(110, 45);
			this.fullScreenGroupBox.TabIndex = 7;
			this.fullScreenGroupBox.TabStop = false;
			this.fullScreenGroupBox.Text = "全画面表示";
			// 
			// fullScreenEnabledCheckBox
			// 
			this.fullScreenEnabledCheckBox.AutoSize = true;
			this.fullScreenEnabledCheckBox.Location = new System.Drawing.Point(6, 19);
			this.fullScreenEnabledCheckBox.Name = "fullScreenEnabledCheckBox";
			this.fullScreenEnabledCheckBox.Size = new System.Drawing.Size(48, 16);
			this.fullScreenEnabledCheckBox.TabIndex = 0;
			this.fullScreenEnabledCheckBox.Text = "有効";
			this.fullScreenEnabledCheckBox.UseVisualStyleBackColor = true;
			// 
			// subPositionGroupBox
			// 
			this.subPositionGroupBox.Controls.Add(this.aroundSubbedRadioButton);
			this.subPositionGroupBox.Controls.Add(this.overlayingSubbedRadioButton);
			this.subPositionGroupBox.Location = new System.Drawing.Point(12, 139);
			this.subPositionGroupBox.Name = "subPositionGroupBox";
			this.subPositionGroupBox.Size = new System.Drawing.Size(200, 45);
			this.subPositionGroupBox.TabIndex = 4;
			this.subPositionGroupBox.TabStop = false;
			this.subPositionGroupBox.Text = "字幕の表示位置";
			// 
			// aroundSubbedRadioButton
			// 
			this.aroundSubbedRadioButton.AutoSize = true;
			this.aroundSubbedRadioButton.Location = new System.Drawing.Point(100, 18);
			this.aroundSubbedRadioButton.Name = "aroundSubbedRadioButton";
			this.aroundSubbedRadioButton.Size = new System.Drawing.Size(80, 16);
			this.aroundSubbedRadioButton.TabIndex = 1;
			this.aroundSubbedRadioButton.TabStop = true;
			this.aroundSubbedRadioButton.Text = "周囲に表示";
			this.aroundSubbedRadioButton.UseVisualStyleBackColor = true;
			// 
			// overlayingSubbedRadioButton
			// 
			this.overlayingSubbedRadioButton.AutoSize = true;
			this.overlayingSubbedRadioButton.Location = new System.Drawing.Point(6, 18);
			this.overlayingSubbedRadioButton.Name = "overlayingSubbedRadioButton";
			this.overlayingSubbedRadioButton.Size = new System.Drawing.Size(88, 16);
			this.overlayingSubbedRadioButton.TabIndex = 0;
			this.overlayingSubbedRadioButton.TabStop = true;
			this.overlayingSubbedRadioButton.Text = "映像に重ねる";
			this.overlayingSubbedRadioButton.UseVisualStyleBackColor = true;
			// 
			// ViewerConfigForm
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(234, 357);
			this.Controls.Add(this.subPositionGroupBox);
			this.Controls.Add(this.fullScreenGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.timeShiftGroupBox);
			this.Controls.Add(this.signEnabledGroupBox);
			this.Controls.Add(this.subEnabledGroupBox);
			this.Controls.Add(this.fontGroupBox);
			this.Controls.Add(this.guideVolumeGroupBox);
			this.Controls.Add(this.videoVolumeGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewerConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "設定";
			this.videoVolumeGroupBox.ResumeLayout(false);
			this.videoVolumeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.videoVolumeNumericUpDown)).EndInit();
			this.guideVolumeGroupBox.ResumeLayout(false);
			this.guideVolumeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.guideVolumeNumericUpDown)).EndInit();
			this.fontGroupBox.ResumeLayout(false);
			this.fontGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).EndInit();
			this.subEnabledGroupBox.ResumeLayout(false);
			this.subEnabledGroupBox.PerformLayout();
			this.signEnabledGroupBox.ResumeLayout(false);
			this.signEnabledGroupBox.PerformLayout();
			this.timeShiftGroupBox.ResumeLayout(false);
			this.timeShiftGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeShiftNumericUpDown)).EndInit();
			this.fullScreenGroupBox.ResumeLayout(false);
			this.fullScreenGroupBox.PerformLayout();
			this.subPositionGroupBox.ResumeLayout(false);
			this.subPositionGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
