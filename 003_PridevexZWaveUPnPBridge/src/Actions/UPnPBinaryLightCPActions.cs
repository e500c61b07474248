using System;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Controllers;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    // Placeholder until issue 8 writes these actions: the handlers its dispatcher binds, doing nothing yet.
    public class UPnPBinaryLightCPActions
    {
        public UPnPBinaryLightCPActions(ControllerManager controllerManager) { }
        public void OnFormLoad(object sender, EventArgs e) { }
        public void OnFormClosing(object sender, FormClosingEventArgs e) { }
        public void OnButtonToggleClick(object sender, EventArgs e) { }
        public void OnButtonScanClick(object sender, EventArgs e) { }
    }
}
