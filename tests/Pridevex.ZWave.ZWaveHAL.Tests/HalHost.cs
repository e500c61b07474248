using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.SerialPortApplication.Tests;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    /// <summary>
    /// The stand-in chip (stubs/ZWaveControllerDevice) on a socat pty pair (the serial tests' StandIn), the controller opened on
    /// it through ZWaveManager, and the HAL started on it the way the host starts it: CustomLoader,
    /// BaseEntryPointHAL.Initialize, the view actions initialised, then ResumeProcessACH.
    /// </summary>
    public sealed class HalHost : IDisposable
    {
        readonly StandIn mStandIn;
        readonly List<string> mLogLines = new List<string>();
        public readonly ZWaveManager Manager = new ZWaveManager();
        public readonly IBridgeController Controller;
        public readonly CustomLoader Loader;
        public readonly LogManager Log;
        public readonly List<Exception> Exceptions = new List<Exception>();

        public HalHost(bool externalStorage = false, string options = "")
        {
            mStandIn = new StandIn(options);
            string host = mStandIn.HostPort;
            Manager.Init(LibraryModes.Bridge, externalStorage);
            Controller = Manager.OpenController(host);
            XmlDataManager xml = new XmlDataManager();
            // Failed requests land in the same list with a "Request failed: " prefix. That lets a
            // test check that a line was not logged as a failure.
            Log = new LogManager(line => { lock (mLogLines) mLogLines.Add(line); }, message => { lock (mLogLines) mLogLines.Add("Request failed: " + message); });
            ExceptionManager exceptionManager = new ExceptionManager(e => { lock (Exceptions) Exceptions.Add(e); });
            Loader = new CustomLoader();
            Loader.Instance.Initialize(Controller, host, Log, exceptionManager, xml, Loader);
            // All five view action sets get the same log, exception sink and XML data before
            // ResumeProcessACH starts processing.
            foreach (ActionsHAL actions in new ActionsHAL[] { Loader.NodesViewActions, Loader.ControllerViewActions,
                Loader.CommandClassViewActions, Loader.AssociationsViewActions, Loader.PollViewActions })
                actions.Initialize(Log, exceptionManager, xml);
            Loader.Instance.ResumeProcessACH();
        }

        public void Send(string line)
        {
            mStandIn.Send(line);
        }

        public string WaitForLog(string text)
        {
            return WaitFor(() => { lock (mLogLines) return mLogLines.FirstOrDefault(l => l.Contains(text)); }, "log line " + text, () => { lock (mLogLines) return string.Join("\n", mLogLines); });
        }

        public string WaitForDevice(string text)
        {
            return WaitFor(() => mStandIn.Output.FirstOrDefault(l => l.Contains(text)), "stand-in line " + text, () => string.Join("\n", mStandIn.Output));
        }

        /// <summary>
        /// Polls every 20 ms and returns the first result that is neither null nor false. A bool
        /// predicate therefore waits for true, and a lookup waits for a match. Past the timeout,
        /// 15000 ms by default, it throws TimeoutException naming what was missing and, if given,
        /// the collected lines.
        /// </summary>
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

        public void Dispose()
        {
            Loader.Instance.Close();
            Manager.Close();
            mStandIn.Dispose();
        }
    }
}
