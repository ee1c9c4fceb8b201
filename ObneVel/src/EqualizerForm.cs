/*
 * A borderless popup with eight vertical gain bars, each running from -15 to 15 dB and collected
 * in the gainBars array. Moving a bar or pressing the flat button rebuilds Gains from every bar
 * and hands it to the playback object given to the constructor. Each bar's tooltip and accessible
 * name show its value. Key presses on the bars and the button are passed on to the form's own key
 * events.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariDex;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 8バンドのグラフィックイコライザーのポップアップ。タスクバーには出さず、非アクティブになると隠れる。
	/// バーを動かすとすぐに DshowControler.Gains に伝える。メディアを開き直したときは、
	/// 呼び出し側が <see cref="Gains"/> を再生系に渡す。
	/// </summary>
	public partial class EqualizerForm : Form
	{
		#region 宣言

		/// <summary>
		/// The playback object from the constructor. Each gain change writes the whole Gains array
		/// into it.
		/// </summary>
		protected DshowControler dshow;

		/// <summary>
		/// 低い周波数から順のバー。
		/// </summary>
		private TrackBar[] gainBars;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// EqualizerForm クラスのインスタンスを初期化します。
		/// </summary>
		public EqualizerForm(DshowControler _dshow)
		{
			try
			{
				InitializeComponent();
				this.dshow = _dshow;
				this.gainBars = new[] { this.gainBar1, this.gainBar2, this.gainBar3, this.gainBar4,
					this.gainBar5, this.gainBar6, this.gainBar7, this.gainBar8 };
				// Starts each tooltip at the bar's designer value, which InitializeComponent has
				// already applied.
				foreach (var bar in this.gainBars)
				{
					this.toolTip.SetToolTip(bar, FormatGain(bar.Value));
				}
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 各バンドの増幅量（dB、-15～15）。低い周波数から順の8つ。
		/// </summary>
		public float[] Gains
		{
			get
			{
				try
				{
					// Each bar's int position becomes a float in the same place, so bars at 3, 0
					// and -6 give 3f, 0f and -6f.
					return this.gainBars.Select(bar => (float)bar.Value).ToArray();
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					// On failure this gives zero gains of the same count, or an empty array if
					// gainBars was never set.
					return new float[this.gainBars?.Length ?? 0];
				}
			}
		}

		#endregion

		#region メソッド

		private static string FormatGain(int value)
		{
			// The three-part format signs positives and negatives but not zero: 5 gives "+5 dB",
			// -3 gives "-3 dB" and 0 gives "0 dB".
			return string.Format("{0:+0;-0;0} dB", value);
		}

		#endregion

		#region イベント

		private void gainBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				var bar = (TrackBar)sender;
				this.toolTip.SetToolTip(bar, FormatGain(bar.Value));
				bar.AccessibleName = FormatGain(bar.Value);
				// Sends the full set of eight gains, not just the moved bar.
				this.dshow.Gains = this.Gains;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		private void flatButton_Click(object sender, EventArgs e)
		{
			try
			{
				// すべてのバンドを 0 dB に戻す。
				foreach (var bar in this.gainBars)
				{
					// Setting Value in code raises no Scroll event, so the tooltip, accessible
					// name and player are updated here by hand.
					bar.Value = 0;
					this.toolTip.SetToolTip(bar, FormatGain(bar.Value));
					bar.AccessibleName = FormatGain(bar.Value);
				}
				this.dshow.Gains = this.Gains;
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
				// For Space without Ctrl on the button, the form's KeyDown is not raised.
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
		private void EqualizerForm_Deactivate(object sender, EventArgs e)
		{
			try
			{
				// Hides instead of closing, so the form and its bar positions remain for the next
				// time it is shown.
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
