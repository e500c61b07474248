/*
 * Starts a socat pseudo-terminal pair and a ZnifferDevice process on one end, so capture tests can
 * open the other end, HostPort, as a serial port. The constructor waits for both pty links to
 * appear and for the device to announce it is serving; Dispose stops both processes and removes
 * the directory holding the links.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ZWaveZniffer.Tests
{
    /// <summary>A socat pty pair with the ZnifferDevice stand-in on its device end; HostPort is the end the application opens.</summary>
    public class ZnifferDeviceFixture : IDisposable
    {
        private readonly Process mSocat;
        private readonly Process mDevice;
        private readonly string mDir;
        private readonly ManualResetEvent mServing = new ManualResetEvent(false);

        public ZnifferDeviceFixture()
        {
            // A unique directory per fixture keeps runs from sharing link paths.
            mDir = Path.Combine(Path.GetTempPath(), "zniffer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDir);
            HostPort = Path.Combine(mDir, "host");
            string devicePort = Path.Combine(mDir, "dev");
            // raw with echo off passes bytes between the two ends unchanged.
            mSocat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", devicePort, HostPort));
            // Reading socat's redirected stderr keeps that pipe drained.
            mSocat.BeginErrorReadLine();
            // Waits up to 5 s for both links to exist.
            for (int i = 0; i < 50 && !(File.Exists(devicePort) && File.Exists(HostPort)); i++)
                Thread.Sleep(100);
            mDevice = Start("mono", string.Format("{0} {1} 1 10", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZnifferDevice.exe"), devicePort));
            // The stand-in writes "ZnifferDevice on PTY, ..." once it serves the port.
            mDevice.ErrorDataReceived += (sender, e) => { if (e.Data != null && e.Data.StartsWith("ZnifferDevice on")) mServing.Set(); };
            // Reading begins only after the handler is attached, so the serving line cannot be
            // missed.
            mDevice.BeginErrorReadLine();
            // Waits at most 30 s for the device to announce itself.
            mServing.WaitOne(30000);
        }

        public string HostPort { get; private set; }

        private static Process Start(string file, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true };
            return Process.Start(psi);
        }

        public void Dispose()
        {
            // The device is stopped before socat, then each gets up to 2 s to exit.
            foreach (Process process in new[] { mDevice, mSocat })
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(2000);
            }
            // Recursive delete also removes the pty links.
            Directory.Delete(mDir, true);
        }
    }
}
