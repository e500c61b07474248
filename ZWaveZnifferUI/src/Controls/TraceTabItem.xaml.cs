using System.Windows.Controls;

namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// A watch tab: its own trace grid, watchTrace, that keeps the incoming lines its watch filter lets through.
    /// The close button in the header sends ApplicationCommands.Close with the tab to TraceWindow.
    /// </summary>
    public partial class TraceTabItem : TabItem
    {
        public TraceTabItem()
        {
            InitializeComponent();
        }
    }
}
