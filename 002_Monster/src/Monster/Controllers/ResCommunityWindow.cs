/*
 * Community window sized to three quarters of the full primary screen area; SizeToContent is
 * Manual so the explicit Width and Height hold, e.g. a width of 1920 gives 1440.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class ResCommunityWindow : BaseCommunityWindow
    {
        public ResCommunityWindow() : base()
        {
            this.SetStyleAndDataContext("resCommunity_window");
            SizeToContent = SizeToContent.Manual;
            Width = SystemParameters.FullPrimaryScreenWidth * 3 / 4;
            Height = SystemParameters.FullPrimaryScreenHeight * 3 / 4;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
