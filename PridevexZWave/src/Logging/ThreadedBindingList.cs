/*
 * Extends BindingList so that, once a SynchronizationContext is given through Ctx, each list
 * change and each Count read through this type is wrapped in a DataTransaction and run on that
 * context by UpdateBindingList and ExecuteTransaction, which call the base BindingList members.
 * Without a context every call goes straight to the base class. With IsAsyncModel set, changes are
 * posted and the caller returns at once; otherwise SyncSend either blocks on Send or, with
 * IsQueuedModel set, queues the change for a BackgroundWorker that sends queued items to the
 * context one at a time in order. Count and AddNewCore wait for their result in every model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;

namespace Pridevex.ZWave.Logging
{
    /// <summary>
    /// A BindingList that can have its operations execute across threads.
    /// </summary>
    /// <typeparam name="T">Type of object being stored in the list.</typeparam>
    public class ThreadedBindingList<T> : BindingList<T>
    {

        /// <summary>
        /// Tags what a DataTransaction asks ExecuteTransaction to do; GetCount and AddNewItem carry
        /// a result back, while the others only change the list.
        /// </summary>
        private enum DataOperationKind
        {
            Clear,
            InsertItem,
            RemoveItem,
            SetItem,
            AddNewItem,
            Add,
            EndNew,
            CancelNew,
            GetCount,
            ApplySort,
            RemoveSort,
            Find
        }

        /// <summary>
        /// Guards innerQueue and the worker start check, which callers and the BackgroundWorker
        /// thread share.
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// Target context for all routed operations; null makes the list behave like a plain
        /// BindingList.
        /// </summary>
        private SynchronizationContext mSyncContext = null;
        /// <summary>
        /// Created in Initialize and passed to every Send and Post so the context runs
        /// UpdateBindingList.
        /// </summary>
        private SendOrPostCallback mUpdateCallback = null;

        /// <summary>
        /// Carries one operation across threads; TransactionResult is written on the context thread
        /// and is meaningful only to callers that used Send, which returns after the callback
        /// finishes.
        /// </summary>
        private class DataTransaction
        {

            private DataOperationKind kind;
            private object obj;
            private object result;
            private int index;

            public DataTransaction(DataOperationKind kind, object obj, int index)
            {
                this.kind = kind;
                this.obj = obj;
                this.index = index;
            }

            public DataOperationKind DataOperationKind
            {
                get
                {
                    return kind;
                }
            }

            public object DataObject
            {
                get
                {
                    return obj;
                }
            }

            public int Index
            {
                get
                {
                    return index;
                }
            }

            public object TransactionResult
            {
                get
                {
                    return result;
                }
                set
                {
                    result = value;
                }
            }


        }


        /// <summary>
        /// Pending transactions for the queued model, kept in the order callers submitted them.
        /// </summary>
        Queue<DataTransaction> innerQueue = new Queue<DataTransaction>();               // dataTransactions queue 
        /// <summary>
        /// This first worker has no DoWork handler; the worker used for queueing is created when
        /// IsQueuedModel is set to true.
        /// </summary>
        BackgroundWorker bgWorker = new BackgroundWorker();                             // background thread  
        private bool mIsAsyncModel = false;
        private bool mIsQueuedModel = false;

        /// <summary>
        /// When true, changes are posted and the caller does not wait; it is checked before the
        /// queued model in Add, ClearItems, InsertItem, RemoveItem, SetItem, EndNew and CancelNew.
        /// </summary>
        public bool IsAsyncModel
        {
            get
            {
                return mIsAsyncModel;
            }

            set
            {
                mIsAsyncModel = value;
            }
        }

        /// <summary>
        /// Turning this on creates a new worker wired to the drain and restart handlers; turning it
        /// off leaves queued transactions in innerQueue until it is turned on again and a new item
        /// starts the worker.
        /// </summary>
        public bool IsQueuedModel
        {
            get
            {
                return mIsQueuedModel;
            }

            set
            {
                mIsQueuedModel = value;
                if (mIsQueuedModel)
                {
                    // create new background worker
                    bgWorker = new BackgroundWorker();
                    bgWorker.WorkerSupportsCancellation = true;

                    // attach DoWork and OnComplete events
                    bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                    bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
                }
                else
                {
                    // don't worry about (continuing) the queued transactions until it gets turned on again.
                }
            }
        }

        /// <summary>
        /// Covers an item enqueued after DoWork found the queue empty but while IsBusy was still
        /// true, which kept SyncSend from starting a run; the worker is restarted for it here.
        /// </summary>
        void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // start again if items arrived after the worker's last look at the queue
            lock (lockObject)
            {
                if (innerQueue.Count > 0 && !bgWorker.IsBusy)
                    bgWorker.RunWorkerAsync();
            }
            return;
        }

        /// <summary>
        /// Drains the queue one item at a time, dequeuing under the lock but sending outside it so
        /// producers are not blocked while the context applies the change; Send waits for each
        /// change, which keeps queue order.
        /// </summary>
        void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // empty the queue
            DataTransaction dataTransaction = null;

            while (true)
            {
                lock (lockObject)
                {
                    if (innerQueue.Count == 0)
                        break;
                    dataTransaction = innerQueue.Dequeue();
                }
                // Send to UI thread
                mSyncContext.Send(mUpdateCallback, dataTransaction);
            }
        }


        /// <summary>
        /// Setting the context also turns both models off, so Ctx must be assigned before
        /// IsQueuedModel or IsAsyncModel.
        /// </summary>
        public SynchronizationContext Ctx
        {
            set
            {
                Initialize(value);
            }
        }

        private void Initialize(SynchronizationContext synchronizationContext)
        {
            this.mSyncContext = synchronizationContext;
            this.mUpdateCallback = new SendOrPostCallback(UpdateBindingList);

            IsQueuedModel = false;
            IsAsyncModel = false;

        }

        /// <summary>
        /// Hides BindingList.Count, so code holding the list as a base type reads base.Count
        /// directly; through this type with a context, the count is read on the context thread by a
        /// blocking Send.
        /// </summary>
        public new int Count
        {
            get
            {
                if (mSyncContext == null)
                {
                    return base.Count;
                }

                DataTransaction dataTransaction = new DataTransaction(DataOperationKind.GetCount, null, -1);
                SyncSend(dataTransaction);
                // Send returns only after ExecuteTransaction has stored the count, so the result
                // is set by now.
                return (int)dataTransaction.TransactionResult;
            }
        }

        /// <summary>
        /// Hides Collection.Add; calls through a base-type reference reach InsertItem instead,
        /// which this class also routes, so both paths end on the context.
        /// </summary>
        public new void Add(T item)
        {
            if (mSyncContext == null)
            {
                base.Add(item);
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.Add, item, -1));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.Add, item, -1));
                }
            }
        }

        /// <summary>
        /// Chooses between the queue and a blocking Send; GetCount and AddNewItem always use Send
        /// because the caller needs the result at once.
        /// </summary>
        private void SyncSend(DataTransaction dataTransaction)
        {
            if ((IsQueuedModel) && (dataTransaction.DataOperationKind != DataOperationKind.GetCount)
                && (dataTransaction.DataOperationKind != DataOperationKind.AddNewItem))
            {
                // A Clear drops pending transactions first, since the clear would undo their
                // effect anyway; the worker is started only if idle, otherwise the running loop or
                // the completion handler picks up the new item.
                lock (lockObject)
                {
                    // for the clear operation
                    if (dataTransaction.DataOperationKind == DataOperationKind.Clear)
                        innerQueue.Clear();

                    // add to queue
                    innerQueue.Enqueue(dataTransaction);

                    // call RunWorkerAsync only if it is not running.
                    if (!bgWorker.IsBusy)
                        bgWorker.RunWorkerAsync();
                    else
                    {
                        Debug.WriteLine("isBusy=true");
                    }
                }
            }
            else
            {
                // Blocks the caller until the context has applied the change.
                mSyncContext.Send(this.mUpdateCallback, dataTransaction);
            }
        }

        /// <summary>
        /// Creates the new item on the context thread through Send and returns the object
        /// base.AddNewCore produced there.
        /// </summary>
        protected override object AddNewCore()
        {
            if (mSyncContext == null)
            {
                return base.AddNewCore();
            }
            DataTransaction dataTransaction = new DataTransaction(DataOperationKind.AddNewItem, null, -1);
            SyncSend(dataTransaction);
            return dataTransaction.TransactionResult;
        }

        protected override void ClearItems()
        {
            if (mSyncContext == null)
            {
                base.ClearItems();
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.Clear, null, -1));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.Clear, null, -1));
                }
            }
        }

        /// <summary>
        /// Collection.Add and Insert both reach here, so the index is the one worked out on the
        /// calling thread.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (mSyncContext == null)
            {
                base.InsertItem(index, item);
            }
            else
            {
                DataTransaction dataTransaction = new DataTransaction(DataOperationKind.InsertItem, item, index);

                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, dataTransaction);
                }
                else
                {
                    SyncSend(dataTransaction);

                }
            }
        }

        protected override void RemoveItem(int index)
        {
            if (mSyncContext == null)
            {
                base.RemoveItem(index);
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.RemoveItem, null, index));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.RemoveItem, null, index));
                }
            }
        }

        protected override void SetItem(int index, T item)
        {
            if (mSyncContext == null)
            {
                base.SetItem(index, item);
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.SetItem, item, index));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.SetItem, item, index));
                }
            }
        }

        public override void CancelNew(int itemIndex)
        {
            if (mSyncContext == null)
            {
                base.CancelNew(itemIndex);
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.CancelNew, null, itemIndex));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.CancelNew, null, itemIndex));
                }
            }
        }

        public override void EndNew(int itemIndex)
        {
            if (mSyncContext == null)
            {
                base.EndNew(itemIndex);
            }
            else
            {
                if (this.mIsAsyncModel)
                {
                    mSyncContext.Post(this.mUpdateCallback, new DataTransaction(DataOperationKind.EndNew, null, itemIndex));
                }
                else
                {
                    SyncSend(new DataTransaction(DataOperationKind.EndNew, null, itemIndex));
                }
            }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
        }

        protected override void RemoveSortCore()
        {
        }

        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            // Every search reports -1, meaning no match.
            return -1;
        }

        /// <summary>
        /// Runs on the context thread; an argument that is not a DataTransaction is ignored.
        /// </summary>
        private void UpdateBindingList(object arg)
        {
            DataTransaction dataTransaction = arg as DataTransaction;
            if (dataTransaction == null)
            {
                return;
            }
            ExecuteTransaction(dataTransaction);
        }

        /// <summary>
        /// Calls the base members directly, since the overrides would route the change back to the
        /// context instead of applying it.
        /// </summary>
        private void ExecuteTransaction(DataTransaction transaction)
        {
            switch (transaction.DataOperationKind)
            {
                case DataOperationKind.Clear:
                    base.ClearItems();
                    break;
                case DataOperationKind.InsertItem:
                    base.InsertItem(transaction.Index, (T)transaction.DataObject);
                    break;

                case DataOperationKind.RemoveItem:
                    base.RemoveItem(transaction.Index);
                    break;

                case DataOperationKind.SetItem:
                    base.SetItem(transaction.Index, (T)transaction.DataObject);
                    break;

                case DataOperationKind.AddNewItem:
                    object r = base.AddNewCore();
                    transaction.TransactionResult = r;
                    break;

                case DataOperationKind.Add:
                    // Appends at the end of the list as it stands when the transaction runs, not
                    // at the count seen when Add was called.
                    base.InsertItem(base.Count, (T)transaction.DataObject);
                    break;

                case DataOperationKind.EndNew:
                    base.EndNew(transaction.Index);
                    break;

                case DataOperationKind.CancelNew:
                    base.CancelNew(transaction.Index);
                    break;

                case DataOperationKind.GetCount:
                    transaction.TransactionResult = base.Count;
                    break;
                default:
                    break;
            }
        }
    }
}
