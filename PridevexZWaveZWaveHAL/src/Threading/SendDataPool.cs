/*
 * Sends data operations one at a time on a background thread and aborts any whose callback does
 * not arrive in time. Add hands one operation to the worker through the mOperation slot, using two
 * auto-reset events: the worker signals ready when idle, then waits for the go signal. Start must
 * run before Add, since Add blocks until the worker reports ready.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL.Operations;
using Pridevex.ZWave.ZWaveXml.Generated;


namespace Pridevex.ZWave.ZWaveHAL.Threading
{
    public class SendDataPool
    {
        private const TransmitOptions TX_OPTIONS = TransmitOptions.Ack | TransmitOptions.AutoRoute | TransmitOptions.Explore;

        private SendDataOperation mOperation;

        protected IController mController;
        protected LogManager mLogManager;
        protected XmlDataManager mXmlDataManager;

        private Thread mWorkerThread;
        private int mDelay;
        private int mTimeoutBeforeAbort = 5000;
        private int mTimeoutAfterAbort = 5000;
        public bool IsOpen { get { return mIsOpen; } }

        private bool mIsOpen = false;
        private bool mIsCancelled = false;
        private AutoResetEvent mSignal = new AutoResetEvent(false);
        private AutoResetEvent mReadySignal = new AutoResetEvent(false);
        private object locker = new object();
        private bool isNextAwaiting = false;

        public void Stop()
        {
            mIsCancelled = true;
            mOperation = null;
            mSignal.Set();
            if (IsOpen) mWorkerThread.Join();
        }

        public void Start(IController controller, LogManager logManager, XmlDataManager xmlDataManager)
        {
            // Reuses the delay and timeouts from the previous call, or the 5000 ms defaults.
            Start(controller, logManager, xmlDataManager, mDelay, mTimeoutBeforeAbort, mTimeoutAfterAbort);
        }

        public void Start(IController controller, LogManager logManager, XmlDataManager xmlDataManager, int delay, int timeoutBeforeAbort, int timeoutAfterAbort)
        {
            mController = controller;
            mLogManager = logManager;
            mXmlDataManager = xmlDataManager;

            mDelay = delay;
            mTimeoutAfterAbort = timeoutAfterAbort;
            mTimeoutBeforeAbort = timeoutBeforeAbort;

            // On a running pool only the stored settings change. On a new thread the slot is
            // emptied and the go signal set, so the worker's first wait passes, finds no operation
            // and loops back to signal ready.
            if (!mIsOpen)
            {
                mIsCancelled = false;
                mWorkerThread = new Thread(DoWork);
                mWorkerThread.IsBackground = true;
                mWorkerThread.Start();
                mOperation = null;
                mSignal.Set();
            }
        }
        

        public void Add(SendDataOperation operation) 
        {
            // The lock lets only one caller at a time wait for the worker. isNextAwaiting tells
            // the worker that a caller is queued, so it can stop waiting on a slow callback.
            lock (locker)
            {
                isNextAwaiting = true;
                mReadySignal.WaitOne();
                isNextAwaiting = false;

                mOperation = operation;
                mSignal.Set();
            }
        }

        private void DoWork()
        {
            mIsOpen = true;
            while (!mIsCancelled)
            {
                mReadySignal.Set();
                mSignal.WaitOne();
                SendDataOperation operation = mOperation;
                if (operation != null)
                {
                    mController.ExecuteActionAsync(operation);

                    bool waitAbort = true;

                    // The wait is cut into 10 slices; with mTimeoutBeforeAbort 5000, each slice
                    // waits 500 ms. If a slice times out while another Add is waiting, waiting
                    // stops and the operation is aborted. A callback in any slice ends the wait
                    // with no abort.
                    for (int i = 0; i < 10; i++)
                    {
                        if (!operation.WaitForCallbackSignal(mTimeoutBeforeAbort/10))
                        {
                            if (isNextAwaiting)
                            {
                                break;
                            }
                        }
                        else
                        {
                            waitAbort = false;
                            break;
                        }
                    }


                    // The abort is sent as its own operation. The original callback is then
                    // awaited for up to mTimeoutAfterAbort and logged if still missing, before the
                    // worker reports ready again.
                    if (waitAbort)
                    {
                        mLogManager.LogMessage(String.Format("Abort: {1:000} - {2}", operation.Result.State, operation.NodeId, GetCmdName(operation.Data)));
                        SendDataAbortOperation abortOperation = new SendDataAbortOperation(mLogManager);
                        mController.ExecuteActionAsync(abortOperation);

                        if (!operation.WaitForCallbackSignal(mTimeoutAfterAbort))
                        {
                            mLogManager.LogMessage(String.Format("Callback is missing: {1:000} - {2}", operation.Result.State, operation.NodeId, GetCmdName(operation.Data)));
                        }

                    }
                }
            }
            mIsOpen = false;
        }

        protected string GetCmdName(byte[] data)
        {
            string cmdName = "";
            if (data != null && (data.Length >= 2))
            {
                cmdName = mXmlDataManager.ToString(data);
            }
            else if (data != null && data.Length == 1 && data[0] == 0)
            {
                cmdName = "NOP";
            }

            return cmdName;
        }

    }
}
