/*
 * Connects the controller window's buttons to HAL actions through Run. Run puts the connected
 * controller first among the parameters and passes DoAction the action, a progress title, whether
 * it may be cancelled and the serial API function id. It then reads the devices again and logs the
 * result. The network role options only store the SUC state and capabilities in fields, and the
 * assign button sends them. OnDocumentModelStateChanged refreshes the information label and moves
 * itself onto the form's thread when called from elsewhere.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.Controllers;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.UPnPBridge.Actions
{
    /// <summary>
    /// Handlers of the controller window. Each command runs through ControllerManager.DoAction on
    /// the HAL view actions; its result is logged and the document model is read again.
    /// </summary>
    public class ControllerFormActions
    {
        // Serial API function ids of the requests, which a cancel stops.
        private const byte FUNC_ID_MEMORY_GET_BUFFER = 0x23;
        private const byte FUNC_ID_MEMORY_PUT_BUFFER = 0x24;
        private const byte FUNC_ID_ZW_SET_DEFAULT = 0x42;
        /// <summary>
        /// Create new primary, controller change and learn mode are the requests that Run below
        /// marks as cancellable; the others pass false.
        /// </summary>
        private const byte FUNC_ID_ZW_CREATE_NEW_PRIMARY = 0x4C;
        private const byte FUNC_ID_ZW_CONTROLLER_CHANGE = 0x4D;
        private const byte FUNC_ID_ZW_SET_LEARN_MODE = 0x50;
        private const byte FUNC_ID_ZW_REQUEST_NETWORK_UPDATE = 0x53;
        private const byte FUNC_ID_ZW_SET_SUC_NODE_ID = 0x54;

        // SUC capabilities: a SIS is a SUC that is also the node id server.
        private const byte ZW_SUC_FUNC_BASIC_SUC = 0x00;
        /// <summary>
        /// When mSucState is true, 0x00 assigns a plain SUC and 0x01 a SIS.
        /// </summary>
        private const byte ZW_SUC_FUNC_NODEID_SERVER = 0x01;

        private ControllerManager mControllerManager;
        /// <summary>
        /// The starting choice is no role: SUC off with basic capabilities, the same as picking
        /// None.
        /// </summary>
        private bool mSucState = false;
        private byte mSucCapabilities = ZW_SUC_FUNC_BASIC_SUC;

        public ControllerFormActions(ControllerManager controllerManager)
        {
            mControllerManager = controllerManager;
        }

        private NodesViewActions NodesViewActions
        {
            // Read through CustomLoader on every use rather than stored, so it follows whichever
            // loader is in place at that moment.
            get { return mControllerManager.CustomLoader.NodesViewActions; }
        }

        private ControllerViewActions ControllerViewActions
        {
            get { return mControllerManager.CustomLoader.ControllerViewActions; }
        }

        /// <summary>
        /// Runs a view action with the controller as first parameter, reads the nodes again and
        /// logs what the action returned. The action is made only once a controller is there.
        /// </summary>
        private void Run(Func<Delegate> action, string title, bool canCancel, byte commandType, params object[] parameters)
        {
            // With no controller the message is logged and nothing runs, not even the device
            // refill.
            IController controller = mControllerManager.DocumentModel.Controller;
            if (controller == null)
            {
                mControllerManager.LogManager.LogMessage("No controller is connected.");
                return;
            }

            // The action delegate is built only here, after the controller check. The controller
            // goes before the extra parameters, so assigning a role passes controller, mSucState
            // and mSucCapabilities.
            object result = mControllerManager.DoAction(action(), new object[] { controller }.Concat(parameters).ToArray(), title + "...", canCancel, commandType);
            // Devices are read again after every action, whatever it did, so the lists follow the
            // controller.
            mControllerManager.FillDevices();
            // A returned node logs its id, as in "Shift controller done: node 3". Any other
            // non-null result logs its text, and a null result logs only "done".
            IDeviceInfo node = result as IDeviceInfo;
            mControllerManager.LogManager.LogMessage(string.Format("{0} done{1}", title,
                node != null ? ": node " + node.Id : result != null ? ": " + result : ""));
        }

        public void OnFormLoad(object sender, EventArgs e)
        {
            // The label is filled at load through the same method used for later model changes.
            OnDocumentModelStateChanged(sender, e);
        }

        /// <summary>
        /// A closed controller window is released, so its handlers are dropped and the next
        /// ShowView creates a new one.
        /// </summary>
        public void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // With the reference cleared, OnDocumentModelStateChanged returns early until a new
            // window is set.
            mControllerManager.ControllerForm = null;
        }

        public void OnResetControllerClick(object sender, EventArgs e)
        {
            // Reset runs with canCancel false.
            Run(() => new Action<IController>(NodesViewActions.ResetControllerAction), "Reset controller", false, FUNC_ID_ZW_SET_DEFAULT);
        }

        public void OnStartLearnModeClick(object sender, EventArgs e)
        {
            // Learn mode can be cancelled; its LearnMode result is logged as text.
            Run(() => new Func<IController, LearnMode>(NodesViewActions.SetLearnModeAction), "Learn mode", true, FUNC_ID_ZW_SET_LEARN_MODE);
        }

        public void OnRequestNetworkUpdateClick(object sender, EventArgs e)
        {
            Run(() => new Action<IController>(NodesViewActions.RequestNetworkUpdateAction), "Request network update", false, FUNC_ID_ZW_REQUEST_NETWORK_UPDATE);
        }

        public void OnCreateNewPrimaryClick(object sender, EventArgs e)
        {
            // A returned new primary node is logged by its id.
            Run(() => new Func<IController, IDeviceInfo>(NodesViewActions.CreateNewPrimaryAction), "Create new primary", true, FUNC_ID_ZW_CREATE_NEW_PRIMARY);
        }

        public void OnShiftControllerClick(object sender, EventArgs e)
        {
            Run(() => new Func<IController, IDeviceInfo>(NodesViewActions.ShiftControllerAction), "Shift controller", true, FUNC_ID_ZW_CONTROLLER_CHANGE);
        }

        public void OnLoadCClassesFromDeviceMemory(object sender, EventArgs e)
        {
            // Loading and saving command classes go with the memory get and put buffer function
            // ids.
            Run(() => new Action<IController>(ControllerViewActions.LoadCClassesFromDeviceMemory), "Load command classes from device memory", false, FUNC_ID_MEMORY_GET_BUFFER);
        }

        public void OnSaveCClassesToDeviceMemory(object sender, EventArgs e)
        {
            Run(() => new Action<IController>(ControllerViewActions.SaveCClassesToDeviceMemory), "Save command classes to device memory", false, FUNC_ID_MEMORY_PUT_BUFFER);
        }

        public void OnSUCNetworkRoleOptionClick(object sender, EventArgs e)
        {
            // Role options only store the choice; nothing is sent until the assign button.
            mSucState = true;
            mSucCapabilities = ZW_SUC_FUNC_BASIC_SUC;
        }

        public void OnSISNetworkRoleOptionClick(object sender, EventArgs e)
        {
            mSucState = true;
            // A SIS is a SUC with the node id server capability.
            mSucCapabilities = ZW_SUC_FUNC_NODEID_SERVER;
        }

        public void OnNoneNetworkRoleOptionClick(object sender, EventArgs e)
        {
            mSucState = false;
            // None turns the SUC off and resets the capabilities to basic.
            mSucCapabilities = ZW_SUC_FUNC_BASIC_SUC;
        }

        public void OnAssignNetworkRoleOptionClick(object sender, EventArgs e)
        {
            // The stored state and capabilities follow the controller as the action's second and
            // third arguments.
            Run(() => new Action<IController, bool, byte>(ControllerViewActions.AssignNetworkRoleOptionAction), "Assign network role", false, FUNC_ID_ZW_SET_SUC_NODE_ID, mSucState, mSucCapabilities);
        }

        /// <summary>
        /// Shows the controller's details and node count; may be raised from any thread.
        /// </summary>
        public void OnDocumentModelStateChanged(object sender, EventArgs e)
        {
            ControllerForm form = mControllerManager.ControllerForm;
            if (form == null || form.IsDisposed)
            {
                return;
            }

            // On another thread, BeginInvoke queues the same call on the form's thread and returns
            // without waiting for it.
            if (form.InvokeRequired)
            {
                form.BeginInvoke(new EventHandler(OnDocumentModelStateChanged), sender, e);
                return;
            }

            IController controller = mControllerManager.DocumentModel.Controller;
            // The node count is DocumentModel.Devices.Count, so it shows the list from the last
            // FillDevices.
            form.vcControllerInfoLabel.Text = controller == null ? "No controller connected" :
                string.Format("Port: {0}\r\nNode ID: {1}\r\nLibrary: {2} {3}\r\nNodes in network: {4}",
                    controller.SerialPort, controller.Id, controller.Version.Library, controller.Version.Version,
                    mControllerManager.DocumentModel.Devices.Count);
        }
    }
}
