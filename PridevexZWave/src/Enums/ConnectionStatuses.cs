namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// State of the connection between the host and the Z-Wave module.
    /// </summary>
    public enum ConnectionStatuses
    {
        Disconnected,
        Connected,
        Suspended,
        CommunicationError,
    }
}
