/*
 * Maps a two-bit speed code held in a byte to a readable data rate for display; the conversion is
 * one-way.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace ZWaveZnifferUI.Converters
{
    public class SpeedConverter : IValueConverter
    {        
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed byte matches; null, or a boxed int holding the same number, falls
            // through to "NULL".
            if (value is byte)
            {
                byte b = (byte)value;
                switch (b)
                {//2 Bit mask (00,01,10,11). 00 = 9.6kbps, 01 = 40kbps, 10 = 100kbps , 11 = 200kbps
                    case 0x0: return "9.6Kbit/s";
                    case 0x1: return "40Kbit/s";
                    case 0x2: return "100KBit/s";
                    case 0x3: return "200KBit/s";
                    default: return "Unknown speed";
                }
            }
            return "NULL";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A two-way binding would throw here when the target value changes.
            throw new NotImplementedException();
        }

        #endregion
    }
}
