/*
 * Starts inclusion against a StandIn that never presses a node button, then checks that
 * StopRequest for the add-node command ends the wait with a null result.
 */
using System;
using System.Threading.Tasks;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Xunit;

namespace Pridevex.ZWave.SerialPortApplication.Tests
{
    public class StopRequestTests : IDisposable
    {
        // No node button is pressed: inclusion waits until it is stopped.
        private readonly StandIn mStandIn = new StandIn("--press-delay -1");
        private readonly ZWaveManager mManager = new ZWaveManager();

        public void Dispose()
        {
            mManager.Close();
            mStandIn.Dispose();
        }

        [Fact]
        public void StopRequestEndsWaitingInclusion()
        {
            mManager.Init(LibraryModes.Bridge, false);
            IBridgeController controller = mManager.OpenController(mStandIn.HostPort);
            // AddNodeToNetwork blocks until inclusion ends, so it runs on a pool thread while the
            // test thread sends the stop.
            Task<IDeviceInfo> inclusion = Task.Run(() => controller.AddNodeToNetwork());
            Assert.True(mStandIn.WaitForOutput("waiting for a node button press", 3000));

            controller.StopRequest((byte)CommandTypes.CmdZWaveAddNodeToNetwork);
            // The two-second bound makes an ignored stop fail the test instead of hanging it.
            Assert.True(inclusion.Wait(2000));
            Assert.Null(inclusion.Result);
        }
    }
}
