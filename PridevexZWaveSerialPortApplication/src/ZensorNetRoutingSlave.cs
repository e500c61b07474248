/*
 * Exposes a ZensorNet routing slave as a Device bound to a session layer, adding no members of its
 * own.
 */
using Pridevex.ZWave.NetworkManagement;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    public class ZensorNetRoutingSlave : Device, IZensorNetRoutingSlave
    {
        internal ZensorNetRoutingSlave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        {
        }
    }
}
