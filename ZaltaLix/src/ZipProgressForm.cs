using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;

namespace ZaltaLix
{
	/// <summary>
	/// Progress dialog that saves a prepared zip to a file, or extracts every entry of an open
	/// zip into a folder, on a background thread. It starts when shown and closes itself when the
	/// work ends: OK on success, Abort after an error has been reported.
	/// </summary>
	public partial class ZipProgressForm : Form
	{
		#region 宣言

		protected ZipFile zip;
		protected ZipActionType actionType;
		protected string path;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// ZipProgressForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="_zip">処理する ZIP</param>
		/// <param name="_actionType">処理の種別</param>
		/// <param name="_path">保存するファイル名 (Save) または展開先フォルダ (ExtractAll)</param>
		public ZipProgressForm(ZipFile _zip, ZipActionType _actionType, string _path)
		{
			try
			{
				InitializeComponent();

				this.zip = _zip;
				this.actionType = _actionType;
				this.path = _path;

				switch (this.actionType)
				{
					case ZipActionType.Save:
						this.Text = "保存中";
						this.messageLabel.Text = "ファイルを圧縮して保存しています。";
						this.zip.SaveProgress += new EventHandler<SaveProgressEventArgs>(Zip_SaveProgress);
						break;
					case ZipActionType.ExtractAll:
						this.Text = "展開中";
						this.messageLabel.Text = "ファイルを展開しています。";
						this.zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(Zip_ExtractProgress);
						break;
				}
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// フォームが表示されたときのイベント
		/// </summary>
		private void ZipProgressForm_Shown(object sender, EventArgs e)
		{
			try
			{
				// 処理を開始
				this.backgroundWorker.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 別スレッドで保存/展開を行う (例外は RunWorkerCompleted に渡る)
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			switch (this.actionType)
			{
				case ZipActionType.Save:
					this.zip.Save(this.path);
					break;
				case ZipActionType.ExtractAll:
					this.zip.ExtractAll(this.path);
					break;
			}
		}

		/// <summary>
		/// 保存の進捗 (別スレッドから呼ばれる)
		/// </summary>
		private void Zip_SaveProgress(object sender, SaveProgressEventArgs e)
		{
			// Reported before and after each entry, so the name shows while the entry is worked
			// on and the bar moves when it is done.
			if (e.EventType == ZipProgressEventType.Saving_BeforeWriteEntry || e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
			{
				this.backgroundWorker.ReportProgress(e.EntriesSaved * 100 / Math.Max(e.EntriesTotal, 1), e.CurrentEntry.FileName);
			}
		}

		/// <summary>
		/// 展開の進捗 (別スレッドから呼ばれる)
		/// </summary>
		private void Zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
		{
			// Reported before and after each entry, so the name shows while the entry is worked
			// on and the bar moves when it is done.
			if (e.EventType == ZipProgressEventType.Extracting_BeforeExtractEntry || e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
			{
				this.backgroundWorker.ReportProgress(e.EntriesExtracted * 100 / Math.Max(e.EntriesTotal, 1), e.CurrentEntry.FileName);
			}
		}

		/// <summary>
		/// 進捗の表示 (UI スレッド)
		/// </summary>
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, e.ProgressPercentage));
				this.fileNameLabel.Text = (string)e.UserState;
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 処理が終わったときのイベント (UI スレッド)
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				switch (this.actionType)
				{
					case ZipActionType.Save:
						this.zip.SaveProgress -= new EventHandler<SaveProgressEventArgs>(Zip_SaveProgress);
						break;
					case ZipActionType.ExtractAll:
						this.zip.ExtractProgress -= new EventHandler<ExtractProgressEventArgs>(Zip_ExtractProgress);
						break;
				}

				if (e.Error != null)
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
		/// フォームが閉じられようとしているときのイベント
		/// </summary>
		private void ZipProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// 処理中は閉じない (途中のファイルが残らないように、終わるまで待つ)
				if (this.backgroundWorker.IsBusy)
				{
					e.Cancel = true;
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
