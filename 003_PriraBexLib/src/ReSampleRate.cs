/*
 * Converts audio between sample rates, sample formats and channel layouts through one FFmpeg
 * SwrContext. The constructor sets that context up once from the source and destination settings.
 * Convert then feeds blocks through it, and Dispose frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    /// <summary>音频采样率转换</summary>
    unsafe public partial class ReSampleRate : IDisposable
    {
        #region "自动生成"
        SwrContext* _swrCtx;
        public ReSampleRate(int dstSampleRate, SampleFormat dstFormat, AudioLayout dstLayout, int sourceSampleRate,
            SampleFormat sourceFormat, AudioLayout sourceLayout)
        {
            _swrCtx = Module1.swr_alloc();
            // SampleFormat and AudioLayout are cast straight to FFmpeg's sample format and 64-bit
            // layout mask, so their values must match FFmpeg's.
            Module1.swr_alloc_set_opts(_swrCtx, (Int64)dstLayout, (AVSampleFormat)dstFormat, dstSampleRate, (Int64)sourceLayout, (AVSampleFormat)sourceFormat, sourceSampleRate, 0, null);
            Module1.swr_init(_swrCtx);

            GC.KeepAlive(this);
        }

        public int Convert(byte** @out, int out_sample_count, byte** @in, int in_sample_count)
        {
            // Counts are samples per channel. Going from 44100 to 48000, 1024 input samples give
            // about 1114 output samples; what does not fit in out_sample_count stays buffered in
            // the context for the next call.
            int result = Module1.swr_convert(_swrCtx, @out, out_sample_count, @in, in_sample_count);
            GC.KeepAlive(this);
            return result;
        }

        private void __Dtor()
        {
            fixed (SwrContext** swrCtx = &_swrCtx)
            {
                // swr_free takes the field's address so it can free the context and clear the
                // field.
                Module1.swr_free(swrCtx);
            }
            GC.KeepAlive(this);
        }

        #region "Dispose"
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
    }
}
