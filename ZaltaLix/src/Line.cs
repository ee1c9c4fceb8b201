/*
 * Holds one subtitle row as a list of DirectionBox runs, each flagged horizontal or not, and
 * measures and draws that row. The string constructor cuts the text at {\h1} and {\h0} tags. It
 * passes italic, mark and color state by reference through each DirectionBox it builds, so a
 * change made by one box reaches the next box and the caller. GetSize totals box sizes along the
 * writing direction and adds room for ruby or marks. Draw measures the whole row once, then places
 * each box in turn and advances by that box's own size. Each member catches exceptions, passes
 * them to ErrMsg.Show and returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ZaltaLix;
using SyveRex;

namespace ZaltaLix
{
    [Serializable]
    public class Line
    {
        /// <summary>
        /// Boxes in reading order, which GetSize and Draw walk front to back. A null list sends
        /// every method into its catch block.
        /// </summary>
        private List<DirectionBox> boxes = null;

        /// <summary>
        /// Starts with an empty box list, so a caller such as the SubEvent Text parser can append
        /// boxes through Boxes.
        /// </summary>
        public Line()
        {
            try
            {
                this.boxes = new List<DirectionBox>();
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Text before {\h1} becomes a box that is not horizontal, text before {\h0} becomes a
        /// horizontal box, and text after the last tag becomes a box that is not horizontal.
        /// Example: "ab{\h1}12{\h0}cd" gives "ab" (false), "12" (true) and "cd" (false). The three
        /// ref values are handed to each DirectionBox in order.
        /// </summary>
        public Line(
            string line,
            ref bool _isItalic, ref bool _hasMark, ref Color _color)
        {
            try
            {
                Regex direct, horizontal;
                Match directMatch, horizontalMatch;

                var buffer = string.Empty;

                this.boxes = new List<DirectionBox>();
                // Both patterns are anchored with ^, so they only match at the front of the text
                // not yet read.
                direct = new Regex(@"^\{\\h1\}");
                horizontal = new Regex(@"^\{\\h0\}");

                while (line.Length > 0)
                {
                    directMatch = direct.Match(line);
                    horizontalMatch = horizontal.Match(line);

                    if (directMatch.Success)
                    {
                        // An empty run before {\h1} is dropped, so a leading {\h1} or two tags in
                        // a row add no empty box.
                        if (!string.IsNullOrEmpty(buffer))
                        {
                            this.boxes.Add(
                                new DirectionBox(
                                    buffer,
                                    false,
                                    ref _isItalic, ref _hasMark, ref _color));
                        }
                        buffer = string.Empty;
                        line = line.Substring(directMatch.Length);
                    }
                    else if (horizontalMatch.Success)
                    {
                        // Unlike the {\h1} branch, this adds a box even when the buffer is empty,
                        // for example for a leading {\h0}.
                        this.boxes.Add(
                            new DirectionBox(
                                buffer,
                                true,
                                ref _isItalic, ref _hasMark, ref _color));
                        buffer = string.Empty;
                        line = line.Substring(horizontalMatch.Length);
                    }
                    else
                    {
                        // Plain text moves into the buffer one UTF-16 unit at a time; a surrogate
                        // pair is rejoined in the buffer before any box receives it.
                        var one = line.Substring(0, 1);
                        buffer += one;
                        line = line.Substring(one.Length);
                    }
                }

                // Text left after the last tag ends the row as a box that is not horizontal.
                if (buffer != string.Empty)
                {
                    this.boxes.Add(
                        new DirectionBox(
                            buffer,
                            false,
                            ref _isItalic, ref _hasMark, ref _color));
                }
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }

        public List<DirectionBox> Boxes
        {
            set
            {
                try
                {
                    this.boxes = value;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                }
            }
            get
            {
                try
                {
                    return this.boxes;
                }
                catch (Exception error)
                {
                    ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                    return null;
                }
            }
        }

        /// <summary>
        /// True when any box has ruby or a mark. In vertical layout horizontal boxes are skipped,
        /// so only boxes that are not horizontal count. In horizontal layout every box counts.
        /// </summary>
        public bool HasRubyOrMark(bool vertical)
        {
            try
            {
                for (var i = 0; i < this.boxes.Count; i++)
                {
                    if (this.boxes[i].HasRubyOrMark)
                    {
                        if (vertical ? !this.boxes[i].IsHorizontal : true)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// Vertically, heights add up, and width is the widest horizontal box or the base font
        /// height for any other box. Horizontally, widths add up and height is the base font
        /// height. A row with no boxes measures 0 by 0.
        /// </summary>
        public virtual SizeF GetSize(
            Graphics graphics,
            Font textFont,
            Font rubyFont,
            bool vertical)
        {
            try
            {
                var width = 0.0f;
                var height = 0.0f;
                var baseFontHeight = textFont.GetHeight(graphics);

                foreach (var box in this.boxes)
                {
                    var size = box.GetSize(graphics, textFont, rubyFont, vertical);

                    if (vertical)
                    {
                        if (box.IsHorizontal)
                        {
                            width = Math.Max(width, size.Width);
                            height += size.Height;
                        }
                        else
                        {
                            width = Math.Max(width, baseFontHeight);
                            height += size.Height;
                        }
                    }
                    else
                    {
                        width += size.Width;
                        height = Math.Max(height, baseFontHeight);
                    }
                }

                if (vertical)
                {
                    // Adds width for ruby or marks on boxes that are not horizontal, but only when
                    // the row is narrower than two font heights. With font height 20 and width 20,
                    // width becomes 20 + 20 - 10 = 30.
                    if (this.boxes.Exists(box => { return box.HasRubyOrMark && !box.IsHorizontal; })
                        && (width < baseFontHeight * 2.0f))
                    {
                        width += baseFontHeight - (width / 2.0f);
                    }
                }
                else
                {
                    // Any ruby or mark adds half a font height, so a height of 20 becomes 30.
                    if (this.boxes.Exists(box => { return box.HasRubyOrMark; }))
                    {
                        height += baseFontHeight / 2.0f;
                    }
                }

                return new SizeF(width, height);
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
                return SizeF.Empty;
            }
        }

        /// <summary>
        /// Draws each box starting from location. In vertical layout it moves down by each box's
        /// height; otherwise it moves right by each box's width. isTopLine changes the ruby offsets
        /// below.
        /// </summary>
        public virtual void Draw(
            Graphics graphics,
            Font textFont,
            Font rubyFont,
            PointF location,
            bool vertical,
            bool isTopLine,
            bool useNarrowRuby)
        {
            try
            {
                var location_tmp = location;
                // Whole-row size, used to center each box across the row; size2 inside the loop is
                // the size of one box.
                var size = this.GetSize(graphics, textFont, rubyFont, vertical);
                var baseFontHeight = textFont.GetHeight(graphics);

                foreach (var box in this.boxes)
                {
                    var size2 = box.GetSize(graphics, textFont, rubyFont, vertical);
                    var location2 = location_tmp;

                    if (vertical)
                    {
                        // The ruby shift depends on row width and on whether this is the first
                        // row. With font height 20 and the row width of 30 that GetSize gives, the
                        // first row gets X += 15 - 15 = 0. A later row gets X += 25 - 15 = 10,
                        // then -10 below, so also 0.
                        if (this.HasRubyOrMark(vertical))
                        {
                            if (size.Width > (baseFontHeight * 2.0f))
                            {
                                location2.X += baseFontHeight * 0.25f;
                            }
                            else if (isTopLine)
                            {
                                location2.X += (size.Width * 0.5f) - (baseFontHeight * 0.75f);
                            }
                            else
                            {
                                location2.X += (baseFontHeight * 1.25f) - (size.Width * 0.5f);
                            }

                            if (!isTopLine)
                            {
                                location2.X -= (baseFontHeight * 0.5f);
                            }
                        }

                        // A horizontal box is centered on the row by its own width. With ruby, its
                        // center moves a quarter font height one way on the first row and the
                        // other way on later rows.
                        if (box.IsHorizontal)
                        {
                            if (this.HasRubyOrMark(vertical))
                            {
                                if (isTopLine)
                                {
                                    location2.X -= (size.Width + (baseFontHeight / 2.0f) + size2.Width) / 2.0f;
                                }
                                else
                                {
                                    location2.X -= (size.Width - (baseFontHeight / 2.0f) + size2.Width) / 2.0f;
                                }
                            }
                            else
                            {
                                location2.X -= (size.Width + size2.Width) / 2.0f;
                            }
                        }
                        else
                        {
                            // A box that is not horizontal shifts by half the row width beyond one
                            // font height, or beyond 1.5 font heights when there is ruby. Width 30
                            // and font height 20 with ruby give (30 - 30) / 2 = 0.
                            if (this.HasRubyOrMark(vertical))
                            {
                                location2.X -= (size.Width - (baseFontHeight * 1.5f)) / 2.0f;
                            }
                            else
                            {
                                location2.X -= (size.Width - baseFontHeight) / 2.0f;
                            }
                        }
                    }

                    // The flag is the row-level ruby test narrowed to this box. It is set only
                    // when the row has ruby and, in vertical layout, this box is not horizontal.
                    box.Draw(graphics, textFont, rubyFont, location2, vertical,
                        (this.HasRubyOrMark(vertical) && (vertical ? !box.IsHorizontal : true)),
                        isTopLine, useNarrowRuby);

                    // Advancing by size2 keeps boxes end to end. PointF is a value type, so the
                    // caller's location is never moved.
                    if (vertical)
                    {
                        location_tmp.Y += size2.Height;
                    }
                    else
                    {
                        location_tmp.X += size2.Width;
                    }
                }
            }
            catch (Exception error)
            {
                ErrMsg.Show(error, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
            }
        }
    }
}
