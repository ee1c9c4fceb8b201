using System;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Progress dialog for one asynchronous WebClient download. The caller starts
	/// DownloadFileAsync after creating this form and then shows it modally; the form closes
	/// itself when the download ends: OK when the file was written, Cancel when the user stopped
	/// it, Abort when it failed.
	/// </summary>
	public partial class DownloadingForm : Form
	{
		#region 宣言

		protected WebClient web;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// DownloadingForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="_web">ダウンロードを行う WebClient</param>
		public DownloadingForm(WebClient _web)
		{
			try
			{
				InitializeComponent();

				// The handlers are attached before the caller starts the download. WebClient
				// raises them through the synchronization context of this (UI) thread, so they
				// run inside the modal loop of ShowDialog.
				this.web = _web;
				this.web.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Web_DownloadProgressChanged);
				this.web.DownloadFileCompleted += new AsyncCompletedEventHandler(Web_DownloadFileCompleted);
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 進捗が変わったときのイベント
		/// </summary>
		private void Web_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			try
			{
				// A server that sends no length reports -1 as the total; only the received
				// size is shown then.
				if (e.TotalBytesToReceive > 0)
				{
					this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
					this.progressLabel.Text = string.Format("{0:N0} KB / {1:N0} KB", e.BytesReceived / 1024, e.TotalBytesToReceive / 1024);
				}
				else
				{
					this.progressLabel.Text = string.Format("{0:N0} KB", e.BytesReceived / 1024);
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// ダウンロードが終わったときのイベント
		/// </summary>
		private void Web_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			try
			{
				if (e.Cancelled)
				{
					// 中止
					this.DialogResult = DialogResult.Cancel;
				}
				else if (e.Error != null)
				{
					// 失敗
					SyveRex.ErrMsg.Show(e.Error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					this.DialogResult = DialogResult.Abort;
				}
				else
				{
					// 完了
					this.progressBar.Value = this.progressBar.Maximum;
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 中止ボタンのイベント
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog stays open until WebClient reports the cancellation, so the partly
				// written file is released before the caller goes on.
				this.cancelButton.Enabled = false;
				this.progressLabel.Text = "中止しています...";
				this.web.CancelAsync();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// フォームが閉じられようとしているときのイベント
		/// </summary>
		private void DownloadingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Closing by the user while the download runs is turned into a cancel; the
				// completion event closes the form afterwards.
				if (e.CloseReason == CloseReason.UserClosing && this.DialogResult == DialogResult.None && this.web.IsBusy)
				{
					e.Cancel = true;
					this.cancelButton_Click(this, EventArgs.Empty);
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
