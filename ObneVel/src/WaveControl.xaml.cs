/*
 * Draws an audio waveform with subtitle-span rectangles over it and turns mouse and thumb gestures
 * into timing edits in a WPF user control. The public methods load samples from a canonical WAVE
 * file, add, clear, select and reposition the span rectangles, and pass time and edit settings
 * through to the view model taken from DataContext, which draws onto the canvases handed to it.
 * Press, move and release handlers share per-gesture fields (isPressed, isDoubleClick, the Shift
 * anchors and the one-second move timer). The left and right thumb handlers run started, delta,
 * completed and share dragLeft, dragRight, dragDelta and the neighbour dictionaries. Finished
 * edits go to the DataManager by row index, most followed by AddMemento, and most public members
 * report exceptions through ErrMsg.Show instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using ZaltaLix;
using SeldaVex;
using SyveRex;
using TimeSpan = SeldaVex.TimeSpan;

namespace ObneVel
{
    public partial class WaveControl : UserControl
    {
        /// <summary>
        /// Set once in the constructor from DataContext. It holds the span rectangles, the kept
        /// wave samples, SampleRate, ScaleX and ScaleY, the drag rectangle and the DataManager that
        /// every committed edit is sent to.
        /// </summary>
        WaveControlViewModel viewModel;
        
        /// <summary>
        /// One-shot hold timer: its Tick stops it at once. It is started on a Selectable-mode press
        /// and restarted on every horizontal pointer change, so the selected spans become movable
        /// only after the pointer stays still for one full second.
        /// </summary>
        DispatcherTimer moveTimer;
        /// <summary>
        /// Repeating half-second timer, started only when a thumb drag found neighbours to push and
        /// stopped only in the DragCompleted handlers. Each tick re-applies or resets the neighbour
        /// edges to match the current Ctrl state.
        /// </summary>
        DispatcherTimer dragTimer;
        /// <summary>
        /// True from an editing press or thumb DragStarted until the matching release or
        /// DragCompleted. While it is set, ScrollToCurrentTime returns at once, so width changes do
        /// not auto-scroll under the pointer.
        /// </summary>
        bool isPressed;
        /// <summary>
        /// Set by a double click and cleared by the next left release, which then neither moves
        /// spans nor changes the selection.
        /// </summary>
        bool isDoubleClick;
        /// <summary>
        /// Stays true across consecutive Shift-clicks. The anchor bounds below are captured only on
        /// the first Shift-click after a plain click, so later Shift-clicks extend from the same
        /// anchor.
        /// </summary>
        bool isEnabledShiftMouseDown;
        /// <summary>
        /// Pixel bounds of the visible selected spans at the first Shift-click, or the click X
        /// twice when nothing visible was selected. The drag rectangle is always widened to include
        /// them.
        /// </summary>
        double originalLeftOnShiftMouseDown = 0;
        double originalRightOnShiftMouseDown = 0;
        /// <summary>
        /// Pointer X that move offsets are measured from. It is set on press and re-read when the
        /// hold timer fires, and any change against it restarts the hold timer.
        /// </summary>
        double originalOnLongMouseDown = 0;
        /// <summary>
        /// Pixel edges of the thumb's span at DragStarted and the summed HorizontalChange since
        /// then. New edge positions are always recomputed as start edge plus total delta, never
        /// stepped from the last value.
        /// </summary>
        double dragLeft;
        double dragRight;
        double dragDelta;
        
        /// <summary>
        /// For a left-thumb drag, maps each unlocked span whose End equals the latest End at or
        /// before the dragged span's start to its Right pixel at drag start. It is null when no
        /// such span exists.
        /// </summary>
        Dictionary<WaveSubRectViewModel, double> previousSubRights;
        /// <summary>
        /// For a right-thumb drag, maps each unlocked span whose Start equals the earliest Start at
        /// or after the dragged span's end to its Left pixel at drag start. It is null when no such
        /// span exists.
        /// </summary>
        Dictionary<WaveSubRectViewModel, double> nextSubLefts;
        
        /// <summary>
        /// True while the pointer is over a thumb. A hold-timer tick then does nothing, so a long
        /// press on a span edge never turns into a whole-span move.
        /// </summary>
        bool isDisenabledMove;
        
        public WaveControl(DataManager dataManager)
        {
            // Must run first: DataContext and the named elements (canvases, scrollViewer, ruler,
            // control) used below come from the XAML.
            InitializeComponent();
            
            // The cast throws if the XAML does not set DataContext to a WaveControlViewModel.
            viewModel = (WaveControlViewModel)DataContext;
            // The DataManager is assigned before the view model's Initialize call and before
            // PropertyChanged is subscribed.
            viewModel.DataManager = dataManager;
            viewModel.Initialize(waveFigureCanvas, rulerCanvas);
            viewModel.PropertyChanged += ViewModel_PropertyChanged;

            moveTimer = new DispatcherTimer();
            moveTimer.Interval = System.TimeSpan.FromSeconds(1);
            moveTimer.Tick += new EventHandler(moveTimer_Tick);

            dragTimer = new DispatcherTimer();
            dragTimer.Interval = System.TimeSpan.FromSeconds(0.5);
            dragTimer.Tick += new EventHandler(dragTimer_Tick);
        }

        /// <summary>
        /// Second construction step, kept apart from the constructor; it only forwards to the view
        /// model's Initialize2.
        /// </summary>
        public void Initialize()
        {
            viewModel.Initialize2();
        }
        
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A Width change re-checks that the playhead is visible. A Height change centres the
            // view vertically, e.g. Height 512 with a 300 px viewport scrolls to (512 - 300) / 2 =
            // 106.
            switch (e.PropertyName)
            {
                case "Width":
                    ScrollToCurrentTime();
                    break;
                case "Height":
                    scrollViewer.ScrollToVerticalOffset((viewModel.Height - scrollViewer.ViewportHeight) / 2);
                    break;
            }
        }
        
        #region Wave/SubRect関連メソッド
        
        /// <summary>
        /// Parses the header fields by fixed position rather than by searching chunks, then keeps
        /// about viewModel.SampleRate frames per second of audio as one byte per channel.
        /// </summary>
        public void DrawWave(string filename)
        {
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // Skips the RIFF tag, the RIFF size, the WAVE tag and the fmt chunk id.
                        br.ReadInt32();
                        br.ReadInt32();
                        br.ReadInt32();
                        br.ReadInt32();
                        // Size of the fmt chunk: 16 for a plain PCM header, larger when an
                        // extension follows the standard fields.
                        int headerSize = br.ReadInt32();
                        br.ReadInt16();
                        int numChannels = br.ReadInt16();
                        int sampleRate = br.ReadInt32();
                        br.ReadInt32();
                        int blockAlign = br.ReadInt16();
                        br.ReadInt16();
            
                        // A longer fmt chunk starts its extra part with a 16-bit count of
                        // extension bytes, and those bytes are skipped so the reader reaches the
                        // next chunk.
                        if (headerSize > 16)
                        {
                            int exCount = br.ReadInt16();
                            br.ReadBytes(exCount);
                        }
                        // The next chunk's id is skipped and its size taken as the sample byte
                        // length, so the data chunk must follow the fmt chunk directly.
                        br.ReadInt32();
                        int byteLength = br.ReadInt32();
            
                        List<Byte[]> byteArrays = new List<Byte[]>();
                        // The loop counts whole frames (byteLength / blockAlign), but only
                        // numChannels bytes are read per frame. The first frame at or after each
                        // 1 / viewModel.SampleRate second is kept. Example: with 44100 Hz audio and
                        // a viewModel.SampleRate of 100, frames 0, 441, 882 and so on are kept; with
                        // 22050 Hz, frames 0, 221, 441, 662 and so on, still 100 per second.
                        for (int i = 0; i < byteLength / blockAlign; i++)
                        {
                            byte[] values = new byte[numChannels];
                            for (int j = 0; j < numChannels; j++) { values[j] = br.ReadByte(); }
                            // The long cast keeps the product from overflowing int. For example,
                            // an hour at 44100 Hz is 158,760,000 frames, and times 100 that is far
                            // past int.MaxValue.
                            if ((long)i * (int)viewModel.SampleRate % sampleRate < viewModel.SampleRate) byteArrays.Add(values);
                        }
            
                        // The list is swapped for a new collection rather than filled in place, so
                        // observers see one replacement.
                        viewModel.WaveValues = new ObservableCollection<byte[]>(byteArrays);
                        // Re-centres the view vertically, as for a Height change.
                        scrollViewer.ScrollToVerticalOffset((viewModel.Height - scrollViewer.ViewportHeight) / 2);
            
                        br.Close();
                        br.Dispose();
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            catch (Exception exc)
            {
                // A missing file, a truncated header (EndOfStreamException) or a blockAlign of 0
                // (DivideByZeroException) lands here before WaveValues is replaced, so the
                // previous waveform stays shown.
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void ClearWave()
        {
            try
            {
                // Clears the current collection in place. If WaveValues is null the
                // NullReferenceException is reported, not thrown.
                viewModel.WaveValues.Clear();
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        
        /// <summary>
        /// The timing settings are copied before any rectangle is created. Rectangles are appended
        /// without removing existing ones, so the index-based methods below line up with
        /// data.SubData rows only when ClearSubRects ran first.
        /// </summary>
        public void DrawSubRects(ZentalioData data)
        {
            try
            {
                viewModel.ShiftedSpan = data.ShiftedSpan;
                viewModel.TimeCode = data.TimeCode;
                viewModel.FrameUnit = data.FrameUnit;
                
                // If a row fails part-way, the rectangles added before it stay in the collection.
                for (int i = 0; i < data.SubData.Count; i++)
                {
                    WaveSubRectViewModel subRect = new WaveSubRectViewModel(viewModel);
                    subRect.Start = data.SubData[i].StartTime;
                    subRect.End = data.SubData[i].EndTime;
                    subRect.IsLocked = data.SubData[i].IsLocked;
                    viewModel.SubRectViewModels.Add(subRect);
                }
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Appends at the end, so the new rectangle's index is the previous Count.
        /// </summary>
        public void AddSubRect(PlayTime start, PlayTime end, bool isLocked)
        {
            try
            {
                WaveSubRectViewModel subRect = new WaveSubRectViewModel(viewModel);
                subRect.Start = start;
                subRect.End = end;
                subRect.IsLocked = isLocked;
                viewModel.SubRectViewModels.Add(subRect);
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void ClearSubRects()
        {
            try
            {
                // Every rectangle is disposed before the collection is emptied, and none is reused
                // after Clear.
                foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels)
                {
                    subRect.Dispose();
                }
                viewModel.SubRectViewModels.Clear();
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void SetSubRectLeft(int index, PlayTime time)
        {
            try
            {
                // The index is a position in SubRectViewModels. An out-of-range index raises
                // ArgumentOutOfRangeException, which is reported and leaves every rectangle
                // unchanged.
                viewModel.SubRectViewModels[index].Start = time;
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void SetSubRectRight(int index, PlayTime time)
        {
            try
            {
                // Same indexing rule as SetSubRectLeft. Start is not checked against the new End.
                viewModel.SubRectViewModels[index].End = time;
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void SetSubRectLocked(int index, bool isLocked)
        {
            try
            {
                // Same indexing rule as SetSubRectLeft.
                viewModel.SubRectViewModels[index].IsLocked = isLocked;
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        public void SelectSubRects(List<int> indices)
        {
            try
            {
                // All rectangles are deselected first, so the list replaces the selection rather
                // than adding to it.
                foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels)
                {
                    subRect.IsSelected = false;
                }
                foreach (int i in indices)
                {
                    // The loop stops at the first index that is too large, so later valid ones are
                    // skipped: [2, 9, 1] with five rectangles selects only 2. A negative index
                    // throws after the deselect has already run.
                    if (i >= viewModel.SubRectViewModels.Count) break;
                    viewModel.SubRectViewModels[i].IsSelected = true;
                }
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        
        public void ScrollToCurrentTime()
        {
            try
            {
                // Does nothing while the user holds the mouse or drags a thumb, so resizing cannot
                // yank the view away.
                if (isPressed) return;
                double viewportWidth = scrollViewer.ViewportWidth;
                // Keeps the playhead out of the outer tenth of each side. With a 1000 px viewport
                // at offset 2000 it may sit between 2100 and 2900. At CurrentX 2950 the view is
                // brought to start at 2850, putting the playhead 100 px from the left edge.
                double samplesByTenth = viewportWidth / 10;
                if (viewModel.CurrentX < scrollViewer.HorizontalOffset + samplesByTenth || viewModel.CurrentX > scrollViewer.HorizontalOffset + viewportWidth - samplesByTenth)
                {
                    // Math.Max keeps the requested rectangle from starting left of 0 near the
                    // start of the track.
                    control.BringIntoView(new Rect(Math.Max(viewModel.CurrentX - samplesByTenth, 0), 0, scrollViewer.ViewportWidth, viewModel.Height));
                }
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        
        #endregion

        #region プロパティ

        /// <summary>
        /// Passed straight through to the view model as a WinForms HorizontalAlignment. Center is
        /// returned when reading fails.
        /// </summary>
        public System.Windows.Forms.HorizontalAlignment SelectedChannel
        {
            get
            {
                try
                {
                    return viewModel.SelectedChannel;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return System.Windows.Forms.HorizontalAlignment.Center;
                }
            }
            
            set
            {
                try
                {
                    viewModel.SelectedChannel = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// The mouse handlers set this to the pointer time with ShiftedSpan already added, and they
        /// send DataManager the same time minus ShiftedSpan.
        /// </summary>
        public PlayTime CurrentTime
        {
            get
            {
                // PlayTime.Zero is the fallback when reading fails.
                try { return viewModel.CurrentPosition; }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return PlayTime.Zero;
                }
            }
            
            set
            {
                try
                {
                    viewModel.CurrentPosition = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// Offset added to every pixel-derived time in this control and passed to every Round call.
        /// </summary>
        public TimeSpan ShiftedSpan
        {
            get
            {
                try { return viewModel.ShiftedSpan; }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return TimeSpan.Zero;
                }
            }
            
            set
            {
                try
                {
                    viewModel.ShiftedSpan = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// Used together with FrameUnit and ShiftedSpan to round times when an edit finishes.
        /// MilliSeconds is the fallback when reading fails.
        /// </summary>
        public TimeCode TimeCode
        {
            get
            {
                try { return viewModel.TimeCode; }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return TimeCode.MilliSeconds;
                }
            }
            
            set
            {
                try
                {
                    viewModel.TimeCode = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// FrameUnit.Normal is the fallback when reading fails.
        /// </summary>
        public FrameUnit FrameUnit
        {
            get
            {
                try { return viewModel.FrameUnit; }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return FrameUnit.Normal;
                }
            }
            
            set
            {
                try
                {
                    viewModel.FrameUnit = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        /// <summary>
        /// Gates every editing branch of the mouse handlers. Without it, presses and moves still
        /// seek CurrentTime.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                try { return viewModel.CanEdit; }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            
            set
            {
                try
                {
                    viewModel.CanEdit = value;
                }
                catch (Exception exc)
                {
                    ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
                }
            }
        }
        
        #endregion
        
        #region イベントハンドラ
        #region MouseDown
        
        private void Wave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // With CanControl false, nothing happens: no seek and no capture.
            if (!viewModel.CanControl) return;
            Point mousePoint = e.GetPosition(control);
            if (e.ChangedButton == MouseButton.Left)
            {
                if (viewModel.CanEdit)
                {
                    // 編集中にして、カレント行が変更されたかもしれないので、ここでコミットする。
                    isPressed = true;
                    // The commit runs on every editing left press, before any selection or
                    // double-click handling.
                    viewModel.DataManager.Commit();

                    // 字幕をダブルクリックした場合
                    if (e.ClickCount >= 2)
                    {
                        isDoubleClick = true;
                        
                        // Collects unlocked rectangles whose full-height column contains the click
                        // point.
                        List<int> cellIndices = new List<int>();
                        foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels)
                        {
                            Rect subRectRect = new Rect(subRect.Left, 0, subRect.Width, viewModel.Height);
                            if (subRectRect.Contains(mousePoint) && (!subRect.IsLocked))
                            {
                                cellIndices.Add(viewModel.SubRectViewModels.IndexOf(subRect));
                            }
                        }
                        // Opens the unlocked span whose Start is closest below CurrentTime, i.e.
                        // the latest-starting hit, for editing. CurrentTime still holds the value
                        // set by the first click, because this press updates it only at the end.
                        // With hits starting at 10 s and 12 s and CurrentTime 13 s, the
                        // differences are 3 and 1, so the 12 s span wins. On a tie the earlier
                        // index is kept because of the strict <.
                        if (cellIndices.Count > 0)
                        {
                            int index = 0;
                            TimeSpan timeSpan = TimeSpan.Zero;
                            bool isFirst = true;
                            foreach (int i in cellIndices)
                            {
                                if (isFirst)
                                {
                                    timeSpan = CurrentTime - viewModel.SubRectViewModels[i].Start;
                                    index = i;
                                    isFirst = false;
                                    continue;
                                }

                                TimeSpan ts = CurrentTime - viewModel.SubRectViewModels[i].Start;
                                if (ts < timeSpan)
                                {
                                    timeSpan = ts;
                                    index = i;
                                }
                            }
                            viewModel.DataManager.EditSubRow(index);
                        }
                    }
                    // 字幕を複数選択する場合
                    else
                    {
                        // Shift-click in Selectable mode grows the drag rectangle from the anchor
                        // bounds instead of starting a new one.
                        if (viewModel.EditingMode == WaveEditingMode.Selectable &&
                            System.Windows.Forms.Control.ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift))
                        {
                            if (!isEnabledShiftMouseDown)
                            {
                                isEnabledShiftMouseDown = true;
                                // Only visible selected spans set the anchor.
                                WaveSubRectViewModel[] selectedSubRects = viewModel.SubRectViewModels
                                    .Where(subRect => subRect.IsSelected && (subRect.Visibility == Visibility.Visible))
                                    .ToArray();
                                if (selectedSubRects.Length > 0)
                                {
                                    originalLeftOnShiftMouseDown = selectedSubRects.Min(subRect => subRect.Left);
                                    originalRightOnShiftMouseDown = selectedSubRects.Max(subRect => subRect.Right);
                                }
                                else
                                {
                                    originalLeftOnShiftMouseDown = mousePoint.X;
                                    originalRightOnShiftMouseDown = mousePoint.X;
                                }
                            }

                            // The rectangle is the union of the anchor and the click. With a
                            // selection at 300–500 px and a click at 700, it spans 300–700.
                            viewModel.DragFrom = Math.Min(mousePoint.X, originalLeftOnShiftMouseDown);
                            viewModel.DragTo = Math.Max(mousePoint.X, originalRightOnShiftMouseDown);
                        }
                        else
                        {
                            // A plain press drops the Shift anchor and starts a zero-width drag
                            // rectangle at the click.
                            isEnabledShiftMouseDown = false;

                            viewModel.DragFrom = mousePoint.X;
                            viewModel.DragTo = mousePoint.X;
                        }

                        if (viewModel.EditingMode == WaveEditingMode.Selectable)
                        {
                            // While Mouse.OverrideCursor is SizeWE the press leaves the selection
                            // as it is.
                            if (Mouse.OverrideCursor != Cursors.SizeWE)
                            {
                                // Hit-tests at half the control height, so only the click X
                                // decides the hit.
                                int[] hitIndices = viewModel.SubRectViewModels
                                    .Where(subViewModel =>
                                    {
                                        Rect subRect = new Rect(subViewModel.Left, 0, subViewModel.Width, viewModel.Height);
                                        return subRect.Contains(new Point(mousePoint.X, viewModel.Height / 2)) && !subViewModel.IsLocked;
                                    })
                                    .Select(subViewModel => viewModel.SubRectViewModels.IndexOf(subViewModel))
                                    .ToArray();

                                // Ctrl toggles: the result is the symmetric difference of the hits
                                // and the current unlocked selection. With {1, 2} selected and
                                // hits {2, 3}, the result is {3, 1}.
                                if (System.Windows.Forms.Control.ModifierKeys.HasFlag(System.Windows.Forms.Keys.Control))
                                {
                                    int[] selectedIndices = viewModel.SubRectViewModels
                                        .Where(subViewModel => subViewModel.IsSelected && !subViewModel.IsLocked)
                                        .Select(subViewModel => viewModel.SubRectViewModels.IndexOf(subViewModel))
                                        .ToArray();
                                    hitIndices = hitIndices.Except(selectedIndices).Concat(selectedIndices.Except(hitIndices)).Distinct().ToArray();
                                }

                                // An empty result leaves the selection untouched. Clicking empty
                                // space therefore does not deselect, and neither does a Ctrl-click
                                // that would clear the last selected span.
                                if (hitIndices.Length > 0)
                                {
                                    // 複数の字幕に対して後方のマウスの中心位置があるかもしれないので、最前面（の一つ）を選択する。
                                    int index = hitIndices.OrderBy(i => CurrentTime - viewModel.SubRectViewModels[i].Start).First();
                                    // Every row is set both on the view model and in the
                                    // DataManager, so the two selections stay the same.
                                    viewModel.DataManager.SetCurrentRow(index);

                                    foreach (int i in Enumerable.Range(0, viewModel.SubRectViewModels.Count))
                                    {
                                        bool isSelected = hitIndices.Contains(i);
                                        viewModel.SubRectViewModels[i].IsSelected = isSelected;
                                        viewModel.DataManager.SetRowSelect(i, isSelected);
                                    }
                                }
                            }
                            // Shift suppresses the hold timer, so a Shift-press only extends the
                            // selection and never starts a move.
                            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                            {
                                moveTimer.Start();
                            }
                            // The move offset is measured from here until the hold timer re-reads
                            // the pointer.
                            originalOnLongMouseDown = mousePoint.X;
                        }
                        if (viewModel.EditingMode == WaveEditingMode.Selectable ||
                            viewModel.EditingMode == WaveEditingMode.Overridable ||
                            viewModel.EditingMode == WaveEditingMode.Creatable)
                        {
                            // The drag rectangle is shown for all three editing modes, and
                            // Wave_MouseUp hides it again.
                            viewModel.DragRectVisibility = Visibility.Visible;
                        }
                    }
                }
                
                // Pixels become time by dividing by SampleRate and then ScaleX. X 500 with
                // SampleRate 100 and ScaleX 2 gives 2.5, then ShiftedSpan is added. This seek also
                // runs when CanEdit is false.
                PlayTime playTime = new PlayTime(mousePoint.X / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                // The DataManager receives the time without the shift, while the control keeps the
                // shifted one.
                viewModel.DataManager.UpdateCurrentTime(playTime - viewModel.ShiftedSpan);
                CurrentTime = playTime;
                
                ((FrameworkElement)sender).CaptureMouse();
            }
        }

        /// <summary>
        /// Fires once per hold and switches on move mode for the selected spans. A tick while the
        /// pointer is over a thumb is discarded.
        /// </summary>
        void moveTimer_Tick(object sender, EventArgs e)
        {
            moveTimer.Stop();
            if (isDisenabledMove) return;

            // The base X is re-read here, so the move counts from where the pointer is when move
            // mode begins, not from the press point.
            originalOnLongMouseDown = Mouse.GetPosition(control).X;
            // The current times of every selected span, locked ones included, become the base the
            // move offset is added to. Only unlocked spans are actually moved.
            foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels.Where(sub => sub.IsSelected).ToArray())
            {
                subRect.OriginalStart = subRect.Start;
                subRect.OriginalEnd = subRect.End;
            }
            viewModel.CanMove = true;
        }
        
        #endregion
            
        #region MouseUp
        
        private void Wave_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Even with CanControl false, the release still ends with SelectEditControl. No
            // capture or drag state is touched.
            if (!viewModel.CanControl)
            {
                viewModel.DataManager.SelectEditControl();
                return;
            }
            if (e.ChangedButton == MouseButton.Left)
            {
                ((FrameworkElement)sender).ReleaseMouseCapture();
                
                if (viewModel.CanEdit)
                {
                    isPressed = false;
                    
                    // Stopping here means a hold shorter than one second never enters move mode
                    // after the button is up.
                    moveTimer.Stop();
                    
                    // 字幕をダブルクリックした場合
                    if (isDoubleClick)
                    {
                        isDoubleClick = false;
                    }
                    // 字幕を移動させる場合
                    else if (viewModel.CanMove)
                    {
                        // Each moved unlocked span is snapped with Round, its base times are
                        // cleared, and both times are sent to the DataManager. A single memento
                        // covers the whole move.
                        viewModel.CanMove = false;
                        
                        foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels.Where(sub => sub.IsSelected && !sub.IsLocked).ToArray())
                        {
                            subRect.Start = subRect.Start.Round(TimeCode, FrameUnit, ShiftedSpan);
                            subRect.End = subRect.End.Round(TimeCode, FrameUnit, ShiftedSpan);
                            subRect.OriginalStart = PlayTime.Zero;
                            subRect.OriginalEnd = PlayTime.Zero;
                            int index = viewModel.SubRectViewModels.IndexOf(subRect);
                            if (index >= 0)
                            {
                                viewModel.DataManager.UpdateStartTime(index, subRect.Start);
                                viewModel.DataManager.UpdateEndTime(index, subRect.End);
                            }
                        }
                        viewModel.DataManager.AddMemento();
                    }
                    // 字幕を選択する場合
                    else if (viewModel.EditingMode == WaveEditingMode.Selectable)
                    {
                        // With the override cursor at SizeWE, the release leaves the selection as
                        // it is.
                        if (Mouse.OverrideCursor != Cursors.SizeWE)
                        {
                            int[] indices = viewModel.SubRectViewModels
                                .Where(subViewModel => subViewModel.IsSelected && !subViewModel.IsLocked)
                                .Select(subViewModel => viewModel.SubRectViewModels.IndexOf(subViewModel))
                                .ToArray();
                            
                            // Ctrlキーが押されていない場合、ドラッグ矩形にかかる字幕、
                            // またはクリックしたところに位置する字幕を選択に加える
                            if (!System.Windows.Forms.Control.ModifierKeys.HasFlag(System.Windows.Forms.Keys.Control))
                            {
                                // Hits are unlocked spans that overlap the drag rectangle or
                                // contain the press point at mid-height, so a zero-width click
                                // still hits the span under it.
                                int[] subRectIndices = viewModel.SubRectViewModels
                                    .Where(subViewModel =>
                                    {
                                        Rect subRect = new Rect(subViewModel.Left, 0, subViewModel.Width, viewModel.Height);
                                        return (subRect.IntersectsWith(viewModel.DragRect) || subRect.Contains(new Point(viewModel.DragFrom, viewModel.Height / 2))) && !subViewModel.IsLocked;
                                    })
                                    .Select(subViewModel => viewModel.SubRectViewModels.IndexOf(subViewModel))
                                    .ToArray();
                                // The hits are added to the existing selection without removing
                                // any. With Ctrl held only the selection toggled on press is kept.
                                indices = indices.Concat(subRectIndices).Distinct().ToArray();
                            }
                            
                            if (indices.Length > 0)
                            {
                                // 複数の字幕に対して後方のマウスの中心位置があるかもしれないので、最前面（の一つ）を選択する。
                                int index = indices.OrderBy(i => CurrentTime - viewModel.SubRectViewModels[i].Start).First();
                                viewModel.DataManager.SetCurrentRow(index);
                                
                                // Same two-sided update as on press, so the view model and the
                                // DataManager agree.
                                foreach (int i in Enumerable.Range(0, viewModel.SubRectViewModels.Count))
                                {
                                    bool isSelected = indices.Contains(i);
                                    viewModel.SubRectViewModels[i].IsSelected = isSelected;
                                    viewModel.DataManager.SetRowSelect(i, isSelected);
                                }
                            }
                        }
                    }
                    // 選択中の字幕の時間をドラッグ矩形の範囲で上書きする場合
                    else if (viewModel.EditingMode == WaveEditingMode.Overridable)
                    {
                        // A zero-width rectangle, i.e. a plain click, overwrites nothing.
                        if (viewModel.DragRect.Width > 0)
                        {
                            // Both edges are converted like a click position and then rounded.
                            // With SampleRate 100, ScaleX 1 and no shift, a rectangle from 150 to
                            // 420 px gives 1.5 and 4.2 before rounding.
                            PlayTime start = (new PlayTime(viewModel.DragRect.Left / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan).Round(TimeCode, FrameUnit, ShiftedSpan);
                            PlayTime end = (new PlayTime(viewModel.DragRect.Right / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan).Round(TimeCode, FrameUnit, ShiftedSpan);
                            // Every selected unlocked row receives the same start and end, in
                            // ascending index order.
                            int[] indices = viewModel.SubRectViewModels
                                .Where(subViewModel => subViewModel.IsSelected && !subViewModel.IsLocked)
                                .Select(subViewModel => viewModel.SubRectViewModels.IndexOf(subViewModel))
                                .OrderBy(index => index)
                                .ToArray();
                            if (indices.Length > 0)
                            {
                                foreach (int index in indices)
                                {
                                    viewModel.DataManager.UpdateStartTime(index, start);
                                    viewModel.DataManager.UpdateEndTime(index, end);
                                }
                                // After the overwrite, SelectNextStartCell gets the highest
                                // updated row, and one memento records the whole change.
                                viewModel.DataManager.SelectNextStartCell(indices.Last());
                                viewModel.DataManager.AddMemento();
                            }
                        }
                    }
                    // 字幕ラインを作成する場合
                    else if (viewModel.EditingMode == WaveEditingMode.Creatable)
                    {
                        // A zero-width click creates nothing. Otherwise one new line with rounded
                        // times is passed to AddSubLine, and no memento is added here.
                        if (viewModel.DragRect.Width > 0)
                        {
                            SubLineData data = new SubLineData();
                            data.StartTime = (new PlayTime(viewModel.DragRect.Left / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan).Round(TimeCode, FrameUnit, ShiftedSpan);
                            data.EndTime = (new PlayTime(viewModel.DragRect.Right / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan).Round(TimeCode, FrameUnit, ShiftedSpan);
                            viewModel.DataManager.AddSubLine(data);
                        }
                    }
                }
            }
            
            // Cleanup runs for every button and also when CanEdit is false, so the drag rectangle
            // never stays visible after a release.
            viewModel.DragRectVisibility = Visibility.Collapsed;
            viewModel.DragFrom = 0;
            viewModel.DragTo = 0;
            viewModel.DataManager.SelectEditControl();
        }
        
        #endregion
        
        #region MouseMove
        
        private void Wave_MouseMove(object sender, MouseEventArgs e)
        {
            if (!viewModel.CanControl) return;
            // Only left-button moves do anything; any other move stops the hold timer.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // スクロールビューワついての処理。
                Point scMousePoint = e.GetPosition(scrollViewer);
                // Auto-scrolls while dragging near an edge, by a tenth of how far the pointer is
                // into the edge band. In a 1000 px viewport, a pointer at 40 scrolls by 0.1 × (40
                // − 100) = −6 px. A pointer at 980 scrolls by +8. Scrolling happens only on move
                // events, so a still pointer does not scroll.
                if (scMousePoint.X < (scrollViewer.ViewportWidth * 0.1)) // ヌル領域は可視領域の10%位置とする
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 0.1 * (scMousePoint.X - (scrollViewer.ViewportWidth * (0.1))));
                }
                else if (scMousePoint.X > (scrollViewer.ViewportWidth * 0.9)) // スクロールビューの右可視領域の10%位置をヌル領域とする
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 0.1 * (scMousePoint.X - (scrollViewer.ViewportWidth * (0.9))));
                }
                
                Point mousePoint = e.GetPosition(control);
                
                if (viewModel.CanEdit)
                {
                    // Any horizontal change restarts the one-second hold, which means move mode
                    // needs the pointer to rest for a full second.
                    if (mousePoint.X != originalOnLongMouseDown)
                    {
                        moveTimer.Stop();
                        if (viewModel.IsSelectableMode && !viewModel.CanMove && !Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                        {
                            moveTimer.Start();
                        }
                    }

                    
                    // Clamps to the content width so drag edges and seek times stay inside the
                    // track.
                    mousePoint = new Point(Math.Max(Math.Min(mousePoint.X, viewModel.Width), 0), mousePoint.Y);
                    
                    if (viewModel.CanMove)
                    {
                        // The offset is always taken from the base position and added to each
                        // span's base times, so repeated move events do not add up rounding. 50 px
                        // at SampleRate 100 and ScaleX 1 is 0.5.
                        TimeSpan timeSpan = new TimeSpan((mousePoint.X - originalOnLongMouseDown) / viewModel.SampleRate / viewModel.ScaleX);
                        foreach (WaveSubRectViewModel subRect in viewModel.SubRectViewModels.Where(sub => sub.IsSelected && !sub.IsLocked).ToArray())
                        {
                            subRect.Start = subRect.OriginalStart + timeSpan;
                            subRect.End = subRect.OriginalEnd + timeSpan;
                        }
                    }
                    else if (viewModel.EditingMode == WaveEditingMode.Selectable ||
                             viewModel.EditingMode == WaveEditingMode.Overridable ||
                             viewModel.EditingMode == WaveEditingMode.Creatable)
                    {
                        // With the Shift anchor active both edges may move. Otherwise only DragTo
                        // follows the pointer and DragFrom stays at the press point.
                        if (isEnabledShiftMouseDown)
                        {
                            viewModel.DragFrom = Math.Min(mousePoint.X, originalLeftOnShiftMouseDown);
                            viewModel.DragTo = Math.Max(mousePoint.X, originalRightOnShiftMouseDown);
                        }
                        else
                        {
                            viewModel.DragTo = mousePoint.X;
                        }
                    }
                }
                // Seeking follows the pointer during every left drag, whether moving, selecting or
                // without edit rights.
                PlayTime playTime = new PlayTime(mousePoint.X / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                viewModel.DataManager.UpdateCurrentTime(playTime - viewModel.ShiftedSpan);
                CurrentTime = playTime;
            }
            else
            {
                moveTimer.Stop();
            }
        }
        #endregion
        
        #region Left/Right Thumb
        
        /// <summary>
        /// Marks the span's start cell current and clears the DataManager row selection, then
        /// records the pixel edges the deltas build on.
        /// </summary>
        private void LeftThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (!viewModel.CanControl) return;
            isPressed = true;
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            int index = viewModel.SubRectViewModels.IndexOf(subViewModel);
            if (index >= 0)
            {
                viewModel.DataManager.SetCurrentCellToStart(index);
                viewModel.DataManager.DeselectRows();
            }
            dragLeft = subViewModel.Left;
            dragRight = subViewModel.Right;
            dragDelta = 0;
            
            // The dragged span's start is taken from its Left pixel, and neighbours are unlocked
            // spans ending at or before it. Only those sharing the latest such End are pushed:
            // with neighbours ending at 5.0, 8.0 and 8.0 before a start of 9.0, the two 8.0 spans
            // are kept.
            PlayTime subStart = new PlayTime(subViewModel.Left / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
            IEnumerable<WaveSubRectViewModel> subsBeforeRear = viewModel.SubRectViewModels.Where(svm => svm.End <= subStart && svm != subViewModel && !svm.IsLocked);
            if (subsBeforeRear.Count() > 0)
            {
                PlayTime rearTime = subsBeforeRear.Max(svm => svm.End);
                previousSubRights = subsBeforeRear.Where(svm => svm.End == rearTime).ToDictionary(svm => svm, svm => svm.Right);
                // The half-second timer runs only when there are neighbours it could move.
                dragTimer.Start();
            }
            else
            {
                previousSubRights = null;
            }
        }
        
        /// <summary>
        /// Mirror of LeftThumb_DragStarted for the end edge. It also seeks the DataManager to the
        /// span's End without the shift.
        /// </summary>
        private void RightThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (!viewModel.CanControl) return;
            isPressed = true;
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            int index = viewModel.SubRectViewModels.IndexOf(subViewModel);
            if (index >= 0)
            {
                viewModel.DataManager.SetCurrentCellToEnd(index);
                viewModel.DataManager.DeselectRows();
                viewModel.DataManager.UpdateCurrentTime(subViewModel.End - viewModel.ShiftedSpan);
            }
            dragLeft = subViewModel.Left;
            dragRight = subViewModel.Right;
            dragDelta = 0;

            // Neighbours are unlocked spans starting at or after this end. Only those sharing the
            // earliest such Start are pushed.
            PlayTime subEnd = new PlayTime(subViewModel.Right / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
            IEnumerable<WaveSubRectViewModel> subsAfterFront = viewModel.SubRectViewModels.Where(svm => svm.Start >= subEnd && svm != subViewModel && !svm.IsLocked);
            if (subsAfterFront.Count() > 0)
            {
                PlayTime frontTime = subsAfterFront.Min(svm => svm.Start);
                nextSubLefts = subsAfterFront.Where(svm => svm.Start == frontTime).ToDictionary(svm => svm, svm => svm.Left);
                dragTimer.Start();
            }
            else
            {
                nextSubLefts = null;
            }
        }
        
        /// <summary>
        /// Acts only when the span reports IsSelectableMode. Each event recomputes the start from
        /// the drag-start Left plus the total delta.
        /// </summary>
        private void LeftThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            if (!viewModel.CanControl) return;
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            if (subViewModel.IsSelectableMode)
            {
                dragDelta += e.HorizontalChange;
                PlayTime start = new PlayTime((dragLeft + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                // A start after End is refused, but zero length is allowed. The delta is still
                // summed, so the next event is tested against the full offset.
                if ((subViewModel.End - start).Value >= 0)
                {
                    // With Ctrl held, the neighbours' ends move by the same pixel delta. The step
                    // is applied only if no neighbour's end would pass its own start; otherwise
                    // neither the span nor any neighbour changes on this event.
                    if (previousSubRights != null &&
                        Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        if (previousSubRights.All(right => 
                                                  (new PlayTime((right.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan - right.Key.Start).Value >= 0))
                        {
                            subViewModel.Start = start;
                            foreach (KeyValuePair<WaveSubRectViewModel, double> right in previousSubRights)
                            {
                                right.Key.End = new PlayTime((right.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                            }
                        }
                    }
                    else
                    {
                        // Without Ctrl only this span's start moves, and any neighbours keep their
                        // positions.
                        subViewModel.Start = start;
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirror of LeftThumb_DragDelta for the end edge. An end before Start is refused, and with
        /// Ctrl the earliest-starting neighbours' starts follow, provided none passes its own end.
        /// </summary>
        private void RightThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            if (!viewModel.CanControl) return;
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            if (subViewModel.IsSelectableMode)
            {
                dragDelta += e.HorizontalChange;
                PlayTime end = new PlayTime((dragRight + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                if ((end - subViewModel.Start).Value >= 0)
                {
                    if (nextSubLefts != null &&
                        Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        if (nextSubLefts.All(dic => 
                                             (dic.Key.End - (new PlayTime((dic.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan)).Value >= 0))
                        {
                            subViewModel.End = end;
                            foreach (KeyValuePair<WaveSubRectViewModel, double> dic in nextSubLefts)
                            {
                                dic.Key.Start = new PlayTime((dic.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                            }
                        }
                    }
                    else
                    {
                        subViewModel.End = end;
                    }
                }
            }
        }
        
        /// <summary>
        /// Lets Ctrl be pressed or released mid-drag without moving the pointer, with up to half a
        /// second of lag. With Ctrl held the neighbours are placed at their drag-start edge plus
        /// the current delta; without it they return to their drag-start edge.
        /// </summary>
        void dragTimer_Tick(object sender, EventArgs e)
        {
            if (previousSubRights != null)
            {
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                {
                    // The span-width check is made in pixels, dragRight minus the moved left edge,
                    // as well as on each neighbour's times.
                    if (dragRight - (dragLeft + dragDelta) >= 0 && 
                        previousSubRights.All(right => 
                        ((new PlayTime((right.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan) - right.Key.Start).Value >= 0))
                    {
                        foreach (KeyValuePair<WaveSubRectViewModel, double> right in previousSubRights)
                        {
                            right.Key.End = new PlayTime((right.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<WaveSubRectViewModel, double> right in previousSubRights)
                    {
                        right.Key.End = new PlayTime(right.Value / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                    }
                }
            }
            
            if (nextSubLefts != null)
            {
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                {
                    // Same check for a right-edge drag: the moved right edge must not pass
                    // dragLeft, and no neighbour's start may pass its end.
                    if (dragRight + dragDelta - dragLeft >= 0 && 
                        nextSubLefts.All(dic => 
                                         (dic.Key.End - (new PlayTime((dic.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan)).Value >= 0))
                    {
                        foreach (KeyValuePair<WaveSubRectViewModel, double> dic in nextSubLefts)
                        {
                            dic.Key.Start = new PlayTime((dic.Value + dragDelta) / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<WaveSubRectViewModel, double> dic in nextSubLefts)
                    {
                        dic.Key.Start = new PlayTime(dic.Value / viewModel.SampleRate / viewModel.ScaleX) + viewModel.ShiftedSpan;
                    }
                }
            }
        }
        
        /// <summary>
        /// Snaps the start with Round and pushes it. With Ctrl still held, the pushed neighbours'
        /// ends are snapped and pushed too. One memento follows whether or not anything changed.
        /// </summary>
        private void LeftThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (!viewModel.CanControl) return;
            isPressed = false;
            dragTimer.Stop();
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            if (subViewModel.IsSelectableMode)
            {
                subViewModel.Start = subViewModel.Start.Round(TimeCode, FrameUnit, ShiftedSpan);
                int index = viewModel.SubRectViewModels.IndexOf(subViewModel);
                if (index >= 0)
                {
                    viewModel.DataManager.UpdateStartTime(index, subViewModel.Start);
                    if (previousSubRights != null &&
                        Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        foreach (KeyValuePair<WaveSubRectViewModel, double> right in previousSubRights)
                        {
                            right.Key.End = right.Key.End.Round(TimeCode, FrameUnit, ShiftedSpan);
                            int resIndex = viewModel.SubRectViewModels.IndexOf(right.Key);
                            if (resIndex >= 0)
                            {
                                viewModel.DataManager.UpdateEndTime(resIndex, right.Key.End);
                            }
                        }
                        // The start cell of the dragged span is made current again after the
                        // neighbour updates.
                        viewModel.DataManager.SetCurrentCellToStart(index);
                    }
                }
                viewModel.DataManager.AddMemento();
            }
            // The drag fields and the neighbour map are reset so the next drag starts clean.
            dragLeft = 0;
            dragRight = 0;
            dragDelta = 0;
            previousSubRights = null;
        }

        /// <summary>
        /// Mirror of LeftThumb_DragCompleted for the end edge. With Ctrl held the neighbours'
        /// starts are rounded and pushed, and the dragged span's start cell is made current.
        /// </summary>
        private void RightThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (!viewModel.CanControl) return;
            isPressed = false;
            dragTimer.Stop();
            Thumb thumb = (Thumb)sender;
            WaveSubRectViewModel subViewModel = (WaveSubRectViewModel)thumb.Tag;
            if (subViewModel.IsSelectableMode)
            {
                subViewModel.End = subViewModel.End.Round(TimeCode, FrameUnit, ShiftedSpan);
                int index = viewModel.SubRectViewModels.IndexOf(subViewModel);
                if (index >= 0)
                {
                    viewModel.DataManager.UpdateEndTime(index, subViewModel.End);
                    if (nextSubLefts != null &&
                        Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                    {
                        foreach (KeyValuePair<WaveSubRectViewModel, double> dic in nextSubLefts)
                        {
                            dic.Key.Start = dic.Key.Start.Round(TimeCode, FrameUnit, ShiftedSpan);
                            int resIndex = viewModel.SubRectViewModels.IndexOf(dic.Key);
                            if (resIndex >= 0)
                            {
                                viewModel.DataManager.UpdateStartTime(resIndex, dic.Key.Start);
                            }
                        }
                        viewModel.DataManager.SetCurrentCellToStart(index);
                    }
                }
                viewModel.DataManager.AddMemento();
            }
            dragLeft = 0;
            dragRight = 0;
            dragDelta = 0;
            nextSubLefts = null;
        }
        #endregion
        
        #region Thumb
        
        private void Thumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering a thumb blocks the hold timer from starting a move, and leaving it lifts
            // the block.
            isDisenabledMove = true;
        }

        private void Thumb_MouseLeave(object sender, MouseEventArgs e)
        {
            isDisenabledMove = false;
        }
        #endregion
        
        #region エディタのコントロールボーダ
        
        private void Control_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release or click on the control border ends in the same DataManager call that
            // every Wave_MouseUp ends with.
            viewModel.DataManager.SelectEditControl();
        }
        
        private void Control_Click(object sender, RoutedEventArgs e)
        {
            viewModel.DataManager.SelectEditControl();
        }
        
        #endregion
        #endregion
        
        #region コンテキストメニューアイコン
        
        private void SplitWithCopy(object sender, RoutedEventArgs e)
        {
            // Splits at the control's CurrentTime. The two split handlers differ only in the
            // boolean passed.
            viewModel.DataManager.SplitRow(CurrentTime, true);
        }

        private void SplitWithFirstLineBreak(object sender, RoutedEventArgs e)
        {
            viewModel.DataManager.SplitRow(CurrentTime, false);
        }
        
        private void Join(object sender, RoutedEventArgs e)
        {
            // Only marks this control's selected spans as selected in the DataManager. Rows
            // already selected there are not cleared before JoinRows.
            foreach (WaveSubRectViewModel subViewModel in viewModel.SubRectViewModels)
            {
                if (subViewModel.IsSelected)
                {
                    viewModel.DataManager.SetRowSelect(viewModel.SubRectViewModels.IndexOf(subViewModel), true);
                }
            }
            viewModel.DataManager.JoinRows();
        }
        
        private void Delete(object sender, RoutedEventArgs e)
        {
            // Same marking as Join, then DeleteRow acts on the DataManager's selection.
            foreach (WaveSubRectViewModel subViewModel in viewModel.SubRectViewModels.Where(s => s.IsSelected))
            {
                viewModel.DataManager.SetRowSelect(viewModel.SubRectViewModels.IndexOf(subViewModel), true);
            }
            viewModel.DataManager.DeleteRow();
        }
        #endregion

        #region スクロールビュー関連

        private void ScrollViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The ruler gets a right margin the width of the vertical scrollbar, so its scale
            // lines up with the wave area above it.
            var scbV = scrollViewer.Template.FindName("PART_VerticalScrollBar", scrollViewer) as ScrollBar;
            if (scbV != null)
            {
                ruler.Margin = new Thickness(0, 0, scbV.Width, 0);
            }

            if (e.WidthChanged)
            {
                ScrollToCurrentTime();
            }
            if (e.HeightChanged)
            {
                // The usable height is the scroll viewer height minus the horizontal scrollbar.
                // The view centres a content height of 256 × ScaleY: with ScaleY 2 and 312 px
                // usable, it scrolls to (512 − 312) / 2 = 100.
                var scbH = scrollViewer.Template.FindName("PART_HorizontalScrollBar", scrollViewer) as ScrollBar;
                if (scbH != null)
                {
                    double scViewHeight = scrollViewer.ActualHeight - scbH.ActualHeight;
                    viewModel.ScrollViewerViewportHeight = scViewHeight;
                    scrollViewer.ScrollToVerticalOffset((256 * viewModel.ScaleY - scViewHeight) / 2);
                }
            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Keeps the ruler scrolled level with the wave horizontally.
            ruler.ScrollToHorizontalOffset(e.HorizontalOffset);
        }
        #endregion

        #region メニューアイテム

        private void SwitchToSelectableModeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The mode decides what a release does: select, overwrite the selected times, or
            // create a new line.
            viewModel.EditingMode = WaveEditingMode.Selectable;
        }

        private void SwitchToOverridableModeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            viewModel.EditingMode = WaveEditingMode.Overridable;
        }

        private void SwitchToCreatableModeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            viewModel.EditingMode = WaveEditingMode.Creatable;
        }

        /// <summary>
        /// The BarriorFreeDvdPlayerForLibrary edition disables all mouse and thumb interaction,
        /// and every other edition enables it.
        /// </summary>
        public void SetEdition(EnumEdition edition)
        {
            try
            {
                // When CanControl is false, every mouse and thumb handler returns at once, except
                // that Wave_MouseUp still calls SelectEditControl.
                viewModel.CanControl = !(edition == EnumEdition.BarriorFreeDvdPlayerForLibrary);
            }
            catch (Exception exc)
            {
                ErrMsg.Show(exc, System.Reflection.Assembly.GetExecutingAssembly(), System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        #endregion
    }
}
