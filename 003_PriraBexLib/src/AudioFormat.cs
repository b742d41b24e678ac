/*
 * Describes one audio stream's layout, sample format, sample rate and channel count.
 */
namespace PriraBexLib
{
    public class AudioFormat
    {
        public AudioLayout Layout;
        public SampleFormat SampleFormat;
        public int SampleRate;
        public int ChannelCount;
    }
}
