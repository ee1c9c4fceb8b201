/*
 * Lets the user pick a folder and a search pattern, then returns both through DirectoryName and
 * Extension. The constructor fills the combo box with the given patterns and selects the first.
 * Edits to the folder text and changes to the pattern selection both go through input_Changed to
 * UpdateOkButton, which keeps OK enabled only while the input is usable. The constructor, both
 * property getters and both event handlers catch exceptions and pass them to ErrMsg.Show instead
 * of rethrowing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// ファイルをまとめて読み込むフォルダーと、ファイルの種類（検索パターン）を選ぶダイアログ。
	/// </summary>
	public partial class OpenFilesFromDirectoryForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// OpenFilesFromDirectoryForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="extensions">選べる検索パターン（"*.avi" など）。先頭が初めに選ばれる。</param>
		public OpenFilesFromDirectoryForm(string[] extensions)
		{
			try
			{
				InitializeComponent();
				this.extensionComboBox.Items.AddRange(extensions);
				if (this.extensionComboBox.Items.Count > 0)
				{
					this.extensionComboBox.SelectedIndex = 0;
				}
				// Sets the starting OK state even when no SelectedIndexChanged fired, as with an
				// empty array.
				this.UpdateOkButton();
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 選んだフォルダー。
		/// </summary>
		public string DirectoryName
		{
			get
			{
				try
				{
					return this.directoryTextBox.Text;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					// On failure the caller gets an empty string, not an exception.
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// 選んだ検索パターン。
		/// </summary>
		public string Extension
		{
			get
			{
				try
				{
					return this.extensionComboBox.Text;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// フォルダーがあり、種類を選んでいるときだけ OK を押せる。
		/// </summary>
		private void UpdateOkButton()
		{
			// An empty or partly typed path fails Directory.Exists, so OK stays off until the text
			// names an existing folder.
			this.okButton.Enabled = Directory.Exists(this.directoryTextBox.Text) && this.extensionComboBox.SelectedIndex >= 0;
		}

		#endregion

		#region イベント

		private void browseButton_Click(object sender, EventArgs e)
		{
			try
			{
				using (var dialog = new FolderBrowserDialog())
				{
					// Only an existing folder is used as the dialog's starting path.
					if (Directory.Exists(this.directoryTextBox.Text))
					{
						dialog.SelectedPath = this.directoryTextBox.Text;
					}
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						// Setting Text raises TextChanged, which updates OK through input_Changed.
						this.directoryTextBox.Text = dialog.SelectedPath;
					}
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void input_Changed(object sender, EventArgs e)
		{
			try
			{
				this.UpdateOkButton();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
