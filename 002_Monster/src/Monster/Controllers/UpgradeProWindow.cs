/*
 * Screen-centered window set up from the "upgrade_pro_window" style key, with no parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class UpgradeProWindow : BaseWindow
    {
        public UpgradeProWindow() : base()
        {
            this.SetStyleAndDataContext("upgrade_pro_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
