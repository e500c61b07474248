/*
 * Polls devices one at a time on a 100 ms timer. PollDeviceInfo wraps a device with its poll
 * interval in seconds, the last poll time and counters. Each tick picks at most one device that is
 * due, runs the poll callback for it on the thread pool, and moves it from mNodes to mPolledQueue.
 * Once mNodes is empty, the queue is moved back in the same order. mIsBusy blocks new polls while
 * one runs. mLastPollTime spaces polls across all devices, and each device's LastPollTime spaces
 * its own polls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.Framework;

namespace Pridevex.ZWave.ZWaveHAL.Polling
{
    /// <summary>
    /// Id and Type read and write through to the wrapped device. PollManager uses only PollTime,
    /// ReportTime and LastPollTime; the other counters are only stored here.
    /// </summary>
    public class PollDeviceInfo
    {
        IDeviceInfo mDeviceInfo;
        DateTime mLastPollTime;
        int mPollTime;
        int mReportTime;
        int mRequests;
        int mFailures;
        int mMissingReports;
        int mMaxCommandTime;
    
        public PollDeviceInfo(IDeviceInfo deviceInfo)
        {
            mDeviceInfo = deviceInfo;
            // MinValue makes the gap since the last poll huge, so a new device is due on its first
            // check.
            LastPollTime = DateTime.MinValue;
        }

        public byte Id
        {
            get { return mDeviceInfo.Id; }
            set { mDeviceInfo.Id = value; }
        }

        public string Type
        {
            get { return mDeviceInfo.Type; }
            set { mDeviceInfo.Type = value; }
        }

        public DateTime LastPollTime
        {
            get { return mLastPollTime; }
            set { mLastPollTime = value; }
        }

        public int PollTime
        {
            get { return mPollTime; }
            set { mPollTime = value; }
        }

        public int ReportTime
        {
            get { return mReportTime; }
            set { mReportTime = value; }
        }

        public int Requests
        {
            get { return mRequests; }
            set { mRequests = value; }
        }

        public int Failures
        {
            get { return mFailures; }
            set { mFailures = value; }
        }

        public int MissingReports
        {
            get { return mMissingReports; }
            set { mMissingReports = value; }
        }

        public int MaxCommandTime
        {
            get { return mMaxCommandTime; }
            set { mMaxCommandTime = value; }
        }
}

    public class PollManager
    {
        List<PollDeviceInfo>     mNodes      = new List<PollDeviceInfo>();
        Queue<PollDeviceInfo>    mPolledQueue = new Queue<PollDeviceInfo>();
        Timer                    mTimer      = null;
        bool                     mIsBusy     = false;
        DateTime                 mLastPollTime;
        Action<PollDeviceInfo>   mPollCallback;

        /// <summary>
        /// Halts the timer before disposing it, then drops all devices. Resetting mLastPollTime
        /// lets the next Start poll without waiting out the previous interval.
        /// </summary>
        public void Stop()
        {
            if (mTimer != null)
            {
                mTimer.Change(-1, -1);
                mTimer.Dispose();
                mTimer = null;
            }
            mNodes.Clear();
            mPolledQueue.Clear();

            mLastPollTime = DateTime.MinValue;
        }
    
        /// <summary>
        /// Keeps only devices whose PollTime and ReportTime are both at least 1. It returns false
        /// and leaves the timer as it was when none qualify.
        /// </summary>
        public bool Start(IList<PollDeviceInfo> nodes, Action<PollDeviceInfo> pollCallback)
        {
            bool nodesAdded = false;

            mPollCallback = pollCallback;

            mNodes.Clear();
            mPolledQueue.Clear();
            // Walking backwards stores the devices in reverse, and TimerTick also scans from the
            // end. So for [A, B, C], mNodes is [C, B, A] and A is considered first.
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                if (nodes[i].PollTime >= 1 && nodes[i].ReportTime >= 1)
                {
                    mNodes.Add(nodes[i]);
                }
            }
            if (mNodes.Count > 0)
            {
                if (mTimer == null)
                {
                    mTimer = new Timer(new TimerCallback(TimerTick));
                }
                // First tick after 100 ms, then every 100 ms.
                mTimer.Change(100, 100);
                nodesAdded = true;
            }

            return nodesAdded;
        }
    
        public void TimerTick(Object state)
        {
            DateTime ticks = Tools.CurrentDateTime;
            if (mNodes.Count == 0)
            {
                // After a round polled A, B, C, the queue holds A, B, C. Inserting each at index 0
                // rebuilds [C, B, A], so the next round runs in the same order.
                while (mPolledQueue.Count > 0)
                {
                    mNodes.Insert(0, mPolledQueue.Dequeue());
                }
            }

            for (int i = mNodes.Count - 1; i >= 0; i--)
            {
                PollDeviceInfo device = mNodes[i];
                if (IsReady(device, ticks) == true)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(RequestCallback), device);
                    mNodes.RemoveAt(i);
                    mPolledQueue.Enqueue(device);
                    // At most one device is started per tick, even if several are due.
                    break;
                }
            }
        }

        /// <summary>
        /// Due only when no poll is running and more than PollTime seconds have passed both since
        /// the last poll of any device and since this device's own last poll. With PollTime 5, both
        /// gaps must exceed 5000 ms.
        /// </summary>
        bool IsReady(PollDeviceInfo node, DateTime dt)
        {
            bool ret = false;
            if (mIsBusy == false)
            {
                TimeSpan pollTime = TimeSpan.FromMilliseconds(node.PollTime * 1000);
                if ((dt - mLastPollTime) > pollTime && (dt - node.LastPollTime) > pollTime)
                {
                    ret = true;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Runs on a thread-pool thread. mIsBusy stays true for the whole callback, so IsReady
        /// refuses every device until it returns.
        /// </summary>
        void RequestCallback(Object state)
        {
            mIsBusy = true;
            PollDeviceInfo pollInfo = (PollDeviceInfo)state;
            try
            {
                mPollCallback(pollInfo);
            }
            catch (Exception)
            {
                // A failed poll is still timed and releases the busy flag below.
            }
            // The timestamps are taken after the callback returns, so the spacing is measured from
            // the end of the poll. If the callback throws, the poll still counts and polling
            // continues with the next device.
            mLastPollTime = Tools.CurrentDateTime;
            pollInfo.LastPollTime = mLastPollTime;
            mIsBusy = false;
        }
    }
}
