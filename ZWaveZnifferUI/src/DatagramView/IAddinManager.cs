using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ZWave.ZnifferApplication.Data;
using ZWaveZniffer;

namespace ZWaveZnifferUI.DatagramView
{
    /// <summary>
    /// An add-in of the main window: Initialize hands it the document and the main trace's lines once, Run
    /// fills the tab the Tools menu opened for it.
    /// </summary>
    public interface IAddinManager
    {
        /// <param name="kind">1: 6LoWPAN datagrams, 2: Transport Service datagrams.</param>
        void Initialize(Window owner, AppDocument appDocument, ObservableCollection<DataItem> dataItems, int kind);

        void Run(TabItem host);
    }
}
