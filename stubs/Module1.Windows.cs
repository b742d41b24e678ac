// Stand-in for the Windows calls that PriraBexLib's Module1 makes (kernel32's file calls, the CRT's
// _sleep and user32's ChangeWindowMessageFilter), which this machine does not have. The file calls
// keep their Win32 form and do the work over .NET's file API, so the same code runs on Linux and
// Windows; a handle is a GCHandle of the open FileStream.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace PriraBexLib
{
    static unsafe partial class Module1
    {
        const long INVALID_HANDLE_VALUE = -1;

        static FileStream Stream(void* hFile)
        {
            return (FileStream)GCHandle.FromIntPtr((IntPtr)hFile).Target;
        }

        /// <summary>
        /// GENERIC_READ and GENERIC_WRITE give the access; the FILE_SHARE_* flags and the
        /// creation disposition have FileShare's and FileMode's own numbers.
        /// </summary>
        public static long CreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode, long lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes, long hTemplateFile)
        {
            var access = (FileAccess)((dwDesiredAccess >> 31 & 1) | (dwDesiredAccess >> 29 & 2));
            try
            {
                var stream = new FileStream(new string(lpFileName), (FileMode)dwCreationDisposition, access, (FileShare)dwShareMode);
                return GCHandle.ToIntPtr(GCHandle.Alloc(stream)).ToInt64();
            }
            catch (Exception)
            {
                return INVALID_HANDLE_VALUE;
            }
        }

        /// <summary>
        /// Returns the low 32 bits of the size; lpFileSizeHigh, when not null, points to a DWORD
        /// that gets the high 32 bits.
        /// </summary>
        public static long GetFileSize(void* hFile, long lpFileSizeHigh)
        {
            long length = Stream(hFile).Length;
            if (lpFileSizeHigh != 0)
                *(uint*)lpFileSizeHigh = (uint)(length >> 32);
            return (uint)length;
        }

        public static int ReadFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, void* lpOverlapped)
        {
            *lpNumberOfBytesRead = (uint)Stream(hFile).Read(new Span<byte>(lpBuffer, (int)nNumberOfBytesToRead));
            return 1;
        }

        /// <summary>
        /// dwMoveMethod (FILE_BEGIN, FILE_CURRENT, FILE_END) has SeekOrigin's numbers.
        /// </summary>
        public static int SetFilePointerEx(void* hFile, long liDistanceToMove, long* lpNewFilePointer, uint dwMoveMethod)
        {
            try
            {
                *lpNewFilePointer = Stream(hFile).Seek(liDistanceToMove, (SeekOrigin)dwMoveMethod);
                return 1;
            }
            catch (IOException)
            {
                return 0;
            }
        }

        public static int CloseHandle(void* hObject)
        {
            var handle = GCHandle.FromIntPtr((IntPtr)hObject);
            ((FileStream)handle.Target).Dispose();
            handle.Free();
            return 1;
        }

        public static void _sleep(uint ms)
        {
            Thread.Sleep((int)ms);
        }

        [DllImport("user32.dll", EntryPoint = "ChangeWindowMessageFilter")]
        static extern int ChangeWindowMessageFilterUser32(uint message, uint dwFlag);

        /// <summary>
        /// Only Windows has a window-message filter; elsewhere this does nothing.
        /// </summary>
        public static int ChangeWindowMessageFilter(uint message, uint dwFlag)
        {
            return OperatingSystem.IsWindows() ? ChangeWindowMessageFilterUser32(message, dwFlag) : 1;
        }
    }
}
