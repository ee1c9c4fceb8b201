/*
 * Shows a dialog where the user chooses which rows to shift in time, whether locked rows are
 * included, and a signed span of hours, minutes, seconds and a final sub-second or frame field.
 * The constructor sets that final field's separator and maximum from the time code, and disables
 * the options that cannot apply. After the dialog closes, the caller reads Subject,
 * IncludesLockedRows and ShiftedSpan. ShiftedSpan rebuilds a time string from the controls and
 * parses it with the same time code. The button handler goes the other way: it formats the span
 * from the start time to the playback position and splits it back into the controls with a regex.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using SeldaVex;
using BrariDex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
	/// <summary>
	/// Dialog for shifting the time of rows.
	/// </summary>
	public class TimeShiftForm : System.Windows.Forms.Form
	{
		#region オペレータ

		/// <summary>
		/// Chooses the time string format in both directions, so ToTimeString and FromTimeString
		/// agree on the layout of the final field.
		/// </summary>
		protected TimeCode timeCode;
		protected DshowControler dshow;
		/// <summary>
		/// When this is empty, the constructor disables the button that measures from it.
		/// </summary>
		protected PlayTime startTime;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox subjectGroupBox;
		private System.Windows.Forms.RadioButton allRowsRadioButton;
		private System.Windows.Forms.RadioButton selectedRowsAndLaterRadioButton;
		private System.Windows.Forms.RadioButton selectedRowsRadioButton;
		private System.Windows.Forms.GroupBox shiftedSpanGroupBox;
		private System.Windows.Forms.NumericUpDown hoursNumericUpDown;
		private System.Windows.Forms.NumericUpDown framesNumericUpDown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown secondsNumericUpDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown minutesNumericUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton plusRadioButton;
		private System.Windows.Forms.RadioButton minusRadioButton;
		private System.Windows.Forms.Button takeStartToCurrentPositionButton;
		private System.Windows.Forms.CheckBox includesLockedRowsCheckBox;
		private System.Windows.Forms.FlowLayoutPanel valueSignFlowLayoutPanel;

		public TimeShiftForm( TimeCode _timeCode, bool _isSelectedRows, PlayTime _startTime, DshowControler _dshow )
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				this.InitializeComponent();
			
				// Starts on all rows, because the two selected-row options may be disabled below.
				this.allRowsRadioButton.Checked = true;

				this.timeCode = _timeCode;
				this.dshow    = _dshow;
				this.startTime = _startTime;

				// In MilliSeconds mode the final field holds thousandths of a second, so it is
				// written after a "." and allows 0 to 999.
				if( this.timeCode == TimeCode.MilliSeconds )
				{
					this.label3.Text = ".";
					this.framesNumericUpDown.Width = 40;
					this.framesNumericUpDown.Maximum = 999;
				}
				else if( this.timeCode == TimeCode.DeciSeconds )
				{
					this.label3.Text = ".";
					this.framesNumericUpDown.Width = 30;
					this.framesNumericUpDown.Maximum = 9;
				}
				else
				{
					this.label3.Text = ":";
					this.framesNumericUpDown.Width = 35;
					// Frame-based codes cap the final field at one less than the frames per
					// second, for example 0 to 23 at 24 fps; any other frame code falls through to
					// 29.
					if( this.timeCode == TimeCode.NonDropFrames24_0 || this.timeCode == TimeCode.NonDropFrames23_976 )
					{
						this.framesNumericUpDown.Maximum = 23;
					}
					else if( this.timeCode == TimeCode.NonDropFrames25_0 )
					{
						this.framesNumericUpDown.Maximum = 24;
					}
					else
					{
						this.framesNumericUpDown.Maximum = 29;
					}
				}

				// Without a selection, only the all-rows option can be chosen.
				if( !_isSelectedRows )
				{
					this.selectedRowsRadioButton.Enabled = false;
					this.selectedRowsAndLaterRadioButton.Enabled = false;
				}

				if( this.startTime.IsEmpty() )
				{
					this.takeStartToCurrentPositionButton.Enabled = false;
				}

			}
			catch( Exception err )
			{
				ErrMsg.Show( err, Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod() );
			}
		}

		/// <summary>
		/// Returns None only if no subject radio button is checked, or if reading them throws.
		/// </summary>
		public TimeShiftSubject Subject
		{
			get
			{
				try
				{
					if( this.selectedRowsRadioButton.Checked )
					{
						return TimeShiftSubject.SelectedRows;
					}
					else if( this.selectedRowsAndLaterRadioButton.Checked )
					{
						return TimeShiftSubject.SelectedRowAndLater;
					}
					else if( this.allRowsRadioButton.Checked )
					{
						return TimeShiftSubject.AllRows;
					}
					else
					{
						return TimeShiftSubject.None;
					}
				}
				catch( Exception err )
				{
					ErrMsg.Show( err, Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod() );
					return TimeShiftSubject.None;
				}
			}
		}

		public bool IncludesLockedRows
		{
			get
			{
				try
				{
					return this.includesLockedRowsCheckBox.Checked;
				}
				catch( Exception err )
				{
					ErrMsg.Show( err, Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod() );
					return false;
				}
			}
		}

		public TimeSpan ShiftedSpan
		{
			get
			{
				try
				{
					string sign;
					if( this.minusRadioButton.Checked )
					{
						sign = "-";
					}
					else
					{
						sign = String.Empty;
					}

					// Zero-padding keeps each field at a fixed digit count; for example minus, 1
					// h, 2 m, 3 s and 7 ms gives "-01:02:03.007".
					if( this.timeCode == TimeCode.MilliSeconds )
					{
						return
							TimeSpan.FromTimeString
							(
							sign +
							((int) this.hoursNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.minutesNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.secondsNumericUpDown.Value).ToString("D2") + "." +
							((int) this.framesNumericUpDown.Value).ToString("D3"),
							this.timeCode
							);
					}
					else if( this.timeCode == TimeCode.DeciSeconds )
					{
						return
							TimeSpan.FromTimeString
							(
							sign +
							((int) this.hoursNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.minutesNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.secondsNumericUpDown.Value).ToString("D2") + "." +
							((int) this.framesNumericUpDown.Value).ToString("D1"),
							this.timeCode
							);
					}
					else
					{
						// Frame codes use ":" before the two-digit frame count; for example 0 h, 0
						// m, 5 s and frame 12 gives "00:00:05:12".
						return
							TimeSpan.FromTimeString
							(
							sign +
							((int) this.hoursNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.minutesNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.secondsNumericUpDown.Value).ToString("D2") + ":" +
							((int) this.framesNumericUpDown.Value).ToString("D2"),
							this.timeCode
							);
					}
				}
				catch( Exception err )
				{
					ErrMsg.Show( err, Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod() );
					// On a parse or control failure, the error is shown and no shift is applied.
					return TimeSpan.Zero;
				}
			}
		}


		#endregion

		#region オペレーション
		

		private void takeStartToCurrentPositionButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The difference can be negative when the position is before the start;
				// ToTimeString then carries a leading "-", which the regex captures.
				TimeSpan shiftedSpan = dshow.ShiftedCurrentPosition - startTime;
				string timeString = shiftedSpan.ToTimeString( this.timeCode );
				Regex GetSpanRegex;

				// Group 1 is the sign, groups 2 to 4 are hours, minutes and seconds, and group 5
				// is the final field in the format chosen by the time code.
				if( this.timeCode == TimeCode.MilliSeconds )
				{
					GetSpanRegex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}).([0-9]{3})$");
				}
				else if( this.timeCode == TimeCode.DeciSeconds )
				{
					GetSpanRegex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}).([0-9]{1})$");
				}
				else
				{
					GetSpanRegex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}):([0-2]{1}[0-9]{1})$");
				}
				Match spanMatch = GetSpanRegex.Match(timeString);
				// If the string does not match, the controls keep their previous values.
				if( spanMatch.Success )
				{
					//	符号
					if( spanMatch.Groups[1].Length > 0 )
					{
						// Both sign buttons are set explicitly so exactly one is checked.
						this.minusRadioButton.Checked = true;
						this.plusRadioButton.Checked = false;
					}
					else
					{
						this.plusRadioButton.Checked = true;
						this.minusRadioButton.Checked = false;
					}
					// The hours group accepts any number of digits, and a value above a control's
					// Maximum makes the setter throw; the catch below reports that.
					this.hoursNumericUpDown.Value = (decimal)int.Parse(spanMatch.Groups[2].Value);
					this.minutesNumericUpDown.Value = (decimal)int.Parse(spanMatch.Groups[3].Value);
					this.secondsNumericUpDown.Value = (decimal)int.Parse(spanMatch.Groups[4].Value);
					this.framesNumericUpDown.Value = (decimal)int.Parse(spanMatch.Groups[5].Value);
				}
			}
			catch( Exception err )
			{
				ErrMsg.Show( err, Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod() );
			}		
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeShiftForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.subjectGroupBox = new System.Windows.Forms.GroupBox();
			this.includesLockedRowsCheckBox = new System.Windows.Forms.CheckBox();
			this.allRowsRadioButton = new System.Windows.Forms.RadioButton();
			this.selectedRowsAndLaterRadioButton = new System.Windows.Forms.RadioButton();
			this.selectedRowsRadioButton = new System.Windows.Forms.RadioButton();
			this.shiftedSpanGroupBox = new System.Windows.Forms.GroupBox();
			this.valueSignFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.minusRadioButton = new System.Windows.Forms.RadioButton();
			this.plusRadioButton = new System.Windows.Forms.RadioButton();
			this.takeStartToCurrentPositionButton = new System.Windows.Forms.Button();
			this.framesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.secondsNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.minutesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.hoursNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.subjectGroupBox.SuspendLayout();
			this.shiftedSpanGroupBox.SuspendLayout();
			this.valueSignFlowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.framesNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursNumericUpDown)).BeginInit();
			this.SuspendLayout();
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
			// subjectGroupBox
			// 
			resources.ApplyResources(this.subjectGroupBox, "subjectGroupBox");
			this.subjectGroupBox.Controls.Add(this.includesLockedRowsCheckBox);
			this.subjectGroupBox.Controls.Add(this.allRowsRadioButton);
			this.subjectGroupBox.Controls.Add(this.selectedRowsAndLaterRadioButton);
			this.subjectGroupBox.Controls.Add(this.selectedRowsRadioButton);
			this.subjectGroupBox.Name = "subjectGroupBox";
			this.subjectGroupBox.TabStop = false;
			// 
			// includesLockedRowsCheckBox
			// 
			resources.ApplyResources(this.includesLockedRowsCheckBox, "includesLockedRowsCheckBox");
			this.includesLockedRowsCheckBox.Checked = true;
			this.includesLockedRowsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.includesLockedRowsCheckBox.Name = "includesLockedRowsCheckBox";
			this.includesLockedRowsCheckBox.UseVisualStyleBackColor = true;
			// 
			// allRowsRadioButton
			// 
			resources.ApplyResources(this.allRowsRadioButton, "allRowsRadioButton");
			this.allRowsRadioButton.Name = "allRowsRadioButton";
			this.allRowsRadioButton.TabStop = true;
			this.allRowsRadioButton.UseVisualStyleBackColor = true;
			// 
			// selectedRowsAndLaterRadioButton
			// 
			resources.ApplyResources(this.selectedRowsAndLaterRadioButton, "selectedRowsAndLaterRadioButton");
			this.selectedRowsAndLaterRadioButton.Name = "selectedRowsAndLaterRadioButton";
			this.selectedRowsAndLaterRadioButton.TabStop = true;
			this.selectedRowsAndLaterRadioButton.UseVisualStyleBackColor = true;
			// 
			// selectedRowsRadioButton
			// 
			resources.ApplyResources(this.selectedRowsRadioButton, "selectedRowsRadioButton");
			this.selectedRowsRadioButton.Name = "selectedRowsRadioButton";
			this.selectedRowsRadioButton.TabStop = true;
			this.selectedRowsRadioButton.UseVisualStyleBackColor = true;
			// 
			// shiftedSpanGroupBox
			// 
			resources.ApplyResources(this.shiftedSpanGroupBox, "shiftedSpanGroupBox");
			this.shiftedSpanGroupBox.Controls.Add(this.valueSignFlowLayoutPanel);
			this.shiftedSpanGroupBox.Controls.Add(this.takeStartToCurrentPositionButton);
			this.shiftedSpanGroupBox.Controls.Add(this.framesNumericUpDown);
			this.shiftedSpanGroupBox.Controls.Add(this.label3);
			this.shiftedSpanGroupBox.Controls.Add(this.secondsNumericUpDown);
			this.shiftedSpanGroupBox.Controls.Add(this.label2);
			this.shiftedSpanGroupBox.Controls.Add(this.minutesNumericUpDown);
			this.shiftedSpanGroupBox.Controls.Add(this.label1);
			this.shiftedSpanGroupBox.Controls.Add(this.hoursNumericUpDown);
			this.shiftedSpanGroupBox.Name = "shiftedSpanGroupBox";
			this.shiftedSpanGroupBox.TabStop = false;
			// 
			// valueSignFlowLayoutPanel
			// 
			this.valueSignFlowLayoutPanel.Controls.Add(this.minusRadioButton);
			this.valueSignFlowLayoutPanel.Controls.Add(this.plusRadioButton);
			resources.ApplyResources(this.valueSignFlowLayoutPanel, "valueSignFlowLayoutPanel");
			this.valueSignFlowLayoutPanel.Name = "valueSignFlowLayoutPanel";
			// 
			// minusRadioButton
			// 
			resources.ApplyResources(this.minusRadioButton, "minusRadioButton");
			this.minusRadioButton.Name = "minusRadioButton";
			this.minusRadioButton.UseVisualStyleBackColor = true;
			// 
			// plusRadioButton
			// 
			resources.ApplyResources(this.plusRadioButton, "plusRadioButton");
			this.plusRadioButton.Checked = true;
			this.plusRadioButton.Name = "plusRadioButton";
			this.plusRadioButton.TabStop = true;
			this.plusRadioButton.UseVisualStyleBackColor = true;
			// 
			// takeStartToCurrentPositionButton
			// 
			resources.ApplyResources(this.takeStartToCurrentPositionButton, "takeStartToCurrentPositionButton");
			this.takeStartToCurrentPositionButton.Name = "takeStartToCurrentPositionButton";
			this.takeStartToCurrentPositionButton.UseVisualStyleBackColor = true;
			this.takeStartToCurrentPositionButton.Click += new System.EventHandler(this.takeStartToCurrentPositionButton_Click);
			// 
			// framesNumericUpDown
			// 
			resources.ApplyResources(this.framesNumericUpDown, "framesNumericUpDown");
			this.framesNumericUpDown.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.framesNumericUpDown.Name = "framesNumericUpDown";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// secondsNumericUpDown
			// 
			resources.ApplyResources(this.secondsNumericUpDown, "secondsNumericUpDown");
			this.secondsNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.secondsNumericUpDown.Name = "secondsNumericUpDown";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// minutesNumericUpDown
			// 
			resources.ApplyResources(this.minutesNumericUpDown, "minutesNumericUpDown");
			this.minutesNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.minutesNumericUpDown.Name = "minutesNumericUpDown";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// hoursNumericUpDown
			// 
			resources.ApplyResources(this.hoursNumericUpDown, "hoursNumericUpDown");
			this.hoursNumericUpDown.Name = "hoursNumericUpDown";
			// 
			// TimeShiftForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.shiftedSpanGroupBox);
			this.Controls.Add(this.subjectGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeShiftForm";
			this.ShowIcon = false;
			this.subjectGroupBox.ResumeLayout(false);
			this.subjectGroupBox.PerformLayout();
			this.shiftedSpanGroupBox.ResumeLayout(false);
			this.shiftedSpanGroupBox.PerformLayout();
			this.valueSignFlowLayoutPanel.ResumeLayout(false);
			this.valueSignFlowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.framesNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
