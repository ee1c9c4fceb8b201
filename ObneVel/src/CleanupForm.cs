/*
 * Dialog for choosing which fields to clean up: subtitle text, ruby text, original text and
 * comment. The subtitle and ruby boxes exclude each other, and OK is enabled only while at least
 * one box is checked. After the dialog closes, the caller reads the choice from Fields as a
 * combination of CleanupFields flags.
 */
namespace ObneVel
{
    public class CleanupForm : System.Windows.Forms.Form
    {
        public CleanupForm()
        {
            InitializeComponent();
            // Checking subtitle unchecks ruby and the reverse, so Fields never holds both;
            // unchecking one leaves the other as it is.
            subtitleTextCheckBox.CheckedChanged += (_, __) =>
            {
                if (subtitleTextCheckBox.Checked)
                {
                    rubyTextCheckBox.Checked = false;
                }
                // The cleared ruby box raises its own CheckedChanged, but since it is now
                // unchecked its handler only updates the OK button again.
                updataOkButtonState();
            };
            rubyTextCheckBox.CheckedChanged += (_, __) =>
            {
                if (rubyTextCheckBox.Checked)
                {
                    subtitleTextCheckBox.Checked = false;
                }
                updataOkButtonState();
            };
            originalTextCheckBox.CheckedChanged += (_, __) =>
            {
                updataOkButtonState();
            };
            commentCheckBox.CheckedChanged += (_, __) =>
            {
                updataOkButtonState();
            };
            // Sets the initial OK state from the designer defaults, so with nothing checked the
            // dialog starts with OK disabled.
            updataOkButtonState();
        }

        /// <summary>
        /// ORs one flag for each checked box; with original and comment checked, the result is
        /// Original combined with Comment.
        /// </summary>
        public CleanupFields Fields
        {
            get
            {
                return (CleanupFields)(
                    (subtitleTextCheckBox.Checked ? (int)CleanupFields.Subtitle : 0) |
                    (rubyTextCheckBox.Checked ? (int)CleanupFields.Ruby : 0) |
                    (originalTextCheckBox.Checked ? (int)CleanupFields.Original : 0) |
                    (commentCheckBox.Checked ? (int)CleanupFields.Comment : 0)
                    );
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObneVel.CleanupForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.targetGroupBox = new System.Windows.Forms.GroupBox();
            this.commentCheckBox = new System.Windows.Forms.CheckBox();
            this.originalTextCheckBox = new System.Windows.Forms.CheckBox();
            this.rubyTextCheckBox = new System.Windows.Forms.CheckBox();
            this.subtitleTextCheckBox = new System.Windows.Forms.CheckBox();
            this.targetGroupBox.SuspendLayout();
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
            // targetGroupBox
            // 
            resources.ApplyResources(this.targetGroupBox, "targetGroupBox");
            this.targetGroupBox.Controls.Add(this.commentCheckBox);
            this.targetGroupBox.Controls.Add(this.originalTextCheckBox);
            this.targetGroupBox.Controls.Add(this.rubyTextCheckBox);
            this.targetGroupBox.Controls.Add(this.subtitleTextCheckBox);
            this.targetGroupBox.Name = "targetGroupBox";
            this.targetGroupBox.TabStop = false;
            // 
            // commentCheckBox
            // 
            resources.ApplyResources(this.commentCheckBox, "commentCheckBox");
            this.commentCheckBox.Name = "commentCheckBox";
            this.commentCheckBox.UseVisualStyleBackColor = true;
            // 
            // originalTextCheckBox
            // 
            resources.ApplyResources(this.originalTextCheckBox, "originalTextCheckBox");
            this.originalTextCheckBox.Name = "originalTextCheckBox";
            this.originalTextCheckBox.UseVisualStyleBackColor = true;
            // 
            // rubyTextCheckBox
            // 
            resources.ApplyResources(this.rubyTextCheckBox, "rubyTextCheckBox");
            this.rubyTextCheckBox.Name = "rubyTextCheckBox";
            this.rubyTextCheckBox.UseVisualStyleBackColor = true;
            // 
            // subtitleTextCheckBox
            // 
            resources.ApplyResources(this.subtitleTextCheckBox, "subtitleTextCheckBox");
            this.subtitleTextCheckBox.Name = "subtitleTextCheckBox";
            this.subtitleTextCheckBox.UseVisualStyleBackColor = true;
            // 
            // CleanupForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.targetGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "CleanupForm";
            this.ShowIcon = false;
            this.targetGroupBox.ResumeLayout(false);
            this.targetGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion // Windows フォーム デザイナで生成されたコード

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox targetGroupBox;
        private System.Windows.Forms.CheckBox commentCheckBox;
        private System.Windows.Forms.CheckBox originalTextCheckBox;
        private System.Windows.Forms.CheckBox rubyTextCheckBox;
        private System.Windows.Forms.CheckBox subtitleTextCheckBox;

        /// <summary>
        /// Any single checked box enables OK; with all four cleared, OK is disabled and only Cancel
        /// can close the dialog.
        /// </summary>
        private void updataOkButtonState()
        {
            this.okButton.Enabled =
                this.subtitleTextCheckBox.Checked ||
                this.rubyTextCheckBox.Checked ||
                this.originalTextCheckBox.Checked ||
                this.commentCheckBox.Checked
                ;
        }
        #endregion // Windows フォーム デザイナーで生成されたコード
    }
}
