/*
 * Shows a dialog where the user either keeps the configured font or picks a font family and a size
 * for this work, with the size stored as a ratio of screen height and edited as a percentage. The
 * constructor lists the installed families, turns the ratio into a clamped percentage and sets the
 * enabled state of the controls. The caller reads the three properties after the dialog closes.
 * Each member catches its own exceptions, passes them to ErrMsg.Show and falls back to a default
 * value.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 作品ごとの字幕フォント（ビューワーでの表示）を指定するダイアログ。
	/// 大きさは画面の高さに対する割合（表示はパーセント）。
	/// </summary>
	public partial class FontForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// FontForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="useConfigFont">環境設定のフォントを使うかどうか。</param>
		/// <param name="fontFamilyName">フォント名。</param>
		/// <param name="fontSizeRatio">画面の高さに対する文字の大きさの割合。</param>
		public FontForm(bool useConfigFont, string fontFamilyName, float fontSizeRatio)
		{
			try
			{
				InitializeComponent();
				// The combo box keeps its default DropDown style, so Text set next can hold a
				// family name that is not in this list.
				this.fontFamilyComboBox.Items.AddRange(FontFamily.Families.Select(family => (object)family.Name).ToArray());
				this.fontFamilyComboBox.Text = fontFamilyName;
				// One decimal place matches DecimalPlaces of the spin box, e.g. ratio 0.0734
				// becomes 7.34, then 7.3.
				decimal percent = (decimal)Math.Round(fontSizeRatio * 100f, 1);
				// Setting Value outside Minimum..Maximum (1..50) throws, so the percentage is
				// clamped first: ratio 0.8 gives 80, which becomes 50, and ratio 0 becomes 1.
				this.fontSizeNumericUpDown.Value = Math.Max(this.fontSizeNumericUpDown.Minimum, Math.Min(this.fontSizeNumericUpDown.Maximum, percent));
				this.useConfigFontCheckBox.Checked = useConfigFont;
				// Called directly because assigning a Checked value that equals the current one
				// raises no CheckedChanged, which would leave the enabled state unset.
				this.useConfigFontCheckBox_CheckedChanged(this, EventArgs.Empty);
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 環境設定のフォントを使うかどうか。
		/// </summary>
		public bool UseConfigFont
		{
			get
			{
				try
				{
					return this.useConfigFontCheckBox.Checked;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					// Falls back to the configured font.
					return true;
				}
			}
		}

		/// <summary>
		/// フォント名。
		/// </summary>
		public string FontFamilyName
		{
			get
			{
				try
				{
					return this.fontFamilyComboBox.Text;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// 画面の高さに対する文字の大きさの割合。
		/// </summary>
		public float FontSizeRatio
		{
			get
			{
				try
				{
					// Reverses the constructor's conversion: 7.3 becomes 0.073.
					return (float)this.fontSizeNumericUpDown.Value / 100f;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return 0f;
				}
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// Only the Enabled flags change, so the family and size keep their values and the
		/// properties still return them while the box is checked.
		/// </summary>
		private void useConfigFontCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// 環境設定のフォントを使うあいだは、作品のフォントは選べない。
				bool enabled = !this.useConfigFontCheckBox.Checked;
				this.fontFamilyLabel.Enabled = enabled;
				this.fontFamilyComboBox.Enabled = enabled;
				this.fontSizeLabel.Enabled = enabled;
				this.fontSizeNumericUpDown.Enabled = enabled;
				this.percentLabel.Enabled = enabled;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
