using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

// Each stand-in is a mono process: one at a time keeps their start-up quick on a busy machine.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Pridevex.ZWave.SerialPortApplication.Tests
{
    /// <summary>
    /// A pty pair from socat with stubs/ZWaveControllerDevice serving the device end; the code
    /// under test opens HostPort.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly string mDirectory;
        private readonly Process mSocat;
        private readonly Process mDevice;
        private readonly List<string> mOutput = new List<string>();

        public StandIn(string arguments)
        {
            string root = FindRepositoryRoot();
            mDirectory = Path.Combine(Path.GetTempPath(), "zwave-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDirectory);
            HostPort = Path.Combine(mDirectory, "host");
            string devicePort = Path.Combine(mDirectory, "device");

            mSocat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", HostPort, devicePort), null);
            for (int i = 0; i < 50 && !(File.Exists(HostPort) && File.Exists(devicePort)); i++)
            {
                Thread.Sleep(100);
            }
            string exe = Path.Combine(root, "stubs/ZWaveControllerDevice/bin/Debug/ZWaveControllerDevice.exe");
            mDevice = Start("mono", string.Format("\"{0}\" {1} {2}", exe, devicePort, arguments), mOutput);
            // The stand-in logs "... on DEVICE, home id ..." once it serves the port.
            if (!WaitForOutput(" on " + devicePort, 30000))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in did not start: " + string.Join("\n", Output));
            }
        }

        public string HostPort { get; private set; }

        /// <summary>Log lines of the stand-in so far.</summary>
        public string[] Output
        {
            get { lock (mOutput) return mOutput.ToArray(); }
        }

        /// <summary>Waits until the stand-in logged a line containing text.</summary>
        public bool WaitForOutput(string text, int timeoutMs)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            while (Array.FindIndex(Output, line => line.Contains(text)) < 0)
            {
                if (DateTime.Now > deadline) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>A command line on the stand-in's stdin (wake N, trigger N, send N HEX..., see its usage).</summary>
        public void Send(string line)
        {
            mDevice.StandardInput.WriteLine(line);
            mDevice.StandardInput.Flush();
        }

        private static Process Start(string fileName, string arguments, List<string> output)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            // The ptyshim is for the test host's SerialPort; socat and the stand-in do without it.
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process process = Process.Start(info);
            process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                if (output != null && e.Data != null)
                {
                    lock (output) output.Add(e.Data);
                }
            };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static string FindRepositoryRoot()
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "PridevexZWave.slnx")))
            {
                directory = Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar));
            }
            return directory;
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
