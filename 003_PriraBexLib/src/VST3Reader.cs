/*
 * Opens a VST3 module and calls its entry function. It gets the plugin factory and asks whether
 * that factory offers IPluginFactory2, then reads each class through the matching getter into
 * VST3ClassInfo. Before freeing the library it releases the interfaces and calls the exit
 * function. Separate static helpers pass three window message ids to ChangeWindowMessageFilter and
 * turn countPicture's result into a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    public class VST3Reader
    {
        /// <summary>
        /// Win32 message ids, used only by SetChangeWindowMessageFilter.
        /// </summary>
        private const uint WM_DROPFILES = 0x0233;
        private const uint WM_COPYDATA = 0x004A;
        private const uint WM_COPYGLOBALDATA = 0x0049;
        private const uint MSGFLT_ADD = 1;

        List<VST3ClassInfo> _Classes;
        public List<VST3ClassInfo> Classes
        {
            get { return _Classes; }
        }

        /// <summary>
        /// VST3's success result. Any other value counts as failure.
        /// </summary>
        private const int kResultOk = 0;

        /// <summary>
        /// IPluginFactory2's iid: outside Windows its four words each big-endian, on Windows laid
        /// out as a COM GUID.
        /// </summary>
        private static readonly byte[] IID_IPluginFactory2 = Convert.FromHexString(OperatingSystem.IsWindows()
            ? "50B607004BF20B4CA464EDB9F00B2ABB"
            : "0007B650F24B4C0BA464EDB9F00B2ABB");

        /// <summary>
        /// Loads a VST3 module and reads its factory's classes, through IPluginFactory2 where the
        /// factory offers it. A file that can't be loaded, or that has no GetPluginFactory, throws.
        /// </summary>
        public unsafe VST3Reader(string file)
        {
            // The finally block frees this handle even if a later call throws.
            IntPtr module = NativeLibrary.Load(file);
            try
            {
                bool windows = OperatingSystem.IsWindows();
                // Windows calls InitDll with no argument; other platforms pass the module handle
                // to ModuleEntry. A missing entry is skipped, and its result is ignored.
                if (NativeLibrary.TryGetExport(module, windows ? "InitDll" : "ModuleEntry", out IntPtr entry))
                {
                    if (windows)
                        ((delegate* unmanaged<byte>)entry)();
                    else
                        ((delegate* unmanaged<IntPtr, byte>)entry)(module);
                }
                void* factory = ((delegate* unmanaged<void*>)NativeLibrary.GetExport(module, "GetPluginFactory"))();
                // The factory is a COM-style object whose first word points to its function table.
                // The slots are 0 queryInterface, 2 release, 3 getFactoryInfo, 4 countClasses and
                // 5 getClassInfo, with 7 getClassInfo2 on IPluginFactory2.
                void** vtable = *(void***)factory;
                int count = ((delegate* unmanaged[Stdcall]<void*, int>)vtable[4])(factory);

                // getClassInfo fills only the PClassInfo fields at the start of PClassInfo2; the
                // factory's vendor then stands in the vendor field.
                PClassInfo2 info = default;
                void* source;
                bool factory2;
                fixed (byte* iid = IID_IPluginFactory2)
                {
                    // On success, queryInterface writes an added reference to the new interface
                    // into source, which is released further down.
                    factory2 = ((delegate* unmanaged[Stdcall]<void*, byte*, void**, int>)vtable[0])(factory, iid, &source) == kResultOk;
                }
                if (!factory2)
                {
                    source = factory;
                    PFactoryInfo factoryInfo;
                    ((delegate* unmanaged[Stdcall]<void*, PFactoryInfo*, int>)vtable[3])(factory, &factoryInfo);
                    // Copies 64 bytes into a 64-byte field. Because info is reused across calls,
                    // the factory vendor stays in place for every class, while version and
                    // subCategories remain zero and read as empty strings.
                    Buffer.MemoryCopy(factoryInfo.vendor, info.vendor, 64, 64);
                }
                // getClassInfo2, else getClassInfo.
                var getClassInfo = (delegate* unmanaged[Stdcall]<void*, int, PClassInfo2*, int>)(*(void***)source)[factory2 ? 7 : 5];
                _Classes = new List<VST3ClassInfo>();
                // An index whose getter fails is skipped, so Classes can hold fewer than count
                // entries. A count of zero or less leaves it empty.
                for (int i = 0; i < count; i++)
                {
                    if (getClassInfo(source, i, &info) == kResultOk)
                    {
                        _Classes.Add(new VST3ClassInfo
                        {
                            Name = Text(info.name),
                            Vendor = Text(info.vendor),
                            Version = Text(info.version),
                            SubCategorie = Text(info.subCategories),
                            ClassId = Convert.ToHexString(new ReadOnlySpan<byte>(info.cid, 16)),
                        });
                    }
                }
                // The IPluginFactory2 reference is released first, then the factory reference that
                // GetPluginFactory returned.
                if (factory2)
                    ((delegate* unmanaged[Stdcall]<void*, uint>)(*(void***)source)[2])(source);
                ((delegate* unmanaged[Stdcall]<void*, uint>)vtable[2])(factory);
                // The exit call has to run while the library is still loaded. Its result is
                // ignored.
                if (NativeLibrary.TryGetExport(module, windows ? "ExitDll" : "ModuleExit", out IntPtr exit))
                    ((delegate* unmanaged<byte>)exit)();
            }
            finally
            {
                NativeLibrary.Free(module);
            }
        }

        private static unsafe string Text(byte* text)
        {
            // Reads bytes up to the first zero as UTF-8.
            return Marshal.PtrToStringUTF8((IntPtr)text);
        }

        public static void SetChangeWindowMessageFilter()
        {
            // Each id is passed with MSGFLT_ADD, and the results are not checked.
            Module1.ChangeWindowMessageFilter(WM_DROPFILES, MSGFLT_ADD);
            Module1.ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
            Module1.ChangeWindowMessageFilter(WM_COPYGLOBALDATA, MSGFLT_ADD);
        }

        unsafe public static string CountPicture()
        {
            // Reads the returned bytes as ANSI up to the first zero byte; a zero pointer gives
            // null.
            return Marshal.PtrToStringAnsi(new IntPtr(Module1.countPicture()));
        }
    }

    /// <summary>
    /// VST3's PFactoryInfo: vendor[64], url[256], email[128], int32 flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 452)]
    unsafe struct PFactoryInfo
    {
        /// <summary>
        /// Only vendor is named. Size 452 is 64 + 256 + 128 + 4, which reserves room for the rest
        /// of what getFactoryInfo writes.
        /// </summary>
        public fixed byte vendor[64];
    }

    /// <summary>
    /// VST3's PClassInfo2, which begins with PClassInfo's fields (cid to name).
    /// </summary>
    unsafe struct PClassInfo2
    {
        public fixed byte cid[16];
        /// <summary>
        /// cid through name take 116 bytes and match PClassInfo, so getClassInfo can write into
        /// this struct.
        /// </summary>
        public int cardinality;
        public fixed byte category[32];
        public fixed byte name[64];
        /// <summary>
        /// classFlags and every field after it are written only by getClassInfo2.
        /// </summary>
        public uint classFlags;
        public fixed byte subCategories[128];
        public fixed byte vendor[64];
        public fixed byte version[64];
        public fixed byte sdkVersion[64];
    }
}
