/*
 * Manages a device's association groups: creating and removing group members, and loading the
 * group list. Each public action runs at once for listening, queue-override or security-flagged
 * devices; otherwise it is handed to the queue callback. Create and remove also queue a reload for
 * later. Loading sends ASSOCIATION_GROUPINGS_GET, then waits up to three seconds for
 * ProcessAssociationCommand to store a groupings report in ACHEvents and signal ACHReceived. After
 * that it sends an ASSOCIATION_GET for each group. Incoming frames reach ProcessAssociationCommand
 * through the ProcessApplicationCommandHandler overloads. There, association reports are raised as
 * AssociationReport events, so the loaded groups arrive asynchronously rather than as a return
 * value.
 */
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Parsers;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Events;
using System.Threading;
using Pridevex.ZWave.ZWaveXml;
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    /// Action Handler which manages the AssociationView.DynamicMenu
    public class AssociationsViewActions : ActionsHAL
    {
        /// <summary>
        /// Raised synchronously from ProcessAssociationCommand once per ASSOCIATION_REPORT,
        /// carrying the parsed report.
        /// </summary>
        public event EventHandler<AssociationReportEventArgs> AssociationReport;

        /// <summary>
        /// Set when a groupings report is stored. RequestAssociationGroupCount resets it before
        /// sending and waits on it afterwards.
        /// </summary>
        public AutoResetEvent ACHReceived = new AutoResetEvent(false);
        /// <summary>
        /// Groupings reports collected during the current load. It is cleared at the start of each
        /// load, and only the first entry is used.
        /// </summary>
        public System.Collections.Generic.List<DeviceAppCommandHandlerEventArgs> ACHEvents = new System.Collections.Generic.List<DeviceAppCommandHandlerEventArgs>();

        public AssociationsViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }

        #region CreateAssociation Action
        delegate void CreateAssociationDelegate(IController controller, IDeviceInfo device, byte groupId, byte[] destDevices, bool assignReturnRoute);
        /// <summary>
        /// Adds deviceToAdd to the group. In the queued case a reload of the groups is queued right
        /// after the set, so the list refreshes once the device handles its queue; the immediate
        /// path queues or sends no reload.
        /// </summary>
        public void CreateAssociationAction(IController controller, IDeviceInfo device, AssociativeGroup associativeGroup, IDeviceInfo deviceToAdd, bool isAssignChecked, string msgCreateAssociation, string msgGetGroupingsFrame)
        {
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                //sending immediately
                CreateAssociation(controller, device, associativeGroup.GroupId, new byte[] { deviceToAdd.Id }, isAssignChecked);
            }
            else
            {
                //adding command in queue
                if (AddQueueCommandCallback != null)
                {
                    QueueAction action = new QueueAction(new CreateAssociationDelegate(CreateAssociation), new object[] { controller, device, associativeGroup.GroupId, new byte[] { deviceToAdd.Id }, isAssignChecked }, msgCreateAssociation, false, 19, "Create Association", 0);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Create Association", device.Id));

                    //adding request association groups command
                    action = new QueueAction(new RequestAssociationGroupCountDelegate(RequestAssociationGroupCount), new object[] { controller, device }, msgGetGroupingsFrame, false, 19, "Load Association", 2000);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Load Association", device.Id));
                }
            }
        }

        /// <summary>
        /// For a routing slave with assignment requested, the node's return routes are deleted and
        /// then one return route is assigned toward each destination, all before the association is
        /// set.
        /// </summary>
        private void CreateAssociation(IController controller, IDeviceInfo device, byte groupId, byte[] destDevices, bool assignReturnRoute)
        {
            //only apply assignReturnRoute if device is in routing slave
            if (assignReturnRoute && device.Basic == BASIC_TYPE_ROUTING_SLAVE)
            {
                controller.DeleteReturnRoute(device.Id);
                foreach (byte destDevice in destDevices)
                {
                    controller.AssignReturnRoute(device.Id, destDevice);
                }
            }

            CreateAssociationInternal(controller, device, groupId, destDevices);
        }

        /// <summary>
        /// Puts every destination id into a single ASSOCIATION_SET frame for the group; the
        /// transmit status from SendCommand is discarded.
        /// </summary>
        protected virtual void CreateAssociationInternal(IController controller, IDeviceInfo device, byte groupId, byte[] destDevices)
        {
            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_SET cmd = new COMMAND_CLASS_ASSOCIATION.ASSOCIATION_SET();
            cmd.groupingIdentifier = groupId;
            cmd.nodeId = new List<byte>(destDevices);

            SendCommand(controller, device.Id, cmd, SubstituteModes.Undefined);
        }
        #endregion

        #region RemoveAssociation Action
        delegate void RemoveAssociationDelegate(IController controller, IDeviceInfo device, byte groupId, byte[] selectedDeviceIdInGroup, bool assignReturnRoute);
        /// <summary>
        /// Removes only group.CurrentDeviceId from the group, with the same immediate-or-queued
        /// choice and queued reload as CreateAssociationAction.
        /// </summary>
        public void RemoveAssociationAction(IController controller, IDeviceInfo device, AssociativeGroup group, bool assignChecked, string msgRemoveAssociation, string msgGetGroupingsFrame)
        {
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                //sending immediately
                RemoveAssociation(controller, device, group.GroupId, new byte[] { group.CurrentDeviceId }, assignChecked);
            }
            else
            {
                //adding command in queue
                if (AddQueueCommandCallback != null)
                {
                    QueueAction action = new QueueAction(new RemoveAssociationDelegate(RemoveAssociation), new object[] { controller, device, group.GroupId, new byte[] { group.CurrentDeviceId }, assignChecked }, msgRemoveAssociation, false, 19, "Remove Association", 0);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Remove Association", device.Id));
                    //adding request association groups command
                    action = new QueueAction(new RequestAssociationGroupCountDelegate(RequestAssociationGroupCount), new object[] { controller, device }, msgGetGroupingsFrame, false, 19, "Load Association", 2000);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Load Association", device.Id));
                }
            }
        }

        /// <summary>
        /// Unlike CreateAssociation, this only deletes the routing slave's return routes and
        /// assigns none for the remaining members.
        /// </summary>
        private void RemoveAssociation(IController controller, IDeviceInfo device, byte groupId, byte[] selectedDeviceIdInGroup, bool assignReturnRoute)
        {
            //only apply assginReturnRoute only if device type is slave
            if (assignReturnRoute && device.Basic == BASIC_TYPE_ROUTING_SLAVE)
            {
                controller.DeleteReturnRoute(device.Id);
            }

            RemoveAssociationInternal(controller, device, groupId, selectedDeviceIdInGroup);
        }

        /// <summary>
        /// Sends ASSOCIATION_REMOVE with the given ids for the group; the status is discarded.
        /// </summary>
        protected virtual void RemoveAssociationInternal(IController controller, IDeviceInfo device, byte groupId, byte[] selectedDeviceIdInGroup)
        {
            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REMOVE cmd = new COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REMOVE();
            cmd.groupingIdentifier = groupId;
            cmd.nodeId = new List<byte>(selectedDeviceIdInGroup);
            SendCommand(controller, device.Id, cmd, SubstituteModes.Undefined);
        }
        #endregion

        #region RequestAssociationsAction Action
        delegate void RequestAssociationGroupCountDelegate(IController controller, IDeviceInfo device);
        /// <summary>
        /// Loads the association groups without changing them, immediately or as one queued "Load
        /// Association" action.
        /// </summary>
        public void RequestAssociationsAction(IController controller, IDeviceInfo device, string msgGetGroupingsFrame)
        {
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                RequestAssociationGroupCount(controller, device);
            }
            else
            {
                if (AddQueueCommandCallback != null)
                {
                    QueueAction action = new QueueAction(new RequestAssociationGroupCountDelegate(RequestAssociationGroupCount), new object[] { controller, device }, msgGetGroupingsFrame, false, 19, "Load Association", 2000);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", "Load Association", device.Id));
                }
            }
        }

        /// <summary>
        /// Runs a full load in order: clear the old reports, send the groupings request, wait for a
        /// report, then request each group. It blocks the calling thread for up to three seconds
        /// while waiting.
        /// </summary>
        private void RequestAssociationGroupCount(IController controller, IDeviceInfo device)
        {
            //clearing events
            ACHEvents.Clear();
            // Clearing and resetting before sending keeps a report or signal left from an earlier
            // load from being taken as this device's answer.
            ACHReceived.Reset();

            GetGroupingsInternal(controller, device);

            //waiting 3sec if there is no event received
            if (ACHEvents.Count == 0)
            {
                // Skipped when a report already arrived while GetGroupingsInternal was sending. If
                // the wait times out with nothing stored, no group is requested.
                ACHReceived.WaitOne(new TimeSpan(0, 0, 3), true);
            }

            //for all event received we request the association report message
            //this will be processed in the ProcessApplicationCommandHandler function.
            if (ACHEvents.Count > 0)
            {
                if (ACHEvents[0].CommandBuffer.Length > 0)
                {
                    // The first byte of CommandBuffer is used as the group count. Groups are
                    // numbered from 1, so a count of 3 requests groups 1, 2 and 3.
                    for (byte i = 1; i < ACHEvents[0].CommandBuffer[0] + 1; i++)
                    {
                        // Addressed to the report's source node rather than device.Id.
                        GetAssociationsInternal(controller, i, ACHEvents[0].SourceNodeId);
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how the groupings request is built; by default it is a
        /// plain ASSOCIATION_GROUPINGS_GET.
        /// </summary>
        protected virtual void GetGroupingsInternal(IController controller, IDeviceInfo device)
        {
            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_GROUPINGS_GET cmd = new COMMAND_CLASS_ASSOCIATION.ASSOCIATION_GROUPINGS_GET();
            SendCommand(controller, device.Id, cmd, SubstituteModes.Undefined);
        }

        /// <summary>
        /// Requests one group's members from nodeId; the answer comes back through
        /// ProcessAssociationCommand as an AssociationReport event.
        /// </summary>
        protected virtual void GetAssociationsInternal(IController controller, byte groupId, byte nodeId)
        {
            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_GET cmdAssociationGet = new COMMAND_CLASS_ASSOCIATION.ASSOCIATION_GET();
            cmdAssociationGet.groupingIdentifier = groupId;
            SendCommand(controller, nodeId, cmdAssociationGet, SubstituteModes.Undefined);
        }
        #endregion

        /// <summary>
        /// Parses the frame and hands it on as command class values, the form a plugin overrides.
        /// </summary>
        public override void ProcessApplicationCommandHandler(IController controller, DeviceAppCommandHandlerEventArgs args)
        {
            CommandClassValue[] commandClassValues;
            mXmlDataManager.ParseApplicationObject(args.Command, out commandClassValues);
            ProcessApplicationCommandHandler(controller, args.SourceNodeId, args.IsBroadcast, commandClassValues);
        }

        /// <summary>
        /// Rebuilds each parsed value into a raw frame of [command class key, command key, data...]
        /// and wraps it in new event args with the source node and broadcast flag, so
        /// ProcessAssociationCommand can match on the keys.
        /// </summary>
        public virtual void ProcessApplicationCommandHandler(IController controller, byte sourceNodeId, bool isBroadcast, CommandClassValue[] commandClassValues)
        {
            foreach (CommandClassValue value in commandClassValues)
            {
                List<byte> command = new List<byte> { value.CommandClassDefinition.KeyId, value.CommandValue.CommandDefinition.KeyId };
                command.AddRange(value.Data);
                ProcessAssociationCommand(new DeviceAppCommandHandlerEventArgs(sourceNodeId, 0, command.ToArray(), 0, isBroadcast, false));
            }
        }

        /// <summary>
        /// Only the association command class is handled: a groupings report is stored and
        /// signalled for the waiting load, an association report raises the event, and any other
        /// command is ignored.
        /// </summary>
        private void ProcessAssociationCommand(DeviceAppCommandHandlerEventArgs args)
        {
            if (args.CommandClassKey == COMMAND_CLASS_ASSOCIATION.ID)
            {
                if (args.CommandKey == COMMAND_CLASS_ASSOCIATION.ASSOCIATION_GROUPINGS_REPORT.ID)
                {
                    ACHEvents.Add(args);

                    ACHReceived.Set();
                }
                else if (args.CommandKey == COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT.ID)
                {
                    if (AssociationReport != null)
                    {
                        AssociationReport(this, new AssociationReportEventArgs((COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT)args.GetCommandValue()));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries one parsed ASSOCIATION_REPORT to AssociationReport subscribers.
    /// </summary>
    public class AssociationReportEventArgs : EventArgs 
    {
        private COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT mData;

        public COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT Data
        {
            get { return mData; }
            set { mData = value; }
        }

        public AssociationReportEventArgs(COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT data)
        {
            Data = data;
        }

    }

}
