/*
 * Hooks DataContextChanged, then passes the key "ws_track" to SetStyleAndDataContext; the handler
 * only tests the new context for IModel.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class WsTrack : BaseControl
    {
        public WsTrack()
        {
            this.DataContextChanged += WsTrack_DataContextChanged;
            this.SetStyleAndDataContext("ws_track");
        }

        private void WsTrack_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is IModel controller)
            {
            }
        }
    }
}
