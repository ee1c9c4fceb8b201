/*
 * Drives a WPF text editing pane: it measures each line of the bound TextBox into a column of rows
 * that show a weighted line length, sizes the scrollable content, and offers commands to insert a
 * playback timestamp or one of ten stored snippets. Initialize must be given the TextBox before
 * anything is measured, because every update returns early while it is unset; Initialize2 then
 * hooks the editor's language change. Property setters go through NotifyPropertyChanged, which
 * raises PropertyChanged and reruns whichever height or length calculation the changed property
 * affects. TextBox_TextChanged patches only the rows of the edited logical lines, locating them
 * through the oldText snapshot, while other triggers rebuild the whole row list in UpdateLengths.
 * Each WriteLengthViewModel row stands for one visual line: the first visual line of a logical
 * line carries its length, and wrapped continuation rows carry -1.
 */
namespace ObneVel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using ZaltaLix;
    using SyveRex;
    using BrariDex;
    using SeldaVex;

    public class WriteControlViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by Initialize; UpdateContentHeight, UpdateLengths and TextBox_TextChanged do
        /// nothing while it is null.
        /// </summary>
        private System.Windows.Controls.TextBox textBox;
        /// <summary>
        /// Text as of the last row rebuild; TextBox_TextChanged maps change offsets into it to find
        /// which existing rows belong to the edited logical lines.
        /// </summary>
        private string oldText;
        
        public WriteControlViewModel()
        {
            this.oldText = string.Empty;
            // Ten empty slots; assigning through the property also builds StringMemoryHeaders
            // while InsertStringMemoryCommand is still null.
            this.StringMemories = Enumerable.Range(0, 10).Select(i => string.Empty).ToArray();
        }

        public void Initialize(System.Windows.Controls.TextBox textBox)
        {
            try
            {
                // The field must be set before the two updates below, which return early while it
                // is null.
                this.textBox = textBox;
                // Baseline for the first incremental update in TextBox_TextChanged.
                this.oldText = textBox.Text;

                this.UpdateContentHeight();
                this.UpdateLengths();

                // Replaces the selection with a [Timestamp[...]] marker built from the current
                // title and shifted playback position, formatted with the configured time code and
                // frame unit.
                this.InsertTimestampCommand = new RelayCommand(
                    parameter =>
                    {
                        var dsc = DshowControler.Current;
                        var ec = EditorConfig.Current;
                        var playTime = new PlayTime2(
                            dsc.CurrentTitle,
                            dsc.ShiftedCurrentPosition);
                        var timestampString = "[Timestamp[" + playTime.ToTimeString(ec.TimeCode, ec.FrameUnit) + "]]";
                        textBox.SelectedText = timestampString;
                        // Setting SelectedText leaves the inserted text selected, so this
                        // collapses the selection to a caret just after it.
                        textBox.Select(textBox.SelectionStart + textBox.SelectionLength, 0);
                    },
                    null);

                // The command parameter is a slot index given as text; anything that does not
                // parse as an integer or falls outside 0 to 9 throws.
                this.InsertStringMemoryCommand = new RelayCommand(
                    parameter =>
                    {
                        textBox.SelectedText = this.StringMemories[int.Parse(parameter.ToString())];
                        textBox.Select(textBox.SelectionStart + textBox.SelectionLength, 0);
                    },
                    parameter => 
                    {
                        // Enabled only when the addressed slot holds text; NotifyPropertyChanged
                        // calls RaiseCanExecuteChanged when the memories change so this is
                        // evaluated again.
                        return (!string.IsNullOrEmpty(this.StringMemories[int.Parse(parameter.ToString())]));
                    });

                this.RegisterAsStringMemoryCommand = new RelayCommand(
                    parameter =>
                    {
                        // An empty selection empties the slot, which makes the insert command's
                        // check above false for it.
                        this.StringMemories[int.Parse(parameter.ToString())] = textBox.SelectedText;
                        DataManager.Current.SetStringMemories(this.StringMemories);
                    },
                    null);
            }
            catch (Exception ex)
            {
                // Exceptions are shown through ErrMsg and not rethrown, so a failure partway
                // leaves the commands not yet created unset.
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Subscribes to language changes and raises Language once so bindings read the current
        /// value; calling it twice subscribes twice.
        /// </summary>
        public void Initialize2()
        {
            EditorConfig.Current.LanguageChanged += OnLanguageChanged;
            this.NotifyPropertyChanged("Language");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged first, then reruns the calculations that depend on the named
        /// property; names with no case, such as LengthDictionary or ContentHeight, only raise the
        /// event.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            try
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }

                switch (propertyName)
                {
                    // Font and wrapping change the line height and the visual line count, so both
                    // the content height and the full row list are rebuilt.
                    case "FontFamily":
                    case "FontSize":
                    case "Wrapping":
                        this.UpdateContentHeight();
                        this.UpdateLengths();
                        break;
                    // ControlHeight is the lower bound for ContentHeight, so only the height
                    // depends on it.
                    case "ControlHeight":
                        this.UpdateContentHeight();
                        break;
                    // Turning lengths on rebuilds all rows; turning them off makes UpdateLengths
                    // set LengthViewModels to null.
                    case "IsLengthVisible":
                        this.UpdateLengths();
                        break;
                    case "StringMemories":
                        // Each header is the slot's text, or the Unregistered resource when empty,
                        // followed by " (_N)" with N = (i + 1) % 10, so slot 0 shows _1 and slot 9
                        // shows _0.
                        this.StringMemoryHeaders = this.StringMemories.Select((str, i) => (string.IsNullOrEmpty(str) ? Properties.Resources.Unregistered : str) + " (_" + ((i + 1) % 10) + ")").ToArray();

                        // Null when StringMemories is assigned from the constructor, before
                        // Initialize creates the command.
                        if (this.InsertStringMemoryCommand != null)
                        {
                            this.InsertStringMemoryCommand.RaiseCanExecuteChanged();
                        }
                        
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// With wrapping, the visual line count depends on the width, so a size change recomputes
        /// the height and rebuilds all rows.
        /// </summary>
        public void TextBox_SizeChanged()
        {
            try
            {
                this.UpdateContentHeight();
                this.UpdateLengths();
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Updates LengthViewModels for the given edits instead of rebuilding: it removes the rows
        /// of every logical line the edits touched in oldText and inserts freshly measured rows for
        /// the logical lines around the edits in the current text. Work is done in whole logical
        /// lines, so a wrapped paragraph is always replaced as a unit.
        /// </summary>
        public void TextBox_TextChanged(ICollection<System.Windows.Controls.TextChange> changes)
        {
            try
            {
                // Without a TextBox or length table there is nothing to measure, and oldText is
                // left as it was.
                if (this.textBox == null || this.LengthDictionary == null)
                {
                    return;
                }

                this.UpdateContentHeight();

                // While hidden, the rows are dropped and oldText is not refreshed; turning lengths
                // back on runs the full UpdateLengths, which resets it.
                if (!this.IsLengthVisible)
                {
                    this.LengthViewModels = null;
                    return;
                }

                // Row indexes to delete, counted in the old row list.
                var refreshLineIndexes = new List<int>();
                // Visual line indexes to re-measure in the current text; both lists skip
                // duplicates when edits overlap.
                var refreshLineIndexesFromOffset = new List<int>();
                // Net characters added by the changes already processed; it shifts each change's
                // offset between the old and the new text.
                var lengthOffset = 0;
                // With NoWrap this counts NewLine-separated segments, so text ending in a line
                // break counts an extra empty line: a, break, b, break gives 3. With wrapping it
                // is the TextBox's visual line count.
                var lineCount = (this.Wrapping == TextWrapping.NoWrap) ? this.textBox.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None).Length : this.textBox.LineCount;
                foreach (var change in changes)
                {
                    // With no rows there is nothing to remove, but new rows are still inserted
                    // below.
                    if (this.LengthViewModels.Count > 0)
                    {
                        var changeLineIndexFrom = 0;
                        var changeLineIndexTo = 0;
                        if ((change.Offset - lengthOffset) > 0)
                        {
                            changeLineIndexFrom = this.oldText.Substring(0, change.Offset - lengthOffset).Split(new string[] { System.Environment.NewLine, "\n", "\r" }, StringSplitOptions.None).Length - 1;
                        }
                        // Same for the end of the removed range, so a deletion spanning breaks
                        // covers every old logical line it touched.
                        if ((change.Offset + change.RemovedLength - lengthOffset) > 0)
                        {
                            changeLineIndexTo = this.oldText.Substring(0, change.Offset + change.RemovedLength - lengthOffset).Split(new string[] { System.Environment.NewLine, "\n", "\r" }, StringSplitOptions.None).Length - 1;
                        }

                        var refreshIndexFrom = -1;
                        var refreshIndexTo = -1;
                        for (int lineIndex = 0, i = 0; lineIndex <= changeLineIndexTo + 1 && i < this.LengthViewModels.Count; i++)
                        {
                            if ((refreshIndexFrom < 0) && (lineIndex == changeLineIndexFrom))
                            {
                                refreshIndexFrom = i;
                            }
                            if (refreshIndexTo < 0)
                            {
                                if (lineIndex == changeLineIndexTo + 1)
                                {
                                    refreshIndexTo = i - 1;
                                }
                                else if (i >= this.LengthViewModels.Count - 1)
                                {
                                    refreshIndexTo = i;
                                }
                            }

                            if ((i < this.LengthViewModels.Count - 1) && (this.LengthViewModels[i + 1].LineLength >= 0))
                            {
                                lineIndex++;
                            }
                        }

                        // These indexes refer to the old list; they are removed together after
                        // every change has been read.
                        for (int i = refreshIndexFrom; i <= refreshIndexTo; i++)
                        {
                            if (!refreshLineIndexes.Contains(i))
                            {
                                refreshLineIndexes.Add(i);
                            }
                        }
                    }

                    var refreshIndexFrom2 = 0;
                    if ((change.Offset + lengthOffset) > 0)
                    {
                        var lastIndex = this.textBox.Text.Substring(0, change.Offset + lengthOffset).LastIndexOfAny(new char[] { '\n', '\r' });    // RemoveTimestamp後に挿入している場合があるのでChange.Offsetではない
                        if (lastIndex >= 0)
                        {
                            refreshIndexFrom2 = this.textBox.GetLineIndexFromCharacterIndex(lastIndex + 1);
                        }
                    }

                    // End is the visual line holding the next line break after the inserted text,
                    // or the last line when the edit reaches the final logical line.
                    var refreshIndexTo2 = lineCount - 1;
                    if ((this.textBox.Text.Length - (change.Offset + change.AddedLength + lengthOffset)) > 0)
                    {
                        var nextIndex = this.textBox.Text.IndexOfAny(new char[] { '\n', '\r' }, change.Offset + change.AddedLength + lengthOffset);
                        if (nextIndex >= 0)
                        {
                            refreshIndexTo2 = this.textBox.GetLineIndexFromCharacterIndex(nextIndex);
                        }
                    }

                    for (int i = refreshIndexFrom2; i <= refreshIndexTo2; i++)
                    {
                        if (!refreshLineIndexesFromOffset.Contains(i))
                        {
                            refreshLineIndexesFromOffset.Add(i);
                        }
                    }

                    // Keeps the running offset in step for the next change in the collection.
                    lengthOffset -= change.RemovedLength;
                    lengthOffset += change.AddedLength;
                }

                // Removing from the highest index down keeps the lower indexes valid while
                // deleting.
                refreshLineIndexes.Sort();
                refreshLineIndexes.Reverse();
                foreach (var index in refreshLineIndexes)
                {
                    this.LengthViewModels.RemoveAt(index);
                }

                // Rows are inserted in ascending order, so each one lands at its visual line index
                // once the rows before it are in place.
                refreshLineIndexesFromOffset.Sort();
                var lineHeight = this.LineHeight;
                // Declared outside the loop so that continuation rows reuse the length, and
                // therefore the color, measured at the first row of their logical line.
                var calculatedLength = 0f;
                // i counts the visual lines of the current logical line: the first row sets it to
                // the number of visual lines joined, and each row decrements it, so rows reached
                // while i is above 0 become continuation rows. A logical line wrapped over 3
                // visual lines yields one measured row and then two rows of -1.
                for (int index = 0, i = 0; index < refreshLineIndexesFromOffset.Count; index++)
                {
                    var refreshLineIndex = refreshLineIndexesFromOffset[index];

                    var newLength = new WriteLengthViewModel();
                    if (i <= 0)
                    {
                        // Joins visual lines until one ends in a line break, rebuilding the whole
                        // logical line from its wrapped pieces.
                        var lineText = string.Empty;
                        for (; (!lineText.Contains("\n")) && (!lineText.Contains("\r")) && ((refreshLineIndex + i) < lineCount); i++)// LineBreakなしの場合があるのでforの条件にもlineCountを入れている
                        {
                            lineText += this.textBox.GetLineText(refreshLineIndex + i);
                        }
                        // Line breaks and timestamp markers do not count toward the length.
                        lineText = lineText.Replace("\n", string.Empty).Replace("\r", string.Empty);

                        var timestampRegex = new Regex("\\[Timestamp\\[.*?\\]\\]");
                        lineText = timestampRegex.Replace(lineText, string.Empty);
                        calculatedLength = 0f;
                        var calculatedStringIndex = 0;
                        // One alternation of all escaped dictionary keys; at each position the
                        // first key, in dictionary order, that matches wins.
                        var lengthRegex = new Regex("(" + string.Join("|", this.LengthDictionary.Select(p => Regex.Escape(p.Key))) + ")");
                        foreach (Match match in lengthRegex.Matches(lineText))
                        {
                            // Each match counts its dictionary weight instead of its characters,
                            // and unmatched characters between matches count 1 each. With weight
                            // 0.5 for ab, the text xaby gives 1 + 0.5 + 1 = 2.5.
                            calculatedLength += match.Index - calculatedStringIndex + this.LengthDictionary[match.Value];
                            calculatedStringIndex = match.Index + match.Length;
                        }
                        calculatedLength += lineText.Length - calculatedStringIndex;

                        newLength.LineLength = calculatedLength;
                    }
                    else
                    {
                        // -1 marks a wrapped continuation row, which WriteLengthViewModel shows as
                        // +.
                        newLength.LineLength = -1;
                    }

                    var ec = EditorConfig.Current;
                    // The BarriorFreeEditorForLibrary edition marks nothing. Otherwise the row is magenta above the
                    // larger limit and yellow above the smaller one. For example, with limits 16
                    // and 13, a length of 14 gives yellow and 17 gives magenta.
                    if (ec.Edition == EnumEdition.BarriorFreeEditorForLibrary) { newLength.Background = null; }
                    else if (calculatedLength > Math.Max(ec.MaxLengthALine, ec.MaxLengthAVerticalLine)) { newLength.Background = Brushes.Magenta; }
                    else if (calculatedLength > Math.Min(ec.MaxLengthALine, ec.MaxLengthAVerticalLine)) { newLength.Background = Brushes.Yellow; }
                    else { newLength.Background = null; }

                    // Every row gets the height of one text line as given by LineHeight.
                    newLength.Height = lineHeight;
                    this.LengthViewModels.Insert(refreshLineIndex, newLength);
                    i--;
                }
                // The new snapshot is the base for the next call.
                this.oldText = this.textBox.Text;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Height of one text line: the TextBox's font size times its font family's line spacing,
        /// for example 16 × 1.2 = 19.2. It reads the TextBox, not this model's FontSize and
        /// FontFamily, and is 0 before Initialize.
        /// </summary>
        private double LineHeight
        {
            get
            {
                try
                {
                    if (this.textBox == null)
                    {
                        return 0;
                    }

                    return this.textBox.FontSize * this.textBox.FontFamily.LineSpacing;
                }
                catch (Exception ex)
                {
                    ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds every row from scratch: for each logical line it joins the visual lines,
        /// measures the joined text once and emits one row per visual line, the first with the
        /// length and the rest with -1. The result replaces LengthViewModels as a new collection,
        /// which raises its change.
        /// </summary>
        private void UpdateLengths()
        {
            try
            {
                if (this.textBox == null || this.LengthDictionary == null)
                {
                    return;
                }

                if (!this.IsLengthVisible)
                {
                    this.LengthViewModels = null;
                    return;
                }

                var viewModels = new List<WriteLengthViewModel>();
                var lineHeight = this.LineHeight;
                var lineIndex = 0;
                var lineCount = (this.Wrapping == TextWrapping.NoWrap) ? this.textBox.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None).Length : this.textBox.LineCount;
                while (lineIndex < lineCount)
                {
                    var lineText = string.Empty;
                    // j ends as the number of visual lines that make up this logical line.
                    int j;
                    for (j = 0; (!lineText.Contains("\n")) && (!lineText.Contains("\r")) && ((lineIndex + j) < lineCount); j++) // LineBreakなしの場合があるのでforの条件にもlineCountを入れている
                    {
                        lineText += this.textBox.GetLineText(lineIndex + j);
                    }
                    lineText = lineText.Replace("\n", string.Empty).Replace("\r", string.Empty);

                    var timestampRegex = new Regex("\\[Timestamp\\[.*?\\]\\]");
                    lineText = timestampRegex.Replace(lineText, string.Empty);
                    var calculatedLength = 0f;
                    var calculatedStringIndex = 0;
                    // Scans left to right: at each position the first dictionary key, in
                    // enumeration order, that the remaining text starts with is consumed at its
                    // weight; otherwise one character counts 1. With weight 0.5 for ab, xaby gives
                    // 1 + 0.5 + 1 = 2.5.
                    while (calculatedStringIndex < lineText.Length)
                    {
                        var valuePair = this.LengthDictionary.FirstOrDefault(p => lineText.Substring(calculatedStringIndex).StartsWith(p.Key));
                        // Dictionary keys cannot be null, so the default pair means that no key
                        // matched here.
                        if (valuePair.Equals(default(KeyValuePair<string, float>)))
                        {
                            calculatedLength++;
                            calculatedStringIndex++;
                        }
                        else
                        {
                            calculatedLength += valuePair.Value;
                            calculatedStringIndex += valuePair.Key.Length;
                        }
                    }

                    // One row per visual line of this logical line; lineIndex advances with each
                    // row, so the outer loop resumes after the last visual line consumed.
                    for (int k = 0; k < j; k++)
                    {
                        var newLength = new WriteLengthViewModel();
                        if (k <= 0)
                        {
                            newLength.LineLength = calculatedLength;
                        }
                        else
                        {
                            newLength.LineLength = -1;
                        }

                        var ec = EditorConfig.Current;
                        // Every row of the logical line, continuation rows included, is colored
                        // from the length of the whole line.
                        if (ec.Edition == EnumEdition.BarriorFreeEditorForLibrary) { newLength.Background = null; }
                        else if (calculatedLength > Math.Max(ec.MaxLengthALine, ec.MaxLengthAVerticalLine)) { newLength.Background = Brushes.Magenta; }
                        else if (calculatedLength > Math.Min(ec.MaxLengthALine, ec.MaxLengthAVerticalLine)) { newLength.Background = Brushes.Yellow; }
                        else { newLength.Background = null; }

                        newLength.Height = lineHeight;
                        viewModels.Add(newLength);
                        lineIndex++;
                    }
                }
                this.LengthViewModels = new ObservableCollection<WriteLengthViewModel>(viewModels);
                // Snapshot used by the next incremental update.
                this.oldText = this.textBox.Text;
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ContentHeight is the line height times the line count, but never less than
        /// ControlHeight; at 19.2 per line, 30 lines give 576, while 10 lines give 192 and fall
        /// back to a ControlHeight of 400.
        /// </summary>
        private void UpdateContentHeight()
        {
            try
            {
                if (this.textBox == null)
                {
                    return;
                }

                var lineCount = (this.Wrapping == TextWrapping.NoWrap) ? this.textBox.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None).Length : this.textBox.LineCount;
                ContentHeight = Math.Max(LineHeight * lineCount, ControlHeight);
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private System.Windows.Media.FontFamily _FontFamily;
        /// <summary>
        /// Like most setters here, it raises a change only when the value differs, and
        /// NotifyPropertyChanged then runs any dependent recalculation.
        /// </summary>
        public System.Windows.Media.FontFamily FontFamily
        {
            get
            {
                return this._FontFamily;
            }

            set
            {
                if (value != this._FontFamily)
                {
                    this._FontFamily = value;
                    this.NotifyPropertyChanged("FontFamily");
                }
            }
        }

        private double _FontSize;
        public double FontSize
        {
            get
            {
                return this._FontSize;
            }

            set
            {
                if (value != this._FontSize)
                {
                    this._FontSize = value;
                    this.NotifyPropertyChanged("FontSize");
                }
            }
        }

        private TextWrapping _Wrapping;
        public TextWrapping Wrapping
        {
            get
            {
                return this._Wrapping;
            }

            set
            {
                if (value != this._Wrapping)
                {
                    this._Wrapping = value;
                    this.NotifyPropertyChanged("Wrapping");
                }
            }
        }

        private double _ControlHeight;
        public double ControlHeight
        {
            get
            {
                return this._ControlHeight;
            }

            set
            {
                if (value != this._ControlHeight)
                {
                    this._ControlHeight = value;
                    this.NotifyPropertyChanged("ControlHeight");
                }
            }
        }

        private double _ContentHeight;
        /// <summary>
        /// Output only, set by UpdateContentHeight; NotifyPropertyChanged has no case for it, so
        /// setting it triggers no further recalculation.
        /// </summary>
        public double ContentHeight
        {
            get
            {
                return this._ContentHeight;
            }

            set
            {
                if (value != this._ContentHeight)
                {
                    this._ContentHeight = value;
                    this.NotifyPropertyChanged("ContentHeight");
                }
            }
        }

        private ObservableCollection<WriteLengthViewModel> _LengthViewModels;
        /// <summary>
        /// One row per visual line, or null while lengths are hidden; TextBox_TextChanged edits it
        /// in place and UpdateLengths replaces it.
        /// </summary>
        public ObservableCollection<WriteLengthViewModel> LengthViewModels
        {
            get
            {
                return this._LengthViewModels;
            }

            set
            {
                if (value != this._LengthViewModels)
                {
                    this._LengthViewModels = value;
                    this.NotifyPropertyChanged("LengthViewModels");
                }
            }
        }

        private bool _IsLengthVisible;
        public bool IsLengthVisible
        {
            get
            {
                return this._IsLengthVisible;
            }

            set
            {
                if (value != this._IsLengthVisible)
                {
                    this._IsLengthVisible = value;
                    this.NotifyPropertyChanged("IsLengthVisible");
                }
            }
        }

        private string[] _StringMemories;
        /// <summary>
        /// Unlike most setters, there is no equality check, so reassigning the same array still
        /// rebuilds the headers.
        /// </summary>
        public string[] StringMemories
        {
            get
            {
                return this._StringMemories;
            }

            set
            {
                this._StringMemories = value;
                this.NotifyPropertyChanged("StringMemories");
            }
        }

        private string[] _StringMemoryHeaders;
        public string[] StringMemoryHeaders
        {
            get
            {
                return this._StringMemoryHeaders;
            }

            set
            {
                this._StringMemoryHeaders = value;
                this.NotifyPropertyChanged("StringMemoryHeaders");
            }
        }

        private Dictionary<string, float> _LengthDictionary;
        /// <summary>
        /// Maps a string to the length weight it counts for; characters not covered count 1.
        /// Setting it does not rebuild the rows, since NotifyPropertyChanged has no case for it.
        /// </summary>
        public Dictionary<string, float> LengthDictionary
        {
            get
            {
                return this._LengthDictionary;
            }

            set
            {
                if (value != this._LengthDictionary)
                {
                    this._LengthDictionary = value;
                    this.NotifyPropertyChanged("LengthDictionary");
                }
            }
        }

        private RelayCommand _InsertTimestampCommand;
        public RelayCommand InsertTimestampCommand
        {
            get
            {
                return this._InsertTimestampCommand;
            }

            set
            {
                if (value != this._InsertTimestampCommand)
                {
                    this._InsertTimestampCommand = value;
                    this.NotifyPropertyChanged("InsertTimestampCommand");
                }
            }
        }

        private RelayCommand _InsertStringMemoryCommand;
        public RelayCommand InsertStringMemoryCommand
        {
            get
            {
                return this._InsertStringMemoryCommand;
            }

            set
            {
                if (value != this._InsertStringMemoryCommand)
                {
                    this._InsertStringMemoryCommand = value;
                    this.NotifyPropertyChanged("InsertStringMemoryCommand");
                }
            }
        }

        private RelayCommand _RegisterAsStringMemoryCommand;
        public RelayCommand RegisterAsStringMemoryCommand
        {
            get
            {
                return this._RegisterAsStringMemoryCommand;
            }

            set
            {
                if (value != this._RegisterAsStringMemoryCommand)
                {
                    this._RegisterAsStringMemoryCommand = value;
                    this.NotifyPropertyChanged("RegisterAsStringMemoryCommand");
                }
            }
        }

        /// <summary>
        /// Read-only pass-through to the editor configuration; change notification comes from
        /// OnLanguageChanged.
        /// </summary>
        public string Language
        {
            get
            {
                return EditorConfig.Current.Language;
            }
        }

        /// <summary>
        /// Raising StringMemories again rebuilds the headers, so empty slots read the Unregistered
        /// resource text anew.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            this.NotifyPropertyChanged("Language");
            this.NotifyPropertyChanged("StringMemories");
        }
    }

    /// <summary>
    /// One row of the length column: the measured length, its display text, a highlight brush and a
    /// height.
    /// </summary>
    public class WriteLengthViewModel : INotifyPropertyChanged
    {
        public WriteLengthViewModel()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Keeps LineLengthText in step with LineLength: positive lengths show one decimal, so 14
        /// shows 14.0; 0 shows nothing; and negative values, used for continuation rows, show +.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            try
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }

                switch (propertyName)
                {
                    case "LineLength":
                        if (this.LineLength > 0)
                        {
                            this.LineLengthText = this.LineLength.ToString("F1");
                        }
                        else if (this.LineLength == 0)
                        {
                            this.LineLengthText = string.Empty;
                        }
                        else
                        {
                            this.LineLengthText = "+";
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private double _LineLength;
        /// <summary>
        /// A new row starts at 0 and the setter ignores equal values, so assigning 0 raises nothing
        /// and LineLengthText stays null.
        /// </summary>
        public double LineLength
        {
            get
            {
                return this._LineLength;
            }

            set
            {
                if (value != this._LineLength)
                {
                    this._LineLength = value;
                    this.NotifyPropertyChanged("LineLength");
                }
            }
        }

        private string _LineLengthText;
        public string LineLengthText
        {
            get
            {
                return this._LineLengthText;
            }

            set
            {
                if (value != this._LineLengthText)
                {
                    this._LineLengthText = value;
                    this.NotifyPropertyChanged("LineLengthText");
                }
            }
        }

        private Brush _Background;
        /// <summary>
        /// Null means the row has no highlight.
        /// </summary>
        public Brush Background
        {
            get
            {
                return this._Background;
            }

            set
            {
                if (value != this._Background)
                {
                    this._Background = value;
                    this.NotifyPropertyChanged("Background");
                }
            }
        }

        private double _Height;
        public double Height
        {
            get
            {
                return this._Height;
            }

            set
            {
                if (value != this._Height)
                {
                    this._Height = value;
                    this.NotifyPropertyChanged("Height");
                }
            }
        }
    }
}
