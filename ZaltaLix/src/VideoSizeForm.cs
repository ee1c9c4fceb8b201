using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Borderless pop-up, kept out of the taskbar, for the share of the caption panel height that
	/// the video takes (ViewerConfig.ScreenRatio); it hides itself when it loses activation.
	/// </summary>
	public partial class VideoSizeForm : Form
	{
		#region 宣言

		/// <summary>
		/// The bar counts in twentieths of the caption panel height, so one step is 5 %.
		/// </summary>
		protected const double STEPS_PER_RATIO = 20.0;

		protected ViewerConfig config;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// VideoSizeForm クラスのインスタンスを初期化します。
		/// </summary>
		public VideoSizeForm(ref ViewerConfig _config)
		{
			try
			{
				InitializeComponent();

				// Only the reference passed at construction is kept, as in VolumeForm.
				this.config = _config;

				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.SetBarText();

				// ビューワーで言語が変更されたときのイベント
				config.LanguageChanged += OnLanguageChanged;
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region メソッド

		#region public

		/// <summary>
		/// Copies the video size from config into the bar; call before showing so the form
		/// matches the settings.
		/// </summary>
		public void SetValue()
		{
			try
			{
				int value = (int)Math.Round(this.config.ScreenRatio * STEPS_PER_RATIO);

				// 比率が設定の最小値より小さい場合
				if (value < this.videoSizeBar.Minimum)
				{ this.videoSizeBar.Value = this.videoSizeBar.Minimum; }
				// 比率が設定の最大値より大きい場合
				else if (value > this.videoSizeBar.Maximum)
				{ this.videoSizeBar.Value = this.videoSizeBar.Maximum; }
				// 上記以外の場合
				else
				{ this.videoSizeBar.Value = value; }

				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.SetBarText();
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region private

		/// <summary>
		/// スライドバーの AccessibleName とチップヘルプを、現在の値 (例: 70%) に合わせる
		/// </summary>
		private void SetBarText()
		{
			string percent = string.Format("{0}%", (int)Math.Round(this.videoSizeBar.Value * 100.0 / STEPS_PER_RATIO));
			this.videoSizeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.ChangeVideoSize, percent);
			this.toolTip.SetToolTip(this.videoSizeBar, percent);
		}

		#endregion

		#endregion

		#region イベント

		private void videoSizeBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				// Writing the ratio makes the player recompute the video size at once, and the
				// setter calls SetValue on this form again.
				config.ScreenRatio = this.videoSizeBar.Value / STEPS_PER_RATIO;

				this.SetBarText();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーが押されたときのイベント (スライドバーのキーをフォームのキーとして扱う)
		/// </summary>
		private void This_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				this.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーの押下状態が解除されたときのイベント
		/// </summary>
		private void This_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				this.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		///  フォームが非アクティブになったときのイベント
		/// </summary>
		private void VideoSizeForm_Deactivate(object sender, EventArgs e)
		{
			try
			{
				// フォームを非表示にする (同じインスタンスを再表示する)
				this.Hide();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 言語が変更されたときのイベント
		/// </summary>
		private void OnLanguageChanged(object sender, EventArgs e)
		{
			try
			{
				this.SetBarText();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
