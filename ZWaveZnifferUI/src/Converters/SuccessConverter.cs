/*
 * Returns true when a nullable bool equals the bool named in the converter parameter; parameter
 * "False" therefore inverts the value.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace ZWaveZnifferUI.Converters
{
    [ValueConversion(typeof(Nullable<Boolean>), typeof(Boolean))]
    public class SuccessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = bool.Parse(parameter.ToString());

            // A null value is false whatever the parameter; otherwise false with "False" gives
            // !(false ^ false) = true.
            if (value == null) return false;
            else
                return !((((bool)value) ^ flag));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = bool.Parse(parameter.ToString());
            return !((bool)value ^ flag);
        }
    }
}
