using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    /// <summary>
    /// The stand-in chip (stubs/ZWaveControllerDevice) on a socat pty pair, the controller opened on
    /// it through ZWaveManager, and the HAL started on it the way the host starts it: CustomLoader,
    /// BaseEntryPointHAL.Initialize, the view actions initialised with the queue callbacks, then
    /// ResumeProcessACH.
    /// </summary>
    public sealed class HalHost : IDisposable
    {
        static readonly string Root = FindRoot();
        readonly string mDir = Path.Combine(Path.GetTempPath(), "halhost" + Guid.NewGuid().ToString("N"));
        readonly Process mSocat, mDevice;
        readonly List<string> mDeviceLines = new List<string>();
        readonly List<string> mLogLines = new List<string>();
        readonly Dictionary<byte, Queue<QueueAction>> mQueues = new Dictionary<byte, Queue<QueueAction>>();
        public readonly ZWaveManager Manager = new ZWaveManager();
        public readonly IBridgeController Controller;
        public readonly CustomLoader Loader;
        public readonly LogManager Log;
        public readonly List<Exception> Exceptions = new List<Exception>();

        public HalHost(bool externalStorage = false, string options = "")
        {
            Directory.CreateDirectory(mDir);
            string host = Path.Combine(mDir, "host"), dev = Path.Combine(mDir, "dev");
            mSocat = Start("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", host, dev), false);
            WaitFor(() => File.Exists(host) && File.Exists(dev), "pty pair");
            mDevice = Start("mono", Path.Combine(Root, "stubs/ZWaveControllerDevice/bin/Debug/ZWaveControllerDevice.exe") + " " + dev + " " + options, true);
            WaitForDevice("bridge controller on");

            Manager.Init(LibraryModes.Bridge, externalStorage);
            Controller = Manager.OpenController(host);
            XmlDataManager xml = new XmlDataManager();
            Log = new LogManager(line => { lock (mLogLines) mLogLines.Add(line); }, null);
            ExceptionManager exceptionManager = new ExceptionManager(e => { lock (Exceptions) Exceptions.Add(e); });
            Loader = new CustomLoader();
            Loader.Instance.Initialize(Controller, host, Log, exceptionManager, xml, Loader);
            foreach (ActionsHAL actions in new ActionsHAL[] { Loader.NodesViewActions, Loader.ControllerViewActions,
                Loader.CommandClassViewActions, Loader.AssociationsViewActions, Loader.PollViewActions })
            {
                actions.Initialize(Log, exceptionManager, xml);
                actions.AddQueueCommandCallback = AddQueueCommand;
            }
            Loader.NodesViewActions.ExecuteQueueCommandCallback = ExecuteQueueCommand;
            Loader.Instance.ResumeProcessACH();
        }

        public int QueuedCount(byte nodeId)
        {
            lock (mQueues) return mQueues.ContainsKey(nodeId) ? mQueues[nodeId].Count : 0;
        }

        void AddQueueCommand(byte nodeId, QueueAction action)
        {
            lock (mQueues)
            {
                if (!mQueues.ContainsKey(nodeId)) mQueues[nodeId] = new Queue<QueueAction>();
                mQueues[nodeId].Enqueue(action);
            }
        }

        /// <summary>At a wake-up notification the node's queue runs on a worker, then the node may sleep again.</summary>
        void ExecuteQueueCommand(byte nodeId, bool isWakeUpNoMoreInformationFrameNeeded)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                QueueAction action;
                while (true)
                {
                    lock (mQueues)
                    {
                        if (!mQueues.ContainsKey(nodeId) || mQueues[nodeId].Count == 0) break;
                        action = mQueues[nodeId].Dequeue();
                    }
                    action.ActionHandler.DynamicInvoke(action.ActionHandlerParameters);
                }
                if (isWakeUpNoMoreInformationFrameNeeded)
                    Loader.NodesViewActions.SendCommand(Controller, nodeId, new byte[] { 0x84, 0x08 }, SubstituteModes.Undefined);
            });
        }

        public void Send(string line)
        {
            mDevice.StandardInput.WriteLine(line);
            mDevice.StandardInput.Flush();
        }

        public string WaitForLog(string text)
        {
            return WaitFor(() => { lock (mLogLines) return mLogLines.FirstOrDefault(l => l.Contains(text)); }, "log line " + text, () => { lock (mLogLines) return string.Join("\n", mLogLines); });
        }

        public string WaitForDevice(string text)
        {
            return WaitFor(() => { lock (mDeviceLines) return mDeviceLines.FirstOrDefault(l => l.Contains(text)); }, "stand-in line " + text, () => string.Join("\n", mDeviceLines));
        }

        public static T WaitFor<T>(Func<T> found, string what, Func<string> context = null, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                T value = found();
                if (value != null && !value.Equals(false)) return value;
                if (DateTime.Now > end) throw new TimeoutException("no " + what + (context == null ? "" : " in\n" + context()));
                Thread.Sleep(20);
            }
        }

        Process Start(string file, string arguments, bool redirect)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardInput = redirect, RedirectStandardOutput = redirect };
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            Process process = Process.Start(info);
            if (redirect)
            {
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (mDeviceLines) mDeviceLines.Add(e.Data); };
                process.BeginOutputReadLine();
            }
            return process;
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "PridevexZWave.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            Loader.Instance.Close();
            Manager.Close();
            foreach (Process p in new[] { mDevice, mSocat })
            {
                try { p.Kill(); p.WaitForExit(2000); } catch (InvalidOperationException) { }
            }
            Directory.Delete(mDir, true);
        }
    }
}
