using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObneVel
{
    partial class ImportFromWebVttForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromWebVttForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.vttGroupBox = new System.Windows.Forms.GroupBox();
            this.vttFileRefButton = new System.Windows.Forms.Button();
            this.vttFileNameTextBox = new System.Windows.Forms.TextBox();
            this.cssGroupBox = new System.Windows.Forms.GroupBox();
            this.cssFileRefButton = new System.Windows.Forms.Button();
            this.cssFileNameTextBox = new System.Windows.Forms.TextBox();
            this.refersToCssCheckBox = new System.Windows.Forms.CheckBox();
            this.vttGroupBox.SuspendLayout();
            this.cssGroupBox.SuspendLayout();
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
            // vttGroupBox
            // 
            resources.ApplyResources(this.vttGroupBox, "vttGroupBox");
            this.vttGroupBox.Controls.Add(this.vttFileRefButton);
            this.vttGroupBox.Controls.Add(this.vttFileNameTextBox);
            this.vttGroupBox.Name = "vttGroupBox";
            this.vttGroupBox.TabStop = false;
            // 
            // vttFileRefButton
            // 
            resources.ApplyResources(this.vttFileRefButton, "vttFileRefButton");
            this.vttFileRefButton.Name = "vttFileRefButton";
            this.vttFileRefButton.UseVisualStyleBackColor = true;
            this.vttFileRefButton.Click += new System.EventHandler(this.vttFileRefButton_Click);
            // 
            // vttFileNameTextBox
            // 
            resources.ApplyResources(this.vttFileNameTextBox, "vttFileNameTextBox");
            this.vttFileNameTextBox.Name = "vttFileNameTextBox";
            this.vttFileNameTextBox.ReadOnly = true;
            this.vttFileNameTextBox.TextChanged += new System.EventHandler(this.CheckErrors);
            // 
            // cssGroupBox
            // 
            resources.ApplyResources(this.cssGroupBox, "cssGroupBox");
            this.cssGroupBox.Controls.Add(this.cssFileRefButton);
            this.cssGroupBox.Controls.Add(this.cssFileNameTextBox);
            this.cssGroupBox.Controls.Add(this.refersToCssCheckBox);
            this.cssGroupBox.Name = "cssGroupBox";
            this.cssGroupBox.TabStop = false;
            // 
            // cssFileRefButton
            // 
            resources.ApplyResources(this.cssFileRefButton, "cssFileRefButton");
            this.cssFileRefButton.Name = "cssFileRefButton";
            this.cssFileRefButton.UseVisualStyleBackColor = true;
            this.cssFileRefButton.Click += new System.EventHandler(this.cssFileRefButton_Click);
            // 
            // cssFileNameTextBox
            // 
            resources.ApplyResources(this.cssFileNameTextBox, "cssFileNameTextBox");
            this.cssFileNameTextBox.Name = "cssFileNameTextBox";
            this.cssFileNameTextBox.ReadOnly = true;
            this.cssFileNameTextBox.TextChanged += new System.EventHandler(this.CheckErrors);
            // 
            // refersToCssCheckBox
            // 
            resources.ApplyResources(this.refersToCssCheckBox, "refersToCssCheckBox");
            this.refersToCssCheckBox.Name = "refersToCssCheckBox";
            this.refersToCssCheckBox.UseVisualStyleBackColor = true;
            this.refersToCssCheckBox.CheckedChanged += new System.EventHandler(this.CheckErrors);
            // 
            // ImportFromWebVttForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cssGroupBox);
            this.Controls.Add(this.vttGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportFromWebVttForm";
            this.ShowIcon = false;
            this.vttGroupBox.ResumeLayout(false);
            this.vttGroupBox.PerformLayout();
            this.cssGroupBox.ResumeLayout(false);
            this.cssGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button okButton;
        private Button cancelButton;
        private GroupBox vttGroupBox;
        private GroupBox cssGroupBox;
        private Button vttFileRefButton;
        private TextBox vttFileNameTextBox;
        private Button cssFileRefButton;
        private TextBox cssFileNameTextBox;
        private CheckBox refersToCssCheckBox;
    }
}
