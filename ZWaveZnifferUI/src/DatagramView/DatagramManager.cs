/*
 * Initialize stores the shared line collection and picks a command class; Run then wraps that
 * collection in a filtered view and puts a read-only grid of it into the host tab. Run depends on
 * both fields, so Initialize must be called first.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZWave.ZnifferApplication.Data;
using ZWaveZniffer;

namespace ZWaveZnifferUI.DatagramView
{
    /// <summary>
    /// Lists, in its tab, the lines of the main trace that carry datagram fragments: 6LoWPAN (command class
    /// COMMAND_CLASS_ZIP_6LOWPAN) or Transport Service segments (COMMAND_CLASS_TRANSPORT_SERVICE). The list
    /// follows the trace as lines come and go.
    /// </summary>
    public class DatagramManager : IAddinManager
    {
        private const byte CommandClassZip6LowPan = 0x4F;
        private const byte CommandClassTransportService = 0x55;

        private ObservableCollection<DataItem> mDataItems;
        private byte mCommandClass;

        public void Initialize(Window owner, AppDocument appDocument, ObservableCollection<DataItem> dataItems, int kind)
        {
            mDataItems = dataItems;
            // Only kind 1 selects 0x4F; any other value, such as 0 or 2, selects 0x55.
            mCommandClass = kind == 1 ? CommandClassZip6LowPan : CommandClassTransportService;
        }

        public void Run(TabItem host)
        {
            ListCollectionView view = new ListCollectionView(mDataItems);
            // The view filters rather than copies, so the grid reads the same items the main trace
            // holds.
            view.Filter = IsFragment;
            DataGrid grid = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, ItemsSource = view };
            grid.Columns.Add(new DataGridTextColumn { Header = "Line", Binding = new Binding("LineNo") });
            grid.Columns.Add(new DataGridTextColumn { Header = "Time", Binding = new Binding("TimeStamp") { StringFormat = "HH:mm:ss.fff" } });
            grid.Columns.Add(new DataGridTextColumn { Header = "Source", Binding = new Binding("Content.Source") });
            // Only the first destination is shown.
            grid.Columns.Add(new DataGridTextColumn { Header = "Destination", Binding = new Binding("Content.Destination[0]") });
            grid.Columns.Add(new DataGridTextColumn { Header = "Application", Binding = new Binding("Content.ApplicationText") });
            host.Content = grid;
        }

        private bool IsFragment(object item)
        {
            DataItem dataItem = item as DataItem;
            // The payload needs at least two bytes: {0x55} is rejected, while {0x55, 0x01} passes
            // when the class is 0x55. Non-DataItem objects and items without content or payload
            // are rejected.
            return dataItem != null && dataItem.Content != null && dataItem.Content.Payload != null
                && dataItem.Content.Payload.Length > 1 && dataItem.Content.Payload[0] == mCommandClass;
        }
    }
}
