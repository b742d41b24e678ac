/*
 * Screen-centered window set up from the "register_window" style key, with no parameters.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class RegisterWindow : BaseWindow
    {
        public RegisterWindow() : base()
        {
            this.SetStyleAndDataContext("register_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
