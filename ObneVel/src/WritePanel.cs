/*
 * Provides a text editing panel with two interchangeable editors: a WinForms TextBox, and a WPF
 * WriteControl hosted in an ElementHost. Most public operations are routed to whichever editor is
 * active. IsLengthVisible selects the active editor and is derived from the WinForms box being
 * disabled. Switching editors copies the text and selection across. A Connector delivers text by
 * phase, and that text is appended to the active editor on its own UI thread. A shared context
 * menu offers timestamps, ten string-memory slots and clipboard commands, and Initialize wires F11
 * play/pause and language updates after construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Input;
using System.Text.RegularExpressions;
using ZaltaLix;
using BrariDex;
using SeldaVex;
using BRARITIX;

namespace ObneVel
{
    /// <summary>
    /// User control that owns both editors and hides the choice between them from callers. Every
    /// public member checks IsLengthVisible and forwards to one editor. Errors are reported through
    /// SyveRex.ErrMsg.Show instead of being rethrown, so callers get a default value (false, 0,
    /// empty or null) rather than an exception.
    /// </summary>
    public class WritePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// WPF editor hosted in writeHost. It is created in the constructor after
        /// InitializeComponent, because the designer code leaves writeHost.Child null.
        /// </summary>
        private WriteControl writeControl;
        /// <summary>
        /// Ten string-memory slots, indexed 0 to 9 and read by the menu labels, insert and
        /// register. The setter stores the caller's array reference itself, so
        /// RegisterAsStringMemory writes into the same array the caller passed in.
        /// </summary>
        private string[] stringMemories;
        /// <summary>
        /// Source of recognized text. Its Received callback appends text to the active editor, and
        /// Start/StopSpeechRecognition control it.
        /// </summary>
        private Connector connector;

        /// <summary>
        /// Designer container that owns contextMenuStrip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// WinForms editor, active when IsLengthVisible is false. Its Enabled flag is the only
        /// stored record of which editor is active.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxOld;
        /// <summary>
        /// ElementHost bridging WinForms and WPF. Its Visible and Enabled are toggled opposite to
        /// textBoxOld when the active editor changes.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost writeHost;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem insertTimestampToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemoriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem stringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringMemory10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertStringMemory10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerAsStringMemory10ToolStripMenuItem;

        /// <summary>
        /// Constructor. InitializeComponent must run first so that writeHost exists before its
        /// Child is assigned. The connector callbacks are set up here but nothing is started until
        /// StartSpeechRecognition.
        /// </summary>
        public WritePanel()
        {
            try
            {
                InitializeComponent();

                this.writeControl = new WriteControl();
                this.writeHost.Child = this.writeControl;

                // The connector is built with a fixed name string and gets its Received and Closed
                // callbacks immediately below.
                this.connector = new Connector("_roomtalk");
                // Runs for each received command dictionary. A missing "phase" key becomes an
                // empty string, and a missing or non-string "text" becomes empty, so the switch
                // and Replace calls never see null.
                this.connector.Received = (object identifier, Dictionary<string, object> command) =>
                {
                    var phase = (command.ContainsKey("phase") ? command["phase"] as string : string.Empty);

                    // The first three phases are accepted and ignored; unlisted phases fall
                    // through the switch without effect. Only the six text-bearing phases modify
                    // the editor.
                    switch (phase)
                    {
                        case "connecting":
                            break;

                        case "speek_started":
                            break;

                        case "speak_ended":
                            break;

                        case "created":
                        case "updated":
                        case "translated":
                        case "segmented":
                        case "finalized":
                        case "direct":
                            {
                                string text = (command.ContainsKey("text") ? command["text"] as string : string.Empty) ?? string.Empty;
                                // Direct text is treated as one block and followed by a blank
                                // line. Other phases get a blank line after each "。", so "A。B。"
                                // becomes "A。", blank line, "B。", blank line.
                                if (phase == "direct")
                                {
                                    text += Environment.NewLine + Environment.NewLine;
                                }
                                else
                                {
                                    text = text.Replace("。", "。" + Environment.NewLine + Environment.NewLine);
                                }

                                // The text goes to whichever editor is active at the moment the
                                // command arrives.
                                if (this.IsLengthVisible)
                                {
                                    // The WPF box is updated through its Dispatcher
                                    // asynchronously, so this callback does not wait for the
                                    // append. The caret is moved to the end and the view scrolled
                                    // so new text stays visible.
                                    this.writeControl.Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        this.writeControl.textBox.AppendText(text);
                                        this.writeControl.textBox.Select(this.writeControl.textBox.Text.Length, 0);
                                        this.writeControl.textBox.ScrollToEnd();
                                    }));
                                }
                                else
                                {
                                    // The WinForms box is updated with Control.Invoke, which runs
                                    // the append on the control's thread and waits for it to
                                    // finish before the callback returns.
                                    this.Invoke(new Action(() =>
                                    {
                                        this.textBoxOld.AppendText(text);
                                        this.textBoxOld.Select(this.textBoxOld.TextLength, 0);
                                        this.textBoxOld.ScrollToCaret();
                                    }));
                                }
                            }
                            break;
                    }
                };
                // Closing the connection needs no cleanup here, so the handler is empty.
                this.connector.Closed = (object identifier) =>
                {
                };
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Finishes setup that depends on the product edition and on writeControl being ready. Each
        /// call attaches another pair of F11 handlers and another LanguageChanged subscription, so
        /// it is called once per panel.
        /// </summary>
        public void Initialize(EnumEdition edition)
        {
            try
            {
                // This edition drops the string-memory feature from both menus and from the WPF
                // key bindings.
                if (edition == EnumEdition.BarriorFreeEditorForLibrary)
                {
                    this.contextMenuStrip.Items.Remove(this.stringMemoriesToolStripMenuItem);
                    this.contextMenuStrip.Items.Remove(this.toolStripSeparator2);

                    // The item at index 3 is removed before the one at index 2, so index 2 still
                    // refers to the same item as before the first removal.
                    this.writeControl.textBox.ContextMenu.Items.RemoveAt(3); // Separator
                    this.writeControl.textBox.ContextMenu.Items.RemoveAt(2); // 文字列メモリ

                    // Input bindings are removed from index 20 down to 1, which leaves the binding
                    // at index 0. Going downward keeps each remaining index pointing at its
                    // original binding, and the WPF box must hold at least 21 bindings.
                    for (int i = 20; i > 0; --i)
                    {
                        this.writeControl.textBox.InputBindings.RemoveAt(i);
                    }
                }

                this.writeControl.Initialize();

                // F11 toggles playback from either editor. The WinForms box reports Keys and the
                // WPF control reports Key, so there are two separate handlers.
                this.textBoxOld.KeyDown += (_, e) =>
                {
                    if (e.KeyCode == Keys.F11)
                    {
                        playOrPause();
                    }
                };
                this.writeControl.KeyDown += (_, e) =>
                {
                    if (e.Key == Key.F11)
                    {
                        playOrPause();
                    }
                };

                // Relabels the menus whenever the configured language changes; the handler is
                // OnLanguageChanged below.
                EditorConfig.Current.LanguageChanged += this.OnLanguageChanged;
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// True when the WPF editor is active. It is read from textBoxOld.Enabled rather than a
        /// separate field, so setting it keeps Visible and Enabled of both editors in step.
        /// </summary>
        public bool IsLengthVisible
        {
            get
            {
                try
                {
                    return !this.textBoxOld.Enabled;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    // Assigning the current value does nothing, so text and selection are only
                    // copied on a real switch.
                    if (value != this.IsLengthVisible)
                    {
                        // The visibility and enabled flags flip first. IsLengthVisible therefore
                        // already reports the new mode while text and selection are copied, and
                        // when Select focuses the editor.
                        this.writeHost.Visible = value;
                        this.writeHost.Enabled = value;
                        this.textBoxOld.Visible = !value;
                        this.textBoxOld.Enabled = !value;

                        if (value)
                        {
                            // The text and the selection range are carried into the WPF editor, so
                            // a selection at index 5, length 3, stays selected after the switch.
                            // SetIsLengthVisible is only called on this branch.
                            this.writeControl.Text = this.textBoxOld.Text;
                            this.writeControl.Select(this.textBoxOld.SelectionStart, this.textBoxOld.SelectionLength);
                            this.writeControl.SetIsLengthVisible(value);
                        }
                        else
                        {
                            // Going back copies text and selection into the WinForms box. Because
                            // it is enabled again by now, its TextChanged handler runs the
                            // control-character filter on the copied text.
                            this.textBoxOld.Text = this.writeControl.Text;
                            this.textBoxOld.Select(this.writeControl.textBox.SelectionStart, this.writeControl.textBox.SelectionLength);
                        }

                        // Calls this class's Select, which focuses whichever editor has just
                        // become active.
                        this.Select();
                    }
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// Strips control characters from the WinForms text but keeps the characters found in
        /// Environment.NewLine. If anything was stripped, the cleaned text is written back through
        /// Text. That raises TextChanged again, the second pass finds nothing to strip and takes
        /// the else branch. An edit is therefore marked unsaved once, on the pass where no
        /// filtering was needed.
        /// </summary>
        private void textBoxOld_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var text = new string(this.textBoxOld.Text.Where(ch => !char.IsControl(ch) || Environment.NewLine.Contains(ch)).ToArray());
                if (this.Text != text)
                {
                    this.Text = text;
                }
                else
                {
                    DataManager.Current.IsSaved = false;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// The text of whichever editor is active. Setting it replaces the whole content; in
        /// WinForms mode it also moves the caret to the start.
        /// </summary>
        public string Text
        {
            get
            {
                try
                {
                    return (this.IsLengthVisible ? this.writeControl.Text : this.textBoxOld.Text);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    if (this.IsLengthVisible)
                    {
                        // WPFコントロールは、Loadedイベントの前に呼ぶとエラーになる。
                        // 仕方がないので、Loadedイベントが来たら値を設定するようにして、エラーを抑止する。
                        if (this.writeControl.IsLoaded)
                        {
                            this.writeControl.Text = value;
                        }
                        else
                        {
                            // The handler detaches itself on first run so the deferred value is
                            // applied only once. If the text is set twice before Loaded, both
                            // handlers run in order and the later value remains.
                            RoutedEventHandler loaded = null;

                            // Loadedイベントで元に戻すため、直前のVisible値を記憶する。
                            var panelVisible = this.Visible;
                            loaded = (object sender, RoutedEventArgs e) =>
                            {
                                this.writeControl.Loaded -= loaded;
                                this.writeControl.Text = value;
                                this.Visible = panelVisible;
                            };
                            this.writeControl.Loaded += loaded;

                            // Host and panel are made visible and brought to the front so the WPF
                            // control can load and raise Loaded. The handler then restores only
                            // the panel's earlier Visible.
                            this.writeHost.Visible = true;
                            this.writeHost.BringToFront();
                            this.Visible = true;
                            this.BringToFront();
                        }
                    }
                    else
                    {
                        this.textBoxOld.Text = value;
                        this.textBoxOld.Select(0, 0);
                    }
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// Hides Control.Select so that focusing the panel moves keyboard focus into the active
        /// editor rather than the user control itself.
        /// </summary>
        public new void Select()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Focus();
                }
                else
                {
                    this.textBoxOld.Focus();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Selects a range in the active editor; index and length are passed through unchanged.
        /// </summary>
        public void Select(int index, int length)
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Select(index, length);
                }
                else
                {
                    this.textBoxOld.Select(index, length);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Undo()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Undo();
                }
                else
                {
                    this.textBoxOld.Undo();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Only the WPF editor is given a redo; in WinForms mode this does nothing.
        /// </summary>
        public void Redo()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Redo();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Cut()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Cut();
                }
                else
                {
                    this.textBoxOld.Cut();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Copy()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Copy();
                }
                else
                {
                    this.textBoxOld.Copy();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void Paste()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Paste();
                }
                else
                {
                    this.textBoxOld.Paste();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Assigning an empty string to SelectedText removes the selection; with nothing selected
        /// the text is unchanged.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.SelectedText = string.Empty;
                }
                else
                {
                    this.textBoxOld.SelectedText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Searches the whole text for str, case-sensitively, starting from the current selection,
        /// and wraps around once. Downward search starts just after the selection. With "abcabc"
        /// and "abc" selected at 0, the search starts at 3 and finds 3; if nothing follows, it
        /// restarts from the beginning. Upward search starts at the character before the selection.
        /// With the selection at 3 it calls LastIndexOf(str, 2) and finds 0; at index 0 it goes
        /// straight to a search from the end. A hit is selected, scrolled into view and focused; a
        /// miss shows the not-found message.
        /// </summary>
        public void Find(string str, bool isDown)
        {
            try
            {
                var index = (this.IsLengthVisible ? this.writeControl.textBox.SelectionStart : this.textBoxOld.SelectionStart);
                var length = (this.IsLengthVisible ? this.writeControl.textBox.SelectionLength : this.textBoxOld.SelectionLength);

                int hitIndex;
                if (isDown)
                {
                    hitIndex = this.Text.IndexOf(str, index + length);
                    if(hitIndex < 0)
                    {
                        hitIndex = this.Text.IndexOf(str);
                    }
                }
                else
                {
                    hitIndex = (index > 0 ? this.Text.LastIndexOf(str, index - 1) : -1);
                    if (hitIndex < 0)
                    {
                        hitIndex = this.Text.LastIndexOf(str);
                    }
                }

                if (hitIndex >= 0)
                {
                    if (this.IsLengthVisible)
                    {
                        this.writeControl.textBox.Select(hitIndex, str.Length);
                        this.writeControl.textBox.ScrollToLine(this.writeControl.textBox.GetLineIndexFromCharacterIndex(hitIndex));
                        this.writeControl.textBox.Focus();
                    }
                    else
                    {
                        this.textBoxOld.Select(hitIndex, str.Length);
                        this.textBoxOld.ScrollToCaret();
                        this.textBoxOld.Focus();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.SpecifiedTextWasNotFoundMessage);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Replaces the selection only when it equals str exactly, then moves on to the next match.
        /// The first call with nothing selected just finds the first match, and a second call
        /// replaces it and selects the following one.
        /// </summary>
        public void Replace(string str, string replacement, bool isDown)
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    if (this.writeControl.textBox.SelectedText == str)
                    {
                        this.writeControl.textBox.SelectedText = replacement;
                    }
                }
                else
                {
                    if (this.textBoxOld.SelectedText == str)
                    {
                        this.textBoxOld.SelectedText = replacement;
                    }
                }

                this.Find(str, isDown);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Replaces every occurrence and reports how many there were. The count is the removed
        /// length divided by the length of str: "aXbXc" with "X" gives (5 - 3) / 1 = 2. Occurrences
        /// are counted without overlap, as String.Replace does, so "aaa" with "aa" counts 1.
        /// </summary>
        public void ReplaceAll(string str, string replacement)
        {
            try
            {
                var text = this.Text;
                var count = (text.Length - text.Replace(str, string.Empty).Length) / str.Length;
                // Writing Text replaces the whole content. In WinForms mode the setter leaves the
                // caret at 0, and the lines below collapse any selection and scroll to the caret.
                this.Text = text.Replace(str, replacement);

                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.Select(this.writeControl.textBox.SelectionStart, 0);
                }
                else
                {
                    this.textBoxOld.Select(this.textBoxOld.SelectionStart, 0);
                    this.textBoxOld.ScrollToCaret();
                }

                // A count of 0 shows the not-found message instead of the completion message.
                if (count > 0)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.ReplaceAllCompletedMessageFormat, count));
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.SpecifiedTextWasNotFoundMessage);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void SelectAll()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.SelectAll();
                }
                else
                {
                    this.textBoxOld.SelectAll();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Replaces the selection, or inserts at the caret, with the dash string from EditorConfig.
        /// </summary>
        public void InsertDash()
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.textBox.SelectedText = EditorConfig.Current.DashString;
                }
                else
                {
                    this.textBoxOld.SelectedText = EditorConfig.Current.DashString;
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Forwarded only to the WPF editor; the WinForms box has no use for it.
        /// </summary>
        public void SetLengthDictionary(Dictionary<string, float> value)
        {
            try
            {
                this.writeControl.SetLengthDictionary(value);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Applied to both editors, so the setting survives a switch between them.
        /// </summary>
        public void SetWrapping(bool isWrap)
        {
            try
            {
                this.textBoxOld.WordWrap = isWrap;
                this.writeControl.SetWrapping(isWrap);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Takes a GDI font for both editors; WriteControl.SetFont handles its WPF side.
        /// </summary>
        public void SetFont(System.Drawing.Font gdiFont)
        {
            try
            {
                this.textBoxOld.Font = gdiFont;
                this.writeControl.SetFont(gdiFont);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Shifts every "[Timestamp[...]]" stamp in the text by delta and rewrites it in the given
        /// time code and frame unit. The lazy (.*?) makes two stamps on one line match separately.
        /// A stamp that PlayTime2.FromTimeString cannot parse (returns null) is left as it was.
        /// Stamps are parsed with the format EditorConfig holds when this runs, so it has to run
        /// while the config still has the format the stamps were written in.
        /// </summary>
        public void TimeCodeSetting(SeldaVex.TimeSpan delta, TimeCode timeCode, FrameUnit frameUnit)
        {
            try
            {
                var oldTimeCode = EditorConfig.Current.TimeCode;
                var regex = new Regex(@"\[Timestamp\[(.*?)\]\]");
                // The rewritten text goes through the Text setter, so the whole content is
                // replaced at once.
                this.Text = regex.Replace(this.Text, (Match match) =>
                {
                    var time = PlayTime2.FromTimeString(match.Groups[1].Value, oldTimeCode);
                    if (time == null)
                    {
                        return match.Value;
                    }
                    time.PlayTime += delta;
                    return @"[Timestamp[" + time.ToTimeString(timeCode, frameUnit) + @"]]";
                });
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// True when the active editor has a non-empty selection.
        /// </summary>
        public bool HasSelectedText
        {
            get
            {
                try
                {
                    return !string.IsNullOrEmpty(this.IsLengthVisible ? this.writeControl.textBox.SelectedText : this.textBoxOld.SelectedText);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return false;
                }
            }
        }
        
        public string SelectedText
        {
            get
            {
                try
                {
                    return (this.IsLengthVisible ? this.writeControl.textBox.SelectedText : this.textBoxOld.SelectedText);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return string.Empty;
                }
            }
        }
        
        public int SelectionStart
        {
            get
            {
                try
                {
                    return (this.IsLengthVisible ? this.writeControl.textBox.SelectionStart : this.textBoxOld.SelectionStart);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }
        
        public int SelectionLength
        {
            get
            {
                try
                {
                    return (this.IsLengthVisible ? this.writeControl.textBox.SelectionLength : this.textBoxOld.SelectionLength);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }

        /// <summary>
        /// Setting it copies the slots into the WPF editor, keeps the array, and relabels the ten
        /// submenus. Null is ignored and keeps the previous slots. Indices 0 to 9 are read, so the
        /// array needs at least ten entries.
        /// </summary>
        public string[] StringMemories
        {
            get
            {
                try
                {
                    return this.stringMemories;
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        return;
                    }

                    this.writeControl.SetStringMemories(value);
                    this.stringMemories = value;

                    // Labels one submenu with its stored string, or with the unregistered text
                    // when the slot is empty, and disables its insert item when empty. The
                    // mnemonic digit is (index + 1) % 10, so slots 1 to 9 get &1 to &9 and slot 10
                    // gets &0.
                    Action<ToolStripMenuItem, ToolStripMenuItem, int> act = (menuItem, insertMenuItem, index) =>
                    {
                        var str = this.stringMemories[index];
                        if (string.IsNullOrEmpty(str))
                        {
                            menuItem.Text = string.Format("{0} (&{1})", Properties.Resources.Unregistered, (index + 1) % 10);
                            insertMenuItem.Enabled = false;
                        }
                        else
                        {
                            menuItem.Text = string.Format("{0} (&{1})", str, (index + 1) % 10);
                            insertMenuItem.Enabled = true;
                        }
                    };

                    act(this.stringMemory1ToolStripMenuItem, this.insertStringMemory1ToolStripMenuItem, 0);
                    act(this.stringMemory2ToolStripMenuItem, this.insertStringMemory2ToolStripMenuItem, 1);
                    act(this.stringMemory3ToolStripMenuItem, this.insertStringMemory3ToolStripMenuItem, 2);
                    act(this.stringMemory4ToolStripMenuItem, this.insertStringMemory4ToolStripMenuItem, 3);
                    act(this.stringMemory5ToolStripMenuItem, this.insertStringMemory5ToolStripMenuItem, 4);
                    act(this.stringMemory6ToolStripMenuItem, this.insertStringMemory6ToolStripMenuItem, 5);
                    act(this.stringMemory7ToolStripMenuItem, this.insertStringMemory7ToolStripMenuItem, 6);
                    act(this.stringMemory8ToolStripMenuItem, this.insertStringMemory8ToolStripMenuItem, 7);
                    act(this.stringMemory9ToolStripMenuItem, this.insertStringMemory9ToolStripMenuItem, 8);
                    act(this.stringMemory10ToolStripMenuItem, this.insertStringMemory10ToolStripMenuItem, 9);
                }
                catch (Exception ex)
                {
                    SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Each insertStringMemoryN handler forwards slot N - 1 to InsertStringMemory; the register
        /// handlers below work the same way.
        /// </summary>
        private void insertStringMemory1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(0);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void insertStringMemory2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(1);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void insertStringMemory3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(2);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void insertStringMemory4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(3);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void insertStringMemory5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(4);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void insertStringMemory6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(5);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void insertStringMemory7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(6);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void insertStringMemory8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(7);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void insertStringMemory9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(8);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void insertStringMemory10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.InsertStringMemory(9);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts slot index at the caret of the active editor. In WinForms mode Paste(string)
        /// replaces any selection with the stored text without touching the clipboard.
        /// </summary>
        public void InsertStringMemory(int index)
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.InsertStringMemory(index);
                }
                else
                {
                    this.textBoxOld.Paste(this.stringMemories[index]);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void registerAsStringMemory1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(0);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void registerAsStringMemory2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(1);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void registerAsStringMemory3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(2);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void registerAsStringMemory4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(3);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void registerAsStringMemory5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(4);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void registerAsStringMemory6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(5);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void registerAsStringMemory7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(6);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void registerAsStringMemory8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(7);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        
        private void registerAsStringMemory9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(8);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void registerAsStringMemory10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.RegisterAsStringMemory(9);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Stores the active editor's selection in slot index. In WinForms mode it writes into the
        /// shared array and passes the whole array to DataManager for keeping; the WPF editor
        /// handles its own registration.
        /// </summary>
        public void RegisterAsStringMemory(int index)
        {
            try
            {
                if (this.IsLengthVisible)
                {
                    this.writeControl.RegisterAsStringMemory(index);
                }
                else
                {
                    this.stringMemories[index] = this.textBoxOld.SelectedText;
                    DataManager.Current.SetStringMemories(this.StringMemories);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Inserts a timestamp for the current title and shifted playback position into the
        /// WinForms box. It uses the same "[Timestamp[...]]" form that TimeCodeSetting later
        /// parses, in the time code and frame unit from EditorConfig.
        /// </summary>
        private void insertTimestampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var dshowControler = DshowControler.Current;
                var ec = EditorConfig.Current;
                var playTime = new PlayTime2(dshowControler.CurrentTitle, dshowControler.ShiftedCurrentPosition);
                var text = @"[Timestamp[" + playTime.ToTimeString(ec.TimeCode, ec.FrameUnit) + @"]]";
                this.textBoxOld.SelectedText = text;
                // Collapses the selection to its end so the caret sits after the inserted stamp.
                this.textBoxOld.Select(this.textBoxOld.SelectionStart + this.textBoxOld.SelectionLength, 0);
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Undo();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cut();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Copy();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Paste();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectAll();
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Starts the connector only if it exists and is not already running, so repeated calls do
        /// not start it twice. The name string and number are passed to Start unchanged.
        /// </summary>
        public void StartSpeechRecognition()
        {
            try
            {
                if (this.connector != null && !this.connector.IsStarted())
                {
                    this.connector.Start("おこ助", 12000);
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Stops the connector only when it is running, so extra calls are harmless.
        /// </summary>
        public void StopSpeechRecognition()
        {
            try
            {
                if (this.connector != null && this.connector.IsStarted())
                {
                    this.connector.Stop();
                }
            }
            catch (Exception ex)
            {
                SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Reloads the menu captions from this control's resources for the new language. Slots that
        /// hold a string keep it as their label; only empty slots get the localized unregistered
        /// text. StringMemories must have been set before this runs, because the slots are read.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Uses the same "(&N)" mnemonic format and (index + 1) % 10 digit as the
            // StringMemories setter.
            void act(ToolStripMenuItem menuItem, int index)
            {
                if (string.IsNullOrEmpty(this.stringMemories[index]))
                {
                    menuItem.Text = Properties.Resources.Unregistered + " (&" + ((index + 1) % 10).ToString() + ")";
                }
            }

            // A fresh ResourceManager reads the resources for the current UI culture. Each key is
            // the designer name of a menu item plus ".Text".
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WritePanel));
            this.copyToolStripMenuItem.Text = resources.GetString("copyToolStripMenuItem.Text");
            this.cutToolStripMenuItem.Text = resources.GetString("cutToolStripMenuItem.Text");
            this.insertStringMemory1ToolStripMenuItem.Text = resources.GetString("insertStringMemory1ToolStripMenuItem.Text");
            this.insertStringMemory2ToolStripMenuItem.Text = resources.GetString("insertStringMemory2ToolStripMenuItem.Text");
            this.insertStringMemory3ToolStripMenuItem.Text = resources.GetString("insertStringMemory3ToolStripMenuItem.Text");
            this.insertStringMemory4ToolStripMenuItem.Text = resources.GetString("insertStringMemory4ToolStripMenuItem.Text");
            this.insertStringMemory5ToolStripMenuItem.Text = resources.GetString("insertStringMemory5ToolStripMenuItem.Text");
            this.insertStringMemory6ToolStripMenuItem.Text = resources.GetString("insertStringMemory6ToolStripMenuItem.Text");
            this.insertStringMemory7ToolStripMenuItem.Text = resources.GetString("insertStringMemory7ToolStripMenuItem.Text");
            this.insertStringMemory8ToolStripMenuItem.Text = resources.GetString("insertStringMemory8ToolStripMenuItem.Text");
            this.insertStringMemory9ToolStripMenuItem.Text = resources.GetString("insertStringMemory9ToolStripMenuItem.Text");
            this.insertStringMemory10ToolStripMenuItem.Text = resources.GetString("insertStringMemory10ToolStripMenuItem.Text");
            this.insertTimestampToolStripMenuItem.Text = resources.GetString("insertTimestampToolStripMenuItem.Text");
            this.pasteToolStripMenuItem.Text = resources.GetString("pasteToolStripMenuItem.Text");
            this.registerAsStringMemory1ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory1ToolStripMenuItem.Text");
            this.registerAsStringMemory2ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory2ToolStripMenuItem.Text");
            this.registerAsStringMemory3ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory3ToolStripMenuItem.Text");
            this.registerAsStringMemory4ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory4ToolStripMenuItem.Text");
            this.registerAsStringMemory5ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory5ToolStripMenuItem.Text");
            this.registerAsStringMemory6ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory6ToolStripMenuItem.Text");
            this.registerAsStringMemory7ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory7ToolStripMenuItem.Text");
            this.registerAsStringMemory8ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory8ToolStripMenuItem.Text");
            this.registerAsStringMemory9ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory9ToolStripMenuItem.Text");
            this.registerAsStringMemory10ToolStripMenuItem.Text = resources.GetString("registerAsStringMemory10ToolStripMenuItem.Text");
            this.selectAllToolStripMenuItem.Text = resources.GetString("selectAllToolStripMenuItem.Text");
            this.stringMemoriesToolStripMenuItem.Text = resources.GetString("stringMemoriesToolStripMenuItem.Text");
            this.undoToolStripMenuItem.Text = resources.GetString("undoToolStripMenuItem.Text");

            act(this.stringMemory1ToolStripMenuItem, 0);
            act(this.stringMemory2ToolStripMenuItem, 1);
            act(this.stringMemory3ToolStripMenuItem, 2);
            act(this.stringMemory4ToolStripMenuItem, 3);
            act(this.stringMemory5ToolStripMenuItem, 4);
            act(this.stringMemory6ToolStripMenuItem, 5);
            act(this.stringMemory7ToolStripMenuItem, 6);
            act(this.stringMemory8ToolStripMenuItem, 7);
            act(this.stringMemory9ToolStripMenuItem, 8);
            act(this.stringMemory10ToolStripMenuItem, 9);
        }

        /// <summary>
        /// Releases the designer components, including the context menu, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It builds the context menu tree (timestamp, string memories
        /// with ten insert/register pairs, clipboard items) and attaches it to textBoxOld. It turns
        /// off the WinForms box's built-in shortcuts and wires each menu Click to the handlers
        /// above. It adds both editors to the panel and leaves writeHost without a child.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WritePanel));
            this.textBoxOld = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertTimestampToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stringMemoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertStringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerAsStringMemory10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeHost = new System.Windows.Forms.Integration.ElementHost();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxOld
            // 
            resources.ApplyResources(this.textBoxOld, "textBoxOld");
            this.textBoxOld.ContextMenuStrip = this.contextMenuStrip;
            this.textBoxOld.Name = "textBoxOld";
            this.textBoxOld.ShortcutsEnabled = false;
            this.textBoxOld.TextChanged += new System.EventHandler(this.textBoxOld_TextChanged);
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertTimestampToolStripMenuItem,
            this.toolStripSeparator1,
            this.stringMemoriesToolStripMenuItem,
            this.toolStripSeparator2,
            this.undoToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.selectAllToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // insertTimestampToolStripMenuItem
            // 
            resources.ApplyResources(this.insertTimestampToolStripMenuItem, "insertTimestampToolStripMenuItem");
            this.insertTimestampToolStripMenuItem.Name = "insertTimestampToolStripMenuItem";
            this.insertTimestampToolStripMenuItem.Click += new System.EventHandler(this.insertTimestampToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // stringMemoriesToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemoriesToolStripMenuItem, "stringMemoriesToolStripMenuItem");
            this.stringMemoriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stringMemory1ToolStripMenuItem,
            this.stringMemory2ToolStripMenuItem,
            this.stringMemory3ToolStripMenuItem,
            this.stringMemory4ToolStripMenuItem,
            this.stringMemory5ToolStripMenuItem,
            this.stringMemory6ToolStripMenuItem,
            this.stringMemory7ToolStripMenuItem,
            this.stringMemory8ToolStripMenuItem,
            this.stringMemory9ToolStripMenuItem,
            this.stringMemory10ToolStripMenuItem});
            this.stringMemoriesToolStripMenuItem.Name = "stringMemoriesToolStripMenuItem";
            // 
            // stringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory1ToolStripMenuItem, "stringMemory1ToolStripMenuItem");
            this.stringMemory1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory1ToolStripMenuItem,
            this.registerAsStringMemory1ToolStripMenuItem});
            this.stringMemory1ToolStripMenuItem.Name = "stringMemory1ToolStripMenuItem";
            // 
            // insertStringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory1ToolStripMenuItem, "insertStringMemory1ToolStripMenuItem");
            this.insertStringMemory1ToolStripMenuItem.Name = "insertStringMemory1ToolStripMenuItem";
            this.insertStringMemory1ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory1ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory1ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory1ToolStripMenuItem, "registerAsStringMemory1ToolStripMenuItem");
            this.registerAsStringMemory1ToolStripMenuItem.Name = "registerAsStringMemory1ToolStripMenuItem";
            this.registerAsStringMemory1ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory1ToolStripMenuItem_Click);
            // 
            // stringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory2ToolStripMenuItem, "stringMemory2ToolStripMenuItem");
            this.stringMemory2ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory2ToolStripMenuItem,
            this.registerAsStringMemory2ToolStripMenuItem});
            this.stringMemory2ToolStripMenuItem.Name = "stringMemory2ToolStripMenuItem";
            // 
            // insertStringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory2ToolStripMenuItem, "insertStringMemory2ToolStripMenuItem");
            this.insertStringMemory2ToolStripMenuItem.Name = "insertStringMemory2ToolStripMenuItem";
            this.insertStringMemory2ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory2ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory2ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory2ToolStripMenuItem, "registerAsStringMemory2ToolStripMenuItem");
            this.registerAsStringMemory2ToolStripMenuItem.Name = "registerAsStringMemory2ToolStripMenuItem";
            this.registerAsStringMemory2ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory2ToolStripMenuItem_Click);
            // 
            // stringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory3ToolStripMenuItem, "stringMemory3ToolStripMenuItem");
            this.stringMemory3ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory3ToolStripMenuItem,
            this.registerAsStringMemory3ToolStripMenuItem});
            this.stringMemory3ToolStripMenuItem.Name = "stringMemory3ToolStripMenuItem";
            // 
            // insertStringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory3ToolStripMenuItem, "insertStringMemory3ToolStripMenuItem");
            this.insertStringMemory3ToolStripMenuItem.Name = "insertStringMemory3ToolStripMenuItem";
            this.insertStringMemory3ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory3ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory3ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory3ToolStripMenuItem, "registerAsStringMemory3ToolStripMenuItem");
            this.registerAsStringMemory3ToolStripMenuItem.Name = "registerAsStringMemory3ToolStripMenuItem";
            this.registerAsStringMemory3ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory3ToolStripMenuItem_Click);
            // 
            // stringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory4ToolStripMenuItem, "stringMemory4ToolStripMenuItem");
            this.stringMemory4ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory4ToolStripMenuItem,
            this.registerAsStringMemory4ToolStripMenuItem});
            this.stringMemory4ToolStripMenuItem.Name = "stringMemory4ToolStripMenuItem";
            // 
            // insertStringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory4ToolStripMenuItem, "insertStringMemory4ToolStripMenuItem");
            this.insertStringMemory4ToolStripMenuItem.Name = "insertStringMemory4ToolStripMenuItem";
            this.insertStringMemory4ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory4ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory4ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory4ToolStripMenuItem, "registerAsStringMemory4ToolStripMenuItem");
            this.registerAsStringMemory4ToolStripMenuItem.Name = "registerAsStringMemory4ToolStripMenuItem";
            this.registerAsStringMemory4ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory4ToolStripMenuItem_Click);
            // 
            // stringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory5ToolStripMenuItem, "stringMemory5ToolStripMenuItem");
            this.stringMemory5ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory5ToolStripMenuItem,
            this.registerAsStringMemory5ToolStripMenuItem});
            this.stringMemory5ToolStripMenuItem.Name = "stringMemory5ToolStripMenuItem";
            // 
            // insertStringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory5ToolStripMenuItem, "insertStringMemory5ToolStripMenuItem");
            this.insertStringMemory5ToolStripMenuItem.Name = "insertStringMemory5ToolStripMenuItem";
            this.insertStringMemory5ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory5ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory5ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory5ToolStripMenuItem, "registerAsStringMemory5ToolStripMenuItem");
            this.registerAsStringMemory5ToolStripMenuItem.Name = "registerAsStringMemory5ToolStripMenuItem";
            this.registerAsStringMemory5ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory5ToolStripMenuItem_Click);
            // 
            // stringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory6ToolStripMenuItem, "stringMemory6ToolStripMenuItem");
            this.stringMemory6ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory6ToolStripMenuItem,
            this.registerAsStringMemory6ToolStripMenuItem});
            this.stringMemory6ToolStripMenuItem.Name = "stringMemory6ToolStripMenuItem";
            // 
            // insertStringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory6ToolStripMenuItem, "insertStringMemory6ToolStripMenuItem");
            this.insertStringMemory6ToolStripMenuItem.Name = "insertStringMemory6ToolStripMenuItem";
            this.insertStringMemory6ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory6ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory6ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory6ToolStripMenuItem, "registerAsStringMemory6ToolStripMenuItem");
            this.registerAsStringMemory6ToolStripMenuItem.Name = "registerAsStringMemory6ToolStripMenuItem";
            this.registerAsStringMemory6ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory6ToolStripMenuItem_Click);
            // 
            // stringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory7ToolStripMenuItem, "stringMemory7ToolStripMenuItem");
            this.stringMemory7ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory7ToolStripMenuItem,
            this.registerAsStringMemory7ToolStripMenuItem});
            this.stringMemory7ToolStripMenuItem.Name = "stringMemory7ToolStripMenuItem";
            // 
            // insertStringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory7ToolStripMenuItem, "insertStringMemory7ToolStripMenuItem");
            this.insertStringMemory7ToolStripMenuItem.Name = "insertStringMemory7ToolStripMenuItem";
            this.insertStringMemory7ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory7ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory7ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory7ToolStripMenuItem, "registerAsStringMemory7ToolStripMenuItem");
            this.registerAsStringMemory7ToolStripMenuItem.Name = "registerAsStringMemory7ToolStripMenuItem";
            this.registerAsStringMemory7ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory7ToolStripMenuItem_Click);
            // 
            // stringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory8ToolStripMenuItem, "stringMemory8ToolStripMenuItem");
            this.stringMemory8ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory8ToolStripMenuItem,
            this.registerAsStringMemory8ToolStripMenuItem});
            this.stringMemory8ToolStripMenuItem.Name = "stringMemory8ToolStripMenuItem";
            // 
            // insertStringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory8ToolStripMenuItem, "insertStringMemory8ToolStripMenuItem");
            this.insertStringMemory8ToolStripMenuItem.Name = "insertStringMemory8ToolStripMenuItem";
            this.insertStringMemory8ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory8ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory8ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory8ToolStripMenuItem, "registerAsStringMemory8ToolStripMenuItem");
            this.registerAsStringMemory8ToolStripMenuItem.Name = "registerAsStringMemory8ToolStripMenuItem";
            this.registerAsStringMemory8ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory8ToolStripMenuItem_Click);
            // 
            // stringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory9ToolStripMenuItem, "stringMemory9ToolStripMenuItem");
            this.stringMemory9ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory9ToolStripMenuItem,
            this.registerAsStringMemory9ToolStripMenuItem});
            this.stringMemory9ToolStripMenuItem.Name = "stringMemory9ToolStripMenuItem";
            // 
            // insertStringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory9ToolStripMenuItem, "insertStringMemory9ToolStripMenuItem");
            this.insertStringMemory9ToolStripMenuItem.Name = "insertStringMemory9ToolStripMenuItem";
            this.insertStringMemory9ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory9ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory9ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory9ToolStripMenuItem, "registerAsStringMemory9ToolStripMenuItem");
            this.registerAsStringMemory9ToolStripMenuItem.Name = "registerAsStringMemory9ToolStripMenuItem";
            this.registerAsStringMemory9ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory9ToolStripMenuItem_Click);
            // 
            // stringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.stringMemory10ToolStripMenuItem, "stringMemory10ToolStripMenuItem");
            this.stringMemory10ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertStringMemory10ToolStripMenuItem,
            this.registerAsStringMemory10ToolStripMenuItem});
            this.stringMemory10ToolStripMenuItem.Name = "stringMemory10ToolStripMenuItem";
            // 
            // insertStringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.insertStringMemory10ToolStripMenuItem, "insertStringMemory10ToolStripMenuItem");
            this.insertStringMemory10ToolStripMenuItem.Name = "insertStringMemory10ToolStripMenuItem";
            this.insertStringMemory10ToolStripMenuItem.Click += new System.EventHandler(this.insertStringMemory10ToolStripMenuItem_Click);
            // 
            // registerAsStringMemory10ToolStripMenuItem
            // 
            resources.ApplyResources(this.registerAsStringMemory10ToolStripMenuItem, "registerAsStringMemory10ToolStripMenuItem");
            this.registerAsStringMemory10ToolStripMenuItem.Name = "registerAsStringMemory10ToolStripMenuItem";
            this.registerAsStringMemory10ToolStripMenuItem.Click += new System.EventHandler(this.registerAsStringMemory10ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // undoToolStripMenuItem
            // 
            resources.ApplyResources(this.undoToolStripMenuItem, "undoToolStripMenuItem");
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // writeHost
            // 
            resources.ApplyResources(this.writeHost, "writeHost");
            this.writeHost.Name = "writeHost";
            this.writeHost.Child = null;
            // 
            // WritePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.writeHost);
            this.Controls.Add(this.textBoxOld);
            this.Name = "WritePanel";
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Pauses playback when the DirectShow filter is running and starts it in any other state;
        /// both F11 handlers share this toggle.
        /// </summary>
        private void playOrPause()
        {
            if (DshowControler.Current.FilterState == EnumFilterState.Running)
            {
                Editor.Current.Pause(this, EventArgs.Empty);
            }
            else
            {
                Editor.Current.Play(this, EventArgs.Empty);
            }
        }
    }
}
