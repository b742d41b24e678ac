/*
 * Text box that takes focus each time it becomes visible; AutoSelectTextBox's GotFocus handler
 * then selects all of its text.
 */
using System.Windows;

namespace Monster.Controllers.UserControls
{
    public class AutoFocusTextBox : AutoSelectTextBox
    {
        public AutoFocusTextBox() : base()
        {
            IsVisibleChanged += AutoFocusTextBox_IsVisibleChanged;
        }

        /// <summary>
        /// IsVisibleChanged also fires when the box is hidden, hence the IsVisible check.
        /// </summary>
        private void AutoFocusTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(IsVisible)
            {
                Focus();
            }
        }
    }
}
