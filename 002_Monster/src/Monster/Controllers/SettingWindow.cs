/*
 * Screen-centered window set up from the "setting_window" style key, with no parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class SettingWindow : BaseWindow
    {
        public SettingWindow() : base()
        {
            this.SetStyleAndDataContext("setting_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
