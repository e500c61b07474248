using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// SessionLayerException in Interface Controller Portocol
    /// </summary>
    public class SessionLayerException : Exception
    {
        /// <summary>
        /// SessionLayerException constructor.
        /// </summary>
        public SessionLayerException()
        {
        }

        /// <summary>
        /// SessionLayerException Construtor with parameters.
        /// </summary>
        /// <param name="describe">Sets the Descption string to describe the error</param>
        /// <param name="innerException">Inner exception</param>
        public SessionLayerException(string describe,Exception innerException): base(describe,innerException)
        {
        }

        /// <summary>
        /// SessionLayerException Construtor with "describe" parameter.
        /// </summary>
        /// <param name="describe">Sets the description string to describe the error</param>
        public SessionLayerException(string describe) : base(describe)
        {
        }

    }
}
