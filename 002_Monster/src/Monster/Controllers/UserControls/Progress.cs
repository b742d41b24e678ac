/*
 * Turns a Percent value into a pair of star GridLengths: each change of Percent rewrites Width1
 * and Width2 as Percent* and (100 − Percent)*, while a Text string is stored alongside without any
 * callback. Width1 and Width2 are public and can be set directly, but the next Percent change
 * overwrites both. The callback casts its target to Progress, so changing Percent on another
 * object type throws.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class Progress : BaseControl
    {
        public static readonly DependencyProperty PercentProperty = DependencyProperty.RegisterAttached(
                "Percent",
                typeof(double),
                typeof(Progress),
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
            Progress ctrl = (Progress)d;
            // Percent 30 gives 30* and 70*, so a Grid using them splits its space 30 to 70. Values
            // outside 0 to 100 pass through unclamped, so Percent 120 yields 120* and −20*.
            ctrl.Width1 = new System.Windows.GridLength((double)e.NewValue, System.Windows.GridUnitType.Star);
            ctrl.Width2 = new System.Windows.GridLength(100 - (double)e.NewValue, System.Windows.GridUnitType.Star);
        }

        /// <summary>
        /// Both widths start at 0*, and Percent's callback only runs on change, so setting Percent
        /// to its default 0 leaves them at 0* rather than 0* and 100*.
        /// </summary>
        public static readonly DependencyProperty Width1Property = DependencyProperty.RegisterAttached(
                "Width1",
                typeof(System.Windows.GridLength),
                typeof(Progress),
                new PropertyMetadata(new System.Windows.GridLength(0, System.Windows.GridUnitType.Star))
                );
        public System.Windows.GridLength Width1
        {
            get { return GetWidth1(this); }
            set { SetWidth1(this, value); }
        }
        public static System.Windows.GridLength GetWidth1(DependencyObject obj)
        {
            return (System.Windows.GridLength)obj.GetValue(Width1Property);
        }
        public static void SetWidth1(DependencyObject obj, System.Windows.GridLength value)
        {
            obj.SetValue(Width1Property, value);
        }

        public static readonly DependencyProperty Width2Property = DependencyProperty.RegisterAttached(
                "Width2",
                typeof(System.Windows.GridLength),
                typeof(Progress),
                new PropertyMetadata(new System.Windows.GridLength(0, System.Windows.GridUnitType.Star))
                );
        public System.Windows.GridLength Width2
        {
            get { return GetWidth2(this); }
            set { SetWidth2(this, value); }
        }
        public static System.Windows.GridLength GetWidth2(DependencyObject obj)
        {
            return (System.Windows.GridLength)obj.GetValue(Width2Property);
        }
        public static void SetWidth2(DependencyObject obj, System.Windows.GridLength value)
        {
            obj.SetValue(Width2Property, value);
        }

        /// <summary>
        /// Plain storage defaulting to null; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.RegisterAttached(
                "Text",
                typeof(string),
                typeof(Progress),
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

        /// <summary>
        /// Passes the key "progress" to SetStyleAndDataContext; the widths stay at their defaults
        /// until Percent changes.
        /// </summary>
        public Progress()
        {
            this.SetStyleAndDataContext("progress");
        }
    }
}
