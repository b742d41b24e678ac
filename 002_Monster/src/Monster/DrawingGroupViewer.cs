/*
 * A UserControl that paints a themed resource as its background, rotates about its centre and
 * clips itself to an angular wedge. Setting Source looks the name up through ResHelper.Find and
 * turns the result into a brush, or applies it as the control's Style. Angle swaps in a new
 * RotateTransform, which pivots on the centre because the constructor sets RenderTransformOrigin
 * to (0.5, 0.5). ReSetClip rebuilds the wedge from ActualWidth and ActualHeight whenever
 * ClipAngles changes or the control is resized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Monster
{
    public class DrawingGroupViewer: UserControl
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(string), typeof(DrawingGroupViewer), new PropertyMetadata(null, SourceChangedCallback));

        public string Source
        {
            get { return GetSource(this); }
            set { SetSource(this, value); }
        }

        public static string GetSource(DependencyObject obj)
        {
            return (string)obj.GetValue(SourceProperty);
        }

        public static void SetSource(DependencyObject obj, string value)
        {
            obj.SetValue(SourceProperty, value);
        }

        /// <summary>
        /// ResHelper.Find caches every result, failures included, so a name that failed once keeps
        /// giving a cleared background; a null or empty Source also returns null and clears it.
        /// </summary>
        private static void SourceChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var obj = (DrawingGroupViewer)sender;
            try
            {
                var res = ResHelper.Find(obj.Source);
                if (res == null)
                {
                    obj.Background = null;
                    return;
                }
                Brush result = null;
                // A Style replaces the control's Style and leaves Background as it was.
                if (res is Style)
                {
                    obj.Style = (Style)res;
                    return;
                }
                // A DrawingGroup is wrapped in a new DrawingBrush, a DrawingBrush is used as is,
                // and an ImageSource, such as the BitmapImage Find builds for .png and .jpg names,
                // goes into an ImageBrush; any other type leaves result null and clears the
                // background.
                if (res is DrawingGroup)
                {
                    result = new DrawingBrush();
                    ((DrawingBrush)result).Drawing = (DrawingGroup)res;
                }
                else if (res is DrawingBrush)
                    result = (DrawingBrush)res;
                else if (res is ImageSource)
                    result = new ImageBrush((ImageSource)res);

                obj.Background = result;
            }
            catch
            {
                obj.Background = null;
            }
        }

        /// <summary>
        /// Comma-separated pair of angles in degrees, such as "0,90"; only the first two entries
        /// are read.
        /// </summary>
        public static readonly DependencyProperty ClipAnglesProperty = DependencyProperty.RegisterAttached("ClipAngles", typeof(string), typeof(DrawingGroupViewer), new PropertyMetadata(null, ClipAnglesChangedCallback));

        public string ClipAngles
        {
            get { return GetClipAngles(this); }
            set { SetClipAngles(this, value); }
        }
        public static string GetClipAngles(DependencyObject obj)
        {
            return (string)obj.GetValue(ClipAnglesProperty);
        }

        public static void SetClipAngles(DependencyObject obj, string value)
        {
            obj.SetValue(ClipAnglesProperty, value);
        }

        private static void ClipAnglesChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var obj = (DrawingGroupViewer)sender;

            obj.ReSetClip();
        }

        public static readonly DependencyProperty AngleProperty = DependencyProperty.RegisterAttached("Angle", typeof(double), typeof(DrawingGroupViewer), new PropertyMetadata(0d, AngleChangedCallback));

        public double Angle
        {
            get { return GetAngle(this); }
            set { SetAngle(this, value); }
        }
        public static double GetAngle(DependencyObject obj)
        {
            return (double)obj.GetValue(AngleProperty);
        }

        public static void SetAngle(DependencyObject obj, double value)
        {
            obj.SetValue(AngleProperty, value);
        }

        private static void AngleChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var obj = (DrawingGroupViewer)sender;
            obj.RenderTransform = new RotateTransform((double)e.NewValue);
        }

        public DrawingGroupViewer()
        {
            this.RenderTransformOrigin = new Point(0.5, 0.5);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            ReSetClip();
        }

        protected void ReSetClip()
        {
            try
            {
                // Before layout the size is zero; when ClipAngles is empty any existing Clip stays
                // in place.
                if (this.ActualWidth == 0 || this.ActualHeight == 0 || string.IsNullOrEmpty(this.ClipAngles))
                    return;
                var angles = this.ClipAngles.Split(',');
                if (angles.Length < 2)
                    return;

                // double.Parse uses the current culture; an entry it cannot read throws, and the
                // catch removes the clip.
                double begin = double.Parse(angles[0]), end = double.Parse(angles[1]);
                double center = begin + (end - begin) / 2;

                // Angles are taken clockwise from straight up; 90 - a turns them into the
                // counter-clockwise-from-right angle that Cos and Sin expect, and y is subtracted
                // below because screen y grows downward. For "0,90": begin becomes 90, end 0 and
                // center 45.
                begin = 90 - begin;
                end = 90 - end;
                center = 90 - center;

                // Rays ten widths long put every computed corner well outside the control, so only
                // the two wedge edges cross it.
                var line = this.ActualWidth * 10;

                var x = this.ActualWidth / 2;
                var y = this.ActualHeight / 2;

                var pe = x + line * Math.Cos(end * Math.PI / 180);
                var pe2 = y - line * Math.Sin(end * Math.PI / 180);

                var pc = x + line * Math.Cos(center * Math.PI / 180);
                var pc2 = y - line * Math.Sin(center * Math.PI / 180);

                var pb = x + line * Math.Cos(begin * Math.PI / 180);
                var pb2 = y - line * Math.Sin(begin * Math.PI / 180);

                PathGeometry pGeometry = new PathGeometry();
                PathFigure pFigure = new PathFigure();
                pFigure.StartPoint = new Point(x, y);
                pFigure.IsClosed = true;

                // The polygon runs from the centre out along the end ray, one more ray length
                // sideways away from the begin ray, through the middle ray, out past the begin ray
                // and back along it. For "0,90" with width w the corners are (x+10w, y), (x+20w,
                // y), the 45-degree point, (x-10w, y-10w) and (x, y-10w), which keeps the
                // top-right quarter of the control.
                pFigure.Segments.Add(new LineSegment(new Point(pe, pe2), false));
                if (pe < pb)
                    pFigure.Segments.Add(new LineSegment(new Point(pe - line, pe2), false));
                else
                    pFigure.Segments.Add(new LineSegment(new Point(pe + line, pe2), false));

                pFigure.Segments.Add(new LineSegment(new Point(pc, pc2), false));
                if (pb < pe)
                    pFigure.Segments.Add(new LineSegment(new Point(pb - line, pb2), false));
                else
                    pFigure.Segments.Add(new LineSegment(new Point(pb + line, pb2), false));

                pFigure.Segments.Add(new LineSegment(new Point(pb, pb2), false));


                pGeometry.Figures.Add(pFigure);
                this.Clip = pGeometry;
            }
            catch
            {
                // A failure removes the clip so the whole control shows.
                this.Clip = null;
            }
        }
    }
}
