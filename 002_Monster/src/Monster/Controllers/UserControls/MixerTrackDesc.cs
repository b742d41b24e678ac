/*
 * Only passes the key "mixer_track_desc" to SetStyleAndDataContext when constructed.
 */
namespace Monster.Controllers.UserControls
{
    public class MixerTrackDesc : BaseControl
    {
        public MixerTrackDesc()
        {
            this.SetStyleAndDataContext("mixer_track_desc");
        }
    }
}
