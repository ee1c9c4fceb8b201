/*
 * Shows a modal dialog that collects up to two .cap source files, each with a title number from 0
 * to 99, plus a default arrangement and a hanging-indent option. The caller builds it with an
 * EditorConfig, shows it, and reads the public properties once DialogResult is OK. Both browse
 * handlers read and update the same shared import/export folder in the config. Each property
 * getter catches any exception, reports it through ErrMsg.Show and returns a fallback value.
 */
using ZaltaLix;
using SyveRex;
using ObneVel.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObneVel
{
	public class ImportFromLambdaForm : Form
	{
		/// <summary>
		/// Shared with the caller. The browse handlers write the chosen folder back here, so the
		/// change stays even if this dialog is cancelled.
		/// </summary>
		private EditorConfig config;

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private GroupBox import1GroupBox;

		private GroupBox title1GroupBox;

		private NumericUpDown title1NumericUpDown;

		private Button fileRef1Button;

		private TextBox fileName1TextBox;

		private GroupBox import2GroupBox;

		private CheckBox enabledImport2CheckBox;

		private GroupBox title2GroupBox;

		private NumericUpDown title2NumericUpDown;

		private Button fileRef2Button;

		private TextBox fileName2TextBox;

		private GroupBox defaultAlignmentGroupBox;

		private RadioButton centerArrangementRadioButton;

		private RadioButton headArrangementRadioButton;

		private FlowLayoutPanel flowLayoutPanel1;

		private GroupBox hangingIndentGroupBox;

		private CheckBox insertsHangingIndentCheckBox;

		/// <summary>
		/// The text box is read-only, so this value comes only from the browse dialog. It is empty
		/// until a file is picked.
		/// </summary>
		public string FileName1
		{
			get
			{
				string result;
				try
				{
					result = this.fileName1TextBox.Text;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = string.Empty;
				}
				return result;
			}
		}

		/// <summary>
		/// The spinner's maximum is set to 99 in InitializeComponent and its minimum is left at the
		/// control's default of 0.
		/// </summary>
		public int Title1
		{
			get
			{
				int result;
				try
				{
					result = (int)this.title1NumericUpDown.Value;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = 0;
				}
				return result;
			}
		}
		/// <summary>
		/// FileName2 and Title2 return values whether or not this is checked, so callers should
		/// test this first.
		/// </summary>
		public bool EnabledFile2
		{
			get
			{
				bool result;
				try
				{
					result = this.enabledImport2CheckBox.Checked;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = false;
				}
				return result;
			}
		}
		public string FileName2
		{
			get
			{
				string result;
				try
				{
					result = this.fileName2TextBox.Text;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = string.Empty;
				}
				return result;
			}
		}
		public int Title2
		{
			get
			{
				int result;
				try
				{
					result = (int)this.title2NumericUpDown.Value;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = 0;
				}
				return result;
			}
		}
		/// <summary>
		/// Only two radio buttons exist, so anything other than center maps to HEAD. Head starts
		/// checked, and HEAD is also the fallback on error.
		/// </summary>
		public EnumArrangement DefaultArrangement
		{
			get
			{
				EnumArrangement result;
				try
				{
					result = ((!this.centerArrangementRadioButton.Checked) ? EnumArrangement.HEAD : EnumArrangement.CENTER);
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = EnumArrangement.HEAD;
				}
				return result;
			}
		}
		public bool InsertsHangingIndent
		{
			get
			{
				bool result;
				try
				{
					result = this.insertsHangingIndentCheckBox.Checked;
				}
				catch (Exception ex)
				{
					ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// The config is stored as given. The browse handlers dereference it, so a null config
		/// makes them fail into ErrMsg.Show.
		/// </summary>
		public ImportFromLambdaForm(EditorConfig _config)
		{
			this.InitializeComponent();
			this.config = _config;
		}

		/// <summary>
		/// On OK, the full path goes into the text box and its folder is saved to the config.
		/// Cancelling the file dialog leaves both unchanged.
		/// </summary>
		private void fileRef1Button_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = string.Format(Resources.FileFilterFormat, "CAP", "cap");
				openFileDialog.InitialDirectory = this.config.ImportAndExportDialogDirectory;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.fileName1TextBox.Text = openFileDialog.FileName;
					this.config.ImportAndExportDialogDirectory = Path.GetDirectoryName(openFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Disabling title2GroupBox also disables the spinner inside it.
		/// </summary>
		private void enabledImport2CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.enabledImport2CheckBox.Checked;
				this.fileName2TextBox.Enabled = enabled;
				this.fileRef2Button.Enabled = enabled;
				this.title2GroupBox.Enabled = enabled;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void fileRef2Button_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = string.Format(Resources.FileFilterFormat, "CAP", "cap");
				openFileDialog.InitialDirectory = this.config.ImportAndExportDialogDirectory;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.fileName2TextBox.Text = openFileDialog.FileName;
					this.config.ImportAndExportDialogDirectory = Path.GetDirectoryName(openFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The first file is checked before the second, and the second is checked only when
		/// enabled. File.Exists returns false for an empty path, so clicking OK with no file picked
		/// shows the first message. On any failure the form stays open; this is the only place
		/// DialogResult is set to OK.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (!File.Exists(this.fileName1TextBox.Text))
				{
					MessageBox.Show(Resources.ImportOrigination1DoesNotExistMessage);
				}
				else if (this.enabledImport2CheckBox.Checked && !File.Exists(this.fileName2TextBox.Text))
				{
					MessageBox.Show(Resources.ImportOrigination2DoesNotExistMessage);
				}
				else
				{
					this.DialogResult = DialogResult.OK;
					base.Close();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Disposes components only when called from Dispose(), not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, size and position come from the form's resources through ApplyResources. Layout is
		/// suspended around the setup and resumed at the end, so the controls are not laid out
		/// repeatedly while being added.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ImportFromLambdaForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.import1GroupBox = new System.Windows.Forms.GroupBox();
			this.title1GroupBox = new System.Windows.Forms.GroupBox();
			this.title1NumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fileRef1Button = new System.Windows.Forms.Button();
			this.fileName1TextBox = new System.Windows.Forms.TextBox();
			this.import2GroupBox = new System.Windows.Forms.GroupBox();
			this.enabledImport2CheckBox = new System.Windows.Forms.CheckBox();
			this.title2GroupBox = new System.Windows.Forms.GroupBox();
			this.title2NumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.fileRef2Button = new System.Windows.Forms.Button();
			this.fileName2TextBox = new System.Windows.Forms.TextBox();
			this.defaultAlignmentGroupBox = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.headArrangementRadioButton = new System.Windows.Forms.RadioButton();
			this.centerArrangementRadioButton = new System.Windows.Forms.RadioButton();
			this.hangingIndentGroupBox = new System.Windows.Forms.GroupBox();
			this.insertsHangingIndentCheckBox = new System.Windows.Forms.CheckBox();
			this.import1GroupBox.SuspendLayout();
			this.title1GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.title1NumericUpDown)).BeginInit();
			this.import2GroupBox.SuspendLayout();
			this.title2GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.title2NumericUpDown)).BeginInit();
			this.defaultAlignmentGroupBox.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.hangingIndentGroupBox.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			componentResourceManager.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.import1GroupBox, "import1GroupBox");
			this.import1GroupBox.Controls.Add(this.title1GroupBox);
			this.import1GroupBox.Controls.Add(this.fileRef1Button);
			this.import1GroupBox.Controls.Add(this.fileName1TextBox);
			this.import1GroupBox.Name = "import1GroupBox";
			this.import1GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.title1GroupBox, "title1GroupBox");
			this.title1GroupBox.Controls.Add(this.title1NumericUpDown);
			this.title1GroupBox.Name = "title1GroupBox";
			this.title1GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.title1NumericUpDown, "title1NumericUpDown");
			this.title1NumericUpDown.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
			this.title1NumericUpDown.Name = "title1NumericUpDown";
			componentResourceManager.ApplyResources(this.fileRef1Button, "fileRef1Button");
			this.fileRef1Button.Name = "fileRef1Button";
			this.fileRef1Button.UseVisualStyleBackColor = true;
			this.fileRef1Button.Click += new System.EventHandler(this.fileRef1Button_Click);
			componentResourceManager.ApplyResources(this.fileName1TextBox, "fileName1TextBox");
			this.fileName1TextBox.Name = "fileName1TextBox";
			this.fileName1TextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(this.import2GroupBox, "import2GroupBox");
			this.import2GroupBox.Controls.Add(this.enabledImport2CheckBox);
			this.import2GroupBox.Controls.Add(this.title2GroupBox);
			this.import2GroupBox.Controls.Add(this.fileRef2Button);
			this.import2GroupBox.Controls.Add(this.fileName2TextBox);
			this.import2GroupBox.Name = "import2GroupBox";
			this.import2GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.enabledImport2CheckBox, "enabledImport2CheckBox");
			this.enabledImport2CheckBox.Name = "enabledImport2CheckBox";
			this.enabledImport2CheckBox.UseVisualStyleBackColor = true;
			this.enabledImport2CheckBox.CheckedChanged += new System.EventHandler(this.enabledImport2CheckBox_CheckedChanged);
			componentResourceManager.ApplyResources(this.title2GroupBox, "title2GroupBox");
			this.title2GroupBox.Controls.Add(this.title2NumericUpDown);
			this.title2GroupBox.Name = "title2GroupBox";
			this.title2GroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.title2NumericUpDown, "title2NumericUpDown");
			this.title2NumericUpDown.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
			this.title2NumericUpDown.Name = "title2NumericUpDown";
			componentResourceManager.ApplyResources(this.fileRef2Button, "fileRef2Button");
			this.fileRef2Button.Name = "fileRef2Button";
			this.fileRef2Button.UseVisualStyleBackColor = true;
			this.fileRef2Button.Click += new System.EventHandler(this.fileRef2Button_Click);
			componentResourceManager.ApplyResources(this.fileName2TextBox, "fileName2TextBox");
			this.fileName2TextBox.Name = "fileName2TextBox";
			this.fileName2TextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(this.defaultAlignmentGroupBox, "defaultAlignmentGroupBox");
			this.defaultAlignmentGroupBox.Controls.Add(this.flowLayoutPanel1);
			this.defaultAlignmentGroupBox.Name = "defaultAlignmentGroupBox";
			this.defaultAlignmentGroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.headArrangementRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.centerArrangementRadioButton);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			componentResourceManager.ApplyResources(this.headArrangementRadioButton, "headArrangementRadioButton");
			this.headArrangementRadioButton.Checked = true;
			this.headArrangementRadioButton.Name = "headArrangementRadioButton";
			this.headArrangementRadioButton.TabStop = true;
			this.headArrangementRadioButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.centerArrangementRadioButton, "centerArrangementRadioButton");
			this.centerArrangementRadioButton.Name = "centerArrangementRadioButton";
			this.centerArrangementRadioButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.hangingIndentGroupBox, "hangingIndentGroupBox");
			this.hangingIndentGroupBox.Controls.Add(this.insertsHangingIndentCheckBox);
			this.hangingIndentGroupBox.Name = "hangingIndentGroupBox";
			this.hangingIndentGroupBox.TabStop = false;
			componentResourceManager.ApplyResources(this.insertsHangingIndentCheckBox, "insertsHangingIndentCheckBox");
			this.insertsHangingIndentCheckBox.Name = "insertsHangingIndentCheckBox";
			this.insertsHangingIndentCheckBox.UseVisualStyleBackColor = true;
			base.AcceptButton = this.okButton;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.CancelButton = this.cancelButton;
			base.Controls.Add(this.hangingIndentGroupBox);
			base.Controls.Add(this.defaultAlignmentGroupBox);
			base.Controls.Add(this.import2GroupBox);
			base.Controls.Add(this.import1GroupBox);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ImportFromLambdaForm";
			base.ShowIcon = false;
			this.import1GroupBox.ResumeLayout(false);
			this.import1GroupBox.PerformLayout();
			this.title1GroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.title1NumericUpDown)).EndInit();
			this.import2GroupBox.ResumeLayout(false);
			this.import2GroupBox.PerformLayout();
			this.title2GroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.title2NumericUpDown)).EndInit();
			this.defaultAlignmentGroupBox.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.hangingIndentGroupBox.ResumeLayout(false);
			this.hangingIndentGroupBox.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
