using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pridevex.Framework.Application;
using Pridevex.ZWave.SerialPortApplication.Tests;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;

namespace Pridevex.ZWave.UPnPBridge.Tests
{
    /// <summary>
    /// The controller stand-in on a socat pty pair (the serial tests' StandIn) and the bridge started
    /// on its other end as Program.Main does, with the main window running on its own UI thread.
    /// </summary>
    public class BridgeFixture : IDisposable
    {
        private readonly StandIn standIn;
        private readonly Thread uiThread;

        public ControllerManager Manager;
        public bool Opened;

        public BridgeFixture() : this(null)
        {
        }

        /// <summary>The bridge started with this port as argument (where no stand-in answers), or on the stand-in when null.</summary>
        protected BridgeFixture(string port)
        {
            if (port == null)
            {
                standIn = new StandIn("");
                port = standIn.HostPort;
            }
            ManualResetEvent shown = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                Manager = new ControllerManager();
                Manager.MainForm = new MainForm();
                Manager.Initialize(ApplicationMode.Gui);
                Opened = Manager.OpenController(port);
                Manager.MainForm.Shown += delegate { Manager.ShowView(typeof(LogForm), true); shown.Set(); };
                System.Windows.Forms.Application.Run(Manager.MainForm);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            if (!shown.WaitOne(60000)) throw new TimeoutException("the bridge window did not show");
        }

        /// <summary>A command line to the stand-in (e.g. "wake 3").</summary>
        public void Device(string command)
        {
            standIn.Send(command);
        }

        /// <summary>Waits until the stand-in printed a line containing text.</summary>
        public bool DeviceSaid(string text)
        {
            return standIn.WaitForOutput(text, 20000);
        }

        /// <summary>The lines the log window shows (its message column).</summary>
        public List<string> LogLines()
        {
            return (List<string>)Manager.MainForm.Invoke(new Func<List<string>>(() =>
                Descendants(Manager.LogForm).OfType<ListView>().First().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList()));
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
            if (standIn != null) standIn.Dispose();
        }
    }
}
