using Pridevex.ZWave.Parsers;

namespace Pridevex.ZWave.Actions
{
    /// <summary>
    /// Called with the received frame data, starting at the function id (for a callback:
    /// funcId, sequence number, status, ...).
    /// </summary>
    public delegate ActionHandlerResult ActionHandlerDelegate(byte[] data);

    /// <summary>
    /// A handler of an action: the mask the received data must match and what to do with it.
    /// </summary>
    public class ActionHandler
    {
        public ActionHandler(ByteIndex[] mask, ActionHandlerDelegate action)
        {
            Mask = mask;
            Action = action;
        }

        public ByteIndex[] Mask { get; set; }

        public ActionHandlerDelegate Action { get; set; }

        public bool IsMatch(byte[] data)
        {
            return ByteIndex.IsMatch(Mask, data);
        }
    }
}
