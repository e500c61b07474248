/*
 * Binds Z-Wave nodes to UPnP devices served by one UPnPDeviceHost and keeps
 * DocumentModel.BridgedDevices matched with what the host serves. Bind builds the device with a
 * switch delegate tied to the node id and adds it to the host before listing it. Unbind removes it
 * from the host first and then from the list. SwitchNode turns an on/off request into a three-byte
 * Basic Set frame sent through the HAL's NodesViewActions and reports whether transmission
 * completed. The form handlers fill the node and bridged-device lists once and hide the window
 * instead of closing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;
using Pridevex.ZWave.UPnPBridge.UTools;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the bridged devices window. Binding hosts the selected Z-Wave node as a UPnP
    /// BinaryLight or MediaRenderer whose actions switch the node with Basic Set through the
    /// controller; unbinding stops hosting it (byebye) and drops it from DocumentModel.BridgedDevices.
    /// </summary>
    public class BridgedUPnPDevicesActions
    {
        /// <summary>
        /// Together with the value byte, these make the three-byte frame that SwitchNode sends.
        /// </summary>
        private const byte COMMAND_CLASS_BASIC = 0x20;
        private const byte BASIC_SET = 0x01;

        private ControllerManager mControllerManager;
        private UPnPDeviceHost mHost = new UPnPDeviceHost();

        public BridgedUPnPDevicesActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
            // The host is disposed only at application exit. Closing the window only hides it, so
            // bound devices stay hosted until then.
            System.Windows.Forms.Application.ApplicationExit += delegate { mHost.Dispose(); };
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            BridgedUPnPDeviceView view = ((BridgedUPnPDevicesForm)sender).BridgedUPnPDeviceView;
            // Load can come again for the same view, and a set data source means the columns
            // already exist, so adding them again would show duplicates.
            if (view.ListViewNodes.DataSource != null) return;
            view.ListViewNodes.ItemColumns.Add(NodeColumn("Id"));
            view.ListViewNodes.ItemColumns.Add(new ItemColumn("Generic", new string[] { "Generic" },
                delegate(List<object> dataObjects) { return string.Format("0x{0:X2}", dataObjects[0]); }, null, 60));
            view.ListViewNodes.DataSource = mControllerManager.DocumentModel.Devices;
            view.ListViewBridgedDevices.ItemColumns.Add(NodeColumn("NodeId"));
            UPnPDeviceScannerActions.AddColumns(view.ListViewBridgedDevices, "Name", "FriendlyName", "Device type", "DeviceType",
                "UDN", "UDN", "Location", "Location");
            view.ListViewBridgedDevices.DataSource = mControllerManager.DocumentModel.BridgedDevices;
        }

        private static ItemColumn NodeColumn(string property)
        {
            // The property holds a byte node id, shown with three digits: 7 shows as "007".
            return new ItemColumn("Node", new string[] { property },
                delegate(List<object> dataObjects) { return ((byte)dataObjects[0]).ToString("000"); }, null, 50);
        }

        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user becomes a hide; closes for any other reason go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        /// <summary>
        /// Sends Basic Set on (0xFF) or off (0x00) to the node; true when the node acknowledged it.
        /// </summary>
        public bool SwitchNode(byte nodeId, bool on)
        {
            IController controller = mControllerManager.DocumentModel.Controller;
            // With no controller or no loader, nothing is sent and the call reports failure.
            if (controller == null || mControllerManager.CustomLoader == null)
            {
                return false;
            }
            // On sends 0x20, 0x01, 0xFF and off sends 0x20, 0x01, 0x00, with the substitute mode
            // left undefined.
            TransmitStatuses status = mControllerManager.CustomLoader.NodesViewActions.SendCommand(controller, nodeId,
                new byte[] { COMMAND_CLASS_BASIC, BASIC_SET, on ? (byte)0xFF : (byte)0x00 }, SubstituteModes.Undefined);
            // Any transmit status other than CompleteOk counts as failure.
            return status == TransmitStatuses.CompleteOk;
        }

        /// <summary>
        /// Hosts the node as a MediaRenderer (media) or a BinaryLight and lists it; returns null
        /// when no node is selected.
        /// </summary>
        public BridgedDevice Bind(IDeviceInfo node, bool media)
        {
            if (node == null)
            {
                mControllerManager.ShowMessage("Select a Z-Wave node first.", false);
                return null;
            }
            // The id is copied into a local so the delegate keeps the byte and not the node
            // object.
            byte nodeId = node.Id;
            // The UPnP device calls this with the requested state, which ties every switch of that
            // device to this one node id.
            Func<bool, bool> switchNode = delegate(bool on) { return SwitchNode(nodeId, on); };
            // The name carries the node id in three digits: node 5 becomes "Z-Wave node 005 light"
            // or "Z-Wave node 005 renderer".
            ZWaveUPnPDevice device = media ?
                (ZWaveUPnPDevice)new ZWaveUPnPMediaRendererDevice(string.Format("Z-Wave node {0:000} renderer", nodeId), switchNode) :
                new ZWaveUPnPBinaryLightDevice(string.Format("Z-Wave node {0:000} light", nodeId), switchNode);
            try
            {
                // The device is hosted before it is listed, so a hosting failure leaves
                // BridgedDevices unchanged.
                mHost.Add(device);
            }
            catch (Exception exception)
            {
                // No multicast route or no free port: nothing is hosted.
                mControllerManager.ShowMessage("UPnP hosting failed: " + exception.Message, true);
                return null;
            }
            BridgedDevice bridgedDevice = new BridgedDevice(nodeId, device);
            mControllerManager.DocumentModel.BridgedDevices.Add(bridgedDevice);
            mControllerManager.LogManager.LogMessage(string.Format("Node {0:000} bound as {1} at {2}", nodeId, device.DeviceType, device.Location));
            return bridgedDevice;
        }

        /// <summary>
        /// Stops hosting the device (byebye) and drops it from the list.
        /// </summary>
        public void Unbind(BridgedDevice bridgedDevice)
        {
            // Hosting stops before the entry leaves the list, so the device is no longer served
            // once it disappears from view.
            mHost.Remove(bridgedDevice.Device);
            mControllerManager.DocumentModel.BridgedDevices.Remove(bridgedDevice);
            // Refreshes the list views bound to BridgedDevices after the removal.
            mControllerManager.DocumentModel.BridgedDevices.ResetBindings();
            mControllerManager.LogManager.LogMessage(string.Format("Node {0:000} unbound ({1})", bridgedDevice.NodeId, bridgedDevice.UDN));
        }

        public void OnBindDeviceClick(object sender, EventArgs e)
        {
            // Binds the selected node as a light; with no selection, Bind only shows a message.
            Bind(mControllerManager.DocumentModel.CurrentDevice, false);
        }

        public void OnBindMediaDeviceClick(object sender, EventArgs e)
        {
            // Binds the selected node as a media renderer, with the same null handling as the
            // light.
            Bind(mControllerManager.DocumentModel.CurrentDevice, true);
        }

        public void OnUnBindDeviceClick(object sender, EventArgs e)
        {
            BridgedDevice bridgedDevice = mControllerManager.DocumentModel.CurrentBridgedDevice;
            // Nothing is unbound without a selected bridged device.
            if (bridgedDevice == null)
            {
                mControllerManager.ShowMessage("Select a bridged device first.", false);
                return;
            }
            Unbind(bridgedDevice);
        }
    }
}
