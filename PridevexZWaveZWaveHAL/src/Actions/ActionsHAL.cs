/*
 * Defines the shared base for action handlers that send commands to Z-Wave nodes, either at once
 * or through a caller-supplied per-node queue. The choice depends on whether the device is
 * listening, has queue override set, or has either of two Security bits set. Immediate sends go
 * through SendCommand, which runs a SendDataOperation on the entry point and turns its outcome
 * into a TransmitStatuses value. Meta sends go straight to the controller. CRC16 sends wrap the
 * payload in a CRC_16_ENCAP frame and compute its checksum with the CRC helpers. Initialize must
 * run before any send, because every path logs through mLogManager and names commands through
 * mXmlDataManager.
 */
using System.Collections.Generic;
using System.Linq;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveXml;
using Pridevex.ZWave.ZWaveXml.Generated;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.ZWaveHAL.Operations;

namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    public class ActionsHAL
    {
        /// <summary>
        /// Transmit options for every SendCommand and SendMetaCommand call; RequestData takes its
        /// own options from the caller instead.
        /// </summary>
        protected const TransmitOptions TX_OPTIONS = TransmitOptions.TRANSMIT_OPTION_ACK | TransmitOptions.TRANSMIT_OPTION_AUTO_ROUTE | TransmitOptions.TRANSMIT_OPTION_EXPLORE;

        /// <summary>
        /// Compared against IDeviceInfo.Basic by subclasses; AssociationsViewActions uses the
        /// routing-slave value to decide whether return routes are touched.
        /// </summary>
        protected const byte BASIC_TYPE_ROUTING_SLAVE = 4;
        protected const byte BASIC_TYPE_STATIC_CONTROLLER = 2;
        protected const byte BASIC_TYPE_CONTROLLER = 1;

        public delegate void AddQueueCommandDelegate(byte nodeId, QueueAction action);
        
        /// <summary>
        /// When no callback is set, commands for devices that take the queued path are neither sent
        /// nor queued, and nothing is logged for them.
        /// </summary>
        AddQueueCommandDelegate mAddQueueCommandCallback;
        public AddQueueCommandDelegate AddQueueCommandCallback
        {
            get { return mAddQueueCommandCallback; }
            set { mAddQueueCommandCallback = value; }
        }


        protected LogManager mLogManager;
        protected XmlDataManager mXmlDataManager;
        protected ExceptionManager mExceptionManager;
        protected BaseEntryPointHAL mEntryPointHAL;

        /// <summary>
        /// Only the entry point is stored here; the managers arrive later through Initialize.
        /// </summary>
        public ActionsHAL(BaseEntryPointHAL entryPointHAL)
        {
            mEntryPointHAL = entryPointHAL;
        }

        public void Initialize(LogManager logManager, ExceptionManager exceptionManager, XmlDataManager xmlDataManager)
        {
            mLogManager = logManager;
            mExceptionManager = exceptionManager;
            mXmlDataManager = xmlDataManager;
        }

        #region Helper functions

        /// This function handles request received from devices on the network; devices could request some information from the contoller such as AssocationGroupCount.
        public virtual void ProcessApplicationCommandHandler(IController controller, Events.DeviceAppCommandHandlerEventArgs args)
        {
        }

        /// <summary>
        /// Returns the name from the XML manager for frames of two or more bytes, "NOP" for the
        /// single byte {0x00}, and an empty string for null, empty or any other one-byte frame;
        /// e.g. {0x05} gives "".
        /// </summary>
        protected string GetCmdName(byte[] data)
        {
            string cmdName = "";

            if (data != null && data.Length >= 2)
            {
                // Handed the whole frame, so the command class and command bytes both take part in
                // the lookup.
                cmdName = mXmlDataManager.ToString(data);
            }
            else
                if (data != null && data.Length == 1 && data[0] == 0)
                {
                    cmdName = "NOP";
                }
            return cmdName;
        }

        /// <summary>
        /// Matches SendCommand, so a queued QueueAction can later call it with the boxed argument
        /// array in the same order.
        /// </summary>
        protected delegate TransmitStatuses SendCommandDelegate(IController controller, byte deviceId, byte[] data, SubstituteModes substituteMode);

        /// Sends the command immediately or puts it in the queue
        /// controller parameter cannot be null
        /// device parameter cannot be null
        public bool SendDataWrapper(IController controller, IDeviceInfo device, byte[] data, SubstituteModes substituteMode)
        {
            // Only the immediate path sets this, so false means either queued or dropped because
            // no queue callback is set.
            bool sendingDone = false;
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                //sending immediately
                SendCommand(controller, device.Id, data, substituteMode);
                sendingDone = true;
            }
            else
            {
                //adding command in queue
                if (AddQueueCommandCallback != null)
                {
                    // The argument array order must match SendCommandDelegate, because the queue
                    // later invokes SendCommand with these values.
                    QueueAction action = new QueueAction(new SendCommandDelegate(SendCommand), new object[] { controller, device.Id, data, substituteMode }, "Sending Command", false, 19, "Send Command: " + GetCmdName(data), 0);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", GetCmdName(data), device.Id));
                }
            }
            return sendingDone;
        }

        /// Sends the command for the device specified
        /// controller parameter cannot be null
        /// deviceId parameter cannot be null
        public virtual TransmitStatuses SendCommand(IController controller, byte deviceId, byte[] data, SubstituteModes substituteMode)
        {
            // The entry point runs this operation; SendDataOperation reads TxStatus from the
            // transmit callback frame.
            SendDataOperation sendDataOperation = new SendDataOperation(mLogManager, deviceId, data, TX_OPTIONS);
            ActionResult result = mEntryPointHAL.Execute(sendDataOperation);

            // Frames whose first two bytes are the security class and nonce-report command are
            // sent but not logged; any other frame logs state, three-digit node id and command
            // name, e.g. "Completed: 007 - ...".
            if (data != null && data.Length > 1 && data[0] == COMMAND_CLASS_SECURITY.ID && data[1] == COMMAND_CLASS_SECURITY.SECURITY_NONCE_REPORT.ID)
            {
                //NOP - do not log pure security report messages.
            }
            else
            {
                mLogManager.LogMessage(string.Format("{0}: {1:000} - {2}", result.State, deviceId, GetCmdName(data)));
            }

            // Only a completed operation has a TxStatus worth reporting; a failed or timed-out one
            // is reported as NoAck whatever TxStatus holds.
            if (result.State == ActionStates.Completed)
            {
                return sendDataOperation.TxStatus;
            }
            else
            {
                //Return NO_ACK if more verbose error like Fail_Node_Not_Found doens't exist.
                return TransmitStatuses.NoAck;
            }
        }

        /// This function will send data to a specified device and return th response.
        public virtual ActionResult RequestData(IController controller, byte nodeId, byte[] data, byte[] expectData, TransmitOptions txOptions, int timeout)
        {
            // Returns the entry point's ActionResult directly; RequestDataOperation fills its
            // ResponseData once the expected reply arrives, and expectData gives the command class
            // and command it waits for.
            RequestDataOperation requestDataOperation = new RequestDataOperation(mLogManager, nodeId, data, txOptions, expectData);
            requestDataOperation.TimeoutMs = timeout;
            return mEntryPointHAL.Execute(requestDataOperation);
        }

        /// <summary>
        /// Matches SendMetaCommand so the queue can call it with { controller, device, data }.
        /// </summary>
        protected delegate TransmitStatuses SendMetaCommandDelegate(IController controller, IDeviceInfo device, byte[] data);

        /// Sends a meta command immediately or puts it in the queue
        public void SendDataMetaWrapper(IController controller, IDeviceInfo device, byte[] data)
        {
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                //sending immediately
                SendMetaCommand(controller, device, data);
            }
            else
            {
                //adding command in queue
                if (AddQueueCommandCallback != null)
                {
                    //timeout 1000 for zw_send_data_meta 
                    QueueAction action = new QueueAction(new SendMetaCommandDelegate(SendMetaCommand), new object[] { controller, device, data }, "Sending Command (Meta)", false, 24, "Send Meta Command: " + GetCmdName(data), 1000);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", GetCmdName(data), device.Id));
                }
            }
        }

        /// <summary>
        /// Bypasses the entry point and the SendDataOperation path, calling the controller
        /// directly; every status other than Ok is logged as "Failed".
        /// </summary>
        public TransmitStatuses SendMetaCommand(IController controller, IDeviceInfo device, byte[] data)
        {
            // Overwritten at once by the controller result, so NoAck never reaches the caller from
            // here.
            TransmitStatuses resStatus = TransmitStatuses.NoAck;
            resStatus = controller.SendDataMeta(device.Id, data, ActionsHAL.TX_OPTIONS);
            if (resStatus != TransmitStatuses.Ok)
            {
                mLogManager.LogMessage(string.Format("Failed: {0:000} - {1}", device.Id, GetCmdName(data)));
            }
            else
            {
                mLogManager.LogMessage(string.Format("Completed: {0:000} - {1}", device.Id, GetCmdName(data)));
            }

            return resStatus;
        }

        /// <summary>
        /// Matches SendCRC16Command for queued execution.
        /// </summary>
        protected delegate TransmitStatuses SendCRC16CommandDelegate(IController controller, IDeviceInfo device, byte[] data);
        
        public void SendDataCRC16Wrapper(IController controller, IDeviceInfo device, byte[] data)
        {
            if (device.IsListening == true || device.IsCommandQueueOverrided == true ||
                (device.Security & 0x20) > 0 || (device.Security & 0x40) > 0)
            {
                //sending immediately
                SendCRC16Command(controller, device, data);
            }
            else
            {
                //adding command in queue
                if (AddQueueCommandCallback != null)
                {
                    QueueAction action = new QueueAction(new SendCRC16CommandDelegate(SendCRC16Command), new object[] { controller, device, data }, "Sending Command (CRC16)", false, 19, "Send CRC16 Command: " + GetCmdName(data), 1000);
                    AddQueueCommandCallback(device.Id, action);
                    mLogManager.LogMessage(string.Format("{0} added to command queue for Node {1}.", GetCmdName(data), device.Id));
                }
            }
        }

        /// <summary>
        /// Re-sends data as a CRC_16_ENCAP frame: the original class and command become the first
        /// payload fields and the rest follows, then a two-byte CRC closes the frame.
        /// </summary>
        public TransmitStatuses SendCRC16Command(IController controller, IDeviceInfo device, byte[] data)
        {
            COMMAND_CLASS_CRC_16_ENCAP.CRC_16_ENCAP commandClass = new COMMAND_CLASS_CRC_16_ENCAP.CRC_16_ENCAP();

            // Needs at least two bytes, otherwise indexing throws. The payload list holds the
            // input after class and command.
            commandClass.commandClass = data[0];
            commandClass.command = data[1];
            commandClass.data = new List<byte>(data.Skip(2));

            // A two-byte placeholder keeps the serialized length equal to the final frame, so that
            // Length - 2 below leaves the checksum slot out.
            commandClass.checksum = new byte[2];

            // Serialized through the generated class's conversion to byte[]; the CRC covers every
            // byte except the last two.
            byte[] cmdBuffer = commandClass;

            ushort crc16 = ZW_CreateCrc16(null, 0, cmdBuffer, (byte)(cmdBuffer.Length - 2));

            // Stored high byte first: a CRC of 0x1234 becomes { 0x12, 0x34 }. The frame is
            // serialized again when passed to SendCommand, now carrying the real checksum.
            commandClass.checksum = new byte[2] { (byte)(crc16 >> 8), (byte)(crc16) };

            // Goes through SendCommand, so it is sent immediately here; queuing is decided only by
            // SendDataCRC16Wrapper.
            return SendCommand(controller, device.Id, commandClass, SubstituteModes.Undefined);
        }

        /// <summary>
        /// Bitwise CRC-16 with polynomial 0x1021, most significant bit first, continued from the
        /// crc passed in so that calls can be chained.
        /// </summary>
        private ushort ZW_CheckCrc16(ushort crc, byte[] pDataAddr, ushort bDataLen)
        {
            ushort polynomial = 0x1021; /* From policy .. */
            byte mask;
            byte data;
            bool c15; 
            byte cnt = 0;

            // Each input byte is indexed by cnt, a byte counter starting at 0.
            while (bDataLen-- > 0)
            {
                data = pDataAddr[cnt++];
                for (mask = 0x80; mask > 0; mask >>= 1)
                {
                    //Calculate crc16.
                    c15 = ((((data & mask) > 0) ^ ((crc & 0x8000) > 0)));
                    // The compound shift on a ushort drops bit 15, keeping the register at 16
                    // bits.
                    crc <<= 1;
                    if (c15)
                    {
                        crc ^= polynomial;
                    }
                }
            }

            return crc;
        }

        /* Calculate CRC16 over payload given the initial CRC16 and header (e.g. NodeID, length of buffer */
        /* If Header is NULL its not used */
        private ushort ZW_CreateCrc16(byte[] pHeaderAddr, byte bHeaderLen, byte[] pPayloadAddr, byte bPayloadLen)
        {
            /* From policy .. */
            ushort ZW_WORD_ALG_INIT = 0x1D0F;
            
           // A null or zero-length header is skipped, so the CRC starts straight from 0x1D0F over
           // the payload; SendCRC16Command always passes null.
           if (pHeaderAddr != null && bHeaderLen > 0)
            {
                ZW_WORD_ALG_INIT = ZW_CheckCrc16(ZW_WORD_ALG_INIT, pHeaderAddr, bHeaderLen);
            }
            
            // The payload is chained onto the header result, giving one CRC over header followed
            // by payload.
            ZW_WORD_ALG_INIT = ZW_CheckCrc16(ZW_WORD_ALG_INIT, pPayloadAddr, bPayloadLen);

            return ZW_WORD_ALG_INIT;
        }
        #endregion
    }
}
