/*
 * Negates a bool binding value for one-way use. Any non-bool value, including null, converts to
 * false, and ConvertBack returns null, so the negated value never flows back to the source.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class BoolToNotBoolConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, CultureInfo culture)
        {
            if (!(value is bool check))
                return false;

            return !check;
        }

        public object ConvertBack(object value, Type target_type, object parameter, CultureInfo culture)
        {
            return null;
        }
    } // class
}
