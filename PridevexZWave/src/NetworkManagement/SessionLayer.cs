using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;

namespace Pridevex.ZWave.NetworkManagement
{
    /// <summary>
    /// Requests to the Z-Wave chip and what comes back for them: the response frame with the same
    /// function id and the callback frames that echo the sequence number the request carried
    /// last. Frames nobody waits for are raised as UnsolicitedFrameReceived on their own thread,
    /// so a handler may itself execute requests.
    /// </summary>
    public partial class SessionLayer : ISessionLayer
    {
        private class PendingRequest
        {
            public byte FuncId;
            public bool ExpectResponse;
            public byte[] Response;
            public int CallbackSequence = -1;
            public Func<byte[], bool> CallbackHandler;
            public bool IsFinished;
            public bool IsCancelled;
            public readonly ManualResetEvent Signal = new ManualResetEvent(false);
        }

        private readonly TransportLayer mTransportLayer;
        private readonly FrameLayer mFrameLayer;
        private readonly List<PendingRequest> mPending = new List<PendingRequest>();
        private BlockingCollection<FrameReceivedEventArgs> mReceived;
        private BlockingCollection<FrameReceivedEventArgs> mUnsolicited;
        private readonly object mSequenceLock = new object();
        private byte mSequenceNumber;
        private int mResponseTimeoutMs = 5000;

        /// <summary>Request frames from the chip that answer no waiting request.</summary>
        public event EventHandler<FrameReceivedEventArgs> UnsolicitedFrameReceived;

        /// <summary>Every response frame from the chip.</summary>
        public event ResponseReceivedEventHandler ResponseReceived;

        /// <summary>The port failed while open.</summary>
        public event EventHandler<ExceptionReceivedEventArgs> ExceptionReceived;

        public SessionLayer()
        {
            mTransportLayer = new TransportLayer();
            mFrameLayer = new FrameLayer(mTransportLayer);
            mFrameLayer.FrameReceived += OnFrameReceived;
            mTransportLayer.ExceptionReceived += delegate(object sender, ExceptionReceivedEventArgs e)
            {
                if (ExceptionReceived != null) ExceptionReceived(this, e);
            };
        }

        public FrameLayer FrameLayer
        {
            get { return mFrameLayer; }
        }

        public string PortName
        {
            get { return mTransportLayer.PortName; }
        }

        public bool IsOpen
        {
            get { return mTransportLayer.IsOpen; }
        }

        /// <summary>How long a request waits for its response frame.</summary>
        public int ResponseTimeoutMs
        {
            get { return mResponseTimeoutMs; }
            set { mResponseTimeoutMs = value; }
        }

        /// <summary>
        /// Each read hands out the next number. Numbers run 2..255: 0 and 1 are the retVal values
        /// of response frames, so a callback matched by sequence number is never confused with a
        /// response to the same function.
        /// </summary>
        public byte SequenceNumber
        {
            get
            {
                lock (mSequenceLock)
                {
                    mSequenceNumber++;
                    if (mSequenceNumber < 2) mSequenceNumber = 2;
                    return mSequenceNumber;
                }
            }
        }

        public void Open(string portName)
        {
            Close();
            mReceived = new BlockingCollection<FrameReceivedEventArgs>();
            mUnsolicited = new BlockingCollection<FrameReceivedEventArgs>();
            StartWorker(mReceived, Dispatch, "SessionLayer dispatch");
            StartWorker(mUnsolicited, RaiseUnsolicited, "SessionLayer events");
            mTransportLayer.Open(portName);
        }

        public void Close()
        {
            mTransportLayer.Close();
            if (mReceived != null) mReceived.CompleteAdding();
            if (mUnsolicited != null) mUnsolicited.CompleteAdding();
            lock (mPending)
            {
                foreach (PendingRequest request in mPending)
                {
                    request.IsCancelled = true;
                    request.Signal.Set();
                }
                mPending.Clear();
            }
            ExpireActions();
        }

        private static void StartWorker(BlockingCollection<FrameReceivedEventArgs> queue, Action<FrameReceivedEventArgs> work, string name)
        {
            Thread thread = new Thread(delegate()
            {
                foreach (FrameReceivedEventArgs frame in queue.GetConsumingEnumerable())
                {
                    work(frame);
                }
            });
            thread.IsBackground = true;
            thread.Name = name;
            thread.Start();
        }

        /// <summary>Sends a request frame and does not wait for anything back.</summary>
        public void ExecuteNonRequest(byte funcId, byte[] param)
        {
            mFrameLayer.Send(FrameLayer.REQUEST, funcId, param);
        }

        /// <summary>
        /// Sends a request frame and returns the payload of the answer: the response frame with the
        /// same function id, or, for functions the chip answers only with a callback, the callback
        /// that echoes the last parameter byte (the sequence number). Returns null when no answer
        /// came within ResponseTimeoutMs.
        /// </summary>
        public byte[] ExecuteRequest(byte funcId, byte[] param)
        {
            PendingRequest request = new PendingRequest();
            request.FuncId = funcId;
            request.ExpectResponse = true;
            if (param != null && param.Length > 0)
            {
                request.CallbackSequence = param[param.Length - 1];
                request.CallbackHandler = delegate(byte[] data)
                {
                    request.Response = data;
                    return true;
                };
            }
            try
            {
                Execute(request, param, mResponseTimeoutMs);
            }
            catch (RequestTimeoutException)
            {
                return null;
            }
            return request.Response;
        }

        /// <summary>
        /// Sends a request whose last parameter byte is a sequence number and hands every callback
        /// frame echoing it to callbackHandler until that returns true. With expectResponse the
        /// response frame comes first; a response with retVal 0 (refused) ends the request at once.
        /// Returns the response payload (null without one, or when cancelled by StopRequest).
        /// Throws RequestTimeoutException when an answer does not come in time.
        /// </summary>
        public byte[] ExecuteRequest(byte funcId, byte[] param, bool expectResponse, Func<byte[], bool> callbackHandler, int callbackTimeoutMs)
        {
            PendingRequest request = new PendingRequest();
            request.FuncId = funcId;
            request.ExpectResponse = expectResponse;
            request.CallbackSequence = param[param.Length - 1];
            request.CallbackHandler = callbackHandler;
            Register(request);
            try
            {
                mFrameLayer.Send(FrameLayer.REQUEST, funcId, param);
                if (expectResponse)
                {
                    WaitFor(request, delegate { return request.Response != null; }, mResponseTimeoutMs, funcId);
                    if (request.IsCancelled || request.Response.Length == 0 || request.Response[0] == 0)
                    {
                        return request.Response;
                    }
                }
                WaitFor(request, delegate { return request.IsFinished; }, callbackTimeoutMs, funcId);
                return request.Response;
            }
            finally
            {
                Unregister(request);
            }
        }

        /// <summary>Ends every request of the function that is still waiting; its call returns.</summary>
        public void CancelRequest(byte funcId)
        {
            lock (mPending)
            {
                foreach (PendingRequest request in mPending)
                {
                    if (request.FuncId == funcId)
                    {
                        request.IsCancelled = true;
                        request.Signal.Set();
                    }
                }
            }
        }

        private void Execute(PendingRequest request, byte[] param, int timeoutMs)
        {
            Register(request);
            try
            {
                mFrameLayer.Send(FrameLayer.REQUEST, request.FuncId, param);
                WaitFor(request, delegate { return request.Response != null; }, timeoutMs, request.FuncId);
            }
            finally
            {
                Unregister(request);
            }
        }

        private void WaitFor(PendingRequest request, Func<bool> isDone, int timeoutMs, byte funcId)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!isDone() && !request.IsCancelled)
            {
                int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                if (left <= 0 || !request.Signal.WaitOne(left))
                {
                    if (isDone() || request.IsCancelled) break;
                    throw new RequestTimeoutException(string.Format("No answer to request 0x{0:X2} within {1} ms", funcId, timeoutMs));
                }
                request.Signal.Reset();
            }
        }

        private void Register(PendingRequest request)
        {
            lock (mPending) mPending.Add(request);
        }

        private void Unregister(PendingRequest request)
        {
            lock (mPending) mPending.Remove(request);
        }

        private void OnFrameReceived(object sender, FrameReceivedEventArgs e)
        {
            BlockingCollection<FrameReceivedEventArgs> queue = mReceived;
            if (queue != null && !queue.IsAddingCompleted)
            {
                queue.Add(e);
            }
        }

        /// <summary>
        /// Runs on the dispatch thread: answers waiting requests and actions, passes the rest on.
        /// </summary>
        private void Dispatch(FrameReceivedEventArgs frame)
        {
            bool isResponse = frame.FrameBuffer[2] == FrameLayer.RESPONSE;
            bool isHandled = false;
            lock (mPending)
            {
                foreach (PendingRequest request in mPending)
                {
                    if (request.FuncId != frame.CommandType || request.IsCancelled) continue;
                    if (isResponse)
                    {
                        if (request.ExpectResponse && request.Response == null)
                        {
                            request.Response = frame.Data;
                            request.Signal.Set();
                            isHandled = true;
                            break;
                        }
                    }
                    else if (!request.IsFinished && request.CallbackHandler != null && request.CallbackSequence >= 0
                        && frame.Data.Length > 0 && frame.Data[0] == request.CallbackSequence)
                    {
                        if (request.CallbackHandler(frame.Data))
                        {
                            request.IsFinished = true;
                        }
                        request.Signal.Set();
                        isHandled = true;
                        break;
                    }
                }
            }

            // Actions see every frame, but what they take is still raised below: an application
            // command a request waited for is news for the other listeners too.
            DispatchToActions(frame);

            if (isResponse)
            {
                if (ResponseReceived != null)
                {
                    ResponseReceived(this, new ResponseReceivedEventArgs(frame.Data, frame.CommandType, frame.FrameBuffer, false));
                }
            }
            else if (!isHandled && !mUnsolicited.IsAddingCompleted)
            {
                try { mUnsolicited.Add(frame); }
                catch (InvalidOperationException) { }
            }
        }

        private void RaiseUnsolicited(FrameReceivedEventArgs frame)
        {
            try
            {
                if (UnsolicitedFrameReceived != null)
                {
                    UnsolicitedFrameReceived(this, frame);
                }
            }
            catch (Exception ex)
            {
                if (ExceptionReceived != null)
                {
                    ExceptionReceived(this, new ExceptionReceivedEventArgs(frame.FrameBuffer, ex));
                }
            }
        }
    }
}
