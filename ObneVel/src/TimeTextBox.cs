/*
 * Turns a single-line text box into an overwrite-only editor for a fixed-layout time string, where
 * exactly one digit is always meant to be selected. SetTime writes the formatted text and caps
 * MaxLength to it, and the Time property parses the text back with the stored timeCode. The key
 * and mouse handlers keep the one-character selection on digits, so typed digits replace
 * characters in place instead of inserting. The timeCode and frameUnit fields are shared state set
 * only by SetTime, so it should be called before Time is read.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SyveRex;
using BrariDex;
using SeldaVex;


namespace ObneVel
{
  /// <summary>
  /// 時間テキストボックス
  /// </summary>
  public class TimeTextBox : TextBox
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TimeTextBox()
    {
      try
      {
        this.TextAlign = HorizontalAlignment.Center;
        this.Multiline = false;
        this.ScrollBars = ScrollBars.None;
        // With shortcuts off, paste and other clipboard shortcuts cannot insert text that breaks
        // the fixed layout.
        this.ShortcutsEnabled = false;
        this.Font = new Font(SystemFonts.DefaultFont.FontFamily, 9, FontStyle.Regular,
                             GraphicsUnit.Point, 1);
        this.GotFocus += new EventHandler(TimeTextBox_GotFocus);
        this.KeyPress += new KeyPressEventHandler(TimeTextBox_KeyPress);
        this.KeyDown += new KeyEventHandler(TimeTextBox_KeyDown);
        this.MouseDown += new MouseEventHandler(TimeTextBox_MouseDown);
        this.MouseMove += new MouseEventHandler(TimeTextBox_MouseMove);
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// 時刻設定
    /// </summary>
    public void SetTime(PlayTime _time, TimeCode _timeCode, FrameUnit _frameUnit)
    {
      try
      {
        // An empty time falls back to zero, so the box always shows a full formatted string.
        if (_time.IsEmpty())
        {
          _time = PlayTime.Zero;
        }
        this.timeCode  = _timeCode;
        this.frameUnit = _frameUnit;
        this.Text      = _time.ToTimeString(this.timeCode, this.frameUnit);
        // Locking MaxLength to the formatted length stops any edit from growing the text past its
        // layout.
        this.MaxLength = this.TextLength;
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// 時刻の取得
    /// </summary>
    public PlayTime Time
    {
      get
      {
        try
        {
          // Parsing uses only timeCode; on failure the error goes to ErrMsg.Show and zero is
          // returned.
          return PlayTime.FromTimeString(this.Text, this.timeCode);
        }
        catch (Exception exception)
        {
          ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
          return PlayTime.Zero;
        }
      }
    }

    /// <summary>
    /// フォーカス回復
    /// </summary>
    private void  TimeTextBox_GotFocus(object sender, EventArgs e)
    {
      try
      {
        // Selecting one character on focus puts the box straight into single-digit overwrite mode.
        this.Select(0, 1);
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// キープレス
    /// </summary>
    private void  TimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        char ch = e.KeyChar;
        if (Char.IsDigit(ch) && ch < 128)
        {
          // The one selected character is replaced by the digit, and the caret ends up just after
          // it.
          this.SelectedText = ch.ToString();
          // Past the end, step back so the last character stays selected; otherwise skip one
          // separator. Example: in "00:12" with index 1 selected, typing 5 gives "05:12" and the
          // caret lands on ':' at 2, so it moves to 3.
          if  (this.SelectionStart >= this.TextLength)
          {
            this.SelectionStart--;
          }
          else if (!Char.IsDigit(this.Text, this.SelectionStart))
          {
            this.SelectionStart++;
          }
          this.SelectionLength = 1;
        }
        // Every key press is marked handled, digits included, so the base text box never inserts
        // or deletes on its own.
        e.Handled = true;
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// キーダウン
    /// </summary>
    private void  TimeTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        Keys key = e.KeyCode;
        switch (key)
        {
        case Keys.Up:
        case Keys.Home:
            this.Select(0, 1);
            e.Handled = true;
            break;
        case Keys.Left:
            if (this.SelectionStart >= 1)
            {
              this.SelectionStart--;
              // Only one separator is skipped, and the guard keeps the caret from moving below
              // index 0. Example: from index 3 in "00:12", Left lands on ':' at 2 and moves on to
              // 1.
              if (this.SelectionStart >= 1 &&
                 !Char.IsDigit(this.Text, this.SelectionStart))
              {
                this.SelectionStart--;
              }
            }
            this.SelectionLength = 1;
            e.Handled = true;
            break;
        case Keys.Right:
            if (this.SelectionStart < (this.TextLength - 1))
            {
              this.SelectionStart++;
              // The upper guard keeps the caret at or before the last character, so a
              // one-character selection still exists.
              if ((this.SelectionStart < (this.TextLength - 1)) &&
                 !Char.IsDigit(this.Text, this.SelectionStart))
              {
                this.SelectionStart++;
              }
            }
            this.SelectionLength = 1;
            e.Handled = true;
            break;
        case Keys.Down:
        case Keys.End:
            this.Select(this.TextLength - 1, 1);
            e.Handled = true;
            break;
        case Keys.Back:
        case Keys.Delete:
            // Backspace and Delete are suppressed because removing characters would break the
            // fixed layout.
            e.Handled = true;
            break;
        }
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// マウス移動
    /// </summary>
    private void  TimeTextBox_MouseMove(object sender, MouseEventArgs e)
    {
      try
      {
        // This runs only while a button is held, so dragging keeps reselecting one digit instead
        // of extending a range.
        if (e.Button != MouseButtons.None)
        {
          if (this.ClientRectangle.Contains(e.Location))
          {
            int index = this.GetCharIndexFromPosition(e.Location);
            // If the hit character is a separator, the next character is selected instead.
            if (!Char.IsDigit(this.Text, index))
            {
              index++;
            }
            this.Select(index, 1);
          }
        }
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// マウス押し下げ
    /// </summary>
    private void  TimeTextBox_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        if (this.ClientRectangle.Contains(e.Location))
        {
          int index = this.GetCharIndexFromPosition(e.Location);
          if (!Char.IsDigit(this.Text, index))
          {
            index++;
          }
          this.Select(index, 1);
        }
      }
      catch (Exception exception)
      {
        ErrMsg.Show(exception, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod());
      }
    }

    /// <summary>
    /// 換算表記
    /// </summary>
    private TimeCode  timeCode;

    /// <summary>
    /// ミリ秒表記
    /// </summary>
    private FrameUnit frameUnit;
  }
}
