using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.Framework.UI.Views
{
    /// <summary>
    /// Media renderer control point view: the renderers found, the transport state, status and
    /// title of the selected one, a re-scan button and the transport buttons.
    /// </summary>
    public class UPnPMediaRendererViewControl : UserControl
    {
        private ListDataView listViewUPnPMediaRenderer;
        private Panel panelControls;
        private Label labelState;
        private Label labelStateText;
        private Label labelStatus;
        private Label labelStatusText;
        private Label labelTitle;
        private Label labelTitleText;
        private Button buttonReScan;
        private Button buttonPlay;
        private Button buttonPause;
        private Button buttonStop;
        private Button buttonPrev;
        private Button buttonNext;

        public UPnPMediaRendererViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only getters are exposed. The caller fills the list and wires the button clicks.
        /// </summary>
        public ListDataView ListViewUPnPMediaRenderer
        {
            get { return listViewUPnPMediaRenderer; }
        }

        public Label LabelStateText
        {
            get { return labelStateText; }
        }

        public Label LabelStatusText
        {
            get { return labelStatusText; }
        }

        public Label LabelTitleText
        {
            get { return labelTitleText; }
        }

        public Button ButtonReScan
        {
            get { return buttonReScan; }
        }

        public Button ButtonPlay
        {
            get { return buttonPlay; }
        }

        public Button ButtonPause
        {
            get { return buttonPause; }
        }

        public Button ButtonStop
        {
            get { return buttonStop; }
        }

        public Button ButtonPrev
        {
            get { return buttonPrev; }
        }

        public Button ButtonNext
        {
            get { return buttonNext; }
        }

        /// <summary>
        /// Labels anchor bottom-left so they move with the panel's lower edge when the control
        /// resizes. The height is fixed at 15 px, and rows are placed 18 px apart.
        /// </summary>
        private static Label NewLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label.Location = new System.Drawing.Point(x, y);
            label.Size = new System.Drawing.Size(width, 15);
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Buttons are 48x23. The transport row steps 51 px (3, 54, 105, 156, 207), which leaves a
        /// 3 px gap between buttons.
        /// </summary>
        private static Button NewButton(string text, int x, int y)
        {
            Button button = new Button();
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Location = new System.Drawing.Point(x, y);
            button.Size = new System.Drawing.Size(48, 23);
            button.Text = text;
            return button;
        }

        /// <summary>
        /// The list is added before the panel: WinForms docks the last-added control first, so the
        /// panel takes the bottom 113 px and the list fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewUPnPMediaRenderer = new ListDataView();
            this.panelControls = new Panel();
            this.labelState = NewLabel("State:", 3, 3, 45);
            this.labelStateText = NewLabel("", 50, 3, 260);
            this.labelStatus = NewLabel("Status:", 3, 21, 45);
            this.labelStatusText = NewLabel("", 50, 21, 260);
            this.labelTitle = NewLabel("Title:", 3, 39, 45);
            this.labelTitleText = NewLabel("", 50, 39, 260);
            this.buttonReScan = NewButton("Rescan", 3, 60);
            this.buttonReScan.Size = new System.Drawing.Size(60, 23);
            this.buttonPlay = NewButton("Play", 3, 87);
            this.buttonPause = NewButton("Pause", 54, 87);
            this.buttonStop = NewButton("Stop", 105, 87);
            this.buttonPrev = NewButton("Prev", 156, 87);
            this.buttonNext = NewButton("Next", 207, 87);
            this.SuspendLayout();
            // 
            // listViewUPnPMediaRenderer
            // 
            this.listViewUPnPMediaRenderer.Dock = DockStyle.Fill;
            this.listViewUPnPMediaRenderer.View = View.Details;
            this.listViewUPnPMediaRenderer.FullRowSelect = true;
            this.listViewUPnPMediaRenderer.MultiSelect = false;
            this.listViewUPnPMediaRenderer.HideSelection = false;
            this.listViewUPnPMediaRenderer.Name = "listViewUPnPMediaRenderer";
            // 
            // panelControls
            // 
            // The labels and buttons under the list.
            this.panelControls.Dock = DockStyle.Bottom;
            this.panelControls.Height = 113;
            this.panelControls.Controls.AddRange(new Control[] { this.labelState, this.labelStateText, this.labelStatus, this.labelStatusText,
                this.labelTitle, this.labelTitleText, this.buttonReScan, this.buttonPlay, this.buttonPause, this.buttonStop,
                this.buttonPrev, this.buttonNext });
            // 
            // UPnPMediaRendererViewControl
            // 
            this.Controls.Add(this.listViewUPnPMediaRenderer);
            this.Controls.Add(this.panelControls);
            this.Name = "UPnPMediaRendererViewControl";
            this.Size = new System.Drawing.Size(313, 262);
            this.ResumeLayout(false);
        }
    }
}
