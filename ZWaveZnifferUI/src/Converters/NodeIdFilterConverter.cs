/*
 * Converts between a List<byte> of node ids and semicolon-separated filter text in both
 * directions. It keeps the list type on the way back, so an edited filter binds back to the same
 * kind of value it came from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using Utils;

namespace ZWaveZnifferUI.Converters
{
    /// <summary>
    /// Convert ByteArray To Node Ids. Format are like "00; 01; 02"
    /// </summary>
    public class NodeIdFilterConverter : IValueConverter
    {
        /// <summary>
        /// Convert ByteArray To Node Ids. Format are like "00; 01; 02"
        /// </summary>
        /// <param name="value">Bytes value must be a list of bytes.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte[] ba = null;
            // Only a List<byte> is accepted; arrays and other types show as an empty string.
            if (value is List<byte>)
            {
                ba = ((List<byte>)value).ToArray();
            }
            if (ba != null && ba.Length > 0)
            {
                try
                {
                    return Tools.GetNodeIds(ba, "; ");
                }
                catch (Exception ex)
                {
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                    return "";
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            List<byte> ba = null;
            try
            {
                // Null or empty text returns null rather than an empty list.
                if (value is string && !String.IsNullOrEmpty((string)value))
                {
                    string[] bb = ((string)value).Split(new char[] { ' ', ',', ';', '\t' });
                    if (bb != null)
                    {
                        ba = new List<byte>();
                        foreach (string s in bb)
                        {
                            // Tokens are trimmed and empty ones are skipped, so doubled separators
                            // add nothing.
                            string tmp = s.Trim();
                            if (!String.IsNullOrEmpty(tmp))
                            {
                                byte b = 0;
                                if (Byte.TryParse(tmp, out b))
                                {
                                    ba.Add(b);
                                }
                                else
                                {
                                    // Unlike NodeIdConverter, a token that fails to parse still
                                    // takes a slot as 0: "1; x; 300" becomes [1, 0, 0], so every
                                    // typed entry keeps its position.
                                    ba.Add((byte)0);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the list built so far is returned.
                Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
            }
            return ba;
        }

    }
}
