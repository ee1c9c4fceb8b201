namespace ObneVel
{
	partial class MenuSubForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuSubForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.insertDashButton = new System.Windows.Forms.Button();
			this.switchItalicButton = new System.Windows.Forms.Button();
			this.changeColorButton = new System.Windows.Forms.Button();
			this.clearStylesButton = new System.Windows.Forms.Button();
			this.editRubyButton = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.insertDashContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.switchItalicContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changeColorContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.switchToGeneralColorForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.switchToGeneralColorBackwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openColorDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editRubyContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteAllRubiesContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cutContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteContextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.subTextEditingTextBox = new ObneVel.SubTextEditingTextBox();
			this.contextMenuStrip.SuspendLayout();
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
			// insertDashButton
			// 
			this.insertDashButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.insertDashButton, "insertDashButton");
			this.insertDashButton.Name = "insertDashButton";
			this.insertDashButton.TabStop = false;
			this.toolTip.SetToolTip(this.insertDashButton, resources.GetString("insertDashButton.ToolTip"));
			this.insertDashButton.UseVisualStyleBackColor = false;
			this.insertDashButton.Click += new System.EventHandler(this.insertDashButton_Click);
			// 
			// switchItalicButton
			// 
			this.switchItalicButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.switchItalicButton, "switchItalicButton");
			this.switchItalicButton.Name = "switchItalicButton";
			this.switchItalicButton.TabStop = false;
			this.toolTip.SetToolTip(this.switchItalicButton, resources.GetString("switchItalicButton.ToolTip"));
			this.switchItalicButton.UseVisualStyleBackColor = false;
			this.switchItalicButton.Click += new System.EventHandler(this.switchItalicButton_Click);
			// 
			// changeColorButton
			// 
			this.changeColorButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.changeColorButton, "changeColorButton");
			this.changeColorButton.Name = "changeColorButton";
			this.changeColorButton.TabStop = false;
			this.toolTip.SetToolTip(this.changeColorButton, resources.GetString("changeColorButton.ToolTip"));
			this.changeColorButton.UseVisualStyleBackColor = false;
			this.changeColorButton.Click += new System.EventHandler(this.changeColorButton_Click);
			// 
			// clearStylesButton
			// 
			this.clearStylesButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.clearStylesButton, "clearStylesButton");
			this.clearStylesButton.Name = "clearStylesButton";
			this.clearStylesButton.TabStop = false;
			this.toolTip.SetToolTip(this.clearStylesButton, resources.GetString("clearStylesButton.ToolTip"));
			this.clearStylesButton.UseVisualStyleBackColor = false;
			this.clearStylesButton.Click += new System.EventHandler(this.clearStylesButton_Click);
			// 
			// editRubyButton
			// 
			this.editRubyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.editRubyButton, "editRubyButton");
			this.editRubyButton.Name = "editRubyButton";
			this.editRubyButton.TabStop = false;
			this.toolTip.SetToolTip(this.editRubyButton, resources.GetString("editRubyButton.ToolTip"));
			this.editRubyButton.UseVisualStyleBackColor = false;
			this.editRubyButton.Click += new System.EventHandler(this.editRubyButton_Click);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.insertDashContextToolStripMenuItem,
			this.switchItalicContextToolStripMenuItem,
			this.changeColorContextToolStripMenuItem,
			this.editRubyContextToolStripMenuItem,
			this.deleteAllRubiesContextToolStripMenuItem,
			this.toolStripSeparator1,
			this.cutContextToolStripMenuItem,
			this.copyContextToolStripMenuItem,
			this.pasteContextToolStripMenuItem,
			this.selectAllToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// insertDashContextToolStripMenuItem
			// 
			this.insertDashContextToolStripMenuItem.Name = "insertDashContextToolStripMenuItem";
			resources.ApplyResources(this.insertDashContextToolStripMenuItem, "insertDashContextToolStripMenuItem");
			this.insertDashContextToolStripMenuItem.Click += new System.EventHandler(this.insertDashButton_Click);
			// 
			// switchItalicContextToolStripMenuItem
			// 
			this.switchItalicContextToolStripMenuItem.Name = "switchItalicContextToolStripMenuItem";
			resources.ApplyResources(this.switchItalicContextToolStripMenuItem, "switchItalicContextToolStripMenuItem");
			this.switchItalicContextToolStripMenuItem.Click += new System.EventHandler(this.switchItalicButton_Click);
			// 
			// changeColorContextToolStripMenuItem
			// 
			this.changeColorContextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.switchToGeneralColorForwardToolStripMenuItem,
			this.switchToGeneralColorBackwardToolStripMenuItem,
			this.openColorDialogToolStripMenuItem});
			this.changeColorContextToolStripMenuItem.Name = "changeColorContextToolStripMenuItem";
			resources.ApplyResources(this.changeColorContextToolStripMenuItem, "changeColorContextToolStripMenuItem");
			// 
			// switchToGeneralColorForwardToolStripMenuItem
			// 
			this.switchToGeneralColorForwardToolStripMenuItem.Name = "switchToGeneralColorForwardToolStripMenuItem";
			resources.ApplyResources(this.switchToGeneralColorForwardToolStripMenuItem, "switchToGeneralColorForwardToolStripMenuItem");
			this.switchToGeneralColorForwardToolStripMenuItem.Click += new System.EventHandler(this.switchToGeneralColorForwardToolStripMenuItem_Click);
			// 
			// switchToGeneralColorBackwardToolStripMenuItem
			// 
			this.switchToGeneralColorBackwardToolStripMenuItem.Name = "switchToGeneralColorBackwardToolStripMenuItem";
			resources.ApplyResources(this.switchToGeneralColorBackwardToolStripMenuItem, "switchToGeneralColorBackwardToolStripMenuItem");
			this.switchToGeneralColorBackwardToolStripMenuItem.Click += new System.EventHandler(this.switchToGeneralColorBackwardToolStripMenuItem_Click);
			// 
			// openColorDialogToolStripMenuItem
			// 
			this.openColorDialogToolStripMenuItem.Name = "openColorDialogToolStripMenuItem";
			resources.ApplyResources(this.openColorDialogToolStripMenuItem, "openColorDialogToolStripMenuItem");
			this.openColorDialogToolStripMenuItem.Click += new System.EventHandler(this.changeColorButton_Click);
			// 
			// editRubyContextToolStripMenuItem
			// 
			this.editRubyContextToolStripMenuItem.Name = "editRubyContextToolStripMenuItem";
			resources.ApplyResources(this.editRubyContextToolStripMenuItem, "editRubyContextToolStripMenuItem");
			this.editRubyContextToolStripMenuItem.Click += new System.EventHandler(this.editRubyButton_Click);
			// 
			// deleteAllRubiesContextToolStripMenuItem
			// 
			this.deleteAllRubiesContextToolStripMenuItem.Name = "deleteAllRubiesContextToolStripMenuItem";
			resources.ApplyResources(this.deleteAllRubiesContextToolStripMenuItem, "deleteAllRubiesContextToolStripMenuItem");
			this.deleteAllRubiesContextToolStripMenuItem.Click += new System.EventHandler(this.clearStylesButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// cutContextToolStripMenuItem
			// 
			this.cutContextToolStripMenuItem.Name = "cutContextToolStripMenuItem";
			resources.ApplyResources(this.cutContextToolStripMenuItem, "cutContextToolStripMenuItem");
			this.cutContextToolStripMenuItem.Click += new System.EventHandler(this.cutContextToolStripMenuItem_Click);
			// 
			// copyContextToolStripMenuItem
			// 
			this.copyContextToolStripMenuItem.Name = "copyContextToolStripMenuItem";
			resources.ApplyResources(this.copyContextToolStripMenuItem, "copyContextToolStripMenuItem");
			this.copyContextToolStripMenuItem.Click += new System.EventHandler(this.copyContextToolStripMenuItem_Click);
			// 
			// pasteContextToolStripMenuItem
			// 
			this.pasteContextToolStripMenuItem.Name = "pasteContextToolStripMenuItem";
			resources.ApplyResources(this.pasteContextToolStripMenuItem, "pasteContextToolStripMenuItem");
			this.pasteContextToolStripMenuItem.Click += new System.EventHandler(this.pasteContextToolStripMenuItem_Click);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// subTextEditingTextBox
			// 
			resources.ApplyResources(this.subTextEditingTextBox, "subTextEditingTextBox");
			this.subTextEditingTextBox.BackColor = System.Drawing.Color.Black;
			this.subTextEditingTextBox.ContextMenuStrip = this.contextMenuStrip;
			this.subTextEditingTextBox.ForeColor = System.Drawing.Color.White;
			this.subTextEditingTextBox.IsVertical = false;
			this.subTextEditingTextBox.Name = "subTextEditingTextBox";
			this.subTextEditingTextBox.TaggedText = "";
			this.subTextEditingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.subTextEditingTextBox_KeyDown);
			// 
			// MenuSubForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.insertDashButton);
			this.Controls.Add(this.switchItalicButton);
			this.Controls.Add(this.changeColorButton);
			this.Controls.Add(this.clearStylesButton);
			this.Controls.Add(this.editRubyButton);
			this.Controls.Add(this.subTextEditingTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MenuSubForm";
			this.ShowIcon = false;
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private SubTextEditingTextBox subTextEditingTextBox;
		private System.Windows.Forms.Button insertDashButton;
		private System.Windows.Forms.Button switchItalicButton;
		private System.Windows.Forms.Button changeColorButton;
		private System.Windows.Forms.Button clearStylesButton;
		private System.Windows.Forms.Button editRubyButton;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem insertDashContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem switchItalicContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem changeColorContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editRubyContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAllRubiesContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem cutContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteContextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorForwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem switchToGeneralColorBackwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openColorDialogToolStripMenuItem;
	}
}
