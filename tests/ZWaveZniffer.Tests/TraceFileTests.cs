/*
 * Exercises AppDocument on trace files written directly with TraceStorage: opening, saving a
 * selection with a comment, opening a chosen range, reading a diagnostic byte dump, ack
 * highlighting, selection details and passing opened lines to the listener thread. Report builds
 * the raw Zniffer frame reports these files hold, and FilterTests reuses it. Each test gets its
 * own controller through NewDocument and waits on Open's progress callback before asserting. Temp
 * files are gathered in mFiles and deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Utils;
using Xunit;
using ZWave;
using ZWave.Layers;
using ZWave.ZnifferApplication.Data;

namespace ZWaveZniffer.Tests
{
    public class TraceFileTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2026, 12, 1, 10, 0, 0);
        /// <summary>
        /// Paths made by TempFile; xUnit calls Dispose after each test, which deletes them.
        /// </summary>
        private readonly List<string> mFiles = new List<string>();

        /// <summary>A Zniffer frame report: speed, RSSI, then the MAC frame with its checksum (XOR, or CRC-16 at 100 kbit/s).</summary>
        public static byte[] Report(byte speed, byte src, byte headerType, byte seq, byte[] destination, params byte[] payload)
        {
            // Four home ID bytes, source, header type, sequence, then a zero that becomes the
            // length byte.
            List<byte> mpdu = new List<byte> { 0xE1, 0x2A, 0x7B, 0x3C, src, headerType, seq, 0 };
            mpdu.AddRange(destination);
            mpdu.AddRange(payload);
            // The length counts the whole MPDU with its checksum: one destination byte and three
            // payload bytes give 8 + 1 + 3 + 1 = 13 at speed 1, or 14 with the two CRC bytes at
            // speed 2.
            mpdu[7] = (byte)(mpdu.Count + (speed >= 2 ? 2 : 1));
            // The checksum is computed over this snapshot, taken before any checksum bytes are
            // appended.
            byte[] body = mpdu.ToArray();
            if (speed >= 2)
            {
                // The CRC is stored high byte first.
                ushort crc = ZnifferFrame.Crc16(body, body.Length);
                mpdu.Add((byte)(crc >> 8));
                mpdu.Add((byte)crc);
            }
            else
                mpdu.Add(ZnifferPort.Checksum(body, 0, body.Length));
            // Report prefix: the ReportFrame command, the speed, then 0xD0 in the RSSI place.
            List<byte> report = new List<byte> { ZnifferPort.ReportFrame, speed, 0xD0 };
            report.AddRange(mpdu);
            return report.ToArray();
        }

        private string NewTrace(int frames, string comment)
        {
            string path = TempFile();
            using (TraceStorage storage = TraceStorage.Create(path, new StorageHeader { Frequency = 1, Comment = comment }))
            {
                for (int i = 0; i < frames; i++)
                    storage.Append(new DataChunk(Start.AddSeconds(i), Report(1, 1, 0x41, (byte)(i & 0x0F), new byte[] { 2 }, 0x25, 0x01, (byte)i)));
            }
            return path;
        }

        private string TempFile()
        {
            string path = Path.GetTempFileName();
            mFiles.Add(path);
            return path;
        }

        /// <summary>
        /// Subscribes before Open so no frame is missed, then waits up to 10 s for current to reach
        /// total.
        /// </summary>
        private static List<DataItem> Open(AppDocument document, string path, Func<FileInfo, Pair<long, long>> selectRange)
        {
            List<DataItem> items = new List<DataItem>();
            document.FramesReceived += items.Add;
            ManualResetEvent done = new ManualResetEvent(false);
            Assert.True(document.Open(path, true, (current, total) => { if (current >= total) done.Set(); }, selectRange));
            Assert.True(done.WaitOne(10000));
            return items;
        }

        private static AppDocument NewDocument()
        {
            // A controller with a null logger, as these tests need no log text.
            AppController controller = new AppController(null);
            controller.Init(false, null);
            return controller.AppDocument;
        }

        [Fact]
        public void SavedSelectionAndCommentReadBack()
        {
            string path = NewTrace(10, "first");
            AppDocument document = NewDocument();
            List<DataItem> items = Open(document, path, null);
            Assert.Equal(10, items.Count);
            Assert.Equal("first", document.StatusObject.TraceComment);
            // The fourth frame has timestamp Start + 3 s and payload ending in 3.
            Assert.Equal(Start.AddSeconds(3), items[3].TimeStamp);
            Assert.Equal(new byte[] { 0x25, 0x01, 3 }, items[3].Content.Payload);
            Assert.True(items[3].Content.CrcOk);

            string selected = TempFile();
            // The comment holds braces, which must survive saving unchanged.
            document.SetTraceComment("two {braces}");
            document.SaveDataItemsBegin(selected);
            foreach (DataItem item in items.Where(i => i.LineNo % 2 == 0))
                document.SaveDataItem(item);
            document.SaveDataItemsEnd();

            AppDocument reread = NewDocument();
            List<DataItem> back = Open(reread, selected, null);
            Assert.Equal(items.Where(i => i.LineNo % 2 == 0).Select(i => i.TimeStamp), back.Select(i => i.TimeStamp));
            // The saved file numbers its lines from 1 again.
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, back.Select(i => i.LineNo));
            Assert.Equal("two {braces}", reread.StatusObject.TraceComment);
            // The first file also reads back the new comment, so SetTraceComment writes into the
            // opened file's header as well.
            Assert.Equal("two {braces}", TraceStorageComment(path));
            Assert.Equal(items[5].Content.Payload, reread.GetFilledContent(back[2].PositionInStorage, back[2].LengthInStorage).Payload);
        }

        private static string TraceStorageComment(string path)
        {
            using (FileStream fs = TraceStorage.OpenRead(path))
                return TraceStorage.ReadHeader(fs).Comment;
        }

        [Fact]
        public void LargeFileOpensTheRangeChosenFromTimestamps()
        {
            string path = NewTrace(30, null);
            AppDocument document = NewDocument();
            // A PartialOpenSize of 0 makes Open consult the range selector even for this small
            // file.
            document.PartialOpenSize = 0;
            DataChunk from = null, to = null;
            List<DataItem> items = Open(document, path, fileInfo =>
            {
                // In 30 frames one second apart, the points at 1/3 and 2/3 land on the frames at
                // 10 s and 20 s.
                from = document.GetTimestamp(fileInfo, 1, 3);
                to = document.GetTimestamp(fileInfo, 2, 3);
                // The range runs from frame 10 up to, not including, frame 20, so ten items come
                // back, numbered from 1.
                return new Pair<long, long>(from.Position, to.Position);
            });
            Assert.Equal(Start.AddSeconds(10), from.TimeStamp);
            Assert.Equal(Start.AddSeconds(20), to.TimeStamp);
            Assert.Equal(Enumerable.Range(10, 10).Select(s => Start.AddSeconds(s)), items.Select(i => i.TimeStamp));
            Assert.Equal(1, items[0].LineNo);

            AppDocument cancelled = NewDocument();
            cancelled.PartialOpenSize = 0;
            // A selector returning null still lets Open return true, with no frames loaded.
            Assert.True(cancelled.Open(path, true, null, fileInfo => null));
            Assert.Equal(0, cancelled.FrameCount);
        }

        /// <summary>A diagnostic file holds the bytes the Zniffer sent; responses and noise between frames are passed over.</summary>
        [Fact]
        public void DiagnosticFileGivesItsReports()
        {
            string path = TempFile();
            // Two leading bytes that form no frame, then a response, then two reports.
            List<byte> line = new List<byte> { 0x55, 0x01 };
            line.AddRange(ZnifferPort.CreateFrame(ZnifferPort.TypeResponse, ZnifferPort.CmdStart, new byte[] { 0 }));
            // Skip(1) drops the ReportFrame byte from Report, since CreateFrame takes the command
            // separately.
            line.AddRange(ZnifferPort.CreateFrame(ZnifferPort.TypeReport, ZnifferPort.ReportFrame, Report(1, 2, 0x03, 4, new byte[] { 1 }).Skip(1).ToArray()));
            line.AddRange(ZnifferPort.CreateFrame(ZnifferPort.TypeReport, ZnifferPort.ReportBeam, new byte[] { 1, 0xC0, 3, 9 }));
            File.WriteAllBytes(path, line.ToArray());
            ManualResetEvent done = new ManualResetEvent(false);
            // Reading a diagnostic file ends with a log message starting "Diagnostic read", which
            // sets done.
            AppController controller = new AppController((message, args) => { if (message.StartsWith("Diagnostic read")) done.Set(); });
            controller.Init(false, null);
            List<DataItem> items = new List<DataItem>();
            controller.AppDocument.FramesReceived += items.Add;
            controller.AppDocument.OpenDiagnostic(path, new CommunicationPort("COM3"), ZWave.Enums.BaudRates.Baud115200);
            Assert.True(done.WaitOne(5000));
            // The leading bytes and the response yield no items; the two reports decode as an Ack
            // and a Wake Up Beam.
            Assert.Equal(new[] { "Ack", "Wake Up Beam" }, items.Select(i => i.Content.HeaderText));
            Assert.Equal(9, items[1].Content.WakeUpCount);
            controller.Finalize();
        }

        [Fact]
        public void DoubleClickHighlightsTheFrameWithItsAck()
        {
            string path = TempFile();
            using (TraceStorage storage = TraceStorage.Create(path, new StorageHeader()))
            {
                storage.Append(new DataChunk(Start, Report(1, 1, 0x41, 5, new byte[] { 2 }, 0x20, 0x02)));
                storage.Append(new DataChunk(Start, Report(1, 1, 0x41, 6, new byte[] { 3 }, 0x20, 0x02)));
                storage.Append(new DataChunk(Start, Report(1, 2, 0x03, 5, new byte[] { 1 })));
                storage.Append(new DataChunk(Start, Report(1, 1, 0x41, 6, new byte[] { 2 }, 0x20, 0x02)));
            }
            AppDocument document = NewDocument();
            Open(document, path, null);
            long[] lines = null;
            document.HighLightedLinesChanged += l => lines = l;
            document.DoubleClickLine(3);
            Assert.Equal(new long[] { 3, 1 }, lines);
        }

        /// <summary>As the trace grid's selection does: one line shows its frame, several a summary.</summary>
        [Fact]
        public void SelectionShowsTheFrameOrASummary()
        {
            string path = NewTrace(5, null);
            AppDocument document = NewDocument();
            List<DataItem> items = Open(document, path, null);
            DataItem frame = null;
            List<ZWave.ZnifferApplication.DetailsItem> details = null;
            document.CurrentFrameChanged += item => frame = item;
            document.CurrentDetailsChanged += list => details = list;

            // Content is cleared, so SelectionChange must refill it from storage, as the payload
            // check shows.
            items[2].Content = null;
            document.SelectionChange(new List<DataItem> { items[2] });
            Assert.Same(items[2], frame);
            Assert.Equal(new byte[] { 0x25, 0x01, 2 }, frame.Content.Payload);
            Assert.Equal(3, document.StatusObject.LineNo);
            // The hex text is the full report bytes of the third frame, space separated.
            Assert.Equal(Tools.GetHex(Report(1, 1, 0x41, 2, new byte[] { 2 }, 0x25, 0x01, 2), " ", false), document.StatusObject.TextHex);
            // A single line raises no details.
            Assert.Null(details);

            document.SelectionChange(items.GetRange(1, 3));
            Assert.Equal("3 frames selected", details.Single().Text);
            Assert.Equal("Lines 2 to 4", details[0].Children[0].Text);
            Assert.Equal(2000, document.StatusObject.SelectedTimespan);
        }

        /// <summary>
        /// As the trace window does: opened lines go through the listener thread in batches to the trace.
        /// </summary>
        [Fact]
        public void ListenerThreadPassesTheOpenedLinesOn()
        {
            string path = TempFile();
            using (TraceStorage storage = TraceStorage.Create(path, new StorageHeader()))
            {
                for (int i = 0; i < 6; i++)
                    storage.Append(new DataChunk(Start.AddSeconds(i), Report(1, (byte)(1 + i % 2), 0x41, (byte)i, new byte[] { 3 }, 0x20, 0x01, (byte)i)));
            }
            List<DataItem> main = new List<DataItem>();
            // The listener thread hands batches of lines to this callback, which adds them under a
            // lock.
            Thread listener = new Thread(() => WorkerThreads.ListenerWorkerThread.ListenerWorkerAction(frames =>
            {
                lock (main) main.AddRange(frames);
            }));
            // A background thread does not keep the test process alive.
            listener.IsBackground = true;
            listener.Start();
            AppDocument document = NewDocument();
            // Opened lines are queued to the listener through its Add method.
            document.FramesReceived += WorkerThreads.ListenerWorkerThread.Add;
            WorkerThreads.ListenerWorkerThread.Pause();
            WorkerThreads.ListenerWorkerThread.Resume();
            Open(document, path, null);
            // Waits up to 5 s for all six lines.
            for (int i = 0; i < 50 && main.Count < 6; i++)
                Thread.Sleep(100);
            // Locked because the listener thread adds to the list.
            lock (main)
                Assert.Equal(new long[] { 1, 2, 3, 4, 5, 6 }, main.Select(i => i.LineNo));
        }

        [Fact]
        public void AFileThatIsNoTraceIsRefused()
        {
            string path = TempFile();
            File.WriteAllText(path, "not a trace");
            // Plain text is no trace, so Open throws ApplicationException.
            Assert.Throws<ApplicationException>(() => NewDocument().Open(path, true, null, null));
        }

        public void Dispose()
        {
            foreach (string file in mFiles)
                File.Delete(file);
        }
    }
}
