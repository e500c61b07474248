/*
 * Sends a command built from a command class definition, a command definition and raw data bytes,
 * using the inherited send path. It also holds a send-mode value for callers, and
 * HasSendModeControls reports that this class offers no send-mode controls.
 */
using System.Collections.Generic;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveXml.Generated;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    public class CommandClassViewActions : ActionsHAL
    {
        private int mSendMode;

        /// <summary>
        /// Construtor
        /// </summary>
        public CommandClassViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)  
        {
        }

        public int SendMode
        {
            get
            {
                return mSendMode;
            }
            set
            {
                mSendMode = value;
            }
        }

        public virtual bool HasSendModeControls()
        {
            return false;
        }        

        /// <summary>
        /// Builds the command from its definitions and the data bytes and sends it to the device.
        /// </summary>
        public virtual void SendCommand(CommandClass cmdClass, Command cmd, byte deviceId, IController controller, List<byte> data)
        {
            // Only the Name of cmdClass and cmd is used to look up and fill the command. A null
            // data list throws at ToArray, and the substitution mode is left Undefined.
            SendCommand(controller, deviceId, mXmlDataManager.FillCommand(cmdClass.Name, cmd.Name, data.ToArray()), SubstituteModes.Undefined);
        }
    }
}
