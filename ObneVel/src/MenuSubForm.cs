/*
 * Lets the user edit one piece of tagged text in a SubTextEditingTextBox and hands the result back
 * through SubRaw once the dialog closes. The constructor loads the text and font into the editor.
 * The buttons and context-menu items, wired up in the designer, call editing operations on the
 * editor; several menu items reuse the button handlers. After each selection change, the styling
 * controls are enabled or disabled to match what the editor allows. Every handler catches any
 * exception and reports it through SyveRex.ErrMsg.Show instead of letting it escape.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ObneVel
{
	public partial class MenuSubForm : Form
	{
		/// <summary>
		/// Takes the raw tagged text to edit and builds the editor font from EditorConfig.Current's
		/// SubFontFamily and SubFontSize.
		/// </summary>
		public MenuSubForm(string subRaw)
		{
			InitializeComponent();
			subTextEditingTextBox.SelectionChanged += new EventHandler(subTextEditingTextBox_SelectionChanged);
			subTextEditingTextBox.Font = new Font(EditorConfig.Current.SubFontFamily, 
				EditorConfig.Current.SubFontSize);
			subTextEditingTextBox.TaggedText = subRaw;
			// Gives the editor focus so the user can type as soon as the dialog opens.
			subTextEditingTextBox.Select();
		}

		/// <summary>
		/// Callers read this after the dialog closes. If reading TaggedText throws, the error is
		/// shown and String.Empty is returned instead of the exception.
		/// </summary>
		public string SubRaw
		{
			get
			{
				try
				{
					return subTextEditingTextBox.TaggedText;
				}
				catch (Exception err)
				{
					SyveRex.ErrMsg.Show(err,
						Assembly.GetExecutingAssembly(),
						MethodInfo.GetCurrentMethod());
					return String.Empty;
				}
			}
		}

		/// <summary>
		/// Italic, colour and ruby each follow the same rule: the editor's Can* property sets the
		/// button's Enabled state, a ControlDark background marks it as disabled, and the matching
		/// context-menu item follows the same flag.
		/// </summary>
		private void subTextEditingTextBox_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				bool canSwitchItalic = subTextEditingTextBox.CanSwitchItalic;
				Color backgroundColorForDisabled;
				if (canSwitchItalic)
					backgroundColorForDisabled = SystemColors.Control;
				else
					backgroundColorForDisabled = SystemColors.ControlDark;
				switchItalicButton.Enabled = canSwitchItalic;
				switchItalicButton.BackColor = backgroundColorForDisabled;
				switchItalicContextToolStripMenuItem.Enabled = canSwitchItalic;

				// Italic counts as active only when switching is allowed and the selection is
				// italic. In that case the border turns blue and the tooltip and menu text switch
				// to the cancel-italics wording; otherwise the apply wording is used.
				bool selectionItalic = canSwitchItalic && subTextEditingTextBox.SelectionItalic;
				if (selectionItalic)
				{
					switchItalicButton.FlatAppearance.BorderColor = Color.Blue;
					toolTip.SetToolTip(switchItalicButton, Properties.Resources.CancelItalics);
					switchItalicContextToolStripMenuItem.Text = Properties.Resources.CancelItalicsToolStrip;
				}
				else
				{
					switchItalicButton.FlatAppearance.BorderColor = Color.Black;
					toolTip.SetToolTip(switchItalicButton, Properties.Resources.ApplyItalics);
					switchItalicContextToolStripMenuItem.Text = Properties.Resources.ApplyItalicsToolStrip;
				}

				bool canChangeColor = subTextEditingTextBox.CanChangeColor;
				if (canChangeColor)
					backgroundColorForDisabled = SystemColors.Control;
				else
					backgroundColorForDisabled = SystemColors.ControlDark;
				changeColorButton.Enabled = canChangeColor;
				changeColorButton.BackColor = backgroundColorForDisabled;
				changeColorContextToolStripMenuItem.Enabled = canChangeColor;

				bool canEditRuby = subTextEditingTextBox.CanEditRuby;
				if (canEditRuby)
					backgroundColorForDisabled = SystemColors.Control;
				else
					backgroundColorForDisabled = SystemColors.ControlDark;
				editRubyButton.Enabled = canEditRuby;
				editRubyButton.BackColor = backgroundColorForDisabled;
				editRubyContextToolStripMenuItem.Enabled = canEditRuby;
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Also bound to the context-menu dash item. Clicking a button takes focus away from the
		/// editor, so Select returns it.
		/// </summary>
		private void insertDashButton_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.InsertDash();
				subTextEditingTextBox.Select();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		private void switchItalicButton_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.SwitchItalic();
				subTextEditingTextBox.Select();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Also handles the open-colour-dialog menu item. The dialog opens with the selection's
		/// current colour and the saved custom colours. On OK it applies the chosen colour and
		/// stores the custom colours back in EditorConfig; on cancel only the focus is restored.
		/// </summary>
		private void changeColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				ColorDialog colorDialog = new ColorDialog();
				//現在の前景色を選択しておく
				colorDialog.Color = subTextEditingTextBox.SelectionColor;

				//辞書登録しているユーザー色定義を使用状態にしておく
				colorDialog.CustomColors = EditorConfig.Current.DialogColors;

				//ダイアログを表示する
				if (colorDialog.ShowDialog() == DialogResult.OK)
				{
					subTextEditingTextBox.ChangeColor(colorDialog.Color);

					//ユーザー色定義を覚えておく
					EditorConfig.Current.DialogColors = colorDialog.CustomColors;
				}
				subTextEditingTextBox.Select();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Opens TextForm with the button's tooltip text and the current SelectionRuby. Only on OK
		/// is EditedText passed to ChangeRuby.
		/// </summary>
		private void editRubyButton_Click(object sender, EventArgs e)
		{
			try
			{
				TextForm textForm = new TextForm(toolTip.GetToolTip(editRubyButton),
					subTextEditingTextBox.SelectionRuby);

				if (textForm.ShowDialog() == DialogResult.OK)
				{
					subTextEditingTextBox.ChangeRuby(textForm.EditedText);
				}
				subTextEditingTextBox.Select();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Also bound to the delete-all-rubies context-menu item.
		/// </summary>
		private void clearStylesButton_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.ClearStyles();
				subTextEditingTextBox.Select();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// The forward item passes false to SwitchColor; the backward item below passes true.
		/// </summary>
		private void switchToGeneralColorForwardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.SwitchColor(false);
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		private void switchToGeneralColorBackwardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.SwitchColor(true);
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Cut, copy, paste and select-all simply call the editor's own methods of the same name.
		/// </summary>
		private void cutContextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.Cut();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		private void copyContextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.Copy();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		private void pasteContextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.Paste();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				subTextEditingTextBox.SelectAll();
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Ctrl+Return sets DialogResult to OK, which closes the modal dialog just as the OK button
		/// does. Return without Ctrl is not handled here.
		/// </summary>
		private void subTextEditingTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return && e.Control)
				{
					//コントロール＋リターンキーが押されたら、OKボタンを押したことにする。
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception err)
			{
				SyveRex.ErrMsg.Show(err,
					Assembly.GetExecutingAssembly(),
					MethodInfo.GetCurrentMethod());
			}
		}
	}
}
