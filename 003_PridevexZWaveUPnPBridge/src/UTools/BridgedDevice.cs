namespace Pridevex.ZWave.UPnPBridge.UTools
{
    // Placeholder until issue 8 writes this class; DocumentModel only lists it.
    public class BridgedDevice
    {
    }
}
