/*
 * Dialog that gathers WebVTT export options: output path, BOM, line ending, hours format, which
 * parts to write, and a voice name for each colour. The constructor builds one grid row per
 * colour. With no colours, it hides the grid group instead. The OK handler checks the path and the
 * names and sets DialogResult only when every check passes. The caller then reads the properties,
 * and VoiceNames turns the grid into a colour-to-name map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace ObneVel
{
	/// <summary>
	/// WebVTT形式エクスポートフォーム。
	/// </summary>
	public partial class ExportToWebVttForm : Form
	{
		/// <summary>
		/// <see cref="ExportToWebVttForm"/> のインスタンスを初期化します。
		/// </summary>
		public ExportToWebVttForm(
			IReadOnlyList<Color> colors
		)
		{
			InitializeComponent();

			if (colors.Count > 0)
			{
				// The rows are added in one call, so row i matches colors[i] for the loop below.
				this.voiceNamesDataGridView.Rows.Add(colors.Count);

				for (int i = 0; i < colors.Count; i++)
				{
					// The colour lives in the cell style rather than in the value, and VoiceNames
					// reads it back from BackColor as the key.
					this.voiceNamesDataGridView[this.ColorColumn.Index, i].Style.BackColor = colors[i];
					// Setting the selection colour as well keeps the swatch visible while the row
					// is selected.
					this.voiceNamesDataGridView[this.ColorColumn.Index, i].Style.SelectionBackColor = colors[i];
					// Default names count from one: colour 0 becomes "sp1" and colour 2 becomes
					// "sp3".
					this.voiceNamesDataGridView[this.VoiceNameColumn.Index, i].Value = "sp" + (i + 1);
				}
			}
			else
			{
				this.voiceNamesGroupBox.Visible = false;
				// The form is shrunk by the group's height so the hidden grid leaves no empty
				// band.
				this.Height -= this.voiceNamesGroupBox.Height;
			}
		}

		/// <summary>
		/// ファイル名を取得します。
		/// </summary>
		public string OutputFileName
		{
			get	{ return this.outputFileNameTextBox.Text; }
		}

		/// <summary>
		/// BOMを出力するかどうかを取得します。
		/// </summary>
		public bool InsertsBom
		{
			get { return this.insertsBomCheckBox.Checked; }
		}

		/// <summary>
		/// 改行文字を取得します。
		/// </summary>
		public string NewLine
		{
			get
			{
				// LF, then CR, are checked first, and CRLF, the designer default, is the fallback.
				return
					this.lfRadioButton.Checked ? "\n" :
					this.crRadioButton.Checked ? "\r" :
					"\r\n";
			}
		}

		/// <summary>
		/// 時間表現の hh ':' を省略可能とするかどうかを取得します。
		/// </summary>
		public bool IsOptionalHours
		{
			// The visible-hours button is checked by default, so this is false unless the user
			// switches.
			get { return this.optionalHoursRadioButton.Checked; }
		}

		/// <summary>
		/// スタイルブロックを出力するかどうかを取得します。
		/// </summary>
		public bool OutputsStyle
		{
			get { return this.outputsStyleBlockCheckBox.Checked; }
		}

		/// <summary>
		/// Cue識別子を出力するかどうかを取得します。
		/// </summary>
		public bool OutoutsSubtitleId
		{
			get { return this.outputsSubtitleIdCheckBox.Checked; }
		}

		/// <summary>
		/// ruby要素を出力するかどうかを取得します。
		/// </summary>
		public bool OutputsRubyTag
		{
			get { return this.outputsRubyTagCheckBox.Checked; }
		}

		/// <summary>
		/// note要素を出力するかどうかを取得します。
		/// </summary>
		public bool OutputsNote
		{
			get { return this.outputsNoteCheckBox.Checked; }
		}

		public Dictionary<Color, string> VoiceNames
		{
			get
			{
				// Keys are the row colours, so two rows with the same colour make ToDictionary
				// throw. Read only after OK, because an empty name cell throws here. Names are
				// HTML-encoded, and spaces and tabs become character references, e.g. "A B"
				// becomes "A&#32;B".
				return Enumerable.Range(0, this.voiceNamesDataGridView.Rows.Count)
					.ToDictionary(
						i => this.voiceNamesDataGridView[this.ColorColumn.Index, i].Style.BackColor,
						i => WebUtility.HtmlEncode(this.voiceNamesDataGridView[this.VoiceNameColumn.Index, i].Value.ToString())
							.Replace(" ", "&#32;").Replace("\t", "&#09;"));
			}
		}

		private void outputFileRefButton_Click(object sender, System.EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				// The filter is built from a resource format string with "WebVTT" and "vtt" as its
				// arguments.
				dialog.Filter = string.Format(ObneVel.Properties.Resources.FileFilterFormat, "WebVTT", "vtt");
				dialog.DefaultExt = "vtt";
				dialog.InitialDirectory = EditorConfig.Current.ImportAndExportDialogDirectory;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.outputFileNameTextBox.Text = dialog.FileName;
					EditorConfig.Current.ImportAndExportDialogDirectory = System.IO.Path.GetDirectoryName(dialog.FileName);
				}
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The OK button has no DialogResult of its own, so each early return keeps the dialog
			// open.
			if (string.IsNullOrWhiteSpace(this.outputFileNameTextBox.Text))
			{
				MessageBox.Show(ObneVel.Properties.Resources.ExportDestinationIsNotSpecifiedMessage);
				return;
			}

			// The query is lazy and runs again for each check below. Value?.ToString() turns an
			// untouched cell into null, which the blank check catches. With no rows, every check
			// passes.
			var names = Enumerable.Range(0, this.voiceNamesDataGridView.Rows.Count)
				.Select(i => this.voiceNamesDataGridView[this.VoiceNameColumn.Index, i].Value?.ToString());

			if (names.Any(name => string.IsNullOrWhiteSpace(name)))
			{
				MessageBox.Show(ObneVel.Properties.Resources.SpeakerNameCannotBeBlankMessage);
				return;
			}

			// The raw strings are compared exactly, so "sp1" and "SP1" pass, while "sp1" and "sp1"
			// give one distinct name against two and show the message.
			if (names.Distinct().Count() != names.Count())
			{
				MessageBox.Show(ObneVel.Properties.Resources.SpeakerNameIsDuplicatedMessage);
				return;
			}

			// Setting DialogResult here is what closes the dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
