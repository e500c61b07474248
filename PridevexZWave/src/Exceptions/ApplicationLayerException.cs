using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// ApplicationLayerException in Interface Controller Portocol
    /// </summary>
    public class ApplicationLayerException : Exception
    {
        /// <summary>
        /// ApplicationLayerException constructor.
        /// </summary>
        public ApplicationLayerException()
        {
        }

        /// <summary>
        /// ApplicationLayerException Construtor with "describe" parameter.
        /// </summary>
        /// <param name="describe">Sets the description string to describe the error</param>
        public ApplicationLayerException(string describe) : base(describe)
        {
        }

        /// <summary>
        /// ApplicationLayerException Construtor with parameters.
        /// </summary>
        /// <param name="describe">Sets the Descption string to describe the error</param>
        /// <param name="innerException">Inner exception</param>
        public ApplicationLayerException(string describe,Exception innerException): base(describe,innerException)
        {
        }
    }
}
