/*
 * Owner-centered window whose DataContext is set directly to the given model after the style call.
 * The model gets this window as its Control, and only its ControlLoaded handler is wired.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class FoundNewVersionWindow : BaseWindow
    {
        public FoundNewVersionWindow(IModel model) : base()
        {
            this.SetStyleAndDataContext("foundNewVersion_window");
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DataContext = model;
            model.Control = this;
            Loaded += model.ControlLoaded;
        }
    }
}
