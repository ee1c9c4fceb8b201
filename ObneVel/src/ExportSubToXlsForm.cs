/*
 * Shows a modal dialog that collects an output file path and, for each of thirteen fields, whether
 * it is exported and into which spreadsheet column. Each column choice lives in the shared
 * EditorConfig as one signed integer: the sign is the on/off flag and the absolute value is the
 * column number. The constructor decodes those integers into a checkbox and spinner pair per
 * field. Each checkbox handler enables or disables its own spinner and label. The OK handler
 * rejects a missing path or two enabled fields sharing a column, then writes the signed integers
 * back and closes with DialogResult.OK so the caller can read OutputFileName.
 */
using SyveRex;
using ObneVel.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObneVel
{
    public class ExportSubToXlsForm : Form
    {
        /// <summary>
        /// Shared settings object, read in the constructor and written by the browse and OK
        /// handlers, so changes reach the caller's config directly.
        /// </summary>
        EditorConfig config;
        /// <summary>
        /// Filter string handed unchanged to the save dialog opened by the browse button.
        /// </summary>
        string filter;
        /// <summary>
        /// Extension the save dialog adds when the typed name has none.
        /// </summary>
        string defaultExt;

        /// <summary>
        /// The caller supplies the window title, the file-type filter and the default extension, so
        /// the same dialog can serve different export formats.
        /// </summary>
        public ExportSubToXlsForm(EditorConfig _config,
                                  string _text,
                                  string _filter,
                                  string _defaultExt)
        {
            // コントロールの初期化処理
            InitializeComponent();

            // InitializeComponent must run first, because the assignments below set properties on
            // controls it creates.
            config = _config;
            this.Text = _text;
            filter = _filter;
            defaultExt = _defaultExt;

            // Decoding rule, e.g. a stored 5 gives a checked box and column 5, while -5 gives an
            // unchecked box that still shows 5. The spinners accept only 1 to 256, so a stored
            // magnitude must fall in that range. Setting Checked to a value that differs from the
            // designer default raises CheckedChanged, and the matching handler then sets the
            // spinner's Enabled state.
            idColumnCheckBox.Checked = config.SubSpreadsheetIdColumnIndex > 0;
            idColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetIdColumnIndex);
            trackColumnCheckBox.Checked = config.SubSpreadsheetTrackColumnIndex > 0;
            trackColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetTrackColumnIndex);
            startColumnCheckBox.Checked = config.SubSpreadsheetStartColumnIndex > 0;
            startColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetStartColumnIndex);
            endColumnCheckBox.Checked = config.SubSpreadsheetEndColumnIndex > 0;
            endColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetEndColumnIndex);
            durationColumnCheckBox.Checked = config.SubSpreadsheetDurationColumnIndex > 0;
            durationColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetDurationColumnIndex);
            lengthColumnCheckBox.Checked = config.SubSpreadsheetLengthColumnIndex > 0;
            lengthColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetLengthColumnIndex);
            textColumnCheckBox.Checked = config.SubSpreadsheetTextColumnIndex > 0;
            textColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetTextColumnIndex);
            italicColumnCheckBox.Checked = config.SubSpreadsheetItalicColumnIndex > 0;
            italicColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetItalicColumnIndex);
            alignmentColumnCheckBox.Checked = config.SubSpreadsheetAlignmentColumnIndex > 0;
            alignmentColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetAlignmentColumnIndex);
            arrangementColumnCheckBox.Checked = config.SubSpreadsheetArrangementColumnIndex > 0;
            arrangementColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetArrangementColumnIndex);
            orientationColumnCheckBox.Checked = config.SubSpreadsheetOrientationColumnIndex > 0;
            orientationColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetOrientationColumnIndex);
            originalTextColumnCheckBox.Checked = config.SubSpreadsheetOriginalTextColumnIndex > 0;
            originalTextColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetOriginalTextColumnIndex);
            commentColumnCheckBox.Checked = config.SubSpreadsheetCommentColumnIndex > 0;
            commentColumnIndexNumericUpDown.Value = Math.Abs(config.SubSpreadsheetCommentColumnIndex);
        }

        /// <summary>
        /// Path the caller uses after the dialog returns OK. The text box is read-only, so its text
        /// comes only from the browse button.
        /// </summary>
        public string OutputFileName
        {
            get
            {
                try
                {
                    // On an exception the getter shows the error and returns an empty string.
                    // okButton_Click treats that the same way as an unset path.
                    return outputFileNameTextBox.Text;
                }
                catch (Exception e)
                {
                    ErrMsg.Show(
                        e,
                        Assembly.GetExecutingAssembly(),
                        MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Opens a save dialog that starts in the directory last used for import or export.
        /// </summary>
        private void outputFileRefButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = filter;
                saveFileDialog.DefaultExt = defaultExt;
                saveFileDialog.InitialDirectory = config.ImportAndExportDialogDirectory;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result changes anything, so cancelling keeps the earlier path and
                    // directory.
                    outputFileNameTextBox.Text = saveFileDialog.FileName;
                    // The directory is written back to the shared config, so the next import or
                    // export dialog opens in the folder just chosen.
                    config.ImportAndExportDialogDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Every field's checkbox handler works like this one: the checkbox gates its own spinner
        /// and label, so an unchecked field's column stays visible but greyed. Errors are reported
        /// through ErrMsg rather than thrown back into the event loop.
        /// </summary>
        private void idColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = idColumnCheckBox.Checked;
                idColumnIndexNumericUpDown.Enabled = enabled;
                idColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the track column pair.
        /// </summary>
        private void trackColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = trackColumnCheckBox.Checked;
                trackColumnIndexNumericUpDown.Enabled = enabled;
                trackColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the start column pair.
        /// </summary>
        private void startColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = startColumnCheckBox.Checked;
                startColumnIndexNumericUpDown.Enabled = enabled;
                startColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the end column pair.
        /// </summary>
        private void endColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = endColumnCheckBox.Checked;
                endColumnIndexNumericUpDown.Enabled = enabled;
                endColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the duration column pair. This checkbox starts unchecked in the
        /// designer.
        /// </summary>
        private void durationColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = durationColumnCheckBox.Checked;
                durationColumnIndexNumericUpDown.Enabled = enabled;
                durationColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the length column pair. Like duration, it starts unchecked in the
        /// designer.
        /// </summary>
        private void lengthColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = lengthColumnCheckBox.Checked;
                lengthColumnIndexNumericUpDown.Enabled = enabled;
                lengthColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the text column pair.
        /// </summary>
        private void textColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = textColumnCheckBox.Checked;
                textColumnIndexNumericUpDown.Enabled = enabled;
                textColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the italic column pair.
        /// </summary>
        private void italicColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = italicColumnCheckBox.Checked;
                italicColumnIndexNumericUpDown.Enabled = enabled;
                italicColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the alignment column pair.
        /// </summary>
        private void alignmentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = alignmentColumnCheckBox.Checked;
                alignmentColumnIndexNumericUpDown.Enabled = enabled;
                alignmentColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the arrangement column pair.
        /// </summary>
        private void arrangementColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = arrangementColumnCheckBox.Checked;
                arrangementColumnIndexNumericUpDown.Enabled = enabled;
                arrangementColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the orientation column pair.
        /// </summary>
        private void orientationColumnCheckBox_CheckedChanged(
            object sender, EventArgs e)
        {
            try
            {
                bool enabled = orientationColumnCheckBox.Checked;
                orientationColumnIndexNumericUpDown.Enabled = enabled;
                orientationColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the original-text column pair.
        /// </summary>
        private void originalTextColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = originalTextColumnCheckBox.Checked;
                originalTextColumnIndexNumericUpDown.Enabled = enabled;
                originalTextColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Same gating for the comment column pair.
        /// </summary>
        private void commentColumnCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bool enabled = commentColumnCheckBox.Checked;
                commentColumnIndexNumericUpDown.Enabled = enabled;
                commentColumnIndexLabel.Enabled = enabled;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(
                    ex,
                    Assembly.GetExecutingAssembly(),
                    MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Validates in two steps before touching config, so a rejected click leaves the config and
        /// the open dialog exactly as they were. Unlike the other handlers, this one has no
        /// try/catch.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Without a path the dialog stays open with a message instead of closing.
            if (string.IsNullOrEmpty(OutputFileName))
            {
                MessageBox.Show(Resources.ExportDestinationIsNotSpecifiedMessage);
                return;
            }

            // 出力先に同じインデックスが指定されていないか調べる
            List<int> destIndexes = new List<int>();
            // Only checked fields take part in the duplicate test, so an unchecked field may keep
            // a column that an enabled field also uses.
            if (idColumnCheckBox.Checked)
            {
                destIndexes.Add((int)idColumnIndexNumericUpDown.Value);
            }
            if (trackColumnCheckBox.Checked)
            {
                destIndexes.Add((int)trackColumnIndexNumericUpDown.Value);
            }
            if (startColumnCheckBox.Checked)
            {
                destIndexes.Add((int)startColumnIndexNumericUpDown.Value);
            }
            if (endColumnCheckBox.Checked)
            {
                destIndexes.Add((int)endColumnIndexNumericUpDown.Value);
            }
            if (durationColumnCheckBox.Checked)
            {
                destIndexes.Add((int)durationColumnIndexNumericUpDown.Value);
            }
            if (lengthColumnCheckBox.Checked)
            {
                destIndexes.Add((int)lengthColumnIndexNumericUpDown.Value);
            }
            if (textColumnCheckBox.Checked)
            {
                destIndexes.Add((int)textColumnIndexNumericUpDown.Value);
            }
            if (italicColumnCheckBox.Checked)
            {
                destIndexes.Add((int)italicColumnIndexNumericUpDown.Value);
            }
            if (alignmentColumnCheckBox.Checked)
            {
                destIndexes.Add((int)alignmentColumnIndexNumericUpDown.Value);
            }
            if (arrangementColumnCheckBox.Checked)
            {
                destIndexes.Add((int)arrangementColumnIndexNumericUpDown.Value);
            }
            if (orientationColumnCheckBox.Checked)
            {
                destIndexes.Add((int)orientationColumnIndexNumericUpDown.Value);
            }
            if (originalTextColumnCheckBox.Checked)
            {
                destIndexes.Add((int)originalTextColumnIndexNumericUpDown.Value);
            }
            if (commentColumnCheckBox.Checked)
            {
                destIndexes.Add((int)commentColumnIndexNumericUpDown.Value);
            }
            // Pairwise comparison of at most thirteen entries. The first clash found is reported,
            // e.g. text on 5 and italic on 5 shows the message formatted with 5 and returns
            // without saving anything.
            for (int i = 0; i < destIndexes.Count; i++)
            {
                for (int j = i + 1; j < destIndexes.Count; j++)
                {
                    if (destIndexes[i] == destIndexes[j])
                    {
                        MessageBox.Show(string.Format(Resources.DuplicatedItemsMessageFormat,
                                                      destIndexes[i]));
                        return;
                    }
                }
            }

            // Encodes each pair back into one signed value, e.g. column 7 unchecked becomes -7 and
            // checked becomes 7. Unchecked fields keep their column number this way, and the
            // constructor restores it on the next open.
            config.SubSpreadsheetIdColumnIndex = (int)idColumnIndexNumericUpDown.Value *
                (idColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetTrackColumnIndex = (int)trackColumnIndexNumericUpDown.Value *
                (trackColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetStartColumnIndex = (int)startColumnIndexNumericUpDown.Value *
                (startColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetEndColumnIndex = (int)endColumnIndexNumericUpDown.Value *
                (endColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetDurationColumnIndex = (int)durationColumnIndexNumericUpDown.Value *
                (durationColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetLengthColumnIndex = (int)lengthColumnIndexNumericUpDown.Value *
                (lengthColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetTextColumnIndex = (int)textColumnIndexNumericUpDown.Value *
                (textColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetItalicColumnIndex = (int)italicColumnIndexNumericUpDown.Value *
                (italicColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetAlignmentColumnIndex = (int)alignmentColumnIndexNumericUpDown.Value *
                (alignmentColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetArrangementColumnIndex = (int)arrangementColumnIndexNumericUpDown.Value *
                (arrangementColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetOrientationColumnIndex = (int)orientationColumnIndexNumericUpDown.Value *
                (orientationColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetOriginalTextColumnIndex = (int)originalTextColumnIndexNumericUpDown.Value *
                (originalTextColumnCheckBox.Checked ? 1 : -1);
            config.SubSpreadsheetCommentColumnIndex = (int)commentColumnIndexNumericUpDown.Value *
                (commentColumnCheckBox.Checked ? 1 : -1);

            // Setting DialogResult marks the modal result the caller checks. Close then ends the
            // dialog. The Cancel button instead closes with Cancel through its designer-set
            // DialogResult, and never reaches this config write.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs. The null check is what keeps this path from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSubToXlsForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.outputFileNameGroupBox = new System.Windows.Forms.GroupBox();
            this.outputFileRefButton = new System.Windows.Forms.Button();
            this.outputFileNameTextBox = new System.Windows.Forms.TextBox();
            this.outputColumnsGroupBox = new System.Windows.Forms.GroupBox();
            this.originalTextColumnIndexLabel = new System.Windows.Forms.Label();
            this.originalTextColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.originalTextColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.orientationColumnIndexLabel = new System.Windows.Forms.Label();
            this.arrangementColumnIndexLabel = new System.Windows.Forms.Label();
            this.alignmentColumnIndexLabel = new System.Windows.Forms.Label();
            this.commentColumnIndexLabel = new System.Windows.Forms.Label();
            this.italicColumnIndexLabel = new System.Windows.Forms.Label();
            this.lengthColumnIndexLabel = new System.Windows.Forms.Label();
            this.textColumnIndexLabel = new System.Windows.Forms.Label();
            this.durationColumnIndexLabel = new System.Windows.Forms.Label();
            this.endColumnIndexLabel = new System.Windows.Forms.Label();
            this.startColumnIndexLabel = new System.Windows.Forms.Label();
            this.trackColumnIndexLabel = new System.Windows.Forms.Label();
            this.idColumnIndexLabel = new System.Windows.Forms.Label();
            this.orientationColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.arrangementColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.alignmentColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.commentColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.italicColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lengthColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.textColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.durationColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.startColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.trackColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.idColumnIndexNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.orientationColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.arrangementColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.alignmentColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.commentColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.italicColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.lengthColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.textColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.durationColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.endColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.startColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.trackColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.idColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.outputFileNameGroupBox.SuspendLayout();
            this.outputColumnsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalTextColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orientationColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrangementColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignmentColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.italicColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lengthColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackColumnIndexNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idColumnIndexNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // outputFileNameGroupBox
            // 
            resources.ApplyResources(this.outputFileNameGroupBox, "outputFileNameGroupBox");
            this.outputFileNameGroupBox.Controls.Add(this.outputFileRefButton);
            this.outputFileNameGroupBox.Controls.Add(this.outputFileNameTextBox);
            this.outputFileNameGroupBox.Name = "outputFileNameGroupBox";
            this.outputFileNameGroupBox.TabStop = false;
            // 
            // outputFileRefButton
            // 
            resources.ApplyResources(this.outputFileRefButton, "outputFileRefButton");
            this.outputFileRefButton.Name = "outputFileRefButton";
            this.outputFileRefButton.UseVisualStyleBackColor = true;
            this.outputFileRefButton.Click += new System.EventHandler(this.outputFileRefButton_Click);
            // 
            // outputFileNameTextBox
            // 
            resources.ApplyResources(this.outputFileNameTextBox, "outputFileNameTextBox");
            this.outputFileNameTextBox.Name = "outputFileNameTextBox";
            this.outputFileNameTextBox.ReadOnly = true;
            // 
            // outputColumnsGroupBox
            // 
            resources.ApplyResources(this.outputColumnsGroupBox, "outputColumnsGroupBox");
            this.outputColumnsGroupBox.Controls.Add(this.originalTextColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.originalTextColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.originalTextColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.orientationColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.arrangementColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.alignmentColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.commentColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.italicColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.lengthColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.textColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.durationColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.endColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.startColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.trackColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.idColumnIndexLabel);
            this.outputColumnsGroupBox.Controls.Add(this.orientationColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.arrangementColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.alignmentColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.commentColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.italicColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.lengthColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.textColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.durationColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.endColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.startColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.trackColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.idColumnIndexNumericUpDown);
            this.outputColumnsGroupBox.Controls.Add(this.orientationColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.arrangementColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.alignmentColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.commentColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.italicColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.lengthColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.textColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.durationColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.endColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.startColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.trackColumnCheckBox);
            this.outputColumnsGroupBox.Controls.Add(this.idColumnCheckBox);
            this.outputColumnsGroupBox.Name = "outputColumnsGroupBox";
            this.outputColumnsGroupBox.TabStop = false;
            // 
            // originalTextColumnIndexLabel
            // 
            resources.ApplyResources(this.originalTextColumnIndexLabel, "originalTextColumnIndexLabel");
            this.originalTextColumnIndexLabel.Name = "originalTextColumnIndexLabel";
            // 
            // originalTextColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.originalTextColumnIndexNumericUpDown, "originalTextColumnIndexNumericUpDown");
            this.originalTextColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.originalTextColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.originalTextColumnIndexNumericUpDown.Name = "originalTextColumnIndexNumericUpDown";
            this.originalTextColumnIndexNumericUpDown.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // originalTextColumnCheckBox
            // 
            resources.ApplyResources(this.originalTextColumnCheckBox, "originalTextColumnCheckBox");
            this.originalTextColumnCheckBox.Name = "originalTextColumnCheckBox";
            this.originalTextColumnCheckBox.UseVisualStyleBackColor = true;
            this.originalTextColumnCheckBox.CheckedChanged += new System.EventHandler(this.originalTextColumnCheckBox_CheckedChanged);
            // 
            // orientationColumnIndexLabel
            // 
            resources.ApplyResources(this.orientationColumnIndexLabel, "orientationColumnIndexLabel");
            this.orientationColumnIndexLabel.Name = "orientationColumnIndexLabel";
            // 
            // arrangementColumnIndexLabel
            // 
            resources.ApplyResources(this.arrangementColumnIndexLabel, "arrangementColumnIndexLabel");
            this.arrangementColumnIndexLabel.Name = "arrangementColumnIndexLabel";
            // 
            // alignmentColumnIndexLabel
            // 
            resources.ApplyResources(this.alignmentColumnIndexLabel, "alignmentColumnIndexLabel");
            this.alignmentColumnIndexLabel.Name = "alignmentColumnIndexLabel";
            // 
            // commentColumnIndexLabel
            // 
            resources.ApplyResources(this.commentColumnIndexLabel, "commentColumnIndexLabel");
            this.commentColumnIndexLabel.Name = "commentColumnIndexLabel";
            // 
            // italicColumnIndexLabel
            // 
            resources.ApplyResources(this.italicColumnIndexLabel, "italicColumnIndexLabel");
            this.italicColumnIndexLabel.Name = "italicColumnIndexLabel";
            // 
            // lengthColumnIndexLabel
            // 
            resources.ApplyResources(this.lengthColumnIndexLabel, "lengthColumnIndexLabel");
            this.lengthColumnIndexLabel.Name = "lengthColumnIndexLabel";
            // 
            // textColumnIndexLabel
            // 
            resources.ApplyResources(this.textColumnIndexLabel, "textColumnIndexLabel");
            this.textColumnIndexLabel.Name = "textColumnIndexLabel";
            // 
            // durationColumnIndexLabel
            // 
            resources.ApplyResources(this.durationColumnIndexLabel, "durationColumnIndexLabel");
            this.durationColumnIndexLabel.Name = "durationColumnIndexLabel";
            // 
            // endColumnIndexLabel
            // 
            resources.ApplyResources(this.endColumnIndexLabel, "endColumnIndexLabel");
            this.endColumnIndexLabel.Name = "endColumnIndexLabel";
            // 
            // startColumnIndexLabel
            // 
            resources.ApplyResources(this.startColumnIndexLabel, "startColumnIndexLabel");
            this.startColumnIndexLabel.Name = "startColumnIndexLabel";
            // 
            // trackColumnIndexLabel
            // 
            resources.ApplyResources(this.trackColumnIndexLabel, "trackColumnIndexLabel");
            this.trackColumnIndexLabel.Name = "trackColumnIndexLabel";
            // 
            // idColumnIndexLabel
            // 
            resources.ApplyResources(this.idColumnIndexLabel, "idColumnIndexLabel");
            this.idColumnIndexLabel.Name = "idColumnIndexLabel";
            // 
            // orientationColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.orientationColumnIndexNumericUpDown, "orientationColumnIndexNumericUpDown");
            this.orientationColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.orientationColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.orientationColumnIndexNumericUpDown.Name = "orientationColumnIndexNumericUpDown";
            this.orientationColumnIndexNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // arrangementColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.arrangementColumnIndexNumericUpDown, "arrangementColumnIndexNumericUpDown");
            this.arrangementColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.arrangementColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.arrangementColumnIndexNumericUpDown.Name = "arrangementColumnIndexNumericUpDown";
            this.arrangementColumnIndexNumericUpDown.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            // 
            // alignmentColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.alignmentColumnIndexNumericUpDown, "alignmentColumnIndexNumericUpDown");
            this.alignmentColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.alignmentColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.alignmentColumnIndexNumericUpDown.Name = "alignmentColumnIndexNumericUpDown";
            this.alignmentColumnIndexNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // commentColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.commentColumnIndexNumericUpDown, "commentColumnIndexNumericUpDown");
            this.commentColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.commentColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.commentColumnIndexNumericUpDown.Name = "commentColumnIndexNumericUpDown";
            this.commentColumnIndexNumericUpDown.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // italicColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.italicColumnIndexNumericUpDown, "italicColumnIndexNumericUpDown");
            this.italicColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.italicColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.italicColumnIndexNumericUpDown.Name = "italicColumnIndexNumericUpDown";
            this.italicColumnIndexNumericUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // lengthColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.lengthColumnIndexNumericUpDown, "lengthColumnIndexNumericUpDown");
            this.lengthColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.lengthColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.lengthColumnIndexNumericUpDown.Name = "lengthColumnIndexNumericUpDown";
            this.lengthColumnIndexNumericUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // textColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.textColumnIndexNumericUpDown, "textColumnIndexNumericUpDown");
            this.textColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.textColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textColumnIndexNumericUpDown.Name = "textColumnIndexNumericUpDown";
            this.textColumnIndexNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // durationColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.durationColumnIndexNumericUpDown, "durationColumnIndexNumericUpDown");
            this.durationColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.durationColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.durationColumnIndexNumericUpDown.Name = "durationColumnIndexNumericUpDown";
            this.durationColumnIndexNumericUpDown.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            // 
            // endColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.endColumnIndexNumericUpDown, "endColumnIndexNumericUpDown");
            this.endColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.endColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.endColumnIndexNumericUpDown.Name = "endColumnIndexNumericUpDown";
            this.endColumnIndexNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // startColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.startColumnIndexNumericUpDown, "startColumnIndexNumericUpDown");
            this.startColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.startColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startColumnIndexNumericUpDown.Name = "startColumnIndexNumericUpDown";
            this.startColumnIndexNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // trackColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.trackColumnIndexNumericUpDown, "trackColumnIndexNumericUpDown");
            this.trackColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.trackColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.trackColumnIndexNumericUpDown.Name = "trackColumnIndexNumericUpDown";
            this.trackColumnIndexNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // idColumnIndexNumericUpDown
            // 
            resources.ApplyResources(this.idColumnIndexNumericUpDown, "idColumnIndexNumericUpDown");
            this.idColumnIndexNumericUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.idColumnIndexNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.idColumnIndexNumericUpDown.Name = "idColumnIndexNumericUpDown";
            this.idColumnIndexNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // orientationColumnCheckBox
            // 
            resources.ApplyResources(this.orientationColumnCheckBox, "orientationColumnCheckBox");
            this.orientationColumnCheckBox.Checked = true;
            this.orientationColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.orientationColumnCheckBox.Name = "orientationColumnCheckBox";
            this.orientationColumnCheckBox.UseVisualStyleBackColor = true;
            this.orientationColumnCheckBox.CheckedChanged += new System.EventHandler(this.orientationColumnCheckBox_CheckedChanged);
            // 
            // arrangementColumnCheckBox
            // 
            resources.ApplyResources(this.arrangementColumnCheckBox, "arrangementColumnCheckBox");
            this.arrangementColumnCheckBox.Checked = true;
            this.arrangementColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.arrangementColumnCheckBox.Name = "arrangementColumnCheckBox";
            this.arrangementColumnCheckBox.UseVisualStyleBackColor = true;
            this.arrangementColumnCheckBox.CheckedChanged += new System.EventHandler(this.arrangementColumnCheckBox_CheckedChanged);
            // 
            // alignmentColumnCheckBox
            // 
            resources.ApplyResources(this.alignmentColumnCheckBox, "alignmentColumnCheckBox");
            this.alignmentColumnCheckBox.Checked = true;
            this.alignmentColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alignmentColumnCheckBox.Name = "alignmentColumnCheckBox";
            this.alignmentColumnCheckBox.UseVisualStyleBackColor = true;
            this.alignmentColumnCheckBox.CheckedChanged += new System.EventHandler(this.alignmentColumnCheckBox_CheckedChanged);
            // 
            // commentColumnCheckBox
            // 
            resources.ApplyResources(this.commentColumnCheckBox, "commentColumnCheckBox");
            this.commentColumnCheckBox.Checked = true;
            this.commentColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.commentColumnCheckBox.Name = "commentColumnCheckBox";
            this.commentColumnCheckBox.UseVisualStyleBackColor = true;
            this.commentColumnCheckBox.CheckedChanged += new System.EventHandler(this.commentColumnCheckBox_CheckedChanged);
            // 
            // italicColumnCheckBox
            // 
            resources.ApplyResources(this.italicColumnCheckBox, "italicColumnCheckBox");
            this.italicColumnCheckBox.Checked = true;
            this.italicColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.italicColumnCheckBox.Name = "italicColumnCheckBox";
            this.italicColumnCheckBox.UseVisualStyleBackColor = true;
            this.italicColumnCheckBox.CheckedChanged += new System.EventHandler(this.italicColumnCheckBox_CheckedChanged);
            // 
            // lengthColumnCheckBox
            // 
            resources.ApplyResources(this.lengthColumnCheckBox, "lengthColumnCheckBox");
            this.lengthColumnCheckBox.Name = "lengthColumnCheckBox";
            this.lengthColumnCheckBox.UseVisualStyleBackColor = true;
            this.lengthColumnCheckBox.CheckedChanged += new System.EventHandler(this.lengthColumnCheckBox_CheckedChanged);
            // 
            // textColumnCheckBox
            // 
            resources.ApplyResources(this.textColumnCheckBox, "textColumnCheckBox");
            this.textColumnCheckBox.Checked = true;
            this.textColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.textColumnCheckBox.Name = "textColumnCheckBox";
            this.textColumnCheckBox.UseVisualStyleBackColor = true;
            this.textColumnCheckBox.CheckedChanged += new System.EventHandler(this.textColumnCheckBox_CheckedChanged);
            // 
            // durationColumnCheckBox
            // 
            resources.ApplyResources(this.durationColumnCheckBox, "durationColumnCheckBox");
            this.durationColumnCheckBox.Name = "durationColumnCheckBox";
            this.durationColumnCheckBox.UseVisualStyleBackColor = true;
            this.durationColumnCheckBox.CheckedChanged += new System.EventHandler(this.durationColumnCheckBox_CheckedChanged);
            // 
            // endColumnCheckBox
            // 
            resources.ApplyResources(this.endColumnCheckBox, "endColumnCheckBox");
            this.endColumnCheckBox.Checked = true;
            this.endColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.endColumnCheckBox.Name = "endColumnCheckBox";
            this.endColumnCheckBox.UseVisualStyleBackColor = true;
            this.endColumnCheckBox.CheckedChanged += new System.EventHandler(this.endColumnCheckBox_CheckedChanged);
            // 
            // startColumnCheckBox
            // 
            resources.ApplyResources(this.startColumnCheckBox, "startColumnCheckBox");
            this.startColumnCheckBox.Checked = true;
            this.startColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.startColumnCheckBox.Name = "startColumnCheckBox";
            this.startColumnCheckBox.UseVisualStyleBackColor = true;
            this.startColumnCheckBox.CheckedChanged += new System.EventHandler(this.startColumnCheckBox_CheckedChanged);
            // 
            // trackColumnCheckBox
            // 
            resources.ApplyResources(this.trackColumnCheckBox, "trackColumnCheckBox");
            this.trackColumnCheckBox.Checked = true;
            this.trackColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.trackColumnCheckBox.Name = "trackColumnCheckBox";
            this.trackColumnCheckBox.UseVisualStyleBackColor = true;
            this.trackColumnCheckBox.CheckedChanged += new System.EventHandler(this.trackColumnCheckBox_CheckedChanged);
            // 
            // idColumnCheckBox
            // 
            resources.ApplyResources(this.idColumnCheckBox, "idColumnCheckBox");
            this.idColumnCheckBox.Checked = true;
            this.idColumnCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idColumnCheckBox.Name = "idColumnCheckBox";
            this.idColumnCheckBox.UseVisualStyleBackColor = true;
            this.idColumnCheckBox.CheckedChanged += new System.EventHandler(this.idColumnCheckBox_CheckedChanged);
            // 
            // ExportSubToXlsForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.outputColumnsGroupBox);
            this.Controls.Add(this.outputFileNameGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSubToXlsForm";
            this.ShowIcon = false;
            this.outputFileNameGroupBox.ResumeLayout(false);
            this.outputFileNameGroupBox.PerformLayout();
            this.outputColumnsGroupBox.ResumeLayout(false);
            this.outputColumnsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.originalTextColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orientationColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrangementColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alignmentColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.italicColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lengthColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackColumnIndexNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idColumnIndexNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer-created controls. OK is the form's AcceptButton and Cancel its CancelButton, so
        /// Enter and Escape trigger them.
        /// </summary>
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox outputFileNameGroupBox;
        /// <summary>
        /// Read-only text box holding the chosen path; OutputFileName returns its text.
        /// </summary>
        private System.Windows.Forms.TextBox outputFileNameTextBox;
        private System.Windows.Forms.Button outputFileRefButton;
        private System.Windows.Forms.GroupBox outputColumnsGroupBox;
        /// <summary>
        /// Each field has a label, spinner and checkbox. The constructor, the handlers and the OK
        /// validation all address these by name, so adding a field means touching all three places.
        /// </summary>
        private System.Windows.Forms.Label trackColumnIndexLabel;
        private System.Windows.Forms.Label idColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown trackColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown idColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox trackColumnCheckBox;
        private System.Windows.Forms.CheckBox idColumnCheckBox;
        private System.Windows.Forms.Label startColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown startColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox startColumnCheckBox;
        private System.Windows.Forms.Label endColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown endColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox endColumnCheckBox;
        private System.Windows.Forms.Label durationColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown durationColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox durationColumnCheckBox;
        private System.Windows.Forms.Label textColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown textColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox textColumnCheckBox;
        private System.Windows.Forms.Label lengthColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown lengthColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox lengthColumnCheckBox;
        private System.Windows.Forms.Label italicColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown italicColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox italicColumnCheckBox;
        private System.Windows.Forms.Label alignmentColumnIndexLabel;
        private System.Windows.Forms.Label commentColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown alignmentColumnIndexNumericUpDown;
        private System.Windows.Forms.NumericUpDown commentColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox alignmentColumnCheckBox;
        private System.Windows.Forms.CheckBox commentColumnCheckBox;
        private System.Windows.Forms.Label arrangementColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown arrangementColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox arrangementColumnCheckBox;
        private System.Windows.Forms.Label orientationColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown orientationColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox orientationColumnCheckBox;
        private System.Windows.Forms.Label originalTextColumnIndexLabel;
        private System.Windows.Forms.NumericUpDown originalTextColumnIndexNumericUpDown;
        private System.Windows.Forms.CheckBox originalTextColumnCheckBox;

        /// <summary>
        /// Container passed to Dispose. Nothing in InitializeComponent assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
