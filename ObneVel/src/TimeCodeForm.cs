/*
 * Lets the user pick a time code (milliseconds or one of several frame rates) and a frame unit,
 * and edit a current time shown in a time box. The constructor checks the buttons that match the
 * passed settings. Each time-code button's CheckedChanged handler then relabels the frame-unit
 * buttons with frame counts for that rate, enables or disables the groups, and calls
 * UpdateCurrentTimeGroupBox. That method hands the stored time, plus the TimeCode and FrameUnit
 * read back from the buttons, to the time box. The constructor, properties and handlers report
 * failures through ErrMsg instead of throwing.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using SeldaVex;

namespace ObneVel
{
	/// <summary>
	/// TimeCodeForm の概要の説明です。
	/// </summary>
	public class TimeCodeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the time passed to the constructor. Nothing reassigns it, so each time-code switch
		/// makes UpdateCurrentTimeGroupBox redraw this same time in the new format, replacing
		/// anything typed into the box.
		/// </summary>
		private PlayTime					newCurrentTime;


		#region コンポーネント デザイナ変数
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Carries DialogResult OK and is the form's AcceptButton, so Enter or a click sets the
		/// result to OK without any check of the typed time.
		/// </summary>
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// Holds the six time-code buttons; as siblings in one container they form one exclusive
		/// choice, and each has a CheckedChanged handler wired in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.GroupBox timeCodeGroupBox;
		private System.Windows.Forms.RadioButton nonDropFrames23_976RadioButton;
		private System.Windows.Forms.RadioButton dropFrames29_97RadioButton;
		private System.Windows.Forms.RadioButton nonDropFrames29_97RadioButton;
		/// <summary>
		/// Besides being a choice, this is the state the TimeCode getter falls back to when nothing
		/// matches.
		/// </summary>
		private System.Windows.Forms.RadioButton milliSecondsRadioButton;
		private System.Windows.Forms.GroupBox currentTimeGroupBox;
		/// <summary>
		/// Shows and edits the time; its Time property is what NewCurrentTime returns, not the
		/// newCurrentTime field.
		/// </summary>
		private ObneVel.TimeTextBox timeTextBox;
		/// <summary>
		/// Holds the four frame-unit buttons. None of them has a CheckedChanged handler, so
		/// changing only the unit does not reformat the time box.
		/// </summary>
		private System.Windows.Forms.GroupBox frameUnitGroupBox;
		private System.Windows.Forms.RadioButton secondRadioButton;
		private System.Windows.Forms.RadioButton halfSecondsRadioButton;
		/// <summary>
		/// This label and the half and second labels are rewritten for each time code with the
		/// frame count of a third, a half and a whole second, e.g. 10, 15 and 30 at 29.97.
		/// </summary>
		private System.Windows.Forms.RadioButton oneThirdSecondsRadioButton;
		private System.Windows.Forms.RadioButton frameRadioButton;
		private System.Windows.Forms.RadioButton nonDropFrames25_0RadioButton;
		private System.Windows.Forms.RadioButton nonDropFrames24_0RadioButton;

		#endregion コンポーネント デザイナ変数


		/// <summary>
		/// Builds the dialog from the caller's current settings. A DeciSeconds time code throws inside
		/// the try and is shown by ErrMsg, so the form still opens, but the frame-unit switch and
		/// the time box fill are skipped.
		/// </summary>
		public TimeCodeForm(TimeCode timeCode, FrameUnit frameUnit, PlayTime currentTime)
		{
		    try
		    {
				// Must run first: it creates the buttons and wires the CheckedChanged handlers
				// that the switch below triggers.
				InitializeComponent();
				// Setting Checked on a time-code button raises its handler, which relabels,
				// enables groups and already calls UpdateCurrentTimeGroupBox; the label lines here
				// write the same text the handler does.
				switch (timeCode)
				{
				case TimeCode.DeciSeconds:
					throw new InvalidOperationException();
				case TimeCode.MilliSeconds:
				    this.milliSecondsRadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					// Milliseconds has no frame step, so any passed unit is replaced by Normal to
					// match the button its handler checks.
					frameUnit = FrameUnit.Normal;
					break;
				case TimeCode.NonDropFrames29_97:
				    this.nonDropFrames29_97RadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					break;
				case TimeCode.DropFrames29_97:
				    this.dropFrames29_97RadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					break;
				case TimeCode.NonDropFrames23_976:
				    this.nonDropFrames23_976RadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "24 " + Properties.Resources.Frames;
					break;
				case TimeCode.NonDropFrames24_0:
					this.nonDropFrames24_0RadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "24 " + Properties.Resources.Frames;
					break;
				case TimeCode.NonDropFrames25_0:
					this.nonDropFrames25_0RadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "25 " + Properties.Resources.Frames;
					// The 25 fps handler disables the third and half buttons, so those two units
					// fall back to Normal here; Second is kept.
					if (frameUnit == FrameUnit.OneThirdSecond || frameUnit == FrameUnit.HalfSecond)
					{
						frameUnit = FrameUnit.Normal;
					}
					break;
                // Any other time code is treated like MilliSeconds, including forcing the unit to
                // Normal.
                default:
				    this.milliSecondsRadioButton.Checked = true;
					this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					frameUnit = FrameUnit.Normal;
                    break;
				}
				// Runs after the time-code switch so it sees the replaced unit; an unknown unit
				// checks no further button, and the FrameUnit getter then reports whatever is
				// checked, or Normal.
				switch (frameUnit)
				{
				case FrameUnit.Normal:
				    this.frameRadioButton.Checked = true;
					break;
				case FrameUnit.OneThirdSecond:
				    this.oneThirdSecondsRadioButton.Checked = true;
					break;
				case FrameUnit.HalfSecond:
				    this.halfSecondsRadioButton.Checked = true;
					break;
				case FrameUnit.Second:
				    this.secondRadioButton.Checked = true;
					break;
				}
				// Assigned only after both switches, so this call renders the time once with the
				// final time code and unit as read back from the buttons.
				newCurrentTime = currentTime;
				UpdateCurrentTimeGroupBox();
			}
			catch (Exception exception)
			{
			    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		public TimeCode	TimeCode
		{
		    get
		    {
		        try
		        {
					// Milliseconds is tested first and is also the result when no time-code button
					// is checked or an error occurs.
					if (this.milliSecondsRadioButton.Checked)
					{
						return TimeCode.MilliSeconds;
					}
					if (this.nonDropFrames29_97RadioButton.Checked)
					{
					    return TimeCode.NonDropFrames29_97;
					}
					else if (this.dropFrames29_97RadioButton.Checked)
					{
					    return TimeCode.DropFrames29_97;
					}
					else if (this.nonDropFrames23_976RadioButton.Checked)
					{
					    return TimeCode.NonDropFrames23_976;
					}
					else if (this.nonDropFrames24_0RadioButton.Checked)
					{
					    return TimeCode.NonDropFrames24_0;
					}
					else if (this.nonDropFrames25_0RadioButton.Checked)
					{
					    return TimeCode.NonDropFrames25_0;
					}
					else
					{
					    return TimeCode.MilliSeconds;
					}
				}
				catch (Exception exception)
				{
				    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				    return TimeCode.MilliSeconds;
				}
			}
		}


		/// <summary>
		/// When nothing is checked, or on error, the result is Normal.
		/// </summary>
		public FrameUnit FrameUnit
		{
		    get
		    {
		    	try
		        {
					if (this.frameRadioButton.Checked)
					{
						return FrameUnit.Normal;
					}
					else if (this.oneThirdSecondsRadioButton.Checked)
					{
					    return FrameUnit.OneThirdSecond;
					}
					else if (this.halfSecondsRadioButton.Checked)
					{
					    return FrameUnit.HalfSecond;
					}
					else if (this.secondRadioButton.Checked)
					{
					    return FrameUnit.Second;
					}
					else
					{
					    return FrameUnit.Normal;
					}
				}
				catch (Exception exception)
				{
				    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				    return FrameUnit.Normal;
				}
			}
		}


		public PlayTime NewCurrentTime
		{
		    get
		    {
		        try
		        {
				    // Reads the box, so the user's edits are returned; on error the result is
				    // PlayTime.Zero.
				    return this.timeTextBox.Time;
				}
				catch (Exception exception)
				{
				    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				    return PlayTime.Zero;
				}
			}
		}


		protected void UpdateCurrentTimeGroupBox()
		{
		    try
		    {
			    // TimeCode and FrameUnit are read from the radio buttons at call time, so this
			    // must only run once the buttons show the wanted state.
			    this.timeTextBox.SetTime(this.newCurrentTime, this.TimeCode, this.FrameUnit);
			}
			catch (Exception exception)
			{
			    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void milliSecondsRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				// CheckedChanged fires on both check and uncheck; acting only when checked means
				// the button being left does nothing and only the newly chosen one updates.
				if (this.milliSecondsRadioButton.Checked)
				{
					this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					// Forces the Frame unit and disables both groups, so in milliseconds mode
					// neither the unit nor the time can be edited. The third and half buttons keep
					// their own Enabled state; the 29.97, 23.976 and 24 handlers turn them back
					// on.
					this.frameRadioButton.Checked = true;
					this.frameUnitGroupBox.Enabled = false;
					this.currentTimeGroupBox.Enabled = false;
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void nonDropFrames29_97RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				if (this.nonDropFrames29_97RadioButton.Checked)
				{
				    this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					// Re-enables the frame-unit group that milliseconds disabled, and the third
					// and half buttons that 25 fps disabled.
					this.frameUnitGroupBox.Enabled = true;
					this.oneThirdSecondsRadioButton.Enabled = true;
					this.halfSecondsRadioButton.Enabled = true;
					this.currentTimeGroupBox.Enabled = true;
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void dropFrames29_97RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				if (this.dropFrames29_97RadioButton.Checked)
				{
				    // Same steps as non-drop 29.97; both rates use 10, 15 and 30 frames.
				    this.oneThirdSecondsRadioButton.Text = "10 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "15 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "30 " + Properties.Resources.Frames;
					this.frameUnitGroupBox.Enabled = true;
					this.oneThirdSecondsRadioButton.Enabled = true;
					this.halfSecondsRadioButton.Enabled = true;
					this.currentTimeGroupBox.Enabled = true;
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void nonDropFrames23_976RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				if (this.nonDropFrames23_976RadioButton.Checked)
				{
				    // Uses 8, 12 and 24 frames for a third, a half and a whole second.
				    this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "24 " + Properties.Resources.Frames;
					this.frameUnitGroupBox.Enabled = true;
					this.oneThirdSecondsRadioButton.Enabled = true;
					this.halfSecondsRadioButton.Enabled = true;
					this.currentTimeGroupBox.Enabled = true;
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void nonDropFrames24_0RadioButton_CheckedChanged(object sender, EventArgs e)
		{
		    try
		    {
				if (this.nonDropFrames24_0RadioButton.Checked)
				{
					// Identical to the 23.976 handler; only the button being tested differs.
					this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "24 " + Properties.Resources.Frames;
					this.frameUnitGroupBox.Enabled = true;
					this.oneThirdSecondsRadioButton.Enabled = true;
					this.halfSecondsRadioButton.Enabled = true;
					this.currentTimeGroupBox.Enabled = true;
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		private void nonDropFrames25_0RadioButton_CheckedChanged(object sender, EventArgs e)
		{
		    try
		    {
				if (this.nonDropFrames25_0RadioButton.Checked)
				{
				    // The labels read 8 and 12 as for 24 fps, but a third (8.33) or a half (12.5)
				    // of 25 frames is not a whole count, and those two buttons are disabled below.
				    this.oneThirdSecondsRadioButton.Text = "8 " + Properties.Resources.Frames;
					this.halfSecondsRadioButton.Text = "12 " + Properties.Resources.Frames;
					this.secondRadioButton.Text = "25 " + Properties.Resources.Frames;
					this.frameUnitGroupBox.Enabled = true;
					// Disables the third and half buttons, moving the check to Frame if either
					// of them was selected.
					if (this.oneThirdSecondsRadioButton.Checked || this.halfSecondsRadioButton.Checked)
					{
						this.frameRadioButton.Checked = true;
					}
					this.oneThirdSecondsRadioButton.Enabled = false;
					this.halfSecondsRadioButton.Enabled = false;
					this.currentTimeGroupBox.Enabled = true;
					// Runs after the check has moved to Frame, so the box is formatted with Normal
					// rather than a disabled unit.
					this.UpdateCurrentTimeGroupBox();
				}
			}
			catch (Exception exception)
			{
		        SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}


		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so in practice only base.Dispose does
			// work here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeCodeForm));
		    this.okButton = new System.Windows.Forms.Button();
		    this.cancelButton = new System.Windows.Forms.Button();
		    this.timeCodeGroupBox = new System.Windows.Forms.GroupBox();
		    this.nonDropFrames24_0RadioButton = new System.Windows.Forms.RadioButton();
		    this.nonDropFrames25_0RadioButton = new System.Windows.Forms.RadioButton();
		    this.milliSecondsRadioButton = new System.Windows.Forms.RadioButton();
		    this.nonDropFrames23_976RadioButton = new System.Windows.Forms.RadioButton();
		    this.dropFrames29_97RadioButton = new System.Windows.Forms.RadioButton();
		    this.nonDropFrames29_97RadioButton = new System.Windows.Forms.RadioButton();
		    this.currentTimeGroupBox = new System.Windows.Forms.GroupBox();
		    this.timeTextBox = new ObneVel.TimeTextBox();
		    this.frameUnitGroupBox = new System.Windows.Forms.GroupBox();
		    this.secondRadioButton = new System.Windows.Forms.RadioButton();
		    this.halfSecondsRadioButton = new System.Windows.Forms.RadioButton();
		    this.oneThirdSecondsRadioButton = new System.Windows.Forms.RadioButton();
		    this.frameRadioButton = new System.Windows.Forms.RadioButton();
		    this.timeCodeGroupBox.SuspendLayout();
		    this.currentTimeGroupBox.SuspendLayout();
		    this.frameUnitGroupBox.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.timeCodeGroupBox.Controls.Add(this.nonDropFrames24_0RadioButton);
			this.timeCodeGroupBox.Controls.Add(this.nonDropFrames25_0RadioButton);
			this.timeCodeGroupBox.Controls.Add(this.milliSecondsRadioButton);
			this.timeCodeGroupBox.Controls.Add(this.nonDropFrames23_976RadioButton);
			this.timeCodeGroupBox.Controls.Add(this.dropFrames29_97RadioButton);
			this.timeCodeGroupBox.Controls.Add(this.nonDropFrames29_97RadioButton);
			resources.ApplyResources(this.timeCodeGroupBox, "timeCodeGroupBox");
			this.timeCodeGroupBox.Name = "timeCodeGroupBox";
			this.timeCodeGroupBox.TabStop = false;
			resources.ApplyResources(this.nonDropFrames24_0RadioButton, "nonDropFrames24_0RadioButton");
			this.nonDropFrames24_0RadioButton.Name = "nonDropFrames24_0RadioButton";
			this.nonDropFrames24_0RadioButton.TabStop = true;
			this.nonDropFrames24_0RadioButton.UseVisualStyleBackColor = true;
			this.nonDropFrames24_0RadioButton.CheckedChanged += new System.EventHandler(this.nonDropFrames24_0RadioButton_CheckedChanged);
			resources.ApplyResources(this.nonDropFrames25_0RadioButton, "nonDropFrames25_0RadioButton");
			this.nonDropFrames25_0RadioButton.Name = "nonDropFrames25_0RadioButton";
			this.nonDropFrames25_0RadioButton.TabStop = true;
			this.nonDropFrames25_0RadioButton.UseVisualStyleBackColor = true;
			this.nonDropFrames25_0RadioButton.CheckedChanged += new System.EventHandler(this.nonDropFrames25_0RadioButton_CheckedChanged);
			resources.ApplyResources(this.milliSecondsRadioButton, "milliSecondsRadioButton");
			this.milliSecondsRadioButton.Name = "milliSecondsRadioButton";
			this.milliSecondsRadioButton.TabStop = true;
			this.milliSecondsRadioButton.UseVisualStyleBackColor = true;
			this.milliSecondsRadioButton.CheckedChanged += new System.EventHandler(this.milliSecondsRadioButton_CheckedChanged);
			resources.ApplyResources(this.nonDropFrames23_976RadioButton, "nonDropFrames23_976RadioButton");
			this.nonDropFrames23_976RadioButton.Name = "nonDropFrames23_976RadioButton";
			this.nonDropFrames23_976RadioButton.TabStop = true;
			this.nonDropFrames23_976RadioButton.UseVisualStyleBackColor = true;
			this.nonDropFrames23_976RadioButton.CheckedChanged += new System.EventHandler(this.nonDropFrames23_976RadioButton_CheckedChanged);
			resources.ApplyResources(this.dropFrames29_97RadioButton, "dropFrames29_97RadioButton");
			this.dropFrames29_97RadioButton.Name = "dropFrames29_97RadioButton";
			this.dropFrames29_97RadioButton.TabStop = true;
			this.dropFrames29_97RadioButton.UseVisualStyleBackColor = true;
			this.dropFrames29_97RadioButton.CheckedChanged += new System.EventHandler(this.dropFrames29_97RadioButton_CheckedChanged);
			resources.ApplyResources(this.nonDropFrames29_97RadioButton, "nonDropFrames29_97RadioButton");
			this.nonDropFrames29_97RadioButton.Name = "nonDropFrames29_97RadioButton";
			this.nonDropFrames29_97RadioButton.TabStop = true;
			this.nonDropFrames29_97RadioButton.UseVisualStyleBackColor = true;
			this.nonDropFrames29_97RadioButton.CheckedChanged += new System.EventHandler(this.nonDropFrames29_97RadioButton_CheckedChanged);
			this.currentTimeGroupBox.Controls.Add(this.timeTextBox);
			resources.ApplyResources(this.currentTimeGroupBox, "currentTimeGroupBox");
			this.currentTimeGroupBox.Name = "currentTimeGroupBox";
			this.currentTimeGroupBox.TabStop = false;
			resources.ApplyResources(this.timeTextBox, "timeTextBox");
			this.timeTextBox.Name = "timeTextBox";
			this.timeTextBox.ShortcutsEnabled = false;
			this.frameUnitGroupBox.Controls.Add(this.secondRadioButton);
			this.frameUnitGroupBox.Controls.Add(this.halfSecondsRadioButton);
			this.frameUnitGroupBox.Controls.Add(this.oneThirdSecondsRadioButton);
			this.frameUnitGroupBox.Controls.Add(this.frameRadioButton);
			resources.ApplyResources(this.frameUnitGroupBox, "frameUnitGroupBox");
			this.frameUnitGroupBox.Name = "frameUnitGroupBox";
			this.frameUnitGroupBox.TabStop = false;
			resources.ApplyResources(this.secondRadioButton, "secondRadioButton");
			this.secondRadioButton.Name = "secondRadioButton";
			this.secondRadioButton.TabStop = true;
			this.secondRadioButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.halfSecondsRadioButton, "halfSecondsRadioButton");
			this.halfSecondsRadioButton.Name = "halfSecondsRadioButton";
			this.halfSecondsRadioButton.TabStop = true;
			this.halfSecondsRadioButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.oneThirdSecondsRadioButton, "oneThirdSecondsRadioButton");
			this.oneThirdSecondsRadioButton.Name = "oneThirdSecondsRadioButton";
			this.oneThirdSecondsRadioButton.TabStop = true;
			this.oneThirdSecondsRadioButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.frameRadioButton, "frameRadioButton");
			this.frameRadioButton.Name = "frameRadioButton";
			this.frameRadioButton.TabStop = true;
			this.frameRadioButton.UseVisualStyleBackColor = true;
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.frameUnitGroupBox);
			this.Controls.Add(this.currentTimeGroupBox);
			this.Controls.Add(this.timeCodeGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeCodeForm";
            this.ShowIcon = false;
            this.timeCodeGroupBox.ResumeLayout(false);
            this.timeCodeGroupBox.PerformLayout();
            this.currentTimeGroupBox.ResumeLayout(false);
            this.currentTimeGroupBox.PerformLayout();
            this.frameUnitGroupBox.ResumeLayout(false);
            this.frameUnitGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion コンポーネント デザイナで生成されたコード
	}
}
