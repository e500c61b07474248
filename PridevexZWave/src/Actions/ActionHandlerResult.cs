using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Actions
{
    /// <summary>
    /// What the action asks of the session layer after Start or after a handler ran: the state it
    /// is in and, when HasFrame is true, the frame (type, function id, payload) to send now.
    /// </summary>
    public class ActionHandlerResult
    {
        public ActionHandlerResult(ActionBase action, ActionStates state)
        {
            Action = action;
            State = state;
        }

        public ActionHandlerResult(ActionBase action, ActionStates state, FrameTypes frameType, CommandTypes commandType, byte[] payload)
            : this(action, state)
        {
            HasFrame = true;
            FrameType = frameType;
            CommandType = commandType;
            Payload = payload ?? new byte[0];
        }

        public ActionBase Action { get; private set; }

        public ActionStates State { get; private set; }

        public bool HasFrame { get; private set; }

        public FrameTypes FrameType { get; private set; }

        public CommandTypes CommandType { get; private set; }

        public byte[] Payload { get; private set; }
    }
}
