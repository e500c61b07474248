using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Network management of the controller: inclusion, exclusion, learn mode, reset, failed
    /// nodes, SUC/SIS and return routes.
    /// </summary>
    public partial class Controller
    {
        public IDeviceInfo AddNodeToNetwork()
        {
            LogTopSession();
            return RunNodeFunction((byte)CommandTypes.CmdZWaveAddNodeToNetwork, ModeNodeAny | OptionHighPower);
        }

        public IDeviceInfo AddNodeToNetworkWide()
        {
            LogTopSession();
            return RunNodeFunction((byte)CommandTypes.CmdZWaveAddNodeToNetwork, ModeNodeAny | OptionHighPower | OptionNetworkWide);
        }

        /// <summary>Ends add node mode after the new node's protocol part is done.</summary>
        public void NodeAddedProtocolDone()
        {
            LogTopSession();
            StopNodeFunction((byte)CommandTypes.CmdZWaveAddNodeToNetwork);
        }

        /// <summary>Excludes a node; returns it, or null when none was removed.</summary>
        public IDeviceInfo RemoveNodeFromNetwork()
        {
            LogTopSession();
            IDeviceInfo node = RunNodeFunction((byte)CommandTypes.CmdZWaveRemoveNodeFromNetwork, ModeNodeAny | OptionHighPower);
            // Remove node mode ends with a stop that wants no callback.
            SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdZWaveRemoveNodeFromNetwork, new byte[] { ModeStop, 0 });
            return node;
        }

        public IDeviceInfo ControllerChange(ControllerChangeMode mode)
        {
            LogTopSession();
            return RunNodeFunction((byte)CommandTypes.CmdZWaveControllerChange, (byte)mode);
        }

        public IDeviceInfo CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode)
        {
            LogTopSession();
            return RunNodeFunction((byte)CommandTypes.CmdZWaveCreateNewPrimary, (byte)mode);
        }

        /// <summary>
        /// Starts add/remove node, create new primary or controller change and waits until the
        /// node's protocol part is done. Returns the node reported on the way, or null when the
        /// function failed or was stopped.
        /// </summary>
        private IDeviceInfo RunNodeFunction(byte funcId, byte mode)
        {
            DeviceInfo node = null;
            bool isDone = false;
            mSerialSessionLayer.ExecuteRequest(funcId, new byte[] { mode, SessionLayer.SequenceNumber }, false,
                delegate(byte[] callback)
                {
                    if (callback.Length < 2) return false;
                    byte status = callback[1];
                    if ((status == NodeStatusAddingSlave || status == NodeStatusAddingController) && callback.Length > 2)
                    {
                        node = ParseNodeInfo(callback, 2);
                        node.IsSlaveApi = status == NodeStatusAddingSlave;
                    }
                    if (status == NodeStatusProtocolDone || status == NodeStatusDone)
                    {
                        if (node == null && callback.Length > 2 && callback[2] != 0)
                        {
                            node = ParseNodeInfo(callback, 2);
                        }
                        isDone = true;
                        return true;
                    }
                    return status == NodeStatusFailed;
                }, mNetworkManagementTimeoutMs);
            return isDone ? node : null;
        }

        /// <summary>
        /// Sends the stop mode of a node function and waits briefly for the module to confirm
        /// that the new node is done.
        /// </summary>
        private void StopNodeFunction(byte funcId)
        {
            try
            {
                mSerialSessionLayer.ExecuteRequest(funcId, new byte[] { ModeStop, SessionLayer.SequenceNumber }, false,
                    delegate(byte[] callback)
                    {
                        return callback.Length > 1 && (callback[1] == NodeStatusDone || callback[1] == NodeStatusFailed);
                    }, mSerialSessionLayer.ResponseTimeoutMs);
            }
            catch (RequestTimeoutException)
            {
                // Nothing was running: the module had nothing to confirm.
            }
        }

        /// <summary>
        /// Ends the running function of that id: the wait returns, and the module is told to stop
        /// (send data functions are aborted).
        /// </summary>
        public void StopRequest(byte commandType)
        {
            LogTopSession();
            mSerialSessionLayer.CancelRequest(commandType);
            switch ((CommandTypes)commandType)
            {
                case CommandTypes.CmdZWaveAddNodeToNetwork:
                case CommandTypes.CmdZWaveRemoveNodeFromNetwork:
                case CommandTypes.CmdZWaveCreateNewPrimary:
                case CommandTypes.CmdZWaveControllerChange:
                    SessionLayer.ExecuteNonRequest(commandType, new byte[] { ModeStop, 0 });
                    break;
                case CommandTypes.CmdZWaveSetLearnMode:
                    SessionLayer.ExecuteNonRequest(commandType, new byte[] { 0, 0 });
                    break;
                case CommandTypes.CmdZWaveSendData:
                case CommandTypes.CmdZWaveSendDataMeta:
                case CommandTypes.CmdZWaveSendDataMulti:
                case CommandTypes.CmdZWaveSendDataBridge:
                    SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdZWaveSendDataAbort, new byte[0]);
                    break;
            }
        }

        /// <summary>
        /// Learn mode: the controller joins (or leaves) another network. Returns the final status
        /// (Done, Failed), NotSet when stopped; status changes are raised as LearnModeStatusChanged.
        /// </summary>
        public override LearnMode SetLearnMode(bool learnMode)
        {
            LogTopSession();
            byte funcId = (byte)CommandTypes.CmdZWaveSetLearnMode;
            if (!learnMode)
            {
                mSerialSessionLayer.CancelRequest(funcId);
                SessionLayer.ExecuteNonRequest(funcId, new byte[] { 0, SessionLayer.SequenceNumber });
                return LearnMode.Disabled;
            }

            LearnMode result = LearnMode.NotSet;
            mSerialSessionLayer.ExecuteRequest(funcId, new byte[] { 1, SessionLayer.SequenceNumber }, false,
                delegate(byte[] callback)
                {
                    if (callback.Length < 2) return false;
                    LearnMode status = (LearnMode)callback[1];
                    byte nodeId = callback.Length > 2 ? callback[2] : (byte)0;
                    OnLearnModeStatusChanged(new LearnModeStatusChangedEventArgs(callback, nodeId, CommandTypes.CmdZWaveSetLearnMode, status));
                    if (status == LearnMode.Done || status == LearnMode.Failed)
                    {
                        result = status;
                        return true;
                    }
                    return false;
                }, mNetworkManagementTimeoutMs);

            if (result == LearnMode.Done)
            {
                SessionLayer.ExecuteNonRequest(funcId, new byte[] { 0, SessionLayer.SequenceNumber });
                GetControllerId();
            }
            return result;
        }

        /// <summary>Resets the controller: the network is cleared, a new home id is taken.</summary>
        public override void SetDefault()
        {
            LogTopSession();
            mSerialSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSetDefault, new byte[] { SessionLayer.SequenceNumber }, false,
                delegate(byte[] callback) { return true; }, mNetworkManagementTimeoutMs);
            GetControllerId();
        }

        public void RequestNetworkUpdate()
        {
            LogTopSession();
            RequestWithStatus((byte)CommandTypes.CmdZWaveRequestNetworkUpdate, new byte[] { SessionLayer.SequenceNumber }, mNetworkManagementTimeoutMs);
        }

        public void ReplicationReceiveComplete()
        {
            LogTopSession();
            SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdZWaveReplicationCommandComplete, new byte[0]);
        }

        public void AssignReturnRoute(byte sourceNodeId, byte destinationNodeId)
        {
            LogTopSession();
            RequestWithStatus((byte)CommandTypes.CmdZWaveAssignReturnRoute, new byte[] { sourceNodeId, destinationNodeId, SessionLayer.SequenceNumber }, mNetworkManagementTimeoutMs);
        }

        public void DeleteReturnRoute(byte nodeId)
        {
            LogTopSession();
            RequestWithStatus((byte)CommandTypes.CmdZWaveDeleteReturnRoute, new byte[] { nodeId, SessionLayer.SequenceNumber }, mNetworkManagementTimeoutMs);
        }

        /// <summary>
        /// A request answered by retVal and then by one callback with a status; returns that
        /// status, or -1 when the module refused the request.
        /// </summary>
        private int RequestWithStatus(byte funcId, byte[] param, int timeoutMs)
        {
            int status = -1;
            byte[] response = mSerialSessionLayer.ExecuteRequest(funcId, param, true, delegate(byte[] callback)
            {
                status = callback.Length > 1 ? callback[1] : 0;
                return true;
            }, timeoutMs);
            if (response == null || response.Length == 0 || response[0] == 0)
            {
                return -1;
            }
            return status;
        }

        public bool IsFailedNode(byte nodeId)
        {
            LogTopSession();
            byte[] answer = Request((byte)CommandTypes.CmdZWaveIsFailedNode, new byte[] { nodeId });
            return answer.Length > 0 && answer[0] == 0x01;
        }

        public FailedNodeStatus RemoveFailedNodeID(byte nodeId)
        {
            LogTopSession();
            int status = RequestWithStatus((byte)CommandTypes.CmdZWaveRemoveFailedNodeId, new byte[] { nodeId, SessionLayer.SequenceNumber }, mNetworkManagementTimeoutMs);
            return status < 0 ? FailedNodeStatus.Failed : (FailedNodeStatus)status;
        }

        /// <summary>
        /// Replaces a failed node by the node that is included in its place; returns the node, or
        /// null when the node was not failed or the replacement failed.
        /// </summary>
        public IDeviceInfo ReplaceFailedNode(byte nodeId)
        {
            LogTopSession();
            const byte ReplaceDone = 0x04;
            const byte ReplaceFailed = 0x05;
            const byte NodeOk = 0x00;
            byte result = ReplaceFailed;
            byte[] response = mSerialSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveReplaceFailedNode, new byte[] { nodeId, SessionLayer.SequenceNumber }, true,
                delegate(byte[] callback)
                {
                    if (callback.Length < 2) return false;
                    result = callback[1];
                    return result == ReplaceDone || result == ReplaceFailed || result == NodeOk;
                }, mNetworkManagementTimeoutMs);
            if (response == null || response.Length == 0 || response[0] == 0 || result != ReplaceDone)
            {
                return null;
            }
            return new DeviceInfo(nodeId);
        }

        public void EnableSUC(bool enable, byte capabilities)
        {
            LogTopSession();
            Request((byte)CommandTypes.CmdZWaveEnableSuc, new byte[] { (byte)(enable ? 1 : 0), capabilities });
        }

        public void SetSelfAsSUC(bool sucState, byte capabilities)
        {
            SetSUCNodeID(mId, sucState, TransmitOptions.None, capabilities);
        }

        /// <summary>
        /// ZW_SET_SUC_NODE_ID. The module confirms with a callback unless the node is the
        /// controller itself.
        /// </summary>
        public SetSucReturnValue SetSUCNodeID(byte nodeId, bool sucState, TransmitOptions txOptions, byte capabilities)
        {
            LogTopSession();
            byte[] param = new byte[] { nodeId, (byte)(sucState ? 1 : 0), (byte)txOptions, capabilities, SessionLayer.SequenceNumber };
            if (nodeId == mId)
            {
                byte[] answer = Request((byte)CommandTypes.CmdZWaveSetSucNodeId, param);
                return answer.Length > 0 && answer[0] != 0 ? SetSucReturnValue.SucSetSucceeded : SetSucReturnValue.AckFail;
            }
            int status = RequestWithStatus((byte)CommandTypes.CmdZWaveSetSucNodeId, param, mNetworkManagementTimeoutMs);
            return status < 0 ? SetSucReturnValue.AckFail : (SetSucReturnValue)status;
        }

        public System.Collections.Generic.List<byte> GetVirtualNodes()
        {
            byte[] answer = Request((byte)CommandTypes.CmdZWaveGetVirtualNodes, new byte[0]);
            return NodeIdsFromMask(answer, 0, Math.Min(answer.Length, NodeMaskLength));
        }

        public void SetSlaveNodeInformation(byte nodeId, bool isListening, byte generic, byte specific, byte[] commandClasses)
        {
            LogTopSession();
            commandClasses = commandClasses ?? new byte[0];
            byte[] param = new byte[5 + commandClasses.Length];
            param[0] = nodeId;
            param[1] = (byte)(isListening ? 1 : 0);
            param[2] = generic;
            param[3] = specific;
            param[4] = (byte)commandClasses.Length;
            Array.Copy(commandClasses, 0, param, 5, commandClasses.Length);
            Request((byte)CommandTypes.CmdSerialApiSlaveNodeInfo, param);
        }
    }
}
