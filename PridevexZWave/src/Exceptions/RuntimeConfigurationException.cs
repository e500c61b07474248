using System;

namespace Pridevex.ZWave.Exceptions
{
    /// <summary>
    /// The runtime configuration exception
    /// </summary>
    public class RuntimeConfigurationException : ApplicationException
    {
        /// <summary>
        /// RuntimeConfigurationException constructor.
        /// </summary>
        public RuntimeConfigurationException()
        {
        }
    }
}
