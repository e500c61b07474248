using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the associations window. Reading, creating and removing associations of the
    /// selected node run AssociationsViewActions through ControllerManager.DoAction; the node's
    /// association reports fill DocumentModel.AssociativeGroups.
    /// </summary>
    public class AssociationsFormActions
    {
        private const string MSG_GET_GROUPINGS = "Reading association groups...";

        private ControllerManager mControllerManager;
        private AssociationsViewActions mSubscribedAssociationsViewActions;
        // Group whose report said that more reports follow, so the next one adds to its nodes.
        private byte mContinuedGroupId;

        public AssociationsFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        private AssociationsViewActions AssociationsViewActions
        {
            get { return mControllerManager.CustomLoader.AssociationsViewActions; }
        }

        private DocumentModel DocumentModel
        {
            get { return mControllerManager.DocumentModel; }
        }

        private static ItemColumn NodeColumn()
        {
            return new ItemColumn("Node", new string[] { "Id" },
                delegate(List<object> dataObjects) { return ((byte)dataObjects[0]).ToString("000"); }, null, 60);
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            AssociationsForm form = (AssociationsForm)sender;
            if (form.vcNodesListView.DataSource != null)
            {
                // Load comes again when the window is moved to a floating pane; it is filled once.
                return;
            }
            form.vcNodesListView.ItemColumns.Add(NodeColumn());
            form.vcNodesListView.DataSource = DocumentModel.Devices;
            form.vcGroupsListView.ItemColumns.Add(new ItemColumn("Group", new string[] { "GroupId" },
                delegate(List<object> dataObjects) { return dataObjects[0].ToString(); }, null, 50));
            form.vcGroupsListView.ItemColumns.Add(new ItemColumn("Nodes", new string[] { "DeviceIds" },
                delegate(List<object> dataObjects) { return string.Join(", ", ((IEnumerable<byte>)dataObjects[0]).Select(id => id.ToString("000"))); }, null, 140));
            form.vcGroupsListView.DataSource = DocumentModel.AssociativeGroups;
            form.vcAssociativeDevicesListView.ItemColumns.Add(NodeColumn());
            form.vcAssociativeDevicesListView.DataSource = DocumentModel.AssociativeDevices;
            form.vcGroupNodesListBox.FormatString = "000";
            form.vcGroupNodesListBox.FormattingEnabled = true;
            OnDocumentModelStateChanged(sender, e);

            SubscribeAssociationsViewActions();
        }

        /// <summary>
        /// Listens once to the HAL's association reports, which come from the receive thread.
        /// </summary>
        private void SubscribeAssociationsViewActions()
        {
            if (mControllerManager.CustomLoader != null && mSubscribedAssociationsViewActions != AssociationsViewActions)
            {
                mSubscribedAssociationsViewActions = AssociationsViewActions;
                mSubscribedAssociationsViewActions.AssociationReport += OnAssociationReport;
            }
        }

        /// <summary>
        /// Closing by the user only hides the window: ControllerManager keeps one associations window.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        /// <summary>
        /// The nodes that can be added to a group are the nodes of the network.
        /// </summary>
        public void OnDocumentModelStateChanged(object sender, EventArgs e)
        {
            AssociationsForm form = mControllerManager.AssociationsForm;
            if (form == null || form.IsDisposed)
            {
                return;
            }
            if (form.InvokeRequired)
            {
                form.BeginInvoke(new EventHandler(OnDocumentModelStateChanged), sender, e);
                return;
            }
            DocumentModel.AssociativeDevices.Clear();
            foreach (IDeviceInfo device in DocumentModel.Devices)
            {
                DocumentModel.AssociativeDevices.Add(device);
            }
        }

        /// <summary>
        /// The list of nodes in a group follows the selected group.
        /// </summary>
        public void OnAssociativeGroupChanged(object sender, EventArgs e)
        {
            AssociationsForm form = mControllerManager.AssociationsForm;
            if (form == null || form.IsDisposed)
            {
                return;
            }
            AssociativeGroup group = DocumentModel.CurrentAssociativeGroup;
            form.vcGroupNodesListBox.DataSource = group == null ? null : group.DeviceIds;
        }

        /// <summary>
        /// A report of the node (from the receive thread) sets the nodes of its group.
        /// </summary>
        public void OnAssociationReport(object sender, AssociationReportEventArgs e)
        {
            if (mControllerManager.MainForm.InvokeRequired)
            {
                mControllerManager.MainForm.BeginInvoke(new EventHandler<AssociationReportEventArgs>(OnAssociationReport), sender, e);
                return;
            }
            COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT report = e.Data;
            AssociativeGroup group = DocumentModel.AssociativeGroups.FirstOrDefault(g => g.GroupId == report.groupingIdentifier);
            if (group == null)
            {
                group = DocumentModel.CreateAssociativeGroup();
                group.GroupId = report.groupingIdentifier;
                DocumentModel.AssociativeGroups.Add(group);
            }
            if (mContinuedGroupId != report.groupingIdentifier)
            {
                group.DeviceIds.Clear();
            }
            mContinuedGroupId = report.reportsToFollow > 0 ? report.groupingIdentifier : (byte)0;
            if (report.nodeId != null)
            {
                foreach (byte nodeId in report.nodeId)
                {
                    group.DeviceIds.Add(nodeId);
                }
            }
            DocumentModel.AssociativeGroups.ResetBindings();
            OnAssociativeGroupChanged(sender, e);
            mControllerManager.LogManager.LogMessage(string.Format("Association group {0}: {1}", group.GroupId,
                group.DeviceIds.Count == 0 ? "no nodes" : "nodes " + string.Join(", ", group.DeviceIds.Select(id => id.ToString("000")))));
        }

        /// <summary>
        /// Runs an associations action with the controller and the selected node as first
        /// parameters; false when there is no controller or no node. The action is made only once a
        /// controller is there.
        /// </summary>
        private bool Run(Func<Delegate> action, string title, params object[] parameters)
        {
            IController controller = DocumentModel.Controller;
            IDeviceInfo device = DocumentModel.CurrentDevice;
            if (controller == null || mControllerManager.CustomLoader == null)
            {
                mControllerManager.LogManager.LogMessage("No controller is connected.");
                return false;
            }
            if (device == null)
            {
                mControllerManager.ShowErrorMessage("Select a node first.");
                return false;
            }
            SubscribeAssociationsViewActions();
            mControllerManager.DoAction(action(), new object[] { controller, device }.Concat(parameters).ToArray(), title + "...", false, (byte)CommandTypes.CmdZWaveSendData);
            mControllerManager.LogManager.LogMessage(string.Format("{0} done: node {1}", title, device.Id));
            return true;
        }

        /// <summary>
        /// Reads the groups of the selected node and their nodes (queued for a sleeping node).
        /// </summary>
        public void OnGetAssociationsClick(object sender, EventArgs e)
        {
            DocumentModel.AssociativeGroups.Clear();
            mContinuedGroupId = 0;
            Run(() => new Action<IController, IDeviceInfo, string>(AssociationsViewActions.RequestAssociationsAction), "Read associations", MSG_GET_GROUPINGS);
        }

        /// <summary>
        /// A node the HAL sends to at once is read again after a change; for a sleeping node the HAL
        /// queues the reading itself.
        /// </summary>
        private void ReadAgainIfSentAtOnce(IDeviceInfo device)
        {
            if (device.IsListening || device.IsCommandQueueOverrided || (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                OnGetAssociationsClick(this, EventArgs.Empty);
            }
        }

        public void OnCreateAssociationClick(object sender, EventArgs e)
        {
            AssociativeGroup group = DocumentModel.CurrentAssociativeGroup;
            IDeviceInfo deviceToAdd = DocumentModel.CurrentAssociativeDevice;
            if (group == null || deviceToAdd == null)
            {
                mControllerManager.ShowErrorMessage("Select a group and the node to add first.");
                return;
            }
            if (Run(() => new Action<IController, IDeviceInfo, AssociativeGroup, IDeviceInfo, bool, string, string>(AssociationsViewActions.CreateAssociationAction),
                string.Format("Add node {0} to group {1}", deviceToAdd.Id, group.GroupId),
                group, deviceToAdd, mControllerManager.AssociationsForm.vcAssignReturnRouteCheckBox.Checked, "Creating association...", MSG_GET_GROUPINGS))
            {
                ReadAgainIfSentAtOnce(DocumentModel.CurrentDevice);
            }
        }

        public void OnRemoveAssociationClick(object sender, EventArgs e)
        {
            AssociativeGroup group = DocumentModel.CurrentAssociativeGroup;
            if (group == null || group.CurrentDeviceId == 0)
            {
                mControllerManager.ShowErrorMessage("Select a group and a node in it first.");
                return;
            }
            if (Run(() => new Action<IController, IDeviceInfo, AssociativeGroup, bool, string, string>(AssociationsViewActions.RemoveAssociationAction),
                string.Format("Remove node {0} from group {1}", group.CurrentDeviceId, group.GroupId),
                group, mControllerManager.AssociationsForm.vcAssignReturnRouteCheckBox.Checked, "Removing association...", MSG_GET_GROUPINGS))
            {
                ReadAgainIfSentAtOnce(DocumentModel.CurrentDevice);
            }
        }
    }
}
