/*
 * Binds the FFmpeg util, codec, format and resample entry points by library soname, and adds small
 * managed helpers over them. Frame allocation and freeing go through wrappers that keep a
 * process-wide count of live frames, which countPicture reports as a string; the tests read it
 * after each decoded frame and after Decode. Native memory from the module's NativeMemory calls is
 * freed through Delete, while FFmpeg's own buffers go back through av_free.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PriraBexLib
{
    /// <summary>
    /// The module's native calls: Debian's FFmpeg 5.1 libraries and the module's own helpers. The
    /// Windows calls are in stubs/Module1.Windows.cs.
    /// </summary>
    static unsafe partial class Module1
    {
        /// <summary>
        /// Each name fixes a major version, so only a library with that ABI loads; the struct
        /// offsets in FFmpeg.cs depend on it.
        /// </summary>
        const string avutil = "libavutil.so.57";
        const string avcodec = "libavcodec.so.59";
        const string avformat = "libavformat.so.59";
        const string swresample = "libswresample.so.4";

        [DllImport(swresample)]
        public static extern SwrContext* swr_alloc();
        /// <summary>
        /// Channel layouts go in as 64-bit masks, which is why AudioLayout has long as its
        /// underlying type.
        /// </summary>
        [DllImport(swresample)]
        public static extern SwrContext* swr_alloc_set_opts(SwrContext* s, long out_ch_layout, AVSampleFormat out_sample_fmt, int out_sample_rate, long in_ch_layout, AVSampleFormat in_sample_fmt, int in_sample_rate, int log_offset, void* log_ctx);
        [DllImport(swresample)]
        public static extern int swr_init(SwrContext* s);
        [DllImport(swresample)]
        public static extern int swr_convert(SwrContext* s, byte** @out, int out_count, byte** @in, int in_count);
        [DllImport(swresample)]
        public static extern void swr_free(SwrContext** s);

        [DllImport(avutil)]
        public static extern void* av_malloc(nuint size);
        [DllImport(avutil)]
        public static extern void av_free(void* ptr);
        [DllImport(avutil)]
        public static extern int av_strerror(int errnum, byte* errbuf, nuint errbuf_size);
        [DllImport(avutil)]
        public static extern void av_channel_layout_default(AVChannelLayout* ch_layout, int nb_channels);

        /// <summary>
        /// The callbacks are unmanaged function pointers; AudioReader passes its
        /// [UnmanagedCallersOnly] ReadPacket and SeekFile and no write callback, with write_flag 0.
        /// </summary>
        [DllImport(avformat)]
        public static extern AVIOContext* avio_alloc_context(byte* buffer, int buffer_size, int write_flag, void* opaque,
            delegate* unmanaged<void*, byte*, int, int> read_packet, delegate* unmanaged<void*, byte*, int, int> write_packet,
            delegate* unmanaged<void*, long, int, long> seek);
        [DllImport(avformat)]
        public static extern void avio_context_free(AVIOContext** s);
        [DllImport(avformat)]
        public static extern AVFormatContext* avformat_alloc_context();
        /// <summary>
        /// AudioReader passes a null url because input comes through the custom I/O context already
        /// set in pb.
        /// </summary>
        [DllImport(avformat)]
        public static extern int avformat_open_input(AVFormatContext** ps, byte* url, void* fmt, void** options);
        [DllImport(avformat)]
        public static extern int avformat_find_stream_info(AVFormatContext* ic, void** options);
        [DllImport(avformat)]
        public static extern int av_read_frame(AVFormatContext* s, AVPacket* pkt);
        /// <summary>
        /// With stream_index -1 the timestamp is in microseconds, which is why Decode multiplies
        /// StartSeconds by 1000000.
        /// </summary>
        [DllImport(avformat)]
        public static extern int av_seek_frame(AVFormatContext* s, int stream_index, long timestamp, int flags);
        [DllImport(avformat)]
        public static extern void avformat_close_input(AVFormatContext** s);

        [DllImport(avcodec)]
        public static extern AVCodec* avcodec_find_decoder(int id);
        [DllImport(avcodec)]
        public static extern AVCodecContext* avcodec_alloc_context3(AVCodec* codec);
        [DllImport(avcodec)]
        public static extern int avcodec_parameters_to_context(AVCodecContext* codec, AVCodecParameters* par);
        [DllImport(avcodec)]
        public static extern int avcodec_open2(AVCodecContext* avctx, AVCodec* codec, void** options);
        /// <summary>
        /// A null packet puts the decoder into draining mode, which Decode uses at the end of the
        /// file.
        /// </summary>
        [DllImport(avcodec)]
        public static extern int avcodec_send_packet(AVCodecContext* avctx, AVPacket* avpkt);
        [DllImport(avcodec)]
        public static extern int avcodec_receive_frame(AVCodecContext* avctx, AVFrame* frame);
        [DllImport(avcodec)]
        public static extern void avcodec_flush_buffers(AVCodecContext* avctx);
        [DllImport(avcodec)]
        public static extern void avcodec_free_context(AVCodecContext** avctx);
        [DllImport(avcodec)]
        public static extern AVPacket* av_packet_alloc();
        [DllImport(avcodec)]
        public static extern void av_packet_unref(AVPacket* pkt);
        [DllImport(avcodec)]
        public static extern void av_packet_free(AVPacket** pkt);

        /// <summary>
        /// Moves the handle's position; whence is the move method (0 begin, 1 current, 2 end).
        /// Returns the new position, or -1.
        /// </summary>
        public static long SetFileSeek(void* file, long offset, uint whence)
        {
            long position;
            // Returns the position that SetFilePointerEx writes into the local; its 0 result,
            // which it gives when the seek throws IOException, becomes -1. For example, offset 0
            // from end (2) on a 1000-byte file gives 1000.
            return SetFilePointerEx(file, offset, &position, whence) != 0 ? position : -1;
        }

        /// <summary>
        /// Frees memory that the module allocated (NativeMemory); null does nothing.
        /// </summary>
        public static void Delete(void* p)
        {
            // Pairs with the NativeMemory.AllocZeroed arrays in the AudioReader constructor;
            // pointers from av_malloc must go to av_free instead.
            NativeMemory.Free(p);
        }

        /// <summary>
        /// Live frame count shared by every reader and thread, so it changes only through
        /// Interlocked.
        /// </summary>
        static int _pictures;
        /// <summary>
        /// Holds the string handed out last; it starts as IntPtr.Zero, for which FreeHGlobal does
        /// nothing.
        /// </summary>
        static IntPtr _pictureCount;

        /// <summary>
        /// How many decoded frames the module holds allocated now, as a native ANSI string that
        /// stays valid until the next call.
        /// </summary>
        public static sbyte* countPicture()
        {
            // Freeing the previous string here is what ends its validity, so a caller must copy it
            // before calling again.
            Marshal.FreeHGlobal(_pictureCount);
            _pictureCount = Marshal.StringToHGlobalAnsi(_pictures.ToString());
            return (sbyte*)_pictureCount;
        }

        [DllImport(avutil, EntryPoint = "av_frame_alloc")]
        static extern AVFrame* av_frame_alloc_native();
        [DllImport(avutil, EntryPoint = "av_frame_free")]
        static extern void av_frame_free_native(AVFrame** frame);

        /// <summary>
        /// av_frame_alloc, counted by countPicture.
        /// </summary>
        public static AVFrame* av_frame_alloc()
        {
            AVFrame* frame = av_frame_alloc_native();
            // Only a successful allocation counts, so a failed one leaves the count unchanged.
            if (frame != null)
                Interlocked.Increment(ref _pictures);
            return frame;
        }

        /// <summary>
        /// av_frame_free, counted by countPicture.
        /// </summary>
        public static void av_frame_free(AVFrame** frame)
        {
            // Checked before the native call because av_frame_free sets *frame to null. Decode's
            // one frame moves the count from 0 to 1 and back, which the tests assert.
            if (*frame != null)
                Interlocked.Decrement(ref _pictures);
            av_frame_free_native(frame);
        }
    }
}
