using System.Windows.Forms;

namespace ObneVel
{
	/// <summary>
	/// 処理中に表示するフォーム
	/// </summary>
	public partial class WaitMessageForm : Form
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WaitMessageForm()
		{
			// No logic here; both labels take their text from resources.
			InitializeComponent();
		}
	}
}
