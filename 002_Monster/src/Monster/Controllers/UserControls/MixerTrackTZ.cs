/*
 * Positions itself vertically on a Canvas between MinTop and MaxTop according to TopPercent. Each
 * of the three dependency properties has a change callback that calls OnTopPercentChanged, which
 * recomputes Canvas.Top from all three current values. They can therefore be set in any order, and
 * the last change decides the final position. The callbacks cast their target to MixerTrackTZ, so
 * the attached setters only work on instances of this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monster.Controllers.UserControls
{
    public class MixerTrackTZ : DrawingGroupViewer
    {
        public MixerTrackTZ()
        { }

        /// <summary>
        /// All three defaults are 0 and callbacks fire only on change, so Canvas.Top stays unset
        /// until one of them is given a different value.
        /// </summary>
        public static readonly DependencyProperty MinTopProperty = DependencyProperty.RegisterAttached(
                "MinTop",
                typeof(double),
                typeof(MixerTrackTZ),
                new PropertyMetadata(0.0d, MinTopChangedCallback)
                );
        public double MinTop
        {
            get { return GetMinTop(this); }
            set { SetMinTop(this, value); }
        }
        public static double GetMinTop(DependencyObject obj)
        {
            return (double)obj.GetValue(MinTopProperty);
        }
        public static void SetMinTop(DependencyObject obj, double value)
        {
            obj.SetValue(MinTopProperty, value);
        }
        static void MinTopChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixerTrackTZ ctrl = (MixerTrackTZ)d;
            ctrl.OnTopPercentChanged();
        }

        public static readonly DependencyProperty MaxTopProperty = DependencyProperty.RegisterAttached(
                "MaxTop",
                typeof(double),
                typeof(MixerTrackTZ),
                new PropertyMetadata(0.0d, MaxTopChangedCallback)
                );
        public double MaxTop
        {
            get { return GetMaxTop(this); }
            set { SetMaxTop(this, value); }
        }
        public static double GetMaxTop(DependencyObject obj)
        {
            return (double)obj.GetValue(MaxTopProperty);
        }
        public static void SetMaxTop(DependencyObject obj, double value)
        {
            obj.SetValue(MaxTopProperty, value);
        }
        static void MaxTopChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixerTrackTZ ctrl = (MixerTrackTZ)d;
            ctrl.OnTopPercentChanged();
        }

        public static readonly DependencyProperty TopPercentProperty = DependencyProperty.RegisterAttached(
                "TopPercent",
                typeof(double),
                typeof(MixerTrackTZ),
                new PropertyMetadata(0.0d, TopPercentChangedCallback)
                );
        public double TopPercent
        {
            get { return GetTopPercent(this); }
            set { SetTopPercent(this, value); }
        }
        public static double GetTopPercent(DependencyObject obj)
        {
            return (double)obj.GetValue(TopPercentProperty);
        }
        public static void SetTopPercent(DependencyObject obj, double value)
        {
            obj.SetValue(TopPercentProperty, value);
        }
        static void TopPercentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MixerTrackTZ ctrl = (MixerTrackTZ)d;
            ctrl.OnTopPercentChanged();
        }

        /// <summary>
        /// TopPercent 100 puts the control at MinTop and 0 puts it at MaxTop. With MinTop 10,
        /// MaxTop 210 and TopPercent 25, range is 200 × 75 / 100 = 150, so Canvas.Top becomes 160.
        /// Values outside 0 to 100 are not clamped, so TopPercent 120 gives 10 + 200 × (−20) / 100
        /// = −30.
        /// </summary>
        protected void OnTopPercentChanged()
        {
            var minTop = this.MinTop;
            var range = (this.MaxTop - minTop) * (100 - this.TopPercent) / 100;
            var targetTop = minTop + range;
            this.SetValue(Canvas.TopProperty, targetTop);
        }
    }
}
