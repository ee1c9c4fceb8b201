/*
 * Decides whether a character may be used under a chosen kanji level. The static constructor reads
 * an embedded text resource once into six per-grade sets and one joyo set of code points. CanUse
 * reduces its argument to its first code point: anything outside the kanji ranges passes, NotKanji
 * rejects every kanji, a grade accepts kanji from grade 1 up to that grade, and JoyoKanji checks
 * only the joyo set. ToCodePoints turns the resource strings into code points and joins surrogate
 * pairs so each character outside the BMP counts once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace ObneVel
{
    /// <summary>
    /// 使用できる漢字の範囲(学年別漢字配当表による学習済みの学年)
    /// 値は設定に整数で保存され、EditorConfigForm のコンボボックスの添字 0～8 と一致します。
    /// </summary>
    [Serializable]
    public enum KanjiLearningGrade
    {
        /// <summary>
        /// 漢字を使用しない
        /// </summary>
        NotKanji = 0,
        /// <summary>
        /// 小学1年生まで
        /// </summary>
        Grade1 = 1,
        /// <summary>
        /// 小学2年生まで
        /// </summary>
        Grade2 = 2,
        /// <summary>
        /// 小学3年生まで
        /// </summary>
        Grade3 = 3,
        /// <summary>
        /// 小学4年生まで
        /// </summary>
        Grade4 = 4,
        /// <summary>
        /// 小学5年生まで
        /// </summary>
        Grade5 = 5,
        /// <summary>
        /// 小学6年生まで
        /// </summary>
        Grade6 = 6,
        /// <summary>
        /// 常用漢字
        /// </summary>
        JoyoKanji = 7,
        /// <summary>
        /// すべての漢字
        /// </summary>
        AllKanji = 8,
    }

    /// <summary>
    /// 使用できる漢字の範囲の拡張クラス
    /// </summary>
    public static class KanjiLearningGradeExtensions
    {
        /// <summary>
        /// 学年別漢字配当表と常用漢字表(埋め込みリソース)
        /// </summary>
        private const string KanjiListsResourceName = "ObneVel.KanjiLearningGrade.txt";

        /// <summary>
        /// 常用漢字表が 𠮟 と 剝 に代えて使ってよいとする許容字体
        /// </summary>
        private const string JoyoPermittedForms = "叱剥";

        /// <summary>
        /// 各学年で習う漢字(添字 0 が1年生)
        /// </summary>
        private static readonly HashSet<int>[] gradeKanjis;

        /// <summary>
        /// 常用漢字
        /// </summary>
        private static readonly HashSet<int> joyoKanjis;

        static KanjiLearningGradeExtensions()
        {
            gradeKanjis = new HashSet<int>[6];
            // The permitted forms are seeded before reading so that the joyo set accepts them,
            // while no grade set receives them.
            joyoKanjis = new HashSet<int>(ToCodePoints(JoyoPermittedForms));
            // Any exception in this constructor makes every later use of the class throw
            // TypeInitializationException.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(KanjiListsResourceName))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // 行は「キー 漢字の並び」で、# で始まる行は注記です。
                    if (line.Length == 0 || line[0] == '#')
                    {
                        continue;
                    }
                    // The limit of two keeps everything after the first space together as the
                    // kanji list.
                    string[] keyAndKanjis = line.Split(new[] { ' ' }, 2);
                    if (keyAndKanjis[0] == "J")
                    {
                        // Several J lines add up, since each is merged into the same set.
                        joyoKanjis.UnionWith(ToCodePoints(keyAndKanjis[1]));
                    }
                    else
                    {
                        // Keys 1 to 6 go to indices 0 to 5; a repeated key replaces the earlier
                        // set instead of merging with it.
                        gradeKanjis[int.Parse(keyAndKanjis[0]) - 1] = new HashSet<int>(ToCodePoints(keyAndKanjis[1]));
                    }
                }
            }
        }

        /// <summary>
        /// 文字がこの範囲で使用できるか判定します。漢字でない文字は常に使用できます。
        /// 学年は、その学年までに習う漢字を使用できます。
        /// </summary>
        /// <param name="grade">使用できる漢字の範囲</param>
        /// <param name="chr">1文字(サロゲートペアや異体字セレクタ付きの文字も1文字とします)</param>
        public static bool CanUse(this KanjiLearningGrade grade, string chr)
        {
            // Null or empty input is accepted at every level.
            if (string.IsNullOrEmpty(chr))
            {
                return true;
            }
            // 異体字セレクタなどが続いても、先頭の文字で判定します。
            int codePoint = char.IsHighSurrogate(chr[0]) && chr.Length > 1 && char.IsLowSurrogate(chr[1])
                ? char.ConvertToUtf32(chr[0], chr[1])
                : chr[0];
            // A non-kanji character such as a kana passes even under NotKanji.
            if (!IsKanji(codePoint))
            {
                return true;
            }
            switch (grade)
            {
                case KanjiLearningGrade.NotKanji:
                    return false;
                case KanjiLearningGrade.Grade1:
                case KanjiLearningGrade.Grade2:
                case KanjiLearningGrade.Grade3:
                case KanjiLearningGrade.Grade4:
                case KanjiLearningGrade.Grade5:
                case KanjiLearningGrade.Grade6:
                    // The check is cumulative: Grade3 looks at indices 0, 1 and 2, that is grades
                    // 1 to 3.
                    for (int i = 0; i < (int)grade; i++)
                    {
                        if (gradeKanjis[i].Contains(codePoint))
                        {
                            return true;
                        }
                    }
                    return false;
                case KanjiLearningGrade.JoyoKanji:
                    // The grade sets are not consulted here, so grade kanji are accepted only when
                    // the joyo set holds them too.
                    return joyoKanjis.Contains(codePoint);
                // AllKanji, and any integer outside the declared values, allows every kanji.
                default:
                    return true;
            }
        }

        /// <summary>
        /// CJK統合漢字(拡張を含む)と CJK互換漢字を漢字とします。々などの記号は含みません。
        /// </summary>
        private static bool IsKanji(int codePoint)
        {
            // The ranges are Extension A, the main unified block, the compatibility block and the
            // whole of planes 2 and 3 for the later extensions.
            return (codePoint >= 0x3400 && codePoint <= 0x4DBF)
                || (codePoint >= 0x4E00 && codePoint <= 0x9FFF)
                || (codePoint >= 0xF900 && codePoint <= 0xFAFF)
                || (codePoint >= 0x20000 && codePoint <= 0x3FFFF);
        }

        private static IEnumerable<int> ToCodePoints(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                // ConvertToUtf32 reads a surrogate pair starting at i as one code point and throws
                // on an unpaired surrogate.
                int codePoint = char.ConvertToUtf32(text, i);
                if (codePoint > 0xFFFF)
                {
                    // Skips the low surrogate that was just consumed.
                    i++;
                }
                // The iterator is lazy and runs only when the HashSet constructor or UnionWith
                // enumerates it.
                yield return codePoint;
            }
        }
    }
}
