/*
 * Holds a Percent double, default 0, as an attached dependency property with an instance wrapper;
 * the class declares no constructor of its own.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackVolumeColor : BaseControl
    {
        /// <summary>
        /// The change callback casts its target to MixerTrackVolumeColor, so changing Percent on
        /// any other object type throws InvalidCastException.
        /// </summary>
        public static readonly DependencyProperty PercentProperty = DependencyProperty.RegisterAttached(
                "Percent",
                typeof(double),
                typeof(MixerTrackVolumeColor),
                new PropertyMetadata(0.0d, PercentChangedCallback)
                );
        public double Percent
        {
            get { return GetPercent(this); }
            set { SetPercent(this, value); }
        }
        public static double GetPercent(DependencyObject obj)
        {
            return (double)obj.GetValue(PercentProperty);
        }
        public static void SetPercent(DependencyObject obj, double value)
        {
            obj.SetValue(PercentProperty, value);
        }
        static void PercentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixerTrackVolumeColor ctrl = (MixerTrackVolumeColor)d;
        }
    }
}
