/*
 * Formats a byte count bound as an int or a long into a short size string. Convert widens either
 * type to long and hands it to the static ConvertSize, which callers can also use directly. Any
 * other value type gives null.
 */
namespace WpfUtils.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class FileSizeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type target_type, object parameter, CultureInfo culture)
        {
            long file_size;
            switch (value)
            {
                case int temp:
                    file_size = temp;
                    break;
                case long temp:
                    file_size = temp;
                    break;
                default:
                    return null;
            }
              
            return ConvertSize(file_size);
        }

        public object ConvertBack(object value, Type target_type, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Units come from integer division, so results are truncated: 1536 gives "1KB" and 5242880
        /// gives "5MB". Zero gives "*", and a negative size falls into the byte case, so -5 gives
        /// "-5B".
        /// </summary>
        public static string ConvertSize(long size)
        {
            if (size == 0)
                return "*";

            // Правила перевода в строку
            if (size < 1024)
                return string.Format("{0}B", size);

            if (size < 1048576)
                return string.Format("{0}KB", size / 1024);

            return string.Format("{0}MB", size / 1048576);
        }
    } // class
}
