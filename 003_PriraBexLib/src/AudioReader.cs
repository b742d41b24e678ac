/*
 * Part of an audio reader built on FFmpeg format and codec contexts. It keeps one codec pointer
 * and one context per audio stream number, exposes callbacks for decoded sample blocks and for the
 * end of input, and lets a caller stop decoding through a handshake on _state. Helper wraps
 * handle-based open, seek, size and close calls on a file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    public partial class AudioReader : IDisposable
    {
        public double StartSeconds;
        /// <summary>音频数据的大小,均为以字节为单位</summary>
        public unsafe delegate void ReceivedAudioHandler(AudioReader sender, int whichAudio, byte** data, int sampleCount, int percent);
        public ReceivedAudioHandler ReceivedAudio;
        public EventHandler ReceivedEnd;

        List<int> _audioStreamNumbers;
        unsafe AVFormatContext* _pFormatCtx;
        unsafe AVCodec** _pCodecs;
        unsafe AVCodecContext** _pCodeCtx;

        public int AudioCount
        {
            // The list must be set before this is read, or the getter throws.
            get { return _audioStreamNumbers.Count; }
        }

        unsafe void* _file;
        int _state;
        #region "自动生成"

        #region "Dispose"
        /// <summary>
        /// Only the disposing path releases anything, through __Dtor; a call with false returns
        /// without freeing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                __Dtor();
                return;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

        /// <summary>
        /// This only acts when _state is 1. It sets _state to 2 and then sleeps in 10-unit steps
        /// until other code moves _state off 2, so it returns only after that happens. Any other
        /// state returns at once.
        /// </summary>
        public void StopDecode()
        {
            if (_state == 1)
            {
                _state = 2;
                while (_state == 2)
                {
                    Module1._sleep(10u);
                }
            }
            // Keeps the reader reachable until the wait has finished.
            GC.KeepAlive(this);
        }

        unsafe double* _timeflags;
        unsafe int* _durations;
        List<AudioFormat> _AudioFormats;

        public List<AudioFormat> AudioFormats
        {
            get { return _AudioFormats; }
        }
    }

    public class Helper
    {
        public static unsafe Int64 MyOpenFile(void* file)
        {
            // The pointer is read as a UTF-16 path, and the access, share, creation and attribute
            // arguments are fixed here. The returned handle is widened to Int64.
            return Module1.CreateFileW((char*)file, 2147483648u, 3u, 0L, 3u, 128u, 0L);
        }
        public static unsafe Int64 MySeekFile(void* file, Int64 offset, int whence)
        {
            // whence is passed through unchanged as an unsigned value, so its meaning is whatever
            // SetFileSeek gives it.
            return Module1.SetFileSeek(file, offset, (uint)whence);
        }
        public static unsafe Int64 MyGetFileSize(void* file)
        {
            // GetFileSize returns the low 32 bits and writes the high 32 bits through the pointer.
            uint high = 0;
            uint low = (uint)Module1.GetFileSize(file, (long)&high);
            // For example, high = 1 and low = 16 give 4294967312, which is 2^32 + 16.
            return (long)high << 32 | low;
        }
        public static unsafe void MyCloseFile(void* file)
        {
            Module1.CloseHandle(file);
        }
    }
}
