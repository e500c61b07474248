/*
 * Extends the send-data operation to also wait for a reply from the node carrying an expected
 * command class and command. The operation completes only after both the transmit callback and
 * that reply have arrived, in either order. The static delegates CreateACHandler and
 * GetACHandlerData must be assigned before Start runs: one builds the match pattern for the reply,
 * and the other extracts the reply's payload into Result.ResponseData.
 */
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Parsers;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave.ZWaveHAL.Operations
{
    public class RequestDataOperation : SendDataOperation
    {
        public delegate byte[] GetACHandlerDataDelegate(byte[] data);
        public static GetACHandlerDataDelegate GetACHandlerData;
        
        public delegate ByteIndex[] CreateACHandlerDelegate(byte nodeId, byte expectCmdClass, byte expectCmd);
        public static CreateACHandlerDelegate CreateACHandler;
        
        byte[] mExpectData;

        public byte[] ExpectData
        {
            get
            {
                return mExpectData;
            }
            set
            {
                mExpectData = value;
            }
        }

        bool isCallbackReceived = false;
        bool isResponseReceived = false;
        public RequestDataOperation(LogManager logManager, byte nodeId, byte[] data, TransmitOptions txOptions, byte[] expectData)
            : base(logManager, nodeId, data, txOptions)
        {
            mExpectData = expectData;
            // A missing or one-byte expectation is replaced by two zero bytes, so that Start can
            // always index ExpectData[0] and ExpectData[1].
            if (mExpectData == null || mExpectData.Length < 2)
                mExpectData = new byte[2];
        }

        public override ActionHandlerResult Start()
        {
            ActionHandlerResult result = base.Start();

            // Replaces the action of the last handler added by base.Start, the txId callback, so
            // that the callback alone no longer completes the operation.
            Handlers[Handlers.Count - 1].Action = delegate(byte[] responseData)
               {
                   SetCallbackSignal();
                   isCallbackReceived = true;
                   if (isResponseReceived)
                       return base.SetCompleted();
                   else
                       return base.SetHandled();
               };

            // The reply handler mirrors the callback handler: whichever arrives second calls
            // SetCompleted, and the first only marks itself handled.
            Handlers.Add(new ActionHandler(CreateACHandler(NodeId, ExpectData[0], ExpectData[1]), delegate(byte[] responseData)
            {
                Result.ResponseData = GetACHandlerData(responseData);
                isResponseReceived = true;

                if (isCallbackReceived)
                    return base.SetCompleted();
                else
                    return base.SetHandled();
            }));

            return result;
        }
    }
}
