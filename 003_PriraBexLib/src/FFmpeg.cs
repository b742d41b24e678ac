/*
 * Mirrors just enough of FFmpeg's structs for AudioReader to read fields through pointers that the
 * native calls return; these types are never built in managed code, only reached through pointers.
 * Explicit offsets let each field sit at its native position without declaring the fields before
 * it, and the empty structs act only as opaque pointer targets.
 */
using System.Runtime.InteropServices;

namespace PriraBexLib
{
    // FFmpeg 5.1's own types, with only the fields that this library reads or writes, at their
    // offsets in that version.

    /// <summary>
    /// Values are FFmpeg's AV_SAMPLE_FMT_*, the same numbers as SampleFormat.
    /// </summary>
    enum AVSampleFormat
    {
    }

    /// <summary>
    /// Used only as a pointer type handed back to the swr_* calls.
    /// </summary>
    struct SwrContext
    {
    }

    struct AVCodec
    {
    }

    struct AVCodecParameters
    {
        public int codec_type;
        public int codec_id;
    }

    struct AVRational
    {
        public int num;
        public int den;
    }

    /// <summary>
    /// The full native size matters because AudioReader copies ch_layout by value and passes the
    /// copy's address to av_channel_layout_default, which writes into it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    struct AVChannelLayout
    {
        [FieldOffset(0)] public int order;
        [FieldOffset(4)] public int nb_channels;
        /// <summary>
        /// AudioReader reads this as the AudioLayout bit mask once the order is native.
        /// </summary>
        [FieldOffset(8)] public long mask;
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVIOContext
    {
        [FieldOffset(8)] public byte* buffer;
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVStream
    {
        [FieldOffset(16)] public AVRational time_base;
        /// <summary>
        /// In time_base units; AV_NOPTS_VALUE when the stream has none, and AudioReader then falls
        /// back to the file's duration.
        /// </summary>
        [FieldOffset(32)] public long duration;
        [FieldOffset(208)] public AVCodecParameters* codecpar;
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVFormatContext
    {
        [FieldOffset(32)] public AVIOContext* pb;
        [FieldOffset(44)] public uint nb_streams;
        [FieldOffset(48)] public AVStream** streams;
        /// <summary>
        /// In microseconds, so AudioReader divides it by 1e6 to get seconds.
        /// </summary>
        [FieldOffset(72)] public long duration;
    }

    [StructLayout(LayoutKind.Explicit)]
    struct AVCodecContext
    {
        [FieldOffset(352)] public int sample_rate;
        [FieldOffset(360)] public AVSampleFormat sample_fmt;
        [FieldOffset(920)] public AVChannelLayout ch_layout;
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVFrame
    {
        [FieldOffset(96)] public byte** extended_data;
        [FieldOffset(112)] public int nb_samples;
        /// <summary>
        /// In the stream's time_base units, the same scale as AVStream.duration.
        /// </summary>
        [FieldOffset(344)] public long best_effort_timestamp;
    }

    [StructLayout(LayoutKind.Explicit)]
    struct AVPacket
    {
        [FieldOffset(36)] public int stream_index;
    }
}
