/*
 * Screen-centered window set up from the "upgrade_pro_window2" style key, with no parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class UpgradeProWindow2 : BaseWindow
    {
        public UpgradeProWindow2() : base()
        {
            this.SetStyleAndDataContext("upgrade_pro_window2");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
