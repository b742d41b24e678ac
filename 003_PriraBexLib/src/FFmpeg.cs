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

    struct SwrContext
    {
    }

    struct AVCodec
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVIOContext
    {
        [FieldOffset(8)] public byte* buffer;
    }

    [StructLayout(LayoutKind.Explicit)]
    unsafe struct AVFormatContext
    {
        [FieldOffset(32)] public AVIOContext* pb;
    }

    struct AVCodecContext
    {
    }

    struct AVFrame
    {
    }
}
