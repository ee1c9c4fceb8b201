/*
 * Runs the DshowControler player, the guide-sound player and the sign player against small PCM
 * wave files written into a temporary folder that belongs to one test instance. xUnit constructs
 * the class once per test, so each test gets a new ScreenLikePanel, a new position timer and a new
 * DshowControler bound to them, and Dispose removes all three along with the folder.
 * Notifications, timer ticks and background progress only arrive while the Windows message loop
 * runs, so tests pump it with Pump until a condition holds or a time limit passes. Message boxes
 * raised by failed opens are captured and closed by AnswerMessageBoxes, so no test waits on a
 * modal box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrariDex;
using EvsaZo;
using MivaVex;
using SeldaVex;
using Xunit;
using ScreenPanel = ZaltaLix.ScreenPanel;
using TimeSpan = SeldaVex.TimeSpan;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    public class BrariDexTests : IDisposable
    {
        // Receives the graph's notify message as the player's screen panel does.
        private class ScreenLikePanel : Panel
        {
            /// <summary>
            /// Must be set before any media-complete message arrives, because WndProc calls into
            /// it; the constructor assigns it right after building the player.
            /// </summary>
            public DshowControler Dshow;
            /// <summary>
            /// LParam of every complete message, media or audio, in the order they arrived.
            /// </summary>
            public List<IntPtr> Received = new List<IntPtr>();

            protected override void WndProc(ref Message m)
            {
                // The panel's normal handling runs first; the filter below only observes.
                base.WndProc(ref m);
                if (m.Msg != ScreenPanel.MEDIA_COMPLETE_WINDOW_MSG && m.Msg != ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG)
                    return;
                Received.Add(m.LParam);
                // Only media-complete is forwarded to the player. Audio-complete is just recorded,
                // which is why the guide-sound test calls sound.OnEvent itself.
                if (m.Msg == ScreenPanel.MEDIA_COMPLETE_WINDOW_MSG)
                    Dshow.OnEvent();
            }
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test instance gets a folder
        /// of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "braridex-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ScreenLikePanel screen = new ScreenLikePanel();
        /// <summary>
        /// Not readonly because the player's constructor takes it by ref; the tests then read its
        /// Enabled state.
        /// </summary>
        private Timer positionTimer = new Timer();
        private readonly DshowControler dshow;

        public BrariDexTests()
        {
            Directory.CreateDirectory(dir);
            // The player is given MEDIA_COMPLETE_WINDOW_MSG, so its end-of-media notification
            // reaches ScreenLikePanel.WndProc as that message.
            dshow = new DshowControler(screen, ref positionTimer, ScreenPanel.MEDIA_COMPLETE_WINDOW_MSG);
            screen.Dshow = dshow;
        }

        public void Dispose()
        {
            dshow.Dispose();
            screen.Dispose();
            // The player is disposed before the recursive delete, so it has released the media
            // before every wave written by the test is removed.
            Directory.Delete(dir, true);
        }

        // 16-bit PCM; sample i of channel c is (i * 37 + c * 1000) % 60000 - 30000.
        private string Wave(string name, double seconds, int channels = 2, int rate = 8000)
        {
            string path = Path.Combine(dir, name);
            // Truncates to whole frames: 2.0 s at 8000 Hz gives 16000 frames, and 0.2 s gives
            // 1600.
            int frames = (int)(seconds * rate);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // RIFF size is 36 plus the data bytes: 4 for "WAVE", 24 for the fmt chunk and 8
                // for the data chunk header. For 2 s of stereo that is 36 + 64000 = 64036.
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * channels * 2); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)channels);
                // Byte rate is rate × channels × 2, for example 32000 for 8 kHz stereo; block
                // align is one frame of 16-bit samples.
                w.Write(rate); w.Write(rate * channels * 2); w.Write((short)(channels * 2)); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * channels * 2);
                // Frames are interleaved, one sample per channel. For i = 1 and c = 1: (37 + 1000)
                // % 60000 − 30000 = −28963. Every value lies in −30000..29999, so it fits in a
                // short.
                for (int i = 0; i < frames; i++)
                    for (int c = 0; c < channels; c++)
                        w.Write((short)((i * 37 + c * 1000) % 60000 - 30000));
            }
            return path;
        }

        private static void Pump(int milliseconds, Func<bool> until = null)
        {
            var watch = Stopwatch.StartNew();
            // Ends on whichever comes first, the time limit or the condition. A condition that is
            // already true returns without pumping. Callers assert afterwards, so a wait that
            // times out shows up as a failed assertion.
            while (watch.ElapsedMilliseconds < milliseconds && (until == null || !until()))
            {
                // The test thread has no running message loop. Without DoEvents, neither WndProc
                // nor the position timer's ticks would ever run.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        // Runs the action and answers every message box it opens, returning their texts.
        private static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A Windows Forms timer ticks on this thread. It can still fire while the action is
            // blocked, because an open message box runs its own modal loop that dispatches the
            // tick.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Finds open forms whose type is named MessageBoxForm and reads their private
                // msgbox_text field by reflection. A box is recorded once and then closed, which
                // lets the action continue.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            // The finally disposes the timer even when the action throws, so no tick fires later.
            try { action(); }
            finally { timer.Dispose(); }
            // Empty when the action opened no box.
            return texts;
        }

        [Fact]
        public void OpenedWavePlaysPausesAndStops()
        {
            // Opening leaves the graph paused at the start and turns on the position timer, as the
            // next asserts check.
            dshow.OpenMediaFile(Wave("a.wav", 2.0));

            Assert.Equal(EnumMediaKind.MediaFile, dshow.MediaKind);
            Assert.Equal(2.0, dshow.Duration.Value, 6);
            Assert.Equal(EnumFilterState.Paused, dshow.FilterState);
            Assert.True(positionTimer.Enabled);

            dshow.Play();
            Assert.Equal(EnumFilterState.Running, dshow.FilterState);
            // After 300 ms of play, the range 0.25–1.5 s allows for start-up delay and scheduling.
            Pump(300);
            dshow.Pause();
            PlayTime paused = dshow.CurrentPosition;
            Assert.InRange(paused.Value, 0.25, 1.5);
            Pump(100);
            // A paused graph must not move, so the position after another 100 ms is exactly the
            // same.
            Assert.Equal(paused, dshow.CurrentPosition);

            dshow.Stop();
            Assert.Equal(EnumFilterState.Stopped, dshow.FilterState);
            Assert.Equal(PlayTime.Zero, dshow.CurrentPosition);
        }

        [Fact]
        public void PlaybackAtEndPausesThroughTheNotifyMessage()
        {
            dshow.OpenMediaFile(Wave("short.wav", 0.2));
            dshow.Play();
            // The graph reaches the end of its 0.2 s and posts MEDIA_COMPLETE. WndProc records it
            // and calls OnEvent, which pauses the graph, so the wait ends when the state becomes
            // Paused.
            Pump(3000, () => dshow.FilterState == EnumFilterState.Paused);

            // Exactly one notification, with LParam zero.
            Assert.Equal(new[] { IntPtr.Zero }, screen.Received);
            Assert.Equal(EnumFilterState.Paused, dshow.FilterState);
            // The paused position is the full duration, 0.2 s.
            Assert.Equal(0.2, dshow.CurrentPosition.Value, 6);
        }

        [Fact]
        public void RewindAndSkipStopAtBothEnds()
        {
            dshow.OpenMediaFile(Wave("a.wav", 2.0));
            dshow.CurrentPosition = new PlayTime(1.0);

            // 1.0 − 5 is below zero and is held at 0. Then 0 + 0.5 = 0.5. Then 0.5 + 5 is held at
            // Duration 2.0. Then 2.0 − 0.25 = 1.75.
            dshow.Rewind(new TimeSpan(5));
            Assert.Equal(0.0, dshow.CurrentPosition.Value, 6);
            dshow.Skip(new TimeSpan(0.5));
            Assert.Equal(0.5, dshow.CurrentPosition.Value, 6);
            dshow.Skip(new TimeSpan(5));
            Assert.Equal(2.0, dshow.CurrentPosition.Value, 6);
            dshow.Rewind(new TimeSpan(0.25));
            Assert.Equal(1.75, dshow.CurrentPosition.Value, 6);

            // Seeking past either end is held to [0, Duration] as well.
            dshow.CurrentPosition = new PlayTime(-3);
            Assert.Equal(0.0, dshow.CurrentPosition.Value, 6);
        }

        [Fact]
        public void FrameStepsMoveOneFrameAtTheSetRate()
        {
            dshow.OpenMediaFile(Wave("a.wav", 1.0));
            // At 25 frames per second one frame is 0.04 s, so two steps from 0 give 0.08.
            dshow.SetFrameRate(25);

            dshow.GoToNextFrame();
            dshow.GoToNextFrame();
            Assert.Equal(0.08, dshow.CurrentPosition.Value, 6);
            dshow.BackToPrevFrame();
            Assert.Equal(0.04, dshow.CurrentPosition.Value, 6);
            // From 0.04, one step back reaches 0. The next step back stays at 0.
            dshow.BackToPrevFrame();
            dshow.BackToPrevFrame();
            Assert.Equal(0.0, dshow.CurrentPosition.Value, 6);

            dshow.CurrentPosition = new PlayTime(0.99);
            // 0.99 + 0.04 = 1.03, which is held at the 1.0 s duration.
            dshow.GoToNextFrame();
            Assert.Equal(1.0, dshow.CurrentPosition.Value, 6);

            // Playing one frame returns to where it started and pauses there.
            dshow.CurrentPosition = new PlayTime(0.5);
            dshow.PlayUntilNextFrame(0);
            Assert.Equal(EnumFilterState.Running, dshow.FilterState);
            Pump(2000, () => dshow.FilterState == EnumFilterState.Paused);
            Assert.Equal(EnumFilterState.Paused, dshow.FilterState);
            Assert.Equal(0.5, dshow.CurrentPosition.Value, 6);
        }

        [Fact]
        public void SpeedScalesPlaybackAndARefusedSpeedIsNotKept()
        {
            // A rate set before any file is open is kept and applied when the file is opened.
            dshow.Rate = 2.0;
            dshow.OpenMediaFile(Wave("a.wav", 3.0));
            Assert.Equal(2.0, dshow.Rate);

            dshow.Play();
            Pump(300);
            dshow.Pause();
            // 300 ms at twice the speed is about 0.6 s of media; the upper bound leaves room for
            // slow pumping.
            Assert.InRange(dshow.CurrentPosition.Value, 0.55, 2.5);

            // A negative rate is refused, and Rate keeps the previous 2.0.
            dshow.Rate = -1;
            Assert.Equal(2.0, dshow.Rate);
        }

        [Fact]
        public void FileThatCannotBeRenderedIsReportedAndClosed()
        {
            string broken = Path.Combine(dir, "broken.wav");
            File.WriteAllText(broken, "not a wave file");
            // A valid file is opened first, so the checks below show that the failed open also
            // closed it: kind None, no file name and the timer stopped.
            dshow.OpenMediaFile(Wave("a.wav", 1.0));

            List<string> shown = AnswerMessageBoxes(() => dshow.OpenMediaFile(broken));

            Assert.Equal(new[] { "レンダリングに失敗しました。" + Environment.NewLine + "HResult = 0x80040265" }, shown);
            Assert.Equal(EnumMediaKind.None, dshow.MediaKind);
            Assert.Null(dshow.OpenedFileName);
            Assert.False(positionTimer.Enabled);
        }

        [Fact]
        public void DvdWithoutDiscIsReported()
        {
            // This path is never created, so no disc can be found there.
            List<string> shown = AnswerMessageBoxes(() => dshow.OpenDvd(Path.Combine(dir, "video_ts")));

            Assert.Equal(new[] { "DVDを認識できません。" + Environment.NewLine + "HResult = 0x8004027A" }, shown);
            Assert.Equal(EnumMediaKind.None, dshow.MediaKind);
            Assert.Null(dshow.OpenedDvdPath);
        }

        // J18's sound extraction reports its progress up to 100 %, keeps one cache WAV per media
        // path, and a cancel request ends it as cancelled (its outcome in the wait dialog:
        // FormsTests.WaitProgressClosesWithTheOutcomeOfItsWork).
        [Fact]
        public void SoundWaveConversionReportsProgressAndStopsOnRequest()
        {
            string media = Wave("movie.wav", 1.5);
            string cache = Directory.CreateDirectory(Path.Combine(dir, "Wave")).FullName;
            var progress = new List<int>();
            RunWorkerCompletedEventArgs result = null;
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // DoWork runs on a pool thread. The worker and its event args are passed through so
            // the conversion can report progress and set e.Cancel.
            worker.DoWork += (sender, e) => dshow.ConvertSoundWaveFile(cache, media, (BackgroundWorker)sender, e);
            // Locked because the handler and Pump's wait condition may run on different threads.
            worker.ProgressChanged += (sender, e) => { lock (progress) progress.Add(e.ProgressPercentage); };
            worker.RunWorkerCompleted += (sender, e) => result = e;
            worker.RunWorkerAsync();
            Pump(10000, () => { lock (progress) return result != null && progress.Contains(100); });

            Assert.False(result.Cancelled);
            Assert.Null(result.Error);
            lock (progress) Assert.Contains(100, progress);
            // The cache WAV (the waveform view's source) lasts as long as the media: data bytes / byte rate.
            byte[] cached = File.ReadAllBytes(Directory.GetFiles(cache, "movie_*.wav").Single());
            // Reads the header as a canonical 44-byte layout: the data size at offset 40 divided
            // by the byte rate at offset 28 gives seconds, which must be 1.5 to three places.
            Assert.Equal(1.5, BitConverter.ToInt32(cached, 40) / (double)BitConverter.ToInt32(cached, 28), 3);
            // A media file of the same name in another folder gets a cache WAV of its own.
            Directory.CreateDirectory(Path.Combine(dir, "other"));
            // Called directly on the test thread with a fresh worker and args. A file of the same
            // name in a different folder must produce a second movie_*.wav in the cache.
            dshow.ConvertSoundWaveFile(cache, Wave(Path.Combine("other", "movie.wav"), 0.5), new BackgroundWorker(), new DoWorkEventArgs(null));
            Assert.Equal(2, Directory.GetFiles(cache, "movie_*.wav").Length);

            var cancelling = new BackgroundWorker { WorkerSupportsCancellation = true };
            // CancelAsync on a worker that is not running only sets CancellationPending. The
            // conversion sees that flag and must mark the args cancelled.
            cancelling.CancelAsync();
            var cancelled = new DoWorkEventArgs(null);
            dshow.ConvertSoundWaveFile(cache, media, cancelling, cancelled);
            Assert.True(cancelled.Cancel);
        }

        [Fact]
        public void GuideSoundPlaysAndStopsAtItsEnd()
        {
            var sound = new SoundControler();
            var param = new IntPtr(3);
            // The param is handed back as the LParam of AUDIO_COMPLETE_WINDOW_MSG, so the assert
            // can match it to this player.
            sound.SetMedia(Wave("guide.wav", 0.3), screen, ScreenPanel.AUDIO_COMPLETE_WINDOW_MSG, param);
            Assert.True(sound.IsRendered);
            Assert.Equal(0.3, sound.Duration.Value, 6);

            // Playback starts at 0.1, leaving 0.2 s before the completion message.
            sound.CurrentPosition = new PlayTime(0.1);
            sound.Volume = 50;
            sound.Play();
            Assert.True(sound.IsPlaying);
            Pump(3000, () => screen.Received.Count > 0);
            Assert.Equal(new[] { param }, screen.Received);
            // The panel only records audio-complete, so the test delivers the event to the player,
            // which stops it.
            sound.OnEvent(param);
            Assert.False(sound.IsPlaying);
            sound.Dispose();
        }

        [Fact]
        public void SignVideoPausesAndResumes()
        {
            var sign = new SignPlayer();
            // ScreenLikePanel ignores the sign-complete message id, so this test checks only the
            // play and pause state and not the end notification.
            sign.SetMediaFile(Wave("sign.wav", 2.0), screen, ZaltaLix.SubScreenPanel.SIGN_COMPLETE_WINDOW_MSG, new IntPtr(1));
            Assert.True(sign.IsRendered);
            Assert.Equal(2.0, sign.Duration.Value, 6);

            sign.CurrentPosition = new PlayTime(0.5);
            sign.Play(screen);
            Assert.True(sign.IsPlaying);
            sign.Pause();
            Assert.False(sign.IsPlaying);
            sign.Play(screen);
            Assert.True(sign.IsPlaying);
            sign.Stop();
            Assert.False(sign.IsPlaying);
            sign.Dispose();
            // Disposing also drops the rendered graph.
            Assert.False(sign.IsRendered);
        }
    }
}
