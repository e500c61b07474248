using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.NetworkManagement;

namespace Pridevex.ZWave.Actions
{
    /// <summary>
    /// A request/response/callback exchange run by the session layer:
    /// 1. the session layer sets SessionLayer and calls Start(); when the returned result HasFrame
    ///    it sends that frame;
    /// 2. every frame received afterwards is offered to Handle(data) (data starts at the function
    ///    id) while IsCompleted is false; a non-null result means a handler took it, and when that
    ///    result HasFrame the frame is sent;
    /// 3. the action is done when IsCompleted: Result.State is Completed, Failed, Expired (no final
    ///    answer within TimeoutMs after Start) or InternalError. The completed signal is set then.
    /// </summary>
    public class ActionBase
    {
        public const int DEFAULT_TIMEOUT_MS = 15000;
        private const int EXPIRY_MARGIN_MS = 500;

        private readonly List<ActionHandler> mHandlers = new List<ActionHandler>();
        private readonly ActionResult mResult = new ActionResult();
        private readonly ManualResetEvent mCompletedSignal = new ManualResetEvent(false);
        private readonly object mLocker = new object();
        private bool mIsCompletedSignalClosed;
        private Timer mTimeoutTimer;
        private int mTimeoutMs = DEFAULT_TIMEOUT_MS;
        private System.DateTime mStartedAt;

        public IList<ActionHandler> Handlers
        {
            get { return mHandlers; }
        }

        public ActionResult Result
        {
            get { return mResult; }
        }

        public int TimeoutMs
        {
            get { return mTimeoutMs; }
            set { mTimeoutMs = value; }
        }

        /// <summary>
        /// The session layer running the action; set before Start.
        /// </summary>
        public ISessionLayer SessionLayer { get; set; }

        public bool IsCompleted
        {
            get { return IsFinal(mResult.State); }
        }

        private static bool IsFinal(ActionStates state)
        {
            return state == ActionStates.Completed || state == ActionStates.Failed
                || state == ActionStates.Expired || state == ActionStates.InternalError;
        }

        /// <summary>
        /// Starts the action and its timeout. Subclasses call this first and then return the
        /// frame to send with SetHandled(frameType, commandType, payload).
        /// </summary>
        public virtual ActionHandlerResult Start()
        {
            lock (mLocker)
            {
                if (!IsCompleted)
                {
                    mResult.State = ActionStates.Running;
                    mStartedAt = System.DateTime.UtcNow;
                    if (mTimeoutTimer != null)
                    {
                        mTimeoutTimer.Dispose();
                    }
                    mTimeoutTimer = new Timer(delegate(object state) { SetExpired(); }, null, mTimeoutMs, Timeout.Infinite);
                }
            }
            return new ActionHandlerResult(this, mResult.State);
        }

        /// <summary>
        /// Offers received data to the handlers; the first whose mask matches runs. Returns null
        /// when the action is done or no handler matches.
        /// </summary>
        public ActionHandlerResult Handle(byte[] data)
        {
            lock (mLocker)
            {
                if (IsCompleted)
                {
                    return null;
                }
                foreach (ActionHandler handler in mHandlers.ToArray())
                {
                    if (handler.IsMatch(data))
                    {
                        return handler.Action != null ? handler.Action(data) : SetHandled();
                    }
                }
            }
            return null;
        }

        protected ActionHandlerResult SetHandled()
        {
            return new ActionHandlerResult(this, mResult.State);
        }

        protected ActionHandlerResult SetHandled(FrameTypes frameType, CommandTypes commandType, byte[] payload)
        {
            return new ActionHandlerResult(this, mResult.State, frameType, commandType, payload);
        }

        protected ActionHandlerResult SetCompleted()
        {
            return Finish(ActionStates.Completed);
        }

        protected ActionHandlerResult SetFailed()
        {
            return Finish(ActionStates.Failed);
        }

        /// <summary>
        /// Ends the action as Expired unless it is done already (the timeout calls it; the session
        /// layer calls it when it drops the action, e.g. on close).
        /// </summary>
        public ActionHandlerResult SetExpired()
        {
            return Finish(ActionStates.Expired);
        }

        /// <summary>
        /// The first final state wins; later ones are ignored.
        /// </summary>
        private ActionHandlerResult Finish(ActionStates state)
        {
            lock (mLocker)
            {
                if (!IsCompleted)
                {
                    mResult.State = state;
                    if (mTimeoutTimer != null)
                    {
                        mTimeoutTimer.Dispose();
                        mTimeoutTimer = null;
                    }
                    if (!mIsCompletedSignalClosed)
                    {
                        mCompletedSignal.Set();
                    }
                }
                return new ActionHandlerResult(this, mResult.State);
            }
        }

        /// <summary>
        /// Waits up to TimeoutMs for the action to be done; when it was started meanwhile (it may
        /// wait in a queue first), also until its own timeout has passed. False when it is not done.
        /// </summary>
        public bool WaitForCompletedSignal()
        {
            if (mCompletedSignal.WaitOne(mTimeoutMs))
            {
                return true;
            }
            System.DateTime startedAt;
            lock (mLocker)
            {
                startedAt = mStartedAt;
            }
            if (startedAt != default(System.DateTime))
            {
                double remainingMs = (startedAt.AddMilliseconds(mTimeoutMs + EXPIRY_MARGIN_MS) - System.DateTime.UtcNow).TotalMilliseconds;
                if (remainingMs > 0)
                {
                    return mCompletedSignal.WaitOne((int)remainingMs);
                }
            }
            return IsCompleted;
        }

        public void CloseCompletedSignal()
        {
            lock (mLocker)
            {
                mIsCompletedSignalClosed = true;
                mCompletedSignal.Close();
            }
        }
    }
}
