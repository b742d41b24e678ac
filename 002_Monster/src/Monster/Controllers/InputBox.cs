/*
 * Screen-centered prompt window: title becomes the window title, and caption is passed as the
 * parameter to the "input_box" setup.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class InputBox : BaseWindow
    {
        public InputBox(string caption, string title) : base()
        {
            Title = title;
            this.SetStyleAndDataContext("input_box", caption);
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
