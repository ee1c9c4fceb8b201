using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Browser dialog that opens a selection page (on the web, or index.html on the dedicated USB
	/// memory) and closes with OK as soon as the user follows a link to an assistant file (.oxv or
	/// .oxz). The link is not followed; its address is handed back through Url.
	/// </summary>
	public partial class OxvSelectForm : Form
	{
		#region 宣言

		protected string startUrl;
		protected Uri url;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// OxvSelectForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="_startUrl">最初に表示するページ (URL またはファイル名)</param>
		public OxvSelectForm(string _startUrl)
		{
			try
			{
				InitializeComponent();

				this.startUrl = _startUrl;
				this.url = null;
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 選択された字幕ファイルのアドレス。選択されていなければ null です。
		/// ローカルのファイルは file: の URI (LocalPath でファイル名が得られる) になります。
		/// </summary>
		public Uri Url
		{
			get
			{
				try
				{
					return this.url;
				}
				catch (Exception e)
				{
					SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return null;
				}
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// フォームが読み込まれたときのイベント
		/// </summary>
		private void OxvSelectForm_Load(object sender, EventArgs e)
		{
			try
			{
				// 選択ページを開く
				this.webBrowser.Navigate(this.startUrl);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ページを移動しようとしているときのイベント
		/// </summary>
		private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			try
			{
				// A link to an assistant file ends the selection; every other link is browsed
				// normally.
				string extension = Path.GetExtension(e.Url.AbsolutePath).ToLowerInvariant();
				if (extension == ".oxv" || extension == ".oxz")
				{
					e.Cancel = true;
					this.url = e.Url;
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 戻れるかどうかが変わったときのイベント
		/// </summary>
		private void webBrowser_CanGoBackChanged(object sender, EventArgs e)
		{
			try
			{
				this.backButton.Enabled = this.webBrowser.CanGoBack;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 戻るボタンのイベント
		/// </summary>
		private void backButton_Click(object sender, EventArgs e)
		{
			try
			{
				this.webBrowser.GoBack();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
