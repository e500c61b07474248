/*
 * Carries out network management actions on a Z-Wave controller (inclusion, exclusion, learn mode,
 * failed-node handling and SUC setup) and answers some incoming application commands. Most public
 * actions follow one pattern: open the controller if it is disconnected, call the controller
 * operation, register any exception with mExceptionManager instead of throwing, and log the
 * outcome. The inclusion actions share a sequence: a virtual hook that can cancel, a snapshot of
 * existing node ids, the blocking controller call, merging protocol info into the returned node,
 * recording its command classes in CommandClassesStore, a second virtual hook, and finally the
 * NodeAdded event. Z-Wave Plus nodes also get their role type read, a lifeline association to the
 * controller and, for one role type, a wake-up interval. The fields mBasicValue and newId carry
 * state from an incoming command or event to a later read.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using Pridevex.ZWave;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.ZWaveXml;
using Pridevex.ZWave.ZWaveXml.Generated;

using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveHAL.Operations;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    /// <summary>
    /// NodesViewActions
    /// </summary>
    public class NodesViewActions : ActionsHAL
    {
        /// <summary>
        /// Holds the callback invoked when a wake-up notification arrives; while it is null,
        /// notifications are ignored.
        /// </summary>
        private ExecuteQueueCommandDelegate mExecuteQueueCommandCallback ;
        /// <summary>
        /// Receives the id of the node that woke up and whether a Wake Up No More Information frame
        /// should follow; the handler passes false for broadcast notifications and true otherwise.
        /// </summary>
        public delegate void ExecuteQueueCommandDelegate(byte sourceNodeId, bool isWakeUpNoMoreInformationFrameNeeded);
        public ExecuteQueueCommandDelegate ExecuteQueueCommandCallback
        {
            get { return this.mExecuteQueueCommandCallback; }
            set
            {
                this.mExecuteQueueCommandCallback = value;
            }
        }

        // Data for application command handler
        private byte mBasicValue = (byte)0;

        /// <summary>
        /// Raised by NodeInfoAction, with the updated device as sender, after that device's command
        /// classes are refreshed.
        /// </summary>
        public event EventHandler ItemChanged;
        /// <summary>
        /// Raised by each inclusion and replace action once a node has been set up, carrying that
        /// node.
        /// </summary>
        public event EventHandler<NodeEventArgs> NodeAdded;

        /// <summary>
        /// Id reported by the last learn mode status event; SetLearnModeAction resets it to 0
        /// before each run and reads it afterwards, so 0 means no event arrived.
        /// </summary>
        byte newId = (byte)0;

        /// <summary>
        /// Used by ZWavePlusSetup; SetWakeUpInterval multiplies it by 60, so 5 becomes 300 seconds.
        /// </summary>
        private int ZWAVEPLUS_WAKE_UP_INTERVAL = 5; // Base unit is minute

        #region Virtual Methods

        /// <summary>
        /// Dispatches on command class, then on command key; commands of any other class, and
        /// unmatched keys inside a handled class, are ignored silently.
        /// </summary>
        public override void ProcessApplicationCommandHandler(IController controller, DeviceAppCommandHandlerEventArgs args)
        {
            // Replies mirror the incoming frame: if it arrived substituted, the reply requires
            // substitution; otherwise the mode stays Undefined and the send layer decides.
            SubstituteModes substituteMode = SubstituteModes.Undefined;
            if (args.IsSubstituted) substituteMode = SubstituteModes.Required;

            if (args.CommandClassKey == COMMAND_CLASS_WAKE_UP.ID)
            {
                if (args.CommandKey == COMMAND_CLASS_WAKE_UP.WAKE_UP_NOTIFICATION.ID)
                {
                    // Without a registered callback the notification is dropped and no queued
                    // commands are run.
                    if (this.ExecuteQueueCommandCallback != null)
                    {
                        // A broadcast notification passes false, so no No More Information frame
                        // is requested; a node-addressed one passes true.
                        if (args.IsBroadcast)
                        {
                            this.ExecuteQueueCommandCallback(args.SourceNodeId, false);
                        }
                        else
                        {
                            this.ExecuteQueueCommandCallback(args.SourceNodeId, true);
                        }
                    }
                }
                else if (args.CommandKey == COMMAND_CLASS_WAKE_UP.WAKE_UP_INTERVAL_REPORT.ID)
                {
                    // Send wake_up_no_more_information to go-to-sleep.
                    this.SendCommand(controller, args.SourceNodeId, new COMMAND_CLASS_WAKE_UP.WAKE_UP_NO_MORE_INFORMATION(), SubstituteModes.NotRequired);
                }
            }
            else if (args.CommandClassKey == COMMAND_CLASS_BASIC.ID)
            {
                if (args.CommandKey == COMMAND_CLASS_BASIC.BASIC_SET.ID)
                {
                    // An empty payload leaves the stored value unchanged rather than throwing.
                    if (args.CommandBuffer.Length > 0)
                    {
                        // Stored so that a later BASIC_GET from any node reports the last value
                        // set; for example, a set of 0x63 followed by a get returns 0x63.
                        this.mBasicValue = args.CommandBuffer[0];
                    }
                }
                else if (args.CommandKey == COMMAND_CLASS_BASIC.BASIC_GET.ID)
                {
                    // Replies with the value from the most recent BASIC_SET, or 0 if none has been
                    // received.
                    COMMAND_CLASS_BASIC.BASIC_REPORT report = new COMMAND_CLASS_BASIC.BASIC_REPORT();
                    report.value = this.mBasicValue;
                    this.SendCommand(controller, args.SourceNodeId, report, substituteMode);
                }
            }
            else if (args.CommandClassKey == COMMAND_CLASS_CONTROLLER_REPLICATION.ID)
            {
                // Any command of the replication class, whatever its key, triggers the completion
                // reply. It runs on a thread-pool thread, so the handler returns at once while
                // SendReplicationReceiveComplete waits 300 ms.
                SendReplicationReceiveCompleteDelegate receiveComplete = new SendReplicationReceiveCompleteDelegate(SendReplicationReceiveComplete);
                // The delegate itself is passed as state so the callback can call EndInvoke on the
                // same instance.
                receiveComplete.BeginInvoke(controller, new AsyncCallback(SendReplicationReceiveCompleteCallback), receiveComplete);
            }
            else if (args.CommandClassKey == COMMAND_CLASS_VERSION.ID)
            {
                if (args.CommandKey == COMMAND_CLASS_VERSION.VERSION_GET.ID)
                {
                    // Fills the report from controller.Version, so the values are whatever that
                    // object currently holds.
                    COMMAND_CLASS_VERSION.VERSION_REPORT report = new COMMAND_CLASS_VERSION.VERSION_REPORT();

                    report.zWaveLibraryType = (byte)controller.Version.Library;
                    report.zWaveProtocolVersion = controller.Version.ZWaveProtocolVersion;
                    report.zWaveProtocolSubVersion = controller.Version.ZWaveProtocolSubVersion;
                    report.applicationVersion = controller.Version.ZWaveApplicationVersion;
                    report.applicationSubVersion = controller.Version.ZWaveApplicationSubVersion;

                    this.SendCommand(controller, args.SourceNodeId, report, substituteMode);
                }
                else if (args.CommandKey == COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_GET.ID)
                {
                    // A request without the command class byte gets no reply.
                    if (args.CommandBuffer.Length > 0)
                    {
                        byte commandClassId = args.CommandBuffer[0];

                        COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_REPORT report = new COMMAND_CLASS_VERSION.VERSION_COMMAND_CLASS_REPORT();
                        report.requestedCommandClass = commandClassId;

                        // Only support is checked: a supported class is always reported as version
                        // 1, and an unsupported one keeps the report's default version.
                        if (controller.CommandClassesStore.IsSupported(controller.Id, commandClassId))
                        {
                            // Supported command class
                            report.commandClassVersion = 1;
                        }
                        this.SendCommand(controller, args.SourceNodeId, report, substituteMode);
                    }
                }
            }
        }

        /// <summary>
        /// Completes the asynchronous replication call. EndInvoke rethrows any exception from
        /// SendReplicationReceiveComplete, and only RequestTimeoutException is caught here.
        /// </summary>
        private void SendReplicationReceiveCompleteCallback(IAsyncResult asyncResult)
        {
            SendReplicationReceiveCompleteDelegate invoker = (SendReplicationReceiveCompleteDelegate)asyncResult.AsyncState;

            try
            {
                invoker.EndInvoke(asyncResult);
            }
            catch (RequestTimeoutException)
            {
                // Do nothing.
            }
        }

        #endregion

        #region NodesViewActions

        /// <summary>
        /// The logging, exception registry and entry point services used throughout come from the
        /// base class via entryPoint.
        /// </summary>
        public NodesViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }

        #endregion

        #region Actions

        /// <summary>
        /// Signature used with BeginInvoke to run SendReplicationReceiveComplete off the calling
        /// thread.
        /// </summary>
        delegate void SendReplicationReceiveCompleteDelegate(IController controller);

        /// <summary>
        /// Runs a controller shift: the controller-change request is started and then stopped, and
        /// a returned node is completed like a newly included one. Returns that node, or null when
        /// the hook cancels, nothing was learned, or the start call threw.
        /// </summary>
        public IDeviceInfo ShiftControllerAction(IController controller)
        {
            // Because this is assigned before the later steps, an exception after the controller
            // change still returns the node, even though setup or the NodeAdded event may not have
            // run.
            IDeviceInfo includedNode = null;

            try
            {
                // Each action opens the controller's own serial port only when it is disconnected;
                // an open that throws is registered like any other failure.
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                // Returning inside try, with no finally, means nothing is stopped or cleaned up
                // when the hook cancels.
                if (!AddNodeCustomActionBefore(controller)) return null;

                mLogManager.LogMessage("Shift Controller started...");

                // Get current node ids from controller
                List<byte> nodeIds = controller.GetNodeIds();

                // Prepare to learn new node
                includedNode = controller.ControllerChange(ControllerChangeMode.Start);

                // Close last operation if necessary
                controller.StopRequest((byte)CommandTypes.CmdZWaveControllerChange);

                // Null means no node took part; the change request is stopped again in both
                // branches.
                if (includedNode != null)
                {
                    // Check if we learn new node
                    IDeviceInfo protocolInfoNode = controller.GetProtocolInfo(includedNode.Id, false);

                    // Only these three fields are taken from protocol info; Basic, Generic,
                    // Specific and the command class list stay as returned by the change request.
                    includedNode.Capability = protocolInfoNode.Capability;
                    includedNode.Security = protocolInfoNode.Security;
                    includedNode.Reserved = protocolInfoNode.Reserved;

                    // Every supported class is recorded under the node id so that later
                    // IsSupported checks, such as those in AddNodeGetRoleType and
                    // SendSwitchOnOffAction, can see it.
                    if (includedNode.SupportedCommandClasses != null)
                    {
                        foreach (byte commandClassKey in includedNode.SupportedCommandClasses)
                        {
                            controller.CommandClassesStore.Store(includedNode.Id, commandClassKey);
                        }
                    }

                    controller.StopRequest((byte)CommandTypes.CmdZWaveControllerChange);

                    // Set parameters (wake up interval & lifeline) for newly included node
                    AddNodeCustomActionAfter(includedNode, nodeIds);

                    // The event is raised synchronously on the calling thread after setup; a
                    // handler that throws is caught below and registered like a controller error.
                    if (this.NodeAdded != null)
                    {
                        NodeAdded(this, new NodeEventArgs(includedNode));
                    }
                }
                else
                {
                    controller.StopRequest((byte)CommandTypes.CmdZWaveControllerChange);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded, not thrown, so callers learn of a failure only through
                // the return value.
                mExceptionManager.RegisterException(ex);
            }

            return includedNode;
        }

        /// <summary>
        /// Resets the controller to defaults and wipes the locally stored command class and role
        /// type data, so per-node entries from the old network do not survive. CustomReset lets the
        /// entry point clear its own state, and GetVersion re-reads version data afterwards. The
        /// steps stop at the first exception, which is registered.
        /// </summary>
        public void ResetControllerAction(IController controller)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.SetDefault();
                controller.CommandClassesStore.ClearEEPROMData();
                controller.RoleTypesStore.ClearEEPROMData();
                mEntryPointHAL.CustomReset();
                controller.GetVersion();
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Asks the controller for a network update; failures are only registered, and no result is
        /// returned.
        /// </summary>
        public void RequestNetworkUpdateAction(IController controller)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                controller.RequestNetworkUpdate();
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Hook called before learn mode with Disabled as the mode and the controller's current id;
        /// it does nothing here.
        /// </summary>
        protected virtual void SetLearnModeCustomActionBefore(LearnMode lmode, byte nodeId)
        {
        }

        /// <summary>
        /// Hook called after learn mode with the resulting mode and the id captured by the status
        /// event, or 0 if none arrived.
        /// </summary>
        protected virtual void SetLearnModeCustomActionAfter(LearnMode lmode, byte newNodeId)
        {
        }

        /// <summary>
        /// Puts the controller into learn mode and returns the resulting mode, or Disabled when an
        /// exception occurs before SetLearnMode returns.
        /// </summary>
        public LearnMode SetLearnModeAction(IController controller)
        {
            LearnMode lmode = LearnMode.Disabled;

            try
            {
                SetLearnModeCustomActionBefore(lmode, controller.Id);
                // Reset before subscribing so that an id from an earlier run cannot leak into this
                // one.
                newId = 0;
                // Subscribed before opening the port and before SetLearnMode, so no status event
                // raised during the call is missed.
                controller.LearnModeStatusChanged += new LearnModeStatusChangedEventHandler(controller_LearnModeStatusChanged);
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                lmode = controller.SetLearnMode(true);
                SetLearnModeCustomActionAfter(lmode, newId);
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
            finally
            {
                // Removing a new delegate works because delegates with the same target and method
                // compare equal. The handler added above is therefore detached, even after an
                // exception.
                controller.LearnModeStatusChanged -= new LearnModeStatusChangedEventHandler(controller_LearnModeStatusChanged);
            }

            return lmode;
        }

        /// <summary>
        /// Records the node id from each status event; when several events arrive, only the last
        /// one is kept.
        /// </summary>
        void controller_LearnModeStatusChanged(LearnModeStatusChangedEventArgs args)
        {
            newId = args.SourceNodeId;
        }

        /// <summary>
        /// Network-wide variant of AddNodeAction; apart from the controller call and the extra id
        /// check, the sequence matches it step for step.
        /// </summary>
        public IDeviceInfo NetworkWideInclusionAction(IController controller)
        {
            IDeviceInfo includedNode = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (!AddNodeCustomActionBefore(controller)) return null;

                // Get current node ids from controller
                List<byte> nodeIds = controller.GetNodeIds();

                // Add node to network wide (command is blocking and returns the new node on success)
                includedNode = controller.AddNodeToNetworkWide();

                // A node with id 0 counts as no inclusion: only NodeAddedProtocolDone is called,
                // but the object is still returned to the caller.
                if ((includedNode != null) && (includedNode.Id != 0x00))
                {
                    // Check if we add a new node
                    IDeviceInfo protocolInfoNode = controller.GetProtocolInfo(includedNode.Id, false);

                    includedNode.Capability = protocolInfoNode.Capability;
                    includedNode.Security = protocolInfoNode.Security;
                    includedNode.Reserved = protocolInfoNode.Reserved;

                    if (includedNode.SupportedCommandClasses != null)
                    {
                        foreach (byte commandClassKey in includedNode.SupportedCommandClasses)
                        {
                            controller.CommandClassesStore.Store(includedNode.Id, commandClassKey);
                        }
                    }
                    // Tells the controller that protocol-level inclusion is finished; it is called
                    // in both branches, so the add operation is closed either way.
                    controller.NodeAddedProtocolDone();

                    // Set parameters (wake up interval & lifeline) for newly included node
                    AddNodeCustomActionAfter(includedNode, nodeIds);
                    // Runs after the custom hook, so role type and Z-Wave Plus lifeline setup come
                    // last, just before the event.
                    AddNodeGetRoleType(controller, includedNode);

                    if (this.NodeAdded != null)
                    {
                        NodeAdded(this, new NodeEventArgs(includedNode));
                    }
                }
                else
                {
                    controller.NodeAddedProtocolDone();
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            return includedNode;
        }

        /// <summary>
        /// Creates a new primary controller through the create-new-primary request, stopping it
        /// before and after setup as ShiftControllerAction does. The hook receives null for the
        /// previous node ids, and no role type is fetched.
        /// </summary>
        public IDeviceInfo CreateNewPrimaryAction(IController controller)
        {
            IDeviceInfo includedNode = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (!AddNodeCustomActionBefore(controller)) return null;

                mLogManager.LogMessage("Create New Primary started...");

                // Set new node to add node mode
                includedNode = controller.CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode.Start);

                // Close last operation if necessary
                controller.StopRequest((byte)CommandTypes.CmdZWaveCreateNewPrimary);

                if (includedNode != null)
                {
                    // Check if we add a new node
                    IDeviceInfo protocolInfoNode = controller.GetProtocolInfo(includedNode.Id, false);

                    includedNode.Capability = protocolInfoNode.Capability;
                    includedNode.Security = protocolInfoNode.Security;
                    includedNode.Reserved = protocolInfoNode.Reserved;

                    if (includedNode.SupportedCommandClasses != null)
                    {
                        foreach (byte commandClassKey in includedNode.SupportedCommandClasses)
                        {
                            controller.CommandClassesStore.Store(includedNode.Id, commandClassKey);
                        }

                    }

                    // Close the add mode
                    controller.StopRequest((byte)CommandTypes.CmdZWaveCreateNewPrimary);

                    // Set parameters (wake up interval & lifeline) for newly included node
                    AddNodeCustomActionAfter(includedNode, null);

                    if (this.NodeAdded != null)
                    {
                        NodeAdded(this, new NodeEventArgs(includedNode));
                    }
                }
                else
                {
                    controller.StopRequest((byte)CommandTypes.CmdZWaveCreateNewPrimary);
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            return includedNode;
        }

        /// <summary>
        /// Standard inclusion: snapshot the existing ids, block on AddNodeToNetwork, then complete
        /// the node and announce it. Returns null when cancelled, when no node was added, or when
        /// AddNodeToNetwork throws.
        /// </summary>
        public IDeviceInfo AddNodeAction(IController controller)
        {
            IDeviceInfo includedNode = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (!AddNodeCustomActionBefore(controller)) return null;

                mLogManager.LogMessage("Add Node to network started...");

                // Get current node ids from controller
                List<byte> nodeIds = controller.GetNodeIds();

                // Unlike the network-wide variant, a returned node with id 0 is not filtered out
                // here.
                includedNode = controller.AddNodeToNetwork();

                if (includedNode != null)
                {
                    // Check if we add a new node
                    IDeviceInfo protocolInfoNode = controller.GetProtocolInfo(includedNode.Id, false);

                    includedNode.Capability = protocolInfoNode.Capability;
                    includedNode.Security = protocolInfoNode.Security;
                    includedNode.Reserved = protocolInfoNode.Reserved;

                    if (includedNode.SupportedCommandClasses != null)
                    {
                        foreach (byte commandClassKey in includedNode.SupportedCommandClasses)
                        {
                            controller.CommandClassesStore.Store(includedNode.Id, commandClassKey);
                        }
                    }
                    controller.NodeAddedProtocolDone();

                    // Set parameters (wake up interval & lifeline) for newly included node
                    AddNodeCustomActionAfter(includedNode, nodeIds);
                    AddNodeGetRoleType(controller, includedNode);

                    if (this.NodeAdded != null)
                    {
                        NodeAdded(this, new NodeEventArgs(includedNode));
                    }
                }
                else
                {
                    controller.NodeAddedProtocolDone();
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            return includedNode;
        }

        /// <summary>
        /// Sets node.RoleType and the RoleTypesStore entry from a ZWAVEPLUS_INFO request. The role
        /// type stays Undefined when the class is not recorded as supported, the request fails, or
        /// the reply is short.
        /// </summary>
        public void AddNodeGetRoleType(IController controller, IDeviceInfo node)
        {
            // Reset first, so a node whose query fails never keeps an earlier role type.
            node.RoleType = RoleTypes.Undefined;
            if (controller.CommandClassesStore != null && controller.CommandClassesStore.IsSupported(node.Id, COMMAND_CLASS_ZWAVEPLUS_INFO.ID))
            {
                RequestDataOperation requestDataOp = new RequestDataOperation(mLogManager, node.Id, new COMMAND_CLASS_ZWAVEPLUS_INFO.ZWAVEPLUS_INFO_GET(), TransmitOptions.TransmitOptionAutoRoute | TransmitOptions.TransmitOptionAutoRouteExplore | TransmitOptions.TransmitOptionAck, new COMMAND_CLASS_ZWAVEPLUS_INFO.ZWAVEPLUS_INFO_REPORT());
                // Allows up to 10 seconds for the report before the request counts as failed.
                requestDataOp.TimeoutMs = 10000;

                ActionResult result = mEntryPointHAL.Execute(requestDataOp);
                if (result.State == ActionStates.Success)
                {
                    // At least five bytes are required even though only the byte at index 3 is
                    // read; a shorter reply is ignored.
                    if(result.ResponseData != null && result.ResponseData.Length >= 5)
                    {
                        node.RoleType = (RoleTypes)result.ResponseData [3];
                        controller.RoleTypesStore.Store(node.Id, result.ResponseData [3]);

						// Lifeline and wake-up setup happen only after a role type has been
						// stored.
						ZWavePlusSetup(controller, node);
                    }
                }
            }
        }

		/// <summary>
		/// Gives a node with a known role type a lifeline association to the controller. For
		/// SlaveRoutingSensor nodes only, it also sets the default wake-up interval, pointing at
		/// the controller.
		/// </summary>
		public void ZWavePlusSetup(IController controller, IDeviceInfo node)
		{
			if (node.RoleType != RoleTypes.Undefined)
			{
				// Setup associativity according to the specification
				AssociativeGroup assocGroup = new AssociativeGroup(null);
				assocGroup.DeviceIds.Add(controller.Id); // only controller id
				assocGroup.GroupId = 0x01; // Lifeline

				// Group 1 is associated with the controller id alone, and return routes are
				// requested, so a routing slave gets a route back to the controller.
				CreateAssociation(controller, node, assocGroup.GroupId, new List<byte> { controller.Id }, true);

				// Setup wake up non-listening nodes
				// FLIRS nodes have interval fixed and default wake up interval does not apply. Also FLIRS nodes are
				// not allowed to broadcast, so the is the only way to configure them.
				// Non-listening nodes and Installer Nodes (Sensor FLIRS) can broadcast
				if (node.RoleType == RoleTypes.SlaveRoutingSensor)
				{
					// Configure interval (controller as target)
					SetWakeUpInterval(ZWAVEPLUS_WAKE_UP_INTERVAL, controller, node);
				}
			}
		}

        /// <summary>
        /// Sends ASSOCIATION_SET for one group on the selected device; the send result is not
        /// checked.
        /// </summary>
        private void CreateAssociation(IController controller, IDeviceInfo selectedDevice, byte groupId, List<byte> destDevices, bool assignReturnRoute)
        {
            // Return routes are rebuilt only when asked and only for routing slaves:
            // old ones are deleted, then one route is assigned per destination.
            if (assignReturnRoute && selectedDevice.Basic == BASIC_TYPE_ROUTING_SLAVE)
            {
                // All of the device's return routes are deleted before new ones are assigned, so
                // the set afterwards matches destDevices exactly.
                controller.DeleteReturnRoute(selectedDevice.Id);

                foreach (byte deviceId in destDevices)
                {
                    controller.AssignReturnRoute(selectedDevice.Id, deviceId);
                }
            }

            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_SET assocSet = new COMMAND_CLASS_ASSOCIATION.ASSOCIATION_SET();

            assocSet.groupingIdentifier = groupId;
            // Copied, so the command does not share the caller's list.
            assocSet.nodeId = new List<byte>(destDevices);
            this.SendCommand(controller, selectedDevice.Id, assocSet, SubstituteModes.Undefined);
        }

        /// <summary>
        /// Hook run before each inclusion or replace; returning false makes the action return null
        /// before any controller request. Always true here.
        /// </summary>
        protected virtual bool AddNodeCustomActionBefore(IController controller)
        {
            return true;
        }

        /// <summary>
        /// Actions done after a new node is added to the network
        /// </summary>
        /// <param name="node">Included node</param>
        /// <param name="includedNodes">Node ids known by the controller before the inclusion</param>
        /// <returns>Returns false if an operation failed, and the include should be stopped</returns>
        protected virtual bool AddNodeCustomActionAfter(IDeviceInfo node, List<byte> includedNodes)
        {
            // Default does nothing and reports false.
            return false;
        }

        /// <summary>
        /// Runs exclusion and returns the removed node's id, or 0 when no node was removed or an
        /// exception occurred; 0 cannot tell these two cases apart.
        /// </summary>
        public byte RemoveNodeAction(IController controller)
        {
            IDeviceInfo excludedNode = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                excludedNode = controller.RemoveNodeFromNetwork();
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            // Checked outside the try, so both a failure and an exception lead to the failure log
            // line.
            if (excludedNode != null)
            {
                mLogManager.LogMessage("Node removed from the network...");
                return excludedNode.Id;
            }

            mLogManager.LogMessage("Remove Node from the network failed...");
            return (byte)0;
        }


        /// <summary>
        /// Requests node information for nodeId and copies the result into the caller's device
        /// object. That object is returned whether or not the request succeeded, and nodeInfo
        /// itself is discarded.
        /// </summary>
        public IDeviceInfo NodeInfoAction(IController controller, byte nodeId, IDeviceInfo device)
        {
            IDeviceInfo nodeInfo = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }
                nodeInfo = controller.RequestNodeInfo(nodeId);
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            if (nodeInfo != null)
            {
                // Without a command class list, nothing in device changes and ItemChanged is not
                // raised, although the success message is still logged.
                if (nodeInfo.SupportedCommandClasses != null)
                {
                    // Update basic, generic, specific
                    device.Basic = nodeInfo.Basic;
                    device.Generic = nodeInfo.Generic;
                    device.Specific = nodeInfo.Specific;

                    foreach (byte commandClassKey in nodeInfo.SupportedCommandClasses)
                    {
                        // Stored under nodeInfo.Id, the id in the reply, rather than under the
                        // device's own id.
                        controller.CommandClassesStore.Store(nodeInfo.Id, commandClassKey);
                    }

                    device.SupportedCommandClasses = nodeInfo.SupportedCommandClasses;

					// Security-capable nodes get the extra hook, which does nothing here; it runs
					// after the command classes are stored, so an override can rely on them.
					if (Array.IndexOf(device.SupportedCommandClasses, COMMAND_CLASS_SECURITY.ID) > -1)
					{
						NodeInfoCustomAction(controller, device);
					}
                    // Raised with the device as sender so listeners can refresh that single item.
                    if (ItemChanged != null)
                    {
                        ItemChanged(device, EventArgs.Empty);
                    }
                }
                mLogManager.LogMessage("Request Node information from the network...");
            }
            else
            {
                mLogManager.LogMessage("Request Node information from the network failed...");
            }

            return device;
        }

        /// <summary>
        /// Empty by default; NodeInfoAction calls it only for nodes listing the security class.
        /// </summary>
        protected virtual void NodeInfoCustomAction(IController controller, IDeviceInfo device)
        {
        }

        /// <summary>
        /// Sends WAKE_UP_INTERVAL_SET with the controller as receiver. The interval arrives in
        /// minutes and goes out as three big-endian bytes of seconds: 5 minutes becomes 300 =
        /// 0x00012C, sent as {0x00, 0x01, 0x2C}.
        /// </summary>
        private void SetWakeUpInterval(int wakeUpInterval, IController controller, IDeviceInfo device)
        {
            wakeUpInterval *= 60; // Base unit minutes

            // The masks keep only 24 bits, the width of the seconds field; higher bits are
            // dropped.
            uint seconds2 = (uint)((wakeUpInterval >> 16) & 0xff);
            uint seconds1 = (uint)((wakeUpInterval >> 8) & 0xff);
            uint seconds0 = (uint)(wakeUpInterval & 0xff);
            // Each value is at most 0xFF after masking, so Convert.ToByte cannot overflow.
            byte cSeconds2 = Convert.ToByte(seconds2);
            byte cSeconds1 = Convert.ToByte(seconds1);
            byte cSeconds0 = Convert.ToByte(seconds0);

            COMMAND_CLASS_WAKE_UP.WAKE_UP_INTERVAL_SET wakeUpSet = new COMMAND_CLASS_WAKE_UP.WAKE_UP_INTERVAL_SET();
            // Sets MAIN controller node id as wake up notifiaction receiver.
            wakeUpSet.nodeid = controller.Id;
            wakeUpSet.seconds = new byte[] { cSeconds2, cSeconds1, cSeconds0 };

            this.SendCommand(controller, device.Id, wakeUpSet, SubstituteModes.Undefined);
        }

        /// <summary>
        /// Matches SetWakeUpInterval so that QueueAction can invoke it later with the object array
        /// built below.
        /// </summary>
        delegate void SetWakeUpIntervalDelegate(int wakeUpInterval, IController controller, IDeviceInfo device);

        /// <summary>
        /// Only non-listening devices are configured. Normally the command is wrapped in a
        /// QueueAction and returned to the caller rather than sent. When the device's command queue
        /// is overridden, the command is sent at once and null is returned. Listening devices also
        /// get null, and nothing is sent.
        /// </summary>
        public QueueAction SetWakeUpIntervalAction(IController controller, IDeviceInfo selectedDevice, string msgSetWakeUpInterval, int wakeUpInterval)
        {
            QueueAction qAction = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (!selectedDevice.IsListening)
                {

                    // Configure interval (controller as target)
                    if (!selectedDevice.IsCommandQueueOverrided)
                    {
                        // Arguments are in the delegate's parameter order: interval, controller,
                        // device.
                        qAction = new QueueAction(new SetWakeUpIntervalDelegate(SetWakeUpInterval), new object[] { wakeUpInterval, controller, selectedDevice }, msgSetWakeUpInterval, true, 19, "Set Wake Up Interval", 0);
                    }
                    else
                    {
                        SetWakeUpInterval(wakeUpInterval, controller, selectedDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            return qAction;
        }

        /// <summary>
        /// Sends a single 0x00 byte, the Z-Wave no-operation frame, to nodeId. The transmit result
        /// is discarded; only exceptions are registered.
        /// </summary>
        public void NopAction(IController controller, byte nodeId, string msgErrNopSendFail)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                byte[] data = { 0 };
                this.SendCommand(controller, nodeId, data, SubstituteModes.Undefined);
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Unlike the other actions, exceptions from Open or StopRequest propagate to the caller;
        /// when the method does return, the result is always true.
        /// </summary>
        public virtual bool AbortAction(IController device, byte commandType)
        {          
            if (device.ConnectionStatus == ConnectionStatuses.Disconnected)
            {
                device.Open(device.SerialPort);
            }
            device.StopRequest(commandType);
            return true;
        }

        /// <summary>
        /// Returns the controller's failed-node verdict; an exception yields false and logs the
        /// "normally running" message.
        /// </summary>
        public bool IsFailedNodeAction(IController controller, byte nodeId)
        {
            bool result = false;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }
                result = controller.IsFailedNode(nodeId);
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            if (result)
            {
                mLogManager.LogMessage("Selected Node is Failed...");
            }
            else
            {
                mLogManager.LogMessage("Selected Node is normally running...");
            }

            return result;
        }

        /// <summary>
        /// Replaces failed node nodeId with a newly included device, refreshes its fields from
        /// protocol info and from a node information request, and then finishes like an inclusion.
        /// The hook receives null for the previous ids.
        /// </summary>
        public IDeviceInfo ReplaceFailedNodeAction(IController controller, byte nodeId)
        {
            IDeviceInfo includedNode = null;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (!AddNodeCustomActionBefore(controller)) return null;

                includedNode = controller.ReplaceFailedNode(nodeId);
                // Short pause between the replace call and the follow-up requests to the new node.
                Thread.Sleep(100);
                if (includedNode != null)
                {
                    // Check if we add a new node
                    IDeviceInfo protocolInfoNode = controller.GetProtocolInfo(includedNode.Id, false);
                    // When this returns null, the command class list from ReplaceFailedNode is
                    // kept.
                    IDeviceInfo nodeInfo = controller.RequestNodeInfo(includedNode.Id);

                    includedNode.Capability = protocolInfoNode.Capability;
                    includedNode.Security = protocolInfoNode.Security;
                    includedNode.Reserved = protocolInfoNode.Reserved;
                    // Unlike the other inclusion paths, the slave flag and the device classes are
                    // also overwritten from protocol info.
                    includedNode.IsSlaveApi = protocolInfoNode.IsSlaveApi;
                    includedNode.Basic = protocolInfoNode.Basic;
                    includedNode.Generic = protocolInfoNode.Generic;
                    includedNode.Specific = protocolInfoNode.Specific;
                    // The command class list comes from a fresh node information request when the
                    // node answers it, while the other fields come from protocol info.
                    if (nodeInfo != null)
                    {
                        includedNode.SupportedCommandClasses = nodeInfo.SupportedCommandClasses;
                    }

                    if (includedNode.SupportedCommandClasses != null)
                    {
                        foreach (byte commandClassKey in includedNode.SupportedCommandClasses)
                        {
                            controller.CommandClassesStore.Store(includedNode.Id, commandClassKey);
                        }
                    }

                    // Set parameters (wake up interval & lifeline) for newly included node
                    AddNodeCustomActionAfter(includedNode, null);
                    AddNodeGetRoleType(controller, includedNode);

                    if (this.NodeAdded != null)
                    {
                        NodeAdded(this, new NodeEventArgs(includedNode));
                    }
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            // Decided outside the try, so a node returned before an exception is still logged as
            // replaced.
            if (includedNode != null)
            {
                mLogManager.LogMessage("Failed Node replaced in the network...");
            }
            else
            {
                mLogManager.LogMessage("Replace Failed Node in the network failed...");
            }

            return includedNode;
        }

        /// <summary>
        /// True only when RemoveFailedNodeID reports Success; every other status, or an exception,
        /// gives false.
        /// </summary>
        public bool RemoveFailedNodeAction(IController controller, byte nodeId)
        {
            bool result = false;

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                FailedNodeStatus status = controller.RemoveFailedNodeID(nodeId);
                if (status == FailedNodeStatus.Success)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }

            if (result)
            {
                mLogManager.LogMessage("Failed Node removed from the network...");
            }
            else
            {
                mLogManager.LogMessage("Remove Failed Node from the network failed...");
            }

            return result;
        }

        /// <summary>
        /// Makes a controller-type device the SUC with the given capability byte; the outcome is
        /// only logged, not returned.
        /// </summary>
        public void SetSucNodeId(IController controller, IDeviceInfo device, byte capability)
        {
            if (device != null)
            {
                // Only controllers and static controllers are accepted; others are logged and
                // skipped.
                if ((device.Basic == BASIC_TYPE_CONTROLLER) || (device.Basic == BASIC_TYPE_STATIC_CONTROLLER))
                {
                    // Stays AckFail when Open or SetSUCNodeID throws, so the value logged on an
                    // exception is always AckFail.
                    SetSucReturnValue retVal = SetSucReturnValue.AckFail;

                    try
                    {
                        if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                        {
                            controller.Open(controller.SerialPort);
                        }

                        // Requests the SUC role for device.Id with auto-route, explore and
                        // acknowledgement options.
                        retVal = controller.SetSUCNodeID(device.Id, true, TransmitOptions.TransmitOptionAutoRoute | TransmitOptions.TransmitOptionAutoRouteExplore | TransmitOptions.TransmitOptionAck, capability);
                    }
                    catch (Exception ex)
                    {
                        mExceptionManager.RegisterException(ex);

                        mLogManager.LogMessage(string.Format("SetSuc return value = {0}...", retVal.ToString()));

                        return;
                    }

                    mLogManager.LogMessage(string.Format("SetSuc return value = {0}...", retVal.ToString()));
                }
                else
                {
                    mLogManager.LogMessage(string.Format("Node:{0} is not a controller...", device.Id));
                }
            }
            else
            {
                mLogManager.LogMessage("Please select a node...");
            }
        }

        /// <summary>
        /// Switches nodes on or off with SWITCH_ALL. A broadcast to 0xFF goes first; only if it
        /// completes is the same frame sent to each filtered node that supports the class, stopping
        /// at the first failed send.
        /// </summary>
        public void SendSwitchOnOffAction(IController controller, IList<IDeviceInfo> selectedNodes, bool isOn)
        {
            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                // Stays null only when selectedNodes is null, in which case nothing is sent; an
                // empty filtered list still sends the broadcast.
                List<byte> nodeIds = null;

                if (selectedNodes != null)
                {
                    // Make sure that we send only to binary switches
                    nodeIds = new List<byte>();
                    foreach (IDeviceInfo node in selectedNodes)
                    {
                        // Only nodes whose Generic value is 0x10 or 0x11 are kept.
                        if ((node.Generic == 0x10) || (node.Generic == 0x11))
                        {
                            nodeIds.Add(node.Id);
                        }
                    }
                }

                if (nodeIds != null)
                {
                    byte[] switchAllOn = new COMMAND_CLASS_SWITCH_ALL.SWITCH_ALL_ON();
                    byte[] switchAllOff = new COMMAND_CLASS_SWITCH_ALL.SWITCH_ALL_OFF();

                    TransmitStatuses transRes = TransmitStatuses.NoAck;

                    if (isOn)
                    {
                        // The broadcast is sent with substitution not required.
                        transRes = this.SendCommand(controller, 0xFF, switchAllOn, SubstituteModes.NotRequired);
                    }
                    else
                    {
                        transRes = this.SendCommand(controller, 0xFF, switchAllOff, SubstituteModes.NotRequired);
                    }

                    if (transRes == TransmitStatuses.CompleteOk)
                    {
                        // Send individual switch on/off
                        foreach (byte nodeId in nodeIds)
                        {
                            // Nodes not recorded in CommandClassesStore as supporting SWITCH_ALL
                            // are skipped without breaking the loop.
                            if (controller.CommandClassesStore.IsSupported(nodeId, COMMAND_CLASS_SWITCH_ALL.ID))
                            {
                                if (isOn)
                                {
                                    TransmitStatuses transStat = this.SendCommand(controller, nodeId, switchAllOn, SubstituteModes.Undefined);
                                    if (transStat != TransmitStatuses.CompleteOk)
                                    {
                                        // A failure stops the remaining nodes; nodes already
                                        // switched keep their new state.
                                        break;
                                    }
                                }
                                else
                                {
                                    TransmitStatuses transStat = this.SendCommand(controller, nodeId, switchAllOff, SubstituteModes.Undefined);
                                    if (transStat != TransmitStatuses.CompleteOk)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Starts or stops the entry point's BasicGetToggleTestTask. Starting always replaces the
        /// task's node list with selectedNodes and restarts it with the given delay; there is no
        /// exception handling here.
        /// </summary>
        public void BasicGetAction(IController controller, IList<IDeviceInfo> selectedNodes, bool isOn, int delay)
        {
            if (isOn)
            {
                // An open task is stopped first, so its node list is not changed while it runs.
                if (mEntryPointHAL.BasicGetToggleTestTask.IsOpen)
                {
                    mEntryPointHAL.BasicGetToggleTestTask.Stop();
                }
                mEntryPointHAL.BasicGetToggleTestTask.ClearNodes();
                // Go through all selected nodes and add them to the basic get toggle test task
                foreach (IDeviceInfo node in selectedNodes)
                {
                    mEntryPointHAL.BasicGetToggleTestTask.AddNode(node);
                }
                mEntryPointHAL.BasicGetToggleTestTask.Start(delay);
            }
            else
            {
                mEntryPointHAL.BasicGetToggleTestTask.Stop();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread via BeginInvoke and waits 300 ms before telling the
        /// controller that replication receiving is done.
        /// </summary>
        private void SendReplicationReceiveComplete(IController controller)
        {
            Thread.Sleep(300);
            controller.ReplicationReceiveComplete();
        }

        /// <summary>
        /// Sends BASIC_SET 0xFF (on) or 0x00 (off). A single node goes through SendDataWrapper; any
        /// other count, including zero, goes through the multi-node path.
        /// </summary>
        public void SendBasicSetOnOffAction(IController controller, IList<IDeviceInfo> selectedNodes, bool isOn)
        {
            byte value = isOn ? ((byte)0xFF) : ((byte)0x00);

            try
            {
                if (controller.ConnectionStatus == ConnectionStatuses.Disconnected)
                {
                    controller.Open(controller.SerialPort);
                }

                if (selectedNodes != null)
                {
                    COMMAND_CLASS_BASIC.BASIC_SET basicSet = new COMMAND_CLASS_BASIC.BASIC_SET();
                    basicSet.value = value;

                    if (selectedNodes.Count == 1)
                    {
                        this.SendDataWrapper(controller, selectedNodes[0], basicSet, SubstituteModes.Undefined);
                    }
                    else
                    {
                        this.SendDataMulti(controller, selectedNodes, basicSet);
                    }
                }
            }
            catch (Exception ex)
            {
                mExceptionManager.RegisterException(ex);
            }
        }

        /// <summary>
        /// Sends data to all selected nodes in one multi-node transmission and logs the ids with
        /// the command name; for example, nodes 2 and 15 are logged as "002, 015".
        /// </summary>
        protected virtual TransmitStatuses SendDataMulti(IController controller, IList<IDeviceInfo> selectedNodes, byte[] data)
        {
            List<byte> collection = new List<byte>();

            System.Text.StringBuilder listOfNodes = new System.Text.StringBuilder();
            bool first = true;
            foreach (IDeviceInfo selectedNode in selectedNodes)
            {
                collection.Add(selectedNode.Id);
                // A separator precedes every id except the first.
                if (!first) listOfNodes.Append(", ");
                first = false;
                listOfNodes.Append(selectedNode.Id.ToString("000"));
            }

            // The auto-route, explore and acknowledgement options apply to the whole transmission.
            TransmitStatuses transRes = this.SendDataMultiInternal(controller, collection, data, TransmitOptions.TransmitOptionAutoRoute | TransmitOptions.TransmitOptionAutoRouteExplore | TransmitOptions.TransmitOptionAck);

            if (transRes == TransmitStatuses.CompleteOk)
            {
                mLogManager.LogMessage(string.Format("Completed: {0} - {1}", listOfNodes.ToString(), this.GetCmdName(data)));
            }
            else
            {
                mLogManager.LogMessage(string.Format("Failed: {0} - {1}", listOfNodes.ToString(), this.GetCmdName(data)));
            }
            return transRes;
        }

        /// <summary>
        /// Thin override point around the controller call, so subclasses can change how multi-node
        /// frames are sent.
        /// </summary>
        protected virtual TransmitStatuses SendDataMultiInternal(IController controller, List<byte> nodeList, byte[] data, TransmitOptions txOptions)
        {
            return controller.SendDataMulti(nodeList, data, txOptions);
        }

        #endregion
    }
}
