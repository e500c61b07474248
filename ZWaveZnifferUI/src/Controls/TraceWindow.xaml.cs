/*
 * Hosts a main trace view plus watch traces in tabs, and feeds all of them live frames. Frames
 * raised by AppDocument.FramesReceived are queued into ListenerWorkerThread. A background thread
 * started when the control loads hands batches back through FramesReceived, which marshals them
 * onto the UI thread and passes each batch to the main trace and then to every TraceTabItem's
 * watch trace. Resetting the source file, sorting, column sizing and filtering are fanned out the
 * same way, while ToggleFilter and FindNext act on the main trace only. PauseListener and
 * ResumeListener control the shared worker rather than this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using System.Collections.Generic;
using ZWaveZniffer.WorkerThreads;
using Utils;
using ZWave.ZnifferApplication.Data;
using ZWaveZniffer;
using System.Windows.Threading;


namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// Interaction logic for TraceWindow.xaml
    /// </summary>
    public partial class TraceWindow : System.Windows.Controls.UserControl
    {
        public event Action<TabItem> TabClosed;
        private System.Threading.Thread listenerWorker;
        private object locker = new object();
        /// <summary>
        /// Time of the last forced garbage collection, checked after each delivered batch.
        /// </summary>
        private DateTime lastCollect = DateTime.Now;

        public TraceWindow()
        {
            InitializeComponent();
        }

        private void StartListeners()
        {
            // The thread stays referenced after it starts, so a second Loaded event does not start
            // another worker.
            if (listenerWorker == null)
            {
                // The worker calls FramesReceived from its own thread with each batch of queued
                // frames.
                listenerWorker = new Thread(() => ListenerWorkerThread.ListenerWorkerAction(FramesReceived));
                // A background thread does not keep the process alive after the main window
                // closes.
                listenerWorker.IsBackground = true;
                listenerWorker.Start();
            }
        }

        private void FramesReceived(Queue<DataItem> frames)
        {
            // Invoke is synchronous, so the worker thread waits until the UI thread has passed the
            // batch to every trace before it continues.
            this.Dispatcher.Invoke(DispatcherPriority.Input, new Action<Queue<DataItem>>(FramesReceivedInternal), frames);
        }

        private void FramesReceivedInternal(Queue<DataItem> frames)
        {
            if (mainTrace != null)
            {
                mainTrace.FramesReceivedInternal(frames);
            }
            
            // Every trace receives the same queue object, one after another; tabs that are not
            // TraceTabItem are skipped.
            if (tabTraces.Items != null && tabTraces.Items.Count > 0)
            {
                foreach (TabItem item in tabTraces.Items)
                {
                    if (item is TraceTabItem)
                    {
                        ((TraceTabItem)item).watchTrace.FramesReceivedInternal(frames);
                    }
                }
            }
            frames = null;

            // Collection is forced at most once per 30 seconds, and only when a batch arrives; for
            // example, batches 0 s, 20 s and 31 s after the last collection trigger it only on the
            // third.
            if ((Tools.CurrentDateTime - lastCollect).TotalSeconds > 30)
            {
                lastCollect = Tools.CurrentDateTime;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Only tabs present at the time of this call get the AppDocument; tabs added later still
        /// receive frames and resets, because those loops read the tab collection each time.
        /// </summary>
        public void BindZnifferFramesDataContext(AppDocument appDocument, ZWaveZniffer.Colors.ColorSettings colorSettings, ApplicationStatusObject appStatusObject)
        {
            mainTrace.AppDocument = appDocument;
            mainTrace.ColorSettings = colorSettings;
            mainTrace.AppStatusObject = appStatusObject;

            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.AppDocument = appDocument;
                }
            }

            // Incoming frames are not shown directly: the handler only queues them for the worker
            // thread.
            appDocument.FramesReceived +=new Action<DataItem>(AppDocument_FramesReceived);
            appDocument.SourceFileReseted += new Action<ZWave.StorageHeader>(appDocument_SourceFileReseted);
        }

        void appDocument_SourceFileReseted(ZWave.StorageHeader header)
        {
            // Clearing is marshalled to the UI thread with Invoke because it touches the trace
            // controls; a null header leaves the traces as they are.
            this.Dispatcher.Invoke((Action)(() => {
                if (header != null)
                {
                    ClearZnifferFrames();
                }
            }));
        }
        public void ClearZnifferFrames()
        {
            mainTrace.ResetZnifferFrames();

            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.ResetZnifferFrames();
                }
            }
        }

        public void ResumeListener()
        {
            ZWaveZniffer.WorkerThreads.ListenerWorkerThread.Resume();
        }

        public void PauseListener()
        {
            ZWaveZniffer.WorkerThreads.ListenerWorkerThread.Pause();
        }

        void AppDocument_FramesReceived(DataItem frame)
        {
            ZWaveZniffer.WorkerThreads.ListenerWorkerThread.Add(frame);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            StartListeners();
        }

        private void OnCanCommandTabCloseExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnCommandTabCloseExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The tab to close arrives as the command parameter; anything other than a TabItem is
            // ignored.
            TabItem item = e.Parameter as TabItem;
            if (item != null)
            {
                this.tabTraces.Items.Remove(item);
                // Listeners are told only after the tab has already been removed from tabTraces.
                if (TabClosed != null)
                {
                    TabClosed(item);
                }
            }
        }

        /// <summary>
        /// Mainly required synchronizing mainTrace grid with tabTraces (which are dynamically added)
        /// </summary>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            // The handler reads IsExpanded rather than assuming a collapse, so it sets the height
            // for whichever state the expander is in: half the grid's current height when open,
            // auto-sized when closed.
            if (watchesExpander.IsExpanded)
            {
                tracesGrid.RowDefinitions[2].Height = new GridLength(tracesGrid.ActualHeight / 2);
            }
            else
            {
                tracesGrid.RowDefinitions[2].Height = GridLength.Auto;
            }
        }

        internal void ResetSort()
        {
            this.mainTrace.ResetSort();
            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.ResetSort();
                }
            }
        }

        internal void AutoSizeCollumns()
        {
            this.mainTrace.AutoSizeCollumns();
            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.AutoSizeCollumns();
                }
            }
        }

        internal void FilterDialog()
        {
            this.mainTrace.FilterDialog();
            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.FilterDialog();
                }
            }
        }

        internal void ResetFilter()
        {
            this.mainTrace.ResetFilter();
            foreach (TabItem item in tabTraces.Items)
            {
                if (item is TraceTabItem)
                {
                    ((TraceTabItem)item).watchTrace.ResetFilter();
                }
            }
        }

        internal void ToggleFilter()
        {
            this.mainTrace.ToggleFilter();
        }

        private void OnCanFindNextExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the query handled stops it routing further, and Find Next is always enabled.
            e.Handled = true;
            e.CanExecute = true;
        }

        internal void OnFindNextExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a FilterObject parameter starts a search, and only the main trace is searched.
            FilterObject filt = e.Parameter as FilterObject;
            if (filt != null)
            {
                this.mainTrace.FindFrame(filt);
            }
        }       
    }
}
