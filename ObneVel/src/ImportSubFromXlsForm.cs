/*
 * Lets the user pick a spreadsheet file, a sheet number, a Title number and which columns hold
 * each subtitle field, then saves the column choices back into the shared EditorConfig. Each
 * column setting is stored as one signed integer: the magnitude is the column number and the sign
 * says whether the column is used (positive) or not (negative). The constructor decodes that
 * encoding into a check box plus numeric box per field, the CheckedChanged handlers keep each
 * numeric box and label enabled only while its box is checked, and okButton_Click validates,
 * re-encodes and closes with DialogResult.OK. The caller reads FileName, SheetIndex and Title
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ObneVel
{
    public partial class ImportSubFromXlsForm : Form
    {
        //--------------------------------------------------
        // field

        private EditorConfig config;
        /// <summary>
        /// Filter string and default extension handed unchanged to the OpenFileDialog in
        /// fileNameRefButton_Click.
        /// </summary>
        private string filter;
        private string defaultExt;


        //--------------------------------------------------
        // constructor

        #region constructor: public ImportSubFromXlsForm(EditorConfig _config, string _text, string _filter, string _defaultExt)
        
        public ImportSubFromXlsForm(EditorConfig _config, string _text, string _filter, string _defaultExt)
        {
            // Must run first: it creates the controls and wires the CheckedChanged handlers that
            // the assignments below depend on.
            InitializeComponent();

            this.config = _config;
            this.Text = _text;
            this.filter = _filter;
            this.defaultExt = _defaultExt;

            // Positive means the column is in use. The designer starts every box checked, so only
            // a negative stored value changes Checked and fires the handler, which then disables
            // the matching numeric box and label; for example -4 unchecks the box and shows 4
            // greyed out.
            this.idColumnCheckBox.Checked = this.config.SubSpreadsheetIdColumnIndex > 0;
            // Math.Abs recovers the column number, which the designer limits to 1 through 256.
            this.idColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetIdColumnIndex);
            this.startColumnCheckBox.Checked = this.config.SubSpreadsheetStartColumnIndex > 0;
            this.startColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetStartColumnIndex);
            this.endColumnCheckBox.Checked = this.config.SubSpreadsheetEndColumnIndex > 0;
            this.endColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetEndColumnIndex);
            this.textColumnCheckBox.Checked = this.config.SubSpreadsheetTextColumnIndex > 0;
            this.textColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetTextColumnIndex);
            this.alignmentColumnCheckBox.Checked = this.config.SubSpreadsheetAlignmentColumnIndex > 0;
            this.alignmentColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetAlignmentColumnIndex);
            this.originalTextColumnCheckBox.Checked = this.config.SubSpreadsheetOriginalTextColumnIndex > 0;
            this.originalTextColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetOriginalTextColumnIndex);
            this.commentColumnCheckBox.Checked = this.config.SubSpreadsheetCommentColumnIndex > 0;
            this.commentColumnIndexNumericUpDown.Value = Math.Abs(this.config.SubSpreadsheetCommentColumnIndex);
        }
        
        #endregion
        
        
        //--------------------------------------------------
        // variable

        #region variable: public string FileName
        
        public string FileName
        {
            // The text box is read-only, so this is either empty or a path chosen through
            // fileNameRefButton_Click. On an exception the error is shown and an empty string
            // returned.
            get
            {
                try
                {
                    return this.fileNameTextBox.Text;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        
        #endregion
        
        #region variable: public int SheetIndex
        
        /// <summary>
        /// One-based sheet number; the designer sets its minimum and default to 1, which is also
        /// the fallback returned after an error.
        /// </summary>
        public int SheetIndex
        {
            get
            {
                try
                {
                    return (int)this.sheetIndexNumericUpDown.Value;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 1;
                }
            }
        }

        #endregion

        #region variable: public int Title

        /// <summary>
        /// Whole number from 0 to 99 as limited in the designer; 0 is both the default and the
        /// fallback after an error.
        /// </summary>
        public int Title
        {
            get
            {
                try
                {
                    return (int) this.titleNumericUpDown.Value;
                }
                catch (Exception err)
                {
                    SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }

        #endregion

        
        //--------------------------------------------------
        // event

        #region event: private void fileNameRefButton_Click(object sender, EventArgs e)
        
        private void fileNameRefButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts in the directory saved in config, so consecutive imports and
                // exports reopen the last folder used.
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = this.filter;
                dlg.DefaultExt = this.defaultExt;
                dlg.InitialDirectory = this.config.ImportAndExportDialogDirectory;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.fileNameTextBox.Text = dlg.FileName;
                    // The folder is written to config as soon as a file is picked, before OK
                    // validation, so it is kept even if the form is later cancelled.
                    this.config.ImportAndExportDialogDirectory = Path.GetDirectoryName(dlg.FileName);
                }
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion
        
        #region event: private void idColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Keeps the id numeric box and its label enabled only while the check box is ticked; the
        /// six handlers below do the same for their own field.
        /// </summary>
        private void idColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.idColumnCheckBox.Checked;
                this.idColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.idColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion
        
        #region event: private void startColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Same enabling rule as the id handler, for the start column.
        /// </summary>
        private void startColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.startColumnCheckBox.Checked;
                this.startColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.startColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion
        
        #region event: private void endColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Same enabling rule as the id handler, for the end column.
        /// </summary>
        private void endColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.endColumnCheckBox.Checked;
                this.endColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.endColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion
        
        #region event: private void textColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Same enabling rule as the id handler, for the text column.
        /// </summary>
        private void textColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.textColumnCheckBox.Checked;
                this.textColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.textColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion

        #region event: private void alignmentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Same enabling rule as the id handler, for the alignment column.
        /// </summary>
        private void alignmentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.alignmentColumnCheckBox.Checked;
                this.alignmentColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.alignmentColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion

        #region event: private void originalTextColumnCheckBox_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Same enabling rule as the id handler, for the original text column.
        /// </summary>
        private void originalTextColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.originalTextColumnCheckBox.Checked;
                this.originalTextColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.originalTextColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion

        #region event: private void commentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        
        /// <summary>
        /// Same enabling rule as the id handler, for the comment column.
        /// </summary>
        private void commentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool bNewEnabled = this.commentColumnCheckBox.Checked;
                this.commentColumnIndexNumericUpDown.Enabled = bNewEnabled;
                this.commentColumnIndexLabel.Enabled = bNewEnabled;
            }
            catch (Exception err)
            {
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion
        
        #region event: private void okButton_Click(object sender, EventArgs e)
        
        /// <summary>
        /// Validates the input, writes the column settings into config and closes with OK. Every
        /// check returns early with the form still open and config untouched, because all writes
        /// come after the checks.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Also catches an empty path, since no file was ever chosen.
                if (!File.Exists(this.fileNameTextBox.Text))
                {
                    MessageBox.Show(Properties.Resources.ImportOriginationDoesNotExistMessage);
                    return;
                }
                
                
                // Only checked columns are collected, so unchecked fields may share a number with
                // anything without being reported.
                List<int> checkedColumnIndexes = new List<int>();
                if (this.idColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int) this.idColumnIndexNumericUpDown.Value);
                }
                if (this.startColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.startColumnIndexNumericUpDown.Value);
                }
                if (this.endColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.endColumnIndexNumericUpDown.Value);
                }
                if (this.textColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.textColumnIndexNumericUpDown.Value);
                }
                if (this.alignmentColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.alignmentColumnIndexNumericUpDown.Value);
                }
                if (this.originalTextColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.originalTextColumnIndexNumericUpDown.Value);
                }
                if (this.commentColumnCheckBox.Checked)
                {
                    checkedColumnIndexes.Add((int)this.commentColumnIndexNumericUpDown.Value);
                }
                // Pairwise comparison of at most seven entries; the first clash found is reported.
                // Example: id 1, start 3 and text 3 checked gives the list [1, 3, 3], the pair at
                // positions 1 and 2 matches, and the message shows 3.
                for (int i = 0; i < checkedColumnIndexes.Count; i++)
                {
                    for (int j = i + 1; j < checkedColumnIndexes.Count; j++)
                    {
                        if (checkedColumnIndexes[i] == checkedColumnIndexes[j])
                        {
                            MessageBox.Show(
                                string.Format(Properties.Resources.DuplicatedItemsMessageFormat, 
                                checkedColumnIndexes[i]));
                            return;
                        }
                    }
                }


                // Re-encodes each field as column number times +1 when checked or -1 when not, the
                // inverse of the constructor; an unchecked end column set to 4 is stored as -4, so
                // the number survives for the next time the form opens.
                this.config.SubSpreadsheetIdColumnIndex       = (int) this.idColumnIndexNumericUpDown.Value * (this.idColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetStartColumnIndex    = (int) this.startColumnIndexNumericUpDown.Value * (this.startColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetEndColumnIndex      = (int) this.endColumnIndexNumericUpDown.Value * (this.endColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetTextColumnIndex     = (int) this.textColumnIndexNumericUpDown.Value * (this.textColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetAlignmentColumnIndex = (int)this.alignmentColumnIndexNumericUpDown.Value * (this.alignmentColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetOriginalTextColumnIndex = (int)this.originalTextColumnIndexNumericUpDown.Value * (this.originalTextColumnCheckBox.Checked ? 1 : -1);
                this.config.SubSpreadsheetCommentColumnIndex  = (int) this.commentColumnIndexNumericUpDown.Value * (this.commentColumnCheckBox.Checked ? 1 : -1);

                // Setting DialogResult tells the caller of ShowDialog the import was confirmed;
                // the cancel button gets Cancel from its designer setting instead.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception err)
            {
                // Any exception during validation or saving is reported and the form stays open
                // without a DialogResult being set here.
                SyveRex.ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion
    }
}
