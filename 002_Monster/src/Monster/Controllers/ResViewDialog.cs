/*
 * Owner-centered community dialog that passes the given data as the parameter to the
 * "resCommunity_ResViewDialog" setup.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class ResViewDialog : BaseCommunityWindow
    {
        public ResViewDialog(object data) : base()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SetStyleAndDataContext("resCommunity_ResViewDialog", data);
        }
    }
}
