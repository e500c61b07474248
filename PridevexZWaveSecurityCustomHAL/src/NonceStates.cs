namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// States of test NONCE GET/NONCE REPORT/NONCE_REPORT INC/NONCE_REPORT IN
    /// </summary>
    public enum NonceStates
    {
        /// <summary>
        /// No step of the nonce exchange recorded yet; this is the default value of the enum.
        /// </summary>
        None = 0,

        /// <summary>
        /// NONCE GET sent
        /// </summary>
        NonceGetSent = 1,

        /// <summary>
        /// NONCE GET received
        /// </summary>
        NonceGetReceived = 2,

        /// <summary>
        /// NONCE GET missing
        /// </summary>
        NonceGetMissing = 3,

        /// <summary>
        /// NONCE REPORT sent
        /// </summary>
        NonceReportSent = 4,

        /// <summary>
        /// NONCE REPORT received
        /// </summary>
        NonceReportReceived = 5,

        /// <summary>
        /// NONCE REPORT missing
        /// </summary>
        NonceReportMissing = 6
    }
}
