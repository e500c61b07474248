using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// State of the Learn mode has changed
	/// </summary>
	public class LearnModeStatusChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The data sent with the event
		/// </summary>
		public Byte[] Data;

        /// <summary>
        /// Node indentification of the frame sender
        /// </summary>
        public Byte SourceNodeId;

        /// <summary>
        /// command type
        /// </summary>
        public CommandTypes CommandType;

		/// <summary>
		/// Learn mode status
		/// </summary>
        public LearnMode Status;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="sourceNodeId">Source node id</param>
        /// <param name="commandType">Command type</param>
        /// <param name="status">Status</param>
		public LearnModeStatusChangedEventArgs(Byte[] data, Byte sourceNodeId, CommandTypes commandType, LearnMode status)
		{
			// The array is kept as passed, so later changes by the caller show through to
			// handlers.
			Data = data;
            SourceNodeId = sourceNodeId;
            CommandType = commandType;
			Status = status;
		}
	}

    /// <summary>
    /// Event data for a change in a failed node's status.
    /// </summary>
    public class FailedNodeStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The data sent with the event
        /// </summary>
        public Byte[] Data;

        /// <summary>
        /// NodeId of the frame sender
        /// </summary>
        public Byte SourceNodeId;

        /// <summary>
        /// command type
        /// </summary>
        public CommandTypes CommandType;

        public FailedNodeStatus Status;

        /// <summary>
        /// Taken unchanged from the returnValue argument.
        /// </summary>
        public Boolean ReturnValue;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="sourceNodeId">Source node id</param>
        /// <param name="commandType">Command type</param>
        /// <param name="status">Status</param>
        /// <param name="returnValue">Return value</param>
        public FailedNodeStatusChangedEventArgs(Byte[] data, Byte sourceNodeId, CommandTypes commandType, FailedNodeStatus status, Boolean returnValue)
        {
            Data = data;
            SourceNodeId = sourceNodeId;
            CommandType = commandType;
            Status = status;
            ReturnValue = returnValue;
        }
    }

    /// <summary>
    /// Event data for a node status change, with the device information when the raiser supplies
    /// it.
    /// </summary>
    public class NodeStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// May be null if the raiser passes none; this constructor does no check.
        /// </summary>
        public IDeviceInfo DeviceInfo;

        /// <summary>
        /// The data sent with the event
        /// </summary>
        public Byte[] Data;

        /// <summary>
        /// NodeId of the frame sender
        /// </summary>
        public Byte SourceNodeId;

        /// <summary>
        /// command type
        /// </summary>
        public CommandTypes CommandType;

        public NodeStatuses Status;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="sourceNodeId">Source node id</param>
        /// <param name="commandType">Command type</param>
        /// <param name="status">Status</param>
        /// <param name="deviceInfo">Device information</param>
        public NodeStatusChangedEventArgs(Byte[] data, Byte sourceNodeId, CommandTypes commandType, NodeStatuses status, IDeviceInfo deviceInfo)
        {
            Data = data;
            SourceNodeId = sourceNodeId;
            CommandType = commandType;
            Status = status;
            DeviceInfo = deviceInfo;
        }

    }

	/// <summary>
	/// Exception was received
	/// </summary>
	public class ExceptionReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// The data sent with the event
		/// </summary>
		public Byte[] Data;

		/// <summary>
		/// Inner exception
		/// </summary>
		public Exception InnerException;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="innerException">Inner exception</param>
		public ExceptionReceivedEventArgs(Byte[] data, Exception innerException)
		{
			Data = data;
            InnerException = innerException;
		}
	}


    /// <summary>
    /// Data received event args
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// The data sent with the event
		/// </summary>
		public Byte[] Data;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="data">Data to send to the Handler during the event</param>
		public DataReceivedEventArgs(Byte[] data)
		{
			Data = data;
		}
	}

	/// <summary>
	/// Represents a frame received event. 
	/// </summary>
	public class FrameReceivedEventArgs : EventArgs
	{
		/// <summary>
		/// The data sent with the event
		/// </summary>
		public Byte[] Data;

        /// <summary>
        /// The IsACK flag in the frame.
        /// </summary>
        public bool IsACK;

        /// <summary>
        /// The CommandType in the frame. An index value for Command functions defined in ApplicationTypes and Serial API
        /// </summary>
        public Byte CommandType;

        /// <summary>
        /// The Packet data for both requests and responses determined by the length
        /// </summary>
        public Byte[] FrameBuffer;

		/// <summary>
		/// The constructor never sets this, so it stays false unless a caller assigns it
		/// afterwards.
		/// </summary>
		public Boolean IsSubstituted;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="isAck">The IsACK flag in the frame</param>
        /// <param name="commandType">The CommandType in the frame</param>
        /// <param name="frameBuffer">The packet data</param>
		public FrameReceivedEventArgs(Byte[] data, Boolean isAck, Byte commandType, Byte[] frameBuffer)
		{
			Data = data;
            IsACK = isAck;
            CommandType = commandType;
            FrameBuffer = frameBuffer;
		}
	}


    /// <summary>
    /// The progress changed event argument.
    /// </summary>
    public class ProgressChangedEventArgs
    {
        /// <summary>
        /// Does not derive from EventArgs. Nothing here checks that Current stays within 0..Total;
        /// for example, 3 of 10 steps is simply stored as given.
        /// </summary>
        private ProgressStatuses mProgressStatus;
        private int mCurrent;
        private int mTotal;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="status">Progresss Status.</param>
        /// <param name="current">Current Step in function performed.</param>
        /// <param name="total">Max Step in function performed.</param>
        public ProgressChangedEventArgs(ProgressStatuses status, int current, int total)
        {
            ProgressStatus = status;
            Current = current;
            Total = total;
        }

        /// <summary>
        /// Progress status.
        /// </summary>
        public ProgressStatuses ProgressStatus
        {
            get
            {
                return mProgressStatus;
            }

            set
            {
                mProgressStatus = value;
            }
        }

        /// <summary>
        /// Current step performed.
        /// </summary>
        public int Current
        {
            get
            {
                return mCurrent;
            }

            set
            {
                mCurrent = value;
            }
        }

        /// <summary>
        /// Maximum step the function is to perform.
        /// </summary>
        public int Total
        {
            get
            {
                return mTotal;
            }

            set
            {
                mTotal = value;
            }
        }
    }

    /// <summary>
    /// Response received event
    /// </summary>
    public class ResponseReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// The Packet data.
        /// </summary>
        public Byte[] Data;

        /// <summary>
        /// The CommandType. An index value for Command functions defined in ApplicationTypes and Serial API
        /// </summary>
        public Byte CommandType;

        /// <summary>
        /// The Packet data for both requests and responses.
        /// </summary>
        public Byte[] FrameBuffer;

        /// <summary>
        /// Unlike FrameReceivedEventArgs, this flag is set by the constructor.
        /// </summary>
        public Boolean IsSubstituted;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="data">Data to send to the Handler during the event</param>
        /// <param name="commandType">The CommandType in the frame</param>
        /// <param name="frameBuffer">The packet data</param>
        /// <param name="isSubstituted">Is substituted</param>
        public ResponseReceivedEventArgs(Byte[] data, Byte commandType, Byte[] frameBuffer, Boolean isSubstituted)
        {
            Data = data;
            CommandType = commandType;
            FrameBuffer = frameBuffer;
            IsSubstituted = isSubstituted;
        }
    }

   /// <summary>
   /// Serial Api Test event argument
   /// </summary>
    public class SerialApiTestEventArgs : EventArgs
    {
        /// <summary>
        /// is round report
        /// </summary>
        public bool IsRoundReport { get; private set; }

        /// <summary>
        /// Test command 
        /// </summary>
        public byte TestCommand { get; set; }

        /// <summary>
        /// Test state 
        /// </summary>
        public byte TestState { get; set; }

        /// <summary>
        /// Test node if
        /// </summary>
        public byte TestNodeId { get; set; }

        /// <summary>
        /// TxStatus
        /// </summary>
        public TransmitStatuses TxStatus { get; set; }

        /// <summary>
        /// Test count
        /// </summary>
        public int TestCount { get; set; }

        /// <summary>
        /// failed nodes
        /// </summary>
        public byte[] RoundFailedNodes { get; set; }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="testCommand">Test command</param>
        /// <param name="testState">Test state</param>
        /// <param name="testNodeId">Test node id</param>
        /// <param name="txStatus">TxStatus</param>
        /// <param name="testCount">Number of tests performed</param>
        public SerialApiTestEventArgs(Byte testCommand, Byte testState, Byte testNodeId, TransmitStatuses txStatus, Byte testCount)
        {
            // The per-node constructor leaves IsRoundReport false and RoundFailedNodes null. Its
            // byte testCount widens to int, so per-node counts never exceed 255.
            TestCommand = testCommand;
            TestState = testState;
            TestNodeId = testNodeId;
            TxStatus = txStatus;
            TestCount = testCount;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="testCommand">Test command</param>
        /// <param name="testState">Test state</param>
        /// <param name="testCount">Number of tests performed</param>
        /// <param name="failedNodes">Failed nodes</param>
        public SerialApiTestEventArgs(Byte testCommand, Byte testState, int testCount, byte[] failedNodes)
        {
            // Only this round-report constructor sets IsRoundReport; the private setter keeps
            // handlers from changing it. TestNodeId and TxStatus keep their defaults here.
            IsRoundReport = true;
            TestCommand = testCommand;
            TestState = testState;
            RoundFailedNodes = failedNodes;
            TestCount = testCount;
        }
    }


    /// <summary>
    /// Does not derive from EventArgs. It holds a previous and a new status as plain ints, and both
    /// stay writable after construction.
    /// </summary>
    public class StatusChangedArgs
    {
        private int mPrevStatusValue;
        private int mNewStatusValue;

        public StatusChangedArgs(int prevValue, int newValue)
        {
            mPrevStatusValue = prevValue;
            mNewStatusValue = newValue;
        }

        public int PrevStatusValue
        {
            get
            {
                return mPrevStatusValue;
            }

            set
            {
                mPrevStatusValue = value;
            }
        }

        public int NewStatusValue
        {
            get
            {
                return mNewStatusValue;
            }

            set
            {
                mNewStatusValue = value;
            }
        }
    }



    /// <summary>
    /// Unsolitited Frame Received Args (useful for event propagation to upper layers)
    /// </summary>
    public class UnsolititedFrameReceivedArgs : EventArgs
    {
		/// <summary>
		/// The data sent with the event
		/// </summary>
		public Byte[] Data;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="data">Data to send to the Handler during the event</param>
		public UnsolititedFrameReceivedArgs(Byte[] data)
		{
			// The array is kept as passed, not copied.
			Data = data;
		}
    }


    /// <summary>
    /// Represents the Application Controller Updated Event argument.
    /// Should be used for communication between the Application and the Network application controller layer.
    /// </summary>
    public class ControllerUpdatedEventArgs
    {
        /// <summary>
        /// Specifies the updated node, if status is _SucNodeId, NewNodeId, _DeleteDone, _AddDone
        /// </summary>
        public IDeviceInfo ChangedNode = null; //the changed node, if status is _SucNodeId, NewNodeId, _DeleteDone, _AddDone

        /// <summary>
        /// Notifies what has been updated in the application/network controller layer
        /// </summary>
        public ApplicationControllerUpdateStatuses ChangedStatus = ApplicationControllerUpdateStatuses.NONE;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="changedNode">Changed node</param>
        /// <param name="status">Status</param>
        public ControllerUpdatedEventArgs(IDeviceInfo changedNode, ApplicationControllerUpdateStatuses status)
        {
            //setup the input parameters
            ChangedNode = changedNode;
            // ChangedNode may be null for statuses that do not refer to a node; ChangedStatus
            // defaults to NONE only when no constructor value replaces it.
            ChangedStatus = status;
        }
    }
 
}
