/*
 * Converts a bool binding value to a double: true gives the double passed as the converter
 * parameter and false gives 0.0. A non-bool value, or a parameter that is not a boxed double,
 * gives the int 0. ConvertBack returns null.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Windows.Data;

    public class BoolToDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is bool check))
                return 0;

            if (!(parameter is double result))
                return 0;

            return check ? result : 0.0;
        }

        public object ConvertBack(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    } // class
}
