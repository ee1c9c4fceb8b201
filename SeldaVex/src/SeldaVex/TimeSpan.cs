/*
 * Holds a number of seconds as a double, with NaN standing for no value. Converts that number to
 * and from milliseconds, 100-nanosecond units, hour:minute:second position text and timecode text
 * at several frame rates. Parsing methods split the text into fields with a regular expression,
 * build a frame count and divide it by the rate. Formatting methods multiply by the rate, round to
 * a frame count and split that count back into fields. GetDurationText formats two PlayTime values
 * as text and subtracts them field by field. Inside the SeldaVex namespace the name TimeSpan
 * resolves to this struct, not to System.TimeSpan. Every member reports exceptions through
 * ErrMsg.Show and returns a fallback value.
 */
using System;
using System.Text.RegularExpressions;
using SyveRex;
using System.Reflection;

namespace SeldaVex
{
    /// <summary>
    /// 秒数を表す構造体
    /// TimeCode.DropFrames29_97を除いたTimeCode間の変換は、元値によって丸め結果が異なることに注了すること
    /// </summary>
    [Serializable]
    public struct TimeSpan : IComparable<TimeSpan>        
    {
        #region フィールド
        
        /// <summary>
        /// Seconds. NaN marks the empty state that IsEmpty tests for.
        /// </summary>
        private double _value;

        // 空値
        public static TimeSpan Zero = new TimeSpan(0d);
        /// <summary>
        /// Because Empty holds NaN, Empty == Empty is false and every relational operator returns
        /// false against it. Equals and CompareTo, by contrast, treat two NaNs as equal, so test
        /// for Empty with IsEmpty.
        /// </summary>
        public static TimeSpan Empty = new TimeSpan(double.NaN);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Stores any double, including NaN and the infinities, without checks.
        /// </summary>
        public TimeSpan(double value)
        {
            try
            {
                _value = value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); _value = 0; }
        }               

        #endregion

        #region プロパティ

        /// <summary>値を取得する</summary>
        public double Value
        {
            get
            {
                try
                {
                    return _value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
            }
            set
            {
                try
                {
                    _value = value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); }
            }
        }

        #endregion

        #region メソッド

        /// <summary>無値かどうかを問い合わせる</summary>
        public bool IsEmpty()
        {
            try
            {
                return Double.IsNaN(_value);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }
             
        /// <summary>文字列から新規秒数を生成する</summary>
        /// <param name="value">値</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan FromSecStr(string value)
        {
            try
            {
                double val;
                // double.TryParse uses the current culture's separators. Text that does not parse,
                // including null, gives Empty rather than Zero.
                if (double.TryParse(value, out val)) return new TimeSpan(val);
                else return TimeSpan.Empty;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>秒文字列を取得する</summary>
        public string ToSecStr()
        {
            try
            {
                // N1 rounds to one decimal place and adds group separators. Under a culture that
                // groups with commas, 1234.56 becomes "1,234.6", and any precision beyond one
                // decimal is lost.
                if (IsEmpty()) return String.Empty;
                else return _value.ToString("N1");
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return String.Empty; }
        }

        /// <summary>ミリ秒 (int) から新規秒数を生成する</summary>
        /// <param name="value">値</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan FromMilliSec(int value)
        {
            try
            {
                // 1500 becomes 1.5 seconds. The d suffix forces double division, so 999 does not
                // truncate to 0.
                return new TimeSpan(value / 1000d);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>ミリ秒 (int) を取得する</summary>
        public int ToMilliSec()
        {
            try
            {
                // The int cast truncates toward zero, so 1.2345 s gives 1234 and -0.0015 s gives
                // -1. Empty gives 0, not a marker value.
                if (IsEmpty()) return 0;
                else return (int)(_value * 1000);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
        }

        /// <summary>100ナノ秒 (double) から新規秒数を生成する</summary>
        /// <param name="value">値</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan From100NanoSec(double value)
        {
            try
            {
                // One second is 10^7 units of 100 ns, so 25,000,000 gives 2.5 s.
                return new TimeSpan(value / Math.Pow(10, 7));
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>時分秒フレームから新規秒数を生成する</summary>
        /// <param name="hours">時値</param>
        /// <param name="minutes">分値</param>
        /// <param name="seconds">秒値</param>
        /// <param name="frames">フレーム値</param>
        /// <param name="timeCode">タイムコード</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan FromHmsf(byte hours, byte minutes, byte seconds, byte frames, TimeCode timeCode)
        {
            try
            {
                // Each case counts whole frames at the nominal rate and then divides by the real
                // rate. The nominal rate is 30, 24 or 25 per second, so an hour at 30 is 108000 =
                // 3600 × 30 frames.
                switch (timeCode)
                {
                    // Drop-frame labels skip two frame numbers at each minute except every tenth.
                    // So two frames are removed per elapsed minute and two are added back per ten
                    // minutes. For 00:10:00;00 this gives 18000 − 20 + 2 = 17982 frames, which is
                    // 600.0 s at 29.97.
                    case TimeCode.DropFrames29_97: return new TimeSpan((double)(hours * 108000 + minutes * 1800 + seconds * 30 + frames - 2 * (((int)hours * 60 + minutes) / 1) + 2 * (((int)hours * 60 + minutes) / 10)) / 29.97);
                    case TimeCode.NonDropFrames23_976: return new TimeSpan((double)(hours * 86400 + minutes * 1440 + seconds * 24 + frames) / 23.976);
                    case TimeCode.NonDropFrames24_0: return new TimeSpan((double)(hours * 86400 + minutes * 1440 + seconds * 24 + frames) / 24.0);
                    case TimeCode.NonDropFrames25_0: return new TimeSpan((double)(hours * 90000 + minutes * 1500 + seconds * 25 + frames) / 25.0);
                    case TimeCode.NonDropFrames29_97:
                    // Any other code, MilliSeconds and DeciSeconds included, falls through to the
                    // non-drop 29.97 formula here.
                    default: return new TimeSpan((double)(hours * 108000 + minutes * 1800 + seconds * 30 + frames) / 29.97);
                }
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>位置カウンタ文字列から新規秒数を生成する</summary>
        /// <param name="str">文字列</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan FromPositionString(string str)
        {
            try
            {               
                // 正規表現オブジェクト
                Regex reg = new Regex("^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1})$");

                // 正規表現の適合性をチェックする
                Match match = reg.Match(str);
                // The pattern needs an optional minus, any number of hour digits, and minutes and
                // seconds of two digits each from 00 to 59, with nothing around them. A mismatch
                // gives Empty. A null str throws in Match and ends in the catch with Zero.
                if (!match.Success) return TimeSpan.Empty;

                // マイナスの有無を取得する
                int minus;
                if (match.Groups[1].Length > 0) minus = -1;
                else minus = 1;

                // 時、分、秒を取得する
                int h = int.Parse(match.Groups[2].Value);
                int m = int.Parse(match.Groups[3].Value);
                int s = int.Parse(match.Groups[4].Value);

                // For example, "-1:02:03" gives -(3600 + 120 + 3) = -3723 seconds.
                return new TimeSpan((h * 3600 + m * 60 + s) * minus);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>位置カウンタ文字列を取得する</summary>
        public string ToPositionString()
        {
            try
            {
                if (IsEmpty()) return string.Empty;
                else
                {
                    // 時、分、秒値を取得する
                    int h = (int)Math.Floor(Math.Abs(_value)) / 3600;
                    // All three parts come from the floored absolute value, so fractions are
                    // dropped rather than rounded, and the sign is added back separately. So
                    // -3723.9 gives "-1:02:03" and -0.5 gives "-0:00:00". Hours are not padded.
                    int m = ((int)Math.Floor(Math.Abs(_value)) % 3600) / 60;
                    int s = ((int)Math.Floor(Math.Abs(_value)) % 60) / 1;

                    // 文字列を取得する
                    return (_value < 0 ? "-" : string.Empty) + h.ToString("D") + ":" + m.ToString("D2") + ":" + s.ToString("D2");
                }
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return string.Empty; }
        }

        /// <summary>タイムコード文字列から新規秒数を生成する</summary>
        /// <param name="str">文字列</param>
        /// <param name="timeCode">タイムコード</param>
        /// <returns>新規生成された秒数/returns>
        public static TimeSpan FromTimeString(string str, TimeCode timeCode)
        {
            try
            {               
                // 正規表現オブジェクト
                Regex reg;
                // The last field depends on the code. MilliSeconds takes three digits after a
                // separator and DeciSeconds takes one digit. Every other code takes a colon and
                // two frame digits from 00 to 29, and that value is not checked against the rate.
                if (timeCode == TimeCode.MilliSeconds) {
                    reg = new Regex("^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}).([0-9]{3})$");
                } else if (timeCode == TimeCode.DeciSeconds) {
                    reg = new Regex("^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}).([0-9]{1})$");
                } else {
                    reg = new Regex("^(-?)([0-9]+):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1}):([0-2]{1}[0-9]{1})$");
                }
                
                // 正規表現の適合性をチェックする
                Match match = reg.Match(str);
                // A mismatch, including any extra text before or after, gives Empty. A null str
                // throws, and the catch returns Zero.
                if (!match.Success) return TimeSpan.Empty;

                // マイナスの有無を取得する
                int minus;
                if (match.Groups[1].Length > 0) minus = -1;
                else minus = 1;

                // 時、分、秒、フレームを取得する
                int h = int.Parse(match.Groups[2].Value);
                int m = int.Parse(match.Groups[3].Value);
                int s = int.Parse(match.Groups[4].Value);
                int f = int.Parse(match.Groups[5].Value);

                // The sign is applied to the whole frame count before the division. Under
                // NonDropFrames25_0, "-00:00:01:15" gives -(25 + 15) / 25 = -1.6 s.
                switch (timeCode)
                {
                    case TimeCode.NonDropFrames29_97: return new TimeSpan((double)(h * 108000 + m * 1800 + s * 30 + f) * minus / 29.97);
                    // Applies the same drop-frame correction as FromHmsf, using h * 60 + m as the
                    // total minutes. So 00:01:00:02 gives 1800 + 2 − 2 = 1800 frames, about 60.06
                    // s.
                    case TimeCode.DropFrames29_97: return new TimeSpan((double)(h * 108000 + m * 1800 + s * 30 + f - 2 * ((h * 60 + m) / 1) + 2 * ((h * 60 + m) / 10)) * minus / 29.97);
                    case TimeCode.NonDropFrames23_976: return new TimeSpan((double)(h * 86400 + m * 1440 + s * 24 + f) * minus / 23.976);
                    case TimeCode.NonDropFrames24_0: return new TimeSpan((double)(h * 86400 + m * 1440 + s * 24 + f) * minus / 24.0);
                    case TimeCode.NonDropFrames25_0: return new TimeSpan((double)(h * 90000 + m * 1500 + s * 25 + f) * minus / 25.0);
                    case TimeCode.MilliSeconds:
                    // Default shares the millisecond formula, so "00:01:02.345" gives 62345 / 1000
                    // = 62.345 s. DeciSeconds is listed after default but still matches its own
                    // label, because case order does not affect matching.
                    default: return new TimeSpan((double)(h * 3600000 + m * 60000 + s * 1000 + f) * minus / 1000.0);
                    case TimeCode.DeciSeconds: return new TimeSpan((double)(h * 36000 + m * 600 + s * 10 + f) * minus / 10.0);
                }
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>タイムコード文字列を取得する</summary>
        /// <param name="timeCode">タイムコード</param>
        /// <returns>タイムコード文字列</returns>
        public string ToTimeString(TimeCode timeCode)
        {
            try
            {
                if (IsEmpty()) return string.Empty;
                else
                {
                    // 符号を取得する
                    string sign = string.Empty;
                    if (_value < 0) sign = "-";
                    // Sign and magnitude are split so that all the field arithmetic below works on
                    // a non-negative value.
                    double val = Math.Abs(_value);

                    // フレーム、秒、分、時値を取得する
                    int f, s, m, h;
                    switch (timeCode)
                    {
                        case TimeCode.NonDropFrames29_97:
                            {
                                // Math.Round rounds midpoints to even. The frame total is then
                                // split at the nominal 30 per second. For 60.0 s, round(1798.2) =
                                // 1798 frames, which is 0 h, 0 m, 59 s and 28 frames.
                                f = (int)Math.Round(val * 29.97);
                                h = f / 108000;
                                m = (f % 108000) / 1800;
                                s = (f % 1800) / 30;
                                f = f % 30;
                                break;
                            }
                        case TimeCode.DropFrames29_97:
                            {
                                f = 0;
                                // Rebuilds the label number by walking every elapsed frame, so the
                                // work grows with the position. Each step adds one. When (i − 1)
                                // mod 17982 mod 1798 is zero or negative, two labels are added.
                                // When (i − 1) mod 17982 mod 17980 is zero or negative, those two
                                // are removed again. So labels jump by two at nine points in each
                                // 17982-frame block. For 1800 frames, steps 0 to 1798 add 1799 and
                                // step 1799 adds 3, giving 1802, which formats as 00:01:00:02.
                                for (int i = 0; i < (int)Math.Round(val * 29.97); i++)
                                {
                                    if ((i - 1) % 17982 % 1798 <= 0) f += 2;
                                    if ((i - 1) % 17982 % 17980 <= 0) f -= 2;
                                    f += 1;
                                }
                                // The label count is then split at the nominal 30 per second, as
                                // in the non-drop case.
                                h = f / 108000;
                                m = (f % 108000) / 1800;
                                s = (f % 1800) / 30;
                                f = f % 30;
                                break;
                            }
                        case TimeCode.NonDropFrames23_976:
                            {
                                f = (int)Math.Round(val * 23.976);
                                h = f / 86400;
                                m = (f % 86400) / 1440;
                                s = (f % 1440) / 24;
                                f = f % 24;
                                break;
                            }
                        case TimeCode.NonDropFrames24_0:
                            {
                                // Uses the same split at 24 per second as 23.976. Only the
                                // multiplier that turns seconds into frames differs.
                                f = (int)Math.Round(val * 24.0);
                                h = f / 86400;
                                m = (f % 86400) / 1440;
                                s = (f % 1440) / 24;
                                f = f % 24;
                                break;
                            }
                        case TimeCode.NonDropFrames25_0:
                            {
                                f = (int)Math.Round(val * 25.0);
                                h = f / 90000;
                                // At 25 per second there are 90000 frames per hour and 1500 per
                                // minute.
                                m = (f % 90000) / 1500;
                                s = (f % 1500) / 25;
                                f = f % 25;
                                break;
                            }
                        default:
                            {
                                // Covers MilliSeconds and any code not listed. For example, 62.345
                                // s becomes 62345 ms, split into 0 h, 1 m, 2 s and 345.
                                f = (int)Math.Round(val * 1000.0);
                                h = f / 3600000;
                                m = (f % 3600000) / 60000;
                                s = (f % 60000) / 1000;
                                f = f % 1000;
                                break;
                            }
                        case TimeCode.DeciSeconds:
                            {
                                f = (int)Math.Round(val * 10.0);
                                // Counts tenths of a second. For example, 62.34 s rounds to 623,
                                // which gives 00:01:02.3.
                                h = f / 36000;
                                m = (f % 36000) / 600;
                                s = (f % 600) / 10;
                                f = f % 10;
                                break;
                            }
                    }

                    // 文字列を取得する
                    if (timeCode == TimeCode.MilliSeconds) return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + "." + f.ToString("D3");
                    else if (timeCode == TimeCode.DeciSeconds) return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + "." + f.ToString("D1");
                    else return sign + h.ToString("D2") + ":" + m.ToString("D2") + ":" + s.ToString("D2") + ":" + f.ToString("D2");
                }
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return string.Empty; }
        }

        /// <summary>1フレームあたりの秒数を取得する</summary>
        /// <param name="frameRate">フレームレート (単位: fps)</param>
        /// <returns>秒数</returns>
        public static TimeSpan Get1Frame(double frameRate)
        {
            try
            {
                // Integer 1 over a double rate is double division. A rate of 29.97 gives about
                // 0.03337 s, and a rate of 0 gives infinity instead of throwing.
                return new TimeSpan(1 / frameRate);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>再生時間を時分秒文字列で取得する</summary>
        /// <param name="start">開始時間</param>
        /// <param name="end">終了時間</param>
        /// <param name="timeCode">タイムコード</param>
        /// <param name="frameUnit">フレーム単位</param>
        /// <returns>再生時間</returns>
        public static string GetDurationText(PlayTime start, PlayTime end, TimeCode timeCode, FrameUnit frameUnit)
        {
            int frameRate;
            try
            {
                // If either end is empty, the result is an empty string and no parsing takes
                // place.
                if (start.IsEmpty() || end.IsEmpty()) return string.Empty;

                // フレームレートを取得する
                switch (timeCode)
                {
                    // frameRate is the nominal count at which the frame field rolls over, not the
                    // real rate. It is 30 for both 29.97 codes, 24 for 23.976 and 24, 25 for 25,
                    // and 1000 or 10 for the sub-second codes.
                    case TimeCode.NonDropFrames29_97:
                    case TimeCode.DropFrames29_97:
                        {
                            frameRate = 30;
                            break;
                        }
                    case TimeCode.NonDropFrames23_976:
                    case TimeCode.NonDropFrames24_0:
                        {
                            frameRate = 24;
                            break;
                        }
                    case TimeCode.NonDropFrames25_0:
                        {
                            frameRate = 25;
                            break;
                        }
                    case TimeCode.MilliSeconds:
                    default:
                        {
                            frameRate = 1000;
                            break;
                        }
                    case TimeCode.DeciSeconds:
                        {
                            frameRate = 10;
                            break;
                        }
                }

                // 正規表現オブジェクト
                Regex reg = new Regex("(-?)(\\d+):(\\d{2}):(\\d{2})[.:](\\d+)");

                // 開始時刻情報を取得する
                Match match = reg.Match(start.ToTimeString(timeCode, frameUnit));
                // Each time string is expected to hold h:mm:ss followed by '.' or ':' and the
                // frame digits. Its sign is applied to every field, so the four numbers can be
                // subtracted independently.
                bool minus = (match.Groups[1].Success && match.Groups[1].Length > 0);
                int h = int.Parse(match.Groups[2].Value) * (minus ? -1 : 1);
                int m = int.Parse(match.Groups[3].Value) * (minus ? -1 : 1);
                int s = int.Parse(match.Groups[4].Value) * (minus ? -1 : 1);
                int f = int.Parse(match.Groups[5].Value) * (minus ? -1 : 1);

                // 終了時刻を減算する
                match = reg.Match(end.ToTimeString(timeCode, frameUnit));
                minus = (match.Groups[1].Success && match.Groups[1].Length > 0);
                // Subtracts start from end field by field. Fields can come out negative or out of
                // range until the carry step below.
                h = int.Parse(match.Groups[2].Value) * (minus ? -1 : 1) - h;
                m = int.Parse(match.Groups[3].Value) * (minus ? -1 : 1) - m;
                s = int.Parse(match.Groups[4].Value) * (minus ? -1 : 1) - s;
                f = int.Parse(match.Groups[5].Value) * (minus ? -1 : 1) - f;

                // 位取りを調整する
                minus = ((h * 60 + m) * 60 + s) * frameRate + f < 0;
                // minus is the sign of the whole difference in frame units. Each pair of loops
                // borrows or carries between neighbouring fields until every field has that sign
                // and stays below its limit. At rate 30, start 00:00:59:28 and end 00:01:00:02
                // give m = 1, s = −59 and f = −26, a total of 4 frames. First f borrows up to 4,
                // leaving s = −60. Then s borrows up to 0, leaving m = 0.
                while (f * (minus ? -1 : 1) < 0)
                {
                    f += frameRate * (minus ? -1 : 1);
                    s -= (minus ? -1 : 1);
                }
                while (f * (minus ? -1 : 1) >= frameRate)
                {
                    f -= frameRate * (minus ? -1 : 1);
                    s += (minus ? -1 : 1);
                }
                while (s * (minus ? -1 : 1) < 0)
                {
                    s += 60 * (minus ? -1 : 1);
                    m -= (minus ? -1 : 1);
                }
                while (s * (minus ? -1 : 1) >= 60)
                {
                    s -= 60 * (minus ? -1 : 1);
                    m += (minus ? -1 : 1);
                }
                while (m * (minus ? -1 : 1) < 0)
                {
                    m += 60 * (minus ? -1 : 1);
                    h -= (minus ? -1 : 1);
                }
                while (m * (minus ? -1 : 1) >= 60)
                {
                    m -= 60 * (minus ? -1 : 1);
                    h += (minus ? -1 : 1);
                }

                // 文字列を取得する
                string sign, t, tc;
                sign = minus ? "-" : string.Empty;
                // Hours and minutes are folded back into a single seconds count, so the result
                // reads as seconds and frames. The example above gives "0:04", and 1 h 2 m 3 s 5
                // frames gives "3723:05".
                t = Math.Abs((h * 60 + m) * 60 + s).ToString("D");
                switch (timeCode)
                {
                    case TimeCode.MilliSeconds: tc = "." + Math.Abs(f).ToString("D3"); break;
                    case TimeCode.DeciSeconds: tc = "." + Math.Abs(f).ToString("D1"); break;
                    default: tc = ":" + Math.Abs(f).ToString("D2"); break;
                }
                return sign + t + tc;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return string.Empty; }
        }

        #endregion

        #region Operatorオーバーロード

        /// <summary>正符号演算子の定義</summary>
        public static TimeSpan operator +(TimeSpan span)
        {
            try
            {
                // Unary plus returns a new value with the same seconds.
                return new TimeSpan(span._value);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>負符号演算子の定義</summary>
        public static TimeSpan operator -(TimeSpan span)
        {
            try
            {
                return new TimeSpan(-span._value);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>加算演算子の定義</summary>
        public static TimeSpan operator +(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                // Arithmetic follows double rules, so an Empty operand makes the result Empty.
                return new TimeSpan((span1._value + span2._value));
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>減算演算子の定義</summary>
        public static TimeSpan operator -(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return new TimeSpan((span1._value - span2._value));
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>乗算演算子の定義</summary>
        public static TimeSpan operator *(TimeSpan span, double dbl)
        {
            try
            {
                return new TimeSpan((span._value * dbl));
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>除算演算子の定義</summary>
        public static TimeSpan operator /(TimeSpan span, double dbl)
        {
            try
            {
                // Dividing by 0 gives infinity, or NaN for 0 / 0, rather than an exception.
                return new TimeSpan((span._value / dbl));
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return TimeSpan.Zero; }
        }

        /// <summary>等価演算子の定義</summary>
        public static bool operator ==(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                // Plain double comparison, so two Empty values are not equal here.
                return span1._value == span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>非等価演算子の定義</summary>
        public static bool operator !=(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return span1._value != span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>小なり演算子の定義</summary>
        public static bool operator <(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return span1._value < span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>小なりイコール演算子の定義</summary>
        public static bool operator <=(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return span1._value <= span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>大なり演算子の定義</summary>
        public static bool operator >(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return span1._value > span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>大なりイコール演算子の定義</summary>
        public static bool operator >=(TimeSpan span1, TimeSpan span2)
        {
            try
            {
                return span1._value >= span2._value;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>オブジェクトが等しいかどうかを判定する</summary>
        /// <param name="o">オブジェクト</param>
        /// <returns>判定結果</returns>
        public override bool Equals(object o)
        {
            try
            {
                // double.Equals treats NaN as equal to NaN, so Equals(Empty) is true even though
                // == is false. This keeps Equals consistent with GetHashCode for dictionary keys.
                return (o is TimeSpan) && _value.Equals(((TimeSpan)o)._value);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>ハッシュ値を返す</summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            try
            {
                return _value.GetHashCode();
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
        }

        /// <summary>比較を行う</summary>
        /// <param name="other">比較対象</param>
        /// <returns>比較結果</returns>
        public int CompareTo(TimeSpan other)
        {
            try
            {
                // double.CompareTo puts NaN before every number, so Empty values come first when
                // sorting.
                return _value.CompareTo(other._value);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
        }

        #endregion
    }
}
