/*
 * Keeps a per-character style list alongside a RichTextBox so that subtitle text with italic,
 * color, ruby, horizontal-in-vertical and dash markup can be edited as ordinary text. Tagged text
 * is parsed into that list and shown as plain characters, then repainted run by run with fonts and
 * colors. Edits typed in the box are diffed back into the list in OnTextChanged. Edits made
 * through the public methods change the list first and then the box under the isUpdating flag, so
 * they are not diffed a second time. After each change the list is serialized back to tagged text
 * and compared with the last serialized value, which drives both TaggedTextChanged and a bounded
 * undo/redo history of whole tagged strings. Box indices are used directly as list indices, so the
 * list must hold one entry per UTF-16 unit of the box text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SyveRex;
using ZaltaLix;

namespace ObneVel
{
    /// <summary>
    /// 装飾付きテキスト（斜体、文字色、ルビ、縦中横、ダッシュ）を編集するテキストボックス。
    /// 装飾は1文字ごとに内部で保持し、表示には書式（斜体＝斜体、ルビの親文字＝下線、縦中横＝太字、
    /// 文字色＝文字色）で示す。<see cref="TaggedText"/> は SubEvent や SubLineData が読む
    /// タグ書式（\N、\D、\,、\\、{\i0/1}、{\c0xAARRGGBB}、{\r1}親文字{\r2}ルビ{\r0}、{\h0/1}）。
    /// </summary>
    public class SubTextEditingTextBox : RichTextBox
    {
        #region 宣言

        /// <summary>
        /// 色指定のない文字の色。SubEvent が色タグの前に使う -1（不透明の白）と同じ。
        /// </summary>
        private const int DefaultColor = -1;

        /// <summary>
        /// ダッシュ（\D）の表示に使う文字。ZaltaLix.Charactor が描くのと同じ文字。
        /// </summary>
        private const string DashDisplay = "―";

        /// <summary>
        /// 元に戻す履歴の上限。
        /// </summary>
        private const int UndoLimit = 100;

        /// <summary>
        /// Each pattern is anchored with ^ because Parse matches it against the unread rest of the
        /// input, so a tag is recognized only at the current position.
        /// </summary>
        private static readonly Regex italicRegex = new Regex(@"^\{\\i(0|1)\}");
        /// <summary>
        /// The value is either 0x followed by hex digits or a decimal number that may be negative;
        /// Parse tells the two forms apart by whether int.TryParse succeeds.
        /// </summary>
        private static readonly Regex colorRegex = new Regex(@"^\{\\c(0x[0-9A-Fa-f]+|\-?[0-9]+)\}");
        private static readonly Regex rubyRegex = new Regex(@"^\{\\r(0|1|2)\}");
        private static readonly Regex horizontalRegex = new Regex(@"^\{\\h(0|1)\}");

        /// <summary>
        /// ルビ1組。同じインスタンスを持つ連続した文字が親文字になる。
        /// </summary>
        private class RubyGroup
        {
            /// <summary>ルビ（タグ書式のまま。\\ などのエスケープを含む）</summary>
            public string Reading;
        }

        /// <summary>
        /// ボックスの1文字（UTF-16の1単位）とその装飾。
        /// </summary>
        private class StyledChar
        {
            /// <summary>タグ書式での文字（"\N"、"\D"、"\,"、"\\" または文字そのもの）</summary>
            public string Raw;
            public bool Italic;
            /// <summary>
            /// Packed ARGB as produced by Color.ToArgb; DefaultColor means that no color tag
            /// applies, and such characters are drawn in the box's ForeColor.
            /// </summary>
            public int Color;
            public bool Horizontal;
            /// <summary>
            /// Shared by reference: characters belong to the same ruby exactly when they hold the
            /// same instance, and RubyGroup does not override equality, so two groups with equal
            /// readings stay distinct everywhere, including in Distinct.
            /// </summary>
            public RubyGroup Ruby;

            /// <summary>
            /// Line breaks are kept as entries of their own, so each entry still maps to one
            /// character of the box text, where a break appears as \n.
            /// </summary>
            public bool IsNewLine => Raw == EscapeSequeces.ESC_BREAK;

            /// <summary>
            /// Every case yields exactly one UTF-16 unit, which keeps the list index equal to the
            /// box index; for example the raw \D is shown as the single dash character.
            /// </summary>
            public string Display
            {
                get
                {
                    switch (Raw)
                    {
                        case EscapeSequeces.ESC_BREAK: return "\n";
                        case EscapeSequeces.ESC_DASH: return DashDisplay;
                        case EscapeSequeces.ESC_COMMA: return ",";
                        case EscapeSequeces.ESC_BACKSLASH: return "\\";
                        default: return Raw;
                    }
                }
            }

            /// <summary>
            /// Copies italic, color and horizontal from style but never its Ruby, so callers set
            /// Ruby explicitly; with a null style the character is upright, not horizontal, and
            /// DefaultColor.
            /// </summary>
            public StyledChar(string raw, StyledChar style)
            {
                Raw = raw;
                if (style != null)
                {
                    Italic = style.Italic;
                    Color = style.Color;
                    Horizontal = style.Horizontal;
                }
                else
                {
                    Color = DefaultColor;
                }
            }
        }

        /// <summary>
        /// 元に戻す／やり直しの1段。
        /// </summary>
        private class Snapshot
        {
            /// <summary>
            /// Holds the whole tagged string rather than a difference, so restoring reparses it;
            /// the selection is the range to reselect after restoring.
            /// </summary>
            public string TaggedText;
            public int SelectionStart;
            public int SelectionLength;
        }

        /// <summary>
        /// Replaced as a whole by LoadTaggedText and edited in place everywhere else; entry i
        /// describes character i of the box text.
        /// </summary>
        private List<StyledChar> chars = new List<StyledChar>();
        private bool isVertical;
        /// <summary>
        /// Set around every programmatic change of box text, selection or format, so that
        /// OnTextChanged skips SyncFromBox and OnSelectionChanged stays silent; each place that
        /// sets it resets it in a finally block.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Serialized form as of the last recorded change; it is the value pushed onto the undo
        /// history and the baseline that decides whether anything changed at all.
        /// </summary>
        private string lastTaggedText = string.Empty;
        /// <summary>
        /// Written by SyncFromBox and read by OnTextChanged right afterwards, so an undo entry
        /// created by typing reselects the text that the typing replaced.
        /// </summary>
        private int lastSelectionStart;
        private int lastSelectionLength;
        /// <summary>
        /// A linked list, so the newest entry is taken from the end while the oldest can be dropped
        /// from the front once UndoLimit is passed.
        /// </summary>
        private readonly LinkedList<Snapshot> undoHistory = new LinkedList<Snapshot>();
        private readonly Stack<Snapshot> redoHistory = new Stack<Snapshot>();
        /// <summary>
        /// One font per combination of italic, underline and bold, built from the current Font;
        /// that gives at most eight entries, which are disposed when the font changes or the box is
        /// disposed.
        /// </summary>
        private readonly Dictionary<FontStyle, Font> styleFonts = new Dictionary<FontStyle, Font>();

        /// <summary>
        /// タグ付きテキストが変わったときに発生する。
        /// </summary>
        public event EventHandler TaggedTextChanged;

        #endregion

        #region プロパティ

        /// <summary>
        /// タグ付きテキストを取得または設定する。設定すると元に戻す履歴は消える。
        /// </summary>
        public string TaggedText
        {
            get
            {
                try
                {
                    return ToTaggedText(chars);
                }
                catch (Exception ex)
                {
                    // Errors are passed to ErrMsg.Show and a neutral value is returned instead;
                    // most members of this class follow the same pattern.
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // Loading new text is not an undoable edit, so both histories are emptied
                    // before the load.
                    undoHistory.Clear();
                    redoHistory.Clear();
                    LoadTaggedText(value);
                    // Stores the reserialized form rather than value, so later edits compare
                    // against normalized tags; for example a leading {\i0} disappears in the round
                    // trip, because the writer starts out upright anyway.
                    lastTaggedText = ToTaggedText(chars);
                    TaggedTextChanged?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 縦書きの字幕かどうか。縦書きのときだけ縦中横を切り替えられる。
        /// </summary>
        public bool IsVertical
        {
            get
            {
                return isVertical;
            }
            set
            {
                try
                {
                    isVertical = value;
                    // Raising the selection event lets listeners query CanSwitchBoxDirection
                    // again, since its answer depends on this flag.
                    OnSelectionChanged(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// 選択範囲の斜体を切り替えられるかどうか（改行以外の文字を選択しているとき）。
        /// </summary>
        public bool CanSwitchItalic
        {
            get
            {
                try
                {
                    return SelectedChars().Any();
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲の文字がすべて斜体かどうか。
        /// </summary>
        public bool SelectionItalic
        {
            get
            {
                try
                {
                    var selected = SelectedChars().ToList();
                    // An empty selection, or one made only of line breaks, counts as not italic.
                    return selected.Count > 0 && selected.All(c => c.Italic);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲の文字色を変えられるかどうか。
        /// </summary>
        public bool CanChangeColor
        {
            get
            {
                try
                {
                    return SelectedChars().Any();
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲にルビを付けられるかどうか。1行の中で、縦中横の境目をまたがず、
        /// 触れているルビが1組以下のとき。
        /// </summary>
        public bool CanEditRuby
        {
            get
            {
                try
                {
                    GetSelectionRange(out int start, out int end);
                    if (start >= end)
                    {
                        return false;
                    }
                    var selected = chars.GetRange(start, end - start);
                    if (selected.Any(c => c.IsNewLine))
                    {
                        return false;
                    }
                    // Rejects a selection that mixes horizontal and non-horizontal characters, so
                    // every ruby base created here has a single horizontal setting.
                    if (selected.Select(c => c.Horizontal).Distinct().Count() > 1)
                    {
                        return false;
                    }
                    // Only non-null groups are counted, so plain characters next to one existing
                    // ruby are allowed; ChangeRuby then merges them with that ruby through
                    // ExpandToRuby.
                    return selected.Where(c => c.Ruby != null).Select(c => c.Ruby).Distinct().Count() <= 1;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲が触れているルビ（1組だけのとき）。ないときは空文字列。
        /// </summary>
        public string SelectionRuby
        {
            get
            {
                try
                {
                    // A selection that touches two rubies, or none, reports an empty string, which
                    // is the same value ChangeRuby treats as removing the ruby.
                    var groups = SelectedChars().Where(c => c.Ruby != null).Select(c => c.Ruby).Distinct().ToList();
                    return groups.Count == 1 ? DecodeReading(groups[0].Reading) : string.Empty;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 選択範囲を縦中横に切り替えられるかどうか（縦書きで、1行の中を選択しているとき）。
        /// </summary>
        public bool CanSwitchBoxDirection
        {
            get
            {
                try
                {
                    GetSelectionRange(out int start, out int end);
                    // Unlike CanEditRuby, mixed horizontal flags are allowed here, because
                    // SwitchBoxDirection sets all of them to one value.
                    return isVertical && start < end && !chars.GetRange(start, end - start).Any(c => c.IsNewLine);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲の文字がすべて縦中横かどうか。
        /// </summary>
        public bool IsSelectionHorizontalBox
        {
            get
            {
                try
                {
                    var selected = SelectedChars().ToList();
                    return selected.Count > 0 && selected.All(c => c.Horizontal);
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }

        /// <summary>
        /// 選択範囲の文字列（装飾なし、改行は Environment.NewLine）。
        /// </summary>
        public string SelectionText
        {
            get
            {
                try
                {
                    GetSelectionRange(out int start, out int end);
                    // Dashes come out as the display dash, and escaped commas and backslashes come
                    // out as plain characters, so this is the box view of the text, not the tag
                    // view.
                    return string.Concat(chars.GetRange(start, end - start).Select(c => c.IsNewLine ? Environment.NewLine : c.Display));
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }

        #endregion

        #region メソッド

        #region public

        /// <summary>
        /// フォント、縦書きかどうか、タグ付きテキストを設定して、編集を始められる状態にする。
        /// </summary>
        public void Initialize(string taggedText, Font font, bool vertical)
        {
            try
            {
                // A null font keeps the current one; setting Font raises OnFontChanged, which
                // rebuilds the font cache before the new text is loaded.
                if (font != null)
                {
                    Font = font;
                }
                // Assigned to the field rather than the property, so no selection event is raised
                // before the text is loaded.
                isVertical = vertical;
                // Goes through the property setter, which clears the undo history and raises
                // TaggedTextChanged.
                TaggedText = taggedText;
                // 入力位置は末尾に置く。
                Select(TextLength, 0);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲をダッシュに置き換える。ダッシュの文字列は環境設定（\D か →）による。
        /// </summary>
        public void InsertDash()
        {
            try
            {
                // When EditorConfig.Current is null, the dash string is null and the \D escape is
                // used.
                string dash = EditorConfig.Current != null ? EditorConfig.Current.DashString : null;
                var inserted = new List<StyledChar>();
                if (string.IsNullOrEmpty(dash) || dash == EscapeSequeces.ESC_DASH)
                {
                    inserted.Add(new StyledChar(EscapeSequeces.ESC_DASH, null));
                }
                else
                {
                    // A custom dash string is inserted as literal characters: FromPlainText
                    // escapes its backslashes and turns its line breaks into \N.
                    inserted.AddRange(FromPlainText(dash));
                }
                ReplaceSelection(inserted);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲の斜体を切り替える。すべて斜体なら解除し、そうでなければ斜体にする。
        /// </summary>
        public void SwitchItalic()
        {
            try
            {
                if (!CanSwitchItalic)
                {
                    return;
                }
                // Decided once before the change, so a mixed selection becomes entirely italic,
                // and only an all-italic selection is cleared.
                bool italic = !SelectionItalic;
                ChangeSelectedStyle(c => c.Italic = italic);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲の文字色を変える。
        /// </summary>
        public void ChangeColor(Color color)
        {
            try
            {
                if (!CanChangeColor)
                {
                    return;
                }
                // Opaque white converts to -1, which equals DefaultColor, so choosing white writes
                // no color tag and the text is drawn in ForeColor.
                int argb = color.ToArgb();
                ChangeSelectedStyle(c => c.Color = argb);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲の文字色を汎用色（指定なしの白と、色の設定ダイアログに登録した色）の
        /// 次の色に切り替える。backward が true なら前の色。
        /// </summary>
        public void SwitchColor(bool backward)
        {
            try
            {
                // The next color is computed from the first selected non-break character only and
                // then applied to the whole selection, so a mixed selection becomes uniform.
                var first = SelectedChars().FirstOrDefault();
                if (first == null)
                {
                    return;
                }
                int[] dialogColors = EditorConfig.Current != null ? EditorConfig.Current.DialogColors : null;
                int next = SubGridEditManager.NextGeneralColor(first.Color, dialogColors, backward);
                ChangeSelectedStyle(c => c.Color = next);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲のルビを変える。触れているルビが1組ならその親文字ごと付け替え、
        /// 空文字列ならルビを外す。
        /// </summary>
        public void ChangeRuby(string ruby)
        {
            try
            {
                if (!CanEditRuby)
                {
                    return;
                }
                GetSelectionRange(out int start, out int end);
                // Widening to the whole base of the touched ruby means that a partial selection
                // replaces the ruby on all of its base characters.
                ExpandToRuby(ref start, ref end);
                string reading = EncodeReading(ruby);
                // A new group object is created on each call, so the edited characters never join
                // another ruby, even one with an equal reading.
                RubyGroup group = string.IsNullOrEmpty(reading) ? null : new RubyGroup { Reading = reading };
                for (int i = start; i < end; i++)
                {
                    chars[i].Ruby = group;
                }
                ApplyFormat(start, end);
                OnStyleChanged();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲（選択がなければ全体）の斜体、文字色、ルビ、縦中横を外す。
        /// </summary>
        public void ClearStyles()
        {
            try
            {
                GetSelectionRange(out int start, out int end);
                // With no selection, the whole text is cleared instead.
                if (start >= end)
                {
                    start = 0;
                    end = chars.Count;
                }
                // Keeps ruby bases whole, so clearing part of a base removes that ruby from all of
                // its characters.
                ExpandToRuby(ref start, ref end);
                for (int i = start; i < end; i++)
                {
                    chars[i].Italic = false;
                    chars[i].Color = DefaultColor;
                    chars[i].Horizontal = false;
                    chars[i].Ruby = null;
                }
                ApplyFormat(start, end);
                OnStyleChanged();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲の縦中横を切り替える。
        /// </summary>
        public void SwitchBoxDirection()
        {
            try
            {
                if (!CanSwitchBoxDirection)
                {
                    return;
                }
                // As with italic, a mixed selection becomes entirely horizontal.
                bool horizontal = !IsSelectionHorizontalBox;
                ChangeSelectedStyle(c => c.Horizontal = horizontal);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 選択範囲を文字列で置き換える。文字列はそのままの文字として入り、入力位置の装飾を受け継ぐ。
        /// </summary>
        public void Paste(string text)
        {
            try
            {
                // A null string acts like an empty one, which just deletes the selection.
                ReplaceSelection(FromPlainText(text ?? string.Empty));
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// クリップボードの文字列を、書式を持ち込まずに貼り付ける。
        /// </summary>
        public new void Paste()
        {
            try
            {
                // This method hides RichTextBox.Paste rather than overriding it, so a call made
                // through a RichTextBox reference still reaches the base version; ProcessCmdKey
                // routes the paste shortcuts here.
                if (Clipboard.ContainsText())
                {
                    Paste(Clipboard.GetText());
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #endregion

        #region protected

        /// <summary>
        /// 入力や削除のたびに、ボックスの文字列と内部の文字を突き合わせる。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                if (!isUpdating)
                {
                    // Only edits that came from the box get here; programmatic changes have
                    // already updated chars before they touch Text.
                    SyncFromBox();
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
            // Called after syncing, so TextChanged handlers see chars in step with the box.
            base.OnTextChanged(e);
            if (!isUpdating)
            {
                // Passes the selection recorded by SyncFromBox into the undo entry; if the
                // serialized form did not change, no entry is added.
                RaiseTaggedTextChanged(lastSelectionStart, lastSelectionLength);
            }
        }

        /// <summary>
        /// 書式を付け直している間の選択の変化は知らせない。
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            base.OnSelectionChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            try
            {
                // The cached fonts were derived from the old Font, so they are dropped and every
                // character is repainted.
                ClearStyleFonts();
                ApplyFormat(0, chars.Count);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            try
            {
                // Uncolored characters are drawn in ForeColor, so they need repainting when
                // ForeColor changes.
                ApplyFormat(0, chars.Count);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// 貼り付け、元に戻す、やり直し、斜体は自前で処理し、RichTextBox の書式ショートカットは
        /// 使わせない（内部の装飾と表示がずれるため）。メニューのショートカットが先に働く。
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (base.ProcessCmdKey(ref msg, keyData))
            {
                return true;
            }
            try
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.V:
                    case Keys.Shift | Keys.Insert:
                        Paste();
                        return true;
                    // Ctrl+Z and Ctrl+Y go to the tagged-text history instead of the control's own
                    // undo, which knows nothing about chars.
                    case Keys.Control | Keys.Z:
                        UndoTaggedText();
                        return true;
                    case Keys.Control | Keys.Y:
                        RedoTaggedText();
                        return true;
                    case Keys.Control | Keys.I:
                        SwitchItalic();
                        return true;
                    case Keys.Control | Keys.B:
                    case Keys.Control | Keys.U:
                    case Keys.Control | Keys.Oemplus:
                    case Keys.Control | Keys.Shift | Keys.Oemplus:
                    case Keys.Control | Keys.Shift | Keys.A:
                    case Keys.Control | Keys.Shift | Keys.L:
                        return true;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
            // Other keys, typing included, go on to the control, and the resulting text changes
            // arrive through OnTextChanged.
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The cached fonts are released only on managed disposal.
                ClearStyleFonts();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private

        /// <summary>
        /// タグ付きテキストを読み込んで、ボックスの文字列と書式を作り直す。
        /// </summary>
        private void LoadTaggedText(string value)
        {
            // chars is rebuilt first; Text is then set under isUpdating, which stops OnTextChanged
            // from diffing, so loading never creates an undo entry.
            chars = Parse(value ?? string.Empty);
            isUpdating = true;
            try
            {
                Text = string.Concat(chars.Select(c => c.Display));
            }
            finally
            {
                isUpdating = false;
            }
            // Setting Text leaves the whole box in one format, so every character is repainted.
            ApplyFormat(0, chars.Count);
        }

        /// <summary>
        /// タグ付きテキストを文字ごとの装飾に分ける。読み方は SubEvent.Text と同じ。
        /// </summary>
        private static List<StyledChar> Parse(string value)
        {
            var result = new List<StyledChar>();
            // A scratch character that only carries the current italic, color and horizontal
            // state; each new entry copies that state through the StyledChar constructor.
            var state = new StyledChar(string.Empty, null);
            RubyGroup group = null;
            bool inReading = false;
            var reading = new StringBuilder();

            // ルビを閉じる。ルビが空なら親文字はルビなしに戻す。
            void CloseRuby()
            {
                if (group != null)
                {
                    group.Reading = reading.ToString();
                    // A ruby whose reading ends up empty leaves its base as plain characters;
                    // examples are {\r1}漢{\r0}, or a base cut off by a line break before {\r2}.
                    if (group.Reading.Length == 0)
                    {
                        foreach (var baseChar in result.Where(c => c.Ruby == group))
                        {
                            baseChar.Ruby = null;
                        }
                    }
                }
                group = null;
                inReading = false;
                reading.Clear();
            }

            int progress = 0;
            while (progress < value.Length)
            {
                // The rest of the input is taken on each round, so the anchored patterns and
                // StartsWith only test the current position.
                string head = value.Substring(progress);
                Match m;
                if (head.StartsWith(EscapeSequeces.ESC_BREAK, StringComparison.Ordinal))
                {
                    // A line break ends any ruby and closes its reading with whatever has been
                    // read so far.
                    CloseRuby();
                    result.Add(new StyledChar(EscapeSequeces.ESC_BREAK, state));
                    progress += EscapeSequeces.ESC_BREAK.Length;
                }
                else if (head.StartsWith(EscapeSequeces.ESC_DASH, StringComparison.Ordinal)
                    || head.StartsWith(EscapeSequeces.ESC_COMMA, StringComparison.Ordinal)
                    || head.StartsWith(EscapeSequeces.ESC_BACKSLASH, StringComparison.Ordinal))
                {
                    // Escapes stay in raw form; inside a reading they stay escaped, which is the
                    // form DecodeReading expects.
                    string raw = head.Substring(0, 2);
                    if (inReading)
                    {
                        reading.Append(raw);
                    }
                    else
                    {
                        // Outside a reading, the character joins the open ruby base, or no ruby
                        // when group is null.
                        result.Add(new StyledChar(raw, state) { Ruby = group });
                    }
                    progress += raw.Length;
                }
                else if ((m = italicRegex.Match(head)).Success)
                {
                    // Italic, color and horizontal tags only update state and add no character;
                    // they are honored inside a reading too, where they affect the characters that
                    // follow.
                    state.Italic = m.Groups[1].Value == "1";
                    progress += m.Length;
                }
                else if ((m = colorRegex.Match(head)).Success)
                {
                    // 10進は負の数も含めてそのまま、0x付きは16進として読む。
                    if (!int.TryParse(m.Groups[1].Value, out state.Color))
                    {
                        // Reached for the 0x form, which TryParse rejects: the prefix is stripped
                        // and the digits are read as hex, so 0xFFFFFFFF wraps to -1, the same
                        // value as DefaultColor.
                        state.Color = int.Parse(m.Groups[1].Value.Substring(2), NumberStyles.HexNumber);
                    }
                    progress += m.Length;
                }
                else if ((m = rubyRegex.Match(head)).Success)
                {
                    switch (m.Groups[1].Value)
                    {
                        case "1":
                            // 親文字の途中の {\r1} は同じルビを続ける。
                            if (group == null || inReading)
                            {
                                // A new group starts when none is open or when a reading was in
                                // progress, so {\r1}a{\r2}x{\r1}b closes the ruby of a with
                                // reading x and starts a second ruby on b.
                                CloseRuby();
                                group = new RubyGroup();
                            }
                            break;
                        case "2":
                            // {\r1} のない {\r2} は無視され、後の文字は普通の文字になる。
                            inReading = group != null;
                            break;
                        default:
                            CloseRuby();
                            break;
                    }
                    progress += m.Length;
                }
                else if ((m = horizontalRegex.Match(head)).Success)
                {
                    state.Horizontal = m.Groups[1].Value == "1";
                    progress += m.Length;
                }
                else
                {
                    // Plain text is read one text element at a time, so a surrogate pair or a
                    // combining sequence stays whole inside a reading.
                    string element = StringInfo.GetNextTextElement(head);
                    if (inReading)
                    {
                        reading.Append(element);
                    }
                    else
                    {
                        // The base text is split into UTF-16 units with one entry each, to keep
                        // list indices equal to box indices; a surrogate pair becomes two entries
                        // with the same style and ruby.
                        foreach (char c in element)
                        {
                            result.Add(new StyledChar(c.ToString(), state) { Ruby = group });
                        }
                    }
                    progress += element.Length;
                }
            }
            // Closes a ruby still open at the end, so an unterminated {\r1}…{\r2}… keeps its
            // reading.
            CloseRuby();
            return result;
        }

        /// <summary>
        /// 文字ごとの装飾をタグ付きテキストにする。タグは変わり目にだけ書き、
        /// 最後に縦中横と斜体を閉じる。
        /// </summary>
        private static string ToTaggedText(List<StyledChar> list)
        {
            var builder = new StringBuilder();
            bool italic = false;
            // The writer starts upright, not horizontal and at DefaultColor, so only differences
            // from that state produce tags.
            int color = DefaultColor;
            bool horizontal = false;
            RubyGroup open = null;

            void CloseRuby()
            {
                if (open != null)
                {
                    // Writes the reading stored in the group, which is already escaped, between
                    // the border tag and the end tag.
                    builder.Append(EscapeSequeces.ESC_RUBY_BORDER).Append(open.Reading).Append(EscapeSequeces.ESC_RUBY_END);
                    open = null;
                }
            }

            foreach (var c in list)
            {
                // The style fields of line-break entries are ignored, and the current style stays
                // in effect across the break.
                if (c.IsNewLine)
                {
                    CloseRuby();
                    builder.Append(EscapeSequeces.ESC_BREAK);
                    continue;
                }
                // A ruby is closed before any style tags are written, so those tags land after its
                // reading rather than inside it.
                if (c.Ruby != open)
                {
                    CloseRuby();
                }
                // Tags are written in a fixed order, horizontal, italic, color and then ruby
                // start, so a ruby start tag sits right before its first base character.
                if (c.Horizontal != horizontal)
                {
                    horizontal = c.Horizontal;
                    builder.Append(horizontal ? EscapeSequeces.ESC_HORIZONTAL_START : EscapeSequeces.ESC_HORIZONTAL_END);
                }
                if (c.Italic != italic)
                {
                    italic = c.Italic;
                    builder.Append(italic ? EscapeSequeces.ESC_ITALIC_START : EscapeSequeces.ESC_ITALIC_END);
                }
                // Example: a color of -16711936 is written as the eight hex digits FF00FF00 after
                // the hex prefix inside the color tag.
                if (c.Color != color)
                {
                    color = c.Color;
                    // SubLineData.ReplaceText と同じく8桁の16進で書く。
                    builder.Append(EscapeSequeces.ESC_COLOR_HEAD).Append(EscapeSequeces.ESC_HEX_HEAD)
                        .Append(color.ToString("X8")).Append(EscapeSequeces.ESC_COLOR_FOOT);
                }
                // Plain characters after a ruby get no start tag; only a new group opens one.
                if (c.Ruby != null && c.Ruby != open)
                {
                    open = c.Ruby;
                    builder.Append(EscapeSequeces.ESC_RUBY_START);
                }
                builder.Append(c.Raw);
            }
            // At the end the ruby, horizontal and italic tags are closed, but color is not reset.
            CloseRuby();
            if (horizontal)
            {
                builder.Append(EscapeSequeces.ESC_HORIZONTAL_END);
            }
            if (italic)
            {
                builder.Append(EscapeSequeces.ESC_ITALIC_END);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 装飾のない文字列を文字に分ける。改行は \N、\ は \\ になる。
        /// </summary>
        private static List<StyledChar> FromPlainText(string text)
        {
            var result = new List<StyledChar>();
            // CRLF and lone CR both become \n first, so each line break in pasted text gives
            // exactly one \N.
            foreach (char c in text.Replace("\r\n", "\n").Replace('\r', '\n'))
            {
                // Commas stay literal here; only line breaks and backslashes are escaped.
                string raw = c == '\n' ? EscapeSequeces.ESC_BREAK : c == '\\' ? EscapeSequeces.ESC_BACKSLASH : c.ToString();
                result.Add(new StyledChar(raw, null));
            }
            return result;
        }

        /// <summary>
        /// タグ書式のルビを表示用の文字列にする。
        /// </summary>
        private static string DecodeReading(string reading)
        {
            var builder = new StringBuilder();
            for (int i = 0; i < reading.Length; i++)
            {
                // A backslash with a character after it is tried as a two-character escape, and
                // the Display of a StyledChar tells whether the pair is a known one.
                if (reading[i] == '\\' && i + 1 < reading.Length)
                {
                    var c = new StyledChar(reading.Substring(i, 2), null);
                    // A known escape differs from its display; for example \, shows as a comma. An
                    // unknown pair such as \x keeps its backslash and the x is read on the next
                    // pass, and a trailing backslash is copied as it is.
                    if (c.Display != c.Raw)
                    {
                        builder.Append(c.Display);
                        i++;
                        continue;
                    }
                }
                builder.Append(reading[i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 表示用のルビをタグ書式にする。改行は取り除く。
        /// </summary>
        private static string EncodeReading(string ruby)
        {
            // Trims the ruby, escapes its backslashes and drops its line breaks; for example a
            // space, a, a line break, b and a space become ab.
            return string.Concat(FromPlainText((ruby ?? string.Empty).Trim()).Where(c => !c.IsNewLine).Select(c => c.Raw));
        }

        /// <summary>
        /// 選択範囲を内部の文字の範囲 [start, end) で返す。
        /// </summary>
        private void GetSelectionRange(out int start, out int end)
        {
            // Both ends are clamped to chars and end is kept at or after start, so callers can
            // pass the range straight to GetRange.
            start = Math.Max(0, Math.Min(SelectionStart, chars.Count));
            end = Math.Max(start, Math.Min(SelectionStart + SelectionLength, chars.Count));
        }

        /// <summary>
        /// 選択範囲の改行以外の文字。
        /// </summary>
        private IEnumerable<StyledChar> SelectedChars()
        {
            GetSelectionRange(out int start, out int end);
            // GetRange copies the slice of references, so the filtered sequence follows chars as
            // it was at this call.
            return chars.GetRange(start, end - start).Where(c => !c.IsNewLine);
        }

        /// <summary>
        /// 範囲の端がルビの親文字の途中なら、その親文字全体まで広げる。
        /// </summary>
        private void ExpandToRuby(ref int start, ref int end)
        {
            // Example: with one ruby on indices 2 to 4 and a selection of [3, 4), start moves to 2
            // and end moves to 5.
            while (start > 0 && start < chars.Count && chars[start].Ruby != null && chars[start - 1].Ruby == chars[start].Ruby)
            {
                start--;
            }
            // end moves right while the character just inside the range shares its ruby with the
            // character just outside it.
            while (end > 0 && end < chars.Count && chars[end - 1].Ruby != null && chars[end].Ruby == chars[end - 1].Ruby)
            {
                end++;
            }
        }

        /// <summary>
        /// 選択範囲（ルビの親文字は全体）の装飾を変える。
        /// </summary>
        private void ChangeSelectedStyle(Action<StyledChar> change)
        {
            GetSelectionRange(out int start, out int end);
            ExpandToRuby(ref start, ref end);
            for (int i = start; i < end; i++)
            {
                // Line breaks inside the range keep their style fields untouched.
                if (!chars[i].IsNewLine)
                {
                    change(chars[i]);
                }
            }
            // Repaints the widened range, because ExpandToRuby may have reached beyond the
            // selection.
            ApplyFormat(start, end);
            OnStyleChanged();
        }

        /// <summary>
        /// 装飾を変えた後に、変更と選択状態の変化を知らせる。
        /// </summary>
        private void OnStyleChanged()
        {
            // The current selection goes into the undo entry, so undoing a style change reselects
            // the same text.
            RaiseTaggedTextChanged(SelectionStart, SelectionLength);
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 選択範囲を文字の並びで置き換える。装飾は入力位置のものを受け継ぐ。
        /// </summary>
        private void ReplaceSelection(List<StyledChar> inserted)
        {
            GetSelectionRange(out int start, out int end);
            int removed = end - start;
            // The neighbors outside the replaced range decide the ruby: inserted text joins a ruby
            // only when it lands between two characters of that same ruby.
            StyledChar before = start > 0 ? chars[start - 1] : null;
            StyledChar after = end < chars.Count ? chars[end] : null;
            StyledChar style = TypingStyle(start, end);
            foreach (var c in inserted)
            {
                c.Italic = style != null && style.Italic;
                c.Color = style != null ? style.Color : DefaultColor;
                c.Horizontal = style != null && style.Horizontal;
                // When neither neighbor has a ruby the comparison still holds, and null is
                // assigned, which is the same result.
                c.Ruby = (!c.IsNewLine && before != null && after != null && before.Ruby == after.Ruby) ? before.Ruby : null;
            }
            chars.RemoveRange(start, removed);
            chars.InsertRange(start, inserted);
            // Inserting a line break inside a ruby base splits that ruby in two, so NormalizeRuby
            // keeps only the first stretch.
            var changed = NormalizeRuby();
            // The list already holds the new text, so the box is changed under isUpdating to keep
            // OnTextChanged from applying the same edit again.
            isUpdating = true;
            try
            {
                SelectedText = string.Concat(inserted.Select(c => c.Display));
            }
            finally
            {
                isUpdating = false;
            }
            ApplyFormat(start, start + inserted.Count);
            ApplyFormat(changed);
            // The caret ends up after the inserted text.
            Select(start + inserted.Count, 0);
            // The undo entry keeps start and the removed length, so undoing reselects the text
            // that was replaced.
            RaiseTaggedTextChanged(start, removed);
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 入力位置 [start, end) で新しい文字が受け継ぐ装飾。同じ行の前の文字、なければ後の文字、
        /// それもなければ前の行の文字。
        /// </summary>
        private StyledChar TypingStyle(int start, int end)
        {
            // Example: with a, a break and b, and the caret right after the break, the previous
            // entry is a break, so the style of b is used. At the end of an empty last line, the
            // last non-break character before it is used, and null means default style.
            if (start > 0 && !chars[start - 1].IsNewLine)
            {
                return chars[start - 1];
            }
            if (end < chars.Count && !chars[end].IsNewLine)
            {
                return chars[end];
            }
            return chars.Take(start).LastOrDefault(c => !c.IsNewLine);
        }

        /// <summary>
        /// ボックスでの入力や削除を内部の文字に移す。変わらなかった先頭と末尾を除いた部分を
        /// 入れ替える。
        /// </summary>
        private void SyncFromBox()
        {
            // Line breaks are normalized to \n so that the text compares directly with Display.
            string text = Text.Replace("\r\n", "\n").Replace('\r', '\n');
            string old = string.Concat(chars.Select(c => c.Display));
            if (text == old)
            {
                return;
            }
            // The edit is found by keeping the longest common prefix and suffix and replacing only
            // the middle.
            int min = Math.Min(text.Length, old.Length);
            int prefix = 0;
            while (prefix < min && text[prefix] == old[prefix])
            {
                prefix++;
            }
            int suffix = 0;
            // The suffix stops at min - prefix, so prefix and suffix never overlap; for example
            // old abc and new abXc give a prefix of 2, a suffix of 1, nothing removed and one
            // character inserted.
            while (suffix < min - prefix && text[text.Length - 1 - suffix] == old[old.Length - 1 - suffix])
            {
                suffix++;
            }
            int removed = old.Length - prefix - suffix;
            int insertedLength = text.Length - prefix - suffix;
            // 同じ文字が続くところでは変わった位置が決まらないので、入力位置（変わった部分の後ろ）に合わせて前へずらす。
            while (prefix > 0 && prefix + insertedLength > SelectionStart
                && (insertedLength == 0 || text[prefix - 1] == text[prefix + insertedLength - 1])
                && (removed == 0 || old[prefix - 1] == old[prefix + removed - 1]))
            {
                // Example: old text aa with an a typed at the front leaves the caret at 1 while
                // the diff gives a prefix of 2; each step checks that the shifted window reads the
                // same, ending at 0, so the new entry goes in front.
                prefix--;
            }
            // Same escaping as FromPlainText, without its line-break normalization, which has
            // already been done.
            var inserted = text.Substring(prefix, insertedLength)
                .Select(c => new StyledChar(c == '\n' ? EscapeSequeces.ESC_BREAK : c == '\\' ? EscapeSequeces.ESC_BACKSLASH : c.ToString(), null))
                .ToList();

            // Ruby and style are inherited by the same rules as in ReplaceSelection.
            StyledChar before = prefix > 0 ? chars[prefix - 1] : null;
            StyledChar after = prefix + removed < chars.Count ? chars[prefix + removed] : null;
            StyledChar style = TypingStyle(prefix, prefix + removed);
            foreach (var c in inserted)
            {
                c.Italic = style != null && style.Italic;
                c.Color = style != null ? style.Color : DefaultColor;
                c.Horizontal = style != null && style.Horizontal;
                c.Ruby = (!c.IsNewLine && before != null && after != null && before.Ruby == after.Ruby) ? before.Ruby : null;
            }
            chars.RemoveRange(prefix, removed);
            chars.InsertRange(prefix, inserted);
            // Positions whose ruby was dropped are collected here and repainted below.
            var changed = NormalizeRuby();

            // 前の文字の書式を受け継いでいない新しい文字と、ルビが切れた文字だけ書式を付け直す。
            // 普通の入力（変換中の文字を含む）では選択を動かさない。
            if (inserted.Count > 0 && (before == null || style != before || (before.Ruby != null) != (inserted[0].Ruby != null)))
            {
                ApplyFormat(prefix, prefix + inserted.Count);
            }
            ApplyFormat(changed);
            // Remembered for OnTextChanged, which builds the undo entry right after this method
            // returns.
            lastSelectionStart = prefix;
            lastSelectionLength = removed;
        }

        /// <summary>
        /// 改行や削除で途切れたルビは、最初のひと続きだけを残す。残らなかった文字の位置を返す。
        /// </summary>
        private List<int> NormalizeRuby()
        {
            var changed = new List<int>();
            var closed = new HashSet<RubyGroup>();
            RubyGroup open = null;
            for (int i = 0; i < chars.Count; i++)
            {
                // Line-break entries never keep a ruby.
                var group = chars[i].IsNewLine ? null : chars[i].Ruby;
                chars[i].Ruby = group;
                // A group counts as closed as soon as a different value follows it.
                if (group != open)
                {
                    if (open != null)
                    {
                        closed.Add(open);
                    }
                    open = group;
                }
                // Example: a ruby on a and b with a line break inserted between them closes at the
                // break, so b loses its ruby and its index is returned.
                if (group != null && closed.Contains(group))
                {
                    chars[i].Ruby = null;
                    changed.Add(i);
                    open = null;
                }
            }
            return changed;
        }

        /// <summary>
        /// タグ付きテキストが変わっていれば、変わる前を元に戻す履歴に積んで知らせる。
        /// </summary>
        private void RaiseTaggedTextChanged(int selectionStart, int selectionLength)
        {
            string tagged = ToTaggedText(chars);
            // Edits that leave the serialized form unchanged, such as typing a character over the
            // same character, add no undo entry and raise no event.
            if (tagged == lastTaggedText)
            {
                return;
            }
            // The entry stores the text from before the change, together with the selection that
            // undo should restore.
            undoHistory.AddLast(new Snapshot { TaggedText = lastTaggedText, SelectionStart = selectionStart, SelectionLength = selectionLength });
            // With an UndoLimit of 100, the 101st entry pushes out the oldest one.
            if (undoHistory.Count > UndoLimit)
            {
                undoHistory.RemoveFirst();
            }
            // A new change leaves nothing to redo, so the redo history is cleared.
            redoHistory.Clear();
            lastTaggedText = tagged;
            TaggedTextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UndoTaggedText()
        {
            if (undoHistory.Count == 0)
            {
                return;
            }
            var snapshot = undoHistory.Last.Value;
            undoHistory.RemoveLast();
            // The redo entry holds the current text but reuses the popped selection, so undo and
            // redo select the same range.
            redoHistory.Push(new Snapshot { TaggedText = lastTaggedText, SelectionStart = snapshot.SelectionStart, SelectionLength = snapshot.SelectionLength });
            RestoreSnapshot(snapshot);
        }

        private void RedoTaggedText()
        {
            if (redoHistory.Count == 0)
            {
                return;
            }
            var snapshot = redoHistory.Pop();
            // Mirrors undo: the current text goes onto the undo history with the selection of the
            // redo entry.
            undoHistory.AddLast(new Snapshot { TaggedText = lastTaggedText, SelectionStart = snapshot.SelectionStart, SelectionLength = snapshot.SelectionLength });
            RestoreSnapshot(snapshot);
        }

        private void RestoreSnapshot(Snapshot snapshot)
        {
            // Loading runs under isUpdating and adds no history entry, so restoring does not
            // record itself.
            LoadTaggedText(snapshot.TaggedText);
            // The baseline is reserialized, so the next edit compares against the restored text in
            // normalized form.
            lastTaggedText = ToTaggedText(chars);
            // A stored selection can lie past the end of the restored text, so both start and
            // length are clamped.
            int start = Math.Min(snapshot.SelectionStart, TextLength);
            Select(start, Math.Min(snapshot.SelectionLength, TextLength - start));
            TaggedTextChanged?.Invoke(this, EventArgs.Empty);
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 内部の装飾を範囲 [start, end) の表示に付ける。同じ書式の続きはまとめて付け、
        /// 選択は元に戻す。
        /// </summary>
        private void ApplyFormat(int start, int end)
        {
            // Clamped to both the list and the box, so a mismatch between the two cannot index
            // past either one.
            end = Math.Min(end, Math.Min(chars.Count, TextLength));
            if (start >= end)
            {
                return;
            }
            // The user's selection is saved because formatting works by selecting each run in
            // turn.
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            isUpdating = true;
            try
            {
                int runStart = start;
                while (runStart < end)
                {
                    var first = chars[runStart];
                    int runEnd = runStart + 1;
                    // A run extends while SameFormat holds; for example italic ab followed by
                    // plain c takes two selections, ab and c.
                    while (runEnd < end && SameFormat(first, chars[runEnd]))
                    {
                        runEnd++;
                    }
                    Select(runStart, runEnd - runStart);
                    SelectionFont = GetStyleFont(first);
                    // Uncolored characters follow ForeColor instead of being drawn in white.
                    SelectionColor = first.Color == DefaultColor ? ForeColor : Color.FromArgb(first.Color);
                    runStart = runEnd;
                }
                // Restores the saved selection while isUpdating is still set, so no selection
                // event reaches listeners.
                Select(selectionStart, selectionLength);
            }
            finally
            {
                isUpdating = false;
            }
        }

        private void ApplyFormat(List<int> positions)
        {
            foreach (int i in positions)
            {
                ApplyFormat(i, i + 1);
            }
        }

        private static bool SameFormat(StyledChar a, StyledChar b)
        {
            // Only the presence of a ruby matters, because every ruby base is drawn with the same
            // underline; two adjacent rubies therefore form one run.
            return a.Italic == b.Italic && a.Color == b.Color && a.Horizontal == b.Horizontal && (a.Ruby != null) == (b.Ruby != null);
        }

        /// <summary>
        /// 斜体は斜体、ルビの親文字は下線、縦中横は太字で表す。
        /// </summary>
        private Font GetStyleFont(StyledChar c)
        {
            // Example: an italic, horizontal ruby base uses Italic | Underline | Bold.
            var style = (c.Italic ? FontStyle.Italic : FontStyle.Regular)
                | (c.Ruby != null ? FontStyle.Underline : FontStyle.Regular)
                | (c.Horizontal ? FontStyle.Bold : FontStyle.Regular);
            if (!styleFonts.TryGetValue(style, out Font font))
            {
                // Created from the current Font and kept in the cache until ClearStyleFonts
                // disposes it.
                font = new Font(Font, style);
                styleFonts.Add(style, font);
            }
            return font;
        }

        private void ClearStyleFonts()
        {
            foreach (var font in styleFonts.Values)
            {
                font.Dispose();
            }
            styleFonts.Clear();
        }

        #endregion

        #endregion
    }
}
