/*
 * Each test gets a fresh temp WAV, which the assertions expect to hold one second of 44100 Hz
 * stereo 16-bit samples. xUnit builds a new instance for every test and calls Dispose after it, so
 * every test deletes its own file. Decoding runs synchronously inside Decode, so assertions inside
 * the callbacks run on the test thread and throw out through Decode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PriraBexLib;
using Xunit;

namespace Tests
{
    public unsafe class AudioReaderTests : IDisposable
    {
        readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");

        public AudioReaderTests()
        {
            File.WriteAllBytes(_path, Wav.Sine(44100, 2, 44100));
        }

        public void Dispose()
        {
            File.Delete(_path);
        }

        [Fact]
        public void ReadsTheFormatOfTheAudioStream()
        {
            using (var reader = new AudioReader(_path))
            {
                Assert.Equal(1, reader.AudioCount);
                // Assert.Single fails unless there is exactly one format, and returns it.
                var format = Assert.Single(reader.AudioFormats);
                Assert.Equal(AudioLayout.Stereo, format.Layout);
                // A plain PCM WAV decodes as packed S16, and its unspecified channel order goes
                // through the default-layout path, giving Stereo.
                Assert.Equal(SampleFormat.S16, format.SampleFormat);
                Assert.Equal(44100, format.SampleRate);
                Assert.Equal(2, format.ChannelCount);
            }
        }

        [Fact]
        public void DecodesEverySampleWithRisingPercent()
        {
            var left = new List<short>();
            var percents = new List<int>();
            var pictures = new List<string>();
            int ends = 0;
            // Disposed explicitly rather than in a using block, so that the final CountPicture
            // check runs after the reader is freed.
            var reader = new AudioReader(_path);
            reader.ReceivedAudio = (sender, whichAudio, data, sampleCount, percent) =>
            {
                Assert.Equal(0, whichAudio);
                // Packed s16: the channels interleave in the first plane.
                var samples = (short*)data[0];
                // Interleaved pairs: even indices are the left channel.
                for (int i = 0; i < sampleCount; i++)
                    left.Add(samples[2 * i]);
                percents.Add(percent);
                pictures.Add(VST3Reader.CountPicture());
            };
            reader.ReceivedEnd = (sender, e) => ends++;
            reader.Decode();
            reader.Dispose();

            Assert.Equal(44100, left.Count);
            // Spot-checks 45 positions (0, 997, …, 43868) against the generator's expected value.
            for (int i = 0; i < left.Count; i += 997)
                Assert.Equal(Wav.Sample(44100, i), left[i]);
            // A SortedSet sorts the values and drops duplicates, so equality means the percents
            // rose strictly from frame to frame.
            Assert.Equal(percents, new SortedSet<int>(percents));
            // The last frame ends at the stream's duration, and Math.Min in ReceiveFrames caps it
            // at 100.
            Assert.Equal(100, percents[^1]);
            Assert.Equal(1, ends);
            // While Decode runs, only its single reused frame is alive; once Decode frees it, the
            // count returns to "0".
            Assert.All(pictures, count => Assert.Equal("1", count));
            Assert.Equal("0", VST3Reader.CountPicture());
        }

        [Fact]
        public void StartSecondsSkipsTheStart()
        {
            int samples = 0;
            using (var reader = new AudioReader(_path))
            {
                reader.StartSeconds = 0.5;
                reader.ReceivedAudio = (sender, whichAudio, data, sampleCount, percent) => samples += sampleCount;
                reader.Decode();
            }
            // Accepts a start from the half-second mark (22050 samples left) up to 4096 samples
            // past it, but never before it.
            Assert.InRange(samples, 22050 - 4096, 22050);
        }

        [Fact]
        public void StopDecodeEndsARunningDecode()
        {
            int samples = 0;
            bool ended = false;
            Thread stop = null;
            using (var reader = new AudioReader(_path))
            {
                reader.ReceivedAudio = (sender, whichAudio, data, sampleCount, percent) =>
                {
                    samples += sampleCount;
                    if (stop == null)
                    {
                        // StopDecode runs on another thread while Decode is inside this callback;
                        // the state checks in the decode loops see the stop once the callback
                        // returns.
                        stop = new Thread(reader.StopDecode);
                        stop.Start();
                        // Gives StopDecode time to ask for the stop before this frame returns.
                        Thread.Sleep(200);
                    }
                };
                reader.ReceivedEnd = (sender, e) => ended = true;
                reader.Decode();
                // The stopping thread must finish within five seconds after Decode returns.
                Assert.True(stop.Join(5000));
            }
            // At least the first frame arrives, but not the full 44100 samples.
            Assert.InRange(samples, 1, 44099);
            // A stopped decode must not raise ReceivedEnd.
            Assert.False(ended);
        }

        [Fact]
        public void AFileThatIsNotAudioThrows()
        {
            // Overwrites the test's WAV with text; Dispose still deletes it.
            File.WriteAllText(_path, "not audio at all");
            Assert.ThrowsAny<Exception>(() => new AudioReader(_path));
            // This path is never created, so the open fails and the constructor throws
            // IOException.
            Assert.ThrowsAny<Exception>(() => new AudioReader(_path + ".missing"));
        }
    }
}
