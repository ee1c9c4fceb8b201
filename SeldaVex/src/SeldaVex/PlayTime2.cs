/*
 * Pairs an integer title number with a PlayTime so that positions can be ordered and written as
 * text across several titles. ToTimeString puts a "title_" prefix on the PlayTime's own time
 * string when the title is above zero. FromTimeString splits such text back into its two parts, or
 * gives title 0 when there is no prefix. Equality, the relational operators and CompareTo all
 * order by title first and compare the PlayTime only when the titles match. Every member catches
 * its exceptions, passes them to ErrMsg.Show with the assembly and current method, and returns a
 * fallback value instead of throwing.
 */
using System;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using SyveRex;
using System.Reflection;

namespace SeldaVex
{
    /// <summary>タイトルつきの再生時間を表すクラス</summary>
    [Serializable]
    public class PlayTime2 : IComparable<PlayTime2>
    {
        #region フィールド

        /// <summary>
        /// Title number. Zero and negative values mean no title, because ToTimeString then writes
        /// no prefix.
        /// </summary>
        private int _title;
        /// <summary>
        /// Position within the title. The parameterless constructor starts it at PlayTime.Zero.
        /// </summary>
        private PlayTime _time;

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public PlayTime2()
        {
            try
            {
                // XmlSerializer creates instances through this parameterless form and then sets
                // Title and Time.
                _title = 0;
                _time = PlayTime.Zero;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); _title = 0; _time = PlayTime.Zero; }
        }
        /// <summary>コンストラクタ</summary>
        public PlayTime2(int title, PlayTime time)
        {
            try
            {
                // Neither argument is checked, so a negative title is stored as given and is later
                // printed without a prefix.
                _title = title;
                _time = time;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); _title = 0; _time = PlayTime.Zero; }
        }

        #endregion

        #region プロパティ

        /// <summary>タイトル値を取得する</summary>
        public int Title
        {
            get
            {
                try
                {
                    return _title;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
            }
            set
            {
                try
                {
                    _title = value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); }
            }
        }

        /// <summary>時間を取得する</summary>
        [XmlIgnore]
        public PlayTime PlayTime
        {
            // XmlIgnore keeps this property out of XML. Title and the double Time are then the
            // public read/write members that XmlSerializer writes and reads back.
            get
            {
                try
                {
                    return _time;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return PlayTime.Zero; }
            }
            set
            {
                try
                {
                    _time = value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); }
            }
        }

        /// <summary>時間値を取得する (単位: 秒)</summary>
        public double Time
        {
            get
            {
                try
                {
                    // Exposes the PlayTime's Value as a double so that it can pass through XML.
                    // The catch returns 0 if the read fails.
                    return _time.Value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
            }
            set
            {
                try
                {
                    // Writes through to the Value of the stored PlayTime rather than replacing
                    // _time.
                    _time.Value = value;
                }
                catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); }
            }
        }

        #endregion

        #region メソッド

        /// <summary>タイムコード文字列を取得する</summary>
        /// <param name="timeCode">タイムコード</param>
        /// <param name="frameUnit">フレーム単位</param>
        /// <returns>タイムコード文字列</returns>
        public string ToTimeString(TimeCode timeCode, FrameUnit frameUnit)
        {
            try
            {
                // Title 3 gives "3_" followed by whatever PlayTime.ToTimeString returns. Title 0
                // gives the PlayTime text alone, which FromTimeString reads back as title 0.
                return (_title > 0 ? _title.ToString() + "_" : String.Empty) + _time.ToTimeString(timeCode, frameUnit);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return string.Empty; }
        }

        /// <summary>文字列から新規タイムコードを生成する</summary>
        /// <param name="str">文字列</param>
        /// <param name="timeCode">タイムコード</param>
        /// <returns>新規生成されたタイムコード</returns>
        public static PlayTime2 FromTimeString(string str, TimeCode timeCode)
        {
            try
            {
                // 正規表現オブジェクト
                Regex reg = new Regex("(\\d+)_(.+)");

                // 正規表現の適合性をチェックする
                Match match = reg.Match(str);
                // The pattern is not anchored, so it matches the first run of digits followed
                // directly by an underscore. For "3_00:01:02:03" the title is 3, and "00:01:02:03"
                // is passed on to PlayTime.FromTimeString.
                if (match.Success)
                {
                    // タイトルありの場合
                    return new PlayTime2(int.Parse(match.Groups[1].Value), PlayTime.FromTimeString(match.Groups[2].Value, timeCode));
                }
                else
                {
                    // 正規表現の適合性をチェックする
                    if (PlayTime.IsTimeString(str))
                    {
                        // タイトルなしの場合
                        return new PlayTime2(0, PlayTime.FromTimeString(str, timeCode));
                    }
                    else
                    {
                        // Text that is neither titled nor accepted by PlayTime.IsTimeString gives
                        // null, so callers must check for it. A null str, or a title too large for
                        // int.Parse, ends in the catch and also returns null.
                        return null;
                    }
                }
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return null; }
        }

        #endregion

        #region Operatorオーバーロード

        /// <summary>等価演算子の定義</summary>
        public static bool operator ==(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                // The null checks use object.Equals so that they never call back into this
                // operator. Two nulls are equal and exactly one null is unequal. Otherwise the
                // titles must match, and then the PlayTimes are compared with their own ==.
                if (object.Equals(time1, null) && object.Equals(time2, null)) return true;
                else if (object.Equals(time1, null) ^ object.Equals(time2, null)) return false;                
                else if (time1._title == time2._title) return time1._time == time2._time;
                else return time1._title == time2._title;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>非等価演算子の定義</summary>
        public static bool operator !=(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                // Mirrors == with each outcome inverted. If an exception reaches the catch, both
                // operators return false.
                if (object.Equals(time1, null) && object.Equals(time2, null)) return false;
                else if (object.Equals(time1, null) ^ object.Equals(time2, null)) return true;                
                else if (time1._title == time2._title) return time1._time != time2._time;
                else return time1._title != time2._title;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>小なり演算子の定義</summary>
        public static bool operator <(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                // Orders by title first, then by time, so (1, 90 s) < (2, 0 s) is true. A null
                // operand throws inside the try, so the catch reports it and returns false.
                if (time1._title == time2._title) return time1._time < time2._time;
                else return time1._title < time2._title;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>小なりイコール演算子の定義</summary>
        public static bool operator <=(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                if (time1._title == time2._title) return time1._time <= time2._time;
                else return time1._title <= time2._title;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>大なり演算子の定義</summary>
        public static bool operator >(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                if (time1._title == time2._title) return time1._time > time2._time;
                else return time1._title > time2._title;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>大なりイコール演算子の定義</summary>
        public static bool operator >=(PlayTime2 time1, PlayTime2 time2)
        {
            try
            {
                if (time1._title == time2._title) return time1._time >= time2._time;
                else return time1._title >= time2._title;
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
                // The is test rejects null and other types before the cast, and the comparison
                // then goes through the == operator above, so Equals and == agree.
                return (o is PlayTime2) && this == (PlayTime2)o;
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return false; }
        }

        /// <summary>ハッシュ値を返す</summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            try
            {
                // Scales the title by 100000 and adds the time value. For example, title 2 with a
                // time value of 5.5 hashes the double 200005.5.
                return (_title * 100000 + _time.Value).GetHashCode();
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
        }

        /// <summary>比較を行う</summary>
        /// <param name="other">比較対象</param>
        /// <returns>比較結果</returns>
        public int CompareTo(PlayTime2 other)
        {
            try
            {
                // Uses the same title-then-time order as the operators, so List.Sort orders items
                // by title and then by position. A null other throws inside the try, is reported,
                // and is treated as equal (0).
                if (_title == other._title) return _time.CompareTo(other._time);
                else return _title.CompareTo(other._title);
            }
            catch (Exception err) { ErrMsg.Show(err, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod()); return 0; }
        }

        #endregion
    }
}
