/*
 * Owner-centered community dialog set up from the "resCommunity_LoginDialog" style key, without
 * parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class LoginDialog : BaseCommunityWindow
    {
        public LoginDialog() : base()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SetStyleAndDataContext("resCommunity_LoginDialog");
        }

    }
}
