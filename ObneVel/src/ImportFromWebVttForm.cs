/*
 * Collects a WebVTT file path and, optionally, a CSS file path for import; callers read
 * VttFileName and CssFileName after the dialog closes. The browse buttons fill read-only text
 * boxes. Text and checkbox changes run CheckErrors, which enables or disables OK. Both browse
 * handlers read and update the shared dialog folder in EditorConfig.Current.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObneVel.Properties;

namespace ObneVel
{
    public partial class ImportFromWebVttForm : Form
    {
        public ImportFromWebVttForm()
        {
            InitializeComponent();
            // Runs validation once at startup so OK starts disabled while no VTT path is set.
            CheckErrors(this, EventArgs.Empty);
        }

        public string VttFileName
        {
            get { return vttFileNameTextBox.Text; }
        }

        public string CssFileName
        {
            get
            {
                if (!refersToCssCheckBox.Checked)
                {
                    // Null, not the box text, means no CSS is used, even if a path was picked
                    // before the box was unchecked.
                    return null;
                }
                return cssFileNameTextBox.Text;
            }
        }

        private void vttFileRefButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format(Resources.FileFilterFormat, "VTT", "vtt");
                dialog.InitialDirectory = EditorConfig.Current.ImportAndExportDialogDirectory;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    vttFileNameTextBox.Text = dialog.FileName;
                    // Stores the chosen folder so the next VTT or CSS dialog opens there.
                    EditorConfig.Current.ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                }
            }
        }

        private void cssFileRefButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format(Resources.FileFilterFormat, "CSS", "css");
                dialog.InitialDirectory = EditorConfig.Current.ImportAndExportDialogDirectory;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    cssFileNameTextBox.Text = dialog.FileName;
                    EditorConfig.Current.ImportAndExportDialogDirectory = Path.GetDirectoryName(dialog.FileName);
                }
            }
        }

        private void CheckErrors(object sender, EventArgs e)
        {
            // For example, with a VTT path set, the box checked and the CSS path empty, OK stays
            // disabled.
            okButton.Enabled =
                !string.IsNullOrWhiteSpace(vttFileNameTextBox.Text) &&
                (!refersToCssCheckBox.Checked || !string.IsNullOrWhiteSpace(cssFileNameTextBox.Text));
        }
    }
}
