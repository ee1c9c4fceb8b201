using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Dialog that lets the user pick one drive when several hold the wanted disc (a DVD, an audio
	/// CD or the dedicated USB memory). OK and Cancel close it with the matching DialogResult.
	/// </summary>
	public partial class DriveSelectForm : Form
	{
		#region 宣言

		protected List<DriveInfo> drives;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// DriveSelectForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="_drives">候補のドライブ</param>
		/// <param name="_mediaName">ドライブに入っているメディアの名前 (例: DVD)</param>
		public DriveSelectForm(List<DriveInfo> _drives, string _mediaName)
		{
			try
			{
				InitializeComponent();

				this.drives = _drives;

				// 「複数の～が見つかりました」のメッセージ
				this.messageLabel.Text = string.Format(Properties.Resources.MultipleDrivesDetectedMessageFormat, _mediaName);

				// The list shows the drives in the order given, so the index of an item is the
				// index of its drive.
				foreach (DriveInfo drive in this.drives)
				{
					this.driveListBox.Items.Add(string.Format("{0} {1}", drive.Name, drive.VolumeLabel));
				}
				if (this.driveListBox.Items.Count > 0)
				{
					this.driveListBox.SelectedIndex = 0;
				}
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 選択されたドライブのルート名 (例: D:\)。区切り文字で終わるので、フォルダ名をそのまま続けられます。
		/// 何も選択されていない場合は空文字列です。
		/// </summary>
		public string DriveName
		{
			get
			{
				try
				{
					int index = this.driveListBox.SelectedIndex;
					return index < 0 ? string.Empty : this.drives[index].Name;
				}
				catch (Exception e)
				{
					SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 選択が変更されたときのイベント (選択がなければ OK できない)
		/// </summary>
		private void driveListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.okButton.Enabled = this.driveListBox.SelectedIndex >= 0;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ダブルクリックで、そのドライブに決定する
		/// </summary>
		private void driveListBox_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (this.driveListBox.SelectedIndex >= 0)
				{
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
