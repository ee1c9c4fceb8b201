/*
 * Checks PlayTime and TimeSpan time strings under the frame and millisecond codes. FromTimeString
 * parses a label in the given code into seconds held in Value, and ToTimeString formats it back.
 * Drop-frame, non-drop and invalid input are each traced through a worked value.
 */
using SeldaVex;
using Xunit;
using TimeSpan = SeldaVex.TimeSpan;

namespace Tests
{
    public class SeldaVexTests
    {
        [Fact]
        public void FrameAndMillisecondTimeStringsRoundTrip()
        {
            PlayTime frames = PlayTime.FromTimeString("01:02:03:04", TimeCode.NonDropFrames29_97);
            Assert.Equal("01:02:03:04", frames.ToTimeString(TimeCode.NonDropFrames29_97, FrameUnit.Normal));
            // Compared as objects, as a collection lookup does.
            Assert.True(frames.Equals((object)PlayTime.FromTimeString("01:02:03:04", TimeCode.NonDropFrames29_97)));

            PlayTime ms = PlayTime.FromTimeString("00:10:20.345", TimeCode.MilliSeconds);
            // 10 min × 60 + 20.345 s = 620.345 s.
            Assert.Equal(620.345, ms.Value, 6);
            Assert.Equal("00:10:20.345", ms.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal));

            TimeSpan span = TimeSpan.FromTimeString("00:00:05.500", TimeCode.MilliSeconds);
            Assert.Equal(5.5, span.Value, 6);
            Assert.Equal("00:00:05.500", span.ToTimeString(TimeCode.MilliSeconds));
        }

        [Fact]
        public void DropFrameSkipsTwoLabelsEachMinuteButNotEachTenth()
        {
            // 00:01:00;02 is the first label after the two skipped at minute 1: frame 1800.
            PlayTime minute = PlayTime.FromTimeString("00:01:00:02", TimeCode.DropFrames29_97);
            // 1800 frames at 29.97 fps are about 60.06 s of media.
            Assert.Equal(1800 / 29.97, minute.Value, 6);
            Assert.Equal("00:01:00:02", minute.ToTimeString(TimeCode.DropFrames29_97, FrameUnit.Normal));

            // At minute 10 no label is skipped: 10 minutes are 17982 frames.
            PlayTime tenth = PlayTime.FromTimeString("00:10:00:00", TimeCode.DropFrames29_97);
            // Minutes 1 to 9 each drop two labels: 10 × 1800 − 9 × 2 = 17982 frames.
            Assert.Equal(17982 / 29.97, tenth.Value, 6);
            Assert.Equal("00:10:00:00", tenth.ToTimeString(TimeCode.DropFrames29_97, FrameUnit.Normal));

            // Non-drop labels run slower than the clock: one hour of media is 00:59:56:12.
            Assert.Equal("00:59:56:12", new PlayTime(3600).ToTimeString(TimeCode.NonDropFrames29_97, FrameUnit.Normal));
        }

        [Fact]
        public void InvalidTimeStringGivesEmpty()
        {
            // Minute 61 is out of range, so parsing gives Empty instead of throwing.
            Assert.True(PlayTime.FromTimeString("00:61:00:00", TimeCode.NonDropFrames29_97).IsEmpty());
            // A frame label under the millisecond code doesn't parse and gives Empty.
            Assert.True(PlayTime.FromTimeString("00:00:01:00", TimeCode.MilliSeconds).IsEmpty());
            // One-digit fields are not taken as a time string.
            Assert.False(PlayTime.IsTimeString("1:2:3"));
            // An empty time formats as an empty string.
            Assert.Equal(string.Empty, PlayTime.Empty.ToTimeString(TimeCode.MilliSeconds, FrameUnit.Normal));
        }
    }
}
