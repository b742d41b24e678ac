/*
 * Passes null to SetStyleAndDataContext and makes every point inside its laid-out bounds
 * hit-testable, not just the parts it renders.
 */
using System.Windows;
using System.Windows.Media;

namespace Monster.Controllers.UserControls
{
    public class TimeGraduation : BaseControl
    {
        public TimeGraduation()
        {
            this.SetStyleAndDataContext(null);
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            var pt = hitTestParameters.HitPoint;
            // Both bounds are inclusive, so points on the edges count.
            if (pt.X >= 0 && pt.X <= this.ActualWidth && pt.Y >= 0 && pt.Y <= this.ActualHeight)
                return new PointHitTestResult(this, pt);
            return null;
        }
    }
}
