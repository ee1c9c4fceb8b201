/*
 * Dialog that asks for an output file and a text encoding for a text export. The constructor takes
 * the window title plus the filter and extension that the browse button hands to its
 * SaveFileDialog. A chosen path lands in the read-only text box and its folder is stored in
 * EditorConfig.Current. After the dialog closes, the caller reads FileName and Encoding.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObneVel
{
	/// <summary>
	/// テキスト形式エクスポートフォーム。
	/// </summary>
	public partial class ExportToTextForm : Form
	{
		private string filter;
		private string ext;

		/// <summary>
		/// <see cref="ExportToTextForm"/> のインスタンスを初期化します。
		/// </summary>
		public ExportToTextForm(string title, string filter, string ext)
		{
			InitializeComponent();
			this.Text = title;
			// Index 1 preselects the second of the two resource-loaded entries, so Encoding has an
			// item to read from the start.
			this.textEncodingComboBox.SelectedIndex = 1;
			this.filter = filter;
			this.ext = ext;
		}

		/// <summary>
		/// ファイル名を取得します。
		/// </summary>
		public string FileName
		{
			// The box is read-only, so this stays empty until a file is picked through the browse
			// button.
			get { return this.fileNameTextBox.Text; }
		}

		/// <summary>
		/// エンコードを取得します。
		/// </summary>
		public Encoding Encoding
		{
			// The entry text is used as an encoding name, and GetEncoding throws if the platform
			// does not know it.
			get { return Encoding.GetEncoding(this.textEncodingComboBox.SelectedItem.ToString()); }
		}

		private void fileNameRefButton_Click(object sender, System.EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = this.filter;
				dialog.DefaultExt = this.ext;
				dialog.InitialDirectory = EditorConfig.Current.ImportAndExportDialogDirectory;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.fileNameTextBox.Text = dialog.FileName;
					// The folder is saved only when the user confirms a file, and the next dialog
					// that reads this setting opens there.
					EditorConfig.Current.ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
				}
			}
		}
	}
}
