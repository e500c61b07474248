namespace Pridevex.ZWave.UPnPBridge.UI
{
    // Placeholder until issue 8 writes this window; only what ControllerManager and its dispatcher use.
    public class UPnPBinaryLightCPForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public System.Windows.Forms.Button ButtonToggle = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button ButtonScan = new System.Windows.Forms.Button();
    }
}
