using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// What is known of a node: its protocol information (capability, security, reserved and the
    /// basic/generic/specific device classes), its node information (command classes) and what the
    /// application learnt of it.
    /// </summary>
    public interface IDeviceInfo
    {
        byte Id { get; set; }

        /// <summary>
        /// Device type name (e.g. the generic device class name).
        /// </summary>
        string Type { get; set; }

        byte Capability { get; set; }

        byte Security { get; set; }

        byte Reserved { get; set; }

        byte Basic { get; set; }

        byte Generic { get; set; }

        byte Specific { get; set; }

        byte[] SupportedCommandClasses { get; set; }

        /// <summary>
        /// Listening node: bit 0x80 of Capability.
        /// </summary>
        bool IsListening { get; }

        /// <summary>
        /// Commands are sent at once even though the node does not listen.
        /// </summary>
        bool IsCommandQueueOverrided { get; set; }

        bool IsSlaveApi { get; set; }

        RoleTypes RoleType { get; set; }
    }
}
