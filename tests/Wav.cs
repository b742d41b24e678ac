/*
 * Builds a complete WAV file in memory: a 44-byte RIFF header describing 16-bit PCM, followed by
 * interleaved samples in which every channel of a frame holds the same sine value.
 */
using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Writes a 16-bit PCM WAV file holding a 441 Hz sine at half scale in every channel.
    /// </summary>
    static class Wav
    {
        public const double Amplitude = 0.5;
        public const double Frequency = 441;

        public static byte[] Sine(int sampleRate, int channels, int samples)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            int dataSize = samples * channels * 2;
            writer.Write("RIFF"u8);
            // The RIFF size counts everything after these first 8 bytes: 36 header bytes plus the
            // data.
            writer.Write(36 + dataSize);
            writer.Write("WAVEfmt "u8);
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)channels);
            writer.Write(sampleRate);
            writer.Write(sampleRate * channels * 2);
            // Block align is the number of bytes per frame, for example 4 for stereo.
            writer.Write((short)(channels * 2));
            writer.Write((short)16);
            writer.Write("data"u8);
            writer.Write(dataSize);
            for (int i = 0; i < samples; i++)
            {
                for (int c = 0; c < channels; c++)
                    writer.Write(Sample(sampleRate, i));
            }
            return stream.ToArray();
        }

        public static short Sample(int sampleRate, int index)
        {
            // The peak is 0.5 × 32767 ≈ 16383, and at 44100 Hz one 441 Hz cycle spans exactly 100
            // samples.
            return (short)(Amplitude * short.MaxValue * Math.Sin(2 * Math.PI * Frequency * index / sampleRate));
        }
    }
}
