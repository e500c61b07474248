/*
 * Converts a Home Id filter, a list of byte sequences each paired with a FilterMode, to and from a
 * single editable string. Convert writes each entry as hex, separated by "; ", with an asterisk at
 * the start for EndsWith, at the end for StartsWith and at both ends for Contains. ConvertBack
 * parses that form back, letting the asterisks choose the mode and keeping at most four bytes per
 * entry. Both directions log exceptions; Convert then returns an empty string, and ConvertBack
 * returns whatever list it had built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using Utils;
using ZWave.ZnifferApplication.Enums;

namespace ZWaveZnifferUI.Converters
{
    public class HomeIdFilterConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<Pair<List<byte>, FilterMode>> HomeIds = null;
            if (value is List<Pair<List<byte>, FilterMode>>)
            {
                HomeIds = (List<Pair<List<byte>, FilterMode>>)value;
            }

            if (HomeIds != null && HomeIds.Count > 0)
            {
                try
                {
                    StringBuilder result = new StringBuilder();
                    bool first = true;

                    foreach (var homeid in HomeIds)
                    {
                        if (!first)
                        {
                            result.Append("; ");
                        }
                        else
                        {
                            first = false;
                        }

                        if (homeid.Second == FilterMode.Contains || homeid.Second == FilterMode.EndsWith)
                        {
                            result.Append("*");
                        }

                        // The hex text comes from Tools.GetHex with an empty separator.
                        result.Append(Tools.GetHex(homeid.First.ToArray(), "", false));

                        if (homeid.Second == FilterMode.Contains || homeid.Second == FilterMode.StartsWith)
                        {
                            result.Append("*");
                        }
                    }

                    return result.ToString();
                }
                catch(Exception ex)
                {
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                    return "";
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            List<Pair<List<byte>, FilterMode>> result = null;
            try
            {
                // Null, empty or non-string input returns null, while a non-empty string always
                // yields a list, which is empty if no part holds a valid byte.
                if (value is string && !string.IsNullOrEmpty((string)value))
                {
                    string[] tmp = ((string)value).Split(';');
                    if (tmp != null)
                    {
                        result = new List<Pair<List<byte>, FilterMode>>();
                        foreach (string val in tmp)
                        {
                            // Each ';' part is trimmed and split on spaces. A leading '*' is read
                            // only from the first token and a trailing '*' only from the last, so
                            // "*0A 1B*" gives Contains, "*0A" gives EndsWith and "0A*" gives
                            // StartsWith.
                            string[] bytes = val.Trim().Split(' ');
                            List<byte> id = new List<byte>();
                            FilterMode filtermode = FilterMode.Equals;

                            // Leading wildcard
                            for (int i = 0; i < bytes.Length; i++)
                            {
                                string sval = bytes[i];
                                if(i==0 && sval.StartsWith("*")){
                                    filtermode = FilterMode.EndsWith;
                                    sval=sval.Remove(0,1);
                                }

                                // Trailing wildcard
                                if (i==bytes.Length-1 && sval.EndsWith("*"))
                                {
                                    if (filtermode == FilterMode.EndsWith)
                                    {
                                        filtermode = FilterMode.Contains;
                                    }
                                    else
                                    {
                                        filtermode = FilterMode.StartsWith;
                                    }
                                    sval=sval.Remove(sval.Length - 1, 1);
                                }
                             
                                string ssval = sval.Trim();
                                if (!string.IsNullOrEmpty(ssval))
                                {
                                    int k = 0;
                                    // Each token is read in two-character chunks, so "0A1B" and
                                    // "0A 1B" both give 0x0A, 0x1B. An odd trailing character is
                                    // dropped, a chunk that is not hex is skipped, and bytes past
                                    // the fourth are ignored.
                                    while (ssval.Length >= k + 2)
                                    {
                                        string @sbyte = ssval.Substring(k, 2);
                                        k += 2;
                                        byte homeid = byte.MinValue;
                                        if (byte.TryParse(@sbyte, System.Globalization.NumberStyles.HexNumber, null, out homeid) && id.Count < 4)
                                        {
                                            id.Add(homeid);
                                        }
                                    }
                                }
                            }

                            // Parts that produced no valid byte are left out of the result.
                            if (id.Count > 0)
                            {
                                // A full four-byte id is always matched exactly, whatever
                                // asterisks it had, and a shorter id written without asterisks
                                // becomes Contains; for example "0A 1B" gives Contains while "*0A
                                // 1B 2C 3D" gives Equals.
                                if (id.Count == 4)
                                {
                                    filtermode = FilterMode.Equals;
                                }
                                else if (filtermode == FilterMode.Equals && id.Count < 4)
                                {
                                    filtermode = FilterMode.Contains;
                                }
                                result.Add(new Pair<List<byte>, FilterMode>(id, filtermode));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
            }
            return result;
        }
    }
}
