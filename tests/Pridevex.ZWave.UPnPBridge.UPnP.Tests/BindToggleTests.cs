/*
 * Starts the bridge as Program.Main does, on a StandIn over a pty pair, and drives its UPnP side.
 * It binds node 2 and toggles it through the BinaryLight control point, and binds it as a media
 * device that the renderer control point plays and stops. Each test creates its own StandIn and
 * ControllerManager, and OnBridge runs the body on a fresh STA thread for the forms. An exception
 * thrown there, assertion failures included, is carried back and rethrown on the test thread.
 */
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
                OnBridge(standIn, delegate(ControllerManager controllerManager)
                {
                    // Binds node 2 as a UPnP device; scanning with the BinaryLight control point
                    // must then select that same device by UDN.
                    BridgedDevice bridged = controllerManager.Actions.BridgedUPnPDevicesActions.Bind(
                        controllerManager.DocumentModel.Devices.Single(d => d.Id == 2), false);
                    controllerManager.Actions.UPnPBinaryLightCPActions.OnButtonScanClick(null, EventArgs.Empty);
                    Assert.Equal(bridged.UDN, controllerManager.DocumentModel.CurrentUpnpBinaryLightDevice.UDN);
                    // Toggling from the initial state is expected to leave Status true and to make
                    // the StandIn log node 2 switched on.
                    controllerManager.Actions.UPnPBinaryLightCPActions.OnButtonToggleClick(null, EventArgs.Empty);
                    Assert.True(controllerManager.DocumentModel.CurrentUpnpBinaryLightDevice.Status);

                    // After unbinding, a fresh scan is expected to find no UPnP device at all.
                    controllerManager.Actions.BridgedUPnPDevicesActions.Unbind(bridged);
                    controllerManager.Actions.UPnPDeviceScannerActions.OnButtonScanClick(null, EventArgs.Empty);
                    Assert.Empty(controllerManager.DocumentModel.UpnpDevices);
                });
                // This is checked after OnBridge returns, when the bridge has closed but the
                // StandIn is still running inside the using.
                Assert.Contains(standIn.Output, line => line.Contains("node 2: switch ON"));
            }
        }

        [NetnsFact]
        public void NodeBoundAsMediaDeviceIsPlayedAndStoppedByTheRendererControlPoint()
        {
            using (StandIn standIn = new StandIn(""))
            {
                OnBridge(standIn, delegate(ControllerManager controllerManager)
                {
                    controllerManager.MainForm.Show();
                    controllerManager.ShowView(typeof(BridgedUPnPDevicesForm), true);
                    // Moving the currency position to node 2 selects it, so the bind button acts
                    // on that node.
                    controllerManager.DocumentModel.DevicesCurrencyManager.Position =
                        controllerManager.DocumentModel.Devices.IndexOf(controllerManager.DocumentModel.Devices.Single(d => d.Id == 2));
                    controllerManager.BridgedUPnPDevicesForm.BridgedUPnPDeviceView.BindMediaDeviceButton.PerformClick();
                    controllerManager.ShowView(typeof(UPnPRendererCPForm), true);
                    UPnPRendererCPForm renderer = controllerManager.UPnPRendererCPForm;
                    // Rescanning finds the bound media device, and the label is expected to show
                    // its initial state as STOPPED.
                    renderer.ButtonReScan.PerformClick();
                    Assert.Equal("STOPPED", renderer.LabelStateText.Text);

                    renderer.ButtonPlay.PerformClick();
                    Assert.Equal("PLAYING", renderer.LabelStateText.Text);
                    // The label changes at once, but the StandIn log line can come later, so the
                    // test waits up to five seconds for it.
                    Assert.True(standIn.WaitForOutput("node 2: switch ON", 5000));
                    renderer.ButtonStop.PerformClick();
                    Assert.Equal("STOPPED", renderer.LabelStateText.Text);
                    Assert.True(standIn.WaitForOutput("node 2: switch OFF", 5000));
                    controllerManager.BridgedUPnPDevicesForm.BridgedUPnPDeviceView.UnBindDeviceButton.PerformClick();
                });
            }
        }

        /// <summary>The bridge started on the stand-in as Program.Main starts it, body run on its UI thread.</summary>
        private static void OnBridge(StandIn standIn, Action<ControllerManager> body)
        {
            // ZWaveManager.Close runs before the using disposes the manager; if body throws, Close
            // is skipped and only Dispose runs.
            OnUiThread(delegate
            {
                using (ControllerManager controllerManager = new ControllerManager())
                {
                    controllerManager.MainForm = new MainForm();
                    controllerManager.Initialize(ApplicationMode.Gui);
                    Assert.True(controllerManager.OpenController(standIn.HostPort));
                    body(controllerManager);
                    controllerManager.ZWaveManager.Close();
                }
            });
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
            // The forms and their PerformClick calls run on this thread, which is set to STA
            // before it starts.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // Capture keeps the original stack trace when the exception crosses from the STA
                // thread to the test thread.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
