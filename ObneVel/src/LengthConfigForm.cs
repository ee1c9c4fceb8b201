/*
 * Edits a table that maps a character string to a float length. The constructor copies each
 * dictionary entry into a grid row. The LengthDictionary getter builds a fresh dictionary from the
 * rows on every read. The DataError handler keeps a non-numeric length from being committed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;

namespace ObneVel
{
	/// <summary>
	/// 字数の数え方（文字ごとの長さ）を編集するダイアログ。表にない文字は長さ 1 と数える。
	/// 渡された辞書は変えず、OK のあとに <see cref="LengthDictionary"/> で新しい辞書を読む。
	/// </summary>
	public partial class LengthConfigForm : Form
	{
		#region コンストラクタ/デストラクタ

		/// <summary>
		/// LengthConfigForm クラスのインスタンスを初期化します。
		/// </summary>
		public LengthConfigForm(SerializableDictionary<string, float> lengthDictionary)
		{
			try
			{
				InitializeComponent();
				// A null dictionary just leaves the grid empty.
				if (lengthDictionary != null)
				{
					foreach (var pair in lengthDictionary)
					{
						this.lengthDataGridView.Rows.Add(pair.Key, pair.Value);
					}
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
		/// 表の内容の辞書。文字が空の行は除き、同じ文字が2度あれば後の行の長さになる。
		/// </summary>
		public SerializableDictionary<string, float> LengthDictionary
		{
			get
			{
				var dictionary = new SerializableDictionary<string, float>();
				try
				{
					foreach (DataGridViewRow row in this.lengthDataGridView.Rows)
					{
						string key = row.Cells[this.charColumn.Index].Value as string;
						// IsNewRow is the blank entry row at the bottom of the grid, which holds
						// no data.
						if (row.IsNewRow || string.IsNullOrEmpty(key))
						{
							continue;
						}
						object length = row.Cells[this.lengthColumn.Index].Value;
						// The length column has float as its ValueType, so Value is normally a
						// boxed float; a cleared cell is null and counts as 1, the same as a
						// character missing from the table.
						dictionary[key] = length != null ? Convert.ToSingle(length) : 1f;
					}
				}
				catch (Exception e)
				{
					// After an exception, the entries read so far are still returned.
					ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
				}
				return dictionary;
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 長さに数でない値が入力されたときは、メッセージを出して入力し直させる。
		/// </summary>
		private void lengthDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			try
			{
				var resources = new System.ComponentModel.ComponentResourceManager(typeof(LengthConfigForm));
				MessageBox.Show(this, resources.GetString("LengthIsNotNumberMessage"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// ThrowException false stops the grid from throwing, and Cancel true keeps the
				// cell in edit mode so the user must enter a number.
				e.ThrowException = false;
				e.Cancel = true;
			}
			catch (Exception ex)
			{
				ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
