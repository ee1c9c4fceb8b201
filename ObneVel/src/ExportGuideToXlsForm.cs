/*
 * Runs a modal dialog where the user picks an output file and chooses which guide fields go to
 * which spreadsheet column, reading and writing those choices on an EditorConfig. Each field's
 * column is stored as one signed number: the magnitude is the column and the sign says whether the
 * field is exported, so an unchecked field still remembers its column. The constructor unpacks
 * these numbers into checkbox and spinner pairs, and each checkbox handler greys out its own
 * spinner and label. The OK handler validates the choices, packs them back into the config and
 * closes with DialogResult.OK, after which the caller can read OutputFileName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ObneVel {
	public partial class ExportGuideToXlsForm : Form {
		/// <summary>
		/// Supplied by the caller; OK writes the column settings into it, and the browse button
		/// writes the last-used directory into it.
		/// </summary>
		private EditorConfig config;
		/// <summary>
		/// Passed unchanged, together with defaultExt, to the save dialog, so the caller decides
		/// which file type is offered.
		/// </summary>
		private string filter;
		private string defaultExt;

		public ExportGuideToXlsForm(EditorConfig _config, string _text, string _filter,string _defaultExt) {
			InitializeComponent();
			config = _config;
			this.Text = _text;
			filter = _filter;
			defaultExt = _defaultExt;
			
			// A positive stored index means the field is exported. The designer starts every box
			// checked, so setting Checked to false here raises CheckedChanged, which disables the
			// matching spinner and label; setting it to true raises nothing, and those controls
			// are already enabled.
			infoIdColumnCheckBox.Checked = config.GuideSpreadsheetInfoIdColumnIndex > 0;
			// Abs strips the disabled sign, so -4 becomes 4 and the spinner keeps the column.
			// NumericUpDown.Value accepts only values between the designer's Minimum of 1 and
			// Maximum of 256, so the stored magnitude must fall in that range.
			infoIdColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetInfoIdColumnIndex);

			startColumnCheckBox.Checked = config.GuideSpreadsheetStartColumnIndex > 0;
			startColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetStartColumnIndex);

			endColumnCheckBox.Checked = config.GuideSpreadsheetEndColumnIndex > 0;
			endColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetEndColumnIndex);
			
			durationColumnCheckBox.Checked = config.GuideSpreadsheetDurationColumnIndex > 0;
			durationColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetDurationColumnIndex);

			memoColumnCheckBox.Checked = config.GuideSpreadsheetMemoColumnIndex > 0;
			memoColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetMemoColumnIndex);

			guideIdColumnCheckBox.Checked = config.GuideSpreadsheetGuideIdColumnIndex > 0;
			guideIdColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetGuideIdColumnIndex);

			textColumnCheckBox.Checked = config.GuideSpreadsheetTextColumnIndex > 0;
			textColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetTextColumnIndex);
			
			commentColumnCheckBox.Checked = config.GuideSpreadsheetCommentColumnIndex > 0;
			commentColumnIndexNumericUpDown.Value = System.Math.Abs(config.GuideSpreadsheetCommentColumnIndex);
		}

		/// <summary>
		/// The text box is read-only, so this stays empty until the browse dialog returns OK;
		/// okButton_Click checks for that empty value before it will close.
		/// </summary>
		public string OutputFileName {
			get {
				try {
					return this.outputFileNameTextBox.Text;
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		private void outputFileRefButton_Click(object sender, EventArgs e) {
			try {
				SaveFileDialog saveFileDialog = new SaveFileDialog();

				saveFileDialog.Filter = this.filter;
				saveFileDialog.DefaultExt = this.defaultExt;
				// Opens in the last directory used for import or export. On OK, the chosen file's
				// directory is stored back in the config at once, so that change remains even if
				// this form is later cancelled.
				saveFileDialog.InitialDirectory = this.config.ImportAndExportDialogDirectory;
				if (saveFileDialog.ShowDialog() == DialogResult.OK) {
					this.outputFileNameTextBox.Text = saveFileDialog.FileName;
					this.config.ImportAndExportDialogDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
				}
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}
				
		/// <summary>
		/// Each CheckedChanged handler below follows this pattern, enabling its spinner and its
		/// unit label to match its box.
		/// </summary>
		private void infoIdColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = infoIdColumnCheckBox.Checked;
				infoIdColumnIndexNumericUpDown.Enabled = value;
				infoIdColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void startColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = startColumnCheckBox.Checked;
				startColumnIndexNumericUpDown.Enabled = value;
				startColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void endColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = endColumnCheckBox.Checked;
				endColumnIndexNumericUpDown.Enabled = value;
				endColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void durationColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = durationColumnCheckBox.Checked;
				durationColumnIndexNumericUpDown.Enabled = value;
				durationColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void memoColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = memoColumnCheckBox.Checked;
				memoColumnIndexNumericUpDown.Enabled = value;
				memoColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void guideIdColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = guideIdColumnCheckBox.Checked;
				guideIdColumnIndexNumericUpDown.Enabled = value;
				guideIdColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void textColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = textColumnCheckBox.Checked;
				textColumnIndexNumericUpDown.Enabled = value;
				textColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		private void commentColumnCheckBox_CheckedChanged(object sender, EventArgs e) {
			try {
				bool value = commentColumnCheckBox.Checked;
				commentColumnIndexNumericUpDown.Enabled = value;
				commentColumnIndexLabel.Enabled = value;
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Without a path the form stays open; the message box simply returns the user to it.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e) {
			if (string.IsNullOrEmpty(this.OutputFileName)) {
				MessageBox.Show("出力先を選択してください。");
				return;
			}
			// Only checked fields are collected, so a disabled field may share a column number
			// with an exported one.
			List<int> list = new List<int>();

			if(infoIdColumnCheckBox.Checked) {
				list.Add((int)infoIdColumnIndexNumericUpDown.Value);
			}
			if (startColumnCheckBox.Checked) {
				list.Add((int)startColumnIndexNumericUpDown.Value);
			}
			if (endColumnCheckBox.Checked) {
				list.Add((int)endColumnIndexNumericUpDown.Value);
			}
			if (durationColumnCheckBox.Checked) {
				list.Add((int)durationColumnIndexNumericUpDown.Value);
			}
			if (memoColumnCheckBox.Checked) {
				list.Add((int)memoColumnIndexNumericUpDown.Value);
			}
			if (guideIdColumnCheckBox.Checked) {
				list.Add((int)guideIdColumnIndexNumericUpDown.Value);
			}
			if (textColumnCheckBox.Checked) {
				list.Add((int)textColumnIndexNumericUpDown.Value);
			}
			if (commentColumnCheckBox.Checked) {
				list.Add((int)commentColumnIndexNumericUpDown.Value);
			}
			// Compares every pair of entries, at most eight, and stops at the first repeat.
			// Example: start and end both set to 3 show the message for column 3, and the config
			// is left unchanged because the writes below are never reached.
			for (int i = 0; i < list.Count; ++i) {
				for (int j = i + 1; j < list.Count; ++j) {
					if (list[i] == list[j]) {
						MessageBox.Show(list[i].ToString() + "列目に複数の項目が設定されています。");
						return;
					}
				}
			}

			// Packs each field back into one signed number: spinner 4 with its box checked stores
			// 4, and unchecked stores -4, which the constructor decodes the next time the form
			// opens.
			config.GuideSpreadsheetInfoIdColumnIndex = (int)infoIdColumnIndexNumericUpDown.Value * (infoIdColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetStartColumnIndex = (int)startColumnIndexNumericUpDown.Value * (startColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetEndColumnIndex = (int)endColumnIndexNumericUpDown.Value * (endColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetDurationColumnIndex = (int)durationColumnIndexNumericUpDown.Value * (durationColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetMemoColumnIndex = (int)memoColumnIndexNumericUpDown.Value * (memoColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetGuideIdColumnIndex = (int)guideIdColumnIndexNumericUpDown.Value * (guideIdColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetTextColumnIndex = (int)textColumnIndexNumericUpDown.Value * (textColumnCheckBox.Checked ? 1 : -1);
			config.GuideSpreadsheetCommentColumnIndex = (int)commentColumnIndexNumericUpDown.Value * (commentColumnCheckBox.Checked ? 1 : -1);

			// Setting DialogResult makes the caller's ShowDialog report OK. The Cancel button
			// closes with DialogResult.Cancel through its designer setting and skips all of these
			// column writes.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
