namespace ZaltaLix {
    partial class VideoSizeForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar videoSizeBar;
        private System.Windows.Forms.Label largeLabel;
        private System.Windows.Forms.Label smallLabel;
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
            this.videoSizeBar = new System.Windows.Forms.TrackBar();
            this.largeLabel = new System.Windows.Forms.Label();
            this.smallLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.videoSizeBar)).BeginInit();
            this.SuspendLayout();
            // 
            // videoSizeBar
            // 
            this.videoSizeBar.LargeChange = 2;
            this.videoSizeBar.Location = new System.Drawing.Point(12, 12);
            this.videoSizeBar.Maximum = 20;
            this.videoSizeBar.Minimum = 10;
            this.videoSizeBar.Name = "videoSizeBar";
            this.videoSizeBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.videoSizeBar.Size = new System.Drawing.Size(45, 100);
            this.videoSizeBar.TabIndex = 0;
            this.videoSizeBar.TickFrequency = 2;
            this.videoSizeBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.videoSizeBar.Value = 14;
            this.videoSizeBar.Scroll += new System.EventHandler(this.videoSizeBar_Scroll);
            this.videoSizeBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.videoSizeBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // largeLabel
            // 
            this.largeLabel.AutoSize = true;
            this.largeLabel.Location = new System.Drawing.Point(57, 16);
            this.largeLabel.Name = "largeLabel";
            this.largeLabel.Size = new System.Drawing.Size(17, 12);
            this.largeLabel.TabIndex = 1;
            this.largeLabel.Text = "大";
            // 
            // smallLabel
            // 
            this.smallLabel.AutoSize = true;
            this.smallLabel.Location = new System.Drawing.Point(57, 96);
            this.smallLabel.Name = "smallLabel";
            this.smallLabel.Size = new System.Drawing.Size(17, 12);
            this.smallLabel.TabIndex = 2;
            this.smallLabel.Text = "小";
            // 
            // VideoSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(80, 124);
            this.Controls.Add(this.smallLabel);
            this.Controls.Add(this.largeLabel);
            this.Controls.Add(this.videoSizeBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VideoSizeForm";
            this.ShowInTaskbar = false;
            this.Text = "映像サイズ";
            this.Deactivate += new System.EventHandler(this.VideoSizeForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.videoSizeBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
