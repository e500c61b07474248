/*
 * Initialize gets a network key, making and saving a random 16-byte one when the stored one is
 * missing or the wrong length. It then loads this port's byte buffer behind the secure command
 * class store, creates the SecurityManager and subscribes to incoming application commands. The
 * store reads and writes only through OnGetExternalStorageBuffer and OnPutExternalStorageBuffer,
 * which copy into that buffer and, on each write, save the whole buffer back under the port's
 * name. Host settings are found by reflection, and without them key and storage live in fields for
 * this run only.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.SecurityCustomHAL.UI;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// Entry point of the security plug-in: adds the security command class to the node
    /// information, keeps the security manager and the store of the command classes each node
    /// supports securely (kept per port in the host's StorageCustomHAL setting), answers nonce gets
    /// and adds the test schema and encrypt/decrypt windows to the host.
    /// </summary>
    public class EntryPointHAL : BaseEntryPointHAL
    {
        /// <summary>
        /// Entry count of the custom store; the backing buffer gets 30 bytes for each, 50 × 30 =
        /// 1500 bytes.
        /// </summary>
        private const uint CUSTOM_STORE_CLASSES = 50;
        private const byte COMMAND_CLASS_SECURITY = 0x98;

        private SecurityManager mSecurityManager;
        private CommandClassesStore mCustomCommandClassesStore;
        /// <summary>
        /// Backing bytes for the custom store; the store's offsets index straight into this array.
        /// </summary>
        private byte[] mCustomStorage;
        /// <summary>
        /// Null when the entry assembly has no suitable settings class, which switches both
        /// settings to the in-memory fields.
        /// </summary>
        private ApplicationSettingsBase mHostSettings;

        public EntryPointHAL()
        {
        }

        public SecurityManager SecurityManager
        {
            get { return mSecurityManager; }
        }

        public CommandClassesStore CustomCommandClassesStore
        {
            get { return mCustomCommandClassesStore; }
        }

        public override void Initialize(IController connectedDevice, string portName, LogManager logManager, ExceptionManager exceptionManager, XmlDataManager xmlDataManager, CustomLoader customLoader)
        {
            // Must run first, since every GetHostSetting and SetHostSetting call below depends on
            // it.
            mHostSettings = FindHostSettings();
            byte[] networkKey = GetHostSetting("NetworkKey");
            // A key of the wrong length is replaced outright, and the new key is logged in hex.
            if (networkKey == null || networkKey.Length != 16)
            {
                networkKey = new byte[16];
                RandomNumberGenerator.Create().GetBytes(networkKey);
                SetHostSetting("NetworkKey", networkKey);
                logManager.LogMessage("Security: new network key " + Framework.Tools.GetHex(networkKey));
            }

            // The buffer is allocated at full size before the per-port data is read into it, since
            // the store later reads anywhere up to its end.
            mCustomStorage = new byte[CUSTOM_STORE_CLASSES * 30];
            StoragePerPort.GetData(GetHostSetting("StorageCustomHAL"), portName, ref mCustomStorage);
            mCustomCommandClassesStore = new CommandClassesStore(connectedDevice, true, 0, CUSTOM_STORE_CLASSES);
            // The storage handlers are attached before Load, so the load reads from the buffer
            // just filled.
            mCustomCommandClassesStore.GetExternalStorageBuffer += OnGetExternalStorageBuffer;
            mCustomCommandClassesStore.PutExternalStorageBuffer += OnPutExternalStorageBuffer;
            mCustomCommandClassesStore.Load();

            mSecurityManager = new SecurityManager(this, logManager, networkKey, mCustomCommandClassesStore);
            // Removing before adding keeps a single subscription if Initialize runs again on the
            // same instance.
            OnProcessApplicationCommandHandler -= OnApplicationCommand;
            OnProcessApplicationCommandHandler += OnApplicationCommand;

            base.Initialize(connectedDevice, portName, logManager, exceptionManager, xmlDataManager, customLoader);
        }

        /// <summary>
        /// The node information of the PC controller with the security command class added.
        /// </summary>
        protected override void SetNodeInformationInternal(IController controller)
        {
            Xml.Application.GenericDevice gdStaticController = mXmlDataManager.FindGenericDevice("GENERIC_TYPE_STATIC_CONTROLLER");
            Xml.Application.SpecificDevice spPc_Controller = mXmlDataManager.FindSpecificDevice(gdStaticController, "SPECIFIC_TYPE_PC_CONTROLLER");
            // When the PC controller specific type is not found, the node information is left as
            // it was.
            if (spPc_Controller != null)
            {
                controller.SetNodeInformation(true, gdStaticController.KeyId, spPc_Controller.KeyId, new byte[] {
                    mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_CONTROLLER_REPLICATION"),
                    mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_BASIC"),
                    mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_VERSION"),
                    mXmlDataManager.GetCommandClassKey("COMMAND_CLASS_SECURITY"),
                });
            }
        }

        private void OnApplicationCommand(DeviceAppCommandHandlerEventArgs args)
        {
            // Only a nonce get in the security class is answered, and the report goes back to the
            // sending node; other commands are left alone here.
            if (args.CommandClassKey == COMMAND_CLASS_SECURITY && args.CommandKey == SecurityManager.SECURITY_NONCE_GET)
            {
                mSecurityManager.SendNonceReport(args.SourceNodeId);
            }
        }

        /// <summary>
        /// Adds the security test schema and encrypt/decrypt windows to the host's menu.
        /// </summary>
        public override void InjectUIControl(ToolStripMenuItem menuBar, DockPanel parentPanel)
        {
            ToolStripMenuItem testSchemaItem = new ToolStripMenuItem("Security Test Schema");
            // Each click builds a fresh form, actions and dispatcher; closing unbinds them and
            // saves the plug-in settings so test schema choices persist.
            testSchemaItem.Click += delegate
            {
                SecurityTestSchemaForm form = new SecurityTestSchemaForm();
                SecurityTestSchemaFormActions actions = new SecurityTestSchemaFormActions(mSecurityManager);
                SecurityTestSchemaFormDispatcher dispatcher = new SecurityTestSchemaFormDispatcher();
                dispatcher.Bind(form, actions);
                form.FormClosed += delegate
                {
                    dispatcher.Drop(form, actions);
                    Properties.Settings.Default.Save();
                };
                form.Show(parentPanel);
            };
            ToolStripMenuItem encryptDecryptItem = new ToolStripMenuItem("Encrypt/Decrypt");
            encryptDecryptItem.Click += delegate
            {
                EncryptDecryptForm form = new EncryptDecryptForm();
                EncryptDecryptFormActions actions = new EncryptDecryptFormActions(form, mSecurityManager);
                EncryptDecryptFormDispatcher dispatcher = new EncryptDecryptFormDispatcher();
                dispatcher.Bind(form, actions);
                // The encrypt/decrypt window only unbinds on close and saves no settings.
                form.FormClosed += delegate { dispatcher.Drop(form, actions); };
                form.Show(parentPanel);
            };
            menuBar.DropDownItems.Add(testSchemaItem);
            menuBar.DropDownItems.Add(encryptDecryptItem);
            // A docked window gets no FormClosed when the host's window closes.
            parentPanel.FindForm().FormClosed += delegate { Properties.Settings.Default.Save(); };
        }

        /// <summary>
        /// Busy while a secure send waits for its nonce.
        /// </summary>
        public override bool IsBusy
        {
            // Reports not busy before Initialize, while the manager is still null, and busy in any
            // state other than Idle.
            get { return mSecurityManager != null && mSecurityManager.CurrentState != States.Idle; }
        }

        /// <summary>
        /// Controller reset: the nodes are gone, so is what they supported securely.
        /// </summary>
        public override void CustomReset()
        {
            // Does nothing before Initialize has created the store.
            if (mCustomCommandClassesStore != null)
            {
                mCustomCommandClassesStore.ClearEEPROMData();
            }
        }

        private byte[] OnGetExternalStorageBuffer(uint offset, byte length)
        {
            byte[] buffer = new byte[length];
            // offset plus length must stay within the 1500-byte buffer, or Array.Copy throws.
            Array.Copy(mCustomStorage, offset, buffer, 0, length);
            return buffer;
        }

        private void OnPutExternalStorageBuffer(uint offset, byte[] buffer, uint length)
        {
            Array.Copy(buffer, 0, mCustomStorage, offset, length);
            // Every write stores the whole buffer again under this port, and with host settings
            // each write also saves them to disk.
            SetHostSetting("StorageCustomHAL", StoragePerPort.StoreData(GetHostSetting("StorageCustomHAL"), mPortName, mCustomStorage));
        }

        /// <summary>
        /// The host program's settings (the ones with the NetworkKey and StorageCustomHAL
        /// settings); null when the host has none, then both are kept for this run only.
        /// </summary>
        private static ApplicationSettingsBase FindHostSettings()
        {
            // The entry assembly can be null, for example under an unmanaged host, which leads to
            // the in-memory fallback.
            Assembly host = Assembly.GetEntryAssembly();
            if (host != null)
            {
                foreach (Type type in host.GetTypes())
                {
                    PropertyInfo defaultProperty = type.GetProperty("Default", BindingFlags.Public | BindingFlags.Static);
                    // Returns the Default of the first ApplicationSettingsBase subclass that has a
                    // public static Default and a NetworkKey property.
                    if (type.IsSubclassOf(typeof(ApplicationSettingsBase)) && defaultProperty != null && type.GetProperty("NetworkKey") != null)
                    {
                        return (ApplicationSettingsBase)defaultProperty.GetValue(null, null);
                    }
                }
            }
            return null;
        }

        private byte[] mOwnNetworkKey;
        private byte[] mOwnStorage;

        private byte[] GetHostSetting(string name)
        {
            if (mHostSettings != null)
                return (byte[])mHostSettings[name];
            // Any name other than NetworkKey maps to the storage field.
            return name == "NetworkKey" ? mOwnNetworkKey : mOwnStorage;
        }

        private void SetHostSetting(string name, byte[] value)
        {
            if (mHostSettings != null)
            {
                // Host settings are saved to disk on every set.
                mHostSettings[name] = value;
                mHostSettings.Save();
            }
            else if (name == "NetworkKey")
                mOwnNetworkKey = value;
            else
                mOwnStorage = value;
        }
    }
}
