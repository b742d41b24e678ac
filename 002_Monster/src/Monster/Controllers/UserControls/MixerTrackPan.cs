/*
 * Holds two values and no behaviour: PointerAngle, a double defaulting to 0, and HighLightAngles,
 * a string defaulting to null. Both are registered as attached properties, so the static Get and
 * Set methods work on any DependencyObject while the instance properties wrap them for this
 * control. Neither has a change callback, so nothing here reacts when they change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackPan : BaseControl
    {
        /// <summary>
        /// Owned by MixerTrackPan, so it is a separate property from
        /// WsTrackPan.PointerAngleProperty despite the shared name.
        /// </summary>
        public static readonly DependencyProperty PointerAngleProperty = DependencyProperty.RegisterAttached(
                "PointerAngle",
                typeof(double),
                typeof(MixerTrackPan),
                new PropertyMetadata(0.0)
                );
        public double PointerAngle
        {
            get { return GetPointerAngle(this); }
            set { SetPointerAngle(this, value); }
        }
        public static double GetPointerAngle(DependencyObject obj)
        {
            return (double)obj.GetValue(PointerAngleProperty);
        }
        public static void SetPointerAngle(DependencyObject obj, double value)
        {
            obj.SetValue(PointerAngleProperty, value);
        }

        public static readonly DependencyProperty HighLightAnglesProperty = DependencyProperty.RegisterAttached(
                "HighLightAngles",
                typeof(string),
                typeof(MixerTrackPan),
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

        public MixerTrackPan()
        {
            this.SetStyleAndDataContext("mixer_track_pan");
        }
    }
}
