namespace Pridevex.ZWave.UPnPBridge.UI
{
    // Placeholder until issue 8 writes this window; only what ControllerManager and its dispatcher use.
    public class UPnPDeviceScannerForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
    }
}
