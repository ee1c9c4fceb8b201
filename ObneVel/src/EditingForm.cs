/*
 * A dialog for multi-line cell text. The constructor turns each literal \N into a line break for
 * the box, and TextString turns the box's line breaks back into \N. F2 closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// セルの文字列（手話・音声ガイドのコメント）を複数行で編集するダイアログ。
	/// 行の区切りは保存形式では \N、ボックスでは改行。
	/// </summary>
	public partial class EditingForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// EditingForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="text">編集する文字列（行の区切りは \N）。</param>
		/// <param name="font">文字列のフォント。</param>
		/// <param name="wordWrap">右端で折り返すなら true。</param>
		public EditingForm(string text, Font font, bool wordWrap)
		{
			try
			{
				InitializeComponent();
				if (font != null)
				{
					this.textBox.Font = font;
				}
				this.textBox.WordWrap = wordWrap;
				// A null text shows an empty box. For example, "a\Nb" shows as two lines, a and b.
				this.textBox.Text = (text ?? string.Empty).Replace(@"\N", Environment.NewLine);
				// Puts the caret after the last character, with nothing selected.
				this.textBox.Select(this.textBox.TextLength, 0);
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 編集した文字列（行の区切りは \N）。
		/// </summary>
		public string TextString
		{
			get
			{
				try
				{
					// Each Environment.NewLine becomes the two characters \N, so lines a and b
					// give "a\Nb".
					return this.textBox.Text.Replace(Environment.NewLine, @"\N");
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return string.Empty;
				}
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// Enter は改行になるので、F2 で確定する（行の編集と同じ）。
		/// </summary>
		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.F2)
				{
					// Setting DialogResult on a modal form closes it, just as the OK button does.
					this.DialogResult = DialogResult.OK;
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
