namespace Pridevex.ZWave.UPnPBridge.UI
{
    // Placeholder until issue 8 writes this window; only what ControllerManager and its dispatcher use.
    public class BridgedUPnPDevicesForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public System.Windows.Forms.Button BindDeviceButton = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button BindMediaDeviceButton = new System.Windows.Forms.Button();
        public System.Windows.Forms.Button UnBindDeviceButton = new System.Windows.Forms.Button();
        public BridgedUPnPDevicesForm BridgedUPnPDeviceView { get { return this; } }
    }
}
