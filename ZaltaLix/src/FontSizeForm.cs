using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZaltaLix
{
	/// <summary>
	/// Borderless pop-up, kept out of the taskbar, for the subtitle font size
	/// (ViewerConfig.SubFontSize); it hides itself when it loses activation.
	/// </summary>
	public partial class FontSizeForm : Form
	{
		#region 宣言

		protected ViewerConfig config;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// FontSizeForm クラスのインスタンスを初期化します。
		/// </summary>
		public FontSizeForm(ref ViewerConfig _config)
		{
			try
			{
				InitializeComponent();

				// Only the reference passed at construction is kept, as in VolumeForm.
				this.config = _config;

				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.SetBarText();

				// ビューワーで言語が変更されたときのイベント
				config.LanguageChanged += OnLanguageChanged;
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region メソッド

		#region public

		/// <summary>
		/// Copies the subtitle font size from config into the bar; call before showing so the
		/// form matches the settings.
		/// </summary>
		public void SetValue()
		{
			try
			{
				// The bar holds whole points, 16 to 72 as in the settings dialog.
				int value = (int)Math.Round(this.config.SubFontSize);

				// サイズが設定の最小値より小さい場合
				if (value < this.fontSizeBar.Minimum)
				{ this.fontSizeBar.Value = this.fontSizeBar.Minimum; }
				// サイズが設定の最大値より大きい場合
				else if (value > this.fontSizeBar.Maximum)
				{ this.fontSizeBar.Value = this.fontSizeBar.Maximum; }
				// 上記以外の場合
				else
				{ this.fontSizeBar.Value = value; }

				// アクセシビリティ向上のため、AccessibleName プロパティに値を設定する
				this.SetBarText();
			}
			catch (Exception e)
			{
				SyveRex.ErrMsg.Show(e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion

		#region private

		/// <summary>
		/// スライドバーの AccessibleName とチップヘルプを、現在の値 (例: 24pt) に合わせる
		/// </summary>
		private void SetBarText()
		{
			string size = string.Format("{0}pt", this.fontSizeBar.Value);
			this.fontSizeBar.AccessibleName = string.Format("{0}: {1}", Properties.Resources.ChangeFontSize, size);
			this.toolTip.SetToolTip(this.fontSizeBar, size);
		}

		#endregion

		#endregion

		#region イベント

		private void fontSizeBar_Scroll(object sender, EventArgs e)
		{
			try
			{
				// Writing the size rebuilds the subtitle font at once, and the setter calls
				// SetValue on this form again.
				config.SubFontSize = this.fontSizeBar.Value;

				this.SetBarText();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーが押されたときのイベント (スライドバーのキーをフォームのキーとして扱う)
		/// </summary>
		private void This_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				this.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// キーの押下状態が解除されたときのイベント
		/// </summary>
		private void This_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				this.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		///  フォームが非アクティブになったときのイベント
		/// </summary>
		private void FontSizeForm_Deactivate(object sender, EventArgs e)
		{
			try
			{
				// フォームを非表示にする (同じインスタンスを再表示する)
				this.Hide();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		/// <summary>
		/// 言語が変更されたときのイベント
		/// </summary>
		private void OnLanguageChanged(object sender, EventArgs e)
		{
			try
			{
				this.SetBarText();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
			}
		}

		#endregion
	}
}
