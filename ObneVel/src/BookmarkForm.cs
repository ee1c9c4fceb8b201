/*
 * Keeps a list of bookmarked play positions for the player controlled through DshowControler, and
 * lets the user add, remove and jump between them and undo or redo those edits, passing each
 * change to DataManager. The constructor registers the form with DataManager. Initialize then
 * supplies the bookmarks and time-code settings, and SetTimeCodes can change the settings later;
 * each redraws the list box. The list box shows the bookmarks as time strings in the same order as
 * the bookmarks field, so the remove handler can use its indices directly and the jump handlers
 * parse its labels back into positions. Every edit replaces the bookmarks field with a new list
 * and pushes the old one onto the undo stack, and Ctrl+Z and Ctrl+Y move these snapshots between
 * the undo and redo stacks.
 */
using BrariDex;
using SyveRex;
using SeldaVex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ObneVel
{
    public class BookmarkForm : Form
    {
        #region fields
        private DshowControler dshow;
        private DataManager dataManager;
        /// <summary>
        /// Current bookmarks; edits assign a new list here rather than changing the old one, so the
        /// snapshots kept on the stacks stay as they were.
        /// </summary>
        private IEnumerable<SeldaVex.PlayTime2> bookmarks;
        /// <summary>
        /// Snapshots of earlier bookmark lists, the latest on top; Ctrl+Z pops from here, and add,
        /// remove and redo push onto it.
        /// </summary>
        private Stack<IEnumerable<PlayTime2>> undoStack;
        /// <summary>
        /// Snapshots undone by Ctrl+Z, popped by Ctrl+Y; any new add or remove empties it.
        /// </summary>
        private Stack<IEnumerable<PlayTime2>> redoStack;
        private SeldaVex.TimeCode timeCode;
        private SeldaVex.FrameUnit frameUnit;
        /// <summary>
        /// Passed with timeCode and frameUnit to Round whenever the player position is turned into
        /// a bookmark or compared with one.
        /// </summary>
        private SeldaVex.TimeSpan shiftedSpan;
        /// <summary>
        /// One-shot timer that ends the window opened by each jump button press; see
        /// doubleClickFlag.
        /// </summary>
        private System.Windows.Forms.Timer mouseDownTimer;
        /// <summary>
        /// True for about one second after a jump button press, until mouseDownTimer ticks; a
        /// second Previous press inside that window can skip one bookmark further back.
        /// </summary>
        private bool doubleClickFlag;
        #endregion //fields

        #region contructor
        public BookmarkForm(DataManager _dataManager, DshowControler _dshow)
        {
            try
            {
                InitializeComponent();
                dshow = _dshow;
                dataManager = _dataManager;
                // Gives DataManager a reference to this form before any bookmarks are set.
                dataManager.SetBookmarkForm(this);
                bookmarks = new List<SeldaVex.PlayTime2>();
                undoStack = new Stack<IEnumerable<PlayTime2>>();
                redoStack = new Stack<IEnumerable<PlayTime2>>();
                mouseDownTimer = new System.Windows.Forms.Timer();
                mouseDownTimer.Enabled = false;
                // Interval in milliseconds, so the repeat-press window of the jump buttons lasts
                // one second.
                mouseDownTimer.Interval = 1000;
                mouseDownTimer.Tick += mouseDownTimer_Tick;
                doubleClickFlag = false;
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
        #endregion //contructor

        /// <summary>
        /// Replaces the bookmark set and empties both stacks, so undo cannot bring back a list from
        /// a previous set.
        /// </summary>
        public void Initialize(IEnumerable<SeldaVex.PlayTime2> _bookmarks, SeldaVex.TimeCode _timeCode, SeldaVex.FrameUnit _frameUnit, SeldaVex.TimeSpan _shiftedSpan)
        {
            try
            {
                bookmarks = _bookmarks;
                undoStack.Clear();
                redoStack.Clear();
                SetTimeCodes(_timeCode, _frameUnit, _shiftedSpan);
                EditorConfig.Current.LanguageChanged += OnLanguageChanged;
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void SetTimeCodes(TimeCode _timeCode, FrameUnit _frameUnit, SeldaVex.TimeSpan _shiftedSpan)
        {
            try
            {
                timeCode = _timeCode;
                frameUnit = _frameUnit;
                shiftedSpan = _shiftedSpan;
                UpdateBookmarkListBox();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Rebuilds the list box from the bookmarks field in the same order, which is the order the
        /// remove handler's indices depend on.
        /// </summary>
        private void UpdateBookmarkListBox()
        {
            try
            {
                bookmarksListBox.Items.Clear();
                bookmarksListBox.Items.AddRange(bookmarks.Select(t => t.ToTimeString(timeCode, frameUnit)).ToArray());
                // Clearing the items also clears the selection, so Remove normally ends up
                // disabled until the user selects an item again.
                var enableControl = bookmarksListBox.SelectedItems.Count > 0;
                removeButton.Enabled = enableControl;
                // The jump buttons need at least one item, whether or not anything is selected.
                enableControl = bookmarksListBox.Items.Count > 0;
                jumpToPreviousButton.Enabled = enableControl;
                jumpToNextButton.Enabled = enableControl;
            }
            catch(Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void bookmarksListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var enableControl = bookmarksListBox.SelectedItems.Count > 0;
                removeButton.Enabled = enableControl;
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Moves the player to a bookmark as soon as the mouse is pressed on its item; a press
        /// below the last item gives NoMatches and does nothing.
        /// </summary>
        private void bookmarksListBox_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                var index = bookmarksListBox.IndexFromPoint(e.Location);
                if (index != ListBox.NoMatches)
                {
                    // The label is parsed back with the current time code, so the position used
                    // has the precision of the displayed string.
                    var moveTo = SeldaVex.PlayTime2.FromTimeString(bookmarksListBox.Items[index].ToString(), timeCode);
                    dshow.CurrentTitle = moveTo.Title;
                    dshow.ShiftedCurrentPosition = moveTo.PlayTime;
                    dataManager.ScrollWaveToCurrentPosition();
                }
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the current list before the change so Ctrl+Z can restore it; a new edit
                // makes any undone states unreachable, so the redo stack is emptied.
                undoStack.Push(new List<SeldaVex.PlayTime2>(bookmarks.ToArray()));
                redoStack.Clear();
                // The player position is rounded first, so the new bookmark matches what its label
                // shows.
                var add = new SeldaVex.PlayTime2(dshow.CurrentTitle, dshow.ShiftedCurrentPosition.Round(timeCode, frameUnit, shiftedSpan));
                var newBookmarks = new List<SeldaVex.PlayTime2>(bookmarks);
                newBookmarks.Add(add);
                // Sorting with PlayTime2's comparison keeps the list ordered, which the next and
                // previous searches and the list display follow.
                newBookmarks.Sort();
                bookmarks = newBookmarks;
                UpdateBookmarkListBox();
                dataManager.SetBookmarks(bookmarks);
                // Puts focus back on the list box so the Ctrl+Z and Ctrl+Y key handler still
                // receives keys after a button click.
                bookmarksListBox.Select();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            try
            {
                undoStack.Push(new List<SeldaVex.PlayTime2>(bookmarks.ToArray()));
                redoStack.Clear();
                var newBookmarks = new List<PlayTime2>(this.bookmarks);
                // Indices are removed from highest to lowest so each removal leaves the lower ones
                // valid; with items 1 and 3 selected, item 3 goes first, then item 1.
                var indices = bookmarksListBox.SelectedIndices.Cast<int>().ToList<int>();
                indices.Sort();
                indices.Reverse();
                foreach (var i in indices)
                {
                    newBookmarks.RemoveAt(i);
                }
                bookmarks = newBookmarks;
                UpdateBookmarkListBox();
                dataManager.SetBookmarks(bookmarks);
                bookmarksListBox.Select();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Jumps to the nearest bookmark earlier than the player's rounded position; with no
        /// earlier bookmark, only the repeat-press window is restarted.
        /// </summary>
        private void jumpToPreviousButton_Click(object sender, EventArgs e)
        {
            try
            {
                int title = dshow.CurrentTitle;
                IEnumerable<SeldaVex.PlayTime2> finds;
                var position = dshow.ShiftedCurrentPosition;
                position = position.Round(timeCode, frameUnit, shiftedSpan);
                // Rounds the position, formats it and parses it again, so it compares at the same
                // precision as the bookmarks parsed from the list labels.
                SeldaVex.PlayTime2 currentPosition = new SeldaVex.PlayTime2(title, SeldaVex.PlayTime.FromTimeString(position.ToTimeString(timeCode, frameUnit), timeCode));
                // The comparison is strict, so a bookmark equal to the current position is passed
                // over and the one before it is chosen.
                finds = bookmarksListBox.Items.Cast<string>().ToList().ConvertAll(label => SeldaVex.PlayTime2.FromTimeString(label, timeCode)).Where(t => t < currentPosition).OrderByDescending(t => t); 
                if ((finds != null) && (finds.Count() > 0))
                {
                    var moveTo = finds.First();
                    // During playback the position moves on past the bookmark just reached, so a
                    // second press within the one-second window would find that same bookmark
                    // again; here it takes the one before it instead.
                    if ((doubleClickFlag) && (dshow.FilterState == EnumFilterState.Running))
                    {
                        finds = finds.Where(t => t < moveTo).OrderByDescending(t => t);
                        if ((finds != null) && (finds.Count() > 0))
                        {
                            moveTo = finds.First();
                        }
                    }
                    dshow.CurrentTitle = moveTo.Title;
                    dshow.ShiftedCurrentPosition = moveTo.PlayTime;
                    dataManager.ScrollWaveToCurrentPosition();
                    bookmarksListBox.SelectedItems.Clear();
                    // Selects the target item by its label, which matches because the label was
                    // made with the same time code and frame unit.
                    bookmarksListBox.SelectedItem = moveTo.ToTimeString(timeCode, frameUnit);
                }
                // Stopping before starting restarts the full second with every press, so presses
                // keep the window open while they stay within a second of each other.
                mouseDownTimer.Stop();
                doubleClickFlag = true;
                mouseDownTimer.Start();
                bookmarksListBox.Select();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Jumps to the nearest bookmark strictly later than the player's rounded position; there
        /// is no repeat-press skip here, because playback moves away from the bookmark just
        /// reached.
        /// </summary>
        private void jumpToNextButton_Click(object sender, EventArgs e)
        {
            try
            {
                int title = dshow.CurrentTitle;
                IEnumerable<SeldaVex.PlayTime2> finds;
                var position = dshow.ShiftedCurrentPosition;
                position = position.Round(timeCode, frameUnit, shiftedSpan);
                SeldaVex.PlayTime2 currentPosition = new SeldaVex.PlayTime2(title, SeldaVex.PlayTime.FromTimeString(position.ToTimeString(timeCode, frameUnit), timeCode));
                finds = bookmarksListBox.Items.Cast<string>().ToList().ConvertAll(label => SeldaVex.PlayTime2.FromTimeString(label, timeCode)).Where(t => t > currentPosition).OrderBy(t => t);
                if ((finds != null) && (finds.Count() > 0))
                {
                    var moveTo = finds.First();
                    dshow.CurrentTitle = moveTo.Title;
                    dshow.ShiftedCurrentPosition = moveTo.PlayTime;
                    dataManager.ScrollWaveToCurrentPosition();
                    bookmarksListBox.SelectedItems.Clear();
                    bookmarksListBox.SelectedItem = moveTo.ToTimeString(timeCode, frameUnit);
                }
                mouseDownTimer.Stop();
                doubleClickFlag = true;
                mouseDownTimer.Start();
                bookmarksListBox.Select();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Closes the repeat-press window; the timer is stopped so it fires once per press.
        /// </summary>
        private void mouseDownTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                mouseDownTimer.Stop();
                doubleClickFlag = false;
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Hides the form instead of closing it, so the same instance and its undo history can be
        /// shown again.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                Hide();
                bookmarksListBox.Select();
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        private void BookmarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only a close requested by the user is turned into a hide; other close reasons
                // let the form close.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                    bookmarksListBox.Select();
                }
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        #region キーイベント

        public void This_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Space on a focused button is left for the button to handle as a click and is not
                // passed on as a key event.
                if ((sender is Button) && (e.KeyCode == Keys.Space) && (!e.Control))
                {
                    return;
                }
                // Raises the form's own KeyDown event for any other subscribers before checking
                // for undo or redo.
                OnKeyDown(e);
                switch (e.KeyCode)
                {
                    case Keys.Y:
                        // Redo saves the current list for undo, then restores the most recently
                        // undone list and passes it to DataManager.
                        if (ModifierKeys.HasFlag(Keys.Control) && (redoStack.Count > 0))
                        {
                            undoStack.Push(new List<SeldaVex.PlayTime2>(bookmarks.ToArray()));
                            bookmarks = redoStack.Pop();
                            UpdateBookmarkListBox();
                            dataManager.SetBookmarks(bookmarks);
                            bookmarksListBox.Select();
                        }
                        break;
                    case Keys.Z:
                        // Undo saves the current list for redo, then restores the previous
                        // snapshot; with an empty undo stack the key does nothing.
                        if (ModifierKeys.HasFlag(Keys.Control) && (undoStack.Count > 0))
                        {
                            redoStack.Push(new List<SeldaVex.PlayTime2>(bookmarks.ToArray()));
                            bookmarks = undoStack.Pop();
                            UpdateBookmarkListBox();
                            dataManager.SetBookmarks(bookmarks);
                            bookmarksListBox.Select();
                        }
                        break;
                }
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public void This_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                OnKeyUp(e);
            }
            catch (Exception _e)
            {
                ErrMsg.Show(_e, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }


        #endregion // キーイベント

        #region 言語イベント
        /// <summary>
        /// Reloads the form title and button captions from the form's resources, which are looked
        /// up for the current UI culture; the list contents are left as they are.
        /// </summary>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            var resources = new System.Resources.ResourceManager(typeof(BookmarkForm));
            Text = resources.GetString("$this.Text");
            addButton.Text = resources.GetString("addButton.Text");
            closeButton.Text = resources.GetString("closeButton.Text");
            jumpToNextButton.Text = resources.GetString("jumpToNextButton.Text");
            jumpToPreviousButton.Text = resources.GetString("jumpToPreviousButton.Text");
            removeButton.Text = resources.GetString("removeButton.Text");
        }
        #endregion //言語イベント

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when called from Dispose and not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObneVel.BookmarkForm));
            this.jumpToPreviousButton = new System.Windows.Forms.Button();
            this.jumpToNextButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.bookmarksListBox = new System.Windows.Forms.ListBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // jumpToPreviousButton
            // 
            resources.ApplyResources(this.jumpToPreviousButton, "jumpToPreviousButton");
            this.jumpToPreviousButton.Name = "jumpToPreviousButton";
            this.jumpToPreviousButton.UseVisualStyleBackColor = true;
            this.jumpToPreviousButton.Click += new System.EventHandler(this.jumpToPreviousButton_Click);
            this.jumpToPreviousButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.jumpToPreviousButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // jumpToNextButton
            // 
            resources.ApplyResources(this.jumpToNextButton, "jumpToNextButton");
            this.jumpToNextButton.Name = "jumpToNextButton";
            this.jumpToNextButton.UseVisualStyleBackColor = true;
            this.jumpToNextButton.Click += new System.EventHandler(this.jumpToNextButton_Click);
            this.jumpToNextButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.jumpToNextButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            this.addButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.addButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // bookmarksListBox
            // 
            resources.ApplyResources(this.bookmarksListBox, "bookmarksListBox");
            this.bookmarksListBox.FormattingEnabled = true;
            this.bookmarksListBox.Name = "bookmarksListBox";
            this.bookmarksListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.bookmarksListBox.SelectedIndexChanged += new System.EventHandler(this.bookmarksListBox_SelectedIndexChanged);
            this.bookmarksListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.bookmarksListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            this.bookmarksListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bookmarksListBox_MouseDown);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.removeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.removeButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.This_KeyDown);
            this.closeButton.KeyUp += new System.Windows.Forms.KeyEventHandler(this.This_KeyUp);
            // 
            // BookmarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.bookmarksListBox);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.jumpToNextButton);
            this.Controls.Add(this.jumpToPreviousButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BookmarkForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BookmarkForm_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button jumpToPreviousButton;
        private System.Windows.Forms.Button jumpToNextButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ListBox bookmarksListBox;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button closeButton;

        #endregion // Windows フォーム デザイナーで生成されたコード

    }
}
