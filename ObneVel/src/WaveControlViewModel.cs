/*
 * View model for a waveform editor pane: it holds zoom, cursor, drag-selection and editing-mode
 * state as change-notifying properties and redraws two virtual canvases, one with the wave trace
 * and one with a time ruler. Each setter stores a changed value and calls NotifyPropertyChanged,
 * which raises PropertyChanged and then, through a switch, recomputes dependent values, so one
 * assignment can ripple through several properties; for example ScaleX updates Width, which
 * updates Rect. The exponential zoom values are applied to ScaleX and ScaleY by a 500 ms timer
 * only after changes pause. Initialize must supply the canvases before any drawing happens, and
 * Initialize2 hooks language changes from the editor configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Sample.Controls;
using SyveRex;
using SeldaVex;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ObneVel
{
    public class WaveControlViewModel : INotifyPropertyChanged
    {
        public DataManager DataManager;
        /// <summary>
        /// Samples per second. A position Value in seconds is multiplied by this to get a sample
        /// index, then by ScaleX to get horizontal canvas units; seconds follow from the ruler
        /// loop, which steps whole seconds against WaveRight.
        /// </summary>
        public readonly double SampleRate = 100.0;
        /// <summary>
        /// Debounce timer for zoom: each change to an exponential scale stops and restarts it, and
        /// its single tick applies the scales.
        /// </summary>
        private DispatcherTimer Timer;
        /// <summary>
        /// Both canvases stay null until Initialize; the redraw methods return early while they are
        /// null.
        /// </summary>
        VirtualCanvas WaveFigureCanvas;
        VirtualCanvas RulerCanvas;

        /// <summary>
        /// Fields are set directly so no cascade runs per field, and the notifications come only
        /// after Timer exists, because the ExponentialScaleX case stops and starts it. That case
        /// also starts the timer, so about 500 ms after construction ScaleX and ScaleY move from 0
        /// to 2^0 = 1, which then feeds Width, Height and the redraws.
        /// </summary>
        public WaveControlViewModel()
        {
            try {
                this._SelectedChannel = HorizontalAlignment.Center;
                this._ExponentialScaleX = 0.0;
                this._ExponentialScaleY = 0.0;
                this._EditingMode = WaveEditingMode.Selectable;
                this._DragFrom = 0.0;
                this._DragTo = 0.0;
                this._DragRectVisibility = Visibility.Collapsed;
                this._CanEdit = true;
                this._ShiftedSpan = SeldaVex.TimeSpan.Zero;
                this._TimeCode = TimeCode.MilliSeconds;
                this._FrameUnit = FrameUnit.Normal;
                this._CanControl = true;
                this._SubRectViewModels = new ObservableCollection<WaveSubRectViewModel>();
                this._WaveValues = new ObservableCollection<byte[]>();

                Timer = new DispatcherTimer();
                Timer.Interval = System.TimeSpan.FromMilliseconds(500);
                Timer.Tick += Timer_Tick;

                // プロパティの初期値を反映させる
                NotifyPropertyChanged("SelectedChannel");
                NotifyPropertyChanged("ExponentialScaleX");
                NotifyPropertyChanged("ExponentialScaleY");
                NotifyPropertyChanged("EditingModeIndex");
                NotifyPropertyChanged("DragFrom");
                NotifyPropertyChanged("DragTo");
                NotifyPropertyChanged("DragRectVisibility");
                NotifyPropertyChanged("CanEdit");
                NotifyPropertyChanged("CanControl");
                NotifyPropertyChanged("PencilCursor");
                NotifyPropertyChanged("PencilPlusCursor");
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

		/// <summary>
		/// Stores the canvases only; nothing is redrawn here, so the figure and ruler appear on the
		/// next cascade that reaches UpdateWaveFigure or UpdateRulerItems, such as a ScaleX change
		/// from the timer.
		/// </summary>
		public void Initialize(VirtualCanvas waveFigureCanvas, VirtualCanvas rulerCanvas)
		{
            try {
                this.WaveFigureCanvas = waveFigureCanvas;
                this.RulerCanvas = rulerCanvas;
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        /// <summary>
        /// Subscribes to language changes and pushes the current Language once; each call adds one
        /// more handler to the configuration event.
        /// </summary>
        public void Initialize2()
        {
            try {
                EditorConfig.Current.LanguageChanged += OnLanguageChanged;
                NotifyPropertyChanged("Language");
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        #region プロパティ

		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged first, so bindings see the new value, then derives dependent
        /// properties. The cascade ends because every setter ignores an unchanged value; for
        /// example WaveValues sets WaveRight, whose case sets Width, whose case sets Rect.
        /// Exceptions are reported through ErrMsg rather than thrown to the caller.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            try {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                switch (propertyName)
                {
                    case "SelectedChannel":
                        UpdateWaveFigure();
                        break;
                    // The percentage label updates at once while ScaleX waits for the timer;
                    // restarting the timer on every change means ScaleX is applied only once the
                    // value has stayed put for 500 ms. Example: ExponentialScaleX = -1 gives 2^-1
                    // = 0.5, shown as 50 % in the current culture's percent format.
                    case "ExponentialScaleX":
                        Timer.Stop();
                        ScaleXText = 
                            Math.Pow(2.0, this.ExponentialScaleX).ToString("P0");
                        Timer.Start();
                        break;
                    case "ExponentialScaleY":
                        Timer.Stop();
                        ScaleYText =
                            Math.Pow(2.0, this.ExponentialScaleY).ToString("P0");
                        Timer.Start();
                        break;
                    case "WaveValues":
                        this.UpdateWaveFigure();
						// Index of the last sample, so the drawn width spans sample 0 to the last
						// one; an empty collection gives 0.
						WaveRight = Math.Max(WaveValues.Count - 1, 0);
                        break;
                    // Example: 1001 samples give WaveRight 1000, and at ScaleX 2 the content is
                    // 2000 units wide.
                    case "WaveRight":
                        Width = WaveRight * ScaleX;
                        UpdateRulerItems();
                        break;
					// These only change how ticks are labelled and subdivided, so the wave itself
					// is not redrawn.
					case "TimeCode":
					case "FrameUnit":
						UpdateRulerItems();
						break;
					// ShiftedSpan is the time shown at x = 0, so changing it moves both the ruler
					// and the cursor. Example for CurrentX: position Value 3, shift Value 1,
					// SampleRate 100 and ScaleX 0.5 give (3 - 1) * 100 * 0.5 = 100.
					case "ShiftedSpan":
					case "SampleRate":
						UpdateRulerItems();
						CurrentX = (this.CurrentPosition - this.ShiftedSpan).Value * SampleRate * ScaleX;
						break;
					case "CurrentPosition":
						CurrentX = (this.CurrentPosition - this.ShiftedSpan).Value * SampleRate * ScaleX;
						break;
					// A horizontal zoom touches everything laid out along x: content width, cursor
					// position, the wave chunks and the ruler ticks.
					case "ScaleX":
                        Width = WaveRight * ScaleX;
                        CurrentX = (this.CurrentPosition - this.ShiftedSpan).Value * SampleRate * ScaleX;
                        UpdateWaveFigure();
                        UpdateRulerItems();
                        break;
                    // The trace is 256 units tall per unit of ScaleY, one unit per possible byte
                    // value at ScaleY 1, but the content is never shorter than the viewport.
                    // Example: ScaleY 2 with a viewport of 400 gives Height 512; ScaleY 1 gives
                    // 400.
                    case "ScaleY":
					case "ScrollViewerViewportHeight":
						Height = Math.Max(256.0 * ScaleY, ScrollViewerViewportHeight);
						UpdateWaveFigure();
                        break;
                    case "Width":
                    case "Height":
                        Rect = new Rect(0.0, 0.0, Width, Height);
                        break;
                    // The rectangle is normalised so dragging right to left still gives a positive
                    // width, and it spans the Height current at that moment. Example: DragFrom 300
                    // and DragTo 100 give x 100 and width 200.
                    case "DragFrom":
                    case "DragTo":
                        DragRect = new Rect(
                            Math.Min(this.DragFrom, this.DragTo), 0.0,
                            Math.Abs(this.DragTo - this.DragFrom), Height);
                        break;
                }
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        
        /// <summary>
        /// Stops itself so it fires once per burst of changes, then applies both scales; a scale
        /// whose value has not changed is ignored by its setter and starts no redraw.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try {
                Timer.Stop();
                ScaleX = Math.Pow(2.0, this.ExponentialScaleX);
                ScaleY = Math.Pow(2.0, this.ExponentialScaleY);
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// Zoom as a power of two: 0 is 100%, 1 is 200%, -1 is 50%. Setting it only updates
        /// ScaleXText and restarts the timer; ScaleX follows later.
        /// </summary>
        private double _ExponentialScaleX;
        public double ExponentialScaleX
        {
            get { return this._ExponentialScaleX; }
            set
            {
                if (value != this._ExponentialScaleX)
                {
                    this._ExponentialScaleX = value;
                    this.NotifyPropertyChanged("ExponentialScaleX");
                }
            }
        }

        /// <summary>
        /// Multiplier from sample index to horizontal canvas units, set from Timer_Tick as
        /// 2^ExponentialScaleX.
        /// </summary>
        private double _ScaleX;
        public double ScaleX
        {
            get { return this._ScaleX; }
            set
            {
                if (value != this._ScaleX)
                {
                    this._ScaleX = value;
                    this.NotifyPropertyChanged("ScaleX");
                }
            }
        }

		private string _ScaleXText;
		public string ScaleXText
		{
			get { return this._ScaleXText; }
			set
			{
				if (value != this._ScaleXText)
				{
					this._ScaleXText = value;
					this.NotifyPropertyChanged("ScaleXText");
				}
			}
		}

		/// <summary>
		/// Vertical counterpart of ExponentialScaleX, applied to ScaleY through the same timer.
		/// </summary>
		private double _ExponentialScaleY;
        public double ExponentialScaleY
        {
            get { return this._ExponentialScaleY; }
            set
            {
                if (value != this._ExponentialScaleY)
                {
                    this._ExponentialScaleY = value;
                    this.NotifyPropertyChanged("ExponentialScaleY");
                }
            }
        }

        private double _ScaleY;
        public double ScaleY
        {
            get { return this._ScaleY; }
            set
            {
                if (value != this._ScaleY)
                {
                    this._ScaleY = value;
                    this.NotifyPropertyChanged("ScaleY");
                }
            }
        }

        private string _ScaleYText;
		public string ScaleYText
		{
			get { return this._ScaleYText; }
			set
			{
				if (value != this._ScaleYText)
				{
					this._ScaleYText = value;
					this.NotifyPropertyChanged("ScaleYText");
				}
			}
		}

        /// <summary>
        /// Content width, WaveRight * ScaleX; a change rebuilds Rect together with Height.
        /// </summary>
        private double _Width;
        public double Width
        {
            get { return this._Width; }
            set
            {
                if (value != this._Width)
                {
                    this._Width = value;
                    this.NotifyPropertyChanged("Width");
                }
            }
        }
        
		/// <summary>
		/// Acts only as a lower bound for Height.
		/// </summary>
		private double _ScrollViewerViewportHeight;
		public double ScrollViewerViewportHeight
		{
			get { return this._ScrollViewerViewportHeight; }
			set
			{
				if (value != this._ScrollViewerViewportHeight)
				{
					this._ScrollViewerViewportHeight = value;
					this.NotifyPropertyChanged("ScrollViewerViewportHeight");
				}
			}
		}

		private double _Height;
        public double Height
        {
            get { return this._Height; }
            set
            {
                if (value != this._Height)
                {
                    this._Height = value;
                    this.NotifyPropertyChanged("Height");
                }
            }
        }
        
        /// <summary>
        /// Whole-content rectangle at the origin, rebuilt whenever Width or Height changes.
        /// </summary>
        private System.Windows.Rect _Rect;
        public System.Windows.Rect Rect
        {
            get { return this._Rect; }
            set
            {
                if (value != this._Rect)
                {
                    this._Rect = value;
                    this.NotifyPropertyChanged("Rect");
                }
            }
        }

        /// <summary>
        /// One byte array per sample, read by UpdateWaveFigure as one byte per channel. Only
        /// assigning a different collection runs the cascade; this class does not listen to
        /// CollectionChanged, so adding to the current collection does not redraw.
        /// </summary>
        private ObservableCollection<byte[]> _WaveValues;
        public ObservableCollection<byte[]> WaveValues
        {
            get { return this._WaveValues; }
            set
            {
                if (value != this._WaveValues)
                {
                    this._WaveValues = value;
                    NotifyPropertyChanged("WaveValues");
                }
            }
        }

        /// <summary>
        /// Rebuilds the trace as virtual children of up to 1000 samples each and replaces the
        /// canvas's child collection; returns early until Initialize has given it a canvas.
        /// </summary>
        private void UpdateWaveFigure()
        {
            try {
                if (WaveFigureCanvas == null)
                {
                    return;
                }
                List<WaveFigureVirtualChild> children = new List<WaveFigureVirtualChild>();
                // Reduces each sample to one byte by SelectedChannel: Left, or any single-channel
                // sample, takes element 0; Right takes element 1; any other value averages all
                // channels and truncates. Example: {10, 13} averages to 11.5 and draws as 11. An
                // empty array makes vs[0] throw, which the catch reports, leaving the previous
                // children on the canvas.
                List<byte> datas = new List<byte>(WaveValues.Select(vs =>
                {
                    if (vs.Length > 1 && SelectedChannel != HorizontalAlignment.Left)
                    {
                        if (SelectedChannel != HorizontalAlignment.Right)
                        {
                            return (byte)(vs.Average(b => (int)b));
                        }
                        else
                        {
                            return vs[1];
                        }
                    }
                    else
                    {
                        return vs[0];
                    }
                }));
				// The trace is centred vertically inside Height, which is at least graphHeight.
				double graphHeight = 256.0 * ScaleY;
				double graphTop = (Height - graphHeight) / 2.0;
                // Each chunk takes 1001 samples so neighbours share their boundary sample and the
                // drawn lines join. Example with 2500 samples: chunks start at 0, 1000 and 2000
                // with 1001, 1001 and 500 samples, the last (500 - 1) * ScaleX wide. A one-sample
                // chunk has no width and is skipped, as with 2001 samples at i = 2000.
                for (int i = 0; i < WaveValues.Count; i += 1000)
                {
                    int l = Math.Min(1000 + 1, WaveValues.Count - i);
                    if (l > 1)
                    {
						children.Add(new WaveFigureVirtualChild(
							new Rect(i * ScaleX, graphTop, (l - 1) * ScaleX, graphHeight), datas.GetRange(i, l)));
                    }
                }
                // The whole collection is replaced, so an empty WaveValues leaves no chunks on the
                // canvas.
                WaveFigureCanvas.VirtualChildren =
                    new ObservableCollection<IVirtualChild>(children);
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }
        /// <summary>
        /// Rebuilds the time ruler as one child per tick interval, starting at the whole second
        /// taken from ShiftedSpan and stepping until the tick's sample position reaches WaveRight;
        /// returns early until Initialize has supplied the ruler canvas.
        /// </summary>
        private void UpdateRulerItems()
        {
            try {
                if (RulerCanvas == null)
                {
                    return;
                }
                List<WaveRulerVirtualChild> children = new List<WaveRulerVirtualChild>();
                // tickStepSeconds is the tick step in whole seconds. It is 1 at 100% zoom or more, 2 from
                // 50% up to 100%, and 5 below 50%. divisionsCount is handed unchanged to each ruler
                // child and varies with zoom, timecode and frame unit.
                int tickStepSeconds;
                int divisionsCount;
                // Example: ExponentialScaleX -0.5 is 2^-0.5, about 71%, so it falls in the second
                // branch with a 2 second step.
                if (ExponentialScaleX >= 0.0)
                {
                    tickStepSeconds = 1;
					if (TimeCode == TimeCode.MilliSeconds || TimeCode == TimeCode.DeciSeconds)
					{
						divisionsCount = 5;
					}
					else switch(FrameUnit)
					{
						case FrameUnit.Second:
							divisionsCount = 1;
							break;
						case FrameUnit.HalfSecond:
							divisionsCount = 2;
							break;
						case FrameUnit.OneThirdSecond:
							divisionsCount = 3;
						break;
						default:
							divisionsCount = 6;
						break;
					}
                }
                else if (ExponentialScaleX >= -1.0)
                {
                    tickStepSeconds = 2;
					if (TimeCode == TimeCode.MilliSeconds || TimeCode == TimeCode.DeciSeconds)
					{
						divisionsCount = 4;
					}
					else
					{
						switch (FrameUnit)
						{
							case FrameUnit.HalfSecond:
								divisionsCount = 4;
								break;
							case FrameUnit.Second:
								divisionsCount = 2;
								break;
							default:
								divisionsCount = 6;
								break;
						}
					}
                }
                else
                {
                    tickStepSeconds = 5;
                    divisionsCount = 5;
                }
                // The frame part f is read but not used, so the first tick sits on the whole
                // second h:m:s of ShiftedSpan.
                byte h, m, s, f;
                PlayTime t1 = PlayTime.Zero + ShiftedSpan;
                t1.ToHmsf(out h, out m, out s, out f, TimeCode);
                PlayTime t2 = PlayTime.Zero;
                // Tick positions are tracked as signed whole seconds. Example: ShiftedSpan 0, step
                // 1, WaveRight 1000 and SampleRate 100 give ticks at seconds 0 through 9, since 10
                // * 100 is not below 1000.
                int sec = (h * 60 + m) * 60 + s;
                while ((sec - ShiftedSpan.Value) * SampleRate < WaveRight)
                {
                    // The label is h:mm:ss with the sign outside the fields. Example: sec -75
                    // gives d 75, hh 0, mm 1, ss 15 and the text -0:01:15.
                    string sign = (sec < 0 ? "-" : "");
                    int d = Math.Abs(sec);
                    int hh = d / 60 / 60;
                    int mm = (d / 60) % 60;
                    int ss = d % 60;
                    string text = sign + hh.ToString("D") + ":" + mm.ToString("D2") + ":" + ss.ToString("D2");

                    // The label is parsed back into a PlayTime with a zero fraction in the form
                    // the timecode expects: .000 for milliseconds, .0 for deciseconds, otherwise
                    // :00, so each tick starts exactly on its second.
                    t1 = PlayTime.FromTimeString(text +
                        (TimeCode == TimeCode.MilliSeconds ? ".000" : TimeCode == TimeCode.DeciSeconds ? ".0" : ":00"), TimeCode);
                    // sec advances before t2 is built, so t2 is the next tick and t1 to t2 is this
                    // child's interval.
                    sec += tickStepSeconds;

                    sign = (sec < 0 ? "-" : "");
                    d = Math.Abs(sec);
                    hh = d / 60 / 60;
                    mm = (d / 60) % 60;
                    ss = d % 60;

                    t2 = PlayTime.FromTimeString(sign + hh.ToString("D") + ":" + mm.ToString("D2") + ":" + ss.ToString("D2") +
                        (TimeCode == TimeCode.MilliSeconds ? ".000" : TimeCode == TimeCode.DeciSeconds ? ".0" : ":00"), TimeCode);

                    // Both convert like CurrentX. Example at ShiftedSpan 0, SampleRate 100, ScaleX
                    // 0.5 and a 2 second step: the tick at second 4 has x 200 and width 100.
                    double x = (t1 - ShiftedSpan).Value * SampleRate * ScaleX;
                    double w = (t2 - t1).Value * SampleRate * ScaleX;

                    // The label and divisionsCount go to the child unchanged; its height is the
                    // ruler canvas's current ActualHeight.
                    children.Add(new WaveRulerVirtualChild(new Rect(x, 0, w, RulerCanvas.ActualHeight), text, divisionsCount));
                }

                RulerCanvas.VirtualChildren = new ObservableCollection<IVirtualChild>(children);
            }
            catch (Exception ex) { ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod()); }
        }

        /// <summary>
        /// Index of the last sample; in this class it is set only from the WaveValues case. It
        /// bounds the ruler loop and, times ScaleX, gives Width.
        /// </summary>
        private double _WaveRight;
        public double WaveRight
        {
            get { return this._WaveRight; }
            set
            {
                if (value != this._WaveRight)
                {
                    this._WaveRight = value;
                    NotifyPropertyChanged("WaveRight");
                }
            }
        }

        /// <summary>
        /// Channel choice reuses the alignment enum: Left reads the first channel, Right the
        /// second, anything else the average; it starts at Center.
        /// </summary>
        private HorizontalAlignment _SelectedChannel;
        public System.Windows.Forms.HorizontalAlignment SelectedChannel
        {
            get { return this._SelectedChannel; }
            set
            {
                if (value != this._SelectedChannel)
                {
                    this._SelectedChannel = value;
					NotifyPropertyChanged("SelectedChannel");
                }
            }
        }

        /// <summary>
        /// Playback position; each change recomputes CurrentX relative to ShiftedSpan.
        /// </summary>
        private PlayTime _CurrentPosition;
        public PlayTime CurrentPosition
        {
            get { return this._CurrentPosition; }
            set
            {
                if (value != this._CurrentPosition)
                {
                    this._CurrentPosition = value;
                    NotifyPropertyChanged("CurrentPosition");
                }
            }
        }

        /// <summary>
        /// Horizontal cursor coordinate derived from CurrentPosition, ShiftedSpan, SampleRate and
        /// ScaleX.
        /// </summary>
        private double _CurrentX;
        public double CurrentX
        {
            get { return this._CurrentX; }
            set
            {
                if (value != this._CurrentX)
                {
                    this._CurrentX = value;
                    NotifyPropertyChanged("CurrentX");
                }
            }
        }

        /// <summary>
        /// DragFrom and DragTo are x coordinates of the drag ends in canvas units; a change to
        /// either rebuilds DragRect.
        /// </summary>
        private double _DragFrom;
        public double DragFrom
        {
            get { return this._DragFrom; }
            set
            {
                if (value != this._DragFrom)
                {
                    this._DragFrom = value;
                    NotifyPropertyChanged("DragFrom");
                }
            }
        }

        private double _DragTo;
        public double DragTo
        {
            get { return this._DragTo; }
            set
            {
                if (value != this._DragTo)
                {
                    this._DragTo = value;
                    NotifyPropertyChanged("DragTo");
                }
            }
        }

        private Rect _DragRect;
        public Rect DragRect
        {
            get { return this._DragRect; }
            set
            {
                if (value != this._DragRect)
                {
                    this._DragRect = value;
                    NotifyPropertyChanged("DragRect");
                }
            }
        }

        /// <summary>
        /// Starts collapsed; nothing in this class changes it.
        /// </summary>
        private Visibility _DragRectVisibility;
        public Visibility DragRectVisibility
        {
            get { return this._DragRectVisibility; }
            set
            {
                if (value != this._DragRectVisibility)
                {
                    this._DragRectVisibility = value;
                    NotifyPropertyChanged("DragRectVisibility");
                }
            }
        }

        /// <summary>
        /// Setting the mode also notifies the mode flags so each bound toggle re-reads its state.
        /// </summary>
        private WaveEditingMode _EditingMode;
        public WaveEditingMode EditingMode
        {
            get { return this._EditingMode; }
            set
            {
                if (value != this._EditingMode)
                {
                    this._EditingMode = value;
                    NotifyPropertyChanged("EditingMode");
                    NotifyPropertyChanged("IsSelectableMode");
                    NotifyPropertyChanged("IsMovableMode");
                    NotifyPropertyChanged("IsOverridableMode");
                    NotifyPropertyChanged("IsCreatableMode");
                }
            }
        }
        /// <summary>
        /// Writing false is ignored and writing true selects this mode, so toggles act like radio
        /// buttons: unchecking never leaves the mode unset, and checking another switches it.
        /// </summary>
        public bool IsSelectableMode
        {
            get { return this.EditingMode == WaveEditingMode.Selectable; }
            set
            {
                if (value)
                {
                    this.EditingMode = WaveEditingMode.Selectable;
                }
            }
        }
        public bool IsOverridableMode
        {
            get { return this.EditingMode == WaveEditingMode.Overridable; }
            set
            {
                if (value)
                {
                    this.EditingMode = WaveEditingMode.Overridable;
                }
            }
        }
        public bool IsCreatableMode
        {
            get { return this.EditingMode == WaveEditingMode.Creatable; }
            set
            {
                if (value)
                {
                    this.EditingMode = WaveEditingMode.Creatable;
                }
            }
        }

        /// <summary>
        /// CanMove, CanSplit, CanJoin, CanDelete, CanEdit and CanControl are plain flags: their
        /// names match no case in NotifyPropertyChanged, so setting them only raises the event.
        /// </summary>
        private bool _CanMove;
        public bool CanMove
        {
            get { return this._CanMove; }
            set
            {
                if (value != this._CanMove)
                {
                    this._CanMove = value;
                    NotifyPropertyChanged("CanMove");
                }
            }
        }

        /// <summary>
        /// Starts as an empty collection; assigning a new one only raises the event.
        /// </summary>
        private ObservableCollection<WaveSubRectViewModel> _SubRectViewModels;
        public ObservableCollection<WaveSubRectViewModel> SubRectViewModels
        {
            get { return this._SubRectViewModels; }
            set
            {
                if (value != this._SubRectViewModels)
                {
                    this._SubRectViewModels = value;
                    this.NotifyPropertyChanged("SubRectViewModels");
                }
            }
        }

        private bool _CanSplit;
        public bool CanSplit
        {
            get { return this._CanSplit; }
            set
            {
                if (value != this._CanSplit)
                {
                    this._CanSplit = value;
                    this.NotifyPropertyChanged("CanSplit");
                }
            }
        }

        private bool _CanJoin;
        public bool CanJoin
        {
            get { return this._CanJoin; }
            set
            {
                if (value != this._CanJoin)
                {
                    this._CanJoin = value;
                    this.NotifyPropertyChanged("CanJoin");
                }
            }
        }

        private bool _CanDelete;
        public bool CanDelete
        {
            get { return this._CanDelete; }
            set
            {
                if (value != this._CanDelete)
                {
                    this._CanDelete = value;
                    this.NotifyPropertyChanged("CanDelete");
                }
            }
        }

        private bool _CanEdit;
        public bool CanEdit
        {
            get { return this._CanEdit; }
            set
            {
                if (value != this._CanEdit)
                {
                    this._CanEdit = value;
                    this.NotifyPropertyChanged("CanEdit");
                }
            }
        }

        /// <summary>
        /// Time shown at x = 0; its Value is subtracted from positions before scaling, and a change
        /// rebuilds the ruler and moves the cursor.
        /// </summary>
        private SeldaVex.TimeSpan _ShiftedSpan;
        public SeldaVex.TimeSpan ShiftedSpan
        {
            get { return this._ShiftedSpan; }
            set
            {
                if (value != this._ShiftedSpan)
                {
                    this._ShiftedSpan = value;
                    this.NotifyPropertyChanged("ShiftedSpan");
                }
            }
        }

        /// <summary>
        /// TimeCode picks the ruler's fraction suffix and, with FrameUnit, its division count; both
        /// only rebuild the ruler.
        /// </summary>
        private TimeCode _TimeCode;
        public TimeCode TimeCode
        {
            get { return this._TimeCode; }
            set
            {
                if (value != this._TimeCode)
                {
                    this._TimeCode = value;
                    this.NotifyPropertyChanged("TimeCode");
                }
            }
        }

        private FrameUnit _FrameUnit;
        public FrameUnit FrameUnit
        {
            get { return this._FrameUnit; }
            set
            {
                if (value != this._FrameUnit)
                {
                    this._FrameUnit = value;
                    this.NotifyPropertyChanged("FrameUnit");
                }
            }
        }

        private bool _CanControl;
        public bool CanControl
        {
            get { return this._CanControl; }
            set
            {
                if (value != this._CanControl)
                {
                    this._CanControl = value;
                    NotifyPropertyChanged("CanControl");
                }
            }
        }
        
        #endregion

        #region 他プロパティ参照専用プロパティ

        /// <summary>
        /// Read-through to the editor configuration with no setter; bindings learn of changes
        /// through OnLanguageChanged once Initialize2 has subscribed.
        /// </summary>
        public string Language
        {
            get { return EditorConfig.Current.Language; }
        }

        #endregion

		#region イベント
        /// <summary>
        /// Forwards the configuration event as a Language notification; the switch has no case for
        /// it, so nothing is recomputed.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            this.NotifyPropertyChanged("Language");
        }
        #endregion

    }
}
