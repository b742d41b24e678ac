/*
 * Spins the control endlessly about its own centre while it is visible and holds it still while
 * hidden. The constructor installs a RotateTransform as RenderTransform and builds a storyboard
 * that drives its Angle from 0 to 360 degrees every 3 seconds. The IsVisibleChanged handler starts
 * and stops that storyboard. The control ignores hit testing and carries a HighLightAngles string
 * that nothing here reads.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Monster.Controllers.UserControls
{
    public class Loading : BaseControl
    {
        Storyboard _storyboard;
        public Loading()
        {
            this.SetStyleAndDataContext("loading");
            // Mouse input passes through to whatever lies beneath the spinner.
            this.IsHitTestVisible = false;
            _storyboard = new Storyboard();
            RotateTransform pRotateTransform = new RotateTransform();
            this.RenderTransform = pRotateTransform;
            this.RenderTransformOrigin = new Point(0.5, 0.5);

            DoubleAnimation pDoubleAnimation = new DoubleAnimation(0, 360, TimeSpan.FromSeconds(3));
            pDoubleAnimation.RepeatBehavior = RepeatBehavior.Forever;
            Storyboard.SetTarget(pDoubleAnimation, this);
            // The path resolves through RenderTransform, so it only animates while RenderTransform
            // is still the RotateTransform set above.
            Storyboard.SetTargetProperty(pDoubleAnimation, new PropertyPath("RenderTransform.Angle"));
            _storyboard.Children.Add(pDoubleAnimation);

            this.IsVisibleChanged += Loading_IsVisibleChanged;
        }

        private void Loading_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue) this._storyboard.Begin();
            else this._storyboard.Stop();
        }

        public static readonly DependencyProperty HighLightAnglesProperty = DependencyProperty.RegisterAttached(
                "HighLightAngles",
                typeof(string),
                typeof(Loading),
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
    }
}
