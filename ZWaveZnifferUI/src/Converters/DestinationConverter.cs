/*
 * Turns a ZnifferFrame bound in WPF into destination text: a zero-padded hop with the first
 * destination in parentheses, or else the node-id list from Utils.Tools.GetNodeIds; any other
 * value gives an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;

namespace ZWaveZnifferUI.Converters
{
    public class DestinationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Starts empty so that a caught exception still hands the binding an empty string
            // instead of throwing into WPF.
            object output = string.Empty;

            try
            {
                if (value is ZWave.ZnifferApplication.Data.ZnifferFrame)
                {
                    ZWave.ZnifferApplication.Data.ZnifferFrame frame = (ZWave.ZnifferApplication.Data.ZnifferFrame)value;

                    // Only the first destination is shown in hop form. For DestHop 3 and
                    // Destination[0] 7 the cell reads "003(007)".
                    if (frame.DestHop != ZWave.ZnifferApplication.Data.ZnifferFrame.NoHop && frame.Destination != null)
                    {
                        // If Destination has no elements, indexing it throws; the catch logs the
                        // error and the cell stays empty.
                        output = string.Format("{0}({1})", frame.DestHop.ToString("000"), frame.Destination[0].ToString("000"));
                    }
                    else
                    {
                        // Used when DestHop is 255 or Destination is null. The node ids are joined
                        // with ", ".
                        output = Utils.Tools.GetNodeIds(frame.Destination, ", ");
                    }
                }
                else
                {
                    output = string.Empty;
                }
            }
            catch (Exception exception)
            {
                // Only the message is logged, and output keeps whatever it held before the
                // failure.
                Utils.Tools._writeDebugDiagnosticExceptionMessage(exception.Message);
            }

            return output;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the bound frame unchanged.
            return Binding.DoNothing;
        }
    }
}
