using System;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// An application command a node sent to the controller (APPLICATION_COMMAND_HANDLER).
    /// Command holds the whole command (class, command, parameters); CommandBuffer only the
    /// parameters after class and command.
    /// </summary>
    public partial class DeviceAppCommandHandlerEventArgs : EventArgs
    {
        private object mCommandValue;
        private bool mIsCommandValueParsed;

        /// <param name="sourceNodeId">Node that sent the command</param>
        /// <param name="destinationNodeId">Node it was sent to (the controller or, on a bridge, a virtual node)</param>
        /// <param name="command">Command class, command and parameters</param>
        /// <param name="rxStatus">rxStatus byte of the frame</param>
        /// <param name="isBroadcast">Received as broadcast</param>
        /// <param name="isSubstituted">Received in an encapsulation that was taken off</param>
        public DeviceAppCommandHandlerEventArgs(byte sourceNodeId, byte destinationNodeId, byte[] command, byte rxStatus, bool isBroadcast, bool isSubstituted)
        {
            SourceNodeId = sourceNodeId;
            DestinationNodeId = destinationNodeId;
            RxStatus = rxStatus;
            IsBroadcast = isBroadcast;
            IsSubstituted = isSubstituted;
            Command = command ?? new byte[0];
            if (Command.Length > 0)
            {
                CommandClassKey = Command[0];
            }
            if (Command.Length > 1)
            {
                CommandKey = Command[1];
            }
            CommandBuffer = new byte[Command.Length > 2 ? Command.Length - 2 : 0];
            Array.Copy(Command, Command.Length - CommandBuffer.Length, CommandBuffer, 0, CommandBuffer.Length);
        }

        public byte SourceNodeId { get; private set; }

        public byte DestinationNodeId { get; private set; }

        public byte RxStatus { get; private set; }

        public bool IsBroadcast { get; private set; }

        public bool IsSubstituted { get; private set; }

        public byte CommandClassKey { get; private set; }

        public byte CommandKey { get; private set; }

        public byte[] Command { get; private set; }

        public byte[] CommandBuffer { get; private set; }

        /// <summary>
        /// The command parsed into its ZWaveXml.Generated object (of the version the frame
        /// carries), or null when it is not known. Parsed once, on first call.
        /// </summary>
        public object GetCommandValue()
        {
            if (!mIsCommandValueParsed)
            {
                object value = null;
                ParseCommandValue(Command, ref value);
                mCommandValue = value;
                mIsCommandValueParsed = true;
            }
            return mCommandValue;
        }

        /// <summary>
        /// Implemented next to the ZWaveXml.Generated classes: sets value to the object parsed
        /// from command (class, command, parameters).
        /// </summary>
        partial void ParseCommandValue(byte[] command, ref object value);
    }
}
