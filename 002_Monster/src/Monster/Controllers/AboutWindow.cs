/*
 * Window built from the "about_window" style key, with no parameters, that opens centered on the
 * screen.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class AboutWindow : BaseWindow
    {
        public AboutWindow() : base()
        {
            this.SetStyleAndDataContext("about_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
