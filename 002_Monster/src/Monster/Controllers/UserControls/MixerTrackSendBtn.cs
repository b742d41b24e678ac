/*
 * Carries an on/off flag, IsOn, which starts true, and a Text string, which starts null, both as
 * attached dependency properties with instance wrappers and no change callbacks, then passes the
 * key "mixer_track_send_btn" to SetStyleAndDataContext. MixerTrackSendVolume finds an instance of
 * this type among its parent's children through GetChildByName and looks inside it for an
 * AutoSelectTextBox.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackSendBtn : BaseControl
    {
        /// <summary>
        /// A new button reads as on until IsOn is set false.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.RegisterAttached(
                "IsOn",
                typeof(bool),
                typeof(MixerTrackSendBtn),
                new PropertyMetadata(true)
                );
        public bool IsOn
        {
            get { return GetIsOn(this); }
            set { SetIsOn(this, value); }
        }
        public static bool GetIsOn(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsOnProperty);
        }
        public static void SetIsOn(DependencyObject obj, bool value)
        {
            obj.SetValue(IsOnProperty, value);
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached(
                "Text",
                typeof(string),
                typeof(MixerTrackSendBtn),
                new PropertyMetadata(null)
                );
        public string Text
        {
            get { return GetText(this); }
            set { SetText(this, value); }
        }
        public static string GetText(DependencyObject obj)
        {
            return (string)obj.GetValue(TextProperty);
        }
        public static void SetText(DependencyObject obj, string value)
        {
            obj.SetValue(TextProperty, value);
        }

        public MixerTrackSendBtn()
        {
            this.SetStyleAndDataContext("mixer_track_send_btn");
        }
    }
}
