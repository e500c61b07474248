using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// FrameLayerException in Interface Controller Portocol
    /// </summary>
    public class FrameLayerException : Exception
    {
        /// <summary>
        /// FrameLayerException constructor.
        /// </summary>
        public FrameLayerException()
        {
        }

        /// <summary>
        /// FrameLayerException Construtor with "describe" parameter.
        /// </summary>
        /// <param name="describe">Sets the description string to describe the error</param>
        public FrameLayerException(string describe)
            : base(describe)
        {
        }

        /// <summary>
        /// FrameLayerException Construtor with parameters.
        /// </summary>
        /// <param name="describe">Sets the Descption string to describe the error</param>
        /// <param name="innerException">Inner exception</param>
        public FrameLayerException(string describe, Exception innerException)
            : base(describe, innerException)
        {
        }
    }
}
