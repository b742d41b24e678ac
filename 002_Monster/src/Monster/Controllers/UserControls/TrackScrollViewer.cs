/*
 * Extends ScrollViewer with six dependency properties, all registered as attached and owned by
 * this class, each with static Get and Set methods and an instance wrapper. Only
 * VerticalScrollOffset acts: its change callback scrolls the viewer to the new value, so setting
 * or binding that property drives the vertical position. The other five just store doubles,
 * ScrollbarWidth and ScrollbarHeight starting at 20 and the rest at 0. Nothing in this class reads
 * them or keeps them in step with the actual scroll state.
 */
using System.Windows;
using System.Windows.Controls;

namespace Monster.Controllers.UserControls
{
    /// <summary>
    /// 代表一个可滚动的 ScrollViewer 控件。
    /// </summary>
    public class TrackScrollViewer : ScrollViewer
    {
        /// <summary>
        /// Starts at 20; with no callback, changing it affects only whatever reads the property.
        /// </summary>
        public static readonly DependencyProperty ScrollbarWidthProperty = DependencyProperty.RegisterAttached(
                    "ScrollbarWidth",
                    typeof(double),
                    typeof(TrackScrollViewer),
                    new PropertyMetadata(20d)
                    );
        public double ScrollbarWidth
        {
            get { return GetScrollbarWidth(this); }
            set { SetScrollbarWidth(this, value); }
        }
        public static double GetScrollbarWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ScrollbarWidthProperty);
        }
        public static void SetScrollbarWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ScrollbarWidthProperty, value);
        }

        /// <summary>
        /// Same shape as ScrollbarWidth, also starting at 20.
        /// </summary>
        public static readonly DependencyProperty ScrollbarHeightProperty = DependencyProperty.RegisterAttached(
                    "ScrollbarHeight",
                    typeof(double),
                    typeof(TrackScrollViewer),
                    new PropertyMetadata(20d)
                    );
        public double ScrollbarHeight
        {
            get { return GetScrollbarHeight(this); }
            set { SetScrollbarHeight(this, value); }
        }
        public static double GetScrollbarHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ScrollbarHeightProperty);
        }
        public static void SetScrollbarHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ScrollbarHeightProperty, value);
        }

        /// <summary>
        /// Flows one way: the callback pushes the value into the viewer, but scrolling by the user
        /// does not write back here, so this property can differ from VerticalOffset.
        /// </summary>
        public static readonly DependencyProperty VerticalScrollOffsetProperty = DependencyProperty.RegisterAttached(
                "VerticalScrollOffset",
                typeof(double),
                typeof(TrackScrollViewer),
                new PropertyMetadata(0.0d, VerticalScrollOffsetChangedCallback)
                );
        public double VerticalScrollOffset
        {
            get { return GetVerticalScrollOffset(this); }
            set { SetVerticalScrollOffset(this, value); }
        }
        public static double GetVerticalScrollOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(VerticalScrollOffsetProperty);
        }
        public static void SetVerticalScrollOffset(DependencyObject obj, double value)
        {
            obj.SetValue(VerticalScrollOffsetProperty, value);
        }
        /// <summary>
        /// Runs only when the value changes: setting 120 scrolls to 120, but setting 120 again
        /// after the user has scrolled elsewhere does nothing, since the stored value is still 120.
        /// The cast means the attached setter only works on TrackScrollViewer instances.
        /// </summary>
        static void VerticalScrollOffsetChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TrackScrollViewer ctrl = (TrackScrollViewer)d;
            ctrl.ScrollToVerticalOffset((double)e.NewValue);
        }

        /// <summary>
        /// Stored only; nothing here derives it from the content or from ScrollableWidth.
        /// </summary>
        public static readonly DependencyProperty ContentScrollableWidthProperty = DependencyProperty.RegisterAttached(
                "ContentScrollableWidth",
                typeof(double),
                typeof(TrackScrollViewer),
                new PropertyMetadata(0.0d)
                );
        public double ContentScrollableWidth
        {
            get { return GetContentScrollableWidth(this); }
            set { SetContentScrollableWidth(this, value); }
        }
        public static double GetContentScrollableWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ContentScrollableWidthProperty);
        }
        public static void SetContentScrollableWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ContentScrollableWidthProperty, value);
        }

        /// <summary>
        /// Stored only, starting at 0; unlike VerticalScrollOffset it has no callback, so setting
        /// it does not move the horizontal scroll position.
        /// </summary>
        public static readonly DependencyProperty HorizontalScrollValueProperty = DependencyProperty.RegisterAttached(
                "HorizontalScrollValue",
                typeof(double),
                typeof(TrackScrollViewer),
                new PropertyMetadata(0.0d)
                );
        public double HorizontalScrollValue
        {
            get { return GetHorizontalScrollValue(this); }
            set { SetHorizontalScrollValue(this, value); }
        }
        public static double GetHorizontalScrollValue(DependencyObject obj)
        {
            return (double)obj.GetValue(HorizontalScrollValueProperty);
        }
        public static void SetHorizontalScrollValue(DependencyObject obj, double value)
        {
            obj.SetValue(HorizontalScrollValueProperty, value);
        }

        /// <summary>
        /// Stored only, starting at 0; nothing here ties it to ViewportWidth.
        /// </summary>
        public static readonly DependencyProperty HorizontalViewportWidthProperty = DependencyProperty.RegisterAttached(
                "HorizontalViewportWidth",
                typeof(double),
                typeof(TrackScrollViewer),
                new PropertyMetadata(0.0d)
                );
        public double HorizontalViewportWidth
        {
            get { return GetHorizontalViewportWidth(this); }
            set { SetHorizontalViewportWidth(this, value); }
        }
        public static double GetHorizontalViewportWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(HorizontalViewportWidthProperty);
        }
        public static void SetHorizontalViewportWidth(DependencyObject obj, double value)
        {
            obj.SetValue(HorizontalViewportWidthProperty, value);
        }

        /// <summary>
        /// Declares no setup of its own, so all scrolling behaviour beyond VerticalScrollOffset
        /// comes from ScrollViewer.
        /// </summary>
        public TrackScrollViewer()
        {
        }
    }
}
