namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// txStatus byte of a send data callback.
    /// </summary>
    public enum TransmitStatuses : byte
    {
        CompleteOk = 0x00,
        CompleteNoAcknowledge = 0x01,
        CompleteFail = 0x02,
        CompleteRoutingNotIdle = 0x03,
        CompleteNoRoute = 0x04,

        Ok = CompleteOk,
        NoAck = CompleteNoAcknowledge,
        Fail = CompleteFail,
    }
}
