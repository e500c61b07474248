/*
 * Builds a FUNC_ID_ZW_SEND_DATA request for one node and registers two reply handlers. A response
 * whose first data byte is 0 fails the operation with TxStatus Fail. The transmit callback tagged
 * with this request's txId completes it, taking TxStatus from its third byte. Both handlers set
 * CallbackSignal, so other code can wait on WaitForCallbackSignal. The lock and closed flag keep a
 * late handler from setting the event after CloseCallbackSignal.
 */
using System.Threading;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Parsers;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave.ZWaveHAL.Operations
{
    public class SendDataOperation : ActionBase
    {
        /// <summary>
        /// Auto-reset, so each Set releases at most one waiter.
        /// </summary>
        private AutoResetEvent mCallbackSignal = new AutoResetEvent(false);
        /// <summary>
        /// Set under the lock by CloseCallbackSignal; once true, SetCallbackSignal does nothing.
        /// </summary>
        private bool isCallbackSignalClosed = false;
        private object calbackSignalLocker = new object();

        protected AutoResetEvent CallbackSignal
        {
            get { return mCallbackSignal; }
            set { mCallbackSignal = value; }
        }

        TransmitStatuses mTxStatus;
        byte mNodeId;
        byte[] mData;
        TransmitOptions mTxOptions;
        LogManager mLogManager;

        public TransmitStatuses TxStatus
        {
            get { return mTxStatus; }
            set { mTxStatus = value; }
        }
        
        public byte NodeId
        {
            get { return mNodeId; }
            set { mNodeId = value; }
        }

        public byte[] Data
        {
            get { return mData; }
            set { mData = value; }
        }

        public TransmitOptions TxOptions
        {
            get { return mTxOptions; }
            set { mTxOptions = value; }
        }

        public LogManager LogManager
        {
            get
            {
                return mLogManager;
            }
            set
            {
                mLogManager = value;
            }
        }

        public SendDataOperation(LogManager logManager, byte nodeId, byte[] data, TransmitOptions txOptions)
        {
            this.LogManager = logManager;

            NodeId = nodeId;
            Data = data;
            TxOptions = txOptions;
        }

        /// <summary>
        /// Checking the flag and calling Set under the same lock as CloseCallbackSignal keeps a
        /// handler that fires after closing from touching a disposed handle.
        /// </summary>
        public void SetCallbackSignal()
        {
            lock (calbackSignalLocker)
                if (!isCallbackSignalClosed)
                    CallbackSignal.Set();
        }

        public void CloseCallbackSignal()
        {
            lock (calbackSignalLocker)
            {
                CallbackSignal.Close();
                isCallbackSignalClosed = true;
            }
        }

        /// <summary>
        /// Returns false if the timeout passes without a signal.
        /// </summary>
        public bool WaitForCallbackSignal(int timeoutMs)
        {
            return CallbackSignal.WaitOne(timeoutMs);
        }
        public bool WaitForCallbackSignal()
        {
            // Uses the operation's own TimeoutMs.
            return WaitForCallbackSignal(TimeoutMs);
        }

        public override ActionHandlerResult Start()
        {
            ActionHandlerResult result = base.Start();

            // The sequence number is written into the frame and is also the key the callback
            // handler matches, pairing this request with its own callback.
            byte txId = SessionLayer.SequenceNumber;
            byte dataLength = (byte) Data.Length;

            // Frame layout is node, length, payload, options, txId. For node 5 and payload { 0x20,
            // 0x01, 0xFF } it is [5, 3, 0x20, 0x01, 0xFF, options, txId], 3 + 4 = 7 bytes.
            byte[] data = new byte[dataLength + 4];
            data[0] = NodeId;
            data[1] = dataLength;
            System.Array.Copy(Data, 0, data, 2, dataLength);
            data[2 + dataLength] = (byte)TxOptions;
            data[3 + dataLength] = txId;

            result = SetHandled(
                FrameTypes.REQUEST,
                CommandTypes.FUNC_ID_ZW_SEND_DATA,
                data);

            //source-node does not acknowledge request
            Handlers.Add(new ActionHandler(
                            new ByteIndex[]
                            {
                                new ByteIndex(CommandTypes.FUNC_ID_ZW_SEND_DATA),
                                new ByteIndex(0)
                            },
                            delegate(byte[] responseData)
                            {
                                // Releases waiters before the operation is marked failed, so a
                                // waiter is not left waiting for a callback that cannot arrive.
                                SetCallbackSignal();
                                TxStatus = TransmitStatuses.Fail;
                                return SetFailed();
                            }));

            //Application transmission callback -- waits to receive callback for prevoysly sent data
            Handlers.Add(new ActionHandler(
                new ByteIndex[]
                { 
                    new ByteIndex(CommandTypes.FUNC_ID_ZW_SEND_DATA),
                    new ByteIndex(txId)
                },
                delegate(byte[] responseData)
                {
                    SetCallbackSignal();
                    if (responseData != null && responseData.Length > 2)
                    {
                        // The third byte of the callback is read as the transmit status; a shorter
                        // callback leaves TxStatus as it was but still completes the operation.
                        TxStatus = (TransmitStatuses)responseData[2];
                    }
                    return SetCompleted();
                }));

            return result;
        }
    }
}
