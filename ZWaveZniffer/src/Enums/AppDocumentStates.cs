namespace ZWaveZniffer.Enums
{
    /// <summary>Stopped: no capture. Started/Paused: capturing from the Zniffer, or holding it. Attached: showing an opened trace file.</summary>
    public enum AppDocumentStates
    {
        Stopped,
        Started,
        Paused,
        Attached
    }
}
