/*
 * A dialog that shows one title number in a number box, clamped to the box's range, and returns
 * the chosen number through Title once it closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 選択した行の DVD タイトル番号を指定するダイアログ。結果は <see cref="Title"/> で読む。
	/// </summary>
	public partial class DvdTitleForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// DvdTitleForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="title">初めに表示するタイトル番号。範囲外なら端の値にする。</param>
		public DvdTitleForm(int title)
		{
			try
			{
				InitializeComponent();
				// Clamped at both ends because a Value outside Minimum..Maximum throws. With
				// Maximum 99, a title of 120 shows as 99.
				this.titleNumericUpDown.Value = Math.Max(this.titleNumericUpDown.Minimum, Math.Min(this.titleNumericUpDown.Maximum, title));
				// Selects the whole number shown, so typing replaces it.
				this.titleNumericUpDown.Select(0, this.titleNumericUpDown.Text.Length);
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 指定したタイトル番号（0～99。0 はタイトルなし）。
		/// </summary>
		public int Title
		{
			get
			{
				try
				{
					return (int)this.titleNumericUpDown.Value;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return (int)this.titleNumericUpDown.Minimum;
				}
			}
		}

		#endregion
	}
}
