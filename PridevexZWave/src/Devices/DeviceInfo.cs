/*
 * Holds one node's protocol and node information as settable properties; RoleType starts as
 * Undefined, and the listening flag is read from the Capability byte rather than stored.
 */
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// Plain node information record.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        private const byte NODEINFO_LISTENING_SUPPORT = 0x80;

        public DeviceInfo()
        {
            RoleType = RoleTypes.Undefined;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so RoleType is already Undefined when Id is
        /// set.
        /// </summary>
        public DeviceInfo(byte id)
            : this()
        {
            Id = id;
        }

        public byte Id { get; set; }

        public string Type { get; set; }

        public byte Capability { get; set; }

        public byte Security { get; set; }

        public byte Reserved { get; set; }

        public byte Basic { get; set; }

        public byte Generic { get; set; }

        public byte Specific { get; set; }

        public byte[] SupportedCommandClasses { get; set; }

        public bool IsListening
        {
            // Only the top bit counts, so a Capability of 0x53 is not listening and 0xD3 is.
            get { return (Capability & NODEINFO_LISTENING_SUPPORT) != 0; }
        }

        public bool IsCommandQueueOverrided { get; set; }

        public bool IsSlaveApi { get; set; }

        public RoleTypes RoleType { get; set; }
    }
}
