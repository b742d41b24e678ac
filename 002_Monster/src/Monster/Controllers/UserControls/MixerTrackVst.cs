/*
 * Holds three values with no behaviour of their own: IsOn, a bool defaulting to true; IsError, a
 * bool defaulting to false; and Text, a string defaulting to null. Each is an attached dependency
 * property owned by MixerTrackVst, with an instance wrapper over the static Get and Set methods
 * and no change callback. The constructor passes the key "mixer_track_vst" to
 * SetStyleAndDataContext.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackVst : BaseControl
    {
        /// <summary>
        /// Defaults to true, so a new instance reads as on before anything sets it.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty = DependencyProperty.RegisterAttached(
                    "IsOn",
                    typeof(bool),
                    typeof(MixerTrackVst),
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

        /// <summary>
        /// Independent of IsOn: both can be true at once, since nothing here links them.
        /// </summary>
        public static readonly DependencyProperty IsErrorProperty = DependencyProperty.RegisterAttached(
                    "IsError",
                    typeof(bool),
                    typeof(MixerTrackVst),
                    new PropertyMetadata(false)
                    );
        public bool IsError
        {
            get { return GetIsError(this); }
            set { SetIsError(this, value); }
        }
        public static bool GetIsError(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsErrorProperty);
        }
        public static void SetIsError(DependencyObject obj, bool value)
        {
            obj.SetValue(IsErrorProperty, value);
        }

        /// <summary>
        /// Null until set; it shares a name with MixerTrackSendBtn.TextProperty but is a separate
        /// property because the owner type differs.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached(
                "Text",
                typeof(string),
                typeof(MixerTrackVst),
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

        public MixerTrackVst()
        {
            this.SetStyleAndDataContext("mixer_track_vst");
        }
    }
}
