/*
 * Main window: the constructor stores itself in the static Instance and passes itself as the
 * parameter for its own setup.
 */
using System;
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class MainWindow : BaseWindow
    {
        public static MainWindow Instance;
        /// <summary>
        /// When true, minimizing hides the window from the taskbar; only the minimized state sets
        /// ShowInTaskbar here, so other states keep the last value.
        /// </summary>
        public static bool DontShowInTaskbarOnMinSize;
        public MainWindow() : base()
        {
            Instance = this;
            this.SetStyleAndDataContext("main_window", this);
        }
        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
            {
                ShowInTaskbar = !DontShowInTaskbarOnMinSize;
            }
            base.OnStateChanged(e);
        }
    }
}
