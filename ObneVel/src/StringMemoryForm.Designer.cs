namespace ObneVel
{
    partial class StringMemoryForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringMemoryForm));
            this.closeButton = new System.Windows.Forms.Button();
            this.stringMemoriesListBox = new System.Windows.Forms.ListBox();
            this.editButton = new System.Windows.Forms.Button();
            this.registerButton = new System.Windows.Forms.Button();
            this.insertButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.closeButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // stringMemoriesListBox
            // 
            resources.ApplyResources(this.stringMemoriesListBox, "stringMemoriesListBox");
            this.stringMemoriesListBox.FormattingEnabled = true;
            this.stringMemoriesListBox.Items.AddRange(new object[] {
            resources.GetString("stringMemoriesListBox.Items"),
            resources.GetString("stringMemoriesListBox.Items1"),
            resources.GetString("stringMemoriesListBox.Items2"),
            resources.GetString("stringMemoriesListBox.Items3"),
            resources.GetString("stringMemoriesListBox.Items4"),
            resources.GetString("stringMemoriesListBox.Items5"),
            resources.GetString("stringMemoriesListBox.Items6"),
            resources.GetString("stringMemoriesListBox.Items7"),
            resources.GetString("stringMemoriesListBox.Items8"),
            resources.GetString("stringMemoriesListBox.Items9")});
            this.stringMemoriesListBox.Name = "stringMemoriesListBox";
            this.stringMemoriesListBox.SelectedIndexChanged += new System.EventHandler(this.stringMemoriesListBox_SelectedIndexChanged);
            this.stringMemoriesListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.stringMemoriesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            this.editButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.editButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // registerButton
            // 
            resources.ApplyResources(this.registerButton, "registerButton");
            this.registerButton.Name = "registerButton";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            this.registerButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.registerButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // insertButton
            // 
            resources.ApplyResources(this.insertButton, "insertButton");
            this.insertButton.Name = "insertButton";
            this.insertButton.UseVisualStyleBackColor = true;
            this.insertButton.Click += new System.EventHandler(this.insertButton_Click);
            this.insertButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.insertButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // StringMemoryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.insertButton);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.stringMemoriesListBox);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StringMemoryForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StringMemoryForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.ListBox stringMemoriesListBox;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button insertButton;
    }
}
