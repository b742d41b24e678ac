/*
 * Screen-centered window set up from the "spleeter_project_window" style key, without parameters.
 */
using System.Windows;
using Way.Lib;

namespace Monster.Controllers
{
    public class SpleeterForProjectWindow : BaseWindow
    {
        public SpleeterForProjectWindow() : base()
        {
            this.SetStyleAndDataContext("spleeter_project_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
