/*
 * Builds the nodes window: a list that fills the window and, docked below it, a scrolling flow
 * panel of command controls. Buttons are made through NewButton, so their on-screen order is the
 * order of the calls. Every control is a public field, so other code can read the selection and
 * values and attach handlers.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Nodes" window: the nodes of the network and the node commands of the HAL's
    /// NodesViewActions, each on its own button.
    /// </summary>
    public class NodeForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public ListDataView vcNodesListView;
        public FlowLayoutPanel vcButtonsPanel;
        public Button vcAddNodeButton;
        public Button vcNetworkWideInclusionButton;
        public Button vcRemoveNodeButton;
        public Button vcNodeInfoButton;
        public Button vcIsFailedButton;
        public Button vcRemoveFailedButton;
        public Button vcReplaceFailedButton;
        public Button vcSetSucNodeIdButton;
        public CheckBox vcSisCheckBox;
        public Button vcNopButton;
        public Button vcBasicSetOnButton;
        public Button vcBasicSetOffButton;
        public Button vcSwitchAllOnButton;
        public Button vcSwitchAllOffButton;
        public Label vcWakeUpIntervalLabel;
        public NumericUpDown vcWakeUpIntervalNumericUpDown;
        public Button vcSetWakeUpIntervalButton;
        public Label vcBasicGetDelayLabel;
        public NumericUpDown vcBasicGetDelayNumericUpDown;
        public Button vcBasicGetStartButton;
        public Button vcBasicGetStopButton;

        public NodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends the button to vcButtonsPanel as it is created, so vcButtonsPanel must exist
        /// before the first call.
        /// </summary>
        private Button NewButton(string text)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            vcButtonsPanel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The wake-up interval runs from 1 to 279620 with a default of 5, and the Basic Get delay
        /// runs from 0 to 60000 with a default of 1000. The list is added before the panel, so the
        /// Fill control takes only the space the bottom panel leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.vcNodesListView = new ListDataView();
            this.vcButtonsPanel = new FlowLayoutPanel();
            this.vcSisCheckBox = new CheckBox();
            this.vcWakeUpIntervalLabel = new Label();
            this.vcWakeUpIntervalNumericUpDown = new NumericUpDown();
            this.vcBasicGetDelayLabel = new Label();
            this.vcBasicGetDelayNumericUpDown = new NumericUpDown();
            this.SuspendLayout();
            // 
            // vcNodesListView
            // 
            this.vcNodesListView.Dock = DockStyle.Fill;
            this.vcNodesListView.View = View.Details;
            this.vcNodesListView.FullRowSelect = true;
            this.vcNodesListView.MultiSelect = true;
            this.vcNodesListView.HideSelection = false;
            this.vcNodesListView.Name = "vcNodesListView";
            // 
            // vcButtonsPanel
            // 
            this.vcButtonsPanel.Dock = DockStyle.Bottom;
            this.vcButtonsPanel.Height = 130;
            this.vcButtonsPanel.AutoScroll = true;
            this.vcButtonsPanel.Name = "vcButtonsPanel";
            this.vcAddNodeButton = NewButton("Add Node");
            this.vcNetworkWideInclusionButton = NewButton("Network Wide Inclusion");
            this.vcRemoveNodeButton = NewButton("Remove Node");
            this.vcNodeInfoButton = NewButton("Node Info");
            this.vcIsFailedButton = NewButton("Is Failed");
            this.vcRemoveFailedButton = NewButton("Remove Failed");
            this.vcReplaceFailedButton = NewButton("Replace Failed");
            this.vcSetSucNodeIdButton = NewButton("Set SUC Node ID");
            this.vcSisCheckBox.Text = "SIS";
            this.vcSisCheckBox.AutoSize = true;
            this.vcButtonsPanel.Controls.Add(this.vcSisCheckBox);
            this.vcNopButton = NewButton("NOP");
            this.vcBasicSetOnButton = NewButton("Basic Set On");
            this.vcBasicSetOffButton = NewButton("Basic Set Off");
            this.vcSwitchAllOnButton = NewButton("Switch All On");
            this.vcSwitchAllOffButton = NewButton("Switch All Off");
            this.vcWakeUpIntervalLabel.Text = "Wake up interval (min):";
            this.vcWakeUpIntervalLabel.AutoSize = true;
            this.vcButtonsPanel.Controls.Add(this.vcWakeUpIntervalLabel);
            this.vcWakeUpIntervalNumericUpDown.Minimum = 1;
            this.vcWakeUpIntervalNumericUpDown.Maximum = 279620;
            this.vcWakeUpIntervalNumericUpDown.Value = 5;
            this.vcWakeUpIntervalNumericUpDown.Width = 70;
            this.vcButtonsPanel.Controls.Add(this.vcWakeUpIntervalNumericUpDown);
            this.vcSetWakeUpIntervalButton = NewButton("Set Wake Up Interval");
            this.vcBasicGetDelayLabel.Text = "Basic Get test delay (ms):";
            this.vcBasicGetDelayLabel.AutoSize = true;
            this.vcButtonsPanel.Controls.Add(this.vcBasicGetDelayLabel);
            this.vcBasicGetDelayNumericUpDown.Minimum = 0;
            this.vcBasicGetDelayNumericUpDown.Maximum = 60000;
            this.vcBasicGetDelayNumericUpDown.Value = 1000;
            this.vcBasicGetDelayNumericUpDown.Width = 70;
            this.vcButtonsPanel.Controls.Add(this.vcBasicGetDelayNumericUpDown);
            this.vcBasicGetStartButton = NewButton("Basic Get Test Start");
            this.vcBasicGetStopButton = NewButton("Basic Get Test Stop");
            // 
            // NodeForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.vcNodesListView);
            this.Controls.Add(this.vcButtonsPanel);
            this.Name = "NodeForm";
            this.TabText = "Nodes";
            this.Text = "Nodes";
            this.ResumeLayout(false);
        }
    }
}
