/*
 * Text box that selects its whole text whenever it gains focus and gives up keyboard focus when
 * Return is released.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Monster.Controllers.UserControls
{
    public class AutoSelectTextBox : BaseTextBox
    {
        public AutoSelectTextBox() : base()
        {
            PreviewMouseDown += (s, e) =>
            {
                // The press is marked handled and focus is taken directly, so a click leads to the
                // select-all in GotFocus below.
                e.Handled = true;
                Focus();
            };
            GotFocus += (s, e) =>
            {
                if (CaretBrush != Foreground)
                {
                    CaretBrush = Foreground;
                }
                SelectAll();
            };
            PreviewKeyUp += (s, e) =>
            {
                if (e.Key == Key.Return)
                {
                    // Focus moves to the next element and keyboard focus is then cleared, so a
                    // Text binding with the default LostFocus trigger pushes its value.
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    Keyboard.ClearFocus();
                }
            };
        }
    }
}
