using System.Collections.Generic;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Parsers;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A Z-Wave controller module on a serial port. Network functions block until the module's
    /// final callback (or their timeout) and return what it reported; the IDeviceInfo results are
    /// null when no node took part.
    /// </summary>
    public interface IController
    {
        /// <summary>
        /// Application commands received from nodes.
        /// </summary>
        event DeviceAppCommandHandlerEventHandler ApplicationCommandHandlerEvent;

        event LearnModeStatusChangedEventHandler LearnModeStatusChanged;

        /// <summary>
        /// Node id of the controller in its network.
        /// </summary>
        byte Id { get; }

        ConnectionStatuses ConnectionStatus { get; }

        /// <summary>
        /// Name of the serial port the controller was opened on.
        /// </summary>
        string SerialPort { get; }

        void Open(string serialPort);

        void Close();

        VersionInfo Version { get; }

        IControllerMemory Memory { get; }

        /// <summary>
        /// Per-node supported command classes, kept in the controller's memory.
        /// </summary>
        CommandClassesStore CommandClassesStore { get; }

        /// <summary>
        /// Per-node Z-Wave Plus role types, kept like the command classes (role type stored as the
        /// class byte).
        /// </summary>
        CommandClassesStore RoleTypesStore { get; }

        VersionInfo GetVersion();

        List<byte> GetNodeIds();

        IDeviceInfo GetProtocolInfo(byte nodeId, bool checkIfVirtual);

        IDeviceInfo RequestNodeInfo(byte nodeId);

        void SetNodeInformation(bool isListening, byte generic, byte specific, byte[] commandClasses);

        /// <summary>
        /// Runs an action on the session layer without waiting for it.
        /// </summary>
        void ExecuteActionAsync(ActionBase action);

        /// <summary>
        /// Mask matching the application command frame of nodeId carrying expectCmdClass/expectCmd.
        /// </summary>
        ByteIndex[] CreateACHandler(byte nodeId, byte expectCmdClass, byte expectCmd);

        /// <summary>
        /// The application command (class, command, parameters) of an application command frame
        /// matched by a CreateACHandler mask.
        /// </summary>
        byte[] GetACHandlerData(byte[] frame);

        TransmitStatuses SendDataMeta(byte nodeId, byte[] data, TransmitOptions txOptions);

        TransmitStatuses SendDataMulti(List<byte> nodeIds, byte[] data, TransmitOptions txOptions);

        /// <summary>
        /// Stops the running network function of that function id (add/remove node, create new
        /// primary, controller change, learn mode).
        /// </summary>
        void StopRequest(byte commandType);

        IDeviceInfo AddNodeToNetwork();

        IDeviceInfo AddNodeToNetworkWide();

        void NodeAddedProtocolDone();

        IDeviceInfo RemoveNodeFromNetwork();

        IDeviceInfo ControllerChange(ControllerChangeMode mode);

        IDeviceInfo CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode);

        LearnMode SetLearnMode(bool learnMode);

        void SetDefault();

        void RequestNetworkUpdate();

        void ReplicationReceiveComplete();

        void AssignReturnRoute(byte sourceNodeId, byte destinationNodeId);

        void DeleteReturnRoute(byte nodeId);

        bool IsFailedNode(byte nodeId);

        FailedNodeStatus RemoveFailedNodeID(byte nodeId);

        IDeviceInfo ReplaceFailedNode(byte nodeId);

        void EnableSUC(bool enable, byte capabilities);

        void SetSelfAsSUC(bool sucState, byte capabilities);

        SetSucReturnValue SetSUCNodeID(byte nodeId, bool sucState, TransmitOptions txOptions, byte capabilities);
    }
}
