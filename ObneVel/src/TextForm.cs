/*
 * A dialog for editing one line of text: the constructor sets the caption and starting text and
 * selects all of it, and the caller reads the result through EditedText; exceptions in either
 * place are caught and passed to ErrMsg.Show.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 1行の文字列（ルビや文字列メモリ）を編集するダイアログ。結果は <see cref="EditedText"/> で読む。
	/// </summary>
	public partial class TextForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// TextForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="caption">ダイアログの題名。</param>
		/// <param name="text">編集する文字列。</param>
		public TextForm(string caption, string text)
		{
			try
			{
				InitializeComponent();
				this.Text = caption;
				this.textBox.Text = text;
				// 全体を選んでおき、そのまま打ち直せるようにする。
				this.textBox.SelectAll();
			}
			catch (Exception e)
			{
				ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 編集した文字列。
		/// </summary>
		public string EditedText
		{
			get
			{
				try
				{
					return this.textBox.Text;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					// After a failed read the caller gets an empty string, which it cannot tell
					// apart from text the user cleared.
					return string.Empty;
				}
			}
		}

		#endregion
	}
}
