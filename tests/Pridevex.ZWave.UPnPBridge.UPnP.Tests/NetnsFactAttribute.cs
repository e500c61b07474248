using System.Linq;
using System.Net.NetworkInformation;
using Xunit;

// The tests share the SSDP port of one host at a time: the linked StandIn.cs turns off parallel runs.

namespace Pridevex.ZWave.UPnPBridge.UPnP.Tests
{
    /// <summary>
    /// A test that multicasts. It runs only where loopback is the sole network interface, as in a
    /// network namespace made for it (README, UPnP bridge); elsewhere it is skipped, so no SSDP
    /// datagram reaches the machine's network.
    /// </summary>
    public class NetnsFactAttribute : FactAttribute
    {
        public NetnsFactAttribute()
        {
            if (NetworkInterface.GetAllNetworkInterfaces().Any(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback))
            {
                Skip = "multicasts: runs only inside a network namespace with loopback alone (README, UPnP bridge)";
            }
        }
    }
}
