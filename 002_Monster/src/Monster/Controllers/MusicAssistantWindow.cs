/*
 * Window tracked through the static Instance, which is set on construction and cleared on close,
 * so a non-null Instance refers to a window not yet closed.
 */
using System;
using System.Windows;
using Way.Lib;

namespace Monster.Controllers
{
    public class MusicAssistantWindow : BaseWindow
    {
        public static MusicAssistantWindow Instance;
        public MusicAssistantWindow() : base()
        {
            Instance = this;
            this.SetStyleAndDataContext("music_assistant_window");
        }
        protected override void OnClosed(EventArgs e)
        {
            Instance = null;
            base.OnClosed(e);
        }
    }
}
