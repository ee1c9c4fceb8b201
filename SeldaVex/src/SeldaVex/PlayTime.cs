/*
 * Represents a playback position as a double count of seconds, with NaN marking an empty position,
 * and converts it to and from clock strings and timecode fields. The supported formats are 29.97
 * drop and non-drop, 23.976, 24 and 25 frames per second, plus millisecond and decisecond formats.
 * Frame formats count labels at a nominal 30, 24 or 25 per second and divide by the real rate, so
 * a label count n maps to n/29.97 seconds. Round and AddSecondsAndFrames pass through ToTimeString
 * and FromTimeString, so the string formats decide how positions are quantized. Most members catch
 * exceptions, pass them to SyveRex.ErrMsg.Show and return a fallback value instead of throwing.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace SeldaVex {
  [Serializable]
  public struct PlayTime : IComparable<PlayTime> {
    /// <summary>
    /// These are public static fields, not constants. Zero is the fallback that many conversions
    /// here return after an exception.
    /// </summary>
    public static PlayTime Zero = new PlayTime(0.0);
    /// <summary>
    /// NaN marks an unset position. IsEmpty tests for it, ToTimeString and ToPositionString turn it
    /// into an empty string, and the parsers return it when a string does not match.
    /// </summary>
    public static PlayTime Empty = new PlayTime(double.NaN);

    /// <summary>
    /// Position in seconds: To100NanoSec scales it by 10^7, and FromPositionString builds it as
    /// h*3600 + m*60 + s.
    /// </summary>
    private double _value;

    /// <summary>
    /// Stores the value as given, NaN included; 0.0 is used only if the catch runs.
    /// </summary>
    public PlayTime(double value) {
      try {
        _value = value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        _value = 0.0;
      }
    }

    public double Value {
      get {
        try{
          return _value;

        } catch(Exception ex) {
          SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

          return 0.0;
        }
      }
      set {
        try {
          _value = value;

        } catch(Exception ex) {
          SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        }
      }
    }

    /// <summary>
    /// Only NaN counts as empty; Zero is an ordinary position.
    /// </summary>
    public bool IsEmpty() {
      try {
        return double.IsNaN(_value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return false;
      }
    }

    /// <summary>
    /// Converts seconds to 100-nanosecond units, so 1.5 s becomes 15,000,000; an empty value yields
    /// NaN.
    /// </summary>
    public double To100NanoSec() {
      try {
        return this._value * Math.Pow(10, 7);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return 0.0;
      }
    }

    /// <summary>
    /// Inverse of To100NanoSec: 15,000,000 units becomes 1.5 s.
    /// </summary>
    public static PlayTime From100NanoSec(double value) {
      try {
        return new PlayTime(value / Math.Pow(10, 7));

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return Zero;
      }
    }

    /// <summary>
    /// Splits the magnitude into hour, minute, second and frame labels; the sign is dropped and an
    /// empty value gives all zeros. Frame counts come from Math.Round, which by default rounds
    /// midpoints to even. Codes without a case here, such as MilliSeconds, fall to the 29.97
    /// non-drop branch.
    /// </summary>
    public void ToHmsf(out byte hours, out byte minutes, out byte seconds, out byte frames, TimeCode timeCode) {
      try {
        if (this.IsEmpty()) {
          hours = 0;
          minutes = 0;
          seconds = 0;
          frames = 0;
          return;
        }

        double absolute = Math.Abs(this._value);

        int n, h, m, s, f;

        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
          default:
            // Real time times 29.97 gives a frame count, laid out as 30 labels per second: 60 s
            // gives round(1798.2) = 1798, read as 00:00:59:28.
            n = (int)Math.Round(absolute * 29.97);
            h = n / (30 * 60 * 60);
            m = (n % (30 * 60 * 60)) / (30 * 60);
            s = (n % (30 * 60)) / 30;
            f = n % 30;
            break;

          case TimeCode.DropFrames29_97:
            n = (int)Math.Round(absolute * 29.97);
            // 17982 is the frame count of ten minutes in drop-frame: 18000 labels minus 2 skipped
            // in each of 9 minutes. k is what remains after whole ten-minute blocks.
            int k = n % (30 * 60 * 10 - 2 * 9);
            n -= k;
            // Each whole ten-minute block gets its 18 skipped labels added back, so n becomes a
            // label count at 30 per second.
            n += 2 * 9 * (n / (30 * 60 * 10 - 2 * 9));

            // Walks the remaining k frames one at a time, adding 2 when the modulo tests hit a
            // minute boundary and taking 2 back at the ten-minute test. Example: 60.06 s gives n =
            // 1800 and k = 1800; the tests add 2 at i = 0, 1 and 1799 and subtract 2 at i = 0 and
            // 1, so n ends at 1802, read as 00:01:00;02.
            for (int i = 0; i < k; i++) {
              if ((((i - 1) % (30 * 60 * 10 - 2 * 9)) % (30 * 60 - 2)) <= 0) {
                n += 2;
              }
              if ((((i - 1) % (30 * 60 * 10 - 2 * 9)) % (30 * 60 * 10 - 2 * 9 - 2)) <= 0) {
                n -= 2;
              }
              n++;
            }

            h = n / (30 * 60 * 60);
            m = (n % (30 * 60 * 60)) / (30 * 60);
            s = (n % (30 * 60)) / 30;
            f = n % 30;
            break;

          case TimeCode.NonDropFrames23_976:
            n = (int)Math.Round(absolute * 23.976);
            h = n / (24 * 60 * 60);
            m = (n % (24 * 60 * 60)) / (24 * 60);
            s = (n % (24 * 60)) / 24;
            f = n % 24;
            break;

          case TimeCode.NonDropFrames24_0:
            n = (int)Math.Round(absolute * 24);
            h = n / (24 * 60 * 60);
            m = (n % (24 * 60 * 60)) / (24 * 60);
            s = (n % (24 * 60)) / 24;
            f = n % 24;
            break;

          case TimeCode.NonDropFrames25_0:
            n = (int)Math.Round(absolute * 25);
            h = n / (25 * 60 * 60);
            m = (n % (25 * 60 * 60)) / (25 * 60);
            s = (n % (25 * 60)) / 25;
            f = n % 25;
            break;
        }
        hours   = (byte)h;
        minutes = (byte)m;
        seconds = (byte)s;
        frames  = (byte)f;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        hours   = 0;
        minutes = 0;
        seconds = 0;
        frames  = 0;
      }
    }

    /// <summary>
    /// Inverse of ToHmsf: rebuilds the label count at the nominal rate and divides by the real
    /// rate, and unknown codes use 29.97 non-drop. Example at 25 fps: 00:00:02:10 gives (50 +
    /// 10)/25 = 2.4 s.
    /// </summary>
    public static PlayTime FromHmsf(byte hours, byte minutes, byte seconds, byte frames, TimeCode timeCode) {
      try {
        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
          default:
            return new PlayTime((hours*30*60*60 + minutes*30*60 + seconds*30 + frames)/29.97);

          case TimeCode.DropFrames29_97:
            // Drop-frame subtracts 2 labels for every elapsed minute and adds 2 back for every
            // tenth minute. Example: 00:01:00;02 gives 1800 + 2 − 2 + 0 = 1800 frames, about 60.06
            // s, matching the ToHmsf example.
            return new PlayTime((hours*30*60*60 + minutes*30*60 + seconds*30 + frames - 2*((hours*60 + minutes)/1) + 2*((hours*60 + minutes)/10))/29.97);

          case TimeCode.NonDropFrames23_976:
            return new PlayTime((hours*24*60*60 + minutes*24*60 + seconds*24 + frames)/23.976);

          case TimeCode.NonDropFrames24_0:
            return new PlayTime((hours*24*60*60 + minutes*24*60 + seconds*24 + frames)/24.0);

          case TimeCode.NonDropFrames25_0:
            return new PlayTime((hours*25*60*60 + minutes*25*60 + seconds*25 + frames)/25.0);
        }
      
      }catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return Zero;
      }
    }

    /// <summary>
    /// Parses a signed whole-second clock string, so -1:02:03 becomes -3723 s. Hours take any
    /// number of digits, while minutes and seconds must be two digits from 00 to 59. Anything else,
    /// including a fractional part, gives Empty. A null string makes Regex.Match throw, which the
    /// catch turns into Zero.
    /// </summary>
    public static PlayTime FromPositionString(string str) {
      try {
        Regex regex = new Regex("^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1})$");
        Match m = regex.Match(str);

        if (!m.Success) {
          return PlayTime.Empty;
        }

        int sign;
        sign = (m.Groups[1].Length > 0)? -1 : 1;

        int h, min, s;
        h   = int.Parse(m.Groups[2].Value);
        min = int.Parse(m.Groups[3].Value);
        s   = int.Parse(m.Groups[4].Value);

        return new PlayTime(sign*(h*60*60 + min*60 + s));

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return Zero;
      }
    }

    /// <summary>
    /// Formats as [-]h:mm:ss with unpadded hours, flooring the magnitude so -3723.9 s becomes
    /// -1:02:03. FromPositionString reads this output back, losing only the fraction.
    /// </summary>
    public string ToPositionString() {
      try {
        if (this.IsEmpty()) {
          return string.Empty;
        }

        string sign = string.Empty;
        if (this._value < 0) {
          sign = "-";
        }

        int h   = (int)(Math.Floor(Math.Abs(this._value)) / 3600);
        int min = (int)(Math.Floor(Math.Abs(this._value)) % 3600) / 60;
        int s   = (int)(Math.Floor(Math.Abs(this._value)) % 60) / 1;

        return sign + h.ToString("D") + ":"
               + min.ToString("D2") + ":"
               + s.ToString("D2");

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return string.Empty;
      }
    }

    /// <summary>
    /// Null or empty counts as valid here. Otherwise the seconds field must be followed either by a
    /// dot and one or three digits, or by a colon and a two-digit frame field starting with 0, 1 or
    /// 2. The frame field is not tied to any particular frame rate.
    /// </summary>
    public static bool IsTimeString(string value){
      try {
        if (string.IsNullOrEmpty(value)) {
          return true;
        }

        Regex regex = new Regex(@"^-?[0-9]+:[0-5][0-9]:[0-5][0-9](?:\.(?:[0-9]|[0-9]{3})|:[0-2][0-9])$");
        return regex.IsMatch(value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return false;
      }
    }

    /// <summary>
    /// Picks a pattern by format: one decimal digit for DeciSeconds, three for MilliSeconds, and a
    /// colon with a frame field from 00 to 29 for every other code. No match, including an empty
    /// string, returns Empty.
    /// </summary>
    public static PlayTime FromTimeString(string str, TimeCode timeCode) {
      try {
        Regex regex;

        switch (timeCode) {
          case TimeCode.DeciSeconds:
            regex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1})\.([0-9]{1})$");
            break;

          case TimeCode.MilliSeconds:
            regex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1})\.([0-9]{3})$");
            break;

          default:
            regex = new Regex(@"^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}):([0-2]{1}[0-9]{1})$");
            break;
        }

        Match m = regex.Match(str);

        if (!m.Success) {
          return PlayTime.Empty;
        }

        int sign;
        sign = (m.Groups[1].Length > 0)? -1 : 1;

        int h, min, s, f;
        h   = int.Parse(m.Groups[2].Value);
        min = int.Parse(m.Groups[3].Value);
        s   = int.Parse(m.Groups[4].Value);
        f   = int.Parse(m.Groups[5].Value);

        // The sign multiplies the integer label count before the division, so -00:00:01:15 at a
        // 30-label rate is -45/29.97 s.
        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
            return new PlayTime((h*30*60*60 + min*30*60 + s*30 + f) * sign/29.97);

          case TimeCode.DropFrames29_97:
            return new PlayTime((h*30*60*60 + min*30*60 + s*30 + f - 2*((h*60 + min)/1) + 2*((h*60 + min)/10)) * sign/29.97);

          case TimeCode.NonDropFrames23_976:
            return new PlayTime((h*24*60*60 + min*24*60 + s*24 + f) * sign/23.976);

          case TimeCode.NonDropFrames24_0:
            return new PlayTime((h*24*60*60 + min*24*60 + s*24 + f) * sign/24.0);

          case TimeCode.NonDropFrames25_0:
            return new PlayTime((h*25*60*60 + min*25*60 + s*25 + f) * sign/25.0);

          // MilliSeconds shares the default branch, so codes without a case of their own are
          // computed as milliseconds here, while ToHmsf and FromHmsf default to 29.97 non-drop.
          case TimeCode.MilliSeconds:
          default:
            return new PlayTime((h*3600*1000 + min*60*1000 + s*1000 + f) * sign/1000.0);

          case TimeCode.DeciSeconds:
            // Example: 00:00:01.5 gives 15 tenths, which is 1.5 s.
            return new PlayTime((h*3600*10 + min*60*10 + s*10 + f) * sign/10.0);
        }

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return Zero;
      }
    }

    /// <summary>
    /// Formats as [-]hh:mm:ss followed by .fff, .f or :ff depending on the code, with hours padded
    /// to at least two digits. Frame rates use the same label arithmetic as ToHmsf. frameUnit then
    /// snaps the frame field to a coarser grid, and any carry into seconds is pushed on into
    /// minutes and hours. Codes without a case take the millisecond arithmetic.
    /// </summary>
    public string ToTimeString(TimeCode timeCode, FrameUnit frameUnit) {
      try {
        if (this.IsEmpty()) {
          return string.Empty;
        }

        string sign = string.Empty;
        double d = this._value;
        if (d < 0) {
          sign = "-";
        }
        double absolute = Math.Abs(d);

        int n, h, m, s, f;
        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
            n = (int)Math.Round(absolute * 29.97);

            h = n / (30 * 60 * 60);
            m = (n % (30 * 60 * 60)) / (30 * 60);
            s = (n % (30 * 60)) / 30;
            f = n % 30;
            break;

          case TimeCode.DropFrames29_97:
            n = (int)Math.Round(absolute * 29.97);
            int k = n % (30 * 60 * 10 - 2 * 9);
            n -= k;
            n += 2 * 9 * (n / (30 * 60 * 10 - 2 * 9));

            for(int i=0; i<k; i++) {
              if (((i-1) % (30*60*10 - 2*9)) % (30*60 - 2) <= 0) {
                n += 2;
              }
              if (((i-1) % (30*60*10 - 2*9)) % (30*60*10 - 2*9 - 2) <= 0) {
                n -= 2;
              }
              ++n;
            }

            h = n / (30 * 60 * 60);
            m = (n % (30 * 60 * 60)) / (30 * 60);
            s = (n % (30 * 60)) / 30;
            f = n % 30;
            break;

          case TimeCode.NonDropFrames23_976:
            n = (int)Math.Round(absolute * 23.976);

            h = n / (24 * 60 * 60);
            m = (n % (24 * 60 * 60)) / (24 * 60);
            s = (n % (24 * 60)) / 24;
            f = n % 24;
            break;

          case TimeCode.NonDropFrames24_0:
            n = (int)Math.Round(absolute * 24);

            h = n / (24 * 60 * 60);
            m = (n % (24 * 60 * 60)) / (24 * 60);
            s = (n % (24 * 60)) / 24;
            f = n % 24;
            break;

          case TimeCode.NonDropFrames25_0:
            n = (int)Math.Round(absolute * 25);

            h = n / (25 * 60 * 60);
            m = (n % (25 * 60 * 60)) / (25 * 60);
            s = (n % (25 * 60)) / 25;
            f = n % 25;
            break;

          case TimeCode.MilliSeconds:
          default:
            // Example: 3723.4567 s gives 3723457 ms, formatted as 01:02:03.457.
            n = (int)Math.Round(absolute * 1000);

            h = n / (60 * 60 * 1000);
            m = (n % (60 * 60 * 1000)) / (60 * 1000);
            s = (n % (60 * 1000)) / 1000;
            f = n % 1000;
            break;

          case TimeCode.DeciSeconds:
            n = (int)Math.Round(absolute * 10);

            h = n / (60 * 60 * 10);
            m = (n % (60 * 60 * 10)) / (60 * 10);
            s = (n % (60 * 10)) / 10;
            f = n % 10;
            break;
        }

        // Snaps frame labels to the nearest grid point. At 30-label rates, OneThirdSecond uses 0,
        // 10 and 20, and labels 25–29 round up into the next second. HalfSecond uses 0 and 15, and
        // Second uses 0. Example: 00:00:59:27 with OneThirdSecond becomes second 60, frame 0, and
        // then 00:01:00:00 below.
        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
          case TimeCode.DropFrames29_97:
            switch (frameUnit) {
              case FrameUnit.Normal:
                break;

              case FrameUnit.OneThirdSecond:
                if (f < 5) {
                  f = 0;
                } else if (f < 15) {
                  f = 10;
                } else if (f < 25) {
                  f = 20;
                } else {
                  ++s;
                  f = 0;
                }
                break;

              case FrameUnit.HalfSecond:
                if (f < 8) {
                  f = 0;
                } else if (f < 23) {
                  f = 15;
                } else {
                  ++s;
                  f = 0;
                }
                break;

              case FrameUnit.Second:
                if (f < 15) {
                  f = 0;
                } else {
                  ++s;
                  f = 0;
                }
                break;
            }
            break;

          // Same rule scaled to 24 labels: thirds sit at 0, 8 and 16, halves at 0 and 12, and
          // whole seconds split at 12.
          case TimeCode.NonDropFrames23_976:
          case TimeCode.NonDropFrames24_0:
            switch (frameUnit) {
              case FrameUnit.Normal:
                break;

              case FrameUnit.OneThirdSecond:
                if (f<4) {
                  f = 0;
                } else if (f<12) {
                  f = 8;
                } else if (f<20) {
                  f = 16;
                } else {
                  ++s;
                  f = 0;
                }

                break;

              case FrameUnit.HalfSecond:
                if (f < 6) {
                  f = 0;
                } else if (f < 18) {
                  f = 12;
                } else {
                  ++s;
                  f = 0;
                }
                break;

              case FrameUnit.Second:
                if (f < 12) {
                  f = 0;
                } else {
                  ++s;
                  f = 0;
                }
                break;
            }
            break;

          // At 25 labels every coarse unit rounds to whole seconds: frames 0–12 go to 0, and 13–24
          // carry into the next second.
          case TimeCode.NonDropFrames25_0:
            switch (frameUnit) {
              case FrameUnit.Normal:
                break;

              case FrameUnit.OneThirdSecond:
              case FrameUnit.HalfSecond:
              case FrameUnit.Second:
                if (f < 12.5) {
                  f = 0;
                } else {
                  ++s;
                  f = 0;
                }
                break;
            }
            break;

          case TimeCode.MilliSeconds:
            break;

          case TimeCode.DeciSeconds:
            break;
        }

        if (s>=60) {// またがった時の繰り下げ
          ++m;
          s -= 60;
          // Snapping adds at most one second to a value below 60, so one step is enough. Minutes
          // can only reach 60 through this carry, so the hour step sits inside it. Hours are not
          // wrapped at 24.
          if (m>=60) {
            ++h;
            m -= 60;
          }
        }

        if (timeCode == TimeCode.MilliSeconds) {
          return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + "." + f.ToString("D3");
        } else if (timeCode == TimeCode.DeciSeconds) {
          return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + "." + f.ToString("D1");
        } else {
          return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + ":" + f.ToString("D2");
        }

      } catch (Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return string.Empty;
      }
    }

    /// <summary>
    /// Snaps the position to the frame grid measured from the offset shifted. It first formats and
    /// reparses with frameUnit, then subtracts shifted and removes the Math.IEEERemainder of the
    /// value by one frame duration, which moves it to the nearest multiple of 1/frameRate. Last, it
    /// adds shifted back. Millisecond and decisecond codes use the 29.97 frame duration. An empty
    /// position stays NaN throughout.
    /// </summary>
    public PlayTime Round(TimeCode timeCode, FrameUnit frameUnit, TimeSpan shifted){
      try {
        PlayTime rtn;
        rtn = PlayTime.FromTimeString(this.ToTimeString(timeCode, frameUnit), timeCode) - shifted;

        double frameRate = 29.97;
        if (timeCode == TimeCode.NonDropFrames23_976) {
          frameRate = 23.976;
        } else if (timeCode == TimeCode.NonDropFrames24_0) {
          frameRate = 24.0;
        } else if (timeCode == TimeCode.NonDropFrames25_0) {
          frameRate = 25.0;
        }
        // Example at 25 fps: for 2.43 s, IEEERemainder rounds the quotient 60.75 to 61 and returns
        // 2.43 − 2.44 = −0.01, so the value becomes 2.44 s.
        rtn.Value -= Math.IEEERemainder(rtn.Value, 1.0/frameRate);
        return rtn + shifted;

      } catch (Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());

        return Empty;
      }
    }

    /// <summary>
    /// Adds whole seconds and frames as labels rather than as real time. It formats the position,
    /// adds to the parsed fields and normalizes them, then formats again and passes the result
    /// through FromTimeString and Round. For millisecond and decisecond codes, frames means
    /// thousandths or tenths. An empty position returns Empty.
    /// </summary>
    public PlayTime AddSecondsAndFrames(int seconds, int frames,
                                        TimeCode timeCode, FrameUnit frameUnit, TimeSpan shifted) {
      try {
        if (this.IsEmpty()) {
          return Empty;
        }

        // Labels per second used for carrying; frame codes use the nominal 30, 24 or 25, not the
        // real rate.
        int framesPerSec;
        switch (timeCode) {
          case TimeCode.NonDropFrames29_97:
          case TimeCode.DropFrames29_97:
            framesPerSec = 30;
            break;

          case TimeCode.NonDropFrames23_976:
          case TimeCode.NonDropFrames24_0:
            framesPerSec = 24;
            break;

          case TimeCode.NonDropFrames25_0:
            framesPerSec = 25;
            break;

          case TimeCode.MilliSeconds:
          default:
            framesPerSec = 1000;
            break;

          case TimeCode.DeciSeconds:
            framesPerSec = 10;
            break;
        }

        //          +---時間---+     +--分--+     +-------秒(+ 小数秒)-------+
        //          Group[2]    [開始]Group[3][終了]Group[4]          Group[5]
        // ---------+-+--+--------+-----+--+--------+-+----+-+--+--------+----
        //          +-Group[1]
        //         -符号
        Regex regex = new Regex(@"(-?)(\d+):(\d{2}):(\d{2})[.:](\d+)");

        string currentTimeString = this.ToTimeString(timeCode, frameUnit);
        Match m = regex.Match(currentTimeString);
        // For a negative string every parsed field is negated, so the fields and the added amounts
        // share one signed scale.
        bool negative = m.Groups[1].Success && m.Groups[1].Length>0;

        int hours   = int.Parse(m.Groups[2].Value) * (negative ? -1 : 1);
        int minutes = int.Parse(m.Groups[3].Value) * (negative ? -1 : 1);
        int secs    = int.Parse(m.Groups[4].Value) * (negative ? -1 : 1) + seconds;
        int frms    = int.Parse(m.Groups[5].Value) * (negative ? -1 : 1) + frames;

        // Drop-frame fields are normalized up to minutes first, so the skipped-label rule can be
        // applied before the general pass.
        if (timeCode == TimeCode.DropFrames29_97) {
          // Drop-Frame Case.

          negative = (((hours*60 + minutes)*60 + secs)*framesPerSec + frms) < 0;

          // Borrow.
          while (frms * (negative ? -1 : 1) < 0) {
            frms += framesPerSec * (negative ? -1 : 1);
            secs -= (negative ? -1 : 1);
          }
          // Carry.
          while (frms * (negative ? -1 : 1) >= framesPerSec) {
            frms -= framesPerSec * (negative ? -1 : 1);
            secs += (negative ? -1 : 1);
          }

          // Borrow.
          while (secs * (negative ? -1 : 1) < 0) {
            secs += 60 * (negative ? -1 : 1);
            minutes -= (negative ? -1 : 1);
          }
          // Carry.
          while (secs * (negative ? -1 : 1) >= 60) {
            secs -= 60 * (negative ? -1 : 1);
            minutes += (negative ? -1 : 1);
          }

          // Adjust frames.
          if (minutes % 10 != 0 && secs == 0) {
            // Labels 0 and 1 do not exist at the start of a minute that is not a multiple of ten,
            // so they move to 2. Example: 00:00:59;29 plus one frame carries to 00:01:00;00 and
            // becomes 00:01:00;02.
            if (frms % 30 == 0) {
              frms += 2;
            } else if (frms % 30 == 1 || frms % 30 == -29) {
              ++frms;
            }
          }
        }

        // The sign of the total label count sets the direction of every borrow and carry below, so
        // each field ends with that sign and a magnitude within range. Example: 00:00:59:25 plus
        // 10 frames at 30 labels gives frms 35, which normalizes to 00:01:00:05.
        negative = (((hours*60 + minutes)*60 + secs)*framesPerSec + frms) < 0;

        // Borrow.
        while (frms * (negative ? -1 : 1) < 0) {
          frms += framesPerSec * (negative ? -1 : 1);
          secs -= (negative ? -1 : 1);
        }
        // Carry.
        while (frms * (negative ? -1 : 1) >= framesPerSec) {
          frms -= framesPerSec * (negative ? -1 : 1);
          secs += (negative ? -1 : 1);
        }

        // Borrow.
        while (secs * (negative ? -1 : 1) < 0) {
          secs += 60 * (negative ? -1 : 1);
          minutes -= (negative ? -1 : 1);
        }
        // Carry.
        while (secs * (negative ? -1 : 1) >= 60) {
          secs -= 60 * (negative ? -1 : 1);
          minutes += (negative ? -1 : 1);
        }

        // Borrow.
        while (minutes * (negative ? -1 : 1) < 0) {
          minutes += 60 * (negative ? -1 : 1);
          hours -= (negative ? -1 : 1);
        }
        // Carry.
        while (minutes * (negative ? -1 : 1) >= 60) {
          minutes -= 60 * (negative ? -1 : 1);
          hours += (negative ? -1 : 1);
        }

        // Magnitudes are printed after a single sign so the field signs do not leak into the text.
        // Hours are unpadded, which FromTimeString accepts because it takes any number of hour
        // digits.
        string str = (negative ? "-" : string.Empty)
                     + (Math.Abs(hours).ToString("D"))
                     + ":" + (Math.Abs(minutes).ToString("D2"))
                     + ":" + (Math.Abs(secs).ToString("D2"))
                     + ((timeCode == TimeCode.MilliSeconds)
                        ? "." + (Math.Abs(frms).ToString("D3"))
                        : ((timeCode == TimeCode.DeciSeconds)
                          ? "." + (Math.Abs(frms).ToString("D1"))
                          : ":" + (Math.Abs(frms).ToString("D2"))));
        return FromTimeString(str, timeCode).Round(timeCode, frameUnit, shifted);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return Zero;
      }
    }

    // ============================= Operator Overrides ============================= //
    public static PlayTime operator+(PlayTime time, TimeSpan span) {
      try {
        // Adds span.Value directly to the seconds value, so both must use the same unit.
        return new PlayTime(time.Value + span.Value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return Zero;
      }
    }

    public static TimeSpan operator-(PlayTime time1, PlayTime time2) {
      try {
        // The result is a TimeSpan built from the raw difference of the two values.
        return new TimeSpan(time1.Value - time2.Value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return TimeSpan.Zero;
      }
    }

    /// <summary>
    /// Round uses this operator and operator+ to move into and out of the grid offset by shifted.
    /// </summary>
    public static PlayTime operator-(PlayTime time, TimeSpan span) {
      try {
        return new PlayTime(time.Value - span.Value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return Zero;
      }
    }

    /// <summary>
    /// Compares raw doubles, so Empty == Empty is false because NaN never equals itself, and != on
    /// two empty positions is true.
    /// </summary>
    public static bool operator==(PlayTime time1, PlayTime time2) {
      try {
        return time1.Value == time2.Value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public static bool operator!=(PlayTime time1, PlayTime time2) {
      try {
        return !(time1.Value == time2.Value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public static bool operator<(PlayTime time1, PlayTime time2){
      try {
        return time1.Value < time2.Value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public static bool operator<=(PlayTime time1, PlayTime time2){
      try {
        return time1.Value <= time2.Value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public static bool operator>(PlayTime time1, PlayTime time2){
      try {
        return time1.Value > time2.Value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public static bool operator>=(PlayTime time1, PlayTime time2){
      try {
        return time1.Value >= time2.Value;

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    /// <summary>
    /// Unlike ==, double.Equals treats NaN as equal to NaN, so two empty positions are Equal,
    /// consistent with GetHashCode.
    /// </summary>
    public override bool Equals(object o){
      try {
        return (o is PlayTime) && this._value.Equals(((PlayTime)o)._value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return false;
      }
    }

    public override int GetHashCode(){
      try {
        return this._value.GetHashCode();

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return 0;
      }
    }

    /// <summary>
    /// double.CompareTo orders NaN before every number, so sorting puts empty positions first,
    /// while the &lt; and &gt; operators return false for them.
    /// </summary>
    public int CompareTo(PlayTime other){
      try {
        return _value.CompareTo(other._value);

      } catch(Exception ex) {
        SyveRex.ErrMsg.Show(ex, Assembly.GetExecutingAssembly(), MethodBase.GetCurrentMethod());
        return 0;
      }
    }
  }
}
