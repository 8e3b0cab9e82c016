/*
 * Builds a SolidColorBrush from an int whose low byte is red, the next byte green and the third
 * blue, using ColorHelper.RgbToColor, which yields an opaque color. An int converter parameter, if
 * given, replaces the alpha byte. Non-int values give null.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Windows.Data;
    using System.Windows.Media;
    using Helpers;

    public class IntRgbToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is int color))
                return null;

            var color_value = ColorHelper.RgbToColor(color);

            if (parameter is int alpha)
                color_value.A = (byte) alpha;

            return new SolidColorBrush(color_value);
        }

        public object ConvertBack(object value, Type target_type, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    } // class
}
