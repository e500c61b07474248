/*
 * Turns byte data from a List<byte>, a byte array or a LINQ Binary value into hex text for WPF
 * bindings, and parses edited text back into bytes through Tools.GetBytes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using Utils;

namespace ZWaveZnifferUI.Converters
{
    public class BytesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte[] ba = null;
            if (value is List<byte>)
            {
                ba = ((List<byte>)value).ToArray();
            }
            else if (value is Byte[])
            {
                ba = (Byte[])value;
            }
            else if (value is System.Data.Linq.Binary)
            {
                ba = ((System.Data.Linq.Binary)value).ToArray();
            }
            // An empty array, an unsupported value type and an exception from Tools.GetHex each
            // yield an empty string; the exception is only logged.
            if (ba != null && ba.Length > 0)
            {
                try
                {
                    return Tools.GetHex(ba, " ", false);
                }
                catch (Exception ex)
                {
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                    return "";
                }
            }
            else if (ba != null && ba.Length == 0)
            {
                return "";
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte[] ba = null;
            // A non-string value, including null, gives a null byte array.
            if (value is string)
            {
                ba = Tools.GetBytes((string)value);
            }
            return ba;

        }
    }
}
