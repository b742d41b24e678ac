/*
 * Screen-centered window set up from the "select_asiodriver_window" style key, taking no
 * parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class SelectAsioDriverWindow : BaseWindow
    {
        public SelectAsioDriverWindow() : base()
        {
            this.SetStyleAndDataContext("select_asiodriver_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
