using System.Collections.Generic;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A bridge controller: a controller that also hosts virtual slave nodes.
    /// </summary>
    public interface IBridgeController : IController
    {
        /// <summary>
        /// Virtual nodes of the bridge (ZW_GET_VIRTUAL_NODES).
        /// </summary>
        List<byte> GetVirtualNodes();

        /// <summary>
        /// Node information of a virtual node (SERIAL_API_SLAVE_NODE_INFO).
        /// </summary>
        void SetSlaveNodeInformation(byte nodeId, bool isListening, byte generic, byte specific, byte[] commandClasses);

        /// <summary>
        /// Sends data from one of the bridge's nodes (ZW_SEND_DATA_BRIDGE).
        /// </summary>
        TransmitStatuses SendDataBridge(byte sourceNodeId, byte destinationNodeId, byte[] data, TransmitOptions txOptions);
    }
}
