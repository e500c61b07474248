using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.NetworkManagement
{
    /// <summary>
    /// Session layer of the Serial API: sends requests to the Z-Wave module and matches its
    /// responses and callbacks.
    /// </summary>
    public interface ISessionLayer
    {
        /// <summary>
        /// Next callback sequence number (funcId of the Serial API), advancing on every read. It is
        /// never 0 or 1, so a callback mask [funcId, sequence] cannot match a RESPONSE
        /// [funcId, retVal].
        /// </summary>
        byte SequenceNumber { get; }

        /// <summary>
        /// Sends a REQUEST frame and waits for the module's RESPONSE of the same function id;
        /// returns its payload, or null when none came in time.
        /// </summary>
        byte[] ExecuteRequest(byte funcId, byte[] param);

        /// <summary>
        /// Sends a REQUEST frame that has no RESPONSE (only the ACK is awaited).
        /// </summary>
        void ExecuteNonRequest(byte funcId, byte[] param);

        /// <summary>
        /// Runs an action (see ActionBase) without waiting for it to be done.
        /// </summary>
        void ExecuteActionAsync(ActionBase action);

        /// <summary>
        /// Raised for every RESPONSE frame received.
        /// </summary>
        event ResponseReceivedEventHandler ResponseReceived;
    }
}
