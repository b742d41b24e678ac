/*
 * Player window published through the static Instance, which is set in the constructor and reset
 * to null in OnClosed before the base handling.
 */
using System;
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class PlayerWindow : BaseWindow
    {
        public static PlayerWindow Instance;
        public PlayerWindow() : base()
        {
            Instance = this;
            this.SetStyleAndDataContext("player_window");
        }
        protected override void OnClosed(EventArgs e)
        {
            Instance = null;
            base.OnClosed(e);
        }
    }
}
