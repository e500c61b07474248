/*
 * Collects incoming data items in a shared static queue and hands them in batches to a single
 * consumer loop. Add enqueues under SyncLocker and signals the worker, which swaps out the whole
 * queue and passes it to the callback. Pause holds delivery and discards pending items until
 * Resume is called. The pause event starts unset, so nothing is delivered before the first Resume.
 */
namespace ZWaveZniffer.WorkerThreads
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using ZWave.ZnifferApplication.Data;

    public class ListenerWorkerThread
    {
        #region Fields

        public static object SyncLocker = new object();

        static AutoResetEvent listenerWorkerGo = new AutoResetEvent(false);
        static ManualResetEvent listenerWorkerLock = new ManualResetEvent(false);

        #endregion

        #region Properties
	
        static Queue<DataItem> FramesQueue { get; set; }
	
        #endregion
	
		#region Methods
		
		public static void ListenerWorkerAction(Action<Queue<DataItem>> frameReceivedCallback)
		{
		    lock (SyncLocker)
		    if (FramesQueue == null)
		    {
		        FramesQueue = new Queue<DataItem>();
		    }
		    
		    while (true)
		    {
                // Both waits must pass. The auto-reset event consumes one signal per batch, so
                // several Adds between wakeups collapse into a single batch, while the
                // manual-reset event holds the loop while paused.
                listenerWorkerGo.WaitOne();
                listenerWorkerLock.WaitOne();

                Queue<DataItem> datasToProcess = null;
                lock (SyncLocker)
		        {
		            // Swapping in a fresh queue lets the callback run outside the lock, so Add
		            // isn't held up while a batch is processed.
		            datasToProcess = FramesQueue;
                    FramesQueue = new Queue<DataItem>();
		        }

                if (frameReceivedCallback != null)
                {
                    frameReceivedCallback(datasToProcess);
                    Thread.Sleep(10);
                }
		    }
		}
		
		public static void Add(DataItem dItem)
		{
            lock (SyncLocker)
            {
                if (FramesQueue == null)
                {
                    FramesQueue = new Queue<DataItem>();
                }
                FramesQueue.Enqueue(dItem);
            }
            listenerWorkerGo.Set();
		}
		
		public static void Pause()
		{
            listenerWorkerLock.Reset();
            lock (SyncLocker)
            {
                if (FramesQueue != null)
                {
                    FramesQueue.Clear();
                }
            }
		}

		public static void Resume()
		{
            listenerWorkerLock.Set();
		}

        #endregion
	}
}
