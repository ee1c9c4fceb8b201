/*
 * Shows each private character as an image beside an editable replacement string. Rows are added
 * in array order, so row i always stands for element i. Only when the form closes with OK are the
 * strings written back into that same array, which PrivateChars returns and which the caller
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// NAB 形式の外字と DRCS（文字の図形）を、どの文字列に置き換えるか指定するダイアログ。
	/// OK で閉じたときに、表の文字列を各文字の Replacement に書く。
	/// </summary>
	internal partial class NabPrivateConvertForm : Form
	{
		#region 宣言

		/// <summary>
		/// Index i of this array must match row i of the grid.
		/// </summary>
		private readonly NabIO.PrivateChar[] privateChars;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// NabPrivateConvertForm クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="_privateChars">置き換える外字と DRCS。表はこの順に並ぶ。</param>
		public NabPrivateConvertForm(NabIO.PrivateChar[] _privateChars)
		{
			this.privateChars = _privateChars;
			try
			{
				InitializeComponent();
				foreach (var pc in this.privateChars)
				{
					// Adding and deleting rows are turned off, so the row count stays equal to the
					// array length and Rows[i] stays valid when writing back.
					this.privateCharDataGridView.Rows.Add(pc.Image, pc.Replacement);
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
		/// 置き換える外字と DRCS（OK で閉じたあとは指定した Replacement を持つ）。
		/// </summary>
		public IEnumerable<NabIO.PrivateChar> PrivateChars
		{
			get
			{
				try
				{
					return this.privateChars;
				}
				catch (Exception e)
				{
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
					return new NabIO.PrivateChar[0];
				}
			}
		}

		#endregion

		#region イベント

		private void NabPrivateConvertForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Cancel and the close box leave every Replacement unchanged.
				if (this.DialogResult != DialogResult.OK)
				{
					return;
				}
				// 編集中のセルの値も確定させてから読む。
				this.privateCharDataGridView.EndEdit();
				for (int i = 0; i < this.privateChars.Length; i++)
				{
					// A cell left empty holds null and is stored as an empty string.
					this.privateChars[i].Replacement = this.privateCharDataGridView.Rows[i].Cells[this.replacementColumn.Index].Value as string ?? string.Empty;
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
