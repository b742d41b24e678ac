/*
 * Screen-centered window set up from the "effectFileManager_window" style key, which it shares
 * with CloudFileWindow.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class EffectFileWindow : BaseWindow
    {
        public EffectFileWindow() : base()
        {
            this.SetStyleAndDataContext("effectFileManager_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
