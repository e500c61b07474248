using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// A node whose node information lists the security command class is asked, encrypted, which
    /// command classes it supports securely; its report fills the custom store.
    /// </summary>
    public class NodesViewSecurityActions : NodesViewActions
    {
        public NodesViewSecurityActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }

        protected override void NodeInfoCustomAction(IController controller, IDeviceInfo device)
        {
            SecurityManager securityManager = ((EntryPointHAL)mEntryPointHAL).SecurityManager;
            securityManager.CurrentState = States.SendDataSecure;
            securityManager.SendDataSecure(device.Id, FrameGenerator.Zw_SecurityCommandsSupportedGetFrame(), TX_OPTIONS);
        }
    }
}
