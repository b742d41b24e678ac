/*
 * Horizontal level bar: it fills the DrawWidth fraction of its width from the left edge with its
 * Background brush at full height. On every resize it assigns itself to the DataContext's
 * LinearGradientControlH property through dynamic binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Monster.Common
{
    public class LinearGradientControl_H : Control
    {
        public bool IsMoving;
        public static readonly DependencyProperty DrawWidthProperty = DependencyProperty.Register("DrawWidth", typeof(double), typeof(LinearGradientControl_H),
           new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender)
       );
        public LinearGradientControl_H()
        {
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (DataContext != null)
            {
                dynamic act = DataContext;
                act.LinearGradientControlH = this;
            }
            base.OnRenderSizeChanged(sizeInfo);
        }
        protected override void OnRender(DrawingContext dc)
        {
            // Example: ActualWidth 300 and DrawWidth 0.5 fill the left 150 units.
            var w = this.ActualWidth * (double)GetValue(DrawWidthProperty);
            dc.DrawRectangle(Background, null, new Rect(0, 0, w, ActualHeight));
        }
    }
}
