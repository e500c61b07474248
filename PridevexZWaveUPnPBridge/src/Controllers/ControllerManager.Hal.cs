using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.ZWave.UPnPBridge.Controllers
{
    /// <summary>
    /// The controller on the serial port, the HAL that serves it and the worker that runs the
    /// commands queued for sleeping nodes.
    /// </summary>
    public partial class ControllerManager
    {
        // Serial API function id of ZW_SendData.
        private const byte FUNC_ID_ZW_SEND_DATA = 0x13;
        private const byte COMMAND_CLASS_WAKE_UP = 0x84;
        private const byte WAKE_UP_NO_MORE_INFORMATION = 0x08;

        private CustomLoader mCustomLoader;

        /// <summary>
        /// Starts the worker that sends the queued commands of nodes that report awake.
        /// </summary>
        public ControllerManager()
        {
            Thread queueThread = new Thread(ProcessQueuedCommand);
            queueThread.IsBackground = true;
            queueThread.Start();
        }

        /// <summary>
        /// Loader of the HAL entry point and view actions; null until a controller is opened.
        /// </summary>
        public CustomLoader CustomLoader
        {
            get { return mCustomLoader; }
        }

        /// <summary>
        /// The action that tells a node it may sleep again, sent after its queued commands.
        /// </summary>
        private QueueAction CreateWakeUpNoMoreQueueAction(byte nodeId)
        {
            NodesViewActions nodesViewActions = mCustomLoader.NodesViewActions;
            return new QueueAction(
                new Func<IController, byte, byte[], SubstituteModes, TransmitStatuses>(nodesViewActions.SendCommand),
                new object[] { DocumentModel.Controller, nodeId, new byte[] { COMMAND_CLASS_WAKE_UP, WAKE_UP_NO_MORE_INFORMATION }, SubstituteModes.NotRequired },
                "Sending Wake Up No More Information",
                false,
                FUNC_ID_ZW_SEND_DATA,
                "Wake Up No More Information",
                0);
        }

        /// <summary>
        /// Opens the controller on the given port, else on Settings.LastUsedDevice or, when that is
        /// empty, on the first serial port where a controller answers, and stores the port that
        /// answered. Then fills the document model and starts the HAL on it. Returns false when no
        /// controller answered.
        /// </summary>
        public bool OpenController(string portName = null)
        {
            List<string> ports = new List<string>();
            if (!String.IsNullOrEmpty(portName))
            {
                ports.Add(portName);
            }
            else if (!String.IsNullOrEmpty(ApplicationSettings.LastUsedDevice))
            {
                ports.Add(ApplicationSettings.LastUsedDevice);
            }
            else
            {
                ports.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            }

            foreach (string port in ports)
            {
                IBridgeController controller;
                try
                {
                    controller = ZWaveManager.OpenController(port);
                }
                catch (Exception exception)
                {
                    LogManager.LogMessage(string.Format("No controller on {0}: {1}", port, exception.Message));
                    continue;
                }

                ApplicationSettings.LastUsedDevice = port;
                ApplicationSettings.Save();
                StartController(controller);
                return true;
            }

            LogManager.LogMessage("No Z-Wave controller found");
            return false;
        }

        /// <summary>
        /// Puts the controller into the document model and wires the HAL to it: the entry point,
        /// the view actions with the queue callbacks, the received-frame processing and the
        /// plug-in's windows.
        /// </summary>
        private void StartController(IBridgeController controller)
        {
            if (ApplicationSettings.CommandClassesStore != null && ApplicationSettings.CommandClassesStore.Length == DocumentModel.ExternalCommandClassesStorage.Length)
            {
                DocumentModel.ExternalCommandClassesStorage = ApplicationSettings.CommandClassesStore;
            }

            controller.CommandClassesStore.PutExternalStorageBuffer += DocumentModel.CommandClassesStore_PutExternalStorageBuffer;
            controller.CommandClassesStore.GetExternalStorageBuffer += DocumentModel.CommandClassesStore_GetExternalStorageBuffer;
            DocumentModel.Controllers.Add(controller);

            mCustomLoader = new CustomLoader();
            BaseEntryPointHAL entryPoint = mCustomLoader.Instance;
            entryPoint.MainForm = MainForm;
            entryPoint.Initialize(controller, controller.SerialPort, LogManager, ExceptionManager, XmlDataManager, mCustomLoader);

            foreach (ActionsHAL actions in new ActionsHAL[] { mCustomLoader.NodesViewActions, mCustomLoader.ControllerViewActions,
                mCustomLoader.CommandClassViewActions, mCustomLoader.AssociationsViewActions, mCustomLoader.PollViewActions })
            {
                actions.Initialize(LogManager, ExceptionManager, XmlDataManager);
                actions.AddQueueCommandCallback = AddQueueCommand;
            }

            mCustomLoader.NodesViewActions.ExecuteQueueCommandCallback = ExecuteQueueCommand;
            entryPoint.ResumeProcessACH();

            if (MainForm != null)
            {
                entryPoint.InjectUIControl(MainForm.ToolsToolStripMenuItem, MainForm.DockPanelMain);
            }

            LogManager.LogMessage(string.Format("Controller opened on {0}", controller.SerialPort));
            FillDevices();
        }

        /// <summary>
        /// Reads the controller's nodes into DocumentModel.Devices and tells the views.
        /// </summary>
        public void FillDevices()
        {
            IBridgeController controller = DocumentModel.Controller;
            DocumentModel.Devices.Clear();
            if (controller != null)
            {
                foreach (byte nodeId in controller.GetNodeIds())
                {
                    IDeviceInfo device = controller.GetProtocolInfo(nodeId, false);
                    device.Id = nodeId;
                    DocumentModel.Devices.Add(device);
                }
            }

            DocumentModel.SetDocumentModelStateChanged();
        }
    }
}
