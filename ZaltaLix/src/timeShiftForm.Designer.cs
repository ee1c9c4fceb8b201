namespace ZaltaLix {
    partial class TimeShiftForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar timeShiftBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timeShiftBar = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.timeShiftBar)).BeginInit();
            this.SuspendLayout();
            // 
            // timeShiftBar
            // 
            this.timeShiftBar.LargeChange = 2;
            this.timeShiftBar.Location = new System.Drawing.Point(12, 12);
            this.timeShiftBar.Minimum = -10;
            this.timeShiftBar.Name = "timeShiftBar";
            this.timeShiftBar.Size = new System.Drawing.Size(150, 45);
            this.timeShiftBar.TabIndex = 0;
            this.timeShiftBar.TickFrequency = 2;
            this.timeShiftBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.timeShiftBar.Scroll += new System.EventHandler(this.timeShiftBar_Scroll);
            this.timeShiftBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.timeShiftBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "遅";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(151, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "早";
            // 
            // TimeShiftForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 65);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.timeShiftBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TimeShiftForm";
            this.ShowInTaskbar = false;
            this.Text = "TimeShiftForm";
            this.Deactivate += new System.EventHandler(this.TimeShiftForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.timeShiftBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
