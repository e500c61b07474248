using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;
using Pridevex.ZWave.UPnPBridge.UTools;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the UPnP device scanner: a scan searches for every root device and lists the
    /// ones that answer in DocumentModel.UpnpDevices.
    /// </summary>
    public class UPnPDeviceScannerActions
    {
        private ControllerManager mControllerManager;

        public UPnPDeviceScannerActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        /// <summary>
        /// Adds one column per caption and property name pair, showing the property as text.
        /// </summary>
        public static void AddColumns(ListDataView view, params string[] captionsAndProperties)
        {
            for (int i = 0; i + 1 < captionsAndProperties.Length; i += 2)
            {
                view.ItemColumns.Add(new ItemColumn(captionsAndProperties[i], new string[] { captionsAndProperties[i + 1] },
                    delegate(List<object> dataObjects) { return Convert.ToString(dataObjects[0]); }, null, 120));
            }
        }

        /// <summary>
        /// Fills the list with the devices found, on the calling (UI) thread.
        /// </summary>
        public static void Fill<T>(IList<T> list, List<T> devices)
        {
            list.Clear();
            if (devices != null)
            {
                foreach (T device in devices)
                {
                    list.Add(device);
                }
            }
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            UPnPDeviceScannerForm form = (UPnPDeviceScannerForm)sender;
            if (form.ListViewUPnPDevices.DataSource != null) return;
            AddColumns(form.ListViewUPnPDevices, "Name", "FriendlyName", "Device type", "DeviceType", "Manufacturer", "Manufacturer",
                "Model", "ModelName", "UDN", "UDN", "Location", "Location");
            form.ListViewUPnPDevices.DataSource = mControllerManager.DocumentModel.UpnpDevices;
        }

        /// <summary>
        /// Closing by the user only hides the window.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ((DockableView)sender).Hide();
            }
        }

        public void OnButtonScanClick(object sender, EventArgs e)
        {
            List<ZWaveUPnPDevice> devices = (List<ZWaveUPnPDevice>)mControllerManager.DoAction(
                new Func<string, List<ZWaveUPnPDevice>>(ZWaveUPnPDevice.Discover<ZWaveUPnPDevice>), new object[] { Ssdp.RootDevice },
                "Scanning for UPnP devices...", false, 0);
            Fill(mControllerManager.DocumentModel.UpnpDevices, devices);
            mControllerManager.LogManager.LogMessage(string.Format("UPnP scan: {0} device(s) found", mControllerManager.DocumentModel.UpnpDevices.Count));
        }
    }
}
