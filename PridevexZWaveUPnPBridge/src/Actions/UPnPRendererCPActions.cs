/*
 * Lists UPnP MediaRenderer devices and drives the selected one's transport. A rescan runs Scan
 * through ControllerManager.DoAction, refills DocumentModel.UPnPMediaRendererDevices and shows the
 * current device's state in the form's labels. Each transport button goes through Transport, which
 * runs the action and a Refresh of the device in one DoAction call, then logs the new state and
 * redraws the list and the labels. Moving the selection in the list also updates the labels,
 * through the currency manager handler hooked up on load.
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
    /// Handlers of the media renderer control point: a rescan lists the MediaRenderer devices in
    /// DocumentModel.UPnPMediaRendererDevices; Play, Pause, Stop, Previous and Next call the
    /// selected one's AVTransport, then its state, status and title are read and shown.
    /// </summary>
    public class UPnPRendererCPActions
    {
        private ControllerManager mControllerManager;

        public UPnPRendererCPActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            UPnPRendererCPForm form = (UPnPRendererCPForm)sender;
            // Returning early when the list is already bound also keeps the PositionChanged
            // handler below from being added a second time.
            if (form.ListViewUPnPMediaRenderer.DataSource != null) return;
            UPnPDeviceScannerActions.AddColumns(form.ListViewUPnPMediaRenderer, "Name", "FriendlyName", "State", "TransportState", "UDN", "UDN");
            form.ListViewUPnPMediaRenderer.DataSource = mControllerManager.DocumentModel.UPnPMediaRendererDevices;
            // Selecting another row calls ShowState, so the labels follow the selection without a
            // button press.
            mControllerManager.DocumentModel.UPnPMediaRendererDevicesCurrencyManager.PositionChanged += delegate { ShowState(); };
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
        /// Shows the selected renderer's state, status and title, or clears the labels.
        /// </summary>
        private void ShowState()
        {
            // The form is taken from ControllerManager rather than from a sender, because this
            // also runs from the currency manager and after scans. Each label is set to an empty
            // string when no device is selected.
            UPnPRendererCPForm form = mControllerManager.UPnPRendererCPForm;
            ZWaveUPnPMediaRendererDevice device = mControllerManager.DocumentModel.CurrentUPnPMediaRendererDevice;
            form.LabelStateText.Text = device == null ? "" : device.TransportState;
            form.LabelStatusText.Text = device == null ? "" : device.TransportStatus;
            form.LabelTitleText.Text = device == null ? "" : device.Title;
        }

        private static List<ZWaveUPnPMediaRendererDevice> Scan()
        {
            List<ZWaveUPnPMediaRendererDevice> devices = ZWaveUPnPDevice.Discover<ZWaveUPnPMediaRendererDevice>(ZWaveUPnPMediaRendererDevice.MediaRendererType);
            foreach (ZWaveUPnPMediaRendererDevice device in devices)
            {
                // Refresh is called on each device found so the State column shows a transport
                // state as soon as the list is filled.
                device.Refresh();
            }
            return devices;
        }

        public void OnButtonReScanClick(object sender, EventArgs e)
        {
            List<ZWaveUPnPMediaRendererDevice> devices = (List<ZWaveUPnPMediaRendererDevice>)mControllerManager.DoAction(
                new Func<List<ZWaveUPnPMediaRendererDevice>>(Scan), new object[0], "Scanning for UPnP MediaRenderer devices...", false, 0);
            UPnPDeviceScannerActions.Fill(mControllerManager.DocumentModel.UPnPMediaRendererDevices, devices);
            // Fill replaces the list items, so the labels are redrawn from whichever device is
            // current after it.
            ShowState();
        }

        /// <summary>
        /// Runs one transport action on the selected renderer and then reads its state.
        /// </summary>
        private void Transport(string name, Action<ZWaveUPnPMediaRendererDevice> action)
        {
            ZWaveUPnPMediaRendererDevice device = mControllerManager.DocumentModel.CurrentUPnPMediaRendererDevice;
            if (device == null)
            {
                mControllerManager.ShowMessage("Select a MediaRenderer device first.", false);
                return;
            }

            // The action and Refresh are joined in one delegate so both run within the same
            // DoAction call. As a result, the state logged below is the one read back after the
            // action: after Stop, the log shows "Stop", the friendly name, then the device's new
            // TransportState and TransportStatus.
            mControllerManager.DoAction(new Action<ZWaveUPnPMediaRendererDevice>(delegate(ZWaveUPnPMediaRendererDevice d) { action(d); d.Refresh(); }),
                new object[] { device }, name + " " + device.FriendlyName + "...", false, 0);
            mControllerManager.LogManager.LogMessage(string.Format("{0} {1}: {2} {3}", name, device.FriendlyName, device.TransportState, device.TransportStatus));
            // ResetBindings redraws the State column, which the list reads from TransportState.
            mControllerManager.DocumentModel.UPnPMediaRendererDevices.ResetBindings();
            ShowState();
        }

        public void OnButtonPlayClick(object sender, EventArgs e)
        {
            Transport("Play", delegate(ZWaveUPnPMediaRendererDevice d) { d.Play(); });
        }

        public void OnButtonPauseClick(object sender, EventArgs e)
        {
            Transport("Pause", delegate(ZWaveUPnPMediaRendererDevice d) { d.Pause(); });
        }

        public void OnButtonStopClick(object sender, EventArgs e)
        {
            Transport("Stop", delegate(ZWaveUPnPMediaRendererDevice d) { d.Stop(); });
        }

        public void OnButtonPrevClick(object sender, EventArgs e)
        {
            Transport("Previous", delegate(ZWaveUPnPMediaRendererDevice d) { d.Previous(); });
        }

        public void OnButtonNextClick(object sender, EventArgs e)
        {
            Transport("Next", delegate(ZWaveUPnPMediaRendererDevice d) { d.Next(); });
        }
    }
}
