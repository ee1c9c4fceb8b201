/*
 * Shows the playback speed ratio held in the shared EditorConfig as a trackbar, label and tooltip,
 * and writes the user's changes back to that config. The bar works in tenths, so a bar position is
 * the ratio times ten. SetValue reads the config and refreshes the bar, label, tooltip and
 * accessible name together. Key presses are forwarded to the form's own handlers, and the form
 * hides itself when it loses activation.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 再生速度を調整するポップアップ。タスクバーには出さず、非アクティブになると隠れる。
	/// 速度は <see cref="EditorConfig.SpeedRatio"/> に書き、EditorConfig が DshowControler.Rate に伝える。
	/// </summary>
	public partial class SpeedRatioForm : Form
	{
		#region 宣言

		/// <summary>
		/// Shared settings object read by SetValue and written by the scroll and reset handlers; it
		/// stays null if InitializeComponent throws first.
		/// </summary>
		protected EditorConfig config;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// SpeedRatioForm クラスのインスタンスを初期化します。
		/// </summary>
		public SpeedRatioForm(EditorConfig _config)
		{
			try
			{
				InitializeComponent();
				this.config = _config;
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 設定の再生速度をコントロールに反映する。バーは 0.1 倍刻みで、範囲外の値は端に寄せる。
		/// </summary>
		public void SetValue()
		{
			try
			{
				double speedRatio = this.config.SpeedRatio;
				// Converts the ratio to the bar's tenths scale, e.g. 1.5 becomes 15.
				int value = (int)Math.Round(speedRatio * 10);
				// TrackBar.Value throws outside Minimum..Maximum, so the value is clamped; the
				// label below still shows the unclamped ratio.
				this.speedRatioBar.Value = Math.Max(this.speedRatioBar.Minimum, Math.Min(this.speedRatioBar.Maximum, value));
				this.speedRatioLabel.Text = string.Format("×{0:0.0}", speedRatio);
				this.toolTip.SetToolTip(this.speedRatioBar, this.speedRatioLabel.Text);
				// The tooltip and accessible name reuse the label text, so all three show the same
				// string.
				this.speedRatioBar.AccessibleName = this.speedRatioLabel.Text;
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// Divides by 10.0 so tenths survive, e.g. bar position 15 becomes 1.5.
		/// </summary>
		private void speedRatioBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				// 設定が再生系に伝え、SetValue でこのフォームの表示も更新する。
				this.config.SpeedRatio = this.speedRatioBar.Value / 10.0;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// A ratio of 1.0 corresponds to bar position 10 on SetValue's scale.
		/// </summary>
		private void resetButton_Click(object sender, EventArgs e)
		{
			try
			{
				// 標準の速度に戻す。
				this.config.SpeedRatio = 1.0;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーが押されたときのイベント (Space キーでのボタン押下を無効にし、ほかはフォームのイベントにする)
		/// </summary>
		private void This_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Space on a button without Ctrl is not passed to the form; Ctrl+Space and all
				// other keys reach OnKeyDown.
				if (sender is Button && e.KeyCode == Keys.Space && !e.Control)
				{
					return;
				}
				this.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void This_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Key-up is forwarded without the Space exception.
				this.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// フォームが非アクティブになったときのイベント
		/// </summary>
		private void SpeedRatioForm_Deactivate(object sender, EventArgs e)
		{
			try
			{
				// Hide keeps the instance and its config reference for reuse, unlike Close.
				this.Hide();
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
