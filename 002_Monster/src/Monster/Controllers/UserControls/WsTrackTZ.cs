/*
 * Drawing viewer placed on a Canvas by a percentage between two horizontal bounds. MinLeft,
 * MaxLeft and LeftPercent are attached dependency properties that each default to 0. A change to
 * any of them calls OnLeftPercentChanged, which recomputes Canvas.Left from all three. Setting the
 * bounds and the percentage in any order therefore gives the same final position.
 */
using System.Windows;
using System.Windows.Controls;
using Way.Lib;

namespace Monster.Controllers.UserControls {
    public class WsTrackTZ : DrawingGroupViewer {
        
        #region Left
        /// <summary>
        /// Canvas position that LeftPercent 0 maps to.
        /// </summary>
        public static readonly DependencyProperty MinLeftProperty = DependencyProperty.RegisterAttached(
            "MinLeft", typeof(double), typeof(WsTrackTZ), new PropertyMetadata(0.0d, MinLeftChangedCallback));

        public static void SetMinLeft(DependencyObject obj, double value) {
            obj.SetValue(MinLeftProperty, value);
        }

        public static double GetMinLeft(DependencyObject obj) {
            return (double)obj.GetValue(MinLeftProperty);
        }

        public double MinLeft {
            get {
                return GetMinLeft(this);
            }
            set {
                SetMinLeft(this, value);
            }
        }

        private static void MinLeftChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((WsTrackTZ)d).OnLeftPercentChanged();
        }
        #endregion

        #region Max Left
        /// <summary>
        /// Canvas position that LeftPercent 100 maps to; a value below MinLeft reverses the
        /// direction of travel.
        /// </summary>
        public static readonly DependencyProperty MaxLeftProperty = DependencyProperty.RegisterAttached(
            "MaxLeft", typeof(double), typeof(WsTrackTZ), new PropertyMetadata(0.0d, MaxLeftChangedCallback));

        public static void SetMaxLeft(DependencyObject obj, double value) {
            obj.SetValue(MaxLeftProperty, value);
        }

        public static double GetMaxLeft(DependencyObject obj) {
            return (double)obj.GetValue(MaxLeftProperty);
        }

        public double MaxLeft {
            get {
                return GetMaxLeft(this);
            }
            set {
                SetMaxLeft(this, value);
            }
        }

        private static void MaxLeftChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((WsTrackTZ)d).OnLeftPercentChanged();
        }
        #endregion

        #region Left Percent
        /// <summary>
        /// Percentage along the span from MinLeft to MaxLeft. It is not clamped, so 150 places the
        /// element beyond MaxLeft.
        /// </summary>
        public static readonly DependencyProperty LeftPercentProperty = DependencyProperty.RegisterAttached(
            "LeftPercent", typeof(double), typeof(WsTrackTZ), new PropertyMetadata(0.0d, LeftPercentChangedCallback));

        public static void SetLeftPercent(DependencyObject obj, double value) {
            obj.SetValue(LeftPercentProperty, value);
        }

        public static double GetLeftPercent(DependencyObject obj) {
            return (double)obj.GetValue(LeftPercentProperty);
        }

        public double LeftPercent {
            get {
                return GetLeftPercent(this);
            }
            set {
                SetLeftPercent(this, value);
            }
        }

        private static void LeftPercentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((WsTrackTZ)d).OnLeftPercentChanged();
        }
        #endregion
        /// <summary>
        /// Linear interpolation: Left = MinLeft + (MaxLeft − MinLeft) × LeftPercent / 100. Example:
        /// MinLeft 10, MaxLeft 110 and LeftPercent 25 give a range of 100, an offset of 25 and a
        /// Left of 35.
        /// </summary>
        protected void OnLeftPercentChanged() {
            double min = MinLeft;
            double range = MaxLeft - min;
            double p = range * LeftPercent/100;
            double v = min + p;
            // Writes Canvas.Left on this element, which positions it only when its parent is a
            // Canvas.
            this.SetValue(Canvas.LeftProperty, v);
        }


    }
}
