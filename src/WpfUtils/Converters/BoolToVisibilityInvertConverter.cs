/*
 * Turns a bool into Visibility the opposite way: true collapses the element and false shows it. A
 * non-bool value such as null also collapses it rather than showing it. ConvertBack returns null.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class BoolToVisibilityInvertConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, CultureInfo culture)
        {
            if (!(value is bool check))
                return Visibility.Collapsed;

            return check ? Visibility.Collapsed : Visibility.Visible;

        }

        public object ConvertBack(object value, Type target_type, object parameter, CultureInfo culture)
        {
            return null;
        }
    } // class
}
