using System;

namespace Pridevex.ZWave.ZWaveHAL
{
    /// <summary>
    /// This class holds action related data. It can be used to store parameters needed to execute a specific action. 
    /// </summary>
    public class QueueAction
    {
        private string mActionName;
        private Delegate mActionHandler;
        private string mProgressInfo;
        private bool mCanCancel;
        private byte mCommandType;
        private object[] mActionHandlerParameters = null;
        private int mWaitResponseTimeout;

        /// <summary>
        /// The constructor routes every argument through its property setter.
        /// </summary>
        public QueueAction(Delegate actionHandler, object[] actionHandlerParameters, string progressInfo, bool canCancel, byte commandType, string actionName,int waitResponseTimeout)
        {
            ActionHandler = actionHandler;
            ProgressInfo = progressInfo;
            CanCancel = canCancel;
            CommandType = commandType;
            ActionName = actionName;
            ActionHandlerParameters = actionHandlerParameters;
            WaitResponseTimeout = waitResponseTimeout;
        }

        /// <summary>
        /// Parameters passed to the action handler.
        /// </summary>
        public object[] ActionHandlerParameters
        {
            get { return mActionHandlerParameters; }
            set { mActionHandlerParameters = value; }
        }

        /// <summary>
        /// Description to display when the action is active on the UI.
        /// </summary>
        public string ActionName
        {
            get { return mActionName; }
            set { mActionName = value; }
        }

        /// <summary>
        /// Action callback.
        /// </summary>
        public Delegate ActionHandler
        {
            get { return mActionHandler; }
            set { mActionHandler = value; }
        }

        /// <summary>
        /// Text to display along with progress bar. 
        /// </summary>
        public string ProgressInfo
        {
            get { return mProgressInfo; }
            set { mProgressInfo = value; }
        }

        /// <summary>
        /// Whether the action can be cancelled.
        /// </summary>
        public bool CanCancel
        {
            get { return mCanCancel; }
            set { mCanCancel = value; }
        }

        /// <summary>
        /// This identifier will be used in the TX command to specify the related requested command value. 
        /// </summary>
        public byte CommandType
        {
            get { return mCommandType; }
            set { mCommandType = value; }
        }
        
        /// <summary>
        /// Response wait limit passed with the action; its unit is set by the code that consumes
        /// it.
        /// </summary>
        public int WaitResponseTimeout
        {
            get { return mWaitResponseTimeout; }
            set { mWaitResponseTimeout = value; }
        }
    }
}
