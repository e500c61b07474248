/*
 * Builds a window with a list of UPnP devices and a Scan button, both exposed through read-only
 * properties; no handlers are attached here.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "UPnP Device Scanner" window: the UPnP devices that answered the last scan.
    /// </summary>
    public class UPnPDeviceScannerForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        private ListDataView listViewUPnPDevices;
        private Button buttonScan;

        public UPnPDeviceScannerForm()
        {
            InitializeComponent();
        }

        public ListDataView ListViewUPnPDevices
        {
            get { return listViewUPnPDevices; }
        }

        public Button ButtonScan
        {
            get { return buttonScan; }
        }

        /// <summary>
        /// The list's anchors let it grow with the window, and the button stays at the bottom left.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewUPnPDevices = new ListDataView();
            this.buttonScan = new Button();
            this.SuspendLayout();
            // 
            // listViewUPnPDevices
            // 
            this.listViewUPnPDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewUPnPDevices.Location = new System.Drawing.Point(3, 3);
            this.listViewUPnPDevices.Size = new System.Drawing.Size(494, 215);
            this.listViewUPnPDevices.View = View.Details;
            this.listViewUPnPDevices.FullRowSelect = true;
            this.listViewUPnPDevices.MultiSelect = false;
            this.listViewUPnPDevices.HideSelection = false;
            this.listViewUPnPDevices.Name = "listViewUPnPDevices";
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonScan.Location = new System.Drawing.Point(3, 224);
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Text = "Scan";
            // 
            // UPnPDeviceScannerForm
            // 
            this.ClientSize = new System.Drawing.Size(500, 250);
            this.MinimumSize = new System.Drawing.Size(200, 150);
            this.Controls.Add(this.listViewUPnPDevices);
            this.Controls.Add(this.buttonScan);
            this.Name = "UPnPDeviceScannerForm";
            this.TabText = "UPnP Device Scanner";
            this.Text = "UPnP Device Scanner";
            this.ResumeLayout(false);
        }
    }
}
