/*
 * Coordinates the Z-Wave/UPnP bridge's windows, logging and device commands. Initialize builds the
 * document model, loads the custom command class definitions, starts a ZWaveManager in bridge mode
 * and routes log and exception output to the log form. Each form setter unbinds the old form and
 * binds the new one, through a dispatcher, to the shared Actions and DocumentModel; ShowView
 * creates and docks forms on demand. DoAction runs a delegate behind a modal progress dialog on
 * the main form's thread. Per-node QueueAction queues are filled by AddQueueCommand, and
 * ExecuteQueueCommand wakes the ProcessQueuedCommand loop to send them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Pridevex.Framework;
using Pridevex.Framework.Application;
using Pridevex.Framework.UI.Controls;
using Pridevex.ZWave.UPnPBridge;
using Pridevex.ZWave.UPnPBridge.Classes;
using Pridevex.ZWave.UPnPBridge.Dispatchers;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.Models;
using Pridevex.ZWave.UPnPBridge.Properties;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.ZWave.UPnPBridge.Controllers
{
    /// <summary>
    /// Controls all elements of the GUI.
    /// </summary>
    public partial class ControllerManager : IControllerManager, IDisposable
    {
        #region Fields
        /// <summary>
        /// Contains the custom command classes xml file
        /// </summary>
        private string mXmlZWaveDefinitionFile = "ZWave_custom_cmd_classes.xml";

        /// <summary>
        /// Contains the xml.
        /// </summary>
        private XmlDataManager mXmlDataManager;

        /// <summary>
        /// Instance containing all application settings
        /// </summary>
        private SettingsWrapper mApplicationSettings = null;

        /// <summary>
        /// Mode on this app
        /// </summary>
        private Pridevex.Framework.Application.ApplicationMode mApplicationMode;

        /// <summary>
        /// Contains the network information
        /// </summary>
        private DocumentModel mDocumentModel;

        /// <summary>
        /// Contains all actions
        /// </summary>
        private ActionCollection mActions;

        /// <summary>
        /// Contains the main form
        /// </summary>
        private MainForm mMainForm;

        /// <summary>
        /// Contains the command class form
        /// </summary>
        private CommandClassForm mCommandClassForm;

        /// <summary>
        /// Contains the controller form
        /// </summary>
        private ControllerForm mControllerForm;

        /// <summary>
        /// Contains the log form
        /// </summary>
        private LogForm mLogForm;

        /// <summary>
        /// Contains the node form
        /// </summary>
        private NodeForm mNodeForm;

        /// <summary>
        /// Contains the association form
        /// </summary>
        private AssociationsForm mAssociationsForm;

        /// <summary>
        /// Contains the UPnP Binary Light Control Point form
        /// </summary>
        private UPnPBinaryLightCPForm mUPnPBinaryLightCPForm;

        /// <summary>
        /// Contains the Bridged UPnP Devices form
        /// </summary>
        private BridgedUPnPDevicesForm mBridgedUPnPDevicesForm;

        /// <summary>
        /// Contains the UPnP Device Scanner form
        /// </summary>
        private UPnPDeviceScannerForm mUPnPDeviceScannerForm;

        /// <summary>
        /// Contains the UPnP Renderer Control Point form
        /// </summary>
        private UPnPRendererCPForm mUPnPRendererCPForm;

        /// <summary>
        /// Contains the ZWaveLib. 
        /// </summary>
        private ZWaveManager mZWaveManager = null;

        /// <summary>
        /// Built with null callbacks so the LogManager property returns an instance even before
        /// Initialize runs. Initialize replaces it with one wired to WriteMessage and
        /// WriteOperationFailure.
        /// </summary>
        private LogManager mLogManager = new LogManager(null, null);

        /// <summary>
        /// Built with a null callback for the same reason as the log manager above. Initialize
        /// replaces it with one wired to WriteException.
        /// </summary>
        private ExceptionManager mExceptionManager = new ExceptionManager(null);


        /// <summary>
        /// Re-entrancy guard for DoAction. It is set while the progress dialog is open and cleared
        /// when the dialog returns or when the user cancels. While it is true, any further DoAction
        /// call returns null without running its handler.
        /// </summary>
        private bool isBusy = false;

        /// <summary>
        /// Created on the first DoAction and reused for every later action. Because it is created
        /// only once, the cancel handler is attached only once.
        /// </summary>
        private ProgressForm progressForm;

        /// <summary>
        /// Backing field for NetworkWideInclusionCanceled. ProgressFormOnCancel sets it to true
        /// after sending a stop request. Nothing in this class resets it to false.
        /// </summary>
        private bool mNetworkWideInclusionCanceled;

        /// <summary>
        /// Holds pending actions keyed by node ID, with one first-in-first-out queue per node.
        /// AddQueueCommand fills it. ProcessQueuedCommand drains it, but only for nodes that are
        /// present in awakeNodesList.
        /// </summary>
        private Dictionary<byte, Queue<QueueAction>> mFramesToSend = new Dictionary<byte, Queue<QueueAction>>();
        /// <summary>
        /// ExecuteQueueCommand sets this event and the ProcessQueuedCommand loop waits on it.
        /// Because it resets automatically, one Set releases one wait. Several Sets made before the
        /// worker waits count as a single wake-up.
        /// </summary>
        AutoResetEvent queueGo = new AutoResetEvent(false);
        /// <summary>
        /// Lock object held by AddQueueCommand, ExecuteQueueCommand and the worker's scan. It
        /// guards both awakeNodesList and the per-node queues in FramesToSend.
        /// </summary>
        object awakeNodesListLocker = new object();
        /// <summary>
        /// Holds the nodes reported awake, keyed by node ID in ascending order. Each value says
        /// whether a wake-up-no-more-information action must be queued for that node once its queue
        /// runs empty.
        /// </summary>
        SortedList<byte, bool> awakeNodesList = new SortedList<byte, bool>();

        #endregion

        #region Properties
        /// <summary>
        /// Gets and sets the ZWave Definitions XML data manager
        /// </summary>
        public XmlDataManager XmlDataManager
        {
            get { return mXmlDataManager; }
            set { mXmlDataManager = value; }
        }

        /// <summary>
        /// Reloads the Z-Wave command classes
        /// </summary>
        public void ReloadXml()
        {
            // Re-reads the definition file and upgrades it with UpgradeConvert(false), then
            // replaces ZWaveDefinition on the existing XmlDataManager. Initialize must have run
            // first, because Initialize is what creates XmlDataManager.
            DefinitionConverter def = new DefinitionConverter(mXmlZWaveDefinitionFile, null);
            def.UpgradeConvert(false);
            XmlDataManager.ZWaveDefinition = def.ZWaveDefinition;
        }

        /// <summary>
        /// Prepaires everything.
        /// </summary>
        public void Initialize(ApplicationMode applicationMode)
        {
            // Server mode gets a DocumentModel with no binding context. Gui mode uses
            // MainForm.BindingContext, so MainForm must be assigned before Initialize is called.
            // For any other mode, DocumentModel stays null.
            mApplicationMode = applicationMode;

            switch (applicationMode)
            {
                case ApplicationMode.Server:
                    mDocumentModel = new DocumentModel(null);
                    break;

                case ApplicationMode.Gui:
                    mDocumentModel = new DocumentModel(MainForm.BindingContext);
                    break;
            }

            Pridevex.Framework.Tools.StartHighPrecisionTimer();
            // A new XmlDataManager replaces any earlier one. ZWaveDefinition is only replaced when
            // the definition file exists in the current working directory. Otherwise it stays as
            // the XmlDataManager constructor leaves it.
            XmlDataManager = new XmlDataManager();

            // Load Z-Wave custom command class XML
            if (!String.IsNullOrEmpty(mXmlZWaveDefinitionFile) && File.Exists(mXmlZWaveDefinitionFile))
            {
                DefinitionConverter def = new DefinitionConverter(mXmlZWaveDefinitionFile, null);
                def.UpgradeConvert(false);
                XmlDataManager.ZWaveDefinition = def.ZWaveDefinition;
            }

            // A new ZWaveManager replaces any instance that was set earlier through the
            // ZWaveManager property. It is initialized in LibraryModes.Bridge.
            mZWaveManager = new ZWaveManager();
            mZWaveManager.Init(LibraryModes.Bridge, true);

            mApplicationSettings = new SettingsWrapper();

            // Log and exception
            this.LogManager = new LogManager(WriteMessage, WriteOperationFailure);
            // Both managers are replaced at the end of Initialize. From this point on, messages,
            // failures and exceptions go through WriteMessage, WriteOperationFailure and
            // WriteException to Actions.LogFormActions.
            this.ExceptionManager = new ExceptionManager(WriteException);
        }

        /// <summary>
        /// Passes the message through unchanged, without the timestamp that WriteOperationFailure
        /// and WriteException add.
        /// </summary>
        private void WriteMessage(string message)
        {
            Actions.LogFormActions.WriteMessage(message);
        }

        private void WriteOperationFailure(string message)
        {
            // The "hh" format is a 12-hour clock with milliseconds. For example, a failure text
            // "busy" at 15:07:21.045 is logged as "03:07:21.045: Request failed: busy".
            Actions.LogFormActions.WriteMessage(string.Format("{0}: {1}", Pridevex.Framework.Tools.CurrentDateTime.ToString("hh:mm:ss.fff"), "Request failed: " + message));
        }

        /// <summary>
        /// A RequestTimeoutException logs a fixed timeout text and never shows the exception's own
        /// message. Any other exception logs its Message after "Exception: ". A null argument fails
        /// the type test and then throws when Message is read.
        /// </summary>
        public void WriteException(Exception exception)
        {
            if (exception is RequestTimeoutException)
            {
                Actions.LogFormActions.WriteMessage(string.Format("{0}: {1}", Pridevex.Framework.Tools.CurrentDateTime.ToString("hh:mm:ss.fff"), "Request time-out period exceeded"));
                return;
            }

            Actions.LogFormActions.WriteMessage(string.Format("{0}: {1}", Pridevex.Framework.Tools.CurrentDateTime.ToString("hh:mm:ss.fff"), "Exception: " + exception.Message));
        }

        /// <summary>
        /// Gets or sets the log system.
        /// </summary>
        public LogManager LogManager
        {
            get { return mLogManager; }
            set { mLogManager = value; }
        }

        /// <summary>
        /// Gets or sets the exception system.
        /// </summary>
        public ExceptionManager ExceptionManager
        {
            get { return mExceptionManager; }
            set { mExceptionManager = value; }
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        public SettingsWrapper ApplicationSettings
        {
            get { return mApplicationSettings; }
        }

        /// <summary>
        /// Gets The Application Mode...
        /// </summary>
        public ApplicationMode ApplicationMode
        {
            get { return mApplicationMode; }
        }

        /// <summary>
        /// Gets the document model
        /// </summary>
        public DocumentModel DocumentModel
        {
            // This is null until Initialize has run, and it stays null when the mode is neither
            // Server nor Gui.
            get { return mDocumentModel; }
        }

        /// <summary>
        /// Gets the action colletion
        /// </summary>
        public ActionCollection Actions
        {
            get
            {
                // The collection is created on first access with this manager as its owner. Every
                // RegisterView, UnregisterView and log write reaches it through this getter.
                if (mActions == null)
                {
                    mActions = new ActionCollection(this);
                }

                return mActions;
            }
        }

        /// <summary>
        /// Gets and sets the main form
        /// </summary>
        public MainForm MainForm
        {
            get { return mMainForm; }
            set
            {
                // The old form is dropped before the field changes, and then the new form is
                // bound. A new dispatcher is created for each call, so Drop and Bind receive
                // separate instances of the same dispatcher type. Assigning null only unbinds the
                // current form.
                UnregisterView(mMainForm, new MainFormDispatcher());
                mMainForm = value;

                if (value != null) { RegisterView(value, new MainFormDispatcher()); }
            }
        }

        /// <summary>
        /// Gets and sets the command class form
        /// </summary>
        public CommandClassForm CommandClassForm
        {
            get { return mCommandClassForm; }
            set
            {
                UnregisterView(mCommandClassForm, new CommandClassFormDispatcher());
                mCommandClassForm = value;

                if (value != null)
                {
                    RegisterView(value, new CommandClassFormDispatcher());
                    // When the form is floated, the float window's parent is given the form's
                    // MinimumSize, so the floating window cannot be shrunk below it. A handler is
                    // attached to each new form assigned here and is not detached by this class.
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the controllers form
        /// </summary>
        public ControllerForm ControllerForm
        {
            get { return mControllerForm; }
            set
            {
                UnregisterView(mControllerForm, new ControllerFormDispatcher());
                mControllerForm = value;

                if (value != null)
                {
                    RegisterView(value, new ControllerFormDispatcher());
                    // Sharing the main form's BindingContext means controls bound to the same data
                    // source share one CurrencyManager, and therefore one current position.
                    // MainForm must already be set before this form is assigned.
                    mControllerForm.BindingContext = mMainForm.BindingContext;

                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the log form
        /// </summary>
        public LogForm LogForm
        {
            get { return mLogForm; }
            set
            {
                UnregisterView(mLogForm, new LogFormDispatcher());
                mLogForm = value;
                // The log form takes the main form's BindingContext, so it stays in step with the
                // other views bound to the DocumentModel.
                mLogForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new LogFormDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the node form
        /// </summary>
        public NodeForm NodeForm
        {
            get { return mNodeForm; }
            set
            {
                UnregisterView(mNodeForm, new NodeFormDispatcher());
                mNodeForm = value;
                // As with the other docked forms, the main form's BindingContext is shared, and
                // MainForm must be assigned first.
                mNodeForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new NodeFormDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the association form
        /// </summary>
        public AssociationsForm AssociationsForm
        {
            get { return mAssociationsForm; }
            set
            {
                UnregisterView(mAssociationsForm, new AssociationsFormDispatcher());
                mAssociationsForm = value;
                mAssociationsForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new AssociationsFormDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the UPnP Binary Light Control Point form
        /// </summary>
        public UPnPBinaryLightCPForm UPnPBinaryLightCPForm
        {
            get { return mUPnPBinaryLightCPForm; }
            set
            {
                UnregisterView(mUPnPBinaryLightCPForm, new UPnPBinaryLightCPDispatcher());
                mUPnPBinaryLightCPForm = value;
                mUPnPBinaryLightCPForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new UPnPBinaryLightCPDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the Bridged UPnP Devices form
        /// </summary>
        public BridgedUPnPDevicesForm BridgedUPnPDevicesForm
        {
            get { return mBridgedUPnPDevicesForm; }
            set
            {
                UnregisterView(mBridgedUPnPDevicesForm, new BridgedUPnPDevicesDispatcher());
                mBridgedUPnPDevicesForm = value;
                mBridgedUPnPDevicesForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new BridgedUPnPDevicesDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the UPnP Device Scanner form
        /// </summary>
        public UPnPDeviceScannerForm UPnPDeviceScannerForm
        {
            get { return mUPnPDeviceScannerForm; }
            set
            {
                UnregisterView(mUPnPDeviceScannerForm, new UPnPDeviceScannerDispatcher());
                mUPnPDeviceScannerForm = value;
                mUPnPDeviceScannerForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new UPnPDeviceScannerDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the UPnP Renderer Control Point form
        /// </summary>
        public UPnPRendererCPForm UPnPRendererCPForm
        {
            get { return mUPnPRendererCPForm; }
            set
            {
                UnregisterView(mUPnPRendererCPForm, new UPnPRendererCPDispatcher());
                mUPnPRendererCPForm = value;
                mUPnPRendererCPForm.BindingContext = mMainForm.BindingContext;

                if (value != null)
                {
                    RegisterView(value, new UPnPRendererCPDispatcher());
                    value.DockStateChanged += delegate(object d, EventArgs e)
                    {
                        if (value.FloatPane != null && value.FloatPane.Parent != null)
                        {
                            value.FloatPane.Parent.MinimumSize = value.MinimumSize;
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Gets and sets the Z-Wave Manager
        /// </summary>
        public ZWaveManager ZWaveManager
        {
            get { return mZWaveManager; }
            set { mZWaveManager = value; }
        }

        /// <summary>
        /// Registers a view related to a dispatcher
        /// </summary>
        /// <param name="view">the view</param>
        /// <param name="dispatcher">the dispatcher</param>
        public void RegisterView(IView view, IViewDispatcher dispatcher)
        {
            // Binds the view to the shared Actions collection and DocumentModel. DocumentModel is
            // null if Initialize has not run yet.
            dispatcher.Bind(view, Actions, DocumentModel);
        }

        /// <summary>
        /// Unregisters a view related to a dispatcher
        /// </summary>
        /// <param name="view">the view</param>
        /// <param name="dispatcher">the dispatcher</param>
        public void UnregisterView(IView view, IViewDispatcher dispatcher)
        {
            // Simple protection in case we haven't yet initialized our views and the like.
            // (In particular, when we attempt to assign a form)
            if (view != null) { dispatcher.Drop(view, Actions, DocumentModel); }
        }

        /// <summary>
        /// Disposes.
        /// </summary>
        public void Dispose()
        {
            // Only the main form is unbound here. The other registered forms and the ZWaveManager
            // are not touched by Dispose.
            UnregisterView(MainForm, new MainFormDispatcher());
        }

        internal object DoAction(QueueAction action)
        {
            // The queue worker hands its actions to the main window's thread, which owns the
            // progress window (Mono's X11 driver hangs when two threads drive windows).
            if (MainForm.InvokeRequired)
            {
                // Invoke blocks the calling thread until the action has finished on the main
                // form's thread. It returns that call's result, or null when the action was
                // skipped as busy.
                return MainForm.Invoke(new Func<QueueAction, object>(DoAction), action);
            }

            // Unpacks the queued action into the handler, its parameters, the progress text, the
            // cancel option and the command type.
            return DoAction(action.ActionHandler, action.ActionHandlerParameters, action.ProgressInfo, action.CanCancel, action.CommandType);
        }

        /// <summary>
        /// Performs the specified task by starting a thread and providing a progress gui
        /// </summary>
        /// <param name="eventHandler">Method to be run</param>
        internal object DoAction(Delegate eventHandler, object[] parameters, string progressInfo, bool canCancel, byte commandType)
        {
            // A call made while another action is in progress returns null immediately. The action
            // is dropped rather than queued, and callers cannot tell this apart from a handler
            // that returns null.
            if (isBusy) { return null; }

            isBusy = true;

            try
            {
                // Lets pending window messages run before the modal dialog opens. Any exception
                // raised by that message processing is ignored.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception)
            {
                // swallow exception in case the foreground was busy
            }

            if (progressForm == null)
            {
                progressForm = new ProgressForm();
                progressForm.OnCancel += new EventHandler(ProgressFormOnCancel);
            }

            // Every run overwrites the shared dialog's delegate, parameters, text, cancel option
            // and command type. The command type is also what ProgressFormOnCancel passes to
            // StopRequest.
            progressForm.ProgressDelegate = eventHandler;
            progressForm.ProgressDelegateParameters = parameters;
            progressForm.ProgressInfo = progressInfo;
            progressForm.CanCancel = canCancel;
            progressForm.CommandType = commandType;
            // ShowDialog blocks until the progress form closes. Only after that are
            // ProgressException and Result read.
            progressForm.ShowDialog();

            if (progressForm.ProgressException != null)
            {
                if (progressForm.ProgressException is RequestTimeoutException)
                {
                    // A timeout names the handler's method. For example, a handler method called
                    // RequestVersion produces "RequestVersion request timeout exceeded".
                    ShowMessage(String.Format("{0} request timeout exceeded", eventHandler.Method.Name), true);
                }
                else
                {
                    ShowMessage(progressForm.ProgressException.Message, true);
                }
            }

            // Cleared only after the dialog has returned. ProgressFormOnCancel also clears it when
            // the user cancels.
            isBusy = false;

            // Result is returned even when an exception was reported above, holding whatever value
            // the dialog left there.
            return progressForm.Result;
        }

        /// <summary>
        /// Network wide inclusion has been canceled
        /// </summary>
        public bool NetworkWideInclusionCanceled
        {
            get
            {
                return mNetworkWideInclusionCanceled;
            }

            set
            {
                mNetworkWideInclusionCanceled = value;
            }
        }

        /// <summary>
        /// Progress Cancel
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void ProgressFormOnCancel(object sender, EventArgs e)
        {
            // The cast assumes the sender is the shared ProgressForm, whose CommandType identifies
            // the request to stop.
            ProgressForm progressForm = (ProgressForm)sender;

            // Send request to stop
            if (DocumentModel.Controller != null)
            {
                IController controller = DocumentModel.Controller;

                try
                {
                    // If the serial link is in CommunicationError, it is reopened on the same port
                    // first, so that StopRequest can reach the controller.
                    if (controller.ConnectionStatus == ConnectionStatuses.CommunicationError)
                    {
                        controller.Open(controller.SerialPort);
                    }

                    controller.StopRequest(progressForm.CommandType);

                    // Set only after StopRequest returns. When no controller exists, nothing is
                    // sent and only isBusy is cleared.
                    NetworkWideInclusionCanceled = true;
                }
                catch (Exception exception)
                {
                    throw exception;
                }
            }

            // Cleared here as well as at the end of DoAction.
            isBusy = false;
        }

        /// <summary>
        /// Shows or hides a specific form 
        /// </summary>
        /// <param name="type">Type of the form</param>
        /// <param name="show">True to show, false to hide</param>
        public void ShowView(System.Type type, bool show)
        {
            // Each branch keeps a single instance of its form type and creates a new one when the
            // field is null or the form has been disposed. Assigning through the property
            // registers the form with its dispatcher. Show docks it into MainForm.DockPanelMain.
            // Hiding a form that does not exist yet still creates and registers it first. A type
            // not listed here does nothing.
            if (type == typeof(ControllerForm))
            {
                //Only open one controller form
                if (ControllerForm == null || ControllerForm.IsDisposed)
                {
                    // Going through the property setter means the disposed instance is dropped
                    // from its dispatcher before the new form is bound.
                    ControllerForm = new ControllerForm();
                }

                if (show)
                {
                    ControllerForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    ControllerForm.Hide();
                }
            }
            else if (type == typeof(NodeForm))
            {
                //Only open one node form
                if (NodeForm == null || NodeForm.IsDisposed)
                {
                    NodeForm = new NodeForm();
                }

                if (show)
                {
                    NodeForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    NodeForm.Hide();
                }
            }
            else if (type == typeof(CommandClassForm))
            {
                //Only open one command class form
                if (CommandClassForm == null || CommandClassForm.IsDisposed)
                {
                    CommandClassForm = new CommandClassForm();
                }

                if (show)
                {
                    CommandClassForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    CommandClassForm.Hide();
                }
            }
            else if (type == typeof(AssociationsForm))
            {
                //Only open one association form
                if (AssociationsForm == null || AssociationsForm.IsDisposed)
                {
                    AssociationsForm = new AssociationsForm();
                }

                if (show)
                {
                    AssociationsForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    AssociationsForm.Hide();
                }
            }
            else if (type == typeof(UPnPBinaryLightCPForm))
            {
                //Only open one UPnP binary light control point form
                if (UPnPBinaryLightCPForm == null || UPnPBinaryLightCPForm.IsDisposed)
                {
                    UPnPBinaryLightCPForm = new UPnPBinaryLightCPForm();
                }

                if (show)
                {
                    UPnPBinaryLightCPForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    UPnPBinaryLightCPForm.Hide();
                }
            }
            else if (type == typeof(BridgedUPnPDevicesForm))
            {
                // Only open one bridged UPnP devices form
                if (BridgedUPnPDevicesForm == null || BridgedUPnPDevicesForm.IsDisposed)
                {
                    BridgedUPnPDevicesForm = new BridgedUPnPDevicesForm();
                }

                if (show)
                {
                    BridgedUPnPDevicesForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    BridgedUPnPDevicesForm.Hide();
                }
            }
            else if (type == typeof(UPnPDeviceScannerForm))
            {
                // Only open one UPnP device scanner form
                if (UPnPDeviceScannerForm == null || UPnPDeviceScannerForm.IsDisposed)
                {
                    UPnPDeviceScannerForm = new UPnPDeviceScannerForm();
                }

                if (show)
                {
                    UPnPDeviceScannerForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    UPnPDeviceScannerForm.Hide();
                }
            }
            else if (type == typeof(UPnPRendererCPForm))
            {
                // Only open one UPnP renderer control point form
                if (UPnPRendererCPForm == null || UPnPRendererCPForm.IsDisposed)
                {
                    UPnPRendererCPForm = new UPnPRendererCPForm();
                }

                if (show)
                {
                    UPnPRendererCPForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    UPnPRendererCPForm.Hide();
                }
            }
            else if (type == typeof(LogForm))
            {
                // Only open one log form
                if (LogForm == null || LogForm.IsDisposed)
                {
                    // Going through the LogForm setter attaches the new form to the
                    // LogFormDispatcher, which the log writers depend on.
                    LogForm = new LogForm();
                }

                if (show)
                {
                    LogForm.Show(MainForm.DockPanelMain);
                }
                else
                {
                    LogForm.Hide();
                }
            }
        }

        /// <summary>
        /// Shows a error message
        /// </summary>
        /// <param name="message">the message</param>
        internal void ShowErrorMessage(string message)
        {
            // Shows the box synchronously on the calling thread, with the controller caption from
            // Resources and a warning icon. Unlike ShowMessage, it has no owner window.
            MessageBox.Show(message, Resources.CaptionZWaveController, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows a error message
        /// </summary>
        /// <param name="message">the message</param>
        /// <param name="isError">true if it is a error message, else false</param>
        internal void ShowMessage(string message, bool isError)
        {
            // BeginInvoke posts the box to the main form's thread and returns immediately, so
            // callers such as DoAction and the queue worker do not wait for the user. The owner is
            // MainForm and the caption is AboutBox.AssemblyProduct.
            MainForm.BeginInvoke(new EventHandler((object d, EventArgs e) =>
            {
                MessageBox.Show(
                    MainForm,
                    message,
                    AboutBox.AssemblyProduct,
                    MessageBoxButtons.OK,
                    isError ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
            }));
        }

        #endregion

        /// <summary>
        /// Exposes the live dictionary itself, so callers change the same queues that the worker
        /// drains.
        /// </summary>
        public Dictionary<byte, Queue<QueueAction>> FramesToSend { get { return mFramesToSend; } }

        /// <summary>
        /// Creates a node's queue the first time an action is added for it. The count is read
        /// inside the lock. The label shows this node's queue length, not the total across all
        /// nodes. For example, adding a third action for node 5 shows "3".
        /// </summary>
        public void AddQueueCommand(byte nodeId, QueueAction action)
        {
            Queue<QueueAction> queue = null;
            int count;
            lock (awakeNodesListLocker)
            {
                if (FramesToSend.ContainsKey(nodeId))
                {
                    queue = FramesToSend[nodeId];
                }
                else
                {
                    queue = new Queue<QueueAction>();
                }

                queue.Enqueue(action);
                FramesToSend[nodeId] = queue;
                count = queue.Count;
            }
            this.MainForm.LabelCommandQueue = count.ToString();
        }

        public void RemoveQueueCommand(byte nodeId)
        {
            // An unknown node is ignored. For a known node, the oldest action is removed. Dequeue
            // on an empty queue throws InvalidOperationException.
            if (FramesToSend.ContainsKey(nodeId))
            {
                Queue<QueueAction> queue = FramesToSend[nodeId];
                queue.Dequeue();
                this.MainForm.LabelCommandQueue = queue.Count.ToString();
            }
        }

        /// <summary>
        /// Removes every node's queue. awakeNodesList is left as it is, so a flagged awake node
        /// still gets its wake-up-no-more action on the next pass.
        /// </summary>
        public void ClearQueueCommands() { FramesToSend.Clear(); }

        /// <summary>
        /// The first report for a node adds it with the given flag. Later reports can raise the
        /// flag from false to true but never lower it. For example, reports of false and then true
        /// leave true, while reports of true and then false also leave true.
        /// </summary>
        public void ExecuteQueueCommand(byte sourceNodeId, bool isWakeUpNoMoreInformationFrameNeeded)
        {
            lock (awakeNodesListLocker)
            {
                if (!awakeNodesList.Keys.Contains(sourceNodeId))
                {
                    awakeNodesList.Add(sourceNodeId, isWakeUpNoMoreInformationFrameNeeded);
                }
                else if (isWakeUpNoMoreInformationFrameNeeded)
                {
                    awakeNodesList[sourceNodeId] = isWakeUpNoMoreInformationFrameNeeded;
                }
            }

            // Wakes ProcessQueuedCommand. This happens even when the node has nothing queued, so a
            // flagged node then only gets its wake-up-no-more action.
            queueGo.Set();
        }

        /// <summary>
        /// Each wake-up runs repeated passes. A pass walks the awake nodes from the highest ID to
        /// the lowest and takes at most one action from each. Example: node 3 has two actions with
        /// its flag false, and node 7 has one action with its flag true. Pass 1 takes node 7's
        /// action and its no-more action, removes node 7, and takes node 3's first action. Pass 2
        /// takes node 3's second action and removes node 3.
        /// </summary>
        private void ProcessQueuedCommand()
        {
            while (true)
            {
                queueGo.WaitOne();
                Queue<QueueAction> queue;
                bool stillWaiting = true;
                while (stillWaiting)
                {
                    stillWaiting = false;
                    // A pass collects its batch under the lock and runs it after the lock is
                    // released. This means AddQueueCommand and ExecuteQueueCommand are not blocked
                    // while the actions execute.
                    Queue<QueueAction> commandQueue = new Queue<QueueAction>();
                    lock (awakeNodesListLocker)
                    {
                        for (int i = awakeNodesList.Count-1; i >= 0; i--)
                        {
                            queue = null;
                            if (FramesToSend.ContainsKey(awakeNodesList.Keys[i]))
                            {
                                queue = FramesToSend[awakeNodesList.Keys[i]];
                                if (queue.Count > 0)
                                {
                                    commandQueue.Enqueue(queue.Dequeue());
                                    if (queue.Count > 0)
                                        stillWaiting = true;
                                }
                            }
                            // A node is dropped from the awake list once it has no queue or its
                            // queue has just emptied. A flagged node first gets its
                            // wake-up-no-more action added to the batch.
                            if (queue == null || queue.Count == 0)
                            {
                                if (awakeNodesList.Values[i])
                                {
                                    commandQueue.Enqueue(CreateWakeUpNoMoreQueueAction(awakeNodesList.Keys[i]));
                                }
                                awakeNodesList.RemoveAt(i);
                            }
                        }
                    }
                    while (commandQueue.Count > 0)
                    {
                        // An action is dequeued only when the object returned by
                        // CustomLoader.GetEntryPoint() reports that it is not busy. Otherwise the
                        // loop checks again immediately, without sleeping.
                        if (!CustomLoader.GetEntryPoint().IsBusy)
                        {
                            QueueAction action = commandQueue.Dequeue();
                            if (action != null && action.ActionHandler != null)
                            {
                                // DoAction marshals to the main form's thread and blocks until the
                                // action ends. WaitResponseTimeout is then slept in milliseconds.
                                // Null actions and actions without a handler are discarded without
                                // running.
                                DoAction(action);
                                if (action.WaitResponseTimeout > 0)
                                    Thread.Sleep(action.WaitResponseTimeout);
                            }
                            // Shows how many actions remain in this pass's batch, not in the
                            // per-node queues.
                            this.MainForm.LabelCommandQueue = commandQueue.Count.ToString();
                        }
                    }
                }
                // Pauses 10 ms before waiting for the next signal.
                Thread.Sleep(10);
            }
        }

    }
}
