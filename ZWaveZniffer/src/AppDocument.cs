/*
 * Holds the open trace, which is either a live capture from a Zniffer on a serial port, appended
 * chunk by chunk to a trace file, or a trace file read on a background thread. Both paths append a
 * DataItem to mItems under mLocker and raise FramesReceived, while StatusObject mirrors the path,
 * frame count and selection. SetCommunicationUri, and optionally SetRadioFrequency, must run
 * before Start or CreateNew. Stop runs before any new storage is made, and CloseStorage clears the
 * lines and deletes a temporary file. mItems, mStorage and mStoragePath are shared between the UI
 * thread and the reader threads.
 */
namespace ZWaveZniffer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using Pridevex.ZWave;
    using Utils;
    using ZWave;
    using ZWave.Enums;
    using ZWave.Layers;
    using ZWave.Xml.FrameHeader;
    using ZWave.ZnifferApplication;
    using ZWave.ZnifferApplication.Data;
    using ZWaveZniffer.Enums;

    /// <summary>
    /// The open trace: a capture from the Zniffer on a serial port written to a .zlf file as it comes, or a trace
    /// file opened from disk. Every line is also raised through FramesReceived.
    /// </summary>
    public class AppDocument
    {
        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes; capture stops once the drive holding the trace has
        /// less free space than this.
        /// </summary>
        private const long MinFreeSpace = 10 * 1024 * 1024;
        /// <summary>
        /// The free-space check runs only when LineNo is a multiple of this, e.g. on frames 100,
        /// 200 and 300.
        /// </summary>
        private const int FreeSpaceCheckInterval = 100;
        /// <summary>
        /// DoubleClickLine scans this many lines on each side of the clicked one, so the window is
        /// at most 41 lines.
        /// </summary>
        private const int TransactionLookAround = 20;
        /// <summary>
        /// A relative name, so it is looked up in the working directory.
        /// </summary>
        private const string CustomDefinitionFile = "ZWave_custom_cmd_classes.xml";

        private readonly FormattedStringDelegate mLog;
        private readonly AsyncOperation mAsyncOp;
        /// <summary>
        /// Guards mItems and the swap of mStorage between the UI thread and the thread that reads
        /// the Zniffer or the file.
        /// </summary>
        private readonly object mLocker = new object();
        /// <summary>
        /// Each item's LineNo is the count plus one at append, so lines run 1, 2, 3 with no gaps
        /// until CloseStorage clears the list.
        /// </summary>
        private readonly List<DataItem> mItems = new List<DataItem>();

        private CommunicationPort mPort;
        private RadioFrequency mFrequency;
        private ZnifferPort mZniffer;
        /// <summary>
        /// Null while a trace file is attached; the lines are then read straight from mStoragePath.
        /// </summary>
        private TraceStorage mStorage;
        private string mStoragePath;
        /// <summary>
        /// When true, CloseStorage deletes the file at mStoragePath.
        /// </summary>
        private bool mIsTempStorage;
        private bool mIsSaved;
        private StorageHeader mHeader = new StorageHeader();
        private TraceStorage mSaveStorage;
        /// <summary>
        /// Volatile because the UI thread sets it and the ReadTrace thread polls it once per chunk.
        /// </summary>
        private volatile bool mIsOpenCancelled;

        public AppDocument(FormattedStringDelegate log, AsyncOperation asyncOp)
        {
            mLog = log;
            mAsyncOp = asyncOp;
            StatusObject = new StatusObject();
            // 20 * 1024 * 1024 = 20,971,520 bytes.
            PartialOpenSize = 20 * 1024 * 1024;
        }

        public event Action NotEnoughFreeDiskSpace;
        public event Action<long[]> HighLightedLinesChanged;
        public event Action<DataItem> CurrentFrameChanged;
        public event Action<List<DetailsItem>> CurrentDetailsChanged;
        public event Action<DataItem> FramesReceived;
        public event Action<StorageHeader> SourceFileReseted;

        /// <summary>Called, on the UI's context, with the frequencies the Zniffer knows and the one it is tuned to.</summary>
        public Action<RadioFrequency[], RadioFrequency> RadioFrequenciesReceived;
        /// <summary>Called for each port where a port detection found a Zniffer; Text tells its version.</summary>
        public Action<CommunicationPort> DetectedPortReceived;

        public StatusObject StatusObject { get; set; }

        public AppDocumentStates State { get; private set; }

        /// <summary>Frames captured into a temporary file that was not saved since.</summary>
        public bool HasUnsavedData
        {
            // For example, a temporary capture of 10 frames is unsaved until Save runs, and
            // becomes unsaved again on the next frame received.
            get { return mIsTempStorage && !mIsSaved && FrameCount > 0; }
        }

        /// <summary>No converter for the older .zbf/.znf trace formats ships with this application.</summary>
        public bool IsFileConverterInstalled
        {
            get { return false; }
        }

        public int FrameCount
        {
            get { lock (mLocker) return mItems.Count; }
        }

        /// <summary>The header texts the header filter offers.</summary>
        public IEnumerable HeaderFilters
        {
            get { return ZnifferFrame.HeaderTexts; }
        }

        /// <summary>Files larger than this ask for the part to open.</summary>
        public long PartialOpenSize { get; set; }

        public void SetCommunicationUri(CommunicationPort port)
        {
            mPort = port;
            // The status shows only the port name, or nothing when the port is null.
            StatusObject.Port = port == null ? null : port.Name;
        }

        /// <summary>Tunes the Zniffer when it is open; otherwise the frequency is set when capture starts.</summary>
        public void SetRadioFrequency(RadioFrequency frequency)
        {
            mFrequency = frequency;
            // When no Zniffer is open, the frequency is only stored here and TuneZniffer applies
            // it in Start.
            if (mZniffer != null && frequency != null)
            {
                try
                {
                    // A failure is only logged; mFrequency keeps the requested value, so the next
                    // Start tries it again.
                    TuneZniffer();
                }
                catch (Exception ex)
                {
                    mLog("Frequency not set: {0}", ex.Message);
                }
            }
        }

        public void SetTraceComment(string comment)
        {
            StatusObject.TraceComment = comment;
            mHeader.Comment = comment;
            // An attached file has no open storage, so its header is rewritten in place at
            // mStoragePath.
            if (mStorage != null)
                mStorage.WriteHeader(mHeader);
            else if (mStoragePath != null)
                TraceStorage.UpdateHeader(mStoragePath, mHeader);
        }

        /// <summary>Starts a capture into a new trace file at path.</summary>
        public void CreateNew(string path)
        {
            // Stop comes first so the Zniffer is closed before CreateStorage closes, and possibly
            // deletes, the old file.
            Stop();
            // isTemp is false, so CloseStorage later keeps this file.
            CreateStorage(path, false);
            // CreateStorage leaves mStorage set and FrameCount at 0, so Start captures into this
            // file rather than a temporary one.
            Start(false);
        }

        /// <summary>
        /// Starts capture, or resumes a paused one. A test board talks at 230400 baud, the Zniffer at 115200.
        /// When the Zniffer does not answer the state stays as it was.
        /// </summary>
        public void Start(bool isTestBoard)
        {
            // Resuming reuses the open Zniffer, and isTestBoard is ignored.
            if (State == AppDocumentStates.Paused)
            {
                mZniffer.Start();
                State = AppDocumentStates.Started;
                mLog("Capture resumed");
                return;
            }
            // A new temporary file replaces one that already holds frames, so a second capture
            // never appends to the first. CloseStorage deletes the earlier file if it was
            // temporary.
            if (mStorage == null || FrameCount > 0)
                CreateStorage(Path.GetTempFileName(), true);
            try
            {
                // This exception is caught below like any other: it is logged and the state stays
                // as it was.
                if (mPort == null)
                    throw new InvalidOperationException("No port selected.");
                mZniffer = ZnifferPort.Open(mPort.Name, (int)(isTestBoard ? BaudRates.Baud230400 : BaudRates.Baud115200));
                // The handler is hooked only after Open succeeds; CloseZniffer unhooks it.
                mZniffer.ReportReceived += OnReportReceived;
                mLog("Zniffer {0} on {1}", mZniffer.GetVersion(), mPort.Name);
                // This throws when the requested frequency is missing. The catch then closes the
                // Zniffer, so capture never starts on the wrong frequency.
                TuneZniffer();
                mZniffer.Start();
                State = AppDocumentStates.Started;
                mLog("Capture started into {0}", mStoragePath);
            }
            catch (Exception ex)
            {
                mLog("Capture not started: {0}", ex.Message);
                // Only the Zniffer is closed; the new storage stays open and empty.
                CloseZniffer();
            }
        }

        public void Pause()
        {
            if (State != AppDocumentStates.Started)
                return;
            // State changes before the device stops, so OnReportReceived drops any frame that
            // arrives in between.
            State = AppDocumentStates.Paused;
            mZniffer.Stop();
            mLog("Capture paused");
        }

        public void Stop()
        {
            // Nothing happens when the state is Stopped or Attached.
            if (State != AppDocumentStates.Started && State != AppDocumentStates.Paused)
                return;
            try
            {
                // A failed stop is only logged; the port is closed and the state set to Stopped
                // regardless.
                mZniffer.Stop();
            }
            catch (Exception ex)
            {
                mLog("Zniffer did not stop: {0}", ex.Message);
            }
            CloseZniffer();
            State = AppDocumentStates.Stopped;
            mLog("Capture stopped: {0} frames in {1}", FrameCount, mStoragePath);
        }

        /// <summary>Stops capture and closes the trace file; a temporary trace is deleted.</summary>
        public void Closing()
        {
            Stop();
            // Stops a ReadTrace in progress from appending lines to storage that is about to
            // close.
            mIsOpenCancelled = true;
            CloseStorage();
        }

        /// <summary>Copies the trace to path.</summary>
        public void Save(string path)
        {
            // Nothing is open, so there is nothing to copy.
            if (mStoragePath == null)
                return;
            // Saving onto the trace's own file copies nothing and only marks the trace saved.
            if (Path.GetFullPath(path) != Path.GetFullPath(mStoragePath))
            {
                using (FileStream source = TraceStorage.OpenRead(mStoragePath))
                using (FileStream target = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    source.CopyTo(target);
                }
            }
            // This clears HasUnsavedData, but capture keeps writing to mStoragePath and not to
            // path, and the next frame sets it back.
            mIsSaved = true;
            StatusObject.FilePath = path;
            mLog("Trace saved to {0}", path);
        }

        /// <summary>Starts a new trace file at path for the lines SaveDataItem gives, closed by SaveDataItemsEnd.</summary>
        public void SaveDataItemsBegin(string path)
        {
            // Any save that was not ended is closed first.
            SaveDataItemsEnd();
            // Only the frequency and the comment are carried over to the new file.
            StorageHeader header = new StorageHeader { Frequency = mHeader.Frequency, Comment = mHeader.Comment };
            mSaveStorage = TraceStorage.Create(path, header);
        }

        public void SaveDataItem(DataItem item)
        {
            // The bytes are reread from the current trace at the item's position, so items must
            // belong to this trace and SaveDataItemsBegin must have run.
            DataChunk chunk = DataItem.ReadChunk(mStoragePath, item.PositionInStorage);
            mSaveStorage.Append(new DataChunk(chunk.TimeStamp, chunk.Data));
        }

        public void SaveDataItemsEnd()
        {
            if (mSaveStorage != null)
            {
                mSaveStorage.Dispose();
                mSaveStorage = null;
            }
        }

        /// <summary>
        /// Opens a trace file. When it is larger than PartialOpenSize, selectRange picks the byte range to read (0 to
        /// 0 is the whole file, null cancels). The lines are then read on a thread of their own; progress gets the
        /// bytes read and the bytes to read, both equal at the end. keepAttached reads the lines from the file itself,
        /// else from a temporary copy. A file that is not a trace throws ApplicationException.
        /// </summary>
        public bool Open(string path, bool keepAttached, Action<long, long> progress, Func<FileInfo, Pair<long, long>> selectRange)
        {
            // The header is read before CloseStorage, so a file whose header read throws leaves
            // the current trace in place.
            Stop();
            FileInfo fileInfo = new FileInfo(path);
            if (!fileInfo.Exists)
                throw new ApplicationException(string.Format("File {0} not found.", path));
            StorageHeader header;
            using (FileStream fs = TraceStorage.OpenRead(path))
            {
                header = TraceStorage.ReadHeader(fs);
            }
            // (0, 0) means the whole file.
            Pair<long, long> range = new Pair<long, long>(0, 0);
            // With the default limit, a 30 MiB file goes to selectRange and a 10 MiB file is read
            // whole without asking.
            if (selectRange != null && fileInfo.Length > PartialOpenSize)
            {
                range = selectRange(fileInfo);
                // A cancelled range choice leaves the current trace loaded, though any capture was
                // already stopped.
                if (range == null)
                    return true;
            }
            CloseStorage();
            if (keepAttached)
            {
                // When attached, mStorage stays null, so ReadTrace appends nothing and
                // SetTraceComment updates the file itself.
                mStoragePath = path;
                DataItem.StoragePath = path;
                mHeader = header;
            }
            else
            {
                // When copying, every chunk read goes into a fresh temporary storage that carries
                // the file's comment and frequency; it is deleted on close.
                CreateStorage(Path.GetTempFileName(), true);
                mHeader.Comment = header.Comment;
                mHeader.Frequency = header.Frequency;
                mStorage.WriteHeader(mHeader);
            }
            State = keepAttached ? AppDocumentStates.Attached : AppDocumentStates.Stopped;
            // Set so that a freshly opened trace does not count as unsaved data.
            mIsSaved = true;
            StatusObject.FilePath = path;
            StatusObject.TraceComment = header.Comment;
            StatusObject.Frequency = header.Frequency.ToString();
            StatusObject.FrameCount = 0;
            if (SourceFileReseted != null)
                SourceFileReseted(header);
            // Reset just before the thread starts; Closing and OpenCancel set it again.
            mIsOpenCancelled = false;
            // Open returns before any line is read; FrameCount grows as the thread goes.
            Thread reader = new Thread(() => ReadTrace(path, range, progress));
            // A background thread does not keep the process alive on exit.
            reader.IsBackground = true;
            reader.Start();
            return true;
        }

        public void OpenCancel()
        {
            mIsOpenCancelled = true;
        }

        /// <summary>The record at fraction pos/total of a trace file, for picking the range to open.</summary>
        public DataChunk GetTimestamp(FileInfo fileInfo, double pos, double total)
        {
            using (FileStream fs = TraceStorage.OpenRead(fileInfo.FullName))
            {
                return TraceStorage.FindChunk(fs, pos, total);
            }
        }

        /// <summary>
        /// Reads a diagnostic file: the bytes a Zniffer sent on port at baudRate, recorded as they came, taken
        /// frame by frame into a new temporary trace.
        /// </summary>
        public void OpenDiagnostic(string path, CommunicationPort port, BaudRates baudRate)
        {
            Stop();
            CreateStorage(Path.GetTempFileName(), true);
            mLog("Diagnostic {0} of {1} at {2} baud", path, port == null ? "" : port.Name, (int)baudRate);
            // No serial port is opened: the file stream is replayed, and port and baudRate are
            // only logged.
            ZnifferPort replay = new ZnifferPort(File.OpenRead(path));
            replay.ReportReceived += OnReportReceived;
            // Each replayed frame takes the same path as a live one through OnReportReceived.
            replay.ReaderStopped += () => mLog("Diagnostic read: {0} frames", FrameCount);
            replay.StartReading();
        }

        /// <summary>The serial ports; with detect, each is asked for a Zniffer in the background and DetectedPortReceived tells of the ones that answer.</summary>
        public IEnumerable<CommunicationPort> LoadCommunicationPorts(bool detect)
        {
            // The names sort as plain strings, so COM10 comes before COM2.
            string[] names = SerialPort.GetPortNames().OrderBy(n => n).ToArray();
            List<CommunicationPort> ports = new List<CommunicationPort>();
            for (int i = 0; i < names.Length; i++)
                ports.Add(new CommunicationPort(names[i]) { Order = i });
            if (detect)
            {
                // While a Zniffer is open, its port is left out so detection does not open it a
                // second time.
                string inUse = mZniffer != null && mPort != null ? mPort.Name : null;
                // Detection runs on a pool thread, and DetectedPortReceived is called on that
                // thread, not posted to the UI.
                ThreadPool.QueueUserWorkItem(state => DetectPorts(names.Where(n => n != inUse).ToArray()));
            }
            // Returns at once with the plain names; detection only renames ports later through
            // DetectedPortReceived.
            return ports;
        }

        /// <summary>
        /// Reloads the command-class data the application text is decoded with: the shipped data, with the command
        /// classes of ZWave_custom_cmd_classes.xml in the working directory added when that file is there.
        /// </summary>
        public void CommandClassesXmlReload()
        {
            // Each reload starts from a new manager, so custom classes from an earlier reload do
            // not linger.
            XmlDataManager data = new XmlDataManager();
            if (File.Exists(CustomDefinitionFile))
            {
                DefinitionConverter converter = new DefinitionConverter(CustomDefinitionFile, null);
                converter.UpgradeConvert(false);
                // The converted custom definition is set as the manager's ZWaveDefinition.
                data.ZWaveDefinition = converter.ZWaveDefinition;
                mLog("Command classes of {0} loaded", CustomDefinitionFile);
            }
            // This is static, so it affects every frame decoded after this call.
            ZnifferFrame.XmlDataManager = data;
        }

        public ZnifferFrame GetFilledContent(long position, int length)
        {
            return DataItem.GetFilledContent(mStoragePath, position, length);
        }

        /// <summary>One line selected shows that frame; more show how many and the time they span.</summary>
        public void SelectionChange(IList items)
        {
            // Entries that are not DataItem are ignored.
            List<DataItem> selected = items.OfType<DataItem>().ToList();
            StatusObject.SelectedCount = selected.Count;
            // With nothing selected, only the count changes; the timespan and details keep their
            // last values.
            if (selected.Count == 0)
                return;
            DateTime first = selected.Min(i => i.TimeStamp);
            DateTime last = selected.Max(i => i.TimeStamp);
            // For example, 10:00:01.250 to 10:00:03.000 gives 1750; any fraction of a millisecond
            // is truncated.
            StatusObject.SelectedTimespan = (int)(last - first).TotalMilliseconds;
            if (selected.Count == 1)
            {
                DataItem item = selected[0];
                // Content is decoded from storage on first need and cached on the item.
                if (item.Content == null)
                    item.Content = GetFilledContent(item.PositionInStorage, item.LengthInStorage);
                DataChunk chunk = DataItem.ReadChunk(mStoragePath, item.PositionInStorage);
                // The hex shows the raw stored bytes, separated by spaces.
                StatusObject.TextHex = chunk == null ? null : Tools.GetHex(chunk.Data, " ", false);
                StatusObject.LineNo = item.LineNo;
                if (CurrentFrameChanged != null)
                    CurrentFrameChanged(item);
            }
            else if (CurrentDetailsChanged != null)
            {
                DetailsItem summary = new DetailsItem(string.Format("{0} frames selected", selected.Count));
                summary.Children.Add(new DetailsItem(string.Format("Lines {0} to {1}", selected.Min(i => i.LineNo), selected.Max(i => i.LineNo))));
                summary.Children.Add(new DetailsItem(string.Format("From {0:HH:mm:ss.fff} to {1:HH:mm:ss.fff}, {2} ms", first, last, StatusObject.SelectedTimespan)));
                CurrentDetailsChanged(new List<DetailsItem> { summary });
            }
        }

        /// <summary>
        /// Highlights the line and the other frames of its transaction nearby: same home id and sequence number
        /// between the same two nodes (a frame and its ack, the hops of a routed frame and its routed ack).
        /// </summary>
        public void DoubleClickLine(long lineNo)
        {
            // The clicked line is always the first entry of the highlight.
            List<long> lines = new List<long> { lineNo };
            lock (mLocker)
            {
                // A line not found in the list highlights nothing and raises no event.
                int index = mItems.FindIndex(i => i.LineNo == lineNo);
                if (index < 0)
                    return;
                ZnifferFrame frame = mItems[index].Content;
                // For example, index 50 scans indexes 30 to 70, clamped to the list. A frame
                // without a HomeId highlights only itself.
                for (int i = Math.Max(0, index - TransactionLookAround); frame.HomeId != null && i < Math.Min(mItems.Count, index + TransactionLookAround + 1); i++)
                {
                    ZnifferFrame other = mItems[i].Content;
                    // Lines whose Content was never decoded cannot match.
                    if (i != index && other != null && IsSameTransaction(frame, other))
                        lines.Add(mItems[i].LineNo);
                }
            }
            if (HighLightedLinesChanged != null)
                HighLightedLinesChanged(lines.ToArray());
        }

        private static bool IsSameTransaction(ZnifferFrame a, ZnifferFrame b)
        {
            // Only frames with exactly one destination can match, so frames addressed to several
            // nodes are never grouped.
            if (b.HomeId == null || !a.HomeId.SequenceEqual(b.HomeId) || a.SequenceNumber != b.SequenceNumber
                || a.Destination == null || b.Destination == null || a.Destination.Length != 1 || b.Destination.Length != 1)
                return false;
            // Either the same direction or the reverse: 1→5 with sequence 7 matches 5→1 with
            // sequence 7, its ack.
            return (a.Source == b.Source && a.Destination[0] == b.Destination[0])
                || (a.Source == b.Destination[0] && a.Destination[0] == b.Source);
        }

        private void DetectPorts(string[] names)
        {
            // Ports are tried one after another on this single pool thread.
            foreach (string name in names)
            {
                try
                {
                    // The port is disposed right after the version is read, leaving it free for
                    // Start.
                    using (ZnifferPort zniffer = ZnifferPort.Open(name, (int)BaudRates.Baud115200))
                    {
                        CommunicationPort port = new CommunicationPort(name);
                        port.Text = string.Format("{0} - Zniffer {1}", name, zniffer.GetVersion());
                        if (DetectedPortReceived != null)
                            DetectedPortReceived(port);
                    }
                }
                catch (Exception ex)
                {
                    // A port with no Zniffer, or one that is busy, ends here and is only written
                    // to debug output.
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                }
            }
        }

        private void TuneZniffer()
        {
            RadioFrequency current;
            RadioFrequency[] frequencies = mZniffer.GetFrequencies(out current);
            if (mFrequency != null)
            {
                // The requested frequency is matched by code against the device's list.
                RadioFrequency wanted = frequencies.FirstOrDefault(f => f.Code == mFrequency.Code);
                if (wanted == null || !mZniffer.SetFrequency(wanted.Code))
                    throw new InvalidOperationException(string.Format("The Zniffer has no frequency {0}.", mFrequency.Code));
                current = wanted;
            }
            // current stays null when the device reports none and none was requested; the header
            // and status then keep their values.
            if (current != null)
            {
                mFrequency = current;
                // The header is rewritten so the trace file records the frequency in use.
                mHeader.Frequency = current.Code;
                if (mStorage != null)
                    mStorage.WriteHeader(mHeader);
                StatusObject.Frequency = current.Name;
                mLog("Frequency {0} ({1})", current.Name, current.Code);
            }
            // Posted to the UI context, with the list and current even when current is null.
            Post(() =>
            {
                if (RadioFrequenciesReceived != null)
                    RadioFrequenciesReceived(frequencies, current);
            });
        }

        private void OnReportReceived(DataChunk chunk)
        {
            // Frames arriving while paused are dropped and never stored.
            if (State == AppDocumentStates.Paused)
                return;
            DataItem item;
            lock (mLocker)
            {
                // Appending to storage and to the list under one lock keeps LineNo in the same
                // order as the file.
                mStorage.Append(chunk);
                item = new DataItem(mItems.Count + 1, chunk);
                mItems.Add(item);
                mIsSaved = false;
            }
            StatusObject.FrameCount = (int)item.LineNo;
            StatusObject.LineNo = item.LineNo;
            if (FramesReceived != null)
                FramesReceived(item);
            // The check runs on every 100th frame, e.g. the 300th; if space is short, stopping is
            // handed to a pool thread.
            if (item.LineNo % FreeSpaceCheckInterval == 0 && !HasFreeSpace())
            {
                // Stop waits for the Zniffer's answer, which this reader thread would have to read.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Stop();
                    mLog("Not enough free disk space; capture stopped");
                    if (NotEnoughFreeDiskSpace != null)
                        NotEnoughFreeDiskSpace();
                });
            }
        }

        private bool HasFreeSpace()
        {
            try
            {
                // Checks the root of the drive holding the trace; 10,485,760 free bytes or more
                // passes.
                return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(mStoragePath))).AvailableFreeSpace >= MinFreeSpace;
            }
            catch (Exception ex)
            {
                Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                // When the check itself fails, space counts as enough and capture goes on.
                return true;
            }
        }

        private void ReadTrace(string path, Pair<long, long> range, Action<long, long> progress)
        {
            // Reading never starts inside the header; a range starting at 0 starts at HeaderSize.
            long from = Math.Max(range.First, TraceStorage.HeaderSize);
            try
            {
                using (FileStream fs = TraceStorage.OpenRead(path))
                {
                    // Bytes to read: for a 1,000,000-byte file with range (0, 0) this is 1,000,000
                    // minus HeaderSize; for range (5000, 200000) it is 195,000. It is never
                    // negative.
                    long total = Math.Max(0, (range.Second > 0 ? Math.Min(range.Second, fs.Length) : fs.Length) - from);
                    long done = 0;
                    foreach (DataChunk chunk in TraceStorage.ReadChunks(fs, from, range.Second))
                    {
                        // Checked once per chunk; lines read before cancellation stay loaded.
                        if (mIsOpenCancelled)
                            break;
                        // Bytes consumed so far, counted from the start offset.
                        done = chunk.Position + chunk.Length - from;
                        DataItem item;
                        lock (mLocker)
                        {
                            // When attached, mStorage is null and lines are read back from the
                            // opened file itself.
                            if (mStorage != null)
                                mStorage.Append(chunk);
                            item = new DataItem(mItems.Count + 1, chunk);
                            mItems.Add(item);
                        }
                        StatusObject.FrameCount = (int)item.LineNo;
                        if (FramesReceived != null)
                            FramesReceived(item);
                        // Progress is reported every 100 lines and only below total, so the equal
                        // pair is sent just once, after the loop.
                        if (progress != null && item.LineNo % 100 == 0 && done < total)
                            progress(done, total);
                    }
                    mLog("Opened {0}: {1} frames", path, FrameCount);
                    // Sent after a cancel as well, so the caller always sees the end.
                    if (progress != null)
                        progress(total, total);
                }
            }
            catch (Exception ex)
            {
                mLog("Trace not read: {0}", ex.Message);
                if (progress != null)
                    progress(0, 0);
            }
        }

        private void CreateStorage(string path, bool isTemp)
        {
            // Closing first clears the lines and deletes a previous temporary file.
            CloseStorage();
            // The frequency code is 0 when none is set; the comment is the one currently shown.
            mHeader = new StorageHeader { Frequency = mFrequency == null ? (byte)0 : mFrequency.Code, Comment = StatusObject.TraceComment };
            mStorage = TraceStorage.Create(path, mHeader);
            mStoragePath = path;
            mIsTempStorage = isTemp;
            mIsSaved = false;
            // The static path tells DataItem readers which file the new lines come from.
            DataItem.StoragePath = path;
            StatusObject.FilePath = path;
            StatusObject.FrameCount = 0;
            if (SourceFileReseted != null)
                SourceFileReseted(mHeader);
        }

        private void CloseStorage()
        {
            lock (mLocker)
            {
                // The lines are cleared even when the trace was attached and has no storage.
                mItems.Clear();
                if (mStorage != null)
                {
                    mStorage.Dispose();
                    mStorage = null;
                    // Only temporary files are deleted; a file made by CreateNew or an attached
                    // file is kept.
                    if (mIsTempStorage)
                        File.Delete(mStoragePath);
                }
                mStoragePath = null;
                mIsTempStorage = false;
            }
        }

        private void CloseZniffer()
        {
            if (mZniffer != null)
            {
                // Unhooked before Dispose so that no late report reaches storage.
                mZniffer.ReportReceived -= OnReportReceived;
                mZniffer.Dispose();
                mZniffer = null;
            }
        }

        private void Post(Action action)
        {
            // Without an AsyncOperation the action runs at once on the caller's thread.
            if (mAsyncOp != null)
                mAsyncOp.Post(state => action(), null);
            else
                action();
        }
    }
}
