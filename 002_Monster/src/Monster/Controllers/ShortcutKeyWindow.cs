/*
 * Window set up from "shortcutkey_setting_window"; it leaves WindowStartupLocation at its default.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class ShortcutKeyWindow : BaseWindow
    {
        public ShortcutKeyWindow() : base()
        {
            this.SetStyleAndDataContext("shortcutkey_setting_window");
        }
    }
}
