/*
 * Attached properties that mirror a PasswordBox's Password into a bindable Password property and
 * back. Setting Attach to true hooks PasswordChanged, which copies the box's text into the
 * attached property under an IsUpdating flag; a change to the attached property writes into the
 * box unless that flag shows the change came from the box itself. Both paths also hook GotFocus
 * and LostFocus, which set the static BaseTextBox.IsFocus flag.
 */
using Monster.Controllers.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace Monster
{
    public static class PasswordBoxHelper
    {
        #region
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password",
                typeof(string),
                typeof(PasswordBoxHelper),
                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }
        #endregion

        #region
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordBoxHelper), new PropertyMetadata(false, Attach));

        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordBoxHelper));

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }
        #endregion

        /// <summary>
        /// Handlers are removed before and re-added after the write, so they stay attached once
        /// however often this runs, and the write to passwordBox.Password does not reach
        /// PasswordChanged here while they are off.
        /// </summary>
        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            passwordBox.PasswordChanged -= PasswordChanged;
            passwordBox.GotFocus -= BaseTextBox_GotFocus;
            passwordBox.LostFocus -= BaseTextBox_LostFocus;

            // When the change came from PasswordChanged the box already holds the value, so
            // writing it again is skipped.
            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }
            // This hooks the handlers even when Attach was never set, so binding Password alone
            // makes the box report its edits.
            passwordBox.PasswordChanged += PasswordChanged;
            passwordBox.GotFocus += BaseTextBox_GotFocus;
            passwordBox.LostFocus += BaseTextBox_LostFocus;
        }

        private static void BaseTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            BaseTextBox.IsFocus = false;
        }

        private static void BaseTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            BaseTextBox.IsFocus = true;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;

            if (passwordBox == null)
                return;

            // Turning Attach off removes the handlers; turning it on adds them.
            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
                passwordBox.GotFocus -= BaseTextBox_GotFocus;
                passwordBox.LostFocus -= BaseTextBox_LostFocus;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;                
                passwordBox.GotFocus += BaseTextBox_GotFocus;
                passwordBox.LostFocus += BaseTextBox_LostFocus;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            // IsUpdating is true only for the duration of SetPassword, which is what
            // OnPasswordPropertyChanged checks to avoid writing back into the box.
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
