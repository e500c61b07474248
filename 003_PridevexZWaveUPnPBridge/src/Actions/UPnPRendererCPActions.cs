using System;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Controllers;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    // Placeholder until issue 8 writes these actions: the handlers its dispatcher binds, doing nothing yet.
    public class UPnPRendererCPActions
    {
        public UPnPRendererCPActions(ControllerManager controllerManager) { }
        public void OnFormLoad(object sender, EventArgs e) { }
        public void OnFormClosing(object sender, FormClosingEventArgs e) { }
        public void OnButtonReScanClick(object sender, EventArgs e) { }
        public void OnButtonPlayClick(object sender, EventArgs e) { }
        public void OnButtonPauseClick(object sender, EventArgs e) { }
        public void OnButtonStopClick(object sender, EventArgs e) { }
        public void OnButtonPrevClick(object sender, EventArgs e) { }
        public void OnButtonNextClick(object sender, EventArgs e) { }
    }
}
