/*
 * Runs a caller-supplied DoWork handler on the form's BackgroundWorker once the dialog is shown,
 * and keeps the dialog open until that work ends. Progress reports move the bar, and the
 * completion handler picks the DialogResult that closes the dialog. The cancel button and a close
 * attempt both only request cancellation while the worker is busy, so the form closes from
 * RunWorkerCompleted.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 時間のかかる処理を BackgroundWorker で動かし、進み具合を表示するダイアログ。
	/// 処理が終われば OK、取り消されれば Cancel、失敗すれば Abort で閉じる。
	/// 処理は sender の BackgroundWorker に ReportProgress で進み具合（0～100）を知らせ、
	/// CancellationPending を見て e.Cancel を立てて抜ける。
	/// </summary>
	public partial class WaitProgressForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// WaitProgressForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="message">表示するメッセージ。</param>
		/// <param name="work">別スレッドで動かす処理。</param>
		public WaitProgressForm(string message, DoWorkEventHandler work)
		{
			try
			{
				InitializeComponent();
				this.messageLabel.Text = message;
				// The handler must be attached before Shown starts the worker; with no handler the
				// run would end at once and close with OK.
				this.backgroundWorker.DoWork += work;
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 表示されたら処理を始める。
		/// </summary>
		private void WaitProgressForm_Shown(object sender, EventArgs e)
		{
			try
			{
				this.backgroundWorker.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				// The worker never started, so no completion event will come; setting Abort here
				// is the only way the dialog closes.
				this.DialogResult = DialogResult.Abort;
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				// Clamped because an out-of-range Value throws; on a 0–100 bar, a report of 150
				// shows 100 and -5 shows 0.
				this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 処理が終わったら、結果に応じた DialogResult で閉じる。
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Error is checked first, so a failure is reported as Abort even if cancellation
				// was also requested.
				if (e.Error != null)
				{
					ErrMsg.Show(e.Error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					this.DialogResult = DialogResult.Abort;
				}
				else if (e.Cancelled)
				{
					this.DialogResult = DialogResult.Cancel;
				}
				else
				{
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 取り消しを頼み、処理が抜けるまで待つ（閉じるのは RunWorkerCompleted）。
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.backgroundWorker.IsBusy)
				{
					this.cancelButton.Enabled = false;
					this.backgroundWorker.CancelAsync();
				}
				else
				{
					// Nothing is running, so there is nothing to wait for.
					this.DialogResult = DialogResult.Cancel;
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 処理中に閉じようとしたときは、取り消しを頼んで処理が抜けるのを待つ。
		/// </summary>
		private void WaitProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (this.backgroundWorker.IsBusy)
				{
					// Keeps the form open; when the completion handler sets DialogResult, IsBusy
					// is already false, so that close goes through.
					e.Cancel = true;
					this.cancelButton.Enabled = false;
					this.backgroundWorker.CancelAsync();
				}
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
