/*
 * Opens modules whose StandIn reports a slave library and checks which Device type
 * ZWaveManager.OpenDevice returns. It also checks that a bridge application refuses such a module
 * and that learn mode and reset show up in the module's log. Each test starts its own StandIn with
 * its own arguments, so the field stays null until then. Dispose skips it when a test failed
 * before creating it.
 */
using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.SerialPortApplication.Devices;
using Xunit;

namespace Pridevex.ZWave.SerialPortApplication.Tests
{
    public class SlaveTests : IDisposable
    {
        private StandIn mStandIn;
        private readonly ZWaveManager mManager = new ZWaveManager();

        public void Dispose()
        {
            mManager.Close();
            if (mStandIn != null) mStandIn.Dispose();
        }

        [Fact]
        public void SlaveLibraryGivesSlaveThatLearnsAndResets()
        {
            mStandIn = new StandIn("--slave");
            mManager.Init(LibraryModes.Slave, false);
            Slave slave = Assert.IsType<Slave>(mManager.OpenDevice(mStandIn.HostPort));

            // The StandIn logs the inclusion on its side; the test waits for that line because it
            // can come after SetLearnMode returns.
            Assert.Equal(LearnMode.NotSet, slave.SetLearnMode(true));
            Assert.True(mStandIn.WaitForOutput("slave included", 3000), string.Join("\n", mStandIn.Output));

            slave.SetDefault();
            Assert.True(mStandIn.WaitForOutput("network cleared", 1000), string.Join("\n", mStandIn.Output));
        }

        [Fact]
        public void RoutingSlaveLibraryGivesZensorNetRoutingSlave()
        {
            mStandIn = new StandIn("--slave --library 6");
            // LibraryModes.None leaves the device type to the library the module reports; library
            // 6 is expected to yield a ZensorNetRoutingSlave whose Version.Library is
            // RoutingSlave.
            mManager.Init(LibraryModes.None, false);
            Device device = mManager.OpenDevice(mStandIn.HostPort);
            Assert.IsType<ZensorNetRoutingSlave>(device);
            Assert.Equal(LibraryModes.RoutingSlave, device.Version.Library);
        }
    
        [Fact]
        public void BridgeApplicationRefusesSlaveModule()
        {
            mStandIn = new StandIn("--slave");
            mManager.Init(LibraryModes.Bridge, false);
            // Init with Bridge expects a bridge controller, so opening a slave module is expected
            // to throw.
            Assert.Throws<ApplicationLayerException>(() => mManager.OpenController(mStandIn.HostPort));
        }
    }
}
