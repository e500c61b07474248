/*
 * Runs the serial controller against a StandIn with no extra arguments. The shared fixture opens a
 * bridge-mode controller on the StandIn's host port and picks the first node whose generic type is
 * binary switch. The tests check what Open reads, then use SendDataMeta for a basic set followed
 * by a get answered with a report, and check the NoAck status for a node that is not there.
 */
using System;
using System.Linq;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Xunit;

namespace Pridevex.ZWave.SerialPortApplication.Tests
{
    public sealed class ControllerFixture : IDisposable
    {
        private const byte GenericTypeSwitchBinary = 0x10;

        public ControllerFixture()
        {
            StandIn = new StandIn("");
            Manager = new ZWaveManager();
            Manager.Init(LibraryModes.Bridge, false);
            Controller = Manager.OpenController(StandIn.HostPort);
            // First throws if no node of that generic type is in the network.
            SwitchNodeId = Controller.GetNodeIds().First(id => Controller.GetProtocolInfo(id, false).Generic == GenericTypeSwitchBinary);
        }

        internal StandIn StandIn { get; private set; }

        public ZWaveManager Manager { get; private set; }

        public IBridgeController Controller { get; private set; }

        public byte SwitchNodeId { get; private set; }

        public void Dispose()
        {
            Manager.Close();
            StandIn.Dispose();
        }
    }

    public class ControllerTests : IClassFixture<ControllerFixture>
    {
        private const TransmitOptions TxOptions = TransmitOptions.Ack | TransmitOptions.AutoRoute;
        private readonly ControllerFixture mFixture;
        private readonly IBridgeController mController;

        public ControllerTests(ControllerFixture fixture)
        {
            mFixture = fixture;
            mController = fixture.Controller;
        }

        [Fact]
        public void OpenReadsVersionIdAndNodes()
        {
            Assert.Equal(ConnectionStatuses.Connected, mController.ConnectionStatus);
            Assert.Equal(LibraryModes.Bridge, mController.Version.Library);
            Assert.StartsWith("Z-Wave ", mController.Version.Version);
            Assert.NotEqual(0, mController.Id);
            Assert.Contains(mController.Id, mController.GetNodeIds());
            Assert.Contains(mFixture.SwitchNodeId, mController.GetNodeIds());
        }

        [Fact]
        public void SendDataToSwitchThenBasicGetIsAnsweredByReport()
        {
            // The switch is set to 0xFF first, so the value in the later report is known.
            Assert.Equal(TransmitStatuses.CompleteOk, mController.SendDataMeta(mFixture.SwitchNodeId, new byte[] { 0x20, 0x01, 0xFF }, TxOptions));

            DeviceAppCommandHandlerEventArgs report = null;
            ManualResetEvent received = new ManualResetEvent(false);
            // The handler runs on another thread. It filters on source node, basic class 0x20 and
            // report command 0x03 because other frames can arrive on the same event.
            DeviceAppCommandHandlerEventHandler handler = delegate(DeviceAppCommandHandlerEventArgs args)
            {
                if (args.SourceNodeId == mFixture.SwitchNodeId && args.CommandClassKey == 0x20 && args.CommandKey == 0x03)
                {
                    report = args;
                    received.Set();
                }
            };
            mController.ApplicationCommandHandlerEvent += handler;
            try
            {
                Assert.Equal(TransmitStatuses.CompleteOk, mController.SendDataMeta(mFixture.SwitchNodeId, new byte[] { 0x20, 0x02 }, TxOptions));
                // The wait is up to 3 s for the report after the get is acknowledged.
                Assert.True(received.WaitOne(3000));
            }
            finally
            {
                // The controller is shared by the fixture, so the handler is removed even when an
                // assertion fails.
                mController.ApplicationCommandHandlerEvent -= handler;
            }
            // CommandBuffer holds only the payload after the class and command keys.
            Assert.Equal(new byte[] { 0xFF }, report.CommandBuffer);
            Assert.False(report.IsBroadcast);
        }

        [Fact]
        public void SendDataToAbsentNodeReportsNoAck()
        {
            // Node 200 is not in the StandIn's network, so the send completes with NoAck.
            Assert.Equal(TransmitStatuses.NoAck, mController.SendDataMeta(200, new byte[] { 0x20, 0x02 }, TxOptions));
        }
    }
}
