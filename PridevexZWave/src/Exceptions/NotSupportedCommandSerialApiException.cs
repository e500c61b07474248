namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// NotSupportedCommandSerialApiException in Interface Controller Portocol
    /// </summary>
    public class NotSupportedCommandSerialApiException : ApplicationLayerException
    {
        /// <summary>
        /// NotSupportedCommandSerialApiException
        /// </summary>
        public NotSupportedCommandSerialApiException() : base()
        {
        }

    }
}
