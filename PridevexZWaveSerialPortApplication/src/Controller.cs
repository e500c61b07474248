/*
 * Drives a controller module through a serial session layer. Open reads the module in a fixed
 * order (version, ids, node list) and then loads the two command class stores, which sets the
 * cached node id, home id and capabilities that other members use. Requests block in the session
 * layer until its callback predicate returns true or the timeout passes. Unsolicited frames come
 * back on the session layer's thread. Application command frames become
 * ApplicationCommandHandlerEvent. Each controller update is both stored for a waiting
 * RequestNodeInfo and raised as ControllerUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.NetworkManagement;
using Pridevex.ZWave.Parsers;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Controller (static, bridge or portable library) driven through the serial interface.
    /// Network functions block until the module's final callback or their timeout.
    /// </summary>
    public partial class Controller : Device, IBridgeController
    {
        // Callback statuses of add/remove node, create new primary and controller change.
        private const byte NodeStatusAddingSlave = 0x03;
        /// <summary>
        /// AddingController parses the reported node with IsSlaveApi false. ProtocolDone and Done
        /// end the wait of a node function with its node. Failed ends it with null.
        /// </summary>
        private const byte NodeStatusAddingController = 0x04;
        private const byte NodeStatusProtocolDone = 0x05;
        private const byte NodeStatusDone = 0x06;
        private const byte NodeStatusFailed = 0x07;

        /// <summary>
        /// The mode byte is ORed with the option bits. ModeNodeAny | OptionHighPower gives 0x81,
        /// and with OptionNetworkWide it gives 0xC1.
        /// </summary>
        private const byte ModeNodeAny = 0x01;
        private const byte ModeStop = 0x05;
        private const byte OptionHighPower = 0x80;
        private const byte OptionNetworkWide = 0x40;

        /// <summary>
        /// A bit of rxStatus. When it is set, a received command is flagged as broadcast.
        /// </summary>
        private const byte RxStatusBroadcast = 0x02;
        /// <summary>
        /// 29 mask bytes of 8 bits each cover node ids 1 to 232. GetVirtualNodes reads no more than
        /// this.
        /// </summary>
        private const byte NodeMaskLength = 29;

        // Command classes table, then role types table, in the module's application memory (or
        // the external storage), 30 bytes per entry: both fit in 2000 bytes.
        private const uint CommandClassesStoreStart = 0;
        /// <summary>
        /// 50 command class entries at 30 bytes each end at byte 1500, where the role types table
        /// starts. Its 16 entries end at byte 1980.
        /// </summary>
        private const uint CommandClassesStoreCount = 50;
        private const uint RoleTypesStoreStart = 1500;
        private const uint RoleTypesStoreCount = 16;

        /// <summary>
        /// The same session object the base class receives. The ExecuteRequest and CancelRequest
        /// calls go through this field.
        /// </summary>
        private readonly SessionLayer mSerialSessionLayer;
        private readonly ControllerMemory mMemory;
        private readonly CommandClassesStore mCommandClassesStore;
        private readonly CommandClassesStore mRoleTypesStore;
        /// <summary>
        /// Set to Connected only after Open finishes every read, and to Disconnected by Close or a
        /// failed Open. OnExceptionReceived sets it to CommunicationError.
        /// </summary>
        private ConnectionStatuses mConnectionStatus = ConnectionStatuses.Disconnected;
        private string mSerialPort;
        /// <summary>
        /// Stays zero until GetControllerId has run. Used as the destination of non-bridge commands
        /// and to spot the controller itself in SetSUCNodeID.
        /// </summary>
        private byte mId;
        private uint mHomeId;
        private byte mCapabilities;
        /// <summary>
        /// Used for inclusion, exclusion, learn mode, reset and the other network functions, which
        /// wait for a person or the network.
        /// </summary>
        private int mNetworkManagementTimeoutMs = 60000;

        /// <summary>
        /// Lets only one RequestNodeInfo at a time wait on the shared signal and update slot. The
        /// frame handler writes both without taking this lock.
        /// </summary>
        private readonly object mNodeInfoLock = new object();
        /// <summary>
        /// Auto-reset, so each controller update wakes at most one wait.
        /// </summary>
        private readonly AutoResetEvent mNodeInfoSignal = new AutoResetEvent(false);
        private byte[] mNodeInfoUpdate;

        public event DeviceAppCommandHandlerEventHandler ApplicationCommandHandlerEvent;

        public event LearnModeStatusChangedEventHandler LearnModeStatusChanged;

        /// <summary>Node information frames (ZW_APPLICATION_UPDATE) from the network.</summary>
        public event ControllerUpdatedEventHandler ControllerUpdated;

        /// <summary>
        /// The stores are only built here. They hold nothing until Open calls Load.
        /// </summary>
        internal Controller(SessionLayer sessionLayer, bool useExternalStorage)
            : base(sessionLayer)
        {
            mSerialSessionLayer = sessionLayer;
            mMemory = new ControllerMemory(this);
            mCommandClassesStore = new CommandClassesStore(this, useExternalStorage, CommandClassesStoreStart, CommandClassesStoreCount);
            mRoleTypesStore = new CommandClassesStore(this, useExternalStorage, RoleTypesStoreStart, RoleTypesStoreCount);
            // Subscribed once for the controller's lifetime. Close does not unsubscribe.
            mSerialSessionLayer.UnsolicitedFrameReceived += OnUnsolicitedFrameReceived;
            mSerialSessionLayer.ExceptionReceived += OnExceptionReceived;
            // When the port is not yet open, SerialPort stays null until Open.
            if (mSerialSessionLayer.IsOpen)
            {
                mSerialPort = mSerialSessionLayer.PortName;
            }
        }

        public byte Id
        {
            // Holds the value from the last GetControllerId.
            get { return mId; }
        }

        public uint HomeId
        {
            // Big-endian home id from the last GetControllerId.
            get { return mHomeId; }
        }

        /// <summary>Capabilities byte of SERIAL_API_GET_INIT_DATA (bit 0 slave API, 2 secondary, 3 SUC).</summary>
        public byte Capabilities
        {
            // Holds the value from the last GetNodeIds call.
            get { return mCapabilities; }
        }

        public ConnectionStatuses ConnectionStatus
        {
            get { return mConnectionStatus; }
        }

        public string SerialPort
        {
            get { return mSerialPort; }
        }

        public IControllerMemory Memory
        {
            get { return mMemory; }
        }

        public CommandClassesStore CommandClassesStore
        {
            get { return mCommandClassesStore; }
        }

        public CommandClassesStore RoleTypesStore
        {
            get { return mRoleTypesStore; }
        }

        /// <summary>
        /// Opens the port (again, after an error) and reads the module: version, supported
        /// functions, node id and home id, then loads the command class and role type stores.
        /// </summary>
        public void Open(string serialPort)
        {
            LogTopSession();
            try
            {
                // The port is reopened only when it is closed or a different name is given.
                // Calling Open again on the same open port just rereads the module.
                if (!mSerialSessionLayer.IsOpen || mSerialSessionLayer.PortName != serialPort)
                {
                    mSerialSessionLayer.Open(serialPort);
                }
                mSerialPort = serialPort;
                // Version is read first because GetProtocolInfo checks Version.Library.
                // GetControllerId fills mId, which later requests use.
                GetVersion();
                GetControllerId();
                GetNodeIds();
                mCommandClassesStore.Load();
                mRoleTypesStore.Load();
                // Reached only when every read and both store loads succeeded.
                mConnectionStatus = ConnectionStatuses.Connected;
            }
            catch (Exception)
            {
                // Any failure closes the port and rethrows, so the status never stays Connected
                // after a failed Open.
                mSerialSessionLayer.Close();
                mConnectionStatus = ConnectionStatuses.Disconnected;
                throw;
            }
        }

        public void Close()
        {
            mSerialSessionLayer.Close();
            mConnectionStatus = ConnectionStatuses.Disconnected;
        }

        private void OnExceptionReceived(object sender, ExceptionReceivedEventArgs e)
        {
            // Only transport errors change the status. It stays CommunicationError until Open
            // succeeds or Close is called.
            if (e.InnerException is TransportLayerException)
            {
                mConnectionStatus = ConnectionStatuses.CommunicationError;
            }
        }

        /// <summary>MEMORY_GET_ID: home id and the controller's node id.</summary>
        public byte GetControllerId()
        {
            byte[] answer = Request((byte)CommandTypes.CmdMemoryGetId, new byte[0]);
            // Four home id bytes and the node id are needed.
            if (answer.Length < 5)
            {
                throw new InvalidResponseSerialApiException();
            }
            // Big-endian: bytes C0 1A 2B 3C give home id 0xC01A2B3C. The uint cast keeps the top
            // bit when the first byte is 0x80 or more.
            mHomeId = (uint)((answer[0] << 24) | (answer[1] << 16) | (answer[2] << 8) | answer[3]);
            mId = answer[4];
            return mId;
        }

        /// <summary>SERIAL_API_GET_INIT_DATA: the nodes of the network, the controller included.</summary>
        public List<byte> GetNodeIds()
        {
            byte[] answer = Request((byte)CommandTypes.CmdSerialApiGetInitData, new byte[0]);
            // answer[2] is the mask length, and the frame must hold that many bytes from index 3
            // on.
            if (answer.Length < 3 || answer.Length < 3 + answer[2])
            {
                throw new InvalidResponseSerialApiException();
            }
            // This byte is cached here, so Capabilities stays stale until GetNodeIds runs (Open
            // calls it).
            mCapabilities = answer[1];
            return NodeIdsFromMask(answer, 3, answer[2]);
        }

        /// <summary>
        /// Bit i (low bit first) of byte i/8 maps to node id i+1. Mask bytes 05 01 give nodes 1, 3
        /// and 9. The caller must make sure data holds offset+length bytes.
        /// </summary>
        private static List<byte> NodeIdsFromMask(byte[] data, int offset, int length)
        {
            List<byte> nodeIds = new List<byte>();
            for (int i = 0; i < length * 8; i++)
            {
                if ((data[offset + i / 8] & (1 << (i % 8))) != 0)
                {
                    nodeIds.Add((byte)(i + 1));
                }
            }
            return nodeIds;
        }

        /// <summary>
        /// ZW_GET_NODE_PROTOCOL_INFO. A node the controller does not know comes back with all
        /// fields zero. With checkIfVirtual, a virtual node of the bridge gets Type "Virtual".
        /// </summary>
        public IDeviceInfo GetProtocolInfo(byte nodeId, bool checkIfVirtual)
        {
            LogTopSession();
            byte[] answer = Request((byte)CommandTypes.CmdZWaveGetNodeProtocolInfo, new byte[] { nodeId });
            // Capability, security, reserved, basic, generic and specific are read in that order.
            if (answer.Length < 6)
            {
                throw new InvalidResponseSerialApiException();
            }
            DeviceInfo device = new DeviceInfo(nodeId);
            device.Capability = answer[0];
            device.Security = answer[1];
            device.Reserved = answer[2];
            device.Basic = answer[3];
            device.Generic = answer[4];
            device.Specific = answer[5];
            // The command classes come from the local store, not from the module.
            device.SupportedCommandClasses = mCommandClassesStore.CmdClasses(nodeId);
            // The virtual check is skipped until a version has been read. When it runs, it costs
            // an extra GetVirtualNodes request.
            if (checkIfVirtual && Version != null && Version.Library == LibraryModes.Bridge
                && GetVirtualNodes().Contains(nodeId))
            {
                device.Type = "Virtual";
            }
            return device;
        }

        /// <summary>
        /// ZW_REQUEST_NODE_INFO and the node information frame that answers it; null when the
        /// node did not answer.
        /// </summary>
        public IDeviceInfo RequestNodeInfo(byte nodeId)
        {
            LogTopSession();
            lock (mNodeInfoLock)
            {
                // Clearing the slot and the signal before sending keeps an earlier update from
                // answering this request.
                mNodeInfoUpdate = null;
                mNodeInfoSignal.Reset();
                byte[] answer = Request((byte)CommandTypes.CmdZWaveRequestNodeInfo, new byte[] { nodeId });
                // A zero return value means the module refused to send, and no update will follow.
                if (answer.Length == 0 || answer[0] == 0)
                {
                    return null;
                }
                // One deadline covers all wake-ups. With a 1000 ms response timeout the whole wait
                // is 2000 ms.
                DateTime deadline = DateTime.Now.AddMilliseconds(mSerialSessionLayer.ResponseTimeoutMs * 2);
                while (true)
                {
                    // The time left is recomputed on each loop, so updates for other nodes do not
                    // stretch the wait.
                    int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
                    if (left <= 0 || !mNodeInfoSignal.WaitOne(left))
                    {
                        throw new RequestTimeoutException("No node information from node " + nodeId);
                    }
                    byte[] update = mNodeInfoUpdate;
                    // Failure reports carry no usable node id, so any failure ends the wait with
                    // null.
                    if (update[0] == (byte)ApplicationControllerUpdateStatuses.NODE_INFO_REQ_FAILED)
                    {
                        return null;
                    }
                    // A node information frame from another node is skipped, and the loop waits
                    // again.
                    if (update[0] == (byte)ApplicationControllerUpdateStatuses.NODE_INFO_RECEIVED && update[1] == nodeId)
                    {
                        DeviceInfo device = ParseNodeInfo(update, 1);
                        device.IsSlaveApi = false;
                        return device;
                    }
                }
            }
        }

        /// <summary>
        /// Node information as callbacks and updates carry it: node, length, basic, generic,
        /// specific, command classes.
        /// </summary>
        private static DeviceInfo ParseNodeInfo(byte[] data, int offset)
        {
            // The length byte is clamped to the bytes after it. At offset 2 in a 10-byte array
            // with a length of 6, min(6, 10-2-2) = 6 gives basic, generic, specific and three
            // command classes. A length under 3 leaves only the node id.
            DeviceInfo device = new DeviceInfo(data[offset]);
            int length = data.Length > offset + 1 ? Math.Min(data[offset + 1], data.Length - offset - 2) : 0;
            if (length >= 3)
            {
                device.Basic = data[offset + 2];
                device.Generic = data[offset + 3];
                device.Specific = data[offset + 4];
                device.SupportedCommandClasses = new byte[length - 3];
                Array.Copy(data, offset + 5, device.SupportedCommandClasses, 0, length - 3);
            }
            return device;
        }

        /// <summary>SERIAL_API_APPL_NODE_INFORMATION: what the controller announces about itself.</summary>
        public void SetNodeInformation(bool isListening, byte generic, byte specific, byte[] commandClasses)
        {
            // No answer is awaited, so a module that ignores the frame goes unnoticed.
            LogTopSession();
            commandClasses = commandClasses ?? new byte[0];
            byte[] param = new byte[4 + commandClasses.Length];
            param[0] = (byte)(isListening ? 0x01 : 0x00);
            param[1] = generic;
            param[2] = specific;
            param[3] = (byte)commandClasses.Length;
            Array.Copy(commandClasses, 0, param, 4, commandClasses.Length);
            SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdSerialApiApplNodeInformation, param);
        }

        public void ExecuteActionAsync(ActionBase action)
        {
            SessionLayer.ExecuteActionAsync(action);
        }

        /// <summary>
        /// Mask of an APPLICATION_COMMAND_HANDLER frame: function id, rxStatus, source node,
        /// length, command class, command.
        /// </summary>
        public ByteIndex[] CreateACHandler(byte nodeId, byte expectCmdClass, byte expectCmd)
        {
            // Positions match the frame with the function id included, as GetACHandlerData reads
            // it.
            return new ByteIndex[]
            {
                new ByteIndex(CommandTypes.CmdApplicationCommandHandler),
                ByteIndex.AnyValue,
                new ByteIndex(nodeId),
                ByteIndex.AnyValue,
                new ByteIndex(expectCmdClass),
                new ByteIndex(expectCmd)
            };
        }

        /// <summary>
        /// Unlike OnUnsolicitedFrameReceived, this frame starts with the function id, so the length
        /// sits at index 3 (or 4 for bridge frames).
        /// </summary>
        public byte[] GetACHandlerData(byte[] frame)
        {
            // The bridge frame has the destination node before the source node.
            int lengthIndex = frame[0] == (byte)CommandTypes.CmdApplicationCommandHandler_Bridge ? 4 : 3;
            // The length is clamped to the bytes present. An 8-byte frame claiming 6 gives min(6,
            // 8-3-1) = 4 bytes.
            int length = Math.Min(frame[lengthIndex], frame.Length - lengthIndex - 1);
            byte[] command = new byte[length];
            Array.Copy(frame, lengthIndex + 1, command, 0, length);
            return command;
        }

        public TransmitStatuses SendDataMeta(byte nodeId, byte[] data, TransmitOptions txOptions)
        {
            return SendData((byte)CommandTypes.CmdZWaveSendDataMeta, new byte[] { nodeId }, data, txOptions, null);
        }

        /// <summary>
        /// The addressing part is the node count followed by the node ids.
        /// </summary>
        public TransmitStatuses SendDataMulti(List<byte> nodeIds, byte[] data, TransmitOptions txOptions)
        {
            byte[] nodes = new byte[nodeIds.Count + 1];
            nodes[0] = (byte)nodeIds.Count;
            nodeIds.CopyTo(nodes, 1);
            return SendData((byte)CommandTypes.CmdZWaveSendDataMulti, nodes, data, txOptions, null);
        }

        public TransmitStatuses SendDataBridge(byte sourceNodeId, byte destinationNodeId, byte[] data, TransmitOptions txOptions)
        {
            // A four-byte all-zero route follows the transmit options.
            return SendData((byte)CommandTypes.CmdZWaveSendDataBridge, new byte[] { sourceNodeId, destinationNodeId }, data, txOptions, new byte[4]);
        }

        /// <summary>
        /// The send data family: addressing, length, data, transmit options, [route], sequence
        /// number. A refused request gives Fail.
        /// </summary>
        private TransmitStatuses SendData(byte funcId, byte[] addressing, byte[] data, TransmitOptions txOptions, byte[] route)
        {
            LogTopSession();
            int routeLength = route == null ? 0 : route.Length;
            // The extra 3 bytes hold the data length, the transmit options and the sequence
            // number. A bridge send of 2 data bytes uses 2+2+4+3 = 11: length at 2, data at 3-4,
            // options at 5, route at 6-9, sequence at 10.
            byte[] param = new byte[addressing.Length + data.Length + routeLength + 3];
            addressing.CopyTo(param, 0);
            param[addressing.Length] = (byte)data.Length;
            data.CopyTo(param, addressing.Length + 1);
            param[addressing.Length + 1 + data.Length] = (byte)txOptions;
            if (route != null)
            {
                route.CopyTo(param, addressing.Length + 2 + data.Length);
            }
            param[param.Length - 1] = SessionLayer.SequenceNumber;

            // Stays Fail when the callback carries no status byte.
            TransmitStatuses status = TransmitStatuses.Fail;
            byte[] response = mSerialSessionLayer.ExecuteRequest(funcId, param, true, delegate(byte[] callback)
            {
                if (callback.Length > 1)
                {
                    status = (TransmitStatuses)callback[1];
                }
                return true;
            }, mSerialSessionLayer.ResponseTimeoutMs * 2);
            // A refused request gives Fail even if a callback set a status.
            if (response == null || response.Length == 0 || response[0] == 0)
            {
                return TransmitStatuses.Fail;
            }
            return status;
        }

        /// <summary>
        /// Here e.Data excludes the function id, which arrives as e.CommandType, so offsets sit one
        /// lower than in GetACHandlerData.
        /// </summary>
        private void OnUnsolicitedFrameReceived(object sender, FrameReceivedEventArgs e)
        {
            byte[] data = e.Data;
            if (e.CommandType == (byte)CommandTypes.CmdApplicationCommandHandler && data.Length >= 3)
            {
                // rxStatus, source node, length, command
                RaiseApplicationCommand(data[0], data[1], mId, data, 3, data[2]);
            }
            else if (e.CommandType == (byte)CommandTypes.CmdApplicationCommandHandler_Bridge && data.Length >= 4)
            {
                // rxStatus, destination node, source node, length, command, multicast mask length
                RaiseApplicationCommand(data[0], data[2], data[1], data, 4, data[3]);
            }
            else if (e.CommandType == (byte)CommandTypes.CmdApplicationControllerUpdate && data.Length >= 2)
            {
                // Every update is stored and signalled whether or not a RequestNodeInfo is
                // waiting. The waiter filters by status and node.
                mNodeInfoUpdate = data;
                mNodeInfoSignal.Set();
                if (ControllerUpdated != null)
                {
                    // An update of only two bytes gives a node with just its id.
                    IDeviceInfo node = data.Length >= 3 ? ParseNodeInfo(data, 1) : new DeviceInfo(data[1]);
                    ControllerUpdated(new ControllerUpdatedEventArgs(node, (ApplicationControllerUpdateStatuses)data[0]));
                }
            }
        }

        private void RaiseApplicationCommand(byte rxStatus, byte sourceNodeId, byte destinationNodeId, byte[] data, int offset, byte length)
        {
            // The copy is clamped to the bytes actually received after the offset.
            int count = Math.Min(length, data.Length - offset);
            byte[] command = new byte[count];
            Array.Copy(data, offset, command, 0, count);
            if (ApplicationCommandHandlerEvent != null)
            {
                // The serial frame carries no encapsulation of its own: a command is substituted
                // only when a layer above takes one off and raises it again.
                ApplicationCommandHandlerEvent(new DeviceAppCommandHandlerEventArgs(
                    sourceNodeId, destinationNodeId, command, rxStatus, (rxStatus & RxStatusBroadcast) != 0, false));
            }
        }

        /// <summary>
        /// SetLearnMode's callback calls this for every learn mode status it receives, the final
        /// one included.
        /// </summary>
        protected void OnLearnModeStatusChanged(LearnModeStatusChangedEventArgs args)
        {
            if (LearnModeStatusChanged != null)
            {
                LearnModeStatusChanged(args);
            }
        }
    }
}
