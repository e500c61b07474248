using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// TransportLayerException in Interface Controller Portocol
    /// </summary>
    public class TransportLayerException : Exception
    {
        /// <summary>
        /// TransportLayerException constructor.
        /// </summary>
        public TransportLayerException()
        {
        }

        /// <summary>
        /// TransportLayerException Construtor with parameters.
        /// </summary>
        /// <param name="describe">Sets the Descption string to describe the error</param>
        /// <param name="innerException">Inner exception</param>
        public TransportLayerException(string describe, Exception innerException)
            : base(describe, innerException)
        {
        }


        /// <summary>
        /// TransportLayerException Construtor with "describe" parameter.
        /// </summary>
        /// <param name="describe">Sets the description string to describe the error</param>
        public TransportLayerException(string describe) : base(describe)
        {
        }
    }
}
