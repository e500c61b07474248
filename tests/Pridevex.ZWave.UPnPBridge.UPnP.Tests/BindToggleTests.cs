using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Pridevex.Framework.Application;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.UPnPBridge.UTools;
using Xunit;

namespace Pridevex.ZWave.UPnPBridge.UPnP.Tests
{
    /// <summary>
    /// The bridge started as Program.Main starts it, on the controller stand-in (stubs/) over a pty
    /// pair; the test host runs with stubs/ptyshim preloaded (.ci/run).
    /// </summary>
    public class BindToggleTests
    {
        [NetnsFact]
        public void BoundSwitchIsToggledByTheBinaryLightControlPointAndUnbindEndsIt()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            string pty = Path.Combine(Path.GetTempPath(), "upnp-test-" + Process.GetCurrentProcess().Id);
            StringBuilder standInOutput = new StringBuilder();
            using (Process socat = Process.Start("socat", string.Format("pty,raw,echo=0,link={0}-host pty,raw,echo=0,link={0}-dev", pty)))
            {
                Process standIn = null;
                try
                {
                    while (!File.Exists(pty + "-dev"))
                    {
                        Thread.Sleep(50);
                    }
                    standIn = Process.Start(new ProcessStartInfo("mono", string.Format("{0}/stubs/ZWaveControllerDevice/bin/Debug/ZWaveControllerDevice.exe {1}-dev", root, pty))
                        { UseShellExecute = false, RedirectStandardOutput = true });
                    standIn.OutputDataReceived += (s, e) => { lock (standInOutput) standInOutput.AppendLine(e.Data); };
                    standIn.BeginOutputReadLine();
                    Thread.Sleep(1000);

                    OnUiThread(delegate
                    {
                        using (ControllerManager controllerManager = new ControllerManager())
                        {
                            controllerManager.MainForm = new MainForm();
                            controllerManager.Initialize(ApplicationMode.Gui);
                            controllerManager.ApplicationSettings.LastUsedDevice = pty + "-host";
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
                    lock (standInOutput)
                    {
                        Assert.Contains("node 2: switch ON", standInOutput.ToString());
                    }
                }
                finally
                {
                    if (standIn != null)
                    {
                        standIn.Kill();
                    }
                    socat.Kill();
                }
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
