namespace PriraBexLib
{
    /// <summary>
    /// FFmpeg's AV_CH_LAYOUT_* channel masks.
    /// </summary>
    public enum AudioLayout : long
    {
        Stereo = 0x3,
        Mono = 0x4,
    }
}
