using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    public class VST3Reader
    {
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
        /// Lets lower-privilege processes send drag-and-drop and copy-data messages to this
        /// process's windows.
        /// </summary>
        public static void SetChangeWindowMessageFilter()
        {
            Module1.ChangeWindowMessageFilter(WM_DROPFILES, MSGFLT_ADD);
            Module1.ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
            Module1.ChangeWindowMessageFilter(WM_COPYGLOBALDATA, MSGFLT_ADD);
        }

        unsafe public static string CountPicture()
        {
            // The returned native string is read as ANSI; the pointer must stay valid while it is
            // copied.
            return Marshal.PtrToStringAnsi(new IntPtr(Module1.countPicture()));
        }
    }
}
