using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pridevex.Framework.Application;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Tests
{
    /// <summary>
    /// The controller stand-in on a socat pty pair and the bridge started on its other end as
    /// Program.Main does, with the main window running on its own UI thread.
    /// </summary>
    public sealed class BridgeFixture : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bridge-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        private readonly Process socat;
        private readonly Process device;
        private readonly Thread uiThread;

        public ControllerManager Manager;
        public bool Opened;

        public BridgeFixture()
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            Directory.CreateDirectory(dir);
            socat = Start("socat", string.Format("pty,raw,echo=0,link={0}/host pty,raw,echo=0,link={0}/dev", dir), null);
            for (int i = 0; i < 50 && !(File.Exists(dir + "/host") && File.Exists(dir + "/dev")); i++) Thread.Sleep(100);
            ManualResetEvent serving = new ManualResetEvent(false);
            device = Start("mono", repo + "/stubs/ZWaveControllerDevice/bin/Debug/ZWaveControllerDevice.exe " + dir + "/dev",
                line => { if (line != null && line.Contains("home id")) serving.Set(); });
            if (!serving.WaitOne(30000)) throw new TimeoutException("the controller stand-in did not start");

            ManualResetEvent shown = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                Manager = new ControllerManager();
                Manager.MainForm = new MainForm();
                Manager.Initialize(ApplicationMode.Gui);
                Manager.ApplicationSettings.LastUsedDevice = dir + "/host";
                Opened = Manager.OpenController();
                Manager.MainForm.Shown += delegate { Manager.ShowView(typeof(LogForm), true); shown.Set(); };
                System.Windows.Forms.Application.Run(Manager.MainForm);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            if (!shown.WaitOne(60000)) throw new TimeoutException("the bridge window did not show");
        }

        private static Process Start(string file, string arguments, Action<string> onOutput)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { if (onOutput != null) onOutput(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        /// <summary>A command line to the stand-in (e.g. "wake 3").</summary>
        public void Device(string command)
        {
            device.StandardInput.WriteLine(command);
            device.StandardInput.Flush();
        }

        /// <summary>The lines the log window shows.</summary>
        public List<string> LogLines()
        {
            return (List<string>)Manager.MainForm.Invoke(new Func<List<string>>(() =>
                Descendants(Manager.LogForm).OfType<ListView>().First().Items.Cast<ListViewItem>().Select(i => i.Text).ToList()));
        }

        /// <summary>Waits until the log window shows a line the predicate accepts.</summary>
        public List<string> WaitForLog(Func<string, bool> predicate)
        {
            for (int i = 0; i < 200; i++)
            {
                List<string> lines = LogLines();
                if (lines.Any(predicate)) return lines;
                Thread.Sleep(100);
            }
            return LogLines();
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control c in Descendants(child)) yield return c;
            }
        }

        public void Dispose()
        {
            try { Manager.MainForm.Invoke(new MethodInvoker(Manager.MainForm.Close)); } catch (Exception) { }
            uiThread.Join(10000);
            try { Device("quit"); device.WaitForExit(3000); } catch (Exception) { }
            foreach (Process p in new[] { device, socat }) { try { if (!p.HasExited) p.Kill(); } catch (Exception) { } }
            try { Directory.Delete(dir, true); } catch (Exception) { }
        }
    }
}
