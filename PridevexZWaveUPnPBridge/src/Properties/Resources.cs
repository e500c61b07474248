namespace Pridevex.ZWave.UPnPBridge.Properties
{
    /// <summary>
    /// Strings of the bridge's windows.
    /// </summary>
    internal static class Resources
    {
        internal static string CaptionZWaveController
        {
            get { return "Z-Wave Controller"; }
        }
    }
}
