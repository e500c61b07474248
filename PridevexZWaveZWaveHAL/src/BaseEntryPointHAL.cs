/*
 * Base hardware-layer entry point that wires a connected controller into the application.
 * Initialize stores the managers, subscribes to the controller's incoming-message event, sets its
 * node information, and starts the toggle test task, the two incoming-message queues and the send
 * pool. Incoming messages pass from ControllerApplicationCommandHandlerEvent into a ProcessACH
 * queue, whose callback ProcessACHInternal logs each one and hands it to CustomLoader's view
 * actions and then to OnProcessApplicationCommandHandler. Outgoing operations go through Execute,
 * which queues them in SendDataPool and blocks until they signal. Subclasses override the virtual
 * members to customise this behaviour.
 */
using System;
using System.Windows.Forms;

namespace Pridevex.ZWave.ZWaveHAL {
    using Pridevex.ZWave.ZWaveHAL.Operations;
    using Pridevex.ZWave.Devices;
    using Pridevex.ZWave.ZWaveHAL.Tasks;
    using Pridevex.ZWave.Application;
    using Pridevex.ZWave.Events;
    using Pridevex.ZWave.Xml.Application;
    using Pridevex.ZWave.Logging;
    using Pridevex.ZWave.Actions;
    using WeifenLuo.WinFormsUI.Docking;
    using Pridevex.ZWave.ZWaveHAL.Threading;
    using Pridevex.ZWave.ZWaveXml;
    using Pridevex.ZWave.ZWaveXml.Generated;

    public delegate System.Collections.Generic.IList<IDeviceInfo> GetSelectedNodes();

    public class BaseEntryPointHAL {
        Form mMainForm;
        GetSelectedNodes mGetSelectedNodesCallback;
        protected LogManager mLogManager;
        protected ExceptionManager mExceptionManager;
        protected XmlDataManager mXmlDataManager;
        protected string mPortName;

        public event DeviceAppCommandHandlerEventHandler OnProcessApplicationCommandHandler;

        public BasicGetToggleTestTask BasicGetToggleTestTask;
        public IController Controller;
        public CustomLoader CustomLoader;
        private ProcessACH processACH;

        public Form MainForm {
            get { return mMainForm; }
            set { mMainForm = value; }
        }
        public GetSelectedNodes GetSelectedNodesCallback {
            get { return mGetSelectedNodesCallback; }
            set { mGetSelectedNodesCallback = value; }
        }

        #region Starters and Stoppers
        /// <summary>
        /// Can be called again: the -= before += keeps a single event handler, the previous toggle
        /// task is stopped before it is replaced, and the send pool restarts with the new
        /// controller. The incoming-message queues are created only on the first call.
        /// mXmlDataManager must be assigned before SetNodeInformationInternal runs, because that
        /// method reads it.
        /// </summary>
        public virtual void Initialize(IController connectedDevice, string portName, LogManager logManager, ExceptionManager exceptionManager, XmlDataManager xmlDataManager, CustomLoader customLoader) {
            this.CustomLoader = customLoader;
            mPortName = portName;
            mLogManager = logManager;
            mExceptionManager = exceptionManager;
            mXmlDataManager = xmlDataManager;
            Controller = connectedDevice;

            if (Controller != null) {
                Controller.ApplicationCommandHandlerEvent -= ControllerApplicationCommandHandlerEvent;
                Controller.ApplicationCommandHandlerEvent += ControllerApplicationCommandHandlerEvent;
            }

            SetNodeInformationInternal(connectedDevice);

            // These are static hooks, so every RequestDataOperation uses the controller from the
            // most recent Initialize.
            Operations.RequestDataOperation.CreateACHandler = connectedDevice.CreateACHandler;
            Operations.RequestDataOperation.GetACHandlerData = connectedDevice.GetACHandlerData;

            if (BasicGetToggleTestTask != null)
                BasicGetToggleTestTask.Stop();
            BasicGetToggleTestTask = new BasicGetToggleTestTask(connectedDevice, mLogManager, mXmlDataManager, customLoader);
            StartProcessACH();

            // Stopping first lets the pool restart against the controller passed in this call.
            SendDataPool.Stop();
            SendDataPool.Start(Controller, mLogManager, mXmlDataManager);
        }

        /// <summary>
        /// Stops sending and detaches from the controller's event. The ACH queues and the toggle
        /// task are left as they are, so a later Initialize reuses the queues.
        /// </summary>
        public virtual void Close() {
            SendDataPool.Stop();

            if (Controller != null) {
                Controller.ApplicationCommandHandlerEvent -= ControllerApplicationCommandHandlerEvent;
            }
        }

        /// <summary>
        /// Second queue that receives only security nonce-get messages, so they are handled apart
        /// from the backlog in processACH.
        /// </summary>
        private ProcessACH processACH_NonceGet = null;
        /// <summary>
        /// Each queue is created once and opened with ProcessACHInternal as its handler. Later
        /// calls keep the existing queues.
        /// </summary>
        private void StartProcessACH() {
            if (processACH == null) {
                processACH = new ProcessACH();
                processACH.Open(this.ProcessACHInternal);
            }

            if (processACH_NonceGet == null) {
                processACH_NonceGet = new ProcessACH();
                processACH_NonceGet.Open(this.ProcessACHInternal);
            }
        }
        /// <summary>
        /// Queues that have not been created yet are skipped, both here and in ResumeProcessACH.
        /// </summary>
        public void PauseProcessACH() {
            if (processACH != null) {
                processACH.Pause();
            }

            if (processACH_NonceGet != null) {
                processACH_NonceGet.Pause();
            }
        }
        public void ResumeProcessACH() {
            if (processACH != null) {
                processACH.Resume();
            }

            if (processACH_NonceGet != null) {
                processACH_NonceGet.Resume();
            }
        }

        /// <summary>
        /// Both queues call this handler once for each message. A message is logged unless it has
        /// command class key 152 together with command key 64, 128, 129 or 193; the [S] prefix
        /// marks substituted messages. Every message, whether logged or not, then goes to the
        /// associations, nodes, poll and controller view actions in that order, and last to
        /// OnProcessApplicationCommandHandler subscribers.
        /// </summary>
        private void ProcessACHInternal(DeviceAppCommandHandlerEventArgs args) {
            if (args.CommandClassKey != 152
                    || (args.CommandKey != 64
                        && args.CommandKey != 128
                        && args.CommandKey != 129
                        && args.CommandKey != 193)) {
                if (args.IsSubstituted) {
                    mLogManager.LogMessage(
                        String.Format("[S]ReceivedNodeID:{0:000} - {1}",
                            args.SourceNodeId,
                            mXmlDataManager.ToString(args.CommandClassKey, args.CommandKey, args.CommandBuffer)));
                }
                else {
                    mLogManager.LogMessage(
                        String.Format("ReceivedNodeID:{0:000} - {1}",
                            args.SourceNodeId,
                            mXmlDataManager.ToString(args.CommandClassKey, args.CommandKey, args.CommandBuffer)));
                }
            }

            CustomLoader.AssociationsViewActions.ProcessApplicationCommandHandler(Controller, args);
            CustomLoader.NodesViewActions.ProcessApplicationCommandHandler(Controller, args);
            CustomLoader.PollViewActions.ProcessApplicationCommandHandler(Controller, args);
            CustomLoader.ControllerViewActions.ProcessApplicationCommandHandler(Controller, args);

            if (OnProcessApplicationCommandHandler != null)
                OnProcessApplicationCommandHandler(args);
        }


        /// <summary>
        /// Messages from source node 0 are dropped. Security nonce-get messages go to their own
        /// queue and all others go to processACH. Both queues must already exist, which
        /// StartProcessACH ensures.
        /// </summary>
        public void ControllerApplicationCommandHandlerEvent(DeviceAppCommandHandlerEventArgs args) {
            if (args.SourceNodeId != 0) {
                if (args.CommandClassKey == COMMAND_CLASS_SECURITY.ID
                        && args.CommandKey == COMMAND_CLASS_SECURITY.SECURITY_NONCE_GET.ID) {
                    processACH_NonceGet.Add(args);
                }else {
                    processACH.Add(args);
                }
            }
        }
        #endregion

        /// <summary>
        /// Announces the controller as a listening static PC controller that supports the
        /// controller replication, basic and version command classes, with every key looked up by
        /// name in the XML data. If the specific type is not found, no node information is set.
        /// </summary>
        protected virtual void SetNodeInformationInternal(IController controller) {
            GenericDevice gdStaticController = mXmlDataManager.FindGenericDevice("GENERIC_TYPE_STATIC_CONTROLLER");
            SpecificDevice spPc_Controller = mXmlDataManager.FindSpecificDevice(gdStaticController, "SPECIFIC_TYPE_PC_CONTROLLER");
            if (spPc_Controller != null) {
                controller.SetNodeInformation(
                    true,                                   //Listening
                    gdStaticController.KeyId,               //Generic device class
                    spPc_Controller.KeyId,                  //Specific device class 
                    new byte[] {								//NIF
						mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_CONTROLLER_REPLICATION"),
						mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_BASIC"),
						mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_VERSION"),
					});
            }
        }

        #region Optional methods to override

        /// <summary>
        /// Defaults for subclasses: no extra control is visible, nothing is injected, the layer is
        /// never busy, and reset does nothing.
        /// </summary>
        public virtual bool IsControlVisible(string name) {
            return false;
        }
        public virtual void InjectUIControl(ToolStripMenuItem menuBar, DockPanel parentPanel) {
        }
        public virtual bool IsBusy {
            get {
                return false;
            }
        }
        public virtual void CustomReset() {
        }
        #endregion

        #region Action execution
        private SendDataPool SendDataPool = new SendDataPool();
        /// <summary>
        /// Blocks the calling thread until the operation signals completion. If
        /// WaitForCompletedSignal returns false, the result is marked InternalError. The signal is
        /// closed in either case before the result is returned.
        /// </summary>
        public ActionResult Execute(SendDataOperation operation) {
            SendDataPool.Add(operation);
            if (!operation.WaitForCompletedSignal())
                operation.Result.State = ActionStates.InternalError;

            operation.CloseCompletedSignal();
            return operation.Result;
        }
        #endregion
    }
}
