/*
 * Screen-centered sign-in window that starts Topmost so it appears above other windows, then drops
 * Topmost once loaded so it does not stay pinned there.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class LoginWindow : BaseWindow
    {
        public LoginWindow() : base()
        {
            this.SetStyleAndDataContext("login_window");
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Title = "Sign in";
            Topmost = true;
            Loaded += LoginWindow_Loaded;
        }

        private void LoginWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Topmost = false;
        }
    }
}
