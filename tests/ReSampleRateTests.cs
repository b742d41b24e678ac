/*
 * Feeds one second of generated stereo 16-bit audio through ReSampleRate and checks the mono float
 * result by sample count, peak and zero crossings. A second test checks that a context built with
 * an invalid rate makes Convert return a negative code.
 */
using System;
using System.Linq;
using PriraBexLib;
using Xunit;

namespace Tests
{
    public unsafe class ReSampleRateTests
    {
        [Fact]
        public void ConvertsStereoS16ToMonoFloat48000()
        {
            var wav = Wav.Sine(44100, 2, 44100);
            var output = new float[50000];
            int written;
            using (var resampler = new ReSampleRate(48000, SampleFormat.FLT, AudioLayout.Mono, 44100, SampleFormat.S16, AudioLayout.Stereo))
            {
                // The WAV header is 44 bytes, so sample data starts at index 44. Interleaved
                // formats have one plane, so each plane array is a single pointer.
                fixed (byte* input = &wav[44])
                fixed (float* result = output)
                {
                    byte* inPlanes = input;
                    byte* outPlanes = (byte*)result;
                    written = resampler.Convert(&outPlanes, output.Length, &inPlanes, 44100);
                }
            }

            // The resampler holds back a few samples of delay.
            Assert.InRange(written, 48000 - 64, 48000);
            var samples = output.Take(written).ToArray();
            // FFmpeg mixes stereo down to mono as (left + right) / sqrt(2).
            double amplitude = Wav.Amplitude * Math.Sqrt(2);
            Assert.InRange(samples.Max(), amplitude * 0.98, amplitude * 1.02);
            int crossings = Enumerable.Range(1, written - 1).Count(i => samples[i - 1] < 0 != samples[i] < 0);
            // A 441 Hz sine crosses zero twice per cycle, so one second gives about 882 crossings.
            Assert.InRange(crossings, 2 * Wav.Frequency - 4, 2 * Wav.Frequency + 2);
        }

        [Fact]
        public void ConvertOnAFailedContextReturnsAnError()
        {
            var buffer = new byte[64];
            // An output rate of 0 is expected to leave the context unusable.
            using (var resampler = new ReSampleRate(0, SampleFormat.FLT, AudioLayout.Mono, 44100, SampleFormat.S16, AudioLayout.Stereo))
            {
                fixed (byte* p = buffer)
                {
                    byte* planes = p;
                    Assert.True(resampler.Convert(&planes, 8, &planes, 8) < 0);
                }
            }
        }
    }
}
