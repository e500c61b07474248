/*
 * Renders a frame header value as one line of text for the UI. Routed frames become a node path
 * with an arrow marking the current hop; other frames show the text of their header definition.
 * For routed acks and errors the path runs from destination back to source, and otherwise from
 * source to destination. Any other value type, and any exception while reading the header, yields
 * an empty string; write-back is ignored.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Text;
using Utils;
using ZWave.Xml;
using FrameHeader = ZWave.Xml.FrameHeader;
using System.Windows;

namespace ZWaveZnifferUI.Converters
{
    public class DataConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Stays String.Empty unless the whole header text is built, so a failure midway
            // returns no partial text.
            object result = String.Empty;
            try
            {
                if (value is FrameHeader.HeaderValue)
                {
                    FrameHeader.HeaderValue hv = (FrameHeader.HeaderValue) value;
                    StringBuilder sb = new StringBuilder();
                    if (hv._GetIsLTX())
                    {
                        sb.Append("LTX.");
                    }
                    if (hv._GetIsRouted())
                    {
                        // Routed acks and errors print from the first destination node to the
                        // source; the "<-" follows the repeater whose index equals the hop count,
                        // or follows the destination itself when the hop count is 15.
                        if (hv._GetIsRoutedAck() || hv._GetIsRoutedError())
                        {
                            sb.Append(String.Format("Routed:({0})", hv._GetDestNodeIds()[0]));
                            if (hv._GetHops() == 15)
                            {
                                sb.Append("<-");
                            }
                            else
                            {
                                sb.Append(" - ");
                            }
                            // Example: destination 3, repeaters [5, 7], hops 1 and source 1 give
                            // "Routed:(3) - 5 - 7<-(1)".
                            if (hv._GetRepeaters() != null)
                            {
                                for (int i = 0; i < hv._GetRepeaters().Length; i++)
                                {
                                    if (hv._GetHops() == i)
                                    {
                                        sb.Append(String.Format("{0}<-", hv._GetRepeaters()[i]));
                                    }
                                    else
                                    {
                                        sb.Append(String.Format("{0} - ", hv._GetRepeaters()[i]));
                                    }
                                }
                            }
                            sb.Append(String.Format("({0})", hv._GetSrcNodeId()));
                        }
                        else
                        {
                            // Other routed frames print from the source to the first destination;
                            // the "->" follows the repeater at index hops - 1, or follows the
                            // source itself when hops is 0.
                            sb.Append(String.Format("Routed:({0})", hv._GetSrcNodeId()));
                            if (hv._GetHops() == 0)
                            {
                                sb.Append("->");
                            }
                            else
                            {
                                sb.Append(" - ");
                            }
                            if (hv._GetRepeaters() != null)
                            {
                                // Example: source 1, repeaters [5, 7], hops 2 and destination 3
                                // give "Routed:(1) - 5 - 7->(3)"; with hops 0 the result is
                                // "Routed:(1)->5 - 7 - (3)".
                                for (int i = 0; i < hv._GetRepeaters().Length; i++)
                                {
                                    if ((hv._GetHops() - 1) == i)
                                    {
                                        sb.Append(String.Format("{0}->", hv._GetRepeaters()[i]));
                                    }
                                    else
                                    {
                                        sb.Append(String.Format("{0} - ", hv._GetRepeaters()[i]));
                                    }
                                }
                            }
                            sb.Append(String.Format("({0})", hv._GetDestNodeIds()[0]));
                        }
                    }
                    else if (hv.HeaderDefinition != null)
                    {
                        sb.Append(hv.HeaderDefinition.Text);
                    }
                    result = sb.ToString();
                }
            }
            catch (Exception ex)
            {
                Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
        #endregion
        
    }
}
