/*
 * Dialog that gathers renumbering options: the starting row, which lock state to target, whether
 * empty-text rows are excluded, and the first ID. The OK and Cancel buttons close it through their
 * DialogResult, and the public properties turn the current control state into those options.
 */
namespace ObneVel
{
	using System;
	using System.Windows.Forms;

	public class RenumberForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Button okButton;
		private Button cancelButton;
		private GroupBox targetGroupBox;
		private RadioButton fromFirstSubtitleRadioButton;
		private RadioButton fromSelectedSubtitleRadioButton;
		private GroupBox firstIdGroupBox;
		private NumericUpDown firstIdNumericUpDown;
		private GroupBox rangeGroupBox;
		private RadioButton bothLockedUnlockedSubtitlesRadioButton;
		private RadioButton onlyLockedSubtitlesRadioButton;
		private RadioButton onlyUnlockedSubtitlesRadioButton;
		private CheckBox excludesEmptyTextRowsCheckBox;

		public RenumberForm()
		{
			this.InitializeComponent();
		}

		public RenumberRange Range
		{
			get
			{
				// Any state other than the selected-row button being checked yields FromFirstRow.
				if (!this.fromSelectedSubtitleRadioButton.Checked)
				{
					return RenumberRange.FromFirstRow;
				}

				return RenumberRange.FromSelectedRow;
			}
		}

		public RenumberTarget Target
		{
			get
			{
				// Unlocked is tested before locked, and both is the fallback.
				if (this.onlyUnlockedSubtitlesRadioButton.Checked)
				{
					return RenumberTarget.OnlyUnlocked;
				}

				if (this.onlyLockedSubtitlesRadioButton.Checked)
				{
					return RenumberTarget.OnlyLocked;
				}

				return RenumberTarget.BothLockedAndUnlocked;
			}
		}

		public bool ExcludesEmptyTextRows
		{
			get
			{
				return this.excludesEmptyTextRowsCheckBox.Checked;
			}
		}

		public int FirstId
		{
			get
			{
				// The control's range is 0 to 9999 with no decimal places, starting at 1, so the
				// cast cannot overflow.
				return (int)this.firstIdNumericUpDown.Value;
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenumberForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.targetGroupBox = new System.Windows.Forms.GroupBox();
			this.onlyLockedSubtitlesRadioButton = new System.Windows.Forms.RadioButton();
			this.onlyUnlockedSubtitlesRadioButton = new System.Windows.Forms.RadioButton();
			this.bothLockedUnlockedSubtitlesRadioButton = new System.Windows.Forms.RadioButton();
			this.fromFirstSubtitleRadioButton = new System.Windows.Forms.RadioButton();
			this.fromSelectedSubtitleRadioButton = new System.Windows.Forms.RadioButton();
			this.firstIdGroupBox = new System.Windows.Forms.GroupBox();
			this.firstIdNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.rangeGroupBox = new System.Windows.Forms.GroupBox();
			this.excludesEmptyTextRowsCheckBox = new System.Windows.Forms.CheckBox();
			this.targetGroupBox.SuspendLayout();
			this.firstIdGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.firstIdNumericUpDown)).BeginInit();
			this.rangeGroupBox.SuspendLayout();
			this.SuspendLayout();

			// okButton
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;

			// cancelButton
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;

			// targetGroupBox
			resources.ApplyResources(this.targetGroupBox, "targetGroupBox");
			this.targetGroupBox.Controls.Add(this.onlyLockedSubtitlesRadioButton);
			this.targetGroupBox.Controls.Add(this.onlyUnlockedSubtitlesRadioButton);
			this.targetGroupBox.Controls.Add(this.bothLockedUnlockedSubtitlesRadioButton);
			this.targetGroupBox.Name = "targetGroupBox";
			this.targetGroupBox.TabStop = false;

			// onlyLockedSubtitlesRadioButton
			resources.ApplyResources(this.onlyLockedSubtitlesRadioButton, "onlyLockedSubtitlesRadioButton");
			this.onlyLockedSubtitlesRadioButton.Name = "onlyLockedSubtitlesRadioButton";
			this.onlyLockedSubtitlesRadioButton.UseVisualStyleBackColor = true;

			// onlyUnlockedSubtitlesRadioButton
			resources.ApplyResources(this.onlyUnlockedSubtitlesRadioButton, "onlyUnlockedSubtitlesRadioButton");
			this.onlyUnlockedSubtitlesRadioButton.Name = "onlyUnlockedSubtitlesRadioButton";
			this.onlyUnlockedSubtitlesRadioButton.UseVisualStyleBackColor = true;

			// bothLockedUnlockedSubtitlesRadioButton
			resources.ApplyResources(this.bothLockedUnlockedSubtitlesRadioButton, "bothLockedUnlockedSubtitlesRadioButton");
			this.bothLockedUnlockedSubtitlesRadioButton.Checked = true;
			this.bothLockedUnlockedSubtitlesRadioButton.Name = "bothLockedUnlockedSubtitlesRadioButton";
			this.bothLockedUnlockedSubtitlesRadioButton.TabStop = true;
			this.bothLockedUnlockedSubtitlesRadioButton.UseVisualStyleBackColor = true;

			// fromFirstSubtitleRadioButton
			resources.ApplyResources(this.fromFirstSubtitleRadioButton, "fromFirstSubtitleRadioButton");
			this.fromFirstSubtitleRadioButton.Checked = true;
			this.fromFirstSubtitleRadioButton.Name = "fromFirstSubtitleRadioButton";
			this.fromFirstSubtitleRadioButton.TabStop = true;
			this.fromFirstSubtitleRadioButton.UseVisualStyleBackColor = true;

			// fromSelectedSubtitleRadioButton
			resources.ApplyResources(this.fromSelectedSubtitleRadioButton, "fromSelectedSubtitleRadioButton");
			this.fromSelectedSubtitleRadioButton.Name = "fromSelectedSubtitleRadioButton";
			this.fromSelectedSubtitleRadioButton.UseVisualStyleBackColor = true;

			// firstIdGroupBox
			resources.ApplyResources(this.firstIdGroupBox, "firstIdGroupBox");
			this.firstIdGroupBox.Controls.Add(this.firstIdNumericUpDown);
			this.firstIdGroupBox.Name = "firstIdGroupBox";
			this.firstIdGroupBox.TabStop = false;

			// firstIdNumericUpDown
			resources.ApplyResources(this.firstIdNumericUpDown, "firstIdNumericUpDown");
			this.firstIdNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.firstIdNumericUpDown.Name = "firstIdNumericUpDown";
			this.firstIdNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });

			// rangeGroupBox
			resources.ApplyResources(this.rangeGroupBox, "rangeGroupBox");
			this.rangeGroupBox.Controls.Add(this.excludesEmptyTextRowsCheckBox);
			this.rangeGroupBox.Controls.Add(this.fromSelectedSubtitleRadioButton);
			this.rangeGroupBox.Controls.Add(this.fromFirstSubtitleRadioButton);
			this.rangeGroupBox.Name = "rangeGroupBox";
			this.rangeGroupBox.TabStop = false;

			// excludesEmptyTextRowsCheckBox
			resources.ApplyResources(this.excludesEmptyTextRowsCheckBox, "excludesEmptyTextRowsCheckBox");
			this.excludesEmptyTextRowsCheckBox.Name = "excludesEmptyTextRowsCheckBox";
			this.excludesEmptyTextRowsCheckBox.UseVisualStyleBackColor = true;

			// RenumberForm
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.rangeGroupBox);
			this.Controls.Add(this.firstIdGroupBox);
			this.Controls.Add(this.targetGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RenumberForm";
			this.ShowIcon = false;
			this.targetGroupBox.ResumeLayout(false);
			this.targetGroupBox.PerformLayout();
			this.firstIdGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.firstIdNumericUpDown)).EndInit();
			this.rangeGroupBox.ResumeLayout(false);
			this.rangeGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
