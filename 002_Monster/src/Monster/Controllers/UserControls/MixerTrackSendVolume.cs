/*
 * Lets a double-click open volume entry: it sets InputingVolume on the DataContext, waits until
 * the AutoSelectTextBox inside the sibling MixerTrackSendBtn is visible, focuses it, and clears
 * InputingVolume again when that box loses focus. The wait runs on a thread-pool task so the UI
 * thread stays free to show the box. The LostFocus handler is added per double-click and removes
 * itself when it fires.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackSendVolume : BaseControl
    {
        public static readonly DependencyProperty HighLightAnglesProperty = DependencyProperty.RegisterAttached(
                "HighLightAngles",
                typeof(string),
                typeof(MixerTrackSendVolume),
                new PropertyMetadata(null)
                );
        public string HighLightAngles
        {
            get { return GetHighLightAngles(this); }
            set { SetHighLightAngles(this, value); }
        }
        public static string GetHighLightAngles(DependencyObject obj)
        {
            return (string)obj.GetValue(HighLightAnglesProperty);
        }
        public static void SetHighLightAngles(DependencyObject obj, string value)
        {
            obj.SetValue(HighLightAnglesProperty, value);
        }

        public MixerTrackSendVolume()
        {
            this.SetStyleAndDataContext("mixer_track_send_volume");
        }

        protected override async void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(e);
            //双击发送按钮 输入音量
            if (this.DataContext != null && this.Parent is FrameworkElement fe)
            {
                MixerTrackSendBtn btn = fe.GetChildByName<MixerTrackSendBtn>();
                if (btn != null)
                {
                    AutoSelectTextBox autotxtbox = btn.GetChildByName<AutoSelectTextBox>();
                    if (autotxtbox != null)
                    {
                        // InputingVolume is resolved at run time, so the DataContext must expose a
                        // settable member of that name or a RuntimeBinderException is thrown.
                        dynamic mix = this.DataContext;
                        mix.InputingVolume = true;
                        await Task.Run(() =>
                        {
                            // Visibility belongs to the UI thread, so each 10 ms poll reads it
                            // through the dispatcher.
                            while (autotxtbox.Dispatcher.Invoke(() => autotxtbox.Visibility) != Visibility.Visible)
                                System.Threading.Thread.Sleep(10);
                            System.Threading.Thread.Sleep(100);
                        });
                        // The await resumes on the UI thread captured at the double-click, so
                        // Focus runs on the thread that owns the box.
                        autotxtbox.Focus();
                        autotxtbox.LostFocus += Ctrl_LostFocus;
                    }
                }
            }
        }

        void Ctrl_LostFocus(object sender, RoutedEventArgs e)
        {
            AutoSelectTextBox ctrl = (AutoSelectTextBox)sender;
            ctrl.LostFocus -= Ctrl_LostFocus;

            dynamic mix = this.DataContext;
            mix.InputingVolume = false;
        }
    }
}
