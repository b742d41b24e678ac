/*
 * Opens the first argument as an AudioReader and gives each audio stream its own ReSampleRate,
 * indexed by the stream number that ReceivedAudio passes. Decode runs on the main thread and calls
 * the handler synchronously, so the shared output buffer and running total need no locking. Each
 * chunk overwrites the same buffer, and only the count is kept. The resamplers are disposed after
 * Decode returns and before the reader is disposed.
 */
using System;
using PriraBexLib;

namespace PriraBexLibExample
{
    /// <summary>
    /// Prints an audio file's formats, then decodes it while resampling each chunk to 48000 Hz
    /// stereo float, printing the progress and the total of samples written. A VST3 module given as
    /// the second argument has its classes listed.
    /// </summary>
    class Program
    {
        static unsafe void Main(string[] args)
        {
            using (var reader = new AudioReader(args[0]))
            {
                Console.WriteLine("AudioCount: " + reader.AudioCount);
                var resamplers = new ReSampleRate[reader.AudioCount];
                for (int i = 0; i < reader.AudioCount; i++)
                {
                    var format = reader.AudioFormats[i];
                    Console.WriteLine($"Audio {i}: {format.Layout}, {format.SampleFormat}, {format.SampleRate} Hz, {format.ChannelCount} channels");
                    resamplers[i] = new ReSampleRate(48000, SampleFormat.FLT, AudioLayout.Stereo, format.SampleRate, format.SampleFormat, format.Layout);
                }

                // One second of interleaved stereo: 96000 floats, so output.Length / 2 = 48000 is
                // the per-channel capacity handed to Convert.
                var output = new float[2 * 48000];
                long total = 0;
                int shownPercent = -1;
                reader.ReceivedAudio = (sender, whichAudio, data, sampleCount, percent) =>
                {
                    fixed (float* samples = output)
                    {
                        // Packed FLT has a single plane, so one pointer to the array serves as a
                        // one-element plane array, and &planes is its byte**.
                        byte* planes = (byte*)samples;
                        // The total grows by what Convert returns for each chunk.
                        total += resamplers[whichAudio].Convert(&planes, output.Length / 2, data, sampleCount);
                    }
                    // Prints only when the whole-number percent changes, so repeated values over
                    // consecutive frames show once.
                    if (percent != shownPercent)
                    {
                        shownPercent = percent;
                        Console.WriteLine(percent + "%");
                    }
                };
                // Decode raises ReceivedEnd only at the natural end of the file, so the total is
                // printed before Decode returns.
                reader.ReceivedEnd = (sender, e) => Console.WriteLine("Samples written: " + total);
                reader.Decode();
                foreach (var resampler in resamplers)
                    resampler.Dispose();
            }
            if (args.Length > 1)
            {
                foreach (var info in new VST3Reader(args[1]).Classes)
                    Console.WriteLine($"Class {info.Name}: {info.Vendor}, {info.Version}, {info.SubCategorie}, {info.ClassId}");
            }
        }
    }
}
