using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Player が操作するメイン ウィンドウの基底クラスです。
	/// </summary>
	public class MainForm : Form
	{
		#region 宣言

		protected Player target;

		#endregion

		#region メソッド

		/// <summary>
		/// このフォームを操作する Player を設定します。
		/// </summary>
		public void SetTarget(Player _target)
		{
			this.target = _target;
		}

		#endregion
	}
}
