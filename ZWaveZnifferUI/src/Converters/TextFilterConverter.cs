/*
 * Converts between a list of filter strings and a single semicolon-separated text for editing
 * through a binding. Convert joins list items with "; " and returns an empty string for anything
 * that is not a non-empty List<string>. ConvertBack splits on ';', trims each piece and drops
 * empty ones. The two directions therefore round-trip items that contain no semicolons or
 * surrounding whitespace.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using System.Text;

namespace ZWaveZnifferUI.Converters
{
    public class TextFilterConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<string> lst = null;

            if (value is List<string>)
            {
                lst = (List<string>)value;
            }

            
            if (lst != null && lst.Count > 0)
            {
                StringBuilder output = new StringBuilder();
                // The flag places the separator only between items, so ["a","b"] becomes "a; b"
                // with no leading or trailing separator.
                bool first = true;
                foreach (var elem in lst)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        output.Append("; ");
                    }

                    output.Append(elem);
                }
                
                return output.ToString();
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<string> lst = null;

            try
            {
                // Null, non-string or empty input returns null rather than an empty list; " a;; b
                // " yields ["a","b"].
                if (value is string && !string.IsNullOrEmpty((string)value))
                {
                    string[] tokens = ((string)value).Split(';');

                    if (tokens != null)
                    {
                        lst = new List<string>();
                        string elemToAdd;

                        foreach (var elem in tokens)
                        {
                            elemToAdd = elem.Trim();
                            if (!string.IsNullOrEmpty(elemToAdd))
                            {
                                lst.Add(elemToAdd);
                            }
                        }                        
                    }
                }
            }
            catch (Exception exception)
            {
                Utils.Tools._writeDebugDiagnosticExceptionMessage(exception.Message);
            }


            return lst;
        }

        #endregion
    }
}
