/*
 * Turns a bool into Visibility for one-way bindings. True shows the element; false or any non-bool
 * value collapses it, so it takes no layout space. ConvertBack returns null.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, CultureInfo culture)
        {
            if (!(value is bool check))
                return Visibility.Collapsed;

            return check ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type target_type, object parameter, CultureInfo culture)
        {
            return null;
        }
    } // class
}
