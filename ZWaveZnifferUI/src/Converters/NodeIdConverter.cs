/*
 * Shows node ids from a byte list, a byte array, a LINQ Binary value or a single byte as
 * space-separated text through Tools.GetNodeIds. It parses edited text back into a byte array, or
 * into a single byte when the binding target is a nullable byte.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using Utils;

namespace ZWaveZnifferUI.Converters
{
    /// <summary>
    /// Convert ByteArray To Node Ids separated by spaces.
    /// </summary>
    public class NodeIdConverter : IValueConverter
    {
        /// <summary>
        /// Convert ByteArray To Node Ids separated by spaces.
        /// </summary>
        /// <param name="value">List of bytes, byte array, Binary or a single byte.</param>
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
            else if (value is Byte)
            {
                ba = new byte[] {(byte)value};
            }
            // An empty array, an unsupported type and an exception from Tools.GetNodeIds each
            // produce an empty string.
            if (ba != null && ba.Length > 0)
            {
                try
                {
                    return Tools.GetNodeIds(ba, " ");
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
            if (value is string)
            {
                // Spaces, commas, semicolons and tabs all separate tokens; runs of separators give
                // empty tokens, which fail to parse and are skipped.
                string []sb = ((string)value).Split(new char[]{' ', ',', ';', '\t'});
                if (sb != null)
                {
                    List<byte> lsb = new List<byte>();
                    foreach (string s in sb)
                    {
                        byte b = 0;
                        // Tokens that are not numeric or fall outside 0 to 255 are dropped, so "1,
                        // 2;x;300" becomes [1, 2]; if none parse, the result stays null.
                        if (Byte.TryParse(s, out b))
                        {
                            lsb.Add(b);
                        }
                    }
                    if (lsb.Count > 0)
                    {
                        ba = lsb.ToArray();
                    }
                }
            }
            //ByteArray to Byte
            if (targetType == typeof(Nullable<Byte>) && ba != null && ba.Length > 0)
            {
                // A nullable-byte target keeps only the first parsed id, so "4 9" binds as 4.
                return ba[0];
            }
            return ba;

        }

    }
}
