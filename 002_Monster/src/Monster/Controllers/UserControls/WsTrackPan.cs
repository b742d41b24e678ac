/*
 * Holds a PointerAngle double, default 0, as an attached dependency property with an instance
 * wrapper and no change callback, and passes the key "ws_track_pan" to SetStyleAndDataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monster.Controllers.UserControls
{
    public class WsTrackPan : BaseControl
    {
        /// <summary>
        /// Owned by WsTrackPan, so it is separate from MixerTrackPan.PointerAngleProperty; a value
        /// set through one type is not read through the other's Get method.
        /// </summary>
        public static readonly DependencyProperty PointerAngleProperty = DependencyProperty.RegisterAttached(
                "PointerAngle",
                typeof(double),
                typeof(WsTrackPan),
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

        public WsTrackPan()
        {
            this.SetStyleAndDataContext("ws_track_pan");
        }
    }
}
