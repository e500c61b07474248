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

        /// <summary>
        /// Returns false here, so the base view shows no send mode controls; a derived action set
        /// overrides it to expose SendMode to the user.
        /// </summary>
        public virtual bool HasSendModeControls()
        {
            return false;
        }        
    }
}
