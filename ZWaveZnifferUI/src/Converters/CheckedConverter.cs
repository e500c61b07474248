/*
 * Multi-binding converter that reports whether its two bound values are equal, for checked states;
 * ConvertBack leaves the sources untouched.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace ZWaveZnifferUI.Converters
{
    public class CheckedConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than exactly two non-null values is false; equality uses the first
            // value's Equals, so a boxed 3 and another boxed 3 match.
            if (values != null && values.Length == 2 && values[0] != null && values[1] != null)
            {
                return values[0].Equals(values[1]);
            }
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }
}
