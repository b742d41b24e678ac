/*
 * Draws a vertical level bar: a gradient bitmap that is green at the bottom, then amber, then red
 * at the top, of which only the lower DrawHeight fraction is shown. On every resize,
 * OnRenderSizeChanged first hands this control to its owner. With Tag "2" it goes into the static
 * SelectedLeftCtrl or SelectedRightCtrl; otherwise it goes into the DataContext's
 * LeftLinearGradientControl or RightLinearGradientControl, chosen by IsLeft. If the size differs
 * from the cached one, it then rebuilds the bitmap with System.Drawing. The bitmap and its size
 * are static, so all instances share one image built at the last new size, and each stretches it
 * over its own bounds in OnRender.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Monster.Common
{
    public class LinearGradientControl : Control
    {
        public static LinearGradientControl SelectedLeftCtrl;
        public static LinearGradientControl SelectedRightCtrl;
        /// <summary>
        /// Size the shared bitmap was last built for; a resize of any instance to a different size
        /// triggers a rebuild.
        /// </summary>
        private static System.Windows.Size BgSize;
        /// <summary>
        /// Shared gradient image, always a BitmapImage over a MemoryStream; it is null until a
        /// non-empty size is seen, and while null OnRender draws nothing.
        /// </summary>
        private static ImageSource Bg;

        public bool IsMoving;
        /// <summary>
        /// Fraction of the height to fill, measured from the bottom; AffectsRender makes each
        /// change redraw the control. Example: ActualHeight 200 and DrawHeight 0.3 show the bottom
        /// 60 units.
        /// </summary>
        public static readonly DependencyProperty DrawHeightProperty = DependencyProperty.Register("DrawHeight", typeof(double), typeof(LinearGradientControl),
           new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender)
       );
        /// <summary>
        /// Picks the left or right slot when the control registers itself. It does not cause a
        /// redraw and is read only during a size change, so it must be set before the first layout.
        /// </summary>
        public static readonly DependencyProperty IsLeftProperty = DependencyProperty.Register("IsLeft", typeof(bool), typeof(LinearGradientControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None)
        );
        public bool IsLeft
        {
            get => (bool)GetValue(IsLeftProperty);
            set => SetValue(IsLeftProperty, value);
        }
        public LinearGradientControl()
        {
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (DataContext != null)
            {
                // Through dynamic binding the DataContext must expose a settable
                // LeftLinearGradientControl or RightLinearGradientControl, whichever IsLeft picks,
                // or the assignment throws at run time.
                dynamic act = DataContext;
                // Tag "2", as a string or as any value whose ToString gives "2", registers into
                // the static slots instead of the DataContext.
                if (Tag?.ToString() == "2")
                {
                    if (IsLeft)
                    {
                        SelectedLeftCtrl = this;
                    }
                    else
                    {
                        SelectedRightCtrl = this;
                    }
                }
                else
                {
                    if (IsLeft)
                    {
                        act.LeftLinearGradientControl = this;
                    }
                    else
                    {
                        act.RightLinearGradientControl = this;
                    }
                }
            }
            if (BgSize != sizeInfo.NewSize)
            {
                BgSize = sizeInfo.NewSize;
                if (Bg != null)
                {
                    var bitmapImage = (BitmapImage)Bg;
                    Bg = null;
                    bitmapImage.StreamSource.Dispose();
                }
                if (BgSize.Width > 0 && BgSize.Height > 0)
                {
                    // Pixel sizes are truncated: 120.7 by 300.4 gives a 120 by 300 bitmap, which
                    // OnRender later stretches to the exact bounds.
                    using (Bitmap bitmap = new Bitmap((int)BgSize.Width, (int)BgSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            // The brush runs from the bottom edge (blend position 0) to the top
                            // edge (position 1); the two constructor colors are replaced by the
                            // blend set below.
                            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Point(0, bitmap.Size.Height), new System.Drawing.Point(0, 0), System.Drawing.Color.FromArgb(255, 255, 0, 0), System.Drawing.Color.FromArgb(255, 0, 0, 255)))
                            {

                                ColorBlend cb = new ColorBlend(5);
                                // Solid green over the lower 60%, shading to amber at 84.15% and
                                // to red at 88%, then solid red up to the top.
                                cb.Positions = new[] { 0, 0.6f, 0.8415f, 0.88f, 1 };
                                cb.Colors = new[]
                                {
                                    System.Drawing.ColorTranslator.FromHtml("#46ba20"),
                                    System.Drawing.ColorTranslator.FromHtml("#46ba20"),
                                    System.Drawing.ColorTranslator.FromHtml("#f7b22c"),
                                    System.Drawing.ColorTranslator.FromHtml("#f22c2c"),
                                    System.Drawing.ColorTranslator.FromHtml("#f22c2c"),
                                };
                                brush.InterpolationColors = cb;
                                g.FillRectangle(brush, new RectangleF(0, 0, bitmap.Size.Width, bitmap.Size.Height));
                            }
                        }
                        // The bitmap is encoded as BMP into a stream that the BitmapImage keeps as
                        // StreamSource; the stream is left open, and the next rebuild disposes it.
                        MemoryStream ms = new MemoryStream();
                        bitmap.Save(ms, ImageFormat.Bmp);
                        ms.Position = 0;
                        BitmapImage bg = new BitmapImage();
                        bg.BeginInit();
                        bg.StreamSource = ms;
                        bg.EndInit();
                        Bg = bg;
                    }
                }
            }

            base.OnRenderSizeChanged(sizeInfo);
        }
        protected override void OnRender(DrawingContext dc)
        {
            if(Bg==null)
            {
                return;
            }
            // h is the visible height; the clip keeps the strip from ActualHeight - h down to the
            // bottom edge, so the full-size image shows only its lower part.
            var h = this.ActualHeight * (double)GetValue(DrawHeightProperty);
            dc.PushClip(new RectangleGeometry(new Rect(0, this.ActualHeight - h, this.ActualWidth, h)));
            dc.DrawImage(Bg, new Rect(0, 0, this.ActualWidth, this.ActualHeight));
        }
    }
}
