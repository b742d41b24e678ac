/*
 * Dialog window that passes "dialog_track_output" to SetStyleAndDataContext and opens centred over
 * its owner.
 */
using Monster.Controllers.UserControls;
using System.Windows;
using System.Windows.Controls;
using Way.Lib;

namespace Monster.Controllers.Dialogs
{
    public class TrackOutputWindow : BaseWindow
    {
        public TrackOutputWindow() {
            this.SetStyleAndDataContext("dialog_track_output");
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

    }

}
