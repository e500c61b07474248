/*
 * Pairs a Z-Wave node id with the UPnP device hosted for it. The name, type, UDN and location are
 * read from that device on each access, so they show whatever is assigned to it later, such as the
 * Location set by UPnPDeviceHost.Add.
 */
using Pridevex.ZWave.UPnPBridge.UPnPClasses;

namespace Pridevex.ZWave.UPnPBridge.UTools
{
    /// <summary>
    /// A Z-Wave node the bridge hosts as a UPnP device.
    /// </summary>
    public class BridgedDevice
    {
        /// <summary>
        /// A byte, so node ids run from 0 to 255.
        /// </summary>
        private byte mNodeId;
        private ZWaveUPnPDevice mDevice;

        public BridgedDevice(byte nodeId, ZWaveUPnPDevice device)
        {
            mNodeId = nodeId;
            mDevice = device;
        }

        public byte NodeId
        {
            get { return mNodeId; }
        }

        public ZWaveUPnPDevice Device
        {
            get { return mDevice; }
        }

        public string FriendlyName
        {
            get { return mDevice.FriendlyName; }
        }

        public string DeviceType
        {
            get { return mDevice.DeviceType; }
        }

        public string UDN
        {
            get { return mDevice.UDN; }
        }

        public string Location
        {
            get { return mDevice.Location; }
        }
    }
}
