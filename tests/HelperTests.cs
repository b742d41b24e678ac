/*
 * Exercises Helper's native file calls on real temp files: the path is pinned as a char pointer
 * for open, the returned long is cast back to a pointer, and that handle then feeds the size, seek
 * and close calls, with close last.
 */
using System;
using System.IO;
using System.Linq;
using PriraBexLib;
using Xunit;

namespace Tests
{
    public unsafe class HelperTests
    {
        [Fact]
        public void OpensSizesSeeksAndClosesAFile()
        {
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[100]);
            try
            {
                long handle;
                fixed (char* name = path)
                {
                    handle = Helper.MyOpenFile(name);
                }
                // Open reports failure as -1, so the handle is checked before it is cast to a
                // pointer.
                Assert.NotEqual(-1, handle);
                var file = (void*)handle;
                Assert.Equal(100, Helper.MyGetFileSize(file));
                // Seek returns the new position, and origins 0, 1 and 2 count from the start, the
                // current position and the end: 10, then 10 + 5 = 15, then 100 - 10 = 90.
                Assert.Equal(10, Helper.MySeekFile(file, 10, 0));
                Assert.Equal(15, Helper.MySeekFile(file, 5, 1));
                Assert.Equal(90, Helper.MySeekFile(file, -10, 2));
                Helper.MyCloseFile(file);
                // Closed, so the file can be deleted and written again.
                File.WriteAllBytes(path, new byte[1]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SizesAFileOverFourGiB()
        {
            var path = Path.GetTempFileName();
            try
            {
                // A sparse file: the size is set, nothing is written.
                using (var stream = File.OpenWrite(path))
                {
                    // 5L << 30 is 5,368,709,120 bytes, beyond 32-bit range, so a size truncated to
                    // 32 bits would fail the assert.
                    stream.SetLength(5L << 30);
                }
                long handle;
                fixed (char* name = path)
                {
                    handle = Helper.MyOpenFile(name);
                }
                var file = (void*)handle;
                Assert.Equal(5L << 30, Helper.MyGetFileSize(file));
                Helper.MyCloseFile(file);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFileThatDoesNotExistGivesMinusOne()
        {
            fixed (char* name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()))
            {
                Assert.Equal(-1, Helper.MyOpenFile(name));
            }
        }
    }
}
