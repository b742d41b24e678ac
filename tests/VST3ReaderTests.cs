/*
 * Compiles a small C plugin with gcc into a shared module and reads it through VST3Reader. It
 * checks the class names, vendor, version, subcategories and hex class ids the reader reports, and
 * checks the module's Balance export once reading is done. Two builds are covered: the default
 * module and one compiled with FACTORY1_ONLY. Another test checks that files that are not modules
 * make the constructor throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using PriraBexLib;
using Xunit;

namespace Tests
{
    public unsafe class VST3ReaderTests
    {
        /// <summary>
        /// Builds TestPlugin.c into a module with the machine's C compiler.
        /// </summary>
        static string BuildModule(string options)
        {
            var module = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".so");
            var source = Path.Combine(AppContext.BaseDirectory, "TestPlugin.c");
            // The options are spliced into the command line, so a -D flag selects which variant of
            // TestPlugin.c is built. A nonzero exit code fails the test before the module is used.
            using (var gcc = Process.Start("gcc", $"-shared -fPIC {options} -o {module} {source}"))
            {
                gcc.WaitForExit();
                Assert.Equal(0, gcc.ExitCode);
            }
            return module;
        }

        [Theory]
        [InlineData("", "Class Vendor", "1.2.3", "Fx|Dynamics", "Fx|Delay")]
        [InlineData("-DFACTORY1_ONLY", "Factory Vendor", "", "", "")]
        public void ReadsTheClassesOfAModule(string options, string vendor, string version, string subCategories0, string subCategories1)
        {
            var module = BuildModule(options);
            // Held loaded here, so that its balance can be read after the reader frees it.
            IntPtr handle = NativeLibrary.Load(module);
            try
            {
                var classes = new VST3Reader(module).Classes;

                Assert.Equal(2, classes.Count);
                Assert.Equal(new[] { "Test Gain", "Test Delay" }, new[] { classes[0].Name, classes[1].Name });
                Assert.All(classes, info => Assert.Equal(vendor, info.Vendor));
                Assert.All(classes, info => Assert.Equal(version, info.Version));
                Assert.Equal(new[] { subCategories0, subCategories1 }, new[] { classes[0].SubCategorie, classes[1].SubCategorie });
                // Each class id is expected as 32 uppercase hex digits, two per byte.
                Assert.Equal("000102030405060708090A0B0C0D0E0F", classes[0].ClassId);
                Assert.Equal("101112131415161718191A1B1C1D1E1F", classes[1].ClassId);
                Assert.Equal(0, ((delegate* unmanaged<int>)NativeLibrary.GetExport(handle, "Balance"))());
            }
            finally
            {
                NativeLibrary.Free(handle);
                File.Delete(module);
            }
        }

        [Fact]
        public void AFileThatIsNotAModuleThrows()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "not a module");
            try
            {
                Assert.ThrowsAny<Exception>(() => new VST3Reader(path));
                // A library, but no VST3 module.
                Assert.ThrowsAny<Exception>(() => new VST3Reader("libavutil.so.57"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
