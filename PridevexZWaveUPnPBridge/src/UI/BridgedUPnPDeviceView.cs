/*
 * Places the node list on the left, the bridged-device list on the right and three buttons along
 * the bottom, all at fixed pixel positions inside a 600×253 control. Read-only properties hand the
 * lists and buttons to outside code.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// The Z-Wave nodes, the nodes bridged as UPnP devices and the buttons that bind the selected
    /// node as a BinaryLight or a MediaRenderer and unbind the selected bridged device.
    /// </summary>
    public class BridgedUPnPDeviceView : UserControl
    {
        private Label labelNodes;
        private ListDataView listViewNodes;
        private Label labelBridgedDevices;
        private ListDataView listViewBridgedDevices;
        private Button bindDeviceButton;
        private Button bindMediaDeviceButton;
        private Button unBindDeviceButton;

        public BridgedUPnPDeviceView()
        {
            InitializeComponent();
        }

        public ListDataView ListViewNodes
        {
            get { return listViewNodes; }
        }

        public ListDataView ListViewBridgedDevices
        {
            get { return listViewBridgedDevices; }
        }

        public Button BindDeviceButton
        {
            get { return bindDeviceButton; }
        }

        public Button BindMediaDeviceButton
        {
            get { return bindMediaDeviceButton; }
        }

        public Button UnBindDeviceButton
        {
            get { return unBindDeviceButton; }
        }

        /// <summary>
        /// Anchors decide resizing. The node list stretches only vertically, the bridged list
        /// stretches both ways, and the buttons stay pinned bottom-left, so all extra width goes to
        /// the bridged list.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNodes = new Label();
            this.listViewNodes = new ListDataView();
            this.labelBridgedDevices = new Label();
            this.listViewBridgedDevices = new ListDataView();
            this.bindDeviceButton = new Button();
            this.bindMediaDeviceButton = new Button();
            this.unBindDeviceButton = new Button();
            this.SuspendLayout();
            // 
            // labelNodes
            // 
            this.labelNodes.Location = new System.Drawing.Point(3, 3);
            this.labelNodes.Size = new System.Drawing.Size(150, 15);
            this.labelNodes.Text = "Z-Wave nodes:";
            // 
            // listViewNodes
            // 
            this.listViewNodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listViewNodes.Location = new System.Drawing.Point(3, 21);
            this.listViewNodes.Size = new System.Drawing.Size(150, 200);
            this.listViewNodes.View = View.Details;
            this.listViewNodes.FullRowSelect = true;
            this.listViewNodes.MultiSelect = false;
            this.listViewNodes.HideSelection = false;
            this.listViewNodes.Name = "listViewNodes";
            // 
            // labelBridgedDevices
            // 
            this.labelBridgedDevices.Location = new System.Drawing.Point(159, 3);
            this.labelBridgedDevices.Size = new System.Drawing.Size(200, 15);
            this.labelBridgedDevices.Text = "Bridged UPnP devices:";
            // 
            // listViewBridgedDevices
            // 
            this.listViewBridgedDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewBridgedDevices.Location = new System.Drawing.Point(159, 21);
            this.listViewBridgedDevices.Size = new System.Drawing.Size(438, 200);
            this.listViewBridgedDevices.View = View.Details;
            this.listViewBridgedDevices.FullRowSelect = true;
            this.listViewBridgedDevices.MultiSelect = false;
            this.listViewBridgedDevices.HideSelection = false;
            this.listViewBridgedDevices.Name = "listViewBridgedDevices";
            // 
            // bindDeviceButton
            // 
            this.bindDeviceButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bindDeviceButton.Location = new System.Drawing.Point(3, 227);
            this.bindDeviceButton.Size = new System.Drawing.Size(110, 23);
            this.bindDeviceButton.Name = "bindDeviceButton";
            this.bindDeviceButton.Text = "Bind device";
            // 
            // bindMediaDeviceButton
            // 
            this.bindMediaDeviceButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bindMediaDeviceButton.Location = new System.Drawing.Point(119, 227);
            this.bindMediaDeviceButton.Size = new System.Drawing.Size(130, 23);
            this.bindMediaDeviceButton.Name = "bindMediaDeviceButton";
            this.bindMediaDeviceButton.Text = "Bind media device";
            // 
            // unBindDeviceButton
            // 
            this.unBindDeviceButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.unBindDeviceButton.Location = new System.Drawing.Point(255, 227);
            this.unBindDeviceButton.Size = new System.Drawing.Size(110, 23);
            this.unBindDeviceButton.Name = "unBindDeviceButton";
            this.unBindDeviceButton.Text = "Unbind";
            // 
            // BridgedUPnPDeviceView
            // 
            this.Controls.Add(this.labelNodes);
            this.Controls.Add(this.listViewNodes);
            this.Controls.Add(this.labelBridgedDevices);
            this.Controls.Add(this.listViewBridgedDevices);
            this.Controls.Add(this.bindDeviceButton);
            this.Controls.Add(this.bindMediaDeviceButton);
            this.Controls.Add(this.unBindDeviceButton);
            this.Name = "BridgedUPnPDeviceView";
            this.Size = new System.Drawing.Size(600, 253);
            this.ResumeLayout(false);
        }
    }
}
