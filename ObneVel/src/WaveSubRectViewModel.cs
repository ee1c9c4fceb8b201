/*
 * Keeps one sub-rectangle on a waveform display in sync with its time range and with the parent
 * view model. Start and End are times, and they are mapped to pixel positions Left and Right using
 * the parent's ShiftedSpan, SampleRate and ScaleX. Every change raises PropertyChanged and then
 * runs the switch in NotifyPropertyChanged. Through that switch, Start or End recomputes Left or
 * Right, and Left or Right recomputes Width. The constructor subscribes to the parent's
 * PropertyChanged, and Dispose removes that subscription. When exactly one endpoint is empty and
 * the rect is selected, the open edge follows the parent's CurrentX while IsInputing is true.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using SeldaVex;

namespace ObneVel
{
    public class WaveSubRectViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared with sibling rects: this class reads ScaleX, ShiftedSpan, SampleRate, CurrentX
        /// and SubRectViewModels from it, and writes CanJoin, CanDelete and CanSplit.
        /// </summary>
        private WaveControlViewModel ParentViewModel;

        #region Members - Original.
public SeldaVex.PlayTime OriginalStart { get; set; }
public SeldaVex.PlayTime OriginalEnd { get; set; }
        #endregion

        #region Members & Property.
private SeldaVex.PlayTime _Start;
private SeldaVex.PlayTime _End;
private double _Left;
private double _Right;
private double _Width;
private bool _IsLocked;
private Visibility _Visibility;
private bool _IsSelected;
private bool _IsInputing;
private bool _IsSelectableMode;
public WaveSubRectViewModel Self
{
    get { return this; }
}
public SeldaVex.PlayTime Start
{
    get { return _Start; }
    // Each setter notifies only on a real change, so the cascades in NotifyPropertyChanged stop
    // once values settle.
    set { if (value != this._Start) { _Start = value; NotifyPropertyChanged("Start"); } }
}
public SeldaVex.PlayTime End
{
    get { return _End; }
    set { if (value != this._End) { _End = value; NotifyPropertyChanged("End"); } }
}
public double Left
{
    get { return _Left; }
    set { if (value != this._Left) { _Left = value; NotifyPropertyChanged("Left"); } }
}
public double Right
{
    get { return _Right; }
    set { if (value != this._Right) { _Right = value; NotifyPropertyChanged("Right"); } }
}
public double Width
{
    get { return _Width; }
    set { if (value != this._Width) { _Width = value; NotifyPropertyChanged("Width"); } }
}
public bool IsLocked 
{
    get { return this._IsLocked; }
    set { if (value != this._IsLocked) { this._IsLocked = value; NotifyPropertyChanged("IsLocked"); } }
}
public Visibility Visibility
{
    get { return _Visibility; }
    set { if (value != this._Visibility) { _Visibility = value; NotifyPropertyChanged("Visibility"); } }
}
public bool IsSelected
{
    get { return _IsSelected; }
    set { if (value != this._IsSelected) { _IsSelected = value; NotifyPropertyChanged("IsSelected"); } }
}
public bool IsInputing
{
    get { return _IsInputing; }
    set { if (value != this._IsInputing) { _IsInputing = value; NotifyPropertyChanged("IsInputing"); } }
}
public bool IsSelectableMode
{
    get { return _IsSelectableMode; }
    set { if (value != this._IsSelectableMode) { _IsSelectableMode = value; NotifyPropertyChanged("IsSelectableMode"); } }
}
        #endregion

        public WaveSubRectViewModel(WaveControlViewModel parentViewModel)
        {
            this.ParentViewModel = parentViewModel;
            this.ParentViewModel.PropertyChanged += new PropertyChangedEventHandler(ParentViewModel_PropertyChanged);
            // IsLocked still holds its default false here, so at construction this reduces to
            // CanControl and Selectable mode.
            this.IsSelectableMode = ParentViewModel.CanControl && (ParentViewModel.EditingMode == WaveEditingMode.Selectable) && (!IsLocked);
        }

        public void Dispose()
        {
            // Detaches from the parent so it stops driving this instance; call it when the rect is
            // discarded.
            this.ParentViewModel.PropertyChanged -= ParentViewModel_PropertyChanged;
        }

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Routine
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            switch (propertyName)
            {
                case "Start":
                    // Example: if Start minus ShiftedSpan has Value 2, SampleRate is 8000 and
                    // ScaleX is 0.01, then Left = 2 * 8000 * 0.01 = 160.
                    Left = (Start - ParentViewModel.ShiftedSpan).Value * ParentViewModel.SampleRate * ParentViewModel.ScaleX;
                    // The rect is hidden while either endpoint is empty; UpdateWhenBeIncomplete,
                    // called next, may show it again during input.
                    Visibility = (Start.IsEmpty() || End.IsEmpty()) ? Visibility.Collapsed : Visibility.Visible;
                    UpdateWhenBeIncomplete();
                    break;
                case "End":
                    Right = (End - ParentViewModel.ShiftedSpan).Value * ParentViewModel.SampleRate * ParentViewModel.ScaleX;
                    Visibility = (Start.IsEmpty() || End.IsEmpty()) ? Visibility.Collapsed : Visibility.Visible;
                    UpdateWhenBeIncomplete();
                    break;
                case "Left":
                case "Right":
                    // A negative span leaves Width at its previous value rather than setting it
                    // negative.
                    if (Right - Left >= 0)
                        Width = Right - Left;
                    break;
                case "IsSelected":
                    // Counts the selected rects across all siblings, so joining needs at least two
                    // selected and deleting needs at least one.
                    int count = ParentViewModel.SubRectViewModels.Count(vm => vm.IsSelected);
                    ParentViewModel.CanJoin = count > 1;
                    ParentViewModel.CanDelete = count > 0;
                    UpdateWhenBeIncomplete();
                    break;
                case "IsLocked":
                    // Selectability is re-evaluated here because a lock change alone would not
                    // otherwise update it.
                    IsSelectableMode = ParentViewModel.CanControl && (ParentViewModel.EditingMode == WaveEditingMode.Selectable) && (!IsLocked);
                    break;
                default:
                    break;
            }
        }
        private void ParentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ScaleX":
                case "ShiftedSpan":
                case "SampleRate":
                    // Any change to the mapping moves both edges; each setter then cascades into a
                    // Width update.
                    Left = (Start - ParentViewModel.ShiftedSpan).Value * ParentViewModel.SampleRate * ParentViewModel.ScaleX;
                    Right = (End - ParentViewModel.ShiftedSpan).Value * ParentViewModel.SampleRate * ParentViewModel.ScaleX;
                    break;
                case "EditingMode":
                    IsSelectableMode = ParentViewModel.CanControl && (ParentViewModel.EditingMode == WaveEditingMode.Selectable) && (!IsLocked);
                    break;
                case "CurrentX":
                    // A cursor move lets an incomplete, selected rect stretch its open edge.
                    UpdateWhenBeIncomplete();
                    break;
            }
        }

        private void UpdateWhenBeIncomplete()
        {
            bool start = Start.IsEmpty() ? true : false;
            bool end = End.IsEmpty() ? true : false;
            // Exclusive or: true only when exactly one of Start and End is empty, meaning the
            // range is still being entered.
            if (start ^ end)
            {
                if (IsSelected)
                {
                    double ct = ParentViewModel.CurrentX;
                    // End is empty, so Right tracks the cursor while it is at or to the right of
                    // Left. For example, Left 100 and CurrentX 150 give Right 150 and Width 50.
                    if ((!start) && ct - Left >= 0)
                    {
                        Right = ct;
                        Visibility = Visibility.Visible;
                        IsInputing = true;
                    }
                    else if ((!end) && Right - ct >= 0)
                    {
                        // Start is empty, so Left tracks the cursor while it is at or to the left
                        // of Right.
                        Left = ct;
                        Visibility = Visibility.Visible;
                        IsInputing = true;
                    }
                    else
                    {
                        // The cursor is on the wrong side of the fixed edge, so the rect is hidden
                        // until the cursor returns.
                        Visibility = Visibility.Collapsed;
                        IsInputing = false;
                    }
                }
                else
                {
                    Visibility = Visibility.Collapsed;
                    IsInputing = false;
                }
            }
            else
            {
                if (IsSelected)
                {
                    // The rect is indexed by the DataManager's current row, which need not be this
                    // instance; CanSplit is true when CurrentX lies within that rect, inclusive of
                    // both edges.
                    WaveSubRectViewModel vm = ParentViewModel.SubRectViewModels[ParentViewModel.DataManager.GetCurrentRow()];
                    double currentX = ParentViewModel.CurrentX;
                    ParentViewModel.CanSplit = vm.Left <= currentX && vm.Right >= currentX;
                    IsInputing = false;
                }
                else
                {
                    // A complete or empty rect that is not selected is not being entered, so only
                    // the input flag is cleared.
                    IsInputing = false;
                }
            }
        }
        #endregion
    }
}
