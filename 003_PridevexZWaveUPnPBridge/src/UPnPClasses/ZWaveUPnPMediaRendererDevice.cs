namespace Pridevex.ZWave.UPnPBridge.UPnPClasses
{
    // Placeholder until issue 8 writes this class; DocumentModel only lists it.
    public class ZWaveUPnPMediaRendererDevice
    {
    }
}
