using System.Windows.Input;

namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// The column-header filter popup commands of the trace grid; their parameter is the popup's FilterDialog and
    /// the popup is the source. The highlight commands are TraceWindowCommands'.
    /// </summary>
    public static class TraceCommands
    {
        public static readonly RoutedUICommand ColumnFilterCommand = new RoutedUICommand("Filter", "ColumnFilter", typeof(TraceCommands));
        public static readonly RoutedUICommand ColumnFilterOkCommand = new RoutedUICommand("OK", "ColumnFilterOk", typeof(TraceCommands));
        public static readonly RoutedUICommand ColumnFilterClearCommand = new RoutedUICommand("Clear", "ColumnFilterClear", typeof(TraceCommands));
    }
}
