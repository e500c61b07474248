/*
 * Lists UPnP BinaryLight devices and switches the selected one. A scan runs through
 * ControllerManager.DoAction, discovers devices of the BinaryLight type and reads each one's
 * status. It then refills DocumentModel.UpnpBinaryLightDevices, which the form's list is bound to,
 * on the calling thread. Toggle works on DocumentModel.CurrentUpnpBinaryLightDevice, logs the
 * status read back after switching and resets the list's bindings so the Status column is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the BinaryLight control point: a scan lists the BinaryLight devices with their
    /// status in DocumentModel.UpnpBinaryLightDevices; Toggle reads the selected one's status and
    /// sets its target to the opposite.
    /// </summary>
    public class UPnPBinaryLightCPActions
    {
        private ControllerManager mControllerManager;

        public UPnPBinaryLightCPActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            UPnPBinaryLightCPForm form = (UPnPBinaryLightCPForm)sender;
            // The guard keeps the columns from being added a second time when Load runs again for
            // a form that is already bound.
            if (form.ListViewBinaryLights.DataSource != null) return;
            UPnPDeviceScannerActions.AddColumns(form.ListViewBinaryLights, "Name", "FriendlyName", "Status", "Status", "UDN", "UDN");
            form.ListViewBinaryLights.DataSource = mControllerManager.DocumentModel.UpnpBinaryLightDevices;
        }

        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        /// <summary>
        /// Runs inside DoAction; GetStatus is called on each device here so the Status column
        /// already has a value when the list is filled.
        /// </summary>
        private static List<ZWaveUPnPBinaryLightDevice> Scan()
        {
            List<ZWaveUPnPBinaryLightDevice> devices = ZWaveUPnPDevice.Discover<ZWaveUPnPBinaryLightDevice>(ZWaveUPnPBinaryLightDevice.BinaryLightType);
            foreach (ZWaveUPnPBinaryLightDevice device in devices)
            {
                device.GetStatus();
            }
            return devices;
        }

        private static bool Toggle(ZWaveUPnPBinaryLightDevice device)
        {
            // The current status is read first and its opposite sent, so a light that is on is
            // turned off. The return value is a second read, the status the device reports after
            // the change, not the one that was requested.
            device.SetTarget(!device.GetStatus());
            return device.GetStatus();
        }

        public void OnButtonScanClick(object sender, EventArgs e)
        {
            List<ZWaveUPnPBinaryLightDevice> devices = (List<ZWaveUPnPBinaryLightDevice>)mControllerManager.DoAction(
                new Func<List<ZWaveUPnPBinaryLightDevice>>(Scan), new object[0], "Scanning for UPnP BinaryLight devices...", false, 0);
            UPnPDeviceScannerActions.Fill(mControllerManager.DocumentModel.UpnpBinaryLightDevices, devices);
        }

        public void OnButtonToggleClick(object sender, EventArgs e)
        {
            ZWaveUPnPBinaryLightDevice device = mControllerManager.DocumentModel.CurrentUpnpBinaryLightDevice;
            if (device == null)
            {
                mControllerManager.ShowMessage("Select a BinaryLight device first.", false);
                return;
            }

            object status = mControllerManager.DoAction(new Func<ZWaveUPnPBinaryLightDevice, bool>(Toggle), new object[] { device },
                "Switching " + device.FriendlyName + "...", false, 0);
            // A status is logged only when DoAction returned a value; the bindings are reset
            // either way.
            if (status != null)
            {
                mControllerManager.LogManager.LogMessage(string.Format("{0} switched {1}", device.FriendlyName, (bool)status ? "on" : "off"));
            }
            mControllerManager.DocumentModel.UpnpBinaryLightDevices.ResetBindings();
        }
    }
}
