namespace ObneVel
{
	partial class EqualizerForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EqualizerForm));
			this.gainBar1 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel1 = new System.Windows.Forms.Label();
			this.gainBar2 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel2 = new System.Windows.Forms.Label();
			this.gainBar3 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel3 = new System.Windows.Forms.Label();
			this.gainBar4 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel4 = new System.Windows.Forms.Label();
			this.gainBar5 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel5 = new System.Windows.Forms.Label();
			this.gainBar6 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel6 = new System.Windows.Forms.Label();
			this.gainBar7 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel7 = new System.Windows.Forms.Label();
			this.gainBar8 = new System.Windows.Forms.TrackBar();
			this.frequencyLabel8 = new System.Windows.Forms.Label();
			this.flatButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gainBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar8)).BeginInit();
			this.SuspendLayout();
			// 
			// gainBar1
			// 
			this.gainBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar1, "gainBar1");
			this.gainBar1.LargeChange = 3;
			this.gainBar1.Maximum = 15;
			this.gainBar1.Minimum = -15;
			this.gainBar1.Name = "gainBar1";
			this.gainBar1.TickFrequency = 5;
			this.gainBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar1.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel1
			// 
			resources.ApplyResources(this.frequencyLabel1, "frequencyLabel1");
			this.frequencyLabel1.Name = "frequencyLabel1";
			// 
			// gainBar2
			// 
			this.gainBar2.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar2, "gainBar2");
			this.gainBar2.LargeChange = 3;
			this.gainBar2.Maximum = 15;
			this.gainBar2.Minimum = -15;
			this.gainBar2.Name = "gainBar2";
			this.gainBar2.TickFrequency = 5;
			this.gainBar2.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar2.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel2
			// 
			resources.ApplyResources(this.frequencyLabel2, "frequencyLabel2");
			this.frequencyLabel2.Name = "frequencyLabel2";
			// 
			// gainBar3
			// 
			this.gainBar3.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar3, "gainBar3");
			this.gainBar3.LargeChange = 3;
			this.gainBar3.Maximum = 15;
			this.gainBar3.Minimum = -15;
			this.gainBar3.Name = "gainBar3";
			this.gainBar3.TickFrequency = 5;
			this.gainBar3.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar3.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel3
			// 
			resources.ApplyResources(this.frequencyLabel3, "frequencyLabel3");
			this.frequencyLabel3.Name = "frequencyLabel3";
			// 
			// gainBar4
			// 
			this.gainBar4.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar4, "gainBar4");
			this.gainBar4.LargeChange = 3;
			this.gainBar4.Maximum = 15;
			this.gainBar4.Minimum = -15;
			this.gainBar4.Name = "gainBar4";
			this.gainBar4.TickFrequency = 5;
			this.gainBar4.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar4.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel4
			// 
			resources.ApplyResources(this.frequencyLabel4, "frequencyLabel4");
			this.frequencyLabel4.Name = "frequencyLabel4";
			// 
			// gainBar5
			// 
			this.gainBar5.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar5, "gainBar5");
			this.gainBar5.LargeChange = 3;
			this.gainBar5.Maximum = 15;
			this.gainBar5.Minimum = -15;
			this.gainBar5.Name = "gainBar5";
			this.gainBar5.TickFrequency = 5;
			this.gainBar5.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar5.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel5
			// 
			resources.ApplyResources(this.frequencyLabel5, "frequencyLabel5");
			this.frequencyLabel5.Name = "frequencyLabel5";
			// 
			// gainBar6
			// 
			this.gainBar6.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar6, "gainBar6");
			this.gainBar6.LargeChange = 3;
			this.gainBar6.Maximum = 15;
			this.gainBar6.Minimum = -15;
			this.gainBar6.Name = "gainBar6";
			this.gainBar6.TickFrequency = 5;
			this.gainBar6.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar6.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel6
			// 
			resources.ApplyResources(this.frequencyLabel6, "frequencyLabel6");
			this.frequencyLabel6.Name = "frequencyLabel6";
			// 
			// gainBar7
			// 
			this.gainBar7.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar7, "gainBar7");
			this.gainBar7.LargeChange = 3;
			this.gainBar7.Maximum = 15;
			this.gainBar7.Minimum = -15;
			this.gainBar7.Name = "gainBar7";
			this.gainBar7.TickFrequency = 5;
			this.gainBar7.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar7.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel7
			// 
			resources.ApplyResources(this.frequencyLabel7, "frequencyLabel7");
			this.frequencyLabel7.Name = "frequencyLabel7";
			// 
			// gainBar8
			// 
			this.gainBar8.Orientation = System.Windows.Forms.Orientation.Vertical;
			resources.ApplyResources(this.gainBar8, "gainBar8");
			this.gainBar8.LargeChange = 3;
			this.gainBar8.Maximum = 15;
			this.gainBar8.Minimum = -15;
			this.gainBar8.Name = "gainBar8";
			this.gainBar8.TickFrequency = 5;
			this.gainBar8.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.gainBar8.Scroll += new System.EventHandler(this.gainBar_Scroll);
			this.gainBar8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.gainBar8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// frequencyLabel8
			// 
			resources.ApplyResources(this.frequencyLabel8, "frequencyLabel8");
			this.frequencyLabel8.Name = "frequencyLabel8";
			// 
			// flatButton
			// 
			resources.ApplyResources(this.flatButton, "flatButton");
			this.flatButton.Name = "flatButton";
			this.toolTip.SetToolTip(this.flatButton, resources.GetString("flatButton.ToolTip"));
			this.flatButton.UseVisualStyleBackColor = true;
			this.flatButton.Click += new System.EventHandler(this.flatButton_Click);
			this.flatButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.flatButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// EqualizerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.flatButton);
			this.Controls.Add(this.frequencyLabel8);
			this.Controls.Add(this.gainBar8);
			this.Controls.Add(this.frequencyLabel7);
			this.Controls.Add(this.gainBar7);
			this.Controls.Add(this.frequencyLabel6);
			this.Controls.Add(this.gainBar6);
			this.Controls.Add(this.frequencyLabel5);
			this.Controls.Add(this.gainBar5);
			this.Controls.Add(this.frequencyLabel4);
			this.Controls.Add(this.gainBar4);
			this.Controls.Add(this.frequencyLabel3);
			this.Controls.Add(this.gainBar3);
			this.Controls.Add(this.frequencyLabel2);
			this.Controls.Add(this.gainBar2);
			this.Controls.Add(this.frequencyLabel1);
			this.Controls.Add(this.gainBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "EqualizerForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.EqualizerForm_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.gainBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainBar8)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TrackBar gainBar1;
		private System.Windows.Forms.Label frequencyLabel1;
		private System.Windows.Forms.TrackBar gainBar2;
		private System.Windows.Forms.Label frequencyLabel2;
		private System.Windows.Forms.TrackBar gainBar3;
		private System.Windows.Forms.Label frequencyLabel3;
		private System.Windows.Forms.TrackBar gainBar4;
		private System.Windows.Forms.Label frequencyLabel4;
		private System.Windows.Forms.TrackBar gainBar5;
		private System.Windows.Forms.Label frequencyLabel5;
		private System.Windows.Forms.TrackBar gainBar6;
		private System.Windows.Forms.Label frequencyLabel6;
		private System.Windows.Forms.TrackBar gainBar7;
		private System.Windows.Forms.Label frequencyLabel7;
		private System.Windows.Forms.TrackBar gainBar8;
		private System.Windows.Forms.Label frequencyLabel8;
		private System.Windows.Forms.Button flatButton;
		private System.Windows.Forms.ToolTip toolTip;
	}
}
