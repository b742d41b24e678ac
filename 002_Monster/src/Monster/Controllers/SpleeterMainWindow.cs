/*
 * Screen-centered window set up from the "spleeter_main_window" style key, without parameters.
 */
using System.Windows;
using Way.Lib;

namespace Monster.Controllers
{
    public class SpleeterMainWindow : BaseWindow
    {
        public SpleeterMainWindow() : base()
        {
            this.SetStyleAndDataContext("spleeter_main_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
