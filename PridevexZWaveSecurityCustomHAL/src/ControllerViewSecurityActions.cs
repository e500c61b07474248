/*
 * Extends the controller view actions with a private shortcut to the security manager, found by
 * casting the inherited entry point field to EntryPointHAL.
 */
using System.Windows.Forms;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave;
using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    public class ControllerViewSecurityActions : ControllerViewActions
    {
        private SecurityManager SecurityManager
        {
            // The cast throws InvalidCastException if the inherited field holds some other
            // non-null BaseEntryPointHAL kind, so this getter needs an EntryPointHAL instance.
            get { return ((EntryPointHAL)mEntryPointHAL).SecurityManager; }
        }

        public ControllerViewSecurityActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }
    }
}
