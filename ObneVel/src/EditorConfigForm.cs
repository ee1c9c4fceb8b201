/*
 * Copies an EditorConfig into the controls of a tabbed settings dialog and back again. The
 * constructor fills the font lists, rearranges the layout for the running edition, and then calls
 * LoadConfig to push the stored values into the controls. Apply reads the controls and writes them
 * into whichever config object it is given. The lengthDictionary field carries the length rates
 * from LoadConfig, through the length dialog, to Apply. The save and load buttons send a fresh
 * EditorConfig through Apply or LoadConfig, keeping the current time code and frame unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ZaltaLix;
using SeldaVex;
using SyveRex;

namespace ObneVel {
    // 字幕エディタの設定フォーム
    public partial class EditorConfigForm : Form {
        // このフォームで編集対象にしている設定ファイルオブジェクトを保持
        protected ZaltaLix.ViewerConfig config;
        // 変換レートは、サイド的に別メソッドに受け渡す必要がある
        protected SerializableDictionary<string, float> lengthDictionary;

        // *******************
        // コンストラクタ
        // 初期化
        // *******************

        public EditorConfigForm(ref ZaltaLix.ViewerConfig _config) {
            // Every control is created here, so this must run before any line below reads or sets
            // a control property.
            InitializeComponent();
            // The color and file handlers below write DialogColors and ConfigDialogDirectory onto
            // this object directly, outside Apply, so those changes stay even if the caller never
            // applies the form.
            config = _config;
            // 実行マシンの全フォントファミリをコンボボックスに入れる
            foreach (FontFamily fontFamily in FontFamily.Families) {
                // Both lists get the same names, in the order FontFamily.Families returns them;
                // this must happen before LoadConfig selects the stored family names.
                subFontFamilyComboBox.Items.Add(fontFamily.Name);
                guideFontFamilyComboBox.Items.Add(fontFamily.Name);
            }
            // For this edition the video volume box is stretched to the right edge of the guide
            // volume box, which is hidden along with the sign box.
            if (config.Edition == EnumEdition.OkosukeCommunity) {
                // おこ助Communityでは一部の項目を隠して、残りを詰める
                videoVolumeGroupBox.Width = guideVolumeGroupBox.Right - videoVolumeGroupBox.Left;
                guideVolumeGroupBox.Visible = false;
                signEnabledGroupBox.Visible = false;
                // These seven boxes all move up the same 46 pixels, so their spacing to each other
                // stays as designed.
                skipSpanGroupBox.Top -= 46;
                backspaceSpanGroupBox.Top -= 46;
                autoInsertIntervalGroupBox.Top -= 46;
                timeToAutoScrollGroupBox.Top -= 46;
                dashStringGroupBox.Top -= 46;
                substituteForDashGroupBox.Top -= 46;
                usingChannelGroupBox.Top -= 46;
                useNarrowRubyCheckBox.Visible = false;
                // With the ruby checkbox hidden, the subtitle box shrinks by 20 pixels and the two
                // boxes under it move up by the same amount.
                subViewGroupBox.Height -= 20;
                guideViewGroupBox.Top -= 20;
                cellColorGroupBox.Top -= 20;
                // Removing the tab only hides it; its controls still exist, LoadConfig still fills
                // them, and Apply still writes their values back.
                tabControl.TabPages.Remove(ruleTabPage);
                errorCellColorButton.Visible = false;
                errorCellColorLabel.Visible = false;
                // This literal replaces the resource text of the group title only for this
                // edition.
                checkNewestVersionGroupBox.Text = "おこ助Community 最新版の確認";
            } else if (config.Edition == EnumEdition.OkosukeForGuide) {
                checkNewestVersionGroupBox.Text = "おこ助forGuide 最新版の確認";
            }
            // 設定の読み込み
            LoadConfig((EditorConfig)config);
        }

        // *******************
        // 設定の入出力
        // *******************

        // 設定の内容をフォームに読み込む
        protected void LoadConfig(EditorConfig editorConfig)
        {
            // Maps each grade to one of the nine combo items, index 0 to 8. Any grade not listed,
            // AllKanji included, goes to 8. SelectedIndexToLearningGrade in Apply reverses this,
            // so AllKanji goes 8 and then back to AllKanji.
            int LearningGradeToSelectedIndex(KanjiLearningGrade value) {
                switch (value) {
                    case KanjiLearningGrade.NotKanji:
                        return 0;
                    case KanjiLearningGrade.Grade1:
                        return 1;
                    case KanjiLearningGrade.Grade2:
                        return 2;
                    case KanjiLearningGrade.Grade3:
                        return 3;
                    case KanjiLearningGrade.Grade4:
                        return 4;
                    case KanjiLearningGrade.Grade5:
                        return 5;
                    case KanjiLearningGrade.Grade6:
                        return 6;
                    case KanjiLearningGrade.JoyoKanji:
                        return 7;
                    default:
                        return 8;
                }
            }
            // A single try covers every assignment. If one throws, for instance when a value is
            // outside a NumericUpDown's Minimum–Maximum range, ErrMsg.Show reports it and every
            // control after that point keeps its earlier value.
            try
            {
                // A disabled subtitle wins over IsOverlayingSubbed, so the overlay flag is not
                // shown while subtitles are hidden.
                if (!editorConfig.SubEnabled) {
                    subHiddenRadioButton.Checked = true;
                } else if (editorConfig.IsOverlayingSubbed) {
                    overlayingSubbedRadioButton.Checked = true;
                } else {
                    aroundSubbedRadioButton.Checked = true;
                }
                // The stored name can only be selected if it is one of the installed family names
                // the constructor added.
                subFontFamilyComboBox.SelectedItem = editorConfig.SubFontFamily;
                // The designer limits this box to 16–72, so a stored size outside that range
                // throws and ends the load here.
                subFontSizeNumericUpDown.Value = (decimal)(editorConfig.SubFontSize);

                if (editorConfig.IsGuidePanelVisible) guideVisibleRadioButton.Checked = true;
                else guideHiddenRadioButton.Checked = true;
                guideFontFamilyComboBox.SelectedItem = editorConfig.GuideFontFamily;
                guideFontSizeNumericUpDown.Value = (decimal)(editorConfig.GuideFontSize);
                if (editorConfig.SignEnabled) signVisibleRadioButton.Checked = true;
                else signHiddenRadioButton.Checked = true;
                videoVolumeNumericUpDown.Value = editorConfig.VideoVolume;
                // Setting Checked raises CheckedChanged only when the value actually changes; the
                // handler then enables or disables the volume box.
                videoMuteCheckBox.Checked = editorConfig.IsVideoMute;
                guideVolumeNumericUpDown.Value = editorConfig.GuideVolume;
                guideMuteCheckBox.Checked = editorConfig.IsGuideMute;
                // These three boxes allow 0–120 with one decimal place; Apply builds new TimeSpans
                // from the box values.
                skipSpanNumericUpDown.Value = (decimal)(editorConfig.SkipSpan.Value);
                backspaceSpanNumericUpDown.Value = (decimal)(editorConfig.BackspaceSpan.Value);
                timeToAutoScrollNumericUpDown.Value = (decimal)(editorConfig.TimeToAutoScroll.Value);
                // Only the exact string "→" selects arrow mode and disables the substitute group;
                // any other DashString selects the wide bar. Checking either radio button also
                // runs its CheckedChanged handler.
                if(editorConfig.DashString == "→") {
                    arrowAsDashRadioButton.Checked = true;
                    substituteForDashGroupBox.Enabled = false;
                    substituteForDashTextBox.Text = "→";
                }
                else {
                    wideBarAsDashRadioButton.Checked = true;
                    substituteForDashGroupBox.Enabled = true;
                }
                // This runs after the radio button is checked, so the "→" that
                // arrowAsDashRadioButton_CheckedChanged may have written is replaced by the stored
                // substitute.
                substituteForDashTextBox.Text = editorConfig.SubstituteForDash;
                // Any alignment other than Left or Right, Center included, selects the center
                // channel.
                if (editorConfig.UsingChannelEnum == HorizontalAlignment.Left) {
                    leftChannelRadioButton.Checked = true;
                } else if(editorConfig.UsingChannelEnum == HorizontalAlignment.Right) {
                    rightChannelRadioButton.Checked = true;
                } else {
                    centerChannelRadioButton.Checked = true;
                }
                textWordWrapCheckBox.Checked = editorConfig.IsTextWordWrap;
                // The font is kept as the button's caption in FontConverter string form; Apply and
                // the font dialog parse it back from there.
                textFontButton.Text = (new FontConverter()).ConvertToString(editorConfig.TextFont);
                useNarrowRubyCheckBox.Checked = editorConfig.UseNarrowRuby;
                gridWordWrapCheckBox.Checked = editorConfig.IsGridWordWrap;
                gridFontButton.Text = (new FontConverter()).ConvertToString(editorConfig.GridFont);
                // 色は、背景色を変更して誤魔化すのだ
                defaultCellColorButton.BackColor = editorConfig.DefaultCellColor;
                currentCellColorButton.BackColor = editorConfig.CurrentCellColor;
                // The error color is loaded even when the button is hidden for the Community
                // edition, so Apply writes it back unchanged.
                errorCellColorButton.BackColor = editorConfig.ErrorCellColor;
                allowZeroInPageIntervalCheckBox.Checked = editorConfig.AllowZeroInPageInterval;
                // On the first load the box starts unchecked, so assigning false raises no
                // CheckedChanged; the block below disables the four max-duration controls itself.
                isEnabledMaxDurationCheckBox.Checked = editorConfig.IsEnabledMaxDuration;
                if (!editorConfig.IsEnabledMaxDuration) {
                    maxDurationSecNumericUpDown.Enabled = false;
                    maxDurationSecLabel.Enabled = false;
                    maxDurationFrmNumericUpDown.Enabled = false;
                    maxDurationFrmLabel.Enabled = false;
                }
                // コード毎に何桁の秒数を設けるか。小数点第n位まであるか。
                int timeCodeDecimalPlaces = (editorConfig.TimeCode == TimeCode.MilliSeconds) ? 3 :
                                            (editorConfig.TimeCode == TimeCode.DeciSeconds) ? 1 : 0;
                // DecimalPlaces is set before any value is assigned so the boxes show the new
                // precision: 3 for MilliSeconds, 1 for DeciSeconds, 0 for every frame-based code.
                autoInsertIntervalSecNumericUpDown.DecimalPlaces = timeCodeDecimalPlaces;
                minPageIntervalSecNumericUpDown.DecimalPlaces = timeCodeDecimalPlaces;
                minDurationSecNumericUpDown.DecimalPlaces = timeCodeDecimalPlaces;
                maxDurationSecNumericUpDown.DecimalPlaces = timeCodeDecimalPlaces;
                // The seconds boxes are 60, 50 or 40 pixels wide to fit three, one or zero
                // decimals.
                int secondsWidth = (editorConfig.TimeCode == TimeCode.MilliSeconds) ? 60 :
                                   (editorConfig.TimeCode == TimeCode.DeciSeconds) ? 50 : 40;
                autoInsertIntervalSecNumericUpDown.Width = secondsWidth;
                minPageIntervalSecNumericUpDown.Width = secondsWidth;
                minDurationSecNumericUpDown.Width = secondsWidth;
                maxDurationSecNumericUpDown.Width = secondsWidth;
                // Frame boxes appear only for time codes with no decimal places, which is every
                // code but MilliSeconds and DeciSeconds.
                bool displaysFrames = (timeCodeDecimalPlaces <= 0);
                autoInsertIntervalFrmNumericUpDown.Visible = displaysFrames;
                minPageIntervalFrmNumericUpDown.Visible = displaysFrames;
                minDurationFrmNumericUpDown.Visible = displaysFrames;
                maxDurationFrmNumericUpDown.Visible = displaysFrames;
                autoInsertIntervalFrmLabel.Visible = displaysFrames;
                minPageIntervalFrmLabel.Visible = displaysFrames;
                minDurationFrmLabel.Visible = displaysFrames;
                maxDurationFrmLabel.Visible = displaysFrames;
                if (displaysFrames) {
                    // フレーム表示のときは、タイムコードのフレーム数に合わせて上限を決める
                    int maxFrameCount;
                    // Both 24-frame codes use 24 frames per second, the 25 code uses 25, and every
                    // other code uses 30. Each frame box then tops out at one less, e.g. 29 for
                    // 30.
                    if (editorConfig.TimeCode == TimeCode.NonDropFrames24_0 || editorConfig.TimeCode == TimeCode.NonDropFrames23_976) {
                        maxFrameCount = 24;
                    } else if(editorConfig.TimeCode == TimeCode.NonDropFrames25_0) {
                        maxFrameCount = 25;
                    } else {
                        maxFrameCount = 30;
                    }
                    // In frame mode the seconds box holds whole seconds, so it steps by 1.
                    autoInsertIntervalSecNumericUpDown.Increment = 1;
                    minPageIntervalSecNumericUpDown.Increment = 1;
                    minDurationSecNumericUpDown.Increment = 1;
                    maxDurationSecNumericUpDown.Increment = 1;
                    autoInsertIntervalFrmNumericUpDown.Maximum = maxFrameCount - 1;
                    minPageIntervalFrmNumericUpDown.Maximum = maxFrameCount - 1;
                    minDurationFrmNumericUpDown.Maximum = maxFrameCount - 1;
                    maxDurationFrmNumericUpDown.Maximum = maxFrameCount - 1;
                    // Seconds goes into its box unchanged; the seconds boxes accept up to 3600.
                    autoInsertIntervalSecNumericUpDown.Value = editorConfig.AutoInsertInterval.Seconds;
                    // Min stops a stored frame count above the new Maximum from throwing; for
                    // example, 29 frames under NonDropFrames24_0 are shown as 23.
                    autoInsertIntervalFrmNumericUpDown.Value = Math.Min(editorConfig.AutoInsertInterval.Frames, (decimal)maxFrameCount - 1);
                    minPageIntervalSecNumericUpDown.Value = editorConfig.MinPageInterval.Seconds;
                    minPageIntervalFrmNumericUpDown.Value = Math.Min(editorConfig.MinPageInterval.Frames, (decimal)maxFrameCount - 1);
                    minDurationSecNumericUpDown.Value = editorConfig.MinDuration.Seconds;
                    minDurationFrmNumericUpDown.Value = Math.Min(editorConfig.MinDuration.Frames, (decimal)maxFrameCount - 1);
                    maxDurationSecNumericUpDown.Value = editorConfig.MaxDuration.Seconds;
                    maxDurationFrmNumericUpDown.Value = Math.Min(editorConfig.MaxDuration.Frames, (decimal)maxFrameCount - 1);
                } else {
                    // In decimal mode the boxes step by 0.1 for both DeciSeconds and MilliSeconds;
                    // finer values can still be typed.
                    autoInsertIntervalSecNumericUpDown.Increment = (decimal)0.1;
                    minPageIntervalSecNumericUpDown.Increment = (decimal)0.1;
                    minDurationSecNumericUpDown.Increment = (decimal)0.1;
                    maxDurationSecNumericUpDown.Increment = (decimal)0.1;
                    // The multiplier turns the frames field into the decimal part of the seconds
                    // box. For DeciSeconds it is 0.1, so Seconds 3 and Frames 4 show as 3 + 4 ×
                    // 0.1 = 3.4.
                    decimal multiplier = (decimal)Math.Pow(10, -timeCodeDecimalPlaces);
                    autoInsertIntervalSecNumericUpDown.Value = editorConfig.AutoInsertInterval.Seconds + editorConfig.AutoInsertInterval.Frames * multiplier;
                    minPageIntervalSecNumericUpDown.Value = editorConfig.MinPageInterval.Seconds + editorConfig.MinPageInterval.Frames * multiplier;
                    minDurationSecNumericUpDown.Value = editorConfig.MinDuration.Seconds + editorConfig.MinDuration.Frames * multiplier;
                    maxDurationSecNumericUpDown.Value = editorConfig.MaxDuration.Seconds + editorConfig.MaxDuration.Frames * multiplier;
                }
                // These three boxes take one decimal place, step by 0.5 and start at a minimum of
                // 1, so a stored value below 1 throws here.
                maxLengthPerSecNumericUpDown.Value = (decimal)(editorConfig.MaxLengthPerSec);
                maxLengthALineNumericUpDown.Value = (decimal)(editorConfig.MaxLengthALine);
                maxLengthAVerticalLineNumericUpDown.Value = (decimal)(editorConfig.MaxLengthAVerticalLine);
                // 変換レートは、サイド的にフィールドに持っておいて、別メソッドに受け渡す
                lengthDictionary = editorConfig.LengthDictionary;
                // The designer sets a minimum of 1 here, so a stored 0 would throw.
                maxLinesCountAPageNumericUpDown.Value = editorConfig.MaxLinesCountAPage;
                // LearnedGrade is stored as an int and is cast to the enum before it is mapped to
                // a combo index.
                usableKanjiComboBox.SelectedIndex = LearningGradeToSelectedIndex((KanjiLearningGrade)editorConfig.LearnedGrade);
                autoBackupEnabledCheckBox.Checked = editorConfig.IsAutoBackupEnabled;
                // The stored interval is divided by 60 for display, e.g. 600 becomes 10. The box
                // allows 1–120, so stored values under 60 or over 7200 throw.
                autoBackupIntervalNumericUpDown.Value = (decimal)(editorConfig.AutoBackupInterval.Value / 60.0);
                doesCheckNewestVersionCheckBox.Checked = editorConfig.DoesCheckNewestVersion;
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so the constructor and the load button carry
                // on with a partly filled form.
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        // フォームの内容を設定に適用する
        public void Apply(ZaltaLix.ViewerConfig viewerConfig)
        {
            // Inverse of LearningGradeToSelectedIndex; index 8, or any index outside 0–7, gives
            // AllKanji.
            KanjiLearningGrade SelectedIndexToLearningGrade(int value) {
                switch (value) {
                    case 0:
                        return KanjiLearningGrade.NotKanji;
                    case 1:
                        return KanjiLearningGrade.Grade1;
                    case 2:
                        return KanjiLearningGrade.Grade2;
                    case 3:
                        return KanjiLearningGrade.Grade3;
                    case 4:
                        return KanjiLearningGrade.Grade4;
                    case 5:
                        return KanjiLearningGrade.Grade5;
                    case 6:
                        return KanjiLearningGrade.Grade6;
                    case 7:
                        return KanjiLearningGrade.JoyoKanji;
                    default:
                        return KanjiLearningGrade.AllKanji;
                }
            }
            try {
                // Writes into the object passed in, which need not be the form's own config; the
                // save button passes a fresh EditorConfig.
                EditorConfig config = (EditorConfig)viewerConfig;
                // This must agree with displaysFrames in LoadConfig: both treat every time code
                // except MilliSeconds and DeciSeconds as frames. When false, the fraction in the
                // seconds box is scaled back into the frames field. For example, 2.5 with 3
                // decimal places gives 2 seconds and 0.5 × 1000 = 500 frames.
                bool displaysFrames = (config.TimeCode != TimeCode.MilliSeconds && config.TimeCode != TimeCode.DeciSeconds);
                config.SubEnabled = !subHiddenRadioButton.Checked;  // こういう不自由な真偽値は直ぐバグ入れてくる(真と偽が、ぐるんぐるん逆回転)
                // When subtitles are hidden no overlay radio button is checked, so
                // IsOverlayingSubbed is stored as false.
                config.IsOverlayingSubbed = overlayingSubbedRadioButton.Checked;
                // If no family is selected, SelectedItem is null and the cast stores null.
                config.SubFontFamily = (string)subFontFamilyComboBox.SelectedItem;
                config.SubFontSize = (float)subFontSizeNumericUpDown.Value;
                config.IsGuidePanelVisible = guideVisibleRadioButton.Checked;
                config.GuideFontFamily = (string)guideFontFamilyComboBox.SelectedItem;
                config.GuideFontSize = (float)guideFontSizeNumericUpDown.Value;
                config.SignEnabled = signVisibleRadioButton.Checked;
                config.VideoVolume = (int)videoVolumeNumericUpDown.Value;
                config.IsVideoMute = videoMuteCheckBox.Checked;
                config.GuideVolume = (int)guideVolumeNumericUpDown.Value;
                config.IsGuideMute = guideMuteCheckBox.Checked;
                config.SkipSpan = new SeldaVex.TimeSpan((double)(skipSpanNumericUpDown.Value));
                config.BackspaceSpan = new SeldaVex.TimeSpan((double)(backspaceSpanNumericUpDown.Value));
                config.TimeToAutoScroll = new SeldaVex.TimeSpan((double)timeToAutoScrollNumericUpDown.Value);
                // Only two dash strings are ever written back: "→" for arrow mode and @"\D" for
                // the wide bar.
                config.DashString = arrowAsDashRadioButton.Checked ? "→" : @"\D";
                config.SubstituteForDash = substituteForDashTextBox.Text;
                // Center is stored when neither the left nor the right channel is checked.
                config.UsingChannelEnum = leftChannelRadioButton.Checked ? HorizontalAlignment.Left :
                                      rightChannelRadioButton.Checked ? HorizontalAlignment.Right : HorizontalAlignment.Center;
                config.IsTextWordWrap = textWordWrapCheckBox.Checked;
                // The font is rebuilt by parsing the caption that LoadConfig or the font dialog
                // wrote onto the button.
                config.TextFont = (Font)(new FontConverter()).ConvertFromString(textFontButton.Text);
                config.UseNarrowRuby = useNarrowRubyCheckBox.Checked;
                config.IsGridWordWrap = gridWordWrapCheckBox.Checked;
                config.GridFont = (Font)(new FontConverter()).ConvertFromString(gridFontButton.Text);
                // Each cell color is read back from the BackColor that LoadConfig or the color
                // dialog set.
                config.DefaultCellColor = defaultCellColorButton.BackColor;
                config.CurrentCellColor = currentCellColorButton.BackColor;
                config.ErrorCellColor = errorCellColorButton.BackColor;
                // 複合データ入力
                config.AutoInsertInterval = new SecondsAndFrames(
                    (int)autoInsertIntervalSecNumericUpDown.Value,
                    displaysFrames ? (int)autoInsertIntervalFrmNumericUpDown.Value
                    : (int)(autoInsertIntervalSecNumericUpDown.Value
                        % 1 * (decimal)Math.Pow(10, autoInsertIntervalSecNumericUpDown.DecimalPlaces)));
                // Like AutoInsertInterval: the int cast drops the fraction of the seconds box, and
                // in frame mode the frame box supplies the second value, e.g. 3 seconds and 12
                // frames.
                config.MinPageInterval = new SecondsAndFrames(
                    (int)minPageIntervalSecNumericUpDown.Value,
                    displaysFrames ? (int)minPageIntervalFrmNumericUpDown.Value
                    : (int)(minPageIntervalSecNumericUpDown.Value
                        % 1 * (decimal)Math.Pow(10, minPageIntervalSecNumericUpDown.DecimalPlaces)));
                config.AllowZeroInPageInterval = allowZeroInPageIntervalCheckBox.Checked;
                config.MinDuration = new SecondsAndFrames(
                    (int)minDurationSecNumericUpDown.Value,
                    displaysFrames ? (int)minDurationFrmNumericUpDown.Value
                    : (int)(minDurationSecNumericUpDown.Value
                        % 1 * (decimal)Math.Pow(10, minDurationSecNumericUpDown.DecimalPlaces)));
                config.MaxDuration = new SecondsAndFrames(
                    (int)maxDurationSecNumericUpDown.Value,
                    displaysFrames ? (int)maxDurationFrmNumericUpDown.Value
                    : (int)(maxDurationSecNumericUpDown.Value
                        % 1 * (decimal)Math.Pow(10, maxDurationSecNumericUpDown.DecimalPlaces)));
                // The max-duration values are written above even while this box is unchecked; only
                // this flag records whether they apply.
                config.IsEnabledMaxDuration = isEnabledMaxDurationCheckBox.Checked;
                config.MaxLengthPerSec = (double)(maxLengthPerSecNumericUpDown.Value);
                config.MaxLengthALine = (float)(maxLengthALineNumericUpDown.Value);
                config.MaxLengthAVerticalLine = (float)(maxLengthAVerticalLineNumericUpDown.Value);
                // This is the dictionary LoadConfig stored, or the one last accepted from the
                // length dialog.
                config.LengthDictionary = lengthDictionary;
                config.MaxLinesCountAPage = (int)(maxLinesCountAPageNumericUpDown.Value);
                config.LearnedGrade = (int)SelectedIndexToLearningGrade(usableKanjiComboBox.SelectedIndex);
                config.IsAutoBackupEnabled = autoBackupEnabledCheckBox.Checked;
                // Minutes are turned back into seconds, e.g. 10 becomes 600.
                config.AutoBackupInterval = new SeldaVex.TimeSpan((double)autoBackupIntervalNumericUpDown.Value * 60);
                config.DoesCheckNewestVersion = doesCheckNewestVersionCheckBox.Checked;
                // Called only after every property above has been assigned.
                config.ReflectCollections();
            }
            catch (Exception ex)
            {
                // Assignments made before a failure stay in the config object.
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        // *******************
        // メソッド
        // *******************

        public void SetSubFontConfigurable(bool value) {
            // Switches the subtitle font family, size and label together; Apply still reads these
            // controls while they are disabled.
            try {
                subFontFamilyComboBox.Enabled = value;
                subFontSizeNumericUpDown.Enabled = value;
                subFontSizeLabel.Enabled = value;
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        // *******************
        // イベント
        // *******************

        private void videoMuteCheckBox_CheckedChanged(object sender, EventArgs e) {
            try {
                // The volume box stays disabled while mute is checked; Apply still stores its
                // value.
                videoVolumeNumericUpDown.Enabled = !(videoMuteCheckBox.Checked);
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void guideMuteCheckBox_CheckedChanged(object sender, EventArgs e) {
            try {
                guideVolumeNumericUpDown.Enabled = !(guideMuteCheckBox.Checked);
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void wideBarAsDashRadioButton_CheckedChanged(object sender, EventArgs e) {
            try {
                // Editing the substitute is only possible in wide-bar mode.
                substituteForDashGroupBox.Enabled = wideBarAsDashRadioButton.Checked;
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void arrowAsDashRadioButton_CheckedChanged(object sender, EventArgs e) {
            try {
                // CheckedChanged fires on both checking and unchecking, so this runs when the
                // button turns on and when it turns off.
                substituteForDashTextBox.Text = "→";
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void textFontButton_Click(object sender, EventArgs e) {
            try {
                // The dialog opens on the font parsed from the current caption; if it is
                // cancelled, the caption stays as it was.
                FontDialog fontDialog = new FontDialog();
                fontDialog.Font = (Font)(new FontConverter()).ConvertFromString(textFontButton.Text);
                if (fontDialog.ShowDialog() == DialogResult.OK) {
                    textFontButton.Text = (new FontConverter()).ConvertToString(fontDialog.Font);
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void gridFontButton_Click(object sender, EventArgs e) {
            try {
                // Same round trip as textFontButton_Click, for the grid font caption.
                FontDialog fontDialog = new FontDialog();
                fontDialog.Font = (Font)(new FontConverter()).ConvertFromString(gridFontButton.Text);
                if (fontDialog.ShowDialog() == DialogResult.OK) {
                    gridFontButton.Text = (new FontConverter()).ConvertToString(fontDialog.Font);
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void defaultCellColorButton_Click(object sender, EventArgs e) {
            try {
                // The dialog opens on the button's color and the shared custom colors. On OK, both
                // the button color and the custom colors are updated; the custom colors go
                // straight onto config.
                ColorDialog colorDialog = new ColorDialog();
                colorDialog.Color = defaultCellColorButton.BackColor;
                colorDialog.CustomColors = ((EditorConfig)config).DialogColors;
                if (colorDialog.ShowDialog() == DialogResult.OK) {
                    defaultCellColorButton.BackColor = colorDialog.Color;
                    ((EditorConfig)config).DialogColors = colorDialog.CustomColors;
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void currentCellColorButton_Click(object sender, EventArgs e) {
            try {
                // Same flow as defaultCellColorButton_Click, for the current-cell color.
                ColorDialog colorDialog = new ColorDialog();
                colorDialog.Color = currentCellColorButton.BackColor;
                colorDialog.CustomColors = ((EditorConfig)config).DialogColors;
                if (colorDialog.ShowDialog() == DialogResult.OK) {
                    currentCellColorButton.BackColor = colorDialog.Color;
                    ((EditorConfig)config).DialogColors = colorDialog.CustomColors;
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void errorCellColorButton_Click(object sender, EventArgs e) {
            try {
                // Same flow as defaultCellColorButton_Click, for the error-cell color.
                ColorDialog colorDialog = new ColorDialog();
                colorDialog.Color = errorCellColorButton.BackColor;
                colorDialog.CustomColors = ((EditorConfig)config).DialogColors;
                if (colorDialog.ShowDialog() == DialogResult.OK) {
                    errorCellColorButton.BackColor = colorDialog.Color;
                    ((EditorConfig)config).DialogColors = colorDialog.CustomColors;
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void isEnabledMaxDurationCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Runs on user clicks and whenever LoadConfig assigns a different Checked value; all
            // four max-duration controls follow the check.
            bool isChecked = isEnabledMaxDurationCheckBox.Checked;
            maxDurationSecNumericUpDown.Enabled = isChecked;
            maxDurationSecLabel.Enabled = isChecked;
            maxDurationFrmNumericUpDown.Enabled = isChecked;
            maxDurationFrmLabel.Enabled = isChecked;
        }

        private void howToCountLengthButton_Click(object sender, EventArgs e) {
            try {
                // The dialog starts from the current dictionary, and only OK replaces the field.
                // config itself is only updated when Apply runs.
                LengthConfigForm lengthConfigForm = new LengthConfigForm(lengthDictionary);
                if (lengthConfigForm.ShowDialog() == DialogResult.OK) {
                    lengthDictionary = lengthConfigForm.LengthDictionary;
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void autoBackupEnabledCheckBox_CheckedChanged(object sender, EventArgs e) {
            try {
                // The interval box is enabled only while auto backup is checked.
                autoBackupIntervalNumericUpDown.Enabled = autoBackupEnabledCheckBox.Checked;
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void saveConfigFileButton_Click(object sender, EventArgs e) {
            try {
                using (SaveFileDialog SaveFileDialog = new SaveFileDialog()) {
                    // The filter comes from a resource format string filled with the config label
                    // and the "config" extension.
                    SaveFileDialog.Filter = String.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Config, "config");
                    SaveFileDialog.DefaultExt = "config";
                    SaveFileDialog.InitialDirectory = ((EditorConfig)config).ConfigDialogDirectory;
                    if (SaveFileDialog.ShowDialog() == DialogResult.OK) {
                        // 直近の項目を、ファイルに落とす入れ物に適用する
                        EditorConfig editorConfig = new EditorConfig();
                        editorConfig.TimeCode = ((EditorConfig)config).TimeCode;
                        editorConfig.FrameUnit = ((EditorConfig)config).FrameUnit;
                        // Apply catches its own exceptions, so if it fails, the object is still
                        // serialized with whatever fields were set before the failure.
                        Apply(editorConfig);
                        // ストリームはusingしろ
                        using (FileStream fileStream = new FileStream(SaveFileDialog.FileName, System.IO.FileMode.Create)) {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(EditorConfig));
                            xmlSerializer.Serialize(fileStream, editorConfig);
                        }
                        // 今度はフォルダを
                        ((EditorConfig)config).ConfigDialogDirectory = Path.GetDirectoryName(SaveFileDialog.FileName);
                    }
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void loadConfigFileButton_Click(object sender, EventArgs e) {
            try {
                using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
                    openFileDialog.Filter = String.Format(Properties.Resources.FileFilterFormat, Properties.Resources.Config, "config");
                    openFileDialog.InitialDirectory = ((EditorConfig)config).ConfigDialogDirectory;
                    if (openFileDialog.ShowDialog() == DialogResult.OK) {
                        // ファイルから読み込んで、
                        EditorConfig editorConfig;
                        // FileMode.Open throws if the file is missing; the catch below reports it.
                        using (FileStream fileStream = new FileStream(openFileDialog.FileName, System.IO.FileMode.Open))
                        using (XmlReader xmlReader = XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                            // The serializer reads through an XmlReader set up with DTD processing
                            // prohibited and no resolver.
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(EditorConfig));
                            editorConfig = (EditorConfig)xmlSerializer.Deserialize(xmlReader);
                        }
                        // タイムコードとフレーム単位は、現在の設定を引き継ぐ
                        editorConfig.TimeCode = ((EditorConfig)config).TimeCode;
                        // The file's own time code and frame unit are discarded, so LoadConfig
                        // lays out the boxes for the current code and reads the stored frames
                        // under it.
                        editorConfig.FrameUnit = ((EditorConfig)config).FrameUnit;
                        // Only the form changes here; apart from ConfigDialogDirectory, config
                        // stays as it was until Apply is run.
                        LoadConfig(editorConfig);
                        ((EditorConfig)config).ConfigDialogDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                    }
                }
            }
            catch (Exception ex) {
                ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
    }
}
