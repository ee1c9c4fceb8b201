/*
 * Runs a modal dialog that gathers the settings for importing a guide from a spreadsheet: the file
 * path, sheet index, title number, and which column holds each of five fields. The constructor
 * fills the checkboxes and column spinners from the shared EditorConfig, where each column is
 * stored as a signed int: the sign says whether the field is used and the absolute value says
 * which column. The OK handler checks the file and rejects duplicate columns before it writes the
 * columns back and closes with DialogResult.OK. The caller then reads the file name, sheet index
 * and title through the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObneVel
{
	public class ImportGuideFromXlsForm : Form
	{
		/// <summary>
		/// Supplied and shared by the caller; this form writes the chosen column settings and the
		/// last browse folder back into it.
		/// </summary>
		private EditorConfig config;
		/// <summary>
		/// Passed as-is to OpenFileDialog.Filter when browsing.
		/// </summary>
		private string filter;
		private IContainer components;
		private Button okButton;
		private Button cancelButton;
		private GroupBox fileNameGroupBox;
		private Button fileNameRefButton;
		private TextBox fileNameTextBox;
		private GroupBox sheetIndexGroupBox;
		private NumericUpDown sheetIndexNumericUpDown;
		private GroupBox columnIndexGroupBox;
		private NumericUpDown textColumnIndexNumericUpDown;
		private NumericUpDown endColumnIndexNumericUpDown;
		private NumericUpDown startColumnIndexNumericUpDown;
		private NumericUpDown commentColumnIndexNumericUpDown;
		private NumericUpDown memoColumnIndexNumericUpDown;
		private GroupBox titleGroupBox;
		private NumericUpDown titleNumericUpDown;
		private CheckBox startColumnCheckBox;
		private Label startColumnIndexLabel;
		private CheckBox memoColumnCheckBox;
		private CheckBox endColumnCheckBox;
		private Label memoColumnIndexLabel;
		private Label endColumnIndexLabel;
		private CheckBox commentColumnCheckBox;
		private CheckBox textColumnCheckBox;
		private Label commentColumnIndexLabel;
		private Label textColumnIndexLabel;

		/// <summary>
		/// The text box is read-only, so this path can only come from the browse dialog. Returns an
		/// empty string if reading the control throws.
		/// </summary>
		public string FileName
		{
			get
			{
				try
				{
					return this.fileNameTextBox.Text;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// The spinner's minimum is 1, so the value is at least 1; 1 is also the fallback after an
		/// error. It is not saved to the config.
		/// </summary>
		public int SheetIndex
		{
			get
			{
				try
				{
					return (int)this.sheetIndexNumericUpDown.Value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
				return 1;
			}
		}

		/// <summary>
		/// The spinner ranges from 0 to 99. The result is 0 after an error and is not saved to the
		/// config.
		/// </summary>
		public int Title
		{
			get
			{
				try
				{
					return (int)this.titleNumericUpDown.Value;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
				return 0;
			}
		}

		/// <summary>
		/// Call InitializeComponent first, because the config values below overwrite the designer
		/// defaults (columns 2, 3, 4, 6, 7, all checked).
		/// </summary>
		public ImportGuideFromXlsForm(EditorConfig _config, string _text, string _filter)
		{
			this.InitializeComponent();
			this.config = _config;
			this.Text = _text;
			this.filter = _filter;
			// Checked starts true, so CheckedChanged fires only for a disabled field (stored value
			// ≤ 0), which greys out its spinner and label. For example, a stored -3 unchecks the
			// box and shows column 3.
			this.startColumnCheckBox.Checked = (this.config.GuideSpreadsheetStartColumnIndex > 0);
			this.startColumnIndexNumericUpDown.Value = (decimal)Math.Abs(this.config.GuideSpreadsheetStartColumnIndex);
			this.endColumnCheckBox.Checked = (this.config.GuideSpreadsheetEndColumnIndex > 0);
			this.endColumnIndexNumericUpDown.Value = (decimal)Math.Abs(this.config.GuideSpreadsheetEndColumnIndex);
			this.memoColumnCheckBox.Checked = (this.config.GuideSpreadsheetMemoColumnIndex > 0);
			this.memoColumnIndexNumericUpDown.Value = (decimal)Math.Abs(this.config.GuideSpreadsheetMemoColumnIndex);
			this.textColumnCheckBox.Checked = (this.config.GuideSpreadsheetTextColumnIndex > 0);
			this.textColumnIndexNumericUpDown.Value = (decimal)Math.Abs(this.config.GuideSpreadsheetTextColumnIndex);
			this.commentColumnCheckBox.Checked = (this.config.GuideSpreadsheetCommentColumnIndex > 0);
			this.commentColumnIndexNumericUpDown.Value = (decimal)Math.Abs(this.config.GuideSpreadsheetCommentColumnIndex);
		}

		/// <summary>
		/// Saves the chosen folder to the config right away, so it persists even if the dialog is
		/// later cancelled.
		/// </summary>
		private void fileNameRefButton_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = this.filter;
				openFileDialog.InitialDirectory = this.config.ImportAndExportDialogDirectory;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.fileNameTextBox.Text = openFileDialog.FileName;
					this.config.ImportAndExportDialogDirectory = Path.GetDirectoryName(openFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Each of these five handlers keeps a spinner and its label usable only while the field's
		/// checkbox is ticked.
		/// </summary>
		private void startColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.startColumnCheckBox.Checked;
				this.startColumnIndexNumericUpDown.Enabled = enabled;
				this.startColumnIndexLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void endColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.endColumnCheckBox.Checked;
				this.endColumnIndexNumericUpDown.Enabled = enabled;
				this.endColumnIndexLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void memoColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.memoColumnCheckBox.Checked;
				this.memoColumnIndexNumericUpDown.Enabled = enabled;
				this.memoColumnIndexLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void textColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.textColumnCheckBox.Checked;
				this.textColumnIndexNumericUpDown.Enabled = enabled;
				this.textColumnIndexLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void commentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool enabled = this.commentColumnCheckBox.Checked;
				this.commentColumnIndexNumericUpDown.Enabled = enabled;
				this.commentColumnIndexLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Nothing is written to the config unless the file exists and no two ticked fields share a
		/// column. On either failure it shows a message and the dialog stays open.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (!File.Exists(this.fileNameTextBox.Text))
				{
					MessageBox.Show("インポートするファイルが存在しません。");
				}
				else
				{
					// Collects only the ticked fields, so an unticked field may share a column
					// number with a used one.
					List<int> list = new List<int>();
					if (this.startColumnCheckBox.Checked)
					{
						list.Add((int)this.startColumnIndexNumericUpDown.Value);
					}
					if (this.endColumnCheckBox.Checked)
					{
						list.Add((int)this.endColumnIndexNumericUpDown.Value);
					}
					if (this.memoColumnCheckBox.Checked)
					{
						list.Add((int)this.memoColumnIndexNumericUpDown.Value);
					}
					if (this.textColumnCheckBox.Checked)
					{
						list.Add((int)this.textColumnIndexNumericUpDown.Value);
					}
					if (this.commentColumnCheckBox.Checked)
					{
						list.Add((int)this.commentColumnIndexNumericUpDown.Value);
					}
					// Compares every pair and stops at the first clash. For example, start=2 and
					// memo=2 report column 2 and return before any config write.
					for (int i = 0; i < list.Count; i++)
					{
						for (int j = i + 1; j < list.Count; j++)
						{
							if (list[i] == list[j])
							{
								MessageBox.Show(list[i] + "列目に複数の項目が設定されています。");
								return;
							}
						}
					}
					// Encodes the enabled state in the sign. An unticked end column at 3 is stored
					// as -3, which the constructor turns back into an unticked box showing 3.
					this.config.GuideSpreadsheetStartColumnIndex = (int)this.startColumnIndexNumericUpDown.Value * (this.startColumnCheckBox.Checked ? 1 : -1);
					this.config.GuideSpreadsheetEndColumnIndex = (int)this.endColumnIndexNumericUpDown.Value * (this.endColumnCheckBox.Checked ? 1 : -1);
					this.config.GuideSpreadsheetMemoColumnIndex = (int)this.memoColumnIndexNumericUpDown.Value * (this.memoColumnCheckBox.Checked ? 1 : -1);
					this.config.GuideSpreadsheetTextColumnIndex = (int)this.textColumnIndexNumericUpDown.Value * (this.textColumnCheckBox.Checked ? 1 : -1);
					this.config.GuideSpreadsheetCommentColumnIndex = (int)this.commentColumnIndexNumericUpDown.Value * (this.commentColumnCheckBox.Checked ? 1 : -1);
					// Setting DialogResult marks the dialog as accepted. The Cancel button closes
					// with DialogResult.Cancel, which skips every column write.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. The defaults and ranges set here (columns
		/// 1–256, sheet ≥ 1, title 0–99) are the limits the properties and handlers depend on.
		/// </summary>
		private void InitializeComponent()
		{
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.fileNameGroupBox = new GroupBox();
			this.fileNameRefButton = new Button();
			this.fileNameTextBox = new TextBox();
			this.sheetIndexGroupBox = new GroupBox();
			this.sheetIndexNumericUpDown = new NumericUpDown();
			this.columnIndexGroupBox = new GroupBox();
			this.commentColumnCheckBox = new CheckBox();
			this.textColumnCheckBox = new CheckBox();
			this.memoColumnCheckBox = new CheckBox();
			this.endColumnCheckBox = new CheckBox();
			this.commentColumnIndexLabel = new Label();
			this.textColumnIndexLabel = new Label();
			this.memoColumnIndexLabel = new Label();
			this.endColumnIndexLabel = new Label();
			this.startColumnIndexLabel = new Label();
			this.startColumnCheckBox = new CheckBox();
			this.commentColumnIndexNumericUpDown = new NumericUpDown();
			this.memoColumnIndexNumericUpDown = new NumericUpDown();
			this.textColumnIndexNumericUpDown = new NumericUpDown();
			this.endColumnIndexNumericUpDown = new NumericUpDown();
			this.startColumnIndexNumericUpDown = new NumericUpDown();
			this.titleGroupBox = new GroupBox();
			this.titleNumericUpDown = new NumericUpDown();
			this.fileNameGroupBox.SuspendLayout();
			this.sheetIndexGroupBox.SuspendLayout();
			((ISupportInitialize)this.sheetIndexNumericUpDown).BeginInit();
			this.columnIndexGroupBox.SuspendLayout();
			((ISupportInitialize)this.commentColumnIndexNumericUpDown).BeginInit();
			((ISupportInitialize)this.memoColumnIndexNumericUpDown).BeginInit();
			((ISupportInitialize)this.textColumnIndexNumericUpDown).BeginInit();
			((ISupportInitialize)this.endColumnIndexNumericUpDown).BeginInit();
			((ISupportInitialize)this.startColumnIndexNumericUpDown).BeginInit();
			this.titleGroupBox.SuspendLayout();
			((ISupportInitialize)this.titleNumericUpDown).BeginInit();
			this.SuspendLayout();
			this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.okButton.Location = new System.Drawing.Point(116, 267);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(197, 267);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.fileNameGroupBox.Controls.Add(this.fileNameRefButton);
			this.fileNameGroupBox.Controls.Add(this.fileNameTextBox);
			this.fileNameGroupBox.Location = new System.Drawing.Point(12, 12);
			this.fileNameGroupBox.Name = "fileNameGroupBox";
			this.fileNameGroupBox.Size = new System.Drawing.Size(260, 45);
			this.fileNameGroupBox.TabIndex = 2;
			this.fileNameGroupBox.TabStop = false;
			this.fileNameGroupBox.Text = "インポートするファイル";
			this.fileNameRefButton.Location = new System.Drawing.Point(212, 16);
			this.fileNameRefButton.Name = "fileNameRefButton";
			this.fileNameRefButton.Size = new System.Drawing.Size(40, 23);
			this.fileNameRefButton.TabIndex = 1;
			this.fileNameRefButton.Text = "参照";
			this.fileNameRefButton.UseVisualStyleBackColor = true;
			this.fileNameRefButton.Click += new EventHandler(this.fileNameRefButton_Click);
			this.fileNameTextBox.Location = new System.Drawing.Point(6, 18);
			this.fileNameTextBox.Name = "fileNameTextBox";
			this.fileNameTextBox.ReadOnly = true;
			this.fileNameTextBox.Size = new System.Drawing.Size(200, 19);
			this.fileNameTextBox.TabIndex = 0;
			this.sheetIndexGroupBox.Controls.Add(this.sheetIndexNumericUpDown);
			this.sheetIndexGroupBox.Location = new System.Drawing.Point(12, 63);
			this.sheetIndexGroupBox.Name = "sheetIndexGroupBox";
			this.sheetIndexGroupBox.Size = new System.Drawing.Size(120, 45);
			this.sheetIndexGroupBox.TabIndex = 3;
			this.sheetIndexGroupBox.TabStop = false;
			this.sheetIndexGroupBox.Text = "シートのインデックス";
			this.sheetIndexNumericUpDown.Location = new System.Drawing.Point(6, 18);
			this.sheetIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.sheetIndexNumericUpDown.Name = "sheetIndexNumericUpDown";
			this.sheetIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.sheetIndexNumericUpDown.TabIndex = 0;
			this.sheetIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.sheetIndexNumericUpDown.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.columnIndexGroupBox.Controls.Add(this.commentColumnCheckBox);
			this.columnIndexGroupBox.Controls.Add(this.textColumnCheckBox);
			this.columnIndexGroupBox.Controls.Add(this.memoColumnCheckBox);
			this.columnIndexGroupBox.Controls.Add(this.endColumnCheckBox);
			this.columnIndexGroupBox.Controls.Add(this.commentColumnIndexLabel);
			this.columnIndexGroupBox.Controls.Add(this.textColumnIndexLabel);
			this.columnIndexGroupBox.Controls.Add(this.memoColumnIndexLabel);
			this.columnIndexGroupBox.Controls.Add(this.endColumnIndexLabel);
			this.columnIndexGroupBox.Controls.Add(this.startColumnIndexLabel);
			this.columnIndexGroupBox.Controls.Add(this.startColumnCheckBox);
			this.columnIndexGroupBox.Controls.Add(this.commentColumnIndexNumericUpDown);
			this.columnIndexGroupBox.Controls.Add(this.memoColumnIndexNumericUpDown);
			this.columnIndexGroupBox.Controls.Add(this.textColumnIndexNumericUpDown);
			this.columnIndexGroupBox.Controls.Add(this.endColumnIndexNumericUpDown);
			this.columnIndexGroupBox.Controls.Add(this.startColumnIndexNumericUpDown);
			this.columnIndexGroupBox.Location = new System.Drawing.Point(12, 114);
			this.columnIndexGroupBox.Name = "columnIndexGroupBox";
			this.columnIndexGroupBox.Size = new System.Drawing.Size(260, 145);
			this.columnIndexGroupBox.TabIndex = 5;
			this.columnIndexGroupBox.TabStop = false;
			this.columnIndexGroupBox.Text = "入力項目の選択";
			this.commentColumnCheckBox.AutoSize = true;
			this.commentColumnCheckBox.Checked = true;
			this.commentColumnCheckBox.CheckState = CheckState.Checked;
			this.commentColumnCheckBox.Location = new System.Drawing.Point(6, 119);
			this.commentColumnCheckBox.Name = "commentColumnCheckBox";
			this.commentColumnCheckBox.Size = new System.Drawing.Size(57, 16);
			this.commentColumnCheckBox.TabIndex = 12;
			this.commentColumnCheckBox.Text = "コメント";
			this.commentColumnCheckBox.UseVisualStyleBackColor = true;
			this.commentColumnCheckBox.CheckedChanged += new EventHandler(this.commentColumnCheckBox_CheckedChanged);
			this.textColumnCheckBox.AutoSize = true;
			this.textColumnCheckBox.Checked = true;
			this.textColumnCheckBox.CheckState = CheckState.Checked;
			this.textColumnCheckBox.Location = new System.Drawing.Point(6, 94);
			this.textColumnCheckBox.Name = "textColumnCheckBox";
			this.textColumnCheckBox.Size = new System.Drawing.Size(78, 16);
			this.textColumnCheckBox.TabIndex = 9;
			this.textColumnCheckBox.Text = "ナレーション";
			this.textColumnCheckBox.UseVisualStyleBackColor = true;
			this.textColumnCheckBox.CheckedChanged += new EventHandler(this.textColumnCheckBox_CheckedChanged);
			this.memoColumnCheckBox.AutoSize = true;
			this.memoColumnCheckBox.Checked = true;
			this.memoColumnCheckBox.CheckState = CheckState.Checked;
			this.memoColumnCheckBox.Location = new System.Drawing.Point(6, 69);
			this.memoColumnCheckBox.Name = "memoColumnCheckBox";
			this.memoColumnCheckBox.Size = new System.Drawing.Size(41, 16);
			this.memoColumnCheckBox.TabIndex = 6;
			this.memoColumnCheckBox.Text = "メモ";
			this.memoColumnCheckBox.UseVisualStyleBackColor = true;
			this.memoColumnCheckBox.CheckedChanged += new EventHandler(this.memoColumnCheckBox_CheckedChanged);
			this.endColumnCheckBox.AutoSize = true;
			this.endColumnCheckBox.Checked = true;
			this.endColumnCheckBox.CheckState = CheckState.Checked;
			this.endColumnCheckBox.Location = new System.Drawing.Point(6, 44);
			this.endColumnCheckBox.Name = "endColumnCheckBox";
			this.endColumnCheckBox.Size = new System.Drawing.Size(62, 16);
			this.endColumnCheckBox.TabIndex = 3;
			this.endColumnCheckBox.Text = "アウト点";
			this.endColumnCheckBox.UseVisualStyleBackColor = true;
			this.endColumnCheckBox.CheckedChanged += new EventHandler(this.endColumnCheckBox_CheckedChanged);
			this.commentColumnIndexLabel.AutoSize = true;
			this.commentColumnIndexLabel.Location = new System.Drawing.Point(225, 120);
			this.commentColumnIndexLabel.Name = "commentColumnIndexLabel";
			this.commentColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.commentColumnIndexLabel.TabIndex = 14;
			this.commentColumnIndexLabel.Text = "列目";
			this.textColumnIndexLabel.AutoSize = true;
			this.textColumnIndexLabel.Location = new System.Drawing.Point(225, 95);
			this.textColumnIndexLabel.Name = "textColumnIndexLabel";
			this.textColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.textColumnIndexLabel.TabIndex = 11;
			this.textColumnIndexLabel.Text = "列目";
			this.memoColumnIndexLabel.AutoSize = true;
			this.memoColumnIndexLabel.Location = new System.Drawing.Point(225, 70);
			this.memoColumnIndexLabel.Name = "memoColumnIndexLabel";
			this.memoColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.memoColumnIndexLabel.TabIndex = 8;
			this.memoColumnIndexLabel.Text = "列目";
			this.endColumnIndexLabel.AutoSize = true;
			this.endColumnIndexLabel.Location = new System.Drawing.Point(225, 45);
			this.endColumnIndexLabel.Name = "endColumnIndexLabel";
			this.endColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.endColumnIndexLabel.TabIndex = 5;
			this.endColumnIndexLabel.Text = "列目";
			this.startColumnIndexLabel.AutoSize = true;
			this.startColumnIndexLabel.Location = new System.Drawing.Point(225, 20);
			this.startColumnIndexLabel.Name = "startColumnIndexLabel";
			this.startColumnIndexLabel.Size = new System.Drawing.Size(29, 12);
			this.startColumnIndexLabel.TabIndex = 2;
			this.startColumnIndexLabel.Text = "列目";
			this.startColumnCheckBox.AutoSize = true;
			this.startColumnCheckBox.Checked = true;
			this.startColumnCheckBox.CheckState = CheckState.Checked;
			this.startColumnCheckBox.Location = new System.Drawing.Point(6, 19);
			this.startColumnCheckBox.Name = "startColumnCheckBox";
			this.startColumnCheckBox.Size = new System.Drawing.Size(54, 16);
			this.startColumnCheckBox.TabIndex = 0;
			this.startColumnCheckBox.Text = "イン点";
			this.startColumnCheckBox.UseVisualStyleBackColor = true;
			this.startColumnCheckBox.CheckedChanged += new EventHandler(this.startColumnCheckBox_CheckedChanged);
			this.commentColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 118);
			this.commentColumnIndexNumericUpDown.Maximum = new decimal(new int[]
			{
				256,
				0,
				0,
				0
			});
			this.commentColumnIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.commentColumnIndexNumericUpDown.Name = "commentColumnIndexNumericUpDown";
			this.commentColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.commentColumnIndexNumericUpDown.TabIndex = 13;
			this.commentColumnIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.commentColumnIndexNumericUpDown.Value = new decimal(new int[]
			{
				7,
				0,
				0,
				0
			});
			this.memoColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 68);
			this.memoColumnIndexNumericUpDown.Maximum = new decimal(new int[]
			{
				256,
				0,
				0,
				0
			});
			this.memoColumnIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.memoColumnIndexNumericUpDown.Name = "memoColumnIndexNumericUpDown";
			this.memoColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.memoColumnIndexNumericUpDown.TabIndex = 7;
			this.memoColumnIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.memoColumnIndexNumericUpDown.Value = new decimal(new int[]
			{
				4,
				0,
				0,
				0
			});
			this.textColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 93);
			this.textColumnIndexNumericUpDown.Maximum = new decimal(new int[]
			{
				256,
				0,
				0,
				0
			});
			this.textColumnIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.textColumnIndexNumericUpDown.Name = "textColumnIndexNumericUpDown";
			this.textColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.textColumnIndexNumericUpDown.TabIndex = 10;
			this.textColumnIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.textColumnIndexNumericUpDown.Value = new decimal(new int[]
			{
				6,
				0,
				0,
				0
			});
			this.endColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 43);
			this.endColumnIndexNumericUpDown.Maximum = new decimal(new int[]
			{
				256,
				0,
				0,
				0
			});
			this.endColumnIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.endColumnIndexNumericUpDown.Name = "endColumnIndexNumericUpDown";
			this.endColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.endColumnIndexNumericUpDown.TabIndex = 4;
			this.endColumnIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.endColumnIndexNumericUpDown.Value = new decimal(new int[]
			{
				3,
				0,
				0,
				0
			});
			this.startColumnIndexNumericUpDown.Location = new System.Drawing.Point(179, 18);
			this.startColumnIndexNumericUpDown.Maximum = new decimal(new int[]
			{
				256,
				0,
				0,
				0
			});
			this.startColumnIndexNumericUpDown.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.startColumnIndexNumericUpDown.Name = "startColumnIndexNumericUpDown";
			this.startColumnIndexNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.startColumnIndexNumericUpDown.TabIndex = 1;
			this.startColumnIndexNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.startColumnIndexNumericUpDown.Value = new decimal(new int[]
			{
				2,
				0,
				0,
				0
			});
			this.titleGroupBox.Controls.Add(this.titleNumericUpDown);
			this.titleGroupBox.Location = new System.Drawing.Point(138, 63);
			this.titleGroupBox.Name = "titleGroupBox";
			this.titleGroupBox.Size = new System.Drawing.Size(134, 45);
			this.titleGroupBox.TabIndex = 4;
			this.titleGroupBox.TabStop = false;
			this.titleGroupBox.Text = "タイトル番号";
			this.titleNumericUpDown.Location = new System.Drawing.Point(6, 18);
			this.titleNumericUpDown.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
			this.titleNumericUpDown.Name = "titleNumericUpDown";
			this.titleNumericUpDown.Size = new System.Drawing.Size(40, 19);
			this.titleNumericUpDown.TabIndex = 0;
			this.titleNumericUpDown.TextAlign = HorizontalAlignment.Right;
			base.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.cancelButton;
			base.ClientSize = new System.Drawing.Size(284, 302);
			base.Controls.Add(this.titleGroupBox);
			base.Controls.Add(this.columnIndexGroupBox);
			base.Controls.Add(this.sheetIndexGroupBox);
			base.Controls.Add(this.fileNameGroupBox);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ImportGuideFromXlsForm";
			base.ShowIcon = false;
			this.Text = "Excel形式からの音声ガイドのインポート";
			this.fileNameGroupBox.ResumeLayout(false);
			this.fileNameGroupBox.PerformLayout();
			this.sheetIndexGroupBox.ResumeLayout(false);
			((ISupportInitialize)this.sheetIndexNumericUpDown).EndInit();
			this.columnIndexGroupBox.ResumeLayout(false);
			this.columnIndexGroupBox.PerformLayout();
			((ISupportInitialize)this.commentColumnIndexNumericUpDown).EndInit();
			((ISupportInitialize)this.memoColumnIndexNumericUpDown).EndInit();
			((ISupportInitialize)this.textColumnIndexNumericUpDown).EndInit();
			((ISupportInitialize)this.endColumnIndexNumericUpDown).EndInit();
			((ISupportInitialize)this.startColumnIndexNumericUpDown).EndInit();
			this.titleGroupBox.ResumeLayout(false);
			((ISupportInitialize)this.titleNumericUpDown).EndInit();
			this.ResumeLayout(false);
		}
	}
}
