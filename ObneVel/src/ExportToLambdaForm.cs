/*
 * Collects the export settings: two destination paths picked through save dialogs, a field
 * separator, a comment flag and a text encoding. The caller reads them through the read-only
 * properties after the dialog returns OK. Both browse buttons share the editor config's remembered
 * folder. Each member catches exceptions, reports them through SyveRex.ErrMsg.Show and returns a
 * fallback value.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ObneVel.Properties;
using System.IO;

namespace ObneVel {
	public partial class ExportToLambdaForm : Form {
		/// <summary>
		/// Set by the constructor; both browse handlers read and update its dialog directory, so
		/// the folder chosen in one becomes the starting folder of the other.
		/// </summary>
		private EditorConfig config;

		public string FileName1 {
			get {
				try {
					return this.fileName1TextBox.Text;
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		public string FileName2 {
			get {
				try {
					return this.fileName2TextBox.Text;
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		public string StyleSeparator {
			get {
				try {
					// Tab is checked by default in the designer, so any state other than space
					// checked yields a tab.
					return (this.separatorSpaceRadioButton.Checked) ? " " : "\t";
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		public bool OutputComment {
			get {
				try {
					return this.outputCommentCheckBox.Checked;
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return false;
				}
			}
		}

		public Encoding Encoding {
			get {
				try {
					// Index 1 gives UTF-8 and index 0 gives Shift_JIS. Any other index, including
					// -1 when nothing is selected, falls to the default case and also gives
					// Shift_JIS. The constructor preselects index 1.
					switch (this.encodingComboBox.SelectedIndex) {
						default: 
						case 0:
							return Encoding.GetEncoding("Shift_JIS");
						case 1:
							return Encoding.UTF8;
					}
				} catch (Exception ex) {
					SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					// Callers get null here, unlike the other properties, which fall back to empty
					// text or false.
					return null;
				}
			}
		}

		private void fileRef1Button_Click(object sender, EventArgs e) {
			try {
				SaveFileDialog fileref = new SaveFileDialog();
				fileref.Filter = string.Format(ObneVel.Properties.Resources.FileFilterFormat, "CAP", "cap");
				fileref.DefaultExt = "cap";
				fileref.InitialDirectory = config.ImportAndExportDialogDirectory;

				if (fileref.ShowDialog() == DialogResult.OK) {
					this.fileName1TextBox.Text = fileref.FileName;
					config.ImportAndExportDialogDirectory = Path.GetDirectoryName(fileref.FileName);
				}
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void fileRef2Button_Click(object sender, EventArgs e) {
			try {
				SaveFileDialog fileref = new SaveFileDialog();
				fileref.Filter = string.Format(ObneVel.Properties.Resources.FileFilterFormat, "CAP", "cap");
				fileref.DefaultExt = "cap";
				fileref.InitialDirectory = config.ImportAndExportDialogDirectory;

				if (fileref.ShowDialog() == DialogResult.OK) {
					this.fileName2TextBox.Text = fileref.FileName;
					config.ImportAndExportDialogDirectory = Path.GetDirectoryName(fileref.FileName);
				}
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void okButton_Click(object sender, EventArgs e) {
			try {
				// Only the first destination is required; the second path may stay empty.
				if ((this.fileName1TextBox.Text == null) || (this.fileName1TextBox.Text == string.Empty)) {
					MessageBox.Show(Resources.ExportDestinationIsNotSpecifiedMessage);
					return;
				}
				// Setting DialogResult before Close makes ShowDialog return OK to the caller.
				this.DialogResult = DialogResult.OK;
				this.Close();
			} catch (Exception ex) {
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}
	}
}
