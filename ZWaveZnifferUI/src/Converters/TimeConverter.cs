/*
 * Formats a bound DateTime as 24-hour time with milliseconds, for example 13:05:07.042; any other
 * value returns Binding.DoNothing, so the target keeps its current content.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ZWaveZnifferUI.Converters
{
    public class TimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("HH:mm:ss.fff");
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
