/*
 * Gives every dispatcher and view one shared handler object per window type, all built around the
 * same ControllerManager. Each property creates its actions object on the first read and returns
 * that same object on every later read. Delegates compare equal only when they point at the same
 * method on the same target. This reuse is therefore what lets a dispatcher's Drop, which reads
 * the property again, remove the handlers its Bind added.
 */
using Pridevex.ZWave.UPnPBridge.Actions;
using Pridevex.ZWave.UPnPBridge.Controllers;

namespace Pridevex.ZWave.UPnPBridge.Classes
{
    /// <summary>
    /// Holds one instance of each actions group. Every group is created on first use and then kept,
    /// so the handlers a dispatcher removes in Drop are the ones it added in Bind.
    /// </summary>
    public class ActionCollection
    {
        /// <summary>
        /// Passed to each actions object as it is created; the groups reach the document model, the
        /// settings and the views through it.
        /// </summary>
        private ControllerManager mControllerManager;
        /// <summary>
        /// Each of these fields stays null until its property is first read.
        /// </summary>
        private MainFormActions mMainFormActions;
        private LogFormActions mLogFormActions;
        private ControllerFormActions mControllerFormActions;
        private BridgedUPnPDevicesActions mBridgedUPnPDevicesActions;
        private UPnPBinaryLightCPActions mUPnPBinaryLightCPActions;
        private UPnPRendererCPActions mUPnPRendererCPActions;
        private UPnPDeviceScannerActions mUPnPDeviceScannerActions;
        private NodeFormActions mNodeFormActions;
        private AssociationsFormActions mAssociationsFormActions;
        private CommandClassFormActions mCommandClassFormActions;

        public ActionCollection(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        public MainFormActions MainFormActions
        {
            // The first read finds null, then creates and stores the object; every later read
            // returns the stored one.
            get { return mMainFormActions ?? (mMainFormActions = new MainFormActions(mControllerManager)); }
        }

        public LogFormActions LogFormActions
        {
            // LogFormActions keeps the log lines in its own list, so a second instance would
            // collect and show a separate log.
            get { return mLogFormActions ?? (mLogFormActions = new LogFormActions(mControllerManager)); }
        }

        public ControllerFormActions ControllerFormActions
        {
            get { return mControllerFormActions ?? (mControllerFormActions = new ControllerFormActions(mControllerManager)); }
        }

        public BridgedUPnPDevicesActions BridgedUPnPDevicesActions
        {
            get { return mBridgedUPnPDevicesActions ?? (mBridgedUPnPDevicesActions = new BridgedUPnPDevicesActions(mControllerManager)); }
        }

        public UPnPBinaryLightCPActions UPnPBinaryLightCPActions
        {
            get { return mUPnPBinaryLightCPActions ?? (mUPnPBinaryLightCPActions = new UPnPBinaryLightCPActions(mControllerManager)); }
        }

        public UPnPRendererCPActions UPnPRendererCPActions
        {
            get { return mUPnPRendererCPActions ?? (mUPnPRendererCPActions = new UPnPRendererCPActions(mControllerManager)); }
        }

        public UPnPDeviceScannerActions UPnPDeviceScannerActions
        {
            get { return mUPnPDeviceScannerActions ?? (mUPnPDeviceScannerActions = new UPnPDeviceScannerActions(mControllerManager)); }
        }

        public NodeFormActions NodeFormActions
        {
            get { return mNodeFormActions ?? (mNodeFormActions = new NodeFormActions(mControllerManager)); }
        }

        public AssociationsFormActions AssociationsFormActions
        {
            get { return mAssociationsFormActions ?? (mAssociationsFormActions = new AssociationsFormActions(mControllerManager)); }
        }

        public CommandClassFormActions CommandClassFormActions
        {
            get { return mCommandClassFormActions ?? (mCommandClassFormActions = new CommandClassFormActions(mControllerManager)); }
        }
    }
}
