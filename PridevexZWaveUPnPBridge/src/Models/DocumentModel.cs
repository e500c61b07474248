using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Pridevex.ZWave.Logging;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.UPnPBridge.Interfaces;
using Pridevex.ZWave.UPnPBridge.UTools;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;
using Pridevex.ZWave.ZWaveHAL;

namespace Pridevex.ZWave.UPnPBridge.Models
{
    /// <summary>
    /// DocumentModel encapsulates all data that can be saved and retrieved in a document file.
    /// </summary>
    public class DocumentModel
    {
        private BindingContext mContext;

        // Stores all data about associative groups and associations.
        private ThreadedBindingList<IDeviceInfo> mDevices;
        private CurrencyManager mDevicesCurrencyManager;
        /// <summary>
        /// The associative devices list holds the same item type as the main devices list but is a
        /// separate list with its own selection.
        /// </summary>
        private ThreadedBindingList<IDeviceInfo> mAssociativeDevices;
        private CurrencyManager mAssociativeDevicesCurrencyManager;
        private ThreadedBindingList<AssociativeGroup> mAssociativeGroups;
        private CurrencyManager mAssociativeGroupsCurrencyManager;

        // Stores all data about bridged devices. 
        private BindingList<BridgedDevice> mBridgedDevices;
        private CurrencyManager mBridgedDevicesCurrencyManager;

        // Stores all data about controllers.
        private BindingList<IBridgeController> mControllers;

        // Stores all data about upnp devices.
        private BindingList<ZWaveUPnPDevice> mUpnpDevices;
        private CurrencyManager mUpnpDevicesCurrencyManager;

        // Stores all data about binary light devices.
        private BindingList<ZWaveUPnPBinaryLightDevice> mUpnpBinaryLightDevices;
        private CurrencyManager mUpnpBinaryLightDevicesCurrencyManager;

        // Stores all data about media renderer devices.
        private BindingList<ZWaveUPnPMediaRendererDevice> mUPnPMediaRendererDevices;
        private CurrencyManager mUPnPMediaRendererDevicesCurrencyManager;

        /// <summary>
        /// Document model state changed event. 
        /// </summary>
        public event EventHandler<System.EventArgs> DocumentModelStateChanged;

        /// <summary>
        /// Controller is changeing event.
        /// </summary>
        public event EventHandler<System.EventArgs> ControllerChanging;

        /// <summary>
        /// Reserved external storage memory for C/CPP applications.
        /// </summary>
        private byte[] mExternalCommandClassesStorage = new byte[2000];

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">UI binding context.</param>
        public DocumentModel(BindingContext context)
        {
            mDevices = new ThreadedBindingList<IDeviceInfo>();
            mAssociativeDevices = new ThreadedBindingList<IDeviceInfo>();
            mAssociativeGroups = new ThreadedBindingList<AssociativeGroup>();
            mBridgedDevices = new BindingList<BridgedDevice>();
            mControllers = new BindingList<IBridgeController>();
            mUpnpBinaryLightDevices = new BindingList<ZWaveUPnPBinaryLightDevice>();
            mUpnpDevices = new BindingList<ZWaveUPnPDevice>();
            mUPnPMediaRendererDevices = new BindingList<ZWaveUPnPMediaRendererDevice>();


            // With a null context every currency manager stays null, so the Current* properties
            // throw instead of returning null; only the lists are usable.
            if (context != null)
            {
                mContext = context;

                // Init associative currency managers
                mAssociativeDevicesCurrencyManager = (CurrencyManager)context[mAssociativeDevices];
                mAssociativeGroupsCurrencyManager = (CurrencyManager)context[mAssociativeGroups];

                // Init devices currency managers
                mDevicesCurrencyManager = (CurrencyManager)context[mDevices];

                // Init bridged devices currency manager
                mBridgedDevicesCurrencyManager = (CurrencyManager)context[mBridgedDevices];

                // Init upnp devices currency manager
                mUpnpBinaryLightDevicesCurrencyManager = (CurrencyManager)context[mUpnpBinaryLightDevices];
                mUpnpDevicesCurrencyManager = (CurrencyManager)context[mUpnpDevices];
                mUPnPMediaRendererDevicesCurrencyManager = (CurrencyManager)context[mUPnPMediaRendererDevices];
            }
        }

        /// <summary>
        /// Raises DocumentModelStateChanged event to update UI.
        /// </summary>
        public void SetDocumentModelStateChanged()
        {
            // With no subscribers the event field is null, so raising it without this check would
            // throw.
            if (DocumentModelStateChanged != null)
                DocumentModelStateChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// List of devices
        /// </summary>
        public ThreadedBindingList<IDeviceInfo> Devices
        {
            get { return mDevices; }
            set { mDevices = value; }
        }

        /// <summary>
        /// Currency manager for the devices list
        /// </summary>
        public CurrencyManager DevicesCurrencyManager
        {
            get { return mDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected device
        /// </summary>
        public IDeviceInfo CurrentDevice
        {
            // Position is -1 when the list is empty or nothing is selected; that case maps to null
            // rather than reading Current.
            get { return (mDevicesCurrencyManager.Position == -1) ? null : (IDeviceInfo)mDevicesCurrencyManager.Current; }
        }



        /// <summary>
        /// List of associative devices
        /// </summary>
        public ThreadedBindingList<IDeviceInfo> AssociativeDevices
        {
            get { return mAssociativeDevices; }
            set { mAssociativeDevices = value; }
        }

        /// <summary>
        /// Currency manager for the associative devices list
        /// </summary>
        public CurrencyManager AssociativeDevicesCurrencyManager
        {
            get { return mAssociativeDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected associative device
        /// </summary>
        public IDeviceInfo CurrentAssociativeDevice
        {
            get { return (mAssociativeDevicesCurrencyManager.Position == -1) ? null : (IDeviceInfo)mAssociativeDevicesCurrencyManager.Current; }
        }



        /// <summary>
        /// List of associative groups
        /// </summary>
        public ThreadedBindingList<AssociativeGroup> AssociativeGroups
        {
            get { return mAssociativeGroups; }
            set { mAssociativeGroups = value; }
        }

        /// <summary>
        /// Currency manager for the associative groups list
        /// </summary>
        public CurrencyManager AssociativeGroupsCurrencyManager
        {
            get { return mAssociativeGroupsCurrencyManager; }
        }

        /// <summary>
        /// Currently selected associative group
        /// </summary>
        public AssociativeGroup CurrentAssociativeGroup
        {
            get { return (mAssociativeGroupsCurrencyManager.Position == -1) ? null : (AssociativeGroup)mAssociativeGroupsCurrencyManager.Current; }
        }


        /// <summary>
        /// List of bridged devices
        /// </summary>
        public BindingList<BridgedDevice> BridgedDevices
        {
            get { return mBridgedDevices; }
            set { mBridgedDevices = value; }
        }

        /// <summary>
        /// Currency manager for the bridged devices list
        /// </summary>
        public CurrencyManager BridgedDevicesCurrencyManager
        {
            get { return mBridgedDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected bridged device
        /// </summary>
        public BridgedDevice CurrentBridgedDevice
        {
            get { return (mBridgedDevicesCurrencyManager.Position == -1) ? null : (BridgedDevice)mBridgedDevicesCurrencyManager.Current; }
        }


        /// <summary>
        /// List of controllers
        /// </summary>
        public BindingList<IBridgeController> Controllers
        {
            get { return mControllers; }
        }

        /// <summary>
        /// Active controller. Returns null if not controllers are available
        /// </summary>
        public IBridgeController Controller
        {
            // The first entry in the controllers list is treated as the active one; an empty list
            // gives null.
            get { return (mControllers.Count == 0) ? null : mControllers[0]; }
        }


        /// <summary>
        /// Removes devices from the list based on Id.
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        internal void RemoveDevice(byte deviceId)
        {
            // Locks on the devices list instance itself, so other code must lock the same object
            // to stay in step with this removal.
            lock (mDevices)
            {
                IDeviceInfo device = null;
                // The scan does not stop at the first hit, so with duplicate ids the last matching
                // device is the one removed.
                foreach (IDeviceInfo d in mDevices)
                {
                    if (d.Id == deviceId)
                        device = d;
                }

                if (device != null)
                    mDevices.Remove(device);
            }
        }


        /// <summary>
        /// Removes devices from the associative list based on id
        /// </summary>
        /// <param name="deviceId">Id of device to be removed</param>
        internal void RemoveAssociativeDevice(byte deviceId)
        {
            // Locks on mDevices, not on the associative list it edits, so it serialises with
            // RemoveDevice rather than with other users of mAssociativeDevices.
            lock (mDevices)
            {
                IDeviceInfo device = null;
                foreach (IDeviceInfo d in mAssociativeDevices)
                {
                    if (d.Id == deviceId)
                        device = d;
                }

                if (device != null)
                    mAssociativeDevices.Remove(device);
            }
        }


        /// <summary>
        /// Creates new AssociativeGroup object
        /// </summary>
        /// <returns>Empty AssociativeGroup object</returns>
        public AssociativeGroup CreateAssociativeGroup()
        {
            // The group gets the stored binding context, which is null when the model was built
            // without one.
            return new AssociativeGroup(mContext);
        }

        /// <summary>Memory for external C/CPP implementation</summary>
        public byte[] ExternalCommandClassesStorage
        {
            get { return mExternalCommandClassesStorage; }
            set { mExternalCommandClassesStorage = value; }
        }

        /// <summary>
        /// External storage put method.
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="buffer">Stored values</param>
        /// <param name="length">Length</param>
        public void CommandClassesStore_PutExternalStorageBuffer(UInt32 offset, byte[] buffer, UInt32 length)
        {
            // Copies buffer[0..length) into storage starting at offset. For example, offset 10 and
            // length 4 fill storage[10..13] from buffer[0..3]. offset + length is unsigned, so a
            // sum past UInt32.MaxValue wraps and the loop does not run; an index past the array
            // end throws.
            for (UInt32 i = offset; i < offset + length; i++)
            {
                ExternalCommandClassesStorage[i] = buffer[i - offset];
            }
        }

        /// <summary>
        /// External storage get method.
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="length">Length</param>
        /// <returns>Returned values</returns>
        public byte[] CommandClassesStore_GetExternalStorageBuffer(UInt32 offset, byte length)
        {
            // length is a byte, so at most 255 bytes come back per call; a length of 0 returns an
            // empty array.
            byte[] buffer = new byte[length];
            // Reads storage[offset..offset+length) into buffer[0..length). For example, offset 100
            // and length 3 return storage[100], [101] and [102].
            for (UInt32 i = offset; i < offset + length; i++)
            {
                buffer[i - offset] = ExternalCommandClassesStorage[i];
            }
            return buffer;
        }

        /// <summary>
        /// List of UPnP
        /// </summary>
        public BindingList<ZWaveUPnPDevice> UpnpDevices
        {
            get { return mUpnpDevices; }
            set { mUpnpDevices = value; }
        }

        /// <summary>
        /// Currency manager for the UPnP devices list
        /// </summary>
        public CurrencyManager UpnpDevicesCurrencyManager
        {
            get { return mUpnpDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected UPnP device
        /// </summary>
        public ZWaveUPnPDevice CurrentUpnpDevice
        {
            get { return (mUpnpDevicesCurrencyManager.Position == -1) ? null : (ZWaveUPnPDevice)mUpnpDevicesCurrencyManager.Current; }
        }


        /// <summary>
        /// List of UPnP
        /// </summary>
        public BindingList<ZWaveUPnPBinaryLightDevice> UpnpBinaryLightDevices
        {
            get { return mUpnpBinaryLightDevices; }
            set { mUpnpBinaryLightDevices = value; }
        }

        /// <summary>
        /// Currency manager for the UPnP binary light devices list
        /// </summary>
        public CurrencyManager UpnpBinaryLightDevicesCurrencyManager
        {
            get { return mUpnpBinaryLightDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected UPnP device
        /// </summary>
        public ZWaveUPnPBinaryLightDevice CurrentUpnpBinaryLightDevice
        {
            get { return (mUpnpBinaryLightDevicesCurrencyManager.Position == -1) ? null : (ZWaveUPnPBinaryLightDevice)mUpnpBinaryLightDevicesCurrencyManager.Current; }
        }


        /// <summary>
        /// List of UPnP
        /// </summary>
        public BindingList<ZWaveUPnPMediaRendererDevice> UPnPMediaRendererDevices
        {
            get { return mUPnPMediaRendererDevices; }
            set { mUPnPMediaRendererDevices = value; }
        }

        /// <summary>
        /// Currency manager for the UPnP media renderer devices list
        /// </summary>
        public CurrencyManager UPnPMediaRendererDevicesCurrencyManager
        {
            get { return mUPnPMediaRendererDevicesCurrencyManager; }
        }

        /// <summary>
        /// Currently selected UPnP device
        /// </summary>
        public ZWaveUPnPMediaRendererDevice CurrentUPnPMediaRendererDevice
        {
            get { return (mUPnPMediaRendererDevicesCurrencyManager.Position == -1) ? null : (ZWaveUPnPMediaRendererDevice)mUPnPMediaRendererDevicesCurrencyManager.Current; }
        }
    }
}
