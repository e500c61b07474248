using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// RequestTimeoutException
    /// </summary>
    public class RequestTimeoutException : Exception
    {
        /// <summary>
        /// RequestTimeoutException constructor.
        /// </summary>
        public RequestTimeoutException()
        {
        }

        /// <summary>
        /// RequestTimeoutException Construtor with parameters.
        /// </summary>
        /// <param name="describe">Sets the Descption string to describe the error</param>
        /// <param name="innerException">Inner exception</param>
        public RequestTimeoutException(string describe,Exception innerException): base(describe,innerException)
        {
        }


        /// <summary>
        /// RequestTimeoutException Construtor with "describe" parameter.
        /// </summary>
        /// <param name="describe">Sets the description string to describe the error</param>
        public RequestTimeoutException(string describe) : base(describe)
        {
        }
    }
}
