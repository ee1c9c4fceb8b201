/*
 * Hosts a WPF text box and passes settings from the rest of the program to a WriteControlViewModel
 * taken from the control's DataContext. The constructor hands the text box to the view model, and
 * Initialize then runs the view model's second setup step. Setter methods forward the length
 * display, length dictionary, string memories, wrapping and a GDI+ font converted to WPF units.
 * The text-changed handler forwards each edit to the view model, strips control characters other
 * than newline characters while keeping the caret in place, and clears the saved flag. Clipboard
 * commands and the length column's scrolling are routed through the text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Media;
using System.Windows.Input;

namespace ObneVel
{
    /// <summary>
    /// WriteControl.xaml の相互作用ロジック
    /// </summary>
    public partial class WriteControl : UserControl
    {
        /// <summary>
        /// Stays null if InitializeComponent throws or the DataContext is not a
        /// WriteControlViewModel; a null DataContext casts to null, and the next call then throws.
        /// The text and size handlers check for null, while the setters rely on their catch blocks.
        /// </summary>
        WriteControlViewModel viewModel;

        public WriteControl()
        {
            try
            {
                InitializeComponent();
                viewModel = (WriteControlViewModel)DataContext;
                viewModel.Initialize(textBox);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Has no try/catch, unlike the other members, so a null viewModel or a failure in
        /// Initialize2 reaches the caller.
        /// </summary>
        public void Initialize()
        {
            viewModel.Initialize2();
        }

        #region メンバ変数
        #endregion

        #region プロパティ
        /// <summary>
        /// 文字列を取得または設定します。
        /// </summary>
        public string Text
        {
            get
            {
                try
                {
                    // Goes straight to the text box; setting Text runs textBox_TextChanged like a
                    // typed edit.
                    return textBox.Text;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    textBox.Text = value;
                }
                catch (Exception e)
                {
                    SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        #endregion

        #region メソッド
        public void Select(int index, int length)
        {
            try
            {
                // A negative index or length makes the text box throw, and the catch reports it.
                textBox.Select(index, length);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 行高と文字数を表示するかどうかを設定します。
        /// </summary>
        public void SetIsLengthVisible(bool value)
        {
            try
            {
                this.viewModel.IsLengthVisible = value;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 行高と文字数を表示するためのディクショナリを設定します。
        /// </summary>
        public void SetLengthDictionary(Dictionary<string, float> value)
        {
            try
            {
                this.viewModel.LengthDictionary = value;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 文言メモを設定します。取得はできません。
        /// </summary>
        public void SetStringMemories(string[] value)
        {
            try
            {
                this.viewModel.StringMemories = value;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 折り返しを設定します。
        /// </summary>
        public void SetWrapping(bool isWrap)
        {
            try
            {
                viewModel.Wrapping = isWrap ? TextWrapping.Wrap : TextWrapping.NoWrap;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }

        }
        /// <summary>
        /// フォントを設定します。
        /// </summary>
        public void SetFont(System.Drawing.Font gdiFont)
        {
            try
            {
                // Only the family name is carried over; the GDI+ font's style and weight are not.
                viewModel.FontFamily = new FontFamily(gdiFont.FontFamily.Name);
                // WPF sizes are device-independent pixels at 96 per inch, and points are 72 per
                // inch, so 12 pt becomes 16.
                viewModel.FontSize = (double)gdiFont.SizeInPoints / 72 * 96;
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 文言メモを挿入します。
        /// </summary>
        public void InsertStringMemory(int index)
        {
            try
            {
                // The index is passed as the command parameter, and Execute runs without a
                // CanExecute check.
                this.viewModel.InsertStringMemoryCommand.Execute(index);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// 文言メモを登録します。
        /// </summary>
        public void RegisterAsStringMemory(int index)
        {
            try
            {
                this.viewModel.RegisterAsStringMemoryCommand.Execute(index);
            }
            catch (Exception e)
            {
                SyveRex.ErrMsg.Show(e, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion

        #region イベントハンドラ
        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Skipped when construction failed and viewModel was never set.
                if (viewModel != null)
                {
                    viewModel.TextBox_TextChanged(e.Changes);
                }
                // Keeps every character that is not a control character, plus those in
                // Environment.NewLine ("\r\n" on Windows), so line breaks survive while tabs and
                // other control characters are dropped.
                string s = new string(
                    this.textBox.Text.Where(
                        ch => (!Char.IsControl(ch) || Environment.NewLine.Contains(ch))).ToArray());
                if (this.Text != s)
                {
                    // Example: for "a\tbc" with the caret at 3, after b, one dropped character
                    // lies before the caret. The text becomes "abc" and the caret 2, still after
                    // b.
                    int caret = this.textBox.CaretIndex;
                    int removed = this.textBox.Text.Take(caret).Count(
                        ch => (Char.IsControl(ch) && !Environment.NewLine.Contains(ch)));
                    // Setting Text raises TextChanged again. That pass forwards the replacement to
                    // the view model, finds nothing to strip and takes the else branch, so the
                    // edit still counts as unsaved.
                    this.Text = s;
                    this.textBox.CaretIndex = caret - removed;
                }
                else
                {
                    DataManager.Current.IsSaved = false;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        private void textBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Only width changes with wrapping on are forwarded, because with NoWrap a width
                // change does not move line breaks.
                if (viewModel != null && e.WidthChanged && this.textBox.TextWrapping != TextWrapping.NoWrap)
                {
                    viewModel.TextBox_SizeChanged();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Marking it handled stops LostFocus bubbling to ancestor handlers that do not ask
                // for handled events.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        private void textBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // The length column has no scroll bar of its own; it follows the text box's
                // vertical offset so that each length stays beside its line.
                this.lengthScrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// The command bindings route cut, copy and paste to the text box's own methods, which act
        /// on its selection and the clipboard.
        /// </summary>
        private void Cut_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.textBox.Cut();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        private void Copy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.textBox.Copy();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        private void Paste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.textBox.Paste();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
