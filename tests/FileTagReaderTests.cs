/*
 * Runs the FileTagReader program's entry point in-process, with Console.Out redirected to capture
 * its lines and restored in a finally block even when Main throws. One test writes tags into a
 * temp WAV with TagLib and expects them back one per line. The other checks the error line printed
 * with no argument.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class FileTagReaderTests
    {
        static string[] Run(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                // The args array is wrapped in an object[] so that it reaches Main as its single
                // string[] parameter; an exception thrown by Main comes out as a
                // TargetInvocationException.
                Assembly.Load("FileTagReader").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            // Empty lines are dropped, so only the printed values are compared.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void PrintsTitleArtistsAndAlbum()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wav");
            File.WriteAllBytes(path, Wav.Sine(44100, 2, 4410));
            using (var file = TagLib.File.Create(path))
            {
                file.Tag.Title = "Night Song";
                file.Tag.Performers = new[] { "Ann", "Bo" };
                file.Tag.Album = "Late Hours";
                file.Save();
            }
            try
            {
                // Expects the order title, artists, album, with the two performers joined by "; ".
                Assert.Equal(new[] { "Night Song", "Ann; Bo", "Late Hours" }, Run(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NoArgumentPrintsAnError()
        {
            var lines = Run();
            Assert.Single(lines);
            // With no argument the program prints a single "err:" line instead of throwing.
            Assert.StartsWith("err:", lines[0]);
        }
    }
}
