/*
 * Value converter that turns a ListViewItem into its one-based position in its ListView, as a
 * string. Conversion back is not supported.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Monster.Controllers.Converts
{
    public class ListviewIndexConvert : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            // The value must be a ListViewItem. IndexFromContainer is zero-based, so the third
            // item gives 2 and displays "3".
            return ((ItemsControl.ItemsControlFromItemContainer(item) as ListView).ItemContainerGenerator.IndexFromContainer(item) + 1).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
