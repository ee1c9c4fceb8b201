namespace ObneVel
{
	partial class SpeedRatioForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedRatioForm));
			this.speedRatioBar = new System.Windows.Forms.TrackBar();
			this.speedRatioLabel = new System.Windows.Forms.Label();
			this.resetButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.speedRatioBar)).BeginInit();
			this.SuspendLayout();
			// 
			// speedRatioBar
			// 
			resources.ApplyResources(this.speedRatioBar, "speedRatioBar");
			this.speedRatioBar.LargeChange = 5;
			this.speedRatioBar.Maximum = 40;
			this.speedRatioBar.Minimum = 1;
			this.speedRatioBar.Name = "speedRatioBar";
			this.speedRatioBar.TickFrequency = 5;
			this.speedRatioBar.Value = 10;
			this.speedRatioBar.Scroll += new System.EventHandler(this.speedRatioBar_Scroll);
			this.speedRatioBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.speedRatioBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// speedRatioLabel
			// 
			resources.ApplyResources(this.speedRatioLabel, "speedRatioLabel");
			this.speedRatioLabel.Name = "speedRatioLabel";
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.toolTip.SetToolTip(this.resetButton, resources.GetString("resetButton.ToolTip"));
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			this.resetButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.resetButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// SpeedRatioForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.speedRatioLabel);
			this.Controls.Add(this.speedRatioBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SpeedRatioForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.SpeedRatioForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.speedRatioBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TrackBar speedRatioBar;
		private System.Windows.Forms.Label speedRatioLabel;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
