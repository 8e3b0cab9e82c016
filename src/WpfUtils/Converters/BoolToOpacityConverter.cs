/*
 * Maps a bool to an opacity. True gives the converter parameter, which must be a boxed double and
 * not a string; false gives full opacity 1.0. A non-bool value or a non-double parameter gives the
 * int 1.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Windows.Data;

    public class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is bool check))
                return 1;

            if (!(parameter is double result))
                return 1;

            return check ? result : 1.0;
        }

        public object ConvertBack(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    } // class
}
