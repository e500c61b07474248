namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Result of ZW_SET_SUC_NODE_ID (callback status byte; AckFail when the request was refused).
    /// </summary>
    public enum SetSucReturnValue : byte
    {
        AckFail = 0x00,
        SucSetSucceeded = 0x05,
        SucSetFailed = 0x06,
    }
}
