/*
 * Owner-centered window that passes the given track as the parameter to the
 * "track_property_window" setup.
 */
using System.Windows;

namespace Monster.Controllers
{
    public class TrackPropertyWindow : BaseWindow
    {
        public TrackPropertyWindow(object track) : base()
        {
            this.SetStyleAndDataContext("track_property_window", track);
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
