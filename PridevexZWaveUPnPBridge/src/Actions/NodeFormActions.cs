/*
 * Runs the nodes window. Each button builds a NodesViewActions delegate and hands it to Run, which
 * checks for a controller, puts the controller first in the arguments, calls DoAction with a
 * command type and logs the result. The HAL's NodeAdded and ItemChanged events are subscribed once
 * for each NodesViewActions instance, and they are marshalled to the main window's thread before
 * DocumentModel.Devices changes. Inclusion and removal results keep that list in step, and each
 * change ends with SetDocumentModelStateChanged, which tells the document state's listeners.
 * Commands for several nodes take the list view's selection, while single-node commands use
 * DocumentModel.CurrentDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the nodes window. Each command runs a NodesViewActions action through
    /// ControllerManager.DoAction on the selected node(s); its result is logged, and nodes the HAL
    /// adds (NodeAdded) or changes (ItemChanged) are put into DocumentModel.Devices.
    /// </summary>
    public class NodeFormActions
    {
        // SUC capabilities: a SIS is a SUC that is also the node id server.
        private const byte ZW_SUC_FUNC_BASIC_SUC = 0x00;
        /// <summary>
        /// OnSetSucNodeIdClick sends this value when the SIS box is checked, and the basic SUC
        /// value otherwise.
        /// </summary>
        private const byte ZW_SUC_FUNC_NODEID_SERVER = 0x01;

        private ControllerManager mControllerManager;
        /// <summary>
        /// This is the instance whose events already have handlers. It is compared by reference, so
        /// new handlers are added only when the loader supplies a different instance.
        /// </summary>
        private NodesViewActions mSubscribedNodesViewActions;

        public NodeFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        private NodesViewActions NodesViewActions
        {
            // Reading this throws when CustomLoader is null; Run and SubscribeNodesViewActions
            // test for that first, and the button lambdas read it only once Run has made its
            // checks.
            get { return mControllerManager.CustomLoader.NodesViewActions; }
        }

        private NodeForm Form
        {
            get { return mControllerManager.NodeForm; }
        }

        /// <summary>
        /// The nodes selected in the window's list (several for the basic set and switch all
        /// commands).
        /// </summary>
        private IList<IDeviceInfo> SelectedNodes
        {
            // Each row's Tag must hold the device; the cast fails if an item carries anything
            // else.
            get { return Form.vcNodesListView.SelectedItems.Cast<ListViewItem>().Select(i => (IDeviceInfo)i.Tag).ToList(); }
        }

        /// <summary>
        /// Runs a view action with the controller as first parameter through DoAction and logs
        /// what it returned. Returns the result, or null when no controller (or node, if one is
        /// needed) is there; the action is made only once a controller is there.
        /// </summary>
        private object Run(Func<Delegate> action, string title, bool canCancel, CommandTypes commandType, bool needsNode, params object[] parameters)
        {
            IController controller = mControllerManager.DocumentModel.Controller;
            if (controller == null || mControllerManager.CustomLoader == null)
            {
                mControllerManager.LogManager.LogMessage("No controller is connected.");
                return null;
            }
            if (needsNode && mControllerManager.DocumentModel.CurrentDevice == null)
            {
                mControllerManager.ShowErrorMessage("Select a node first.");
                return null;
            }

            SubscribeNodesViewActions();
            // The delegate is created only here, after the checks. The arguments are the
            // controller followed by the caller's parameters in delegate order, so Node info
            // receives {controller, id, device}.
            object result = mControllerManager.DoAction(action(), new object[] { controller }.Concat(parameters).ToArray(), title + "...", canCancel, (byte)commandType);
            IDeviceInfo node = result as IDeviceInfo;
            // The suffix shows the node id when the result is a device, the value itself for a
            // value type, and nothing otherwise. For example, Is failed node returning true logs
            // "Is failed node done: True", and Remove node returning 7 logs ": 7".
            mControllerManager.LogManager.LogMessage(string.Format("{0} done{1}", title,
                node != null ? ": node " + node.Id : result is ValueType ? ": " + result : ""));
            // Null means either that a check failed or that the action returned nothing, so
            // callers test for null before they unbox.
            return result;
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            NodeForm form = (NodeForm)sender;
            if (form.vcNodesListView.DataSource != null)
            {
                // Load comes again when the window is moved to a floating pane; it is filled once.
                return;
            }
            form.vcNodesListView.ItemColumns.Add(new ItemColumn("Node", new string[] { "Id" },
                delegate(List<object> dataObjects) { return ((byte)dataObjects[0]).ToString("000"); }, null, 50));
            // The three device class bytes are shown in hex; for example, 4, 16 and 1 show as
            // 04/10/01.
            form.vcNodesListView.ItemColumns.Add(new ItemColumn("Basic/Generic/Specific", new string[] { "Basic", "Generic", "Specific" },
                delegate(List<object> dataObjects) { return string.Format("{0:X2}/{1:X2}/{2:X2}", dataObjects[0], dataObjects[1], dataObjects[2]); }, null, 130));
            form.vcNodesListView.ItemColumns.Add(new ItemColumn("Listening", new string[] { "IsListening" },
                delegate(List<object> dataObjects) { return (bool)dataObjects[0] ? "yes" : "no"; }, null, 70));
            form.vcNodesListView.ItemColumns.Add(new ItemColumn("Command classes", new string[] { "SupportedCommandClasses" },
                delegate(List<object> dataObjects)
                {
                    byte[] commandClasses = dataObjects[0] as byte[];
                    // For example, {0x20, 0x25} shows as "20 25", and a missing array shows as an
                    // empty cell.
                    return commandClasses == null ? "" : string.Join(" ", commandClasses.Select(c => c.ToString("X2")));
                }, null, 200));
            form.vcNodesListView.DataSource = mControllerManager.DocumentModel.Devices;
            // Subscribing here as well means events from a loader present at load time are handled
            // before any button is pressed.
            SubscribeNodesViewActions();
        }

        /// <summary>
        /// Listens once to the HAL's node events, which come from the action's worker thread.
        /// </summary>
        private void SubscribeNodesViewActions()
        {
            if (mControllerManager.CustomLoader == null || mSubscribedNodesViewActions == NodesViewActions)
            {
                return;
            }
            mSubscribedNodesViewActions = NodesViewActions;
            mSubscribedNodesViewActions.NodeAdded += OnNodeAdded;
            mSubscribedNodesViewActions.ItemChanged += OnItemChanged;
        }

        /// <summary>
        /// A node included (or put in place of a failed one) replaces any node of its id in the list.
        /// </summary>
        public void OnNodeAdded(object sender, NodeEventArgs e)
        {
            if (mControllerManager.MainForm.InvokeRequired)
            {
                // Invoke is synchronous, unlike the BeginInvoke used elsewhere, so the worker
                // thread waits until the list has been updated.
                mControllerManager.MainForm.Invoke(new EventHandler<NodeEventArgs>(OnNodeAdded), sender, e);
                return;
            }
            // This has to be read before RemoveDevice, because afterwards the id is no longer in
            // the list.
            bool replaced = mControllerManager.DocumentModel.Devices.Any(d => d.Id == e.Device.Id);
            mControllerManager.DocumentModel.RemoveDevice(e.Device.Id);
            mControllerManager.DocumentModel.Devices.Add(e.Device);
            if (replaced)
            {
                // The list view shows removals only on a reset.
                mControllerManager.DocumentModel.Devices.ResetBindings();
            }
            mControllerManager.LogManager.LogMessage(string.Format("Node {0:000} added to the list", e.Device.Id));
            mControllerManager.DocumentModel.SetDocumentModelStateChanged();
        }

        /// <summary>
        /// A node whose information changed is shown again.
        /// </summary>
        public void OnItemChanged(object sender, EventArgs e)
        {
            if (mControllerManager.MainForm.InvokeRequired)
            {
                mControllerManager.MainForm.Invoke(new EventHandler(OnItemChanged), sender, e);
                return;
            }
            // The event does not say which node changed, so the whole list is rebound.
            mControllerManager.DocumentModel.Devices.ResetBindings();
            mControllerManager.DocumentModel.SetDocumentModelStateChanged();
        }

        /// <summary>
        /// Closing by the user only hides the window: ControllerManager keeps one nodes window.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        public void OnAddNodeClick(object sender, EventArgs e)
        {
            // No selection is needed to include a node, and the progress window can cancel the
            // inclusion.
            Run(() => new Func<IController, IDeviceInfo>(NodesViewActions.AddNodeAction), "Add node", true, CommandTypes.CmdZWaveAddNodeToNetwork, false);
        }

        /// <summary>
        /// Waits for a node to join anywhere in the network; Cancel on the progress window stops it.
        /// </summary>
        public void OnNetworkWideInclusionClick(object sender, EventArgs e)
        {
            // The flag is cleared before the run so that a cancel from an earlier run is not
            // reported; it is read after Run returns.
            mControllerManager.NetworkWideInclusionCanceled = false;
            Run(() => new Func<IController, IDeviceInfo>(NodesViewActions.NetworkWideInclusionAction), "Network wide inclusion", true, CommandTypes.CmdZWaveAddNodeToNetwork, false);
            if (mControllerManager.NetworkWideInclusionCanceled)
            {
                mControllerManager.LogManager.LogMessage("Network wide inclusion canceled");
            }
        }

        public void OnRemoveNodeClick(object sender, EventArgs e)
        {
            object result = Run(() => new Func<IController, byte>(NodesViewActions.RemoveNodeAction), "Remove node", true, CommandTypes.CmdZWaveRemoveNodeFromNetwork, false);
            // Null (no controller) and 0 (no node removed) both leave the list unchanged.
            if (result != null && (byte)result != 0)
            {
                RemoveNode((byte)result);
            }
        }

        private void RemoveNode(byte nodeId)
        {
            // The list view picks up the removal only through the ResetBindings call that follows.
            mControllerManager.DocumentModel.RemoveDevice(nodeId);
            mControllerManager.DocumentModel.Devices.ResetBindings();
            mControllerManager.DocumentModel.SetDocumentModelStateChanged();
        }

        public void OnNodeInfoClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            // Id 0 stands in when nothing is selected, so the argument array can still be built;
            // Run then stops at its node check before any action is created.
            Run(() => new Func<IController, byte, IDeviceInfo, IDeviceInfo>(NodesViewActions.NodeInfoAction), "Node info", false, CommandTypes.CmdZWaveRequestNodeInfo, true,
                device == null ? (byte)0 : device.Id, device);
        }

        public void OnIsFailedClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            Run(() => new Func<IController, byte, bool>(NodesViewActions.IsFailedNodeAction), "Is failed node", false, CommandTypes.CmdZWaveIsFailedNode, true,
                device == null ? (byte)0 : device.Id);
        }

        public void OnRemoveFailedClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            object result = Run(() => new Func<IController, byte, bool>(NodesViewActions.RemoveFailedNodeAction), "Remove failed node", false, CommandTypes.CmdZWaveRemoveFailedNodeId, true,
                device == null ? (byte)0 : device.Id);
            // The node leaves the list only when the HAL reports the removal as done (true).
            if (result != null && (bool)result)
            {
                RemoveNode(device.Id);
            }
        }

        public void OnReplaceFailedClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            // The result is not used here; a replacement node reaches the list through
            // OnNodeAdded.
            Run(() => new Func<IController, byte, IDeviceInfo>(NodesViewActions.ReplaceFailedNodeAction), "Replace failed node", true, CommandTypes.CmdZWaveReplaceFailedNode, true,
                device == null ? (byte)0 : device.Id);
        }

        public void OnSetSucNodeIdClick(object sender, EventArgs e)
        {
            // The device object itself is passed, not its id, followed by the SUC capability byte.
            Run(() => new Action<IController, IDeviceInfo, byte>(NodesViewActions.SetSucNodeId), "Set SUC node id", false, CommandTypes.CmdZWaveSetSucNodeId, true,
                mControllerManager.DocumentModel.CurrentDevice, Form.vcSisCheckBox.Checked ? ZW_SUC_FUNC_NODEID_SERVER : ZW_SUC_FUNC_BASIC_SUC);
        }

        /// <summary>
        /// Sets the wake up interval of a sleeping node; the HAL returns it as a queue action, which
        /// runs when the node next wakes up (a listening node has none).
        /// </summary>
        public void OnSetWakeUpIntervalClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            // The "as" cast yields null when Run stopped early or the HAL returned no queue
            // action.
            QueueAction action = Run(() => new Func<IController, IDeviceInfo, string, int, QueueAction>(NodesViewActions.SetWakeUpIntervalAction), "Set wake up interval", false, CommandTypes.CmdZWaveSendData, true,
                device, "Set Wake Up Interval...", (int)Form.vcWakeUpIntervalNumericUpDown.Value) as QueueAction;
            if (action != null)
            {
                // The action is queued under the node's id and waits there for the node to wake
                // up.
                mControllerManager.AddQueueCommand(device.Id, action);
                mControllerManager.LogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", action.ActionName, device.Id));
            }
            else if (device != null && device.IsListening)
            {
                // A listening node gets no queue action, so only a note is logged.
                mControllerManager.LogManager.LogMessage(string.Format("Node {0:000} is listening: it has no wake up interval.", device.Id));
            }
        }

        public void OnNopClick(object sender, EventArgs e)
        {
            IDeviceInfo device = mControllerManager.DocumentModel.CurrentDevice;
            Run(() => new Action<IController, byte, string>(NodesViewActions.NopAction), "NOP", false, CommandTypes.CmdZWaveSendData, true,
                device == null ? (byte)0 : device.Id, "NOP send failed");
        }

        private void SendToSelected(Func<Action<IController, IList<IDeviceInfo>, bool>> action, string title, bool isOn)
        {
            IList<IDeviceInfo> nodes = SelectedNodes;
            if (nodes.Count == 0)
            {
                mControllerManager.ShowErrorMessage("Select a node first.");
                return;
            }
            // One selected node uses the SendData command type and two or more use SendDataMulti.
            // needsNode is false because the selection was already checked above.
            Run(action, title, false, nodes.Count == 1 ? CommandTypes.CmdZWaveSendData : CommandTypes.CmdZWaveSendDataMulti, false, nodes, isOn);
        }

        public void OnBasicSetOnClick(object sender, EventArgs e)
        {
            // On and off share one delegate; the isOn flag chooses which one is sent.
            SendToSelected(() => NodesViewActions.SendBasicSetOnOffAction, "Basic set on", true);
        }

        public void OnBasicSetOffClick(object sender, EventArgs e)
        {
            SendToSelected(() => NodesViewActions.SendBasicSetOnOffAction, "Basic set off", false);
        }

        public void OnSwitchAllOnClick(object sender, EventArgs e)
        {
            SendToSelected(() => NodesViewActions.SendSwitchOnOffAction, "Switch all on", true);
        }

        public void OnSwitchAllOffClick(object sender, EventArgs e)
        {
            SendToSelected(() => NodesViewActions.SendSwitchOnOffAction, "Switch all off", false);
        }

        /// <summary>
        /// Starts the HAL's test task that sends Basic Get to the selected nodes again and again.
        /// </summary>
        public void OnBasicGetStartClick(object sender, EventArgs e)
        {
            IList<IDeviceInfo> nodes = SelectedNodes;
            if (nodes.Count == 0)
            {
                mControllerManager.ShowErrorMessage("Select a node first.");
                return;
            }
            // The delay is read from the control and cast to int, which drops any fraction.
            Run(() => new Action<IController, IList<IDeviceInfo>, bool, int>(NodesViewActions.BasicGetAction), "Basic get test start", false, CommandTypes.CmdZWaveSendData, false,
                nodes, true, (int)Form.vcBasicGetDelayNumericUpDown.Value);
        }

        public void OnBasicGetStopClick(object sender, EventArgs e)
        {
            // Stop passes false with a delay of 0. It has no empty-selection check, so it runs
            // even when nothing is selected.
            Run(() => new Action<IController, IList<IDeviceInfo>, bool, int>(NodesViewActions.BasicGetAction), "Basic get test stop", false, CommandTypes.CmdZWaveSendData, false,
                SelectedNodes, false, 0);
        }
    }
}
