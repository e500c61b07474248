using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// Versions of the Z-Wave module: library and protocol from ZW_GET_VERSION, application from
    /// SERIAL_API_GET_CAPABILITIES.
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// Version text as the module sends it, e.g. "Z-Wave 4.05".
        /// </summary>
        public string Version { get; set; }

        public LibraryModes Library { get; set; }

        public byte ZWaveProtocolVersion { get; set; }

        public byte ZWaveProtocolSubVersion { get; set; }

        public byte ZWaveApplicationVersion { get; set; }

        public byte ZWaveApplicationSubVersion { get; set; }
    }
}
