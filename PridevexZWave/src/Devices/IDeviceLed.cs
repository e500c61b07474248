/*
 * Exposes the kind of a device's LED as a read-only LedTypes value.
 */
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    public interface IDeviceLed
    {
        LedTypes Type { get; }
    }
}
