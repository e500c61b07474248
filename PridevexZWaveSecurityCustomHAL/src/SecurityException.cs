using System;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// A secure frame that can not be taken: unknown or expired nonce, wrong MAC, too short.
    /// </summary>
    public class SecurityException : Exception
    {
        public SecurityException(string message)
            : base(message)
        {
        }
    }
}
