/*
 * A control, not a window, set up from the "mixer_window" style key.
 */
using System.Windows;

namespace Monster.Controllers
{
    public class MixerWindow : BaseControl
    {
        public MixerWindow()
        {
            this.SetStyleAndDataContext("mixer_window");
        }
    }
}
