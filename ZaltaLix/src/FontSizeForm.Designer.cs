namespace ZaltaLix {
    partial class FontSizeForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TrackBar fontSizeBar;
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
            this.fontSizeBar = new System.Windows.Forms.TrackBar();
            this.largeLabel = new System.Windows.Forms.Label();
            this.smallLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeBar)).BeginInit();
            this.SuspendLayout();
            // 
            // fontSizeBar
            // 
            this.fontSizeBar.LargeChange = 8;
            this.fontSizeBar.Location = new System.Drawing.Point(12, 12);
            this.fontSizeBar.Maximum = 72;
            this.fontSizeBar.Minimum = 16;
            this.fontSizeBar.Name = "fontSizeBar";
            this.fontSizeBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.fontSizeBar.Size = new System.Drawing.Size(45, 100);
            this.fontSizeBar.SmallChange = 4;
            this.fontSizeBar.TabIndex = 0;
            this.fontSizeBar.TickFrequency = 8;
            this.fontSizeBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.fontSizeBar.Value = 24;
            this.fontSizeBar.Scroll += new System.EventHandler(this.fontSizeBar_Scroll);
            this.fontSizeBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.fontSizeBar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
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
            // FontSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(80, 124);
            this.Controls.Add(this.smallLabel);
            this.Controls.Add(this.largeLabel);
            this.Controls.Add(this.fontSizeBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FontSizeForm";
            this.ShowInTaskbar = false;
            this.Text = "字幕の文字サイズ";
            this.Deactivate += new System.EventHandler(this.FontSizeForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
