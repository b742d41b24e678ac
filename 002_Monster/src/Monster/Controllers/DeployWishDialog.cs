/*
 * Owner-centered community dialog set up from the "resCommunity_DeployWishDialog" style key, with
 * the given data as its only parameter.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class DeployWishDialog : BaseCommunityWindow
    {
        public DeployWishDialog(object data) : base()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SetStyleAndDataContext("resCommunity_DeployWishDialog", data);
        }
    }
}
