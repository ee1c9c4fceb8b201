/*
 * A dialog for fixing the video's width:height ratio. The constructor loads the caller's ratio and
 * check state into two number boxes and a check box. After the dialog closes, the AspectRatio
 * getter reads them back. The number boxes are enabled only while the check box is checked, and
 * with it unchecked the getter gives Size.Empty.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 映像の縦横比を指定するダイアログ。指定しないときの <see cref="AspectRatio"/> は Size.Empty
	/// （映像そのままの比）。
	/// </summary>
	public partial class AspectRatioForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// AspectRatioForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="doesForceAspectRatio">縦横比を指定しているかどうか。</param>
		/// <param name="aspectRatio">今の縦横比（幅:高さ）。</param>
		public AspectRatioForm(bool doesForceAspectRatio, Size aspectRatio)
		{
			try
			{
				InitializeComponent();
				// A ratio with a zero or negative side is not loaded, so the boxes keep their
				// designer values. A side above a box's Maximum is cut down to it, because setting
				// Value beyond Maximum throws.
				if (!aspectRatio.IsEmpty && aspectRatio.Width > 0 && aspectRatio.Height > 0)
				{
					this.widthNumericUpDown.Value = Math.Min(this.widthNumericUpDown.Maximum, aspectRatio.Width);
					this.heightNumericUpDown.Value = Math.Min(this.heightNumericUpDown.Maximum, aspectRatio.Height);
				}
				this.forceCheckBox.Checked = doesForceAspectRatio;
				// Called directly so the boxes' Enabled state matches the check box from the
				// start, even if Checked did not change.
				this.forceCheckBox_CheckedChanged(this, EventArgs.Empty);
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 指定した縦横比（幅:高さ）。指定しないときは Size.Empty。
		/// </summary>
		public Size AspectRatio
		{
			get
			{
				try
				{
					if (!this.forceCheckBox.Checked)
					{
						return Size.Empty;
					}
					// The decimal box values are cut to int, so 16 and 9 give Size(16, 9).
					return new Size((int)this.widthNumericUpDown.Value, (int)this.heightNumericUpDown.Value);
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return Size.Empty;
				}
			}
		}

		#endregion

		#region イベント

		private void forceCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.widthNumericUpDown.Enabled = this.forceCheckBox.Checked;
				this.heightNumericUpDown.Enabled = this.forceCheckBox.Checked;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
