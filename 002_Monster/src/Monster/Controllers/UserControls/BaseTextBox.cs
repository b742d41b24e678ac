/*
 * Base text box that selects all text on double-click and records focus in one static flag shared
 * by every instance.
 */
using System.Windows;
using System.Windows.Input;

namespace Monster.Controllers.UserControls
{
    public class BaseTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// Set true by any instance's GotFocus and false by any LostFocus; moving focus between two
        /// boxes ends true, because the old box loses focus first.
        /// </summary>
        public static bool IsFocus { get; internal set; }
        public BaseTextBox() : base()
        {
            GotFocus += BaseTextBox_GotFocus;
            LostFocus += BaseTextBox_LostFocus;
        }
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            SelectAll();
        }

        private void BaseTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            IsFocus = false;
        }

        private void BaseTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            IsFocus = true;
        }
    }
}
