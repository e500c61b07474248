/*
 * Sends a command through the security manager when the target is a node id from 1 to 254 and the
 * custom store lists its command class as supported for that node; every other send goes to the
 * base view actions.
 */
using System.Collections.Generic;

using Pridevex.ZWave;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    public class CommandClassSecurityViewActions : CommandClassViewActions
    {
        private SecurityManager SecurityManager { get { return (mEntryPointHAL as EntryPointHAL).SecurityManager; } }
        private CommandClassesStore CustomCommandClassesStore { get { return (mEntryPointHAL as EntryPointHAL).CustomCommandClassesStore; } }

        public CommandClassSecurityViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
            /* nothing */
        }

        public override void  SendCommand(CommandClass cmdClass, Command cmd, byte deviceId, IController controller, List<byte> data)
        {
            // Ids 0 and 255 skip the store lookup and always take the base path; for example, node
            // 5 with the class supported goes secure.
            if (deviceId > 0 && deviceId < 255 && CustomCommandClassesStore.IsSupported(deviceId, cmdClass.KeyId))
            {
                // The state is set before the send, so the manager is already in it when
                // SendDataSecure runs.
                SecurityManager.CurrentState = SecurityManager.States.SendDataSecure;
                SecurityManager.SendDataSecure(deviceId, mXmlDataManager.FillCommand(cmdClass.Name, cmd.Name, data.ToArray()), TransmitOptions.ACK | TransmitOptions.AUTO_ROUTE | TransmitOptions.EXPLORE);
            }
            else
                base.SendCommand(cmdClass, cmd, deviceId, controller, data);
        
        }

    }
}
