/*
 * Drives a live capture through AppController against the ZnifferDevice process that the shared
 * fixture serves on HostPort. Each test builds its own controller with CreateController, whose
 * logger puts each message it receives into mLog so tests can assert on log text. The first test
 * captures into a temp file, then reopens that file with a second controller and compares the
 * frames one by one. The second retunes while capturing and checks the file header, and the third
 * shows that an unknown frequency leaves capture stopped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZWave;
using ZWave.Xml.FrameHeader;
using ZWave.ZnifferApplication.Data;
using ZWaveZniffer.Enums;

namespace ZWaveZniffer.Tests
{
    /// <summary>
    /// IClassFixture gives one fixture, and so one device process and pty pair, to all tests in
    /// this class.
    /// </summary>
    public class CaptureTests : IClassFixture<ZnifferDeviceFixture>
    {
        private readonly ZnifferDeviceFixture mDevice;
        /// <summary>
        /// xUnit makes a new instance for each test, so this list starts empty in every test.
        /// </summary>
        private readonly List<string> mLog = new List<string>();

        public CaptureTests(ZnifferDeviceFixture device)
        {
            mDevice = device;
        }

        private AppController CreateController()
        {
            // string.Format runs only when arguments are present, so a message holding literal
            // braces and no arguments is logged as it is instead of throwing FormatException.
            AppController controller = new AppController((message, args) => mLog.Add(args.Length > 0 ? string.Format(message, args) : message));
            controller.Init(false, null);
            controller.AppDocument.SetCommunicationUri(new CommunicationPort(mDevice.HostPort));
            return controller;
        }

        /// <summary>As the console does: capture into a file until stopped, then read the file back through Open.</summary>
        [Fact]
        public void CapturesTheStandInsFramesIntoTheTraceFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                AppController controller = CreateController();
                RadioFrequency[] frequencies = null;
                // The callback is set before SetRadioFrequency and CreateNew so the list reported
                // at start is caught; the test later checks that code 1 in it is named "US".
                controller.AppDocument.RadioFrequenciesReceived = (list, current) => frequencies = list;
                controller.AppDocument.SetRadioFrequency(new RadioFrequency(1));
                List<DataItem> captured = new List<DataItem>();
                // Adds are locked so the list can be filled from whatever thread raises
                // FramesReceived during capture.
                controller.AppDocument.FramesReceived += item => { lock (captured) captured.Add(item); };
                controller.AppDocument.CreateNew(path);
                Assert.Equal(AppDocumentStates.Started, controller.AppDocument.State);
                // Polls at most 100 times at 100 ms, so about 10 s, and stops early at 40 frames;
                // a slow device then fails the count assertion below instead of hanging.
                for (int i = 0; i < 100 && controller.AppDocument.FrameCount < 40; i++)
                    Thread.Sleep(100);
                // Finalize ends the capture, and the state must read Stopped before the file is
                // reopened.
                controller.Finalize();
                Assert.Equal(AppDocumentStates.Stopped, controller.AppDocument.State);
                Assert.Contains("Zniffer 1.02 on " + mDevice.HostPort, mLog);
                Assert.Equal("US", frequencies.Single(f => f.Code == 1).Name);

                // A second controller reads the file, so nothing from the capture session carries
                // over.
                AppController reader = CreateController();
                List<DataItem> read = new List<DataItem>();
                reader.AppDocument.FramesReceived += read.Add;
                ManualResetEvent done = new ManualResetEvent(false);
                // The progress callback sets done once current reaches total; the test waits up to
                // 10 s for that before checking what was read.
                Assert.True(reader.AppDocument.Open(path, true, (current, total) => { if (current >= total) done.Set(); }, null));
                Assert.True(done.WaitOne(10000));
                Assert.Equal(AppDocumentStates.Attached, reader.AppDocument.State);
                Assert.True(captured.Count >= 40);
                // Line numbers and both decoded texts must match in order, so the file has to hold
                // every captured frame unchanged.
                Assert.Equal(captured.Select(i => i.LineNo), read.Select(i => i.LineNo));
                Assert.Equal(captured.Select(i => i.Content.ApplicationText), read.Select(i => i.Content.ApplicationText));
                Assert.Equal(captured.Select(i => i.Content.HeaderText), read.Select(i => i.Content.HeaderText));

                // Takes the first frame to node 2 with a three-byte payload whose second byte is
                // 0x01; the asserts expect a singlecast SWITCH_BINARY_SET from node 1.
                ZnifferFrame set = read.Select(i => i.Content).First(f => f.Destination.SequenceEqual(new byte[] { 2 }) && f.Payload != null && f.Payload.Length == 3 && f.Payload[1] == 0x01);
                Assert.Equal("Singlecast", set.HeaderText);
                Assert.StartsWith("COMMAND_CLASS_SWITCH_BINARY SWITCH_BINARY_SET [", set.ApplicationText);
                Assert.Equal(new byte[] { 0xE1, 0x2A, 0x7B, 0x3C }, set.HomeId);
                Assert.Equal(1, set.Source);
                ZnifferFrame beam = read.Select(i => i.Content).First(f => f.HeaderText == "Wake Up Beam");
                Assert.Equal(new byte[] { 3 }, beam.Destination);
                Assert.True(beam.WakeUpCount > 0);
                // Of the Routed Ack frames, the one with DestHop 1 is expected to carry SrcHop 4.
                ZnifferFrame routedAckLastHop = read.Select(i => i.Content).First(f => f.HeaderText == "Routed Ack" && f.DestHop == 1);
                Assert.Equal(4, routedAckLastHop.SrcHop);
                reader.Finalize();
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>As the UI does: capture starts on the Zniffer's frequency, then the user picks the network's one from the list it got.</summary>
        [Fact]
        public void ChangingTheFrequencyWhileCapturingRetunesTheZniffer()
        {
            string path = Path.GetTempFileName();
            try
            {
                AppController controller = CreateController();
                AppDocument document = controller.AppDocument;
                RadioFrequency[] frequencies = null;
                RadioFrequency current = null;
                document.RadioFrequenciesReceived = (list, selected) => { frequencies = list; current = selected; };
                // The Zniffer names frequency 0 "EU", and the test expects no frames on it within
                // 500 ms.
                document.SetRadioFrequency(new RadioFrequency(0));
                document.CreateNew(path);
                Assert.Equal(AppDocumentStates.Started, document.State);
                Assert.Equal("EU", current.Name);
                Thread.Sleep(500);
                Assert.Equal(0, document.FrameCount);

                // Retunes with the entry the Zniffer reported, so its Code 1 reaches the device
                // while capture is Started.
                document.SetRadioFrequency(frequencies.Single(f => f.Name == "US"));
                // Waits up to 5 s for five frames on the new frequency.
                for (int i = 0; i < 50 && document.FrameCount < 5; i++)
                    Thread.Sleep(100);
                Assert.True(document.FrameCount >= 5);
                Assert.Equal(1, current.Code);
                Assert.Equal("US", document.StatusObject.Frequency);
                // Stops before reading the header, which must then hold the retuned frequency 1
                // rather than the starting 0.
                document.Stop();
                using (FileStream fs = ZWave.Layers.TraceStorage.OpenRead(path))
                    Assert.Equal(1, ZWave.Layers.TraceStorage.ReadHeader(fs).Frequency);
                controller.Finalize();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFrequencyTheZnifferDoesNotKnowLeavesCaptureStopped()
        {
            AppController controller = CreateController();
            // 77 is not in the Zniffer's list; Start leaves the state Stopped and logs the reason
            // instead of throwing.
            controller.AppDocument.SetRadioFrequency(new RadioFrequency(77));
            controller.AppDocument.Start(false);
            Assert.Equal(AppDocumentStates.Stopped, controller.AppDocument.State);
            Assert.Contains("Capture not started: The Zniffer has no frequency 77.", mLog);
            controller.Finalize();
        }
    }
}
