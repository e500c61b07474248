/*
 * Formats a Zniffer frame's source node for display as three zero-padded digits. When the frame
 * carries a hop, the hop comes first and the source follows in parentheses. Any other value, or an
 * exception while formatting, yields an empty string, and conversion back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;

namespace ZWaveZnifferUI.Converters
{
    public class SourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object output = string.Empty;

            try
            {
                if (value is ZWave.ZnifferApplication.Data.ZnifferFrame)
                {
                    ZWave.ZnifferApplication.Data.ZnifferFrame frame = (ZWave.ZnifferApplication.Data.ZnifferFrame)value;

                    if (frame.SrcHop != ZWave.ZnifferApplication.Data.ZnifferFrame.NoHop)
                    {
                        // E.g. hop 5 and source 12 give "005(012)".
                        output = string.Format("{0}({1})", frame.SrcHop.ToString("000"), frame.Source.ToString("000"));
                    }
                    else
                    {
                        output = frame.Source.ToString("000");
                    }
                }
                else
                {
                    output = string.Empty;
                }
            }
            catch (Exception exception)
            {
                // Output still holds its empty-string starting value here, so the binding shows
                // nothing.
                Utils.Tools._writeDebugDiagnosticExceptionMessage(exception.Message);
            }

            return output;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
