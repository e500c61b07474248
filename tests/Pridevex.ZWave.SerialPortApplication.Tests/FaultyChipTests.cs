/*
 * Drives a ZWaveManager bridge controller against a StandIn process told to NAK its first frame
 * and stay silent on 0x62. It then checks the StandIn log for a resend and the controller for a
 * timeout. xUnit builds a fresh instance per test, so each test gets its own process and manager.
 * Dispose closes the manager before killing the process.
 */
using System;
using System.Linq;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Xunit;

namespace Pridevex.ZWave.SerialPortApplication.Tests
{
    /// <summary>
    /// A chip that NAKs the first frame and never answers ZW_IS_FAILED_NODE (0x62).
    /// </summary>
    public class FaultyChipTests : IDisposable
    {
        private readonly StandIn mStandIn = new StandIn("--nak-first --mute 0x62");
        private readonly ZWaveManager mManager = new ZWaveManager();

        public void Dispose()
        {
            mManager.Close();
            mStandIn.Dispose();
        }

        [Fact]
        public void NakedFrameIsSentAgainAndUnansweredRequestTimesOut()
        {
            mManager.Init(LibraryModes.Bridge, false);
            IBridgeController controller = mManager.OpenController(mStandIn.HostPort);

            // The chip NAK'd the first frame; the next frame it got is that frame again.
            Assert.True(mStandIn.WaitForOutput("(--nak-first)", 3000), string.Join("\n", mStandIn.Output));
            // Keeps only frames the chip received ("<< 01 ") and the NAK marker, so the lines on
            // either side of the marker are the NAK'd frame and the frame that came next.
            string[] received = mStandIn.Output.Where(line => line.Contains("<< 01 ") || line.Contains("(--nak-first)")).ToArray();
            int nak = Array.FindIndex(received, line => line.Contains("(--nak-first)"));
            Assert.True(nak > 0 && nak + 1 < received.Length);
            // Compares from "<<" onward and drops whatever the log puts before it, so only the
            // frame bytes have to match.
            Assert.Equal(received[nak - 1].Substring(received[nak - 1].IndexOf("<<")), received[nak + 1].Substring(received[nak + 1].IndexOf("<<")));
            Assert.Equal(ConnectionStatuses.Connected, controller.ConnectionStatus);

            // The StandIn never answers 0x62, so this request is expected to end in
            // RequestTimeoutException instead of a reply.
            Assert.Throws<RequestTimeoutException>(() => controller.IsFailedNode(2));
        }
    }
}
