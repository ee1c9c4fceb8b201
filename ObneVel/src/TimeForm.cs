/*
 * Shows a small dialog for entering one time. The constructor fills the box in the caller's time
 * code and frame unit and focuses it. Time reads back what was typed, or PlayTime.Empty on error.
 * OK closes the dialog only when the text parses as a time string, and F2 takes the same path.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using SeldaVex;

namespace ObneVel
{
	/// <summary>
	/// TimeForm の概要の説明です。
	/// </summary>
	public class TimeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button okButton;
		private Button cancelButton;
		private TimeTextBox timeTextBox;


		public TimeForm(PlayTime time, TimeCode timeCode, FrameUnit frameUnit, string caption)
		{
			InitializeComponent();
			this.Text = caption;
			// Select and Focus follow SetTime so the box opens filled and ready for typing.
			timeTextBox.SetTime(time, timeCode, frameUnit);
			timeTextBox.Select();
			timeTextBox.Focus();
		}


		public PlayTime Time
		{
		    get
		    {
				try
				{
				    return this.timeTextBox.Time;
				}
				catch (Exception exception)
				{
				    SyveRex.ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				    return PlayTime.Empty;
				}
			}
		}


		private void okButton_Click(object sender, EventArgs e)
		{
		    // Invalid text leaves DialogResult unset, so the dialog stays open. okButton has no
		    // DialogResult of its own, and Enter reaches this handler through AcceptButton.
		    if (PlayTime.IsTimeString(this.timeTextBox.Text))
		    {
        		this.DialogResult = DialogResult.OK;
            }
		}


		/// <summary>
		/// Wired to both the text box and the form, so F2 runs the same validated OK path from
		/// either.
		/// </summary>
		private void TimeForm_KeyDown(object sender, KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.F2)
		    {
		        okButton_Click(this, EventArgs.Empty);
		    }
		}
		

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.timeTextBox = new ObneVel.TimeTextBox();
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
            // timeTextBox
            // 
            resources.ApplyResources(this.timeTextBox, "timeTextBox");
            this.timeTextBox.Name = "timeTextBox";
            this.timeTextBox.ShortcutsEnabled = false;
			this.timeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeForm_KeyDown);
			// 
			// TimeForm
			// 
			this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
            this.Controls.Add(this.timeTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeForm";
            this.ShowIcon = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion コンポーネント デザイナで生成されたコード
	}
}
