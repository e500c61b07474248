using System;
using Pridevex.Framework;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Logging
{
    /// <summary>
    /// One Serial API transmission for the log: a data frame (function id and payload) or a single
    /// ACK/NAK/CAN byte, with its text from SerialApiParser.
    /// </summary>
    public class LogPacket
    {
        /// <param name="isPut">True for host to Z-Wave module</param>
        /// <param name="isRequest">True for a REQUEST frame, false for a RESPONSE</param>
        /// <param name="funcId">Function id of the frame</param>
        /// <param name="payload">Bytes after the function id (without checksum)</param>
        public LogPacket(bool isPut, bool isRequest, byte funcId, byte[] payload)
        {
            IsPut = isPut;
            IsRequest = isRequest;
            Time = Tools.CurrentDateTime;
            Payload = payload ?? new byte[0];
            ApplicationString = SerialApiParser.GetApplicationString(funcId, Payload, typeof(CommandTypes));
            ParameterString = SerialApiParser.GetParameterString(funcId, Payload, isPut, isRequest);
        }

        /// <summary>
        /// A single ACK, NAK or CAN byte.
        /// </summary>
        public LogPacket(bool isPut, HeaderTypes header)
            : this(isPut, true, (byte)header, new byte[] { (byte)header })
        {
        }

        public bool IsPut { get; private set; }

        public bool IsRequest { get; private set; }

        public DateTime Time { get; private set; }

        public string ApplicationString { get; private set; }

        public string ParameterString { get; private set; }

        public byte[] Payload { get; private set; }
    }
}
