/*
 * Converts a speed filter, a list of speed codes, to and from text. Convert writes codes 0, 1 and
 * 2 as "9.6", "40" and "100", separated by "; ". ConvertBack splits the text on a set of
 * whitespace and punctuation characters, strips every non-digit from each piece, and maps the
 * numbers 96, 40 and 100 back to codes 0, 1 and 2, ignoring any other value. Both directions log
 * exceptions; Convert then returns an empty string, and ConvertBack returns whatever list it had
 * built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Text.RegularExpressions;
using System.Globalization;
using Utils;

namespace ZWaveZnifferUI.Converters
{
    public class SpeedFilterConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = "";
            byte[] values = null;

            if (value is List<byte>)
            {
                values = ((List<byte>)value).ToArray();
            }

            if (values != null && values.Length > 0)
            {
                try
                {
                    bool first = true;
                    foreach (byte speed in values)
                    {
                        if (!first)
                        {
                            result += "; ";
                        }

                        first = false;
                        // Codes other than 0, 1 or 2 add no text, but the separator is still
                        // written, so [0, 5, 2] becomes "9.6; ; 100".
                        switch (speed)
                        {
                            case 0: result += "9.6"; break;
                            case 1: result += "40"; break;
                            case 2: result += "100"; break;
                        }
                    }

                    return result;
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
            List<byte> result = null;
            try
            {
                if (value is string && !string.IsNullOrEmpty((string)value))
                {
                    string[] tmp = ((string)value).Split(new char[] { ' ', ',', ';', '\t', '$', '^', '{', '[', '(', '|', ')', '*', '+', '?', '\\' });
                    if (tmp != null)
                    {
                        result = new List<byte>();
                        foreach (string val in tmp)
                        {
                            string t = val.Trim();
                            if (!string.IsNullOrEmpty(t))
                            {
                                byte tb = byte.MinValue;
                                // The '.' is not a split character, so "9.6" stays one piece.
                                // Removing its non-digits leaves "96", which maps to code 0; "40k"
                                // likewise becomes 40. Numbers above 255 fail byte.TryParse and
                                // are skipped.
                                string nonNumChars = Regex.Replace(t, "[0-9]", "");
                                if(nonNumChars!="")
                                {
                                    t = Regex.Replace(t, "[" + nonNumChars + "]", "");
                                }
                                if (byte.TryParse(t, out tb))
                                {
                                    if (tb == 96) result.Add(0);
                                    else if (tb == 40) result.Add(1);
                                    else if (tb == 100) result.Add(2);
                                }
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
