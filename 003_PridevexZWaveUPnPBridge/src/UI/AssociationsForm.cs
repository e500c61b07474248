namespace Pridevex.ZWave.UPnPBridge.UI
{
    // Placeholder until issue 7 writes this window; only what ControllerManager and its dispatcher use.
    public class AssociationsForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
    }
}
