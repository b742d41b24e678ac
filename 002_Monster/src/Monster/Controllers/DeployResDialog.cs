/*
 * Owner-centered community dialog that passes the given data and the ResInfo_TypeEnum value as
 * parameters to the "resCommunity_DeployResDialog" setup.
 */
using System.Windows;
using Monster.Controllers.UserControls;
using SysDB.Dtos;

namespace Monster.Controllers
{
    public class DeployResDialog : BaseCommunityWindow
    {
        public DeployResDialog(object data, ResInfo_TypeEnum type) : base()
        {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SetStyleAndDataContext("resCommunity_DeployResDialog", data, type);
        }
    }
}
