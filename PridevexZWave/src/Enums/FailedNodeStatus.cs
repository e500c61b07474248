namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Result of ZW_REMOVE_FAILED_NODE_ID (callback status byte; Failed when the request was refused
    /// or no callback came).
    /// </summary>
    public enum FailedNodeStatus : byte
    {
        Failed = 0x00,
        NodeOk = 0x01,
        Removed = 0x02,
        NotRemoved = 0x03,

        Success = Removed,
    }
}
