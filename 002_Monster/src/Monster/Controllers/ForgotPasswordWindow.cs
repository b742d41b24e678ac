/*
 * Screen-centered window set up from the "forgot_pwd_window" style key, with no parameters passed.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class ForgotPasswordWindow : BaseWindow
    {
        public ForgotPasswordWindow() : base()
        {
            this.SetStyleAndDataContext("forgot_pwd_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
