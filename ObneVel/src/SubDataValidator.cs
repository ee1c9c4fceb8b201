/*
 * Checks one subtitle row of a ZentalioData, picked by its index in SubData, against timing and
 * text rules, many taken from an EditorConfig, with each public method answering one rule as a
 * bool. Timing checks compare PlayTime values, turning configured second-and-frame amounts into
 * time through AddSecondsAndFrames with the data's time code, frame unit and shifted span, while
 * media bounds come from Editor.Current. Checks that can point at offenders also return indices or
 * characters through an out parameter, built as an array. No check changes anything, so they can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZaltaLix;
using SeldaVex;

namespace ObneVel
{
    public class SubDataValidator
    {
        private readonly ZentalioData data;
        private readonly EditorConfig config;

        public SubDataValidator(ZentalioData data, EditorConfig config)
        {
            this.data = data ?? throw new ArgumentNullException(nameof(data));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        public bool IsStartEmpty(int rowIndex)
        {
            return this.data.SubData[rowIndex].StartTime.IsEmpty();
        }

        public bool IsEndEmpty(int rowIndex)
        {
            return data.SubData[rowIndex].EndTime.IsEmpty();
        }

        /// <summary>
        /// Skipped while the media duration is not positive; otherwise the allowed window is
        /// shifted by the data's span and is inclusive at both ends, so a duration of 60 s with a
        /// shift of 5 s accepts 5 s to 65 s and flags 4 s.
        /// </summary>
        public bool IsStartOutOfMediaDuration(int rowIndex)
        {
            var startTime = this.data.SubData[rowIndex].StartTime;
            var mediaDuration = Editor.Current.MediaDuration;
            var shiftedSpan = this.data.ShiftedSpan;
            return mediaDuration > SeldaVex.TimeSpan.Zero && (startTime < PlayTime.Zero + shiftedSpan || startTime > PlayTime.Zero + mediaDuration + shiftedSpan);
        }

        public bool IsEndOutOfMediaDuration(int rowIndex)
        {
            var endTime = this.data.SubData[rowIndex].EndTime;
            var mediaDuration = Editor.Current.MediaDuration;
            var shiftedSpan = this.data.ShiftedSpan;
            return mediaDuration > SeldaVex.TimeSpan.Zero && (endTime < PlayTime.Zero + shiftedSpan || endTime > PlayTime.Zero + mediaDuration + shiftedSpan);
        }

        /// <summary>
        /// An equal start and end also counts as zero length.
        /// </summary>
        public bool IsDurationLessThanOrEqualsToZero(int rowIndex)
        {
            var lineData = this.data.SubData[rowIndex];
            return lineData.StartTime >= lineData.EndTime;
        }

        /// <summary>
        /// Flagged when start plus the configured minimum passes the end; reaching the end exactly
        /// is fine.
        /// </summary>
        public bool IsDurationTooShort(int rowIndex)
        {
            var lineData = this.data.SubData[rowIndex];
            return lineData.StartTime.AddSecondsAndFrames(this.config.MinDurationSec, this.config.MinDurationFrm, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan) > lineData.EndTime;
        }
        /// <summary>
        /// Only checked when the maximum is enabled; ending exactly at the limit passes.
        /// </summary>
        public bool IsDurationTooLong(int rowIndex)
        {
            var lineData = this.data.SubData[rowIndex];
            return this.config.IsEnabledMaxDuration ? lineData.StartTime.AddSecondsAndFrames(this.config.MaxDurationSec, this.config.MaxDurationFrm, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan) < lineData.EndTime : false;
        }

        /// <summary>
        /// The four tests treat ranges as half-open, so [1, 3) and [3, 5) do not collide while [1,
        /// 3) and [2, 5) do. The row itself is skipped by ==, and the returned indices are 0-based.
        /// </summary>
        public bool CollisionsWithOther(int rowIndex, out IEnumerable<int> collisionIndices)
        {
            var lineData = this.data.SubData[rowIndex];
            collisionIndices = this.data.SubData.Select((line, i) => new { Line = line, Index = i }).Where(line =>
                {
                    if (line.Line == lineData) return false;
                    return (line.Line.StartTime >= lineData.StartTime && line.Line.StartTime < lineData.EndTime) ||
                            (line.Line.EndTime > lineData.StartTime && line.Line.EndTime <= lineData.EndTime) ||
                            (lineData.StartTime >= line.Line.StartTime && lineData.StartTime < line.Line.EndTime) ||
                            (lineData.EndTime > line.Line.StartTime && lineData.EndTime <= line.Line.EndTime);
                }).Select(line => line.Index).ToArray();
            return collisionIndices.Any();
        }

        /// <summary>
        /// Finds the latest non-empty end at or before this start, or strictly before it when zero
        /// intervals are allowed, so a touching page is then ignored; Empty marks that none exists.
        /// With that end at 10.0 s, this start at 10.1 s and a minimum interval worth 0.2 s, 10.2
        /// is later than 10.1 and the row is flagged.
        /// </summary>
        public bool IsPreviousTooNear(int rowIndex)
        {
            var start = this.data.SubData[rowIndex].StartTime;
            var maxEnd = this.data.SubData.Select(line => line.EndTime).Where(end => !end.IsEmpty() && (this.config.AllowZeroInPageInterval ? end < start : end <= start)).DefaultIfEmpty(PlayTime.Empty).Max();
            return !maxEnd.IsEmpty() && maxEnd.AddSecondsAndFrames(this.config.MinPageIntervalSec, this.config.MinPageIntervalFrm, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan) > start;
        }

        /// <summary>
        /// Mirrors the previous check: it takes the earliest start at or after this end and
        /// compares it with this end plus the minimum interval.
        /// </summary>
        public bool IsNextTooNear(int rowIndex)
        {
            var end = this.data.SubData[rowIndex].EndTime;
            var minStart = this.data.SubData.Select(line => line.StartTime).Where(start => !start.IsEmpty() && (this.config.AllowZeroInPageInterval ? start > end : start >= end)).DefaultIfEmpty(PlayTime.Empty).Min();
            return !minStart.IsEmpty() && end.AddSecondsAndFrames(this.config.MinPageIntervalSec, this.config.MinPageIntervalFrm, this.data.TimeCode, this.data.FrameUnit, this.data.ShiftedSpan) > minStart;
        }

        public bool IsLengthPerSecTooLong(int rowIndex)
        {
            return this.data.SubData[rowIndex].GetLengthPerSec(this.config.LengthDictionary) > this.config.MaxLengthPerSec;
        }

        /// <summary>
        /// Returns 0-based indices of the lines longer than the limit, which is a separate value
        /// for vertical rows.
        /// </summary>
        public bool IsLengthPerLineTooLong(int rowIndex, out IEnumerable<int> lineIndices)
        {
            var lineData = this.data.SubData[rowIndex];
            lineIndices = lineData.GetLengthALine(this.config.LengthDictionary).Select((len, i) => new { Length = len, Index = i }).Where(len => len.Length > (lineData.IsVertical ? this.config.MaxLengthAVerticalLine : this.config.MaxLengthALine)).Select(len => len.Index).ToArray();
            return lineIndices.Any();
        }

        /// <summary>
        /// A page with exactly the maximum line count passes.
        /// </summary>
        public bool IsLinesCountPerPageTooLong(int rowIndex)
        {
            return this.data.SubData[rowIndex].Lines.Count > this.config.MaxLinesCountAPage;
        }

        /// <summary>
        /// For each line, the characters of all its boxes and words are flattened and the last one
        /// with a non-empty Char is tested, so a line without such a character is never flagged.
        /// </summary>
        public bool LineEndsWithWhiteSpace(int rowIndex, out IEnumerable<int> lineIndices)
        {
            IEnumerable<Word> GetWords(DirectionBox box) => box.Words;
            IEnumerable<Charactor> GetCharacters(Word word) => word.Text;
            bool IsNotReplacedCharacterOrEmptyLine(Charactor character) => !string.IsNullOrEmpty(character.Char);

            lineIndices = this.data.SubData[rowIndex].Lines.Select((line, i) => new { Line = line, Index = i })
                .Where(line =>
                {
                    var lastOrDefault = line.Line.Boxes.SelectMany(GetWords).SelectMany(GetCharacters).LastOrDefault(IsNotReplacedCharacterOrEmptyLine);
                    return lastOrDefault == null ? false : string.IsNullOrWhiteSpace(lastOrDefault.Char);
                }).Select(line => line.Index).ToArray();
            return lineIndices.Any();
        }

        /// <summary>
        /// Only rows with two or more lines are checked; the first line counts as empty when it has
        /// no character other than empty or whitespace ones.
        /// </summary>
        public bool IsFirstLineEmpty(int rowIndex)
        {
            var lines = this.data.SubData[rowIndex].Lines;
            if (lines.Count > 1)
            {
                IEnumerable<Word> GetWords(DirectionBox box) => box.Words;
                IEnumerable<Charactor> GetCharacters(Word word) => word.Text;
                bool IsNotReplacedCharacterOrEmptyLine(Charactor character) => !string.IsNullOrEmpty(character.Char) && !string.IsNullOrWhiteSpace(character.Char);

                return !lines.First().Boxes.SelectMany(GetWords).SelectMany(GetCharacters).Any(IsNotReplacedCharacterOrEmptyLine);
            }
            return false;
        }

        /// <summary>
        /// Applies the same test as the first-line check, to the last line.
        /// </summary>
        public bool IsLastLineEmpty(int rowIndex)
        {
            var lines = this.data.SubData[rowIndex].Lines;

            if (lines.Count > 1)
            {
                IEnumerable<Word> GetWords(DirectionBox box) => box.Words;
                IEnumerable<Charactor> GetCharacters(Word word) => word.Text;
                bool IsNotReplacedCharacterOrEmptyLine(Charactor character) => !string.IsNullOrEmpty(character.Char) && !string.IsNullOrWhiteSpace(character.Char);

                return !lines.Last().Boxes.SelectMany(GetWords).SelectMany(GetCharacters).Any(IsNotReplacedCharacterOrEmptyLine);
            }
            return false;
        }

        /// <summary>
        /// With AllKanji the out value is null, so callers must check the result before using it.
        /// Words with ruby or marks are left out, and each character failing CanUse is returned,
        /// repeats included.
        /// </summary>
        public bool ContainsUnlearnedKanji(int rowIndex, out IEnumerable<string> unlearnedKanjis)
        {
            var learnedGrade = (KanjiLearningGrade)this.config.LearnedGrade;
            if (learnedGrade == KanjiLearningGrade.AllKanji)
            {
                unlearnedKanjis = null;
                return false;
            }
            IEnumerable<DirectionBox> GetBoxes(Line line) => line.Boxes;
            IEnumerable<Word> GetWords(DirectionBox box) => box.Words;
            IEnumerable<Charactor> GetCharacters(Word word) => word.Text;
            string GetSTR(Charactor character) => character.Char;
            bool IsUnlearned(string chr) => !learnedGrade.CanUse(chr);
            bool IsOriginal(Word word) => !word.HasRubyOrMark;
            unlearnedKanjis = this.data.SubData[rowIndex]
                .Lines.SelectMany(GetBoxes)
                .SelectMany(GetWords).Where(IsOriginal).SelectMany(GetCharacters)
                .Select(GetSTR).Where(IsUnlearned).ToArray();
            return unlearnedKanjis.Any();
        }
    }
}
