/*
 * Screen-centered window set up from the "effectFileManager_window" style key, the same key
 * EffectFileWindow uses.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class CloudFileWindow : BaseWindow
    {
        public CloudFileWindow() : base()
        {
            this.SetStyleAndDataContext("effectFileManager_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
