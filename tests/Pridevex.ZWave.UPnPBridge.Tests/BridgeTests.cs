/*
 * Exercises the running bridge through BridgeFixture: node frames reaching the log window,
 * commands queued for a sleeping node and sent on wake-up, and a controller-window button. With
 * NoControllerFixture it also presses buttons while no controller answers. Every test of a class
 * shares one fixture, so they share one StandIn, model and window, and the device count is
 * compared with its value at the test's start. Forms belong to the fixture's UI thread, so the
 * tests reach them through Invoke or BeginInvoke.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.UI;
using Xunit;

namespace Pridevex.ZWave.UPnPBridge.Tests
{
    public class BridgeTests : IClassFixture<BridgeFixture>
    {
        private readonly BridgeFixture bridge;

        public BridgeTests(BridgeFixture bridge)
        {
            this.bridge = bridge;
        }

        [Fact]
        public void StartOpensTheControllerAndAFrameFromANodeReachesTheLogWindow()
        {
            Assert.True(bridge.Opened);
            Assert.NotNull(bridge.Manager.DocumentModel.Controller);
            Assert.Contains(bridge.Manager.DocumentModel.Devices, d => d.Id == 2);
            Assert.True(bridge.Manager.MainForm.DockPanelMain.Contents.Contains(bridge.Manager.LogForm));

            // The StandIn sends a frame from node 2; the log line is polled because it is added on
            // the UI thread.
            bridge.Device("trigger 2");

            Assert.Contains(bridge.WaitForLog(l => l.Contains("ReceivedNodeID:002")), l => l.Contains("ReceivedNodeID:002"));
        }

        [Fact]
        public void CommandsQueuedForTheSleepingNodeRunAtItsWakeUpWithWakeUpNoMoreLast()
        {
            IController controller = bridge.Manager.DocumentModel.Controller;
            IDeviceInfo sensor = bridge.Manager.DocumentModel.Devices.First(d => d.Id == 3);
            // Node 3 must be non-listening, so SendDataWrapper queues both frames in FramesToSend
            // instead of sending them.
            Assert.False(sensor.IsListening);

            bridge.Manager.CustomLoader.NodesViewActions.SendDataWrapper(controller, sensor, new byte[] { 0x20, 0x01, 0xFF }, SubstituteModes.Undefined);
            bridge.Manager.CustomLoader.NodesViewActions.SendDataWrapper(controller, sensor, new byte[] { 0x20, 0x02 }, SubstituteModes.Undefined);
            Assert.Equal(2, bridge.Manager.FramesToSend[3].Count);

            bridge.Device("wake 3");

            // Waits for the wake-up-no-more entry, then keeps only node 3 lines in the ": 003 - "
            // form. The two queued frames are expected in order, with WAKE_UP_NO_MORE last and the
            // queue emptied.
            var sent = bridge.WaitForLog(l => l.Contains("003 - ") && l.Contains("WAKE_UP_NO_MORE"))
                .Where(l => l.Contains(": 003 - ")).ToList();
            Assert.Equal(3, sent.Count);
            Assert.Contains("BASIC_SET", sent[0]);
            Assert.Contains("BASIC_GET", sent[1]);
            Assert.Contains("WAKE_UP_NO_MORE", sent[2]);
            Assert.Empty(bridge.Manager.FramesToSend[3]);
        }

        [Fact]
        public void AControllerWindowCommandRunsFromItsControlIntoTheLogAndTheModel()
        {
            int nodes = bridge.Manager.DocumentModel.Devices.Count;
            // Invoke waits until the form exists on the UI thread, because the next line reads its
            // button.
            bridge.Manager.MainForm.Invoke(new MethodInvoker(() => bridge.Manager.ShowView(typeof(ControllerForm), true)));

            // BeginInvoke does not wait for the click handler, which leaves the test thread free
            // to poll the log, itself read through Invoke.
            bridge.Manager.MainForm.BeginInvoke(new MethodInvoker(bridge.Manager.ControllerForm.vcCreateNewPrimaryToolStripButton.PerformClick));

            Assert.Contains(bridge.WaitForLog(l => l.Contains("Create new primary done")), l => l.Contains("Create new primary done: node "));
            // Creating a new primary is expected to add exactly one device to the model.
            Assert.Equal(nodes + 1, bridge.Manager.DocumentModel.Devices.Count);
        }
    }

    /// <summary>The bridge started with a port where no controller answers.</summary>
    public class NoControllerFixture : BridgeFixture
    {
        public const string Port = "/tmp/no-controller-here";

        public NoControllerFixture() : base(Port)
        {
        }
    }

    public class NoControllerTests : IClassFixture<NoControllerFixture>
    {
        private readonly NoControllerFixture bridge;

        public NoControllerTests(NoControllerFixture bridge)
        {
            this.bridge = bridge;
        }

        [Fact]
        public void ButtonsAnswerInTheLogThatNoControllerIsThereAndThePortIsNotKept()
        {
            Assert.False(bridge.Opened);
            // The port that failed to open is expected not to be saved as the last used device.
            Assert.NotEqual(NoControllerFixture.Port, bridge.Manager.ApplicationSettings.LastUsedDevice);
            MainForm mainForm = bridge.Manager.MainForm;
            mainForm.Invoke(new MethodInvoker(() => { bridge.Manager.ShowView(typeof(ControllerForm), true); bridge.Manager.ShowView(typeof(NodeForm), true); }));

            mainForm.BeginInvoke(new MethodInvoker(bridge.Manager.ControllerForm.vcResetToolStripButton.PerformClick));
            mainForm.BeginInvoke(new MethodInvoker(bridge.Manager.NodeForm.vcAddNodeButton.PerformClick));

            // Counts log lines that end in the no-controller answer; two buttons were clicked, so
            // exactly two are expected.
            Func<int> answers = () => bridge.LogLines().Count(l => l.EndsWith("No controller is connected."));
            bridge.WaitForLog(l => answers() == 2);
            Assert.Equal(2, answers());
            // Visible is read on the UI thread; the window is expected to stay up after both
            // answers.
            Assert.True((bool)mainForm.Invoke(new Func<bool>(() => mainForm.Visible)));
        }
    }
}
