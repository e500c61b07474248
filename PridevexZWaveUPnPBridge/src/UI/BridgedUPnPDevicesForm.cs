/*
 * Hosts one BridgedUPnPDeviceView that fills the whole dockable window, and exposes it through a
 * read-only property so outside code can reach its lists and buttons.
 */
using System.Windows.Forms;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Bridged UPnP Devices" window holding the bridged devices view.
    /// </summary>
    public class BridgedUPnPDevicesForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        private BridgedUPnPDeviceView bridgedUPnPDeviceView;

        public BridgedUPnPDevicesForm()
        {
            InitializeComponent();
        }

        public BridgedUPnPDeviceView BridgedUPnPDeviceView
        {
            get { return bridgedUPnPDeviceView; }
        }

        private void InitializeComponent()
        {
            this.bridgedUPnPDeviceView = new BridgedUPnPDeviceView();
            this.SuspendLayout();
            this.bridgedUPnPDeviceView.Dock = DockStyle.Fill;
            this.bridgedUPnPDeviceView.Name = "bridgedUPnPDeviceView";
            this.ClientSize = new System.Drawing.Size(600, 253);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.bridgedUPnPDeviceView);
            this.Name = "BridgedUPnPDevicesForm";
            this.TabText = "Bridged UPnP Devices";
            this.Text = "Bridged UPnP Devices";
            this.ResumeLayout(false);
        }
    }
}
