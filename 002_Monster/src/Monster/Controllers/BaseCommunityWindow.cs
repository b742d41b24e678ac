/*
 * Base for the community windows and dialogs: each one calls Activate once loaded, so it comes to
 * the foreground and takes activation.
 */
using System.Windows;
using Monster.Controllers.UserControls;

namespace Monster.Controllers
{
    public class BaseCommunityWindow : BaseWindow
    {
        public BaseCommunityWindow() : base()
        {
            Loaded += BaseCommunityWindow_Loaded;
        }
        private void BaseCommunityWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Activate();
        }
    }
}
