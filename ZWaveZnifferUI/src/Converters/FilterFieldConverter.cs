/*
 * Decides whether a column header shows its filter mark. Given a flag, the current FilterObject
 * and a Path inside a Grid, it returns true only when the flag is true and the filter holds a
 * value for the column named by the Grid's DataContext. Any missing or mistyped input, or a column
 * name not in the switch, yields false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows;
using ZWave.ZnifferApplication.Data;

namespace ZWaveZnifferUI.Converters
{
    public class FilterFieldConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = false;
            if ((values!=null) &&
                (values.Length == 3) &&
                (values[0] != null) &&
                (values[0] is bool) &&
                ((bool)values[0]) &&
                (values[1] != null) &&
                (values[1] is FilterObject) &&
                (values[2] != null) &&
                (values[2] is Path) &&
                (((Path)values[2]).Parent is Grid))
            {
                // The column is identified by the string DataContext of the Path's parent Grid,
                // for example "Home Id".
                var item = ((Grid)((Path)values[2]).Parent).DataContext as String;
                var filt = (FilterObject)values[1];

                switch (item)
                {
                    // A date filter counts only when both ends of the range are set, while Source
                    // and Destination count when either the node filter or the hop filter is set.
                    case "Date": result = filt.FilterDate1 != null && filt.FilterDate2 != null; break;
                    case "Source": result = filt.FilterSource != null || filt.FilterSourceHop != null; break;
                    case "Speed": result = filt.FilterSpeed != null; break;
                    case "Destination": result = filt.FilterDestination != null || filt.FilterDestinationHop != null; break;
                    case "Home Id": result = filt.FilterHomeId != null; break;
                    case "Data": result = filt.FilterData != null; break;
                    case "Application": result = filt.FilterApplication != null; break;
                }
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("NotImplementedException");
        }
    }
}
