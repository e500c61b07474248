namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// The converter or transfer functions can not respond due to bad input params. 
    /// </summary>
    public class InvalidResponseSerialApiException : ApplicationLayerException
    {
        /// <summary>
        /// Only a parameterless constructor exists, so no message or inner exception can be
        /// attached.
        /// </summary>
        public InvalidResponseSerialApiException() : base()
        {
        }

    }
}
