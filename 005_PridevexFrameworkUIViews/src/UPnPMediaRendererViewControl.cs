using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.Framework.UI.Views
{
    // Placeholder until issue 8 writes this view; only the controls the bridge's renderer window passes on.
    public class UPnPMediaRendererViewControl : UserControl
    {
        public Label LabelStateText = new Label();
        public Label LabelStatusText = new Label();
        public Label LabelTitleText = new Label();
        public Button ButtonReScan = new Button();
        public Button ButtonPlay = new Button();
        public Button ButtonPause = new Button();
        public Button ButtonStop = new Button();
        public Button ButtonPrev = new Button();
        public Button ButtonNext = new Button();
        public ListDataView ListViewUPnPMediaRenderer = new ListDataView();
    }
}
