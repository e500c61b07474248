using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Pridevex.ZWave.SecurityCustomHAL.Tests
{
    /// <summary>
    /// A pty pair from socat with stubs/ZWaveControllerDevice serving the device end; the code
    /// under test opens HostPort. The stand-in's output lines are kept.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly string mDirectory;
        private readonly Process mSocat;
        private readonly Process mDevice;
        private readonly List<string> mOutput = new List<string>();

        public StandIn(string arguments)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "PridevexZWave.slnx")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            mDirectory = Path.Combine(Path.GetTempPath(), "zwave-sec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDirectory);
            HostPort = Path.Combine(mDirectory, "host");
            string devicePort = Path.Combine(mDirectory, "device");

            mSocat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", HostPort, devicePort));
            for (int i = 0; i < 50 && !(File.Exists(HostPort) && File.Exists(devicePort)); i++)
                Thread.Sleep(100);
            mDevice = Start("mono", string.Format("\"{0}\" {1} {2}", Path.Combine(root, "stubs/ZWaveControllerDevice/bin/Debug/ZWaveControllerDevice.exe"), devicePort, arguments));
            Thread.Sleep(1000);
        }

        public string HostPort { get; private set; }

        /// <summary>
        /// Waits up to timeoutMs for an output line that contains text.
        /// </summary>
        public bool WaitForOutput(string text, int timeoutMs)
        {
            for (int waited = 0; waited <= timeoutMs; waited += 100)
            {
                lock (mOutput)
                    if (mOutput.Any(line => line.Contains(text)))
                        return true;
                Thread.Sleep(100);
            }
            return false;
        }

        private Process Start(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (mOutput) mOutput.Add(e.Data); };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public void Dispose()
        {
            foreach (Process process in new[] { mDevice, mSocat })
            {
                try
                {
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit(2000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            try { Directory.Delete(mDirectory, true); }
            catch (IOException) { }
        }
    }
}
