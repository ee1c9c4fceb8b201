/*
 * Runs a find-and-replace window over the data held by a DataManager, with four search kinds
 * chosen by radio buttons: text, color, style and error. SwitchButtonsEnabled shows the panel for
 * the chosen kind and enables Find, Replace and Replace All based on the current inputs. It runs
 * when the kind changes, when the search text changes, or, deferred through BeginInvoke, when a
 * checklist item is toggled. The flag properties turn checked items into bit flags by fixed index,
 * and the click handlers pass those flags to DataManager together with the search direction. A
 * user close only hides the form, and OnLanguageChanged reloads every caption when config raises
 * LanguageChanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using ZaltaLix;

namespace ObneVel
{
	public class FindForm : Form
	{
		/// <summary>
		/// Receives every find and replace request from the click handlers; assigned once in the
		/// constructor.
		/// </summary>
		protected DataManager dataManager;
		/// <summary>
		/// Supplies the custom color palette shared by both color dialogs and raises the
		/// LanguageChanged event that relabels this form.
		/// </summary>
		protected EditorConfig config;

		/// <summary>
		/// InitializeComponent checks findTextRadioButton before its CheckedChanged handler is
		/// attached, so SwitchButtonsEnabled does not run during setup. The constructor therefore
		/// sets the starting panel and button state itself.
		/// </summary>
		public FindForm(
			EnumEdition edition,
			DataManager	_dataManager,
			EditorConfig _config)
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Only textPanel stays visible, matching the text kind that is checked by default.
			colorPanel.Visible = false;
			stylePanel.Visible = false;
			errorPanel.Visible = false;

			// The search box starts empty, so all three buttons start disabled until
			// SwitchButtonsEnabled sees usable input.
			findButton.Enabled = false;
			replaceButton.Enabled = false;
			replaceAllButton.Enabled = false;

			this.dataManager = _dataManager;
			this.config = _config;

			// This edition hides the kind selector. The controls below it and the form height
			// shift up by the gap. For example, with kindGroupBox.Top 10 and textPanel.Top 70, the
			// shift is 60, so textPanel lands at 10 and the form is 60 pixels shorter. Because the
			// selector is hidden, the default text kind is the only one reachable.
			if (edition == EnumEdition.BarriorFreeEditorForLibrary)
			{
				int top = textPanel.Top - kindGroupBox.Top;
				textPanel.Top -= top;
				directionGroupBox.Top -= top;
				findButton.Top -= top;
				replaceButton.Top -= top;
				replaceAllButton.Top -= top;
				this.Height -= top;

				kindGroupBox.Visible = false;
			}

			// Captions are refreshed from this form's resources whenever the shared config reports
			// a language change.
			config.LanguageChanged += OnLanguageChanged;
		}

		/// <summary>
		/// Gets value from 'textFieldsCheckedListBox'.
		/// </summary>
		private FindTextFields TextFields
		{
			// Item indexes map to flags in the same order the items are added in
			// InitializeComponent: 0 MainText, 1 RubyText, 2 OriginalText, 3 Comment. For example,
			// items 0 and 3 checked yields MainText | Comment. On any exception the error is shown
			// and None is returned, which SwitchButtonsEnabled treats as nothing selected.
			get
			{
				try
				{
					FindTextFields textFields = FindTextFields.None;

					if (this.textFieldsCheckedListBox.GetItemChecked(0))
					{
						textFields |= FindTextFields.MainText;
					}
					if (this.textFieldsCheckedListBox.GetItemChecked(1))
					{
						textFields |= FindTextFields.RubyText;
					}
					if (this.textFieldsCheckedListBox.GetItemChecked(2))
					{
						textFields |= FindTextFields.OriginalText;
					}
					if (this.textFieldsCheckedListBox.GetItemChecked(3))
					{
						textFields |= FindTextFields.Comment;
					}

					return textFields;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex
						,Assembly.GetExecutingAssembly()
						,MethodBase.GetCurrentMethod()
					);
					return FindTextFields.None;
				}
			}
		}

		/// <summary>
		/// Gets value from 'styleCheckedListBox'.
		/// </summary>
		private FindStyleFields StyleFields
		{
			// Maps the six style items by index: 0 Dash, 1 Italic, 2 Color, 3 Ruby, 4
			// HorizontalBox, 5 Alignment. Adding or reordering items requires changing this list,
			// InitializeComponent and OnLanguageChanged together. On exception it returns None,
			// which disables Find.
			get
			{
				try
				{
					FindStyleFields styleFields = FindStyleFields.None;

					if (this.stylesCheckedListBox.GetItemChecked(0))
					{
						styleFields |= FindStyleFields.Dash;
					}
					if (this.stylesCheckedListBox.GetItemChecked(1))
					{
						styleFields |= FindStyleFields.Italic;
					}
					if (this.stylesCheckedListBox.GetItemChecked(2))
					{
						styleFields |= FindStyleFields.Color;
					}
					if (this.stylesCheckedListBox.GetItemChecked(3))
					{
						styleFields |= FindStyleFields.Ruby;
					}
					if (this.stylesCheckedListBox.GetItemChecked(4))
					{
						styleFields |= FindStyleFields.HorizontalBox;
					}
					if (this.stylesCheckedListBox.GetItemChecked(5))
					{
						styleFields |= FindStyleFields.Alignment;
					}

					return styleFields;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex
						,Assembly.GetExecutingAssembly()
						,MethodBase.GetCurrentMethod()
					);
					return FindStyleFields.None;
				}
			}
		}

		/// <summary>
		/// Gets value from 'errorsCheckedListBox'.
		/// </summary>
		private FindErrorFields ErrorFields
		{
			// Maps the seventeen error items by index, 0 through 16, onto FindErrorFields in the
			// order the resource keys are numbered. Several checked items combine into one flag
			// value for a single FindError call. On exception it returns None, which disables
			// Find.
			get
			{
				try
				{
					FindErrorFields errorFields = FindErrorFields.None;

					if (this.errorsCheckedListBox.GetItemChecked(0))
					{
						errorFields |= FindErrorFields.StartIsEmpty;
					}
					if (this.errorsCheckedListBox.GetItemChecked(1))
					{
						errorFields |= FindErrorFields.EndIsEmpty;
					}
					if (this.errorsCheckedListBox.GetItemChecked(2))
					{
						errorFields |= FindErrorFields.StartIsOutOfMediaDuration;
					}
					if (this.errorsCheckedListBox.GetItemChecked(3))
					{
						errorFields |= FindErrorFields.EndIsOutOfMediaDuration;
					}
					if (this.errorsCheckedListBox.GetItemChecked(4))
					{
						errorFields |= FindErrorFields.DurationIsLessThanOrEqualToZero;
					}
					if (this.errorsCheckedListBox.GetItemChecked(5))
					{
						errorFields |= FindErrorFields.DurationIsTooShort;
					}
					if (this.errorsCheckedListBox.GetItemChecked(6))
					{
						errorFields |= FindErrorFields.DurationIsTooLong;
					}
					if (this.errorsCheckedListBox.GetItemChecked(7))
					{
						errorFields |= FindErrorFields.CollisionWithOther;
					}
					if (this.errorsCheckedListBox.GetItemChecked(8))
					{
						errorFields |= FindErrorFields.PreviousIsTooNear;
					}
					if (this.errorsCheckedListBox.GetItemChecked(9))
					{
						errorFields |= FindErrorFields.NextIsTooNear;
					}
					if (this.errorsCheckedListBox.GetItemChecked(10))
					{
						errorFields |= FindErrorFields.LengthPerSecIsTooLong;
					}
					if (this.errorsCheckedListBox.GetItemChecked(11))
					{
						errorFields |= FindErrorFields.LengthALineIsTooLong;
					}
					if (this.errorsCheckedListBox.GetItemChecked(12))
					{
						errorFields |= FindErrorFields.LinesCountAPageIsTooLong;
					}
					if (this.errorsCheckedListBox.GetItemChecked(13))
					{
						errorFields |= FindErrorFields.LineEndWithWhiteSpace;
					}
					if (this.errorsCheckedListBox.GetItemChecked(14))
					{
						errorFields |= FindErrorFields.FirstLineIsEmpty;
					}
					if (this.errorsCheckedListBox.GetItemChecked(15))
					{
						errorFields |= FindErrorFields.LastLineIsEmpty;
					}
					if (this.errorsCheckedListBox.GetItemChecked(16))
					{
						errorFields |= FindErrorFields.ContainsUnlearnedKanji;
					}

					return errorFields;
				}
				catch (Exception ex)
				{
					SyveRex.ErrMsg.Show(ex
						,Assembly.GetExecutingAssembly()
						,MethodBase.GetCurrentMethod()
					);
					return FindErrorFields.None;
				}
			}
		}

		/// <summary>
		/// ItemCheck is raised before the item's checked state changes, so reading GetItemChecked
		/// here would still see the old state. Queuing the call with BeginInvoke runs it after the
		/// new state has been applied.
		/// </summary>
		private void CheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Calling it directly causes exception, invoking is a workaround.
			BeginInvoke(
				new MethodInvoker(() => 
				{
					SwitchButtonsEnabled(sender, e);
				})
			);
		}

		/// <summary>
		/// Handles CheckedChanged of all four kind radio buttons and TextChanged of the search box,
		/// and is also queued from ItemCheck. CheckedChanged fires on both the radio button losing
		/// its check and the one gaining it. Each run reads the current state, so the second run
		/// produces the final layout.
		/// </summary>
		private void SwitchButtonsEnabled(object sender, EventArgs e)
		{
			try
			{
				if (this.findTextRadioButton.Checked)
				{
					textPanel.Visible = true;
					colorPanel.Visible = false;
					stylePanel.Visible = false;
					errorPanel.Visible = false;

					FindTextFields textFields = TextFields; 
					// Text search needs both a non-empty search string and at least one field;
					// otherwise none of the three actions can run.
					if (string.IsNullOrEmpty(this.findingTextBox.Text) ||
							textFields == FindTextFields.None)
					{
						findButton.Enabled = false;
						replaceButton.Enabled = false;
						replaceAllButton.Enabled = false;
					}
					else
					{
						findButton.Enabled = true;
						// Replacing is disabled whenever the ruby field is included, even
						// alongside others. For example, MainText | RubyText enables Find but
						// leaves Replace and Replace All off.
						bool enabled = !textFields.HasFlag(FindTextFields.RubyText);
						replaceButton.Enabled = enabled;
						replaceAllButton.Enabled = enabled;
					}

					// Returns keyboard focus to the search box after every re-evaluation while the
					// text kind is active.
					findingTextBox.Select();
				}
				else if (this.findColorRadioButton.Checked)
				{
					textPanel.Visible = false;
					colorPanel.Visible = true;
					stylePanel.Visible = false;
					errorPanel.Visible = false;

					// Both color buttons always hold a color (red by default), so color search and
					// replace are always allowed.
					findButton.Enabled = true;
					replaceButton.Enabled = true;
					replaceAllButton.Enabled = true;
				}
				else if (this.findStyleRadioButton.Checked)
				{
					textPanel.Visible = false;
					colorPanel.Visible = false;
					stylePanel.Visible = true;
					errorPanel.Visible = false;

					// Style and error searches offer no replacement, so only Find can be enabled,
					// and only when at least one item is checked.
					findButton.Enabled = (StyleFields != FindStyleFields.None);
					replaceButton.Enabled = false;
					replaceAllButton.Enabled = false;
				}
				else if (this.findErrorRadioButton.Checked)
				{
					textPanel.Visible = false;
					colorPanel.Visible = false;
					stylePanel.Visible = false;
					errorPanel.Visible = true;

					findButton.Enabled = (ErrorFields != FindErrorFields.None);
					replaceButton.Enabled = false;
					replaceAllButton.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// The button's BackColor is the stored search color itself. Custom colors are read from
		/// and written back to config, so both color pickers and later sessions share the palette.
		/// Cancelling leaves both the color and the palette unchanged.
		/// </summary>
		private void findingColorButton_Click(object sender, EventArgs e)
		{
			try
			{
				ColorDialog dialog = new ColorDialog();
				dialog.Color = this.findingColorButton.BackColor;
				dialog.CustomColors = config.DialogColors;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.findingColorButton.BackColor = dialog.Color;
					config.DialogColors = dialog.CustomColors;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Same flow as the search color button, but it edits the replacement color; both share
		/// config.DialogColors.
		/// </summary>
		private void colorReplacementButton_Click(object sender, EventArgs e)
		{
			try
			{
				ColorDialog dialog = new ColorDialog();
				dialog.Color = this.replacementColorButton.BackColor;
				dialog.CustomColors = config.DialogColors;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.replacementColorButton.BackColor = dialog.Color;
					config.DialogColors = dialog.CustomColors;
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Dispatches by the checked kind. A checked downRadioButton sends true to search downward,
		/// and the up button sends false. Colors are passed as ARGB integers, and the error
		/// search's returned text is shown in the read-only report box.
		/// </summary>
		private void findButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.findTextRadioButton.Checked)
				{
					dataManager.FindText(
						this.findingTextBox.Text,
						TextFields,
						this.downRadioButton.Checked);
				}
				else if (this.findColorRadioButton.Checked)
				{
					dataManager.FindColor(
						this.findingColorButton.BackColor.ToArgb(),
						this.downRadioButton.Checked);
				}
				else if (this.findStyleRadioButton.Checked)
				{
					dataManager.FindStyle(
						StyleFields,
						this.downRadioButton.Checked);
				}
				else if (this.findErrorRadioButton.Checked)
				{
					this.errorReportTextBox.Text = dataManager.FindError(
						ErrorFields,
						this.downRadioButton.Checked);
				}

				//Focus shoud be set here to allow the events to proceed.
				this.Focus();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Only the text and color kinds replace. For text, the ruby replacement is passed along
		/// with the main replacement. For other kinds, only the focus call runs.
		/// </summary>
		private void replaceButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.findTextRadioButton.Checked)
				{
					dataManager.ReplaceText(
						this.findingTextBox.Text,
						this.replacementTextBox.Text,
						this.replacementRubyTextBox.Text,
						TextFields,
						this.downRadioButton.Checked);
				}
				else if (this.findColorRadioButton.Checked)
				{
					dataManager.ReplaceColor(
						this.findingColorButton.BackColor.ToArgb(),
						this.replacementColorButton.BackColor.ToArgb(),
						this.downRadioButton.Checked);
				}

				this.Focus();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Replace All takes no direction argument, unlike the single replace. As with single
		/// replace, only the text and color kinds act.
		/// </summary>
		private void replaceAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.findTextRadioButton.Checked)
				{
					dataManager.ReplaceTextAll(
						this.findingTextBox.Text,
						this.replacementTextBox.Text,
						this.replacementRubyTextBox.Text,
						TextFields);
				}
				else if (this.findColorRadioButton.Checked)
				{
					dataManager.ReplaceColorAll(
						this.findingColorButton.BackColor.ToArgb(),
						this.replacementColorButton.BackColor.ToArgb());
				}

				this.Focus();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Hiding rather than closing keeps this instance and its inputs for the next time the form
		/// is shown.
		/// </summary>
		private void closeButton_Click(object sender, EventArgs e)
		{
			try
			{
				Hide();
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// A user close (title bar button, system menu, Alt+F4) is cancelled and turned into a
		/// hide. Other close reasons, such as application exit or the owner closing, proceed and
		/// dispose the form.
		/// </summary>
		private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					Hide();
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Runs on both showing and hiding. While the text panel is the active one, focus goes to
		/// the search box so typing starts there.
		/// </summary>
		private void FindForm_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.textPanel.Visible)
				{
					this.findingTextBox.Select();
				}
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Key events from child controls are re-raised through the form's own OnKeyDown, so
		/// KeyDown subscribers on the form see them. Text boxes forward only Ctrl combinations, so
		/// plain typing stays local. Buttons and checklists keep plain Space for pressing or
		/// toggling, but forward Ctrl+Space and every other key. Radio buttons forward every key.
		/// </summary>
		private void This_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if ((sender is TextBox) && (!e.Control))
				{
					return;
				}

				if ((sender is Button) || (sender is CheckedListBox))
				{
					if ((e.KeyCode == Keys.Space) && (!e.Control))
					{
						return;
					}
				}

				this.OnKeyDown(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// Mirrors the KeyDown forwarding but has no Space rule, so buttons and checklists forward
		/// every key release.
		/// </summary>
		private void This_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if ((sender is TextBox) && (!e.Control))
				{
					return;
				}

				this.OnKeyUp(e);
			}
			catch (Exception ex)
			{
				SyveRex.ErrMsg.Show(ex
					,Assembly.GetExecutingAssembly()
					,MethodBase.GetCurrentMethod()
				);
			}
		}

		/// <summary>
		/// GetString reads each caption for the current UI culture using the same keys
		/// ApplyResources used in InitializeComponent. Only text is replaced; sizes and positions
		/// keep their first applied values.
		/// </summary>
		private void OnLanguageChanged(object sender, EventArgs e)
		{
			System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(FindForm));

			this.Text = resources.GetString("$this.Text");
			closeButton.Text = resources.GetString("closeButton.Text");
			directionGroupBox.Text = resources.GetString("directionGroupBox.Text");
			downRadioButton.Text = resources.GetString("downRadioButton.Text");
			errorGroupBox.Text = resources.GetString("errorGroupBox.Text");
			errorReportGroupBox.Text = resources.GetString("errorReportGroupBox.Text");
			// The first item's key has no numeric suffix and later items use suffixes 1 to 16,
			// following the InitializeComponent pattern. Each slot is overwritten by index, so the
			// item count stays the same.
			errorsCheckedListBox.Items[0] =
				resources.GetString("errorsCheckedListBox.Items");
			errorsCheckedListBox.Items[1] =
				resources.GetString("errorsCheckedListBox.Items1");
			errorsCheckedListBox.Items[2] =
				resources.GetString("errorsCheckedListBox.Items2");
			errorsCheckedListBox.Items[3] =
				resources.GetString("errorsCheckedListBox.Items3");
			errorsCheckedListBox.Items[4] =
				resources.GetString("errorsCheckedListBox.Items4");
			errorsCheckedListBox.Items[5] =
				resources.GetString("errorsCheckedListBox.Items5");
			errorsCheckedListBox.Items[6] =
				resources.GetString("errorsCheckedListBox.Items6");
			errorsCheckedListBox.Items[7] =
				resources.GetString("errorsCheckedListBox.Items7");
			errorsCheckedListBox.Items[8] =
				resources.GetString("errorsCheckedListBox.Items8");
			errorsCheckedListBox.Items[9] =
				resources.GetString("errorsCheckedListBox.Items9");
			errorsCheckedListBox.Items[10] =
				resources.GetString("errorsCheckedListBox.Items10");
			errorsCheckedListBox.Items[11] =
				resources.GetString("errorsCheckedListBox.Items11");
			errorsCheckedListBox.Items[12] =
				resources.GetString("errorsCheckedListBox.Items12");
			errorsCheckedListBox.Items[13] =
				resources.GetString("errorsCheckedListBox.Items13");
			errorsCheckedListBox.Items[14] =
				resources.GetString("errorsCheckedListBox.Items14");
			errorsCheckedListBox.Items[15] =
				resources.GetString("errorsCheckedListBox.Items15");
			errorsCheckedListBox.Items[16] =
				resources.GetString("errorsCheckedListBox.Items16");
			findButton.Text = resources.GetString("findButton.Text");
			findColorRadioButton.Text = resources.GetString("findColorRadioButton.Text");
			findErrorRadioButton.Text = resources.GetString("findErrorRadioButton.Text");
			findingColorGroupBox.Text = resources.GetString("findingColorGroupBox.Text");
			findingTextGroupBox.Text = resources.GetString("findingTextGroupBox.Text");
			findStyleRadioButton.Text = resources.GetString("findStyleRadioButton.Text");
			findTextRadioButton.Text = resources.GetString("findTextRadioButton.Text");
			kindGroupBox.Text = resources.GetString("kindGroupBox.Text");
			replaceAllButton.Text = resources.GetString("replaceAllButton.Text");
			replaceButton.Text = resources.GetString("replaceButton.Text");
			replacementColorGroupBox.Text = resources.GetString("replacementColorGroupBox.Text");
			replacementRubyGroupBox.Text = resources.GetString("replacementRubyGroupBox.Text");
			replacementTextGroupBox.Text = resources.GetString("replacementTextGroupBox.Text");
			stylesCheckedListBox.Items[0] =
				resources.GetString("stylesCheckedListBox.Items");
			stylesCheckedListBox.Items[1] =
				resources.GetString("stylesCheckedListBox.Items1");
			stylesCheckedListBox.Items[2] =
				resources.GetString("stylesCheckedListBox.Items2");
			stylesCheckedListBox.Items[3] =
				resources.GetString("stylesCheckedListBox.Items3");
			stylesCheckedListBox.Items[4] =
				resources.GetString("stylesCheckedListBox.Items4");
			stylesCheckedListBox.Items[5] =
				resources.GetString("stylesCheckedListBox.Items5");
			textFieldsCheckedListBox.Items[0] =
				resources.GetString("textFieldsCheckedListBox.Items");
			textFieldsCheckedListBox.Items[1] =
				resources.GetString("textFieldsCheckedListBox.Items1");
			textFieldsCheckedListBox.Items[2] =
				resources.GetString("textFieldsCheckedListBox.Items2");
			textFieldsCheckedListBox.Items[3] =
				resources.GetString("textFieldsCheckedListBox.Items3");
			textFieldsGroupBox.Text = resources.GetString("textFieldsGroupBox.Text");
			textStylesGroupBox.Text = resources.GetString("textStylesGroupBox.Text");
			upRadioButton.Text = resources.GetString("upRadioButton.Text");
		}

		/// <summary>
		/// Disposes the designer container when called from Dispose, then lets the base Form
		/// release its controls and handle.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// InitializeComponent never assigns this container, so it can stay null; Dispose checks
		/// for that.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox directionGroupBox;
		private System.Windows.Forms.RadioButton upRadioButton;
		private System.Windows.Forms.RadioButton downRadioButton;
		private System.Windows.Forms.Button findButton;
		private System.Windows.Forms.Button replaceButton;
		private System.Windows.Forms.Button replaceAllButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.GroupBox findingColorGroupBox;
		private System.Windows.Forms.GroupBox replacementColorGroupBox;
		/// <summary>
		/// Its BackColor is the replacement color passed to ReplaceColor and ReplaceColorAll.
		/// </summary>
		private System.Windows.Forms.Button replacementColorButton;
		/// <summary>
		/// Its BackColor is the color searched for, converted with ToArgb before reaching
		/// DataManager.
		/// </summary>
		private System.Windows.Forms.Button findingColorButton;
		private System.Windows.Forms.GroupBox textStylesGroupBox;
		/// <summary>
		/// Holds the kind radio buttons; hidden in the library edition, with the controls below
		/// moved up into its space.
		/// </summary>
		private System.Windows.Forms.GroupBox kindGroupBox;
		private System.Windows.Forms.Panel textPanel;
		private System.Windows.Forms.GroupBox textFieldsGroupBox;
		private System.Windows.Forms.GroupBox findingTextGroupBox;
		private System.Windows.Forms.TextBox findingTextBox;
		private System.Windows.Forms.GroupBox replacementTextGroupBox;
		private System.Windows.Forms.TextBox replacementTextBox;
		private System.Windows.Forms.Panel colorPanel;
		private System.Windows.Forms.Panel stylePanel;
		private System.Windows.Forms.GroupBox errorGroupBox;
		private System.Windows.Forms.Panel errorPanel;
		/// <summary>
		/// Item order must match the indexes read by ErrorFields and relabelled in
		/// OnLanguageChanged.
		/// </summary>
		private System.Windows.Forms.CheckedListBox errorsCheckedListBox;
		private System.Windows.Forms.RadioButton findErrorRadioButton;
		private System.Windows.Forms.RadioButton findStyleRadioButton;
		private System.Windows.Forms.RadioButton findColorRadioButton;
		private System.Windows.Forms.RadioButton findTextRadioButton;
		private System.Windows.Forms.CheckedListBox textFieldsCheckedListBox;
		private System.Windows.Forms.CheckedListBox stylesCheckedListBox;
		private System.Windows.Forms.GroupBox replacementRubyGroupBox;
		private System.Windows.Forms.TextBox replacementRubyTextBox;
		private System.Windows.Forms.GroupBox errorReportGroupBox;
		/// <summary>
		/// Read-only display of the text returned by the last error search; other kinds leave it as
		/// it was.
		/// </summary>
		private System.Windows.Forms.TextBox errorReportTextBox;
		/// <summary>
		/// Lays out the four kind radio buttons inside kindGroupBox.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

		// メモ: 以下のプロシージャは Windows Form デザイナで必要です。
		// Windows Form デザイナを使用して変更してください。
		// コード エディタを使って変更しないでください。
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindForm));
			this.directionGroupBox = new System.Windows.Forms.GroupBox();
			this.downRadioButton = new System.Windows.Forms.RadioButton();
			this.upRadioButton = new System.Windows.Forms.RadioButton();
			this.findButton = new System.Windows.Forms.Button();
			this.replaceButton = new System.Windows.Forms.Button();
			this.replaceAllButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.replacementColorGroupBox = new System.Windows.Forms.GroupBox();
			this.replacementColorButton = new System.Windows.Forms.Button();
			this.findingColorGroupBox = new System.Windows.Forms.GroupBox();
			this.findingColorButton = new System.Windows.Forms.Button();
			this.textStylesGroupBox = new System.Windows.Forms.GroupBox();
			this.stylesCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.kindGroupBox = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.findTextRadioButton = new System.Windows.Forms.RadioButton();
			this.findColorRadioButton = new System.Windows.Forms.RadioButton();
			this.findStyleRadioButton = new System.Windows.Forms.RadioButton();
			this.findErrorRadioButton = new System.Windows.Forms.RadioButton();
			this.textPanel = new System.Windows.Forms.Panel();
			this.replacementRubyGroupBox = new System.Windows.Forms.GroupBox();
			this.replacementRubyTextBox = new System.Windows.Forms.TextBox();
			this.textFieldsGroupBox = new System.Windows.Forms.GroupBox();
			this.textFieldsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.findingTextGroupBox = new System.Windows.Forms.GroupBox();
			this.findingTextBox = new System.Windows.Forms.TextBox();
			this.replacementTextGroupBox = new System.Windows.Forms.GroupBox();
			this.replacementTextBox = new System.Windows.Forms.TextBox();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.stylePanel = new System.Windows.Forms.Panel();
			this.errorGroupBox = new System.Windows.Forms.GroupBox();
			this.errorsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.errorPanel = new System.Windows.Forms.Panel();
			this.errorReportGroupBox = new System.Windows.Forms.GroupBox();
			this.errorReportTextBox = new System.Windows.Forms.TextBox();
			this.directionGroupBox.SuspendLayout();
			this.replacementColorGroupBox.SuspendLayout();
			this.findingColorGroupBox.SuspendLayout();
			this.textStylesGroupBox.SuspendLayout();
			this.kindGroupBox.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.textPanel.SuspendLayout();
			this.replacementRubyGroupBox.SuspendLayout();
			this.textFieldsGroupBox.SuspendLayout();
			this.findingTextGroupBox.SuspendLayout();
			this.replacementTextGroupBox.SuspendLayout();
			this.colorPanel.SuspendLayout();
			this.stylePanel.SuspendLayout();
			this.errorGroupBox.SuspendLayout();
			this.errorPanel.SuspendLayout();
			this.errorReportGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// directionGroupBox
			// 
			resources.ApplyResources(this.directionGroupBox, "directionGroupBox");
			this.directionGroupBox.Controls.Add(this.downRadioButton);
			this.directionGroupBox.Controls.Add(this.upRadioButton);
			this.directionGroupBox.Name = "directionGroupBox";
			this.directionGroupBox.TabStop = false;
			// 
			// downRadioButton
			// 
			resources.ApplyResources(this.downRadioButton, "downRadioButton");
			this.downRadioButton.Checked = true;
			this.downRadioButton.Name = "downRadioButton";
			this.downRadioButton.TabStop = true;
			this.downRadioButton.UseVisualStyleBackColor = true;
			this.downRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.downRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// upRadioButton
			// 
			resources.ApplyResources(this.upRadioButton, "upRadioButton");
			this.upRadioButton.Name = "upRadioButton";
			this.upRadioButton.UseVisualStyleBackColor = true;
			this.upRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.upRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findButton
			// 
			resources.ApplyResources(this.findButton, "findButton");
			this.findButton.Name = "findButton";
			this.findButton.UseVisualStyleBackColor = true;
			this.findButton.Click += new System.EventHandler(this.findButton_Click);
			this.findButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// replaceButton
			// 
			resources.ApplyResources(this.replaceButton, "replaceButton");
			this.replaceButton.Name = "replaceButton";
			this.replaceButton.UseVisualStyleBackColor = true;
			this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
			this.replaceButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.replaceButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// replaceAllButton
			// 
			resources.ApplyResources(this.replaceAllButton, "replaceAllButton");
			this.replaceAllButton.Name = "replaceAllButton";
			this.replaceAllButton.UseVisualStyleBackColor = true;
			this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
			this.replaceAllButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.replaceAllButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Name = "closeButton";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.closeButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// replacementColorGroupBox
			// 
			resources.ApplyResources(this.replacementColorGroupBox, "replacementColorGroupBox");
			this.replacementColorGroupBox.Controls.Add(this.replacementColorButton);
			this.replacementColorGroupBox.Name = "replacementColorGroupBox";
			this.replacementColorGroupBox.TabStop = false;
			// 
			// replacementColorButton
			// 
			resources.ApplyResources(this.replacementColorButton, "replacementColorButton");
			this.replacementColorButton.BackColor = System.Drawing.Color.Red;
			this.replacementColorButton.Name = "replacementColorButton";
			this.replacementColorButton.UseVisualStyleBackColor = false;
			this.replacementColorButton.Click += new System.EventHandler(this.colorReplacementButton_Click);
			this.replacementColorButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.replacementColorButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findingColorGroupBox
			// 
			resources.ApplyResources(this.findingColorGroupBox, "findingColorGroupBox");
			this.findingColorGroupBox.Controls.Add(this.findingColorButton);
			this.findingColorGroupBox.Name = "findingColorGroupBox";
			this.findingColorGroupBox.TabStop = false;
			// 
			// findingColorButton
			// 
			resources.ApplyResources(this.findingColorButton, "findingColorButton");
			this.findingColorButton.BackColor = System.Drawing.Color.Red;
			this.findingColorButton.Name = "findingColorButton";
			this.findingColorButton.UseVisualStyleBackColor = false;
			this.findingColorButton.Click += new System.EventHandler(this.findingColorButton_Click);
			this.findingColorButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findingColorButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// textStylesGroupBox
			// 
			resources.ApplyResources(this.textStylesGroupBox, "textStylesGroupBox");
			this.textStylesGroupBox.Controls.Add(this.stylesCheckedListBox);
			this.textStylesGroupBox.Name = "textStylesGroupBox";
			this.textStylesGroupBox.TabStop = false;
			// 
			// stylesCheckedListBox
			// 
			resources.ApplyResources(this.stylesCheckedListBox, "stylesCheckedListBox");
			this.stylesCheckedListBox.CheckOnClick = true;
			this.stylesCheckedListBox.FormattingEnabled = true;
			this.stylesCheckedListBox.Items.AddRange(new object[] {
            resources.GetString("stylesCheckedListBox.Items"),
            resources.GetString("stylesCheckedListBox.Items1"),
            resources.GetString("stylesCheckedListBox.Items2"),
            resources.GetString("stylesCheckedListBox.Items3"),
            resources.GetString("stylesCheckedListBox.Items4"),
            resources.GetString("stylesCheckedListBox.Items5")});
			this.stylesCheckedListBox.Name = "stylesCheckedListBox";
			this.stylesCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBox_ItemCheck);
			this.stylesCheckedListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.stylesCheckedListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// kindGroupBox
			// 
			resources.ApplyResources(this.kindGroupBox, "kindGroupBox");
			this.kindGroupBox.Controls.Add(this.flowLayoutPanel1);
			this.kindGroupBox.Name = "kindGroupBox";
			this.kindGroupBox.TabStop = false;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.findTextRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.findColorRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.findStyleRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.findErrorRadioButton);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// findTextRadioButton
			// 
			resources.ApplyResources(this.findTextRadioButton, "findTextRadioButton");
			this.findTextRadioButton.Checked = true;
			this.findTextRadioButton.Name = "findTextRadioButton";
			this.findTextRadioButton.TabStop = true;
			this.findTextRadioButton.UseVisualStyleBackColor = true;
			this.findTextRadioButton.CheckedChanged += new System.EventHandler(this.SwitchButtonsEnabled);
			this.findTextRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findTextRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findColorRadioButton
			// 
			resources.ApplyResources(this.findColorRadioButton, "findColorRadioButton");
			this.findColorRadioButton.Name = "findColorRadioButton";
			this.findColorRadioButton.TabStop = true;
			this.findColorRadioButton.UseVisualStyleBackColor = true;
			this.findColorRadioButton.CheckedChanged += new System.EventHandler(this.SwitchButtonsEnabled);
			this.findColorRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findColorRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findStyleRadioButton
			// 
			resources.ApplyResources(this.findStyleRadioButton, "findStyleRadioButton");
			this.findStyleRadioButton.Name = "findStyleRadioButton";
			this.findStyleRadioButton.TabStop = true;
			this.findStyleRadioButton.UseVisualStyleBackColor = true;
			this.findStyleRadioButton.CheckedChanged += new System.EventHandler(this.SwitchButtonsEnabled);
			this.findStyleRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findStyleRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findErrorRadioButton
			// 
			resources.ApplyResources(this.findErrorRadioButton, "findErrorRadioButton");
			this.findErrorRadioButton.Name = "findErrorRadioButton";
			this.findErrorRadioButton.TabStop = true;
			this.findErrorRadioButton.UseVisualStyleBackColor = true;
			this.findErrorRadioButton.CheckedChanged += new System.EventHandler(this.SwitchButtonsEnabled);
			this.findErrorRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findErrorRadioButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// textPanel
			// 
			resources.ApplyResources(this.textPanel, "textPanel");
			this.textPanel.Controls.Add(this.replacementRubyGroupBox);
			this.textPanel.Controls.Add(this.textFieldsGroupBox);
			this.textPanel.Controls.Add(this.findingTextGroupBox);
			this.textPanel.Controls.Add(this.replacementTextGroupBox);
			this.textPanel.Name = "textPanel";
			// 
			// replacementRubyGroupBox
			// 
			resources.ApplyResources(this.replacementRubyGroupBox, "replacementRubyGroupBox");
			this.replacementRubyGroupBox.Controls.Add(this.replacementRubyTextBox);
			this.replacementRubyGroupBox.Name = "replacementRubyGroupBox";
			this.replacementRubyGroupBox.TabStop = false;
			// 
			// replacementRubyTextBox
			// 
			resources.ApplyResources(this.replacementRubyTextBox, "replacementRubyTextBox");
			this.replacementRubyTextBox.Name = "replacementRubyTextBox";
			// 
			// textFieldsGroupBox
			// 
			resources.ApplyResources(this.textFieldsGroupBox, "textFieldsGroupBox");
			this.textFieldsGroupBox.Controls.Add(this.textFieldsCheckedListBox);
			this.textFieldsGroupBox.Name = "textFieldsGroupBox";
			this.textFieldsGroupBox.TabStop = false;
			// 
			// textFieldsCheckedListBox
			// 
			resources.ApplyResources(this.textFieldsCheckedListBox, "textFieldsCheckedListBox");
			this.textFieldsCheckedListBox.CheckOnClick = true;
			this.textFieldsCheckedListBox.FormattingEnabled = true;
			this.textFieldsCheckedListBox.Items.AddRange(new object[] {
            resources.GetString("textFieldsCheckedListBox.Items"),
            resources.GetString("textFieldsCheckedListBox.Items1"),
            resources.GetString("textFieldsCheckedListBox.Items2"),
            resources.GetString("textFieldsCheckedListBox.Items3")});
			this.textFieldsCheckedListBox.Name = "textFieldsCheckedListBox";
			this.textFieldsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBox_ItemCheck);
			this.textFieldsCheckedListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.textFieldsCheckedListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// findingTextGroupBox
			// 
			resources.ApplyResources(this.findingTextGroupBox, "findingTextGroupBox");
			this.findingTextGroupBox.Controls.Add(this.findingTextBox);
			this.findingTextGroupBox.Name = "findingTextGroupBox";
			this.findingTextGroupBox.TabStop = false;
			// 
			// findingTextBox
			// 
			resources.ApplyResources(this.findingTextBox, "findingTextBox");
			this.findingTextBox.Name = "findingTextBox";
			this.findingTextBox.TextChanged += new System.EventHandler(this.SwitchButtonsEnabled);
			this.findingTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.findingTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// replacementTextGroupBox
			// 
			resources.ApplyResources(this.replacementTextGroupBox, "replacementTextGroupBox");
			this.replacementTextGroupBox.Controls.Add(this.replacementTextBox);
			this.replacementTextGroupBox.Name = "replacementTextGroupBox";
			this.replacementTextGroupBox.TabStop = false;
			// 
			// replacementTextBox
			// 
			resources.ApplyResources(this.replacementTextBox, "replacementTextBox");
			this.replacementTextBox.Name = "replacementTextBox";
			this.replacementTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.replacementTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// colorPanel
			// 
			resources.ApplyResources(this.colorPanel, "colorPanel");
			this.colorPanel.Controls.Add(this.replacementColorGroupBox);
			this.colorPanel.Controls.Add(this.findingColorGroupBox);
			this.colorPanel.Name = "colorPanel";
			// 
			// stylePanel
			// 
			resources.ApplyResources(this.stylePanel, "stylePanel");
			this.stylePanel.Controls.Add(this.textStylesGroupBox);
			this.stylePanel.Name = "stylePanel";
			// 
			// errorGroupBox
			// 
			resources.ApplyResources(this.errorGroupBox, "errorGroupBox");
			this.errorGroupBox.Controls.Add(this.errorsCheckedListBox);
			this.errorGroupBox.Name = "errorGroupBox";
			this.errorGroupBox.TabStop = false;
			// 
			// errorsCheckedListBox
			// 
			resources.ApplyResources(this.errorsCheckedListBox, "errorsCheckedListBox");
			this.errorsCheckedListBox.CheckOnClick = true;
			this.errorsCheckedListBox.FormattingEnabled = true;
			this.errorsCheckedListBox.Items.AddRange(new object[] {
            resources.GetString("errorsCheckedListBox.Items"),
            resources.GetString("errorsCheckedListBox.Items1"),
            resources.GetString("errorsCheckedListBox.Items2"),
            resources.GetString("errorsCheckedListBox.Items3"),
            resources.GetString("errorsCheckedListBox.Items4"),
            resources.GetString("errorsCheckedListBox.Items5"),
            resources.GetString("errorsCheckedListBox.Items6"),
            resources.GetString("errorsCheckedListBox.Items7"),
            resources.GetString("errorsCheckedListBox.Items8"),
            resources.GetString("errorsCheckedListBox.Items9"),
            resources.GetString("errorsCheckedListBox.Items10"),
            resources.GetString("errorsCheckedListBox.Items11"),
            resources.GetString("errorsCheckedListBox.Items12"),
            resources.GetString("errorsCheckedListBox.Items13"),
            resources.GetString("errorsCheckedListBox.Items14"),
            resources.GetString("errorsCheckedListBox.Items15"),
            resources.GetString("errorsCheckedListBox.Items16")});
			this.errorsCheckedListBox.Name = "errorsCheckedListBox";
			this.errorsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CheckedListBox_ItemCheck);
			this.errorsCheckedListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
			this.errorsCheckedListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
			// 
			// errorPanel
			// 
			resources.ApplyResources(this.errorPanel, "errorPanel");
			this.errorPanel.Controls.Add(this.errorReportGroupBox);
			this.errorPanel.Controls.Add(this.errorGroupBox);
			this.errorPanel.Name = "errorPanel";
			// 
			// errorReportGroupBox
			// 
			resources.ApplyResources(this.errorReportGroupBox, "errorReportGroupBox");
			this.errorReportGroupBox.Controls.Add(this.errorReportTextBox);
			this.errorReportGroupBox.Name = "errorReportGroupBox";
			this.errorReportGroupBox.TabStop = false;
			// 
			// errorReportTextBox
			// 
			resources.ApplyResources(this.errorReportTextBox, "errorReportTextBox");
			this.errorReportTextBox.Name = "errorReportTextBox";
			this.errorReportTextBox.ReadOnly = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.closeButton;
			this.Controls.Add(this.errorPanel);
			this.Controls.Add(this.textPanel);
			this.Controls.Add(this.stylePanel);
			this.Controls.Add(this.colorPanel);
			this.Controls.Add(this.kindGroupBox);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.replaceAllButton);
			this.Controls.Add(this.replaceButton);
			this.Controls.Add(this.findButton);
			this.Controls.Add(this.directionGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.ShowIcon = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
			this.VisibleChanged += new System.EventHandler(this.FindForm_VisibleChanged);
			this.directionGroupBox.ResumeLayout(false);
			this.directionGroupBox.PerformLayout();
			this.replacementColorGroupBox.ResumeLayout(false);
			this.findingColorGroupBox.ResumeLayout(false);
			this.textStylesGroupBox.ResumeLayout(false);
			this.kindGroupBox.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.textPanel.ResumeLayout(false);
			this.replacementRubyGroupBox.ResumeLayout(false);
			this.replacementRubyGroupBox.PerformLayout();
			this.textFieldsGroupBox.ResumeLayout(false);
			this.findingTextGroupBox.ResumeLayout(false);
			this.findingTextGroupBox.PerformLayout();
			this.replacementTextGroupBox.ResumeLayout(false);
			this.replacementTextGroupBox.PerformLayout();
			this.colorPanel.ResumeLayout(false);
			this.stylePanel.ResumeLayout(false);
			this.errorGroupBox.ResumeLayout(false);
			this.errorPanel.ResumeLayout(false);
			this.errorReportGroupBox.ResumeLayout(false);
			this.errorReportGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
