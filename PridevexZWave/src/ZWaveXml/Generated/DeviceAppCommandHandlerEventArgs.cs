/*
 * Parses a received command when it has at least two bytes, passing byte 0, byte 1 and
 * CommandBuffer to CommandBase.Parse; shorter commands leave value unchanged.
 */
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.ZWave.Events
{
    public partial class DeviceAppCommandHandlerEventArgs
    {
        partial void ParseCommandValue(byte[] command, ref object value)
        {
            if (command.Length >= 2)
                value = CommandBase.Parse(command[0], command[1], CommandBuffer);
        }
    }
}
