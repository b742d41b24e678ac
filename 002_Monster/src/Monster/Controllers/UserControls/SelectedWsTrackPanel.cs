/*
 * Routes this panel's MouseWheel to whichever IModel is its DataContext and hands that model a
 * back-reference through Control. The handler is hooked before SetStyleAndDataContext runs, so a
 * context set during that call is wired too.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class SelectedWsTrackPanel : BaseControl
    {
        public SelectedWsTrackPanel()
        {
            this.DataContextChanged += SelectedWsTrackPanel_DataContextChanged;
            this.SetStyleAndDataContext("selected_ws_track_panel");
        }

        private void SelectedWsTrackPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old context's handler is removed, so only the current model gets the wheel.
            if (e.OldValue is IModel old)
            {
                this.MouseWheel -= old.MouseWheel;
            }
            if (e.NewValue is IModel controller)
            {
                controller.Control = this;
                this.MouseWheel += controller.MouseWheel;
            }
        }
    }
}
