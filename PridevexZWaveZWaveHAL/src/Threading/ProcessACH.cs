/*
 * Hands received application command frames to one callback on a background thread, in the order
 * they were added. Add puts frames into one queue while the worker drains the other. The two
 * queues are swapped under a lock, so callbacks run without holding it. The dispatch gate starts
 * closed, so nothing is delivered until Resume is called; Pause closes it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.ZWaveHAL.Threading
{
    public class ProcessACH
    {
        Thread processACH;
        readonly object locker = new object();
        private Queue<DeviceAppCommandHandlerEventArgs> FramesQueueProcessing = new Queue<DeviceAppCommandHandlerEventArgs>();
        private Queue<DeviceAppCommandHandlerEventArgs> FramesQueueTemp;
        private Queue<DeviceAppCommandHandlerEventArgs> FramesQueueAdding = new Queue<DeviceAppCommandHandlerEventArgs>();
        AutoResetEvent NewAddedResetEvent = new AutoResetEvent(false);
        ManualResetEvent LockedResetEvent = new ManualResetEvent(false);
        public void Open(DeviceAppCommandHandlerEventHandler processACHInternal)
        {
            processACH = new Thread((object obj) =>
            {
                Action(processACHInternal);
            });
            processACH.IsBackground = true;
            processACH.Start();
        }
        public void Close() { }
        public void Action(DeviceAppCommandHandlerEventHandler frameReceivedCallback)
        {
            while (true)
            {
                // Several Adds before the worker wakes set the auto-reset event only once, but the
                // swap takes all of their frames together.
                NewAddedResetEvent.WaitOne();
                LockedResetEvent.WaitOne();

                lock (locker)
                {
                    FramesQueueTemp = FramesQueueProcessing;
                    FramesQueueProcessing = FramesQueueAdding;
                    FramesQueueAdding = FramesQueueTemp;
                }

                if (frameReceivedCallback != null)
                {
                    while (FramesQueueProcessing.Count > 0)
                    {
                        DeviceAppCommandHandlerEventArgs args = FramesQueueProcessing.Dequeue();
                        frameReceivedCallback.Invoke(args);
                    }
                }
            }
        }
        public void Add(DeviceAppCommandHandlerEventArgs args)
        {
            lock (locker)
            {
                FramesQueueAdding.Enqueue(args);
            }
            NewAddedResetEvent.Set();
        }

        public void Pause()
        {
            LockedResetEvent.Reset();

            // Frames still in the adding queue are dropped. Frames already swapped into the
            // processing queue are still delivered.
            lock (locker)
            {
                FramesQueueAdding.Clear();
            }
        }

        public void Resume()
        {
            LockedResetEvent.Set();
        }
        
    }
}
