using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using Pridevex.Framework.Application;
using Pridevex.ZWave.SerialPortApplication.Tests;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.UTools;
using Xunit;

namespace Pridevex.ZWave.UPnPBridge.UPnP.Tests
{
    /// <summary>
    /// The bridge started as Program.Main starts it, on the controller stand-in (stubs/) over a pty
    /// pair (the serial tests' StandIn); the test host runs with stubs/ptyshim preloaded (.ci/run).
    /// </summary>
    public class BindToggleTests
    {
        [NetnsFact]
        public void BoundSwitchIsToggledByTheBinaryLightControlPointAndUnbindEndsIt()
        {
            using (StandIn standIn = new StandIn(""))
            {
                OnUiThread(delegate
                {
                    using (ControllerManager controllerManager = new ControllerManager())
                    {
                        controllerManager.MainForm = new MainForm();
                        controllerManager.Initialize(ApplicationMode.Gui);
                        controllerManager.ApplicationSettings.LastUsedDevice = standIn.HostPort;
                        Assert.True(controllerManager.OpenController());

                        BridgedDevice bridged = controllerManager.Actions.BridgedUPnPDevicesActions.Bind(
                            controllerManager.DocumentModel.Devices.Single(d => d.Id == 2), false);
                        controllerManager.Actions.UPnPBinaryLightCPActions.OnButtonScanClick(null, EventArgs.Empty);
                        Assert.Equal(bridged.UDN, controllerManager.DocumentModel.CurrentUpnpBinaryLightDevice.UDN);
                        controllerManager.Actions.UPnPBinaryLightCPActions.OnButtonToggleClick(null, EventArgs.Empty);
                        Assert.True(controllerManager.DocumentModel.CurrentUpnpBinaryLightDevice.Status);

                        controllerManager.Actions.BridgedUPnPDevicesActions.Unbind(bridged);
                        controllerManager.Actions.UPnPDeviceScannerActions.OnButtonScanClick(null, EventArgs.Empty);
                        Assert.Empty(controllerManager.DocumentModel.UpnpDevices);
                        controllerManager.ZWaveManager.Close();
                    }
                });
                Assert.Contains(standIn.Output, line => line.Contains("node 2: switch ON"));
            }
        }

        private static void OnUiThread(ThreadStart body)
        {
            Exception error = null;
            Thread thread = new Thread(delegate()
            {
                try
                {
                    body();
                }
                catch (Exception exception)
                {
                    error = exception;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
