/*
 * Repeatedly polls a set of registered devices on a background thread, sending each a get command
 * and waiting for its report. Callers add and remove devices with AddNode, RemoveNode and
 * ClearNodes while the loop runs. The shared list is locked only for each lookup, so a request in
 * flight never holds the lock. Start launches the worker; Stop asks it to finish and joins it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL.Operations;
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.ZWave.ZWaveHAL.Tasks
{
    public class BasicGetToggleTestTask : ActionBase
    {
        protected const TransmitOptions TX_OPTIONS = TransmitOptions.Ack | TransmitOptions.AutoRoute | TransmitOptions.Explore;

        protected IController mController;
        protected LogManager mLogManager;
        protected XmlDataManager mXmlDataManager;

        private Thread mWorkerThread;
        private int mDelay;

        private CustomLoader CustomLoader;

        /// <summary>
        /// Set and cleared by the worker thread itself, at the start and end of DoWork.
        /// </summary>
        public bool IsOpen { get { return mIsOpen; } }

        private SortedList<byte, IDeviceInfo> mNodes = new SortedList<byte, IDeviceInfo>();
        protected byte[] mDataGet = new COMMAND_CLASS_BASIC.BASIC_GET();
        protected byte[] mDataReport = new COMMAND_CLASS_BASIC.BASIC_REPORT();
        protected byte[] mDataGet2 = new COMMAND_CLASS_DOOR_LOCK_V2.DOOR_LOCK_OPERATION_GET();
        protected byte[] mDataReport2 = new COMMAND_CLASS_DOOR_LOCK_V2.DOOR_LOCK_OPERATION_REPORT();

        private bool mIsOpen = false;
        private bool mIsCancelled = false;
        private object locker = new object();

        public BasicGetToggleTestTask(IController controller, LogManager logManager, XmlDataManager xmlDataManager, CustomLoader customLoader)
        {
            this.CustomLoader = customLoader;
            mController = controller;
            mLogManager = logManager;
            mXmlDataManager = xmlDataManager;
        }

        /// <summary>
        /// The cancel flag is read only between full passes over node IDs 0 to 239, so Join waits
        /// until the current pass, with all its requests, has finished.
        /// </summary>
        public void Stop()
        {
            mIsCancelled = true;
            if (IsOpen) mWorkerThread.Join();
        }

        /// <summary>
        /// If the worker is already running, only the delay changes, and it applies from the next
        /// sleep.
        /// </summary>
        public void Start(int delay)
        {
            mDelay = delay;
            if (!mIsOpen)
            {
                mIsCancelled = false;
                mWorkerThread = new Thread(DoWork);
                mWorkerThread.IsBackground = true;
                mWorkerThread.Start();
            }
        }
        
        public void ClearNodes()
        {
            lock (locker)
            {            
                mNodes.Clear();
            }
        }

        /// <summary>
        /// Keyed by device Id; adding a device whose Id is already present keeps the first one.
        /// </summary>
        public void AddNode(IDeviceInfo device)
        {
            lock (locker)
            {
                if (!mNodes.ContainsKey(device.Id))
                {
                    mNodes.Add(device.Id, device);
                }
            }
        }

        public void RemoveNode(byte deviceId)
        {
            lock (locker)
            {
                if (mNodes.ContainsKey(deviceId))
                {
                    mNodes.Remove(deviceId);
                }
            }
        }

        /// <summary>
        /// Each pass visits registered IDs in ascending order from 0 to 239 and sleeps mDelay
        /// milliseconds after each request. The outcome of each request is not checked.
        /// </summary>
        private void DoWork()
        {
            mIsOpen = true;
            while (!mIsCancelled)
            {
                for (byte nodeId = 0; nodeId < 240; nodeId++)
                {
                    IDeviceInfo device;
                    lock (locker)
                    {            
                        if (!mNodes.TryGetValue(nodeId, out device))
                            continue; // skip
                    }

                    RequestDataInternal(device);
                    
                    if (mDelay > 0)
                        Thread.Sleep(mDelay);
                }
            }
            mIsOpen = false;
        }

        protected bool IsSupported(IDeviceInfo device, byte cmdClassId)
        {
            if (device.SupportedCommandClasses != null)
            {
                foreach (byte cmd in device.SupportedCommandClasses)
                {
                    if (cmd == cmdClassId)
                        return true;
                }
            }
            return false;
        }

        protected virtual bool RequestDataInternal(IDeviceInfo device)
        {
            byte[] cmdGet = mDataGet;
            byte[] cmdReport = mDataReport;
            // Door lock devices that lack Basic are polled with the door lock operation get and
            // report. Every other device, including one with neither class, uses Basic get and
            // report.
            if (IsSupported(device,COMMAND_CLASS_DOOR_LOCK_V2.ID) && !IsSupported(device,COMMAND_CLASS_BASIC.ID))
            {
                cmdGet = mDataGet2;
                cmdReport = mDataReport2;
            }

            // The operation runs through CustomLoader.Instance, not mController, with a 10000 ms
            // timeout; true means its state reached Complete.
            RequestDataOperation task = new RequestDataOperation(mLogManager, device.Id, cmdGet, TX_OPTIONS, cmdReport);
            task.TimeoutMs = 10000;
            ActionResult ret = this.CustomLoader.Instance.Execute(task);

            return ret.State == ActionStates.Complete;
        }

        /// <summary>
        /// Two or more bytes are named by XmlDataManager, and a single zero byte reads as NOP.
        /// Anything else, including null, gives an empty string.
        /// </summary>
        protected string GetCmdName(byte[] data)
        {
            string cmdName = "";
            if (data != null && (data.Length >= 2))
            {
                cmdName = mXmlDataManager.ToString(data);
            }
            else if (data != null && data.Length == 1 && data[0] == 0)
            {
                cmdName = "NOP";
            }

            return cmdName;
        }
    }
}
