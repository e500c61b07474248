/*
 * Turns Z-Wave Serial API frames into readable log text. GetApplicationString gives a frame's name
 * and GetParameterString its decoded parameters. Both take the function byte and the frame's
 * parameter bytes. Both also treat a one-byte payload equal to the function byte as a bare header:
 * GetApplicationString names it through HeaderTypes, and GetParameterString returns an empty
 * string for it. GetParameterString picks a byte layout from the command byte, the direction flag
 * and the request flag, and appends "name=value; " pairs. If reading fails partway, it returns
 * whatever it had built. The class is static and holds no state, so the two methods can be called
 * in any order.
 */
namespace Pridevex.ZWave.Logging
{
    using System;
    using System.Text;

    using Pridevex.Framework;
    using Pridevex.ZWave.Enums;

    /// <summary>
    /// SerialApiParser is used to log libraries from Host to Z-Wave controller and from Z-Wave
    /// controller to library
    /// </summary>
    public static class SerialApiParser
    {
        /// <summary>
        /// Converts raw serial data to a string.
        /// </summary>
        /// <param name="applicationByte">application command - function ID</param>
        /// <param name="payload">parameters - bypes in the command</param>
        /// <param name="isHostToZW">set to true if the library is transmitted from Host to ZW controller</param>
        /// <param name="isReq">Some libraries are answers from the ZW controller with the same function id as a
        /// request/reply from the ZW controller and will include the prefix 'RES:' instead of 'REQ:' if this parameter set
        /// to false</param>
        /// <returns>string representation of the Serial API command</returns>
        internal static string GetParameterString(byte applicationByte, byte[] payload, bool isHostToZW, bool isReq)
        {
            // Holds the decoded fields. Every branch below only appends to it, so whatever has
            // been appended when the switch ends or an exception is caught is what the method
            // returns.
            StringBuilder outString = new StringBuilder();

            // This is the same one-byte test GetApplicationString uses to choose a header name, so
            // for such frames this method adds nothing and returns an empty string. A null payload
            // also skips the switch and gives an empty string.
            if (payload != null && payload.Length == 1 && payload[0] == applicationByte)
            {
                // Not a libraries... Application byte returned that will be logged instead.
            }
            else if (payload != null)
            {
                // Every index below comes straight from the payload, often from a length byte
                // inside it, and none is bounds-checked. An exception from reading past the end is
                // caught after the switch, so a short or malformed frame gives a truncated string
                // rather than an error to the caller.
                try
                {
                    // The function byte is cast to CommandTypes, and a value with no matching case
                    // falls out of the switch and leaves the string empty. Each case writes scalar
                    // fields as "name=value; ". List fields are written as "name=" followed by
                    // space-separated items and a closing "; ".
                    switch ((CommandTypes)applicationByte)
                    {
                        #region case None
                        // Cases that contain only break, here and further down, decode nothing, so
                        // their frames are logged by name alone.
                        case CommandTypes.None:
                            break;
                        #endregion

                        #region case CmdSerialApiGetInitData
                        case CommandTypes.CmdSerialApiGetInitData:
                            // Only the controller's reply is decoded; a host-to-controller frame
                            // of this command gives an empty string.
                            if (!isHostToZW)
                            {
                                // Reply layout: [0] version, [1] capabilities, [2] length N of the
                                // node bitmask, [3..2+N] bitmask, [3+N] chip type, [4+N] chip
                                // version. With N = 29, for example, the chip type sits at index
                                // 32 and the chip version at index 33.
                                outString.Append(String.Format("ver={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("capabilities={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                // Running node number. It is incremented once per bit before that
                                // bit is tested, so bit j of mask byte i stands for node 8*i + j +
                                // 1.
                                byte number = 0;
                                // When N is zero no "nodes=" entry is written at all, and the chip
                                // fields are then read from indexes 3 and 4.
                                if (payload[2] > 0)
                                {
                                    outString.Append(String.Format("nodes=", new object[] { }));
                                    for (int i = 0; i < payload[2]; i++)
                                    {
                                        byte b = payload[3 + i];
                                        // Walks bits 0 to 7 of each mask byte, lowest bit first,
                                        // so node numbers come out in ascending order.
                                        for (byte j = 0; j < 8; j++)
                                        {
                                            number++;
                                            // Example: a first mask byte of 0x05 has bits 0 and 2
                                            // set, so "001 003 " is written. Node numbers are
                                            // padded to three decimal digits by the "000" format,
                                            // not passed through Tools.GetHex.
                                            if ((b & (0x01 << j)) > 0)
                                            {
                                                outString.Append(String.Format("{0} ", new object[] {number.ToString("000")}));
                                            }
                                        }
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                // The chip fields are located by skipping past the bitmask, so
                                // their positions depend on the length byte at index 2.
                                outString.Append(String.Format("chip_type={0}; ", new object[] { Tools.GetHex(payload[3 + payload[2]]) }));
                                outString.Append(String.Format("chip_version={0}; ", new object[] { Tools.GetHex(payload[4 + payload[2]]) }));
                            }
                            break;
                        #endregion

                        #region case CmdSerialApiApplNodeInformation
                        case CommandTypes.CmdSerialApiApplNodeInformation:
                            // Only the host's frame is decoded: [0] options mask, [1] generic
                            // type, [2] specific type, [3] count of node parameters, with the
                            // parameters from index 4.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("deviceOptionsMask={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                // A zero count leaves out the "nodeParm=" entry entirely rather
                                // than writing it empty. With a count of 3, the parameters are
                                // read from indexes 4, 5 and 6.
                                if (payload[3] > 0)
                                {
                                    outString.Append(String.Format("nodeParm=", new object[] { }));
                                    for (int i = 0; i < payload[3]; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[4 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdApplicationCommandHandler
                        case CommandTypes.CmdApplicationCommandHandler:
                            // Only the controller's frame is decoded: [0] receive status, [1]
                            // source node, [2] length L of the carried command, then the command
                            // bytes at indexes 3 to 2+L.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("rxStatus={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("sourceNode={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                // A zero L leaves out the "pCmd=" entry, and the destination test
                                // below then checks for a byte at index 3.
                                if (payload[2] > 0)
                                {
                                    outString.Append(String.Format("pCmd=", new object[] { }));
                                    for (int i = 0; i < payload[2]; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[3 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                // A destination byte is written only when the payload runs past
                                // the command bytes. Example: with L = 2 the command fills indexes
                                // 3 and 4, and destNode is read from index 5 only if the payload
                                // has at least 6 bytes.
                                if (payload.Length > 3 + payload[2])
                                {
                                    outString.Append(String.Format("destNode={0}; ", new object[] { Tools.GetHex(payload[3 + payload[2]]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveGetControllerCapabilities
                        case CommandTypes.CmdZWaveGetControllerCapabilities:
                            // A reply carries a single value at index 0. The host's request is
                            // left empty.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdSerialApiSetTimeouts
                        case CommandTypes.CmdSerialApiSetTimeouts:
                            break;
                        #endregion

                        #region case CmdSerialApiGetCapabilities
                        case CommandTypes.CmdSerialApiGetCapabilities:
                            // Reply layout: [0] application version and [1] revision, then three
                            // two-byte fields at indexes 2 to 7, each printed as two hex bytes
                            // separated by a space. Every byte from index 8 to the end forms a
                            // bitmask of supported function IDs.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("AppVersion={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("AppRevision={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("ManufacturerId={0} {1}; ", new object[] { Tools.GetHex(payload[2]), Tools.GetHex(payload[3]) }));
                                outString.Append(String.Format("ManufacturerProductType={0} {1}; ", new object[] { Tools.GetHex(payload[4]), Tools.GetHex(payload[5]) }));
                                outString.Append(String.Format("ManufacturerProductId={0} {1}; ", new object[] { Tools.GetHex(payload[6]), Tools.GetHex(payload[7]) }));
                                // Function ID counter: bit j of the i-th bitmask byte, counting
                                // from index 8, stands for function ID 8*i + j + 1. Unlike the
                                // node lists, the ID is written through Tools.GetHex rather than
                                // as a padded decimal.
                                byte number = 0;
                                outString.Append(String.Format("SupportedFuncIds=", new object[] { }));
                                // The bitmask length is whatever remains of the payload after the
                                // eight fixed bytes; there is no length byte. Example: if
                                // payload[8] is 0x03, IDs 1 and 2 are listed. A payload of exactly
                                // 8 bytes gives "SupportedFuncIds=; ".
                                for (int i = 0; i < payload.Length - 8; i++)
                                {
                                    byte bitField = payload[8 + i];
                                    for (byte j = 0; j < 8; j++)
                                    {
                                        number++;
                                        if ((bitField & (0x01 << j)) > 0)
                                        {
                                            outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(number) }));
                                        }
                                    }
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdSerialApiSoftReset
                        case CommandTypes.CmdSerialApiSoftReset:
                            break;
                        #endregion

                        #region case CmdZWaveSetRFReceiveMode
                        case CommandTypes.CmdZWaveSetRFReceiveMode:
                            // Both directions read only the first byte: the host frame's mode or
                            // the controller's return value.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSetSleepMode
                        case CommandTypes.CmdZWaveSetSleepMode:
                            // Host frame: [0] mode, [1] interrupt enable flag. The controller's
                            // reply is not decoded.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("intEnable={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendNodeInformation
                        case CommandTypes.CmdZWaveSendNodeInformation:
                            // Host frame: [0] destination node, [1] transmit options, [2] funcID.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("destNode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("txOptions={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                // For controller frames, isReq chooses between the two layouts
                                // that share this function byte. With isReq false, there is a
                                // single return value at index 0. With isReq true, it is a
                                // callback with funcID at index 0 and transmit status at index 1.
                                // Many of the cases below repeat this same split.
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendData
                        case CommandTypes.CmdZWaveSendData:
                            // Host frame: [0] node ID, [1] data length L, [2..1+L] data, then
                            // transmit options at 2+L and funcID at 3+L. Example: with L = 3 the
                            // data fills indexes 2 to 4, txOptions is at index 5 and funcID at
                            // index 6.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                // When L is zero the "pData=" entry is left out, and txOptions and
                                // funcID are read from indexes 2 and 3.
                                if (payload[1] > 0)
                                {
                                    outString.Append(String.Format("pData=", new object[] { }));
                                    for (int i = 0; i < payload[1]; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[2 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                outString.Append(String.Format("txOptions={0}; ", new object[] { Tools.GetHex(payload[2 + payload[1]]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[3 + payload[1]]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendDataMulti
                        case CommandTypes.CmdZWaveSendDataMulti:
                            // Host frame: [0] count N of node IDs, [1..N] node IDs, [1+N] data
                            // length L, [2+N..1+N+L] data, then transmit options at 2+N+L and
                            // funcID at 3+N+L.
                            if (isHostToZW)
                            {
                                // With N = 0 nothing at all is written for the host frame, since
                                // every field after the count sits inside this check.
                                if (payload[0] > 0)
                                {
                                    outString.Append(String.Format("pNodeIDList=", new object[] { }));
                                    for (int i = 0; i < payload[0]; i++)
                                    {
                                        // Node IDs in this list are printed as three-digit
                                        // decimals rather than through Tools.GetHex, so node 5
                                        // shows as "005".
                                        outString.Append(String.Format("{0} ", new object[] { payload[1 + i].ToString("000") }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                    // Example: with N = 2 and L = 3, the data length byte is at
                                    // index 3, the data fills indexes 4 to 6, txOptions is at 7
                                    // and funcID at 8. A zero L drops the "pData=" entry but still
                                    // prints both trailing fields.
                                    if (payload[1 + payload[0]] > 0)
                                    {
                                        outString.Append(String.Format("pData=", new object[] { }));
                                        for (int i = 0; i < payload[1 + payload[0]]; i++)
                                        {
                                            outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[2 + payload[0] + i]) }));
                                        }
                                        outString.Append(String.Format("; ", new object[] { }));
                                    }
                                    // Both trailing fields are found by skipping the node list and
                                    // the data, so their positions depend on both length bytes.
                                    outString.Append(String.Format("txOptions={0}; ", new object[] { Tools.GetHex(payload[2 + payload[0] + payload[1 + payload[0]]]) }));
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[3 + payload[0] + payload[1 + payload[0]]]) }));
                                }
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveGetVersion
                        case CommandTypes.CmdZWaveGetVersion:
                            // Reply layout: the first 12 bytes are the version as text, and index
                            // 12 holds the library type. The host's request is not decoded.
                            if (!isHostToZW)
                            {
                                // The version bytes are shown as text decoded with UTF7Encoding,
                                // not as hex like the other fields.
                                UTF7Encoding encoding = new UTF7Encoding();
                                // At least 13 bytes are needed. A shorter reply is left empty
                                // rather than partly decoded.
                                if (payload.Length > 12)
                                {
                                    outString.Append(String.Format("ver={0}; ", new object[] { encoding.GetString(payload, 0, 12) }));
                                    outString.Append(String.Format("library_type={0}; ", new object[] { Tools.GetHex(payload[12]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendDataAbort
                        case CommandTypes.CmdZWaveSendDataAbort:
                            break;
                        #endregion

                        #region case CmdZWaveRFPowerLevelSet
                        case CommandTypes.CmdZWaveRFPowerLevelSet:
                            // The host frame carries the power level at index 0, and the reply a
                            // return value at index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("powerLevel={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }

                            break;
                        #endregion

                        #region case CmdZWaveSendDataMeta
                        // This case and the three after it decode nothing.
                        case CommandTypes.CmdZWaveSendDataMeta:
                            break;
                        #endregion

                        #region case CmdZWaveSendDataMR
                        case CommandTypes.CmdZWaveSendDataMR:
                            break;
                        #endregion

                        #region case CmdZWaveSendDataMetaMR
                        case CommandTypes.CmdZWaveSendDataMetaMR:
                            break;
                        #endregion

                        #region case CmdZWaveSetRoutingInfo
                        case CommandTypes.CmdZWaveSetRoutingInfo:
                            break;
                        #endregion

                        #region case CmdZWaveSendTestFrame
                        case CommandTypes.CmdZWaveSendTestFrame:
                            // Host frame: [0] node ID, [1] power level, [2] funcID. Controller
                            // frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("powerLevel={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdMemoryGetId
                        case CommandTypes.CmdMemoryGetId:
                            // Reply layout: four home ID bytes at indexes 0 to 3, each printed
                            // through Tools.GetHex and separated by spaces, then the node ID at
                            // index 4.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("HomeID={0} {1} {2} {3}; ", new object[] { Tools.GetHex(payload[0]), Tools.GetHex(payload[1]), Tools.GetHex(payload[2]), Tools.GetHex(payload[3]) }));
                                // The node ID is a three-digit decimal, so node 1 shows as "001".
                                outString.Append(String.Format("NodeID={0}; ", new object[] { payload[4].ToString("000") }));
                            }
                            break;
                        #endregion

                        #region case CmdMemoryGetByte
                        case CommandTypes.CmdMemoryGetByte:
                            // Host frame: a two-byte offset at indexes 0 and 1, printed as two
                            // separate hex bytes. The reply is a single value at index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("offset={0} {1}; ", new object[] { Tools.GetHex(payload[0]), Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdMemoryPutByte
                        case CommandTypes.CmdMemoryPutByte:
                            if (isHostToZW)
                            {
                                // Only indexes 0 and 1 of the host frame are printed; any further
                                // bytes are not shown.
                                outString.Append(String.Format("offset={0} {1}; ", new object[] { Tools.GetHex(payload[0]), Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdMemoryGetBuffer
                        case CommandTypes.CmdMemoryGetBuffer:
                            // Host frame: a two-byte offset at indexes 0 and 1 and a one-byte
                            // length at index 2. The reply has no fixed fields; every byte of it
                            // is listed under "buffer=".
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("offset={0} {1}; ", new object[] { Tools.GetHex(payload[0]), Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("length={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("buffer=", new object[] { }));
                                // An empty reply payload gives "buffer=; ".
                                for (int i = 0; i < payload.Length; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[i]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdMemoryPutBuffer
                        case CommandTypes.CmdMemoryPutBuffer:
                            // Host frame: a two-byte offset at 0 and 1, a two-byte length at 2 and
                            // 3, data from index 4 up to the second-to-last byte, and funcID in
                            // the last byte.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("offset={0} {1}; ", new object[] { Tools.GetHex(payload[0]), Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("length={0} {1}; ", new object[] { Tools.GetHex(payload[2]), Tools.GetHex(payload[3]) }));
                                outString.Append(String.Format("buffer=", new object[] { }));
                                // The data count comes from the payload length, not from the
                                // length field: Length - 5 bytes, leaving out the four header
                                // bytes and the trailing funcID. Example: a 10-byte payload lists
                                // indexes 4 to 8 and reads funcID from index 9.
                                for (int i = 0; i < payload.Length - 5; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[4 + i]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[payload.Length - 1]) }));
                            }
                            else
                            {
                                // Controller frames give a return value when isReq is false.
                                // Otherwise they show only funcID at index 0, with no transmit
                                // status.
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdClockSet
                        // This case and the six clock and timer cases after it decode nothing.
                        case CommandTypes.CmdClockSet:
                            break;
                        #endregion

                        #region case CmdClockGet
                        case CommandTypes.CmdClockGet:
                            break;
                        #endregion

                        #region case CmdClockCompare
                        case CommandTypes.CmdClockCompare:
                            break;
                        #endregion

                        #region case CmdRtcTimerCreate
                        case CommandTypes.CmdRtcTimerCreate:
                            break;
                        #endregion

                        #region case CmdRtcTimerRead
                        case CommandTypes.CmdRtcTimerRead:
                            break;
                        #endregion

                        #region case CmdRtcTimerDelete
                        case CommandTypes.CmdRtcTimerDelete:
                            break;
                        #endregion

                        #region case CmdRtcTimerCall
                        case CommandTypes.CmdRtcTimerCall:
                            break;
                        #endregion

                        #region case CmdZWaveGetNodeProtocolInfo
                        case CommandTypes.CmdZWaveGetNodeProtocolInfo:
                            // The host frame names the node whose information is asked for, at
                            // index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                // Reply: capability at index 0, security at index 1, then basic,
                                // generic and specific at indexes 3, 4 and 5. Index 2 is not
                                // printed.
                                outString.Append(String.Format("Capability={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("Security={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("Basic={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                                outString.Append(String.Format("Generic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                outString.Append(String.Format("Specific={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSetDefault
                        case CommandTypes.CmdZWaveSetDefault:
                            // Decoded the same way in both directions, whatever the flags: funcID
                            // at index 0.
                            outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            break;
                        #endregion

                        #region case CmdZWaveReplicationCommandComplete
                        case CommandTypes.CmdZWaveReplicationCommandComplete:
                            break;
                        #endregion

                        #region case CmdZWaveReplicationSendData
                        case CommandTypes.CmdZWaveReplicationSendData:
                            // Same layout as the send-data host frame: [0] destination node, [1]
                            // data length L, data at 2..1+L, txOptions at 2+L and funcID at 3+L.
                            // Controller frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("destNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                if (payload[1] > 0)
                                {
                                    outString.Append(String.Format("pData=", new object[] { }));
                                    for (int i = 0; i < payload[1]; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[2 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                outString.Append(String.Format("txOptions={0}; ", new object[] { Tools.GetHex(payload[2 + payload[1]]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[3 + payload[1]]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveAssignReturnRoute
                        case CommandTypes.CmdZWaveAssignReturnRoute:
                            // Host frame: [0] source node, [1] destination node, [2] funcID.
                            // Controller frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bSrcNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("bDstNodeID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveDeleteReturnRoute
                        case CommandTypes.CmdZWaveDeleteReturnRoute:
                            // Host frame: node ID at index 0 and funcID at index 1. Controller
                            // frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRequestNodeNeighborUpdate
                        case CommandTypes.CmdZWaveRequestNodeNeighborUpdate:
                            // Host frame: node ID and funcID. Controller frames here are always
                            // decoded as a callback with funcID and transmit status, whatever
                            // isReq is.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            break;
                        #endregion

                        #region case CmdApplicationControllerUpdate
                        case CommandTypes.CmdApplicationControllerUpdate:
                            // Only controller frames are decoded. A payload longer than 4 bytes is
                            // read as a node-information update; one of 4 bytes or fewer shows
                            // only a funcID at index 0.
                            if (!isHostToZW)
                            {
                                if (payload.Length > 4)
                                {
                                    // Update layout: [0] status, [1] node ID, [2] length byte, [3]
                                    // basic, [4] generic, [5] specific, and command classes from
                                    // index 6.
                                    outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                    outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                                    outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                    outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                    outString.Append(String.Format("commandclasses=", new object[] { }));
                                    // The command-class count is the length byte minus 3, since
                                    // that length includes the three type bytes. Example:
                                    // payload[2] = 5 lists two classes, at indexes 6 and 7. A
                                    // length byte below 3 makes the count negative, so the loop
                                    // does not run and the result is "commandclasses=; ".
                                    for (int i = 0; i < payload[2] - 3; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[6 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveAddNodeToNetwork
                        case CommandTypes.CmdZWaveAddNodeToNetwork:
                            // Host frame: mode at index 0 and funcID at index 1, written only when
                            // the payload has two or more bytes. A one-byte host frame gives an
                            // empty string.
                            if (isHostToZW)
                            {
                                if (payload.Length > 1)
                                {
                                    outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            else
                            {
                                // A controller payload of more than 4 bytes is read as a callback
                                // with node information: [0] funcID, [1] status, [2] source node,
                                // [3] length byte, [4] basic, [5] generic, [6] specific, and
                                // command classes from index 7. Shorter payloads show only funcID.
                                if (payload.Length > 4)
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                    outString.Append(String.Format("bSource={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                    outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                    outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                    outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[6]) }));
                                    outString.Append(String.Format("commandclasses=", new object[] { }));
                                    // As in the controller-update case, the count is the length
                                    // byte minus 3, here starting at index 7. Example: payload[3]
                                    // = 6 lists three classes, at indexes 7, 8 and 9.
                                    for (int i = 0; i < payload[3] - 3; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[7 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRemoveNodeFromNetwork
                        case CommandTypes.CmdZWaveRemoveNodeFromNetwork:
                            // Decoded exactly like adding a node. The host frame needs two bytes,
                            // and controller frames over 4 bytes carry node information with the
                            // length byte at index 3.
                            if (isHostToZW)
                            {
                                if (payload.Length > 1)
                                {
                                    outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            else
                            {
                                if (payload.Length > 4)
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                    outString.Append(String.Format("bSource={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                    outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                    outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                    outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[6]) }));
                                    outString.Append(String.Format("commandclasses=", new object[] { }));
                                    for (int i = 0; i < payload[3] - 3; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[7 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveCreateNewPrimary
                        case CommandTypes.CmdZWaveCreateNewPrimary:
                            // Same field layout as the add and remove cases, but with no length
                            // checks. A short payload stops at the first missing index, and the
                            // exception is caught after the switch.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("bSource={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[6]) }));
                                outString.Append(String.Format("commandclasses=", new object[] { }));
                                for (int i = 0; i < payload[3] - 3; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[7 + i]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveControllerChange
                        case CommandTypes.CmdZWaveControllerChange:
                            // Each field has its own length test, so a short payload writes only
                            // the fields it actually has instead of stopping at an exception. For
                            // example, a two-byte controller frame gives funcID and bStatus, then
                            // "commandclasses=; ".
                            if (isHostToZW)
                            {
                                if (payload.Length != 0) outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                if (payload.Length > 1) outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (payload.Length != 0) outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                if (payload.Length > 1) outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                if (payload.Length > 2) outString.Append(String.Format("bSource={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                if (payload.Length > 4) outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                if (payload.Length > 5) outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                if (payload.Length > 6) outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[6]) }));
                                // "commandclasses=" is written for every controller frame, even an
                                // empty one.
                                outString.Append(String.Format("commandclasses=", new object[] { }));
                                // The loop reads the length byte at index 3 and classes from index
                                // 7; the count is again that byte minus 3.
                                if (payload.Length > 2)
                                {
                                    for (int i = 0; i < payload[3] - 3; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[7 + i]) }));
                                    }
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRequestNodeNeighborUpdateMR
                        case CommandTypes.CmdZWaveRequestNodeNeighborUpdateMR:
                            break;
                        #endregion

                        #region case CmdZWaveAssignReturnRouteMR
                        case CommandTypes.CmdZWaveAssignReturnRouteMR:
                            break;
                        #endregion

                        #region case CmdZWaveSetLearnMode
                        case CommandTypes.CmdZWaveSetLearnMode:
                            // Host frame: mode at index 0 and funcID at index 1.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("mode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                // Controller frame: funcID, status and source at indexes 0 to 2.
                                // The "pCmd=" list takes its count from payload[3] minus 3 and
                                // starts at index 7. Example: payload[3] = 5 lists the bytes at
                                // indexes 7 and 8.
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("bStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("bSource={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("pCmd=", new object[] { }));
                                for (int i = 0; i < payload[3] - 3; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[7 + i]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveAssignSucReturnRoute
                        case CommandTypes.CmdZWaveAssignSucReturnRoute:
                            // Host frame: source node at index 0, then the bytes at indexes 1 and
                            // 2. Controller frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bSrcNodeId={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveEnableSuc
                        case CommandTypes.CmdZWaveEnableSuc:
                            // Host frame: state at index 0 and capabilities at index 1. The reply
                            // is one return value.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("state={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("capabilities={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRequestNetworkUpdate
                        case CommandTypes.CmdZWaveRequestNetworkUpdate:
                            // The host frame holds only funcID at index 0. Controller frames
                            // follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSetSucNodeId
                        case CommandTypes.CmdZWaveSetSucNodeId:
                            // The host frame has five fixed fields at indexes 0 to 4: node ID, SUC
                            // state, transmit option, capabilities and funcID.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("SUCState={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("bTxOption={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("capabilities={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveDeleteSucReturnRoute
                        case CommandTypes.CmdZWaveDeleteSucReturnRoute:
                            // Host frame: node ID at index 0 and funcID at index 1. Controller
                            // frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveGetSucNodeId
                        case CommandTypes.CmdZWaveGetSucNodeId:
                            // Reply only: the SUC node ID at index 0, printed through Tools.GetHex
                            // rather than as a padded decimal.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("SUCNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendSucId
                        case CommandTypes.CmdZWaveSendSucId:
                            // Host frame: node at index 0, transmit option at 1, funcID at 2.
                            // Controller frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("node={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("txOption={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("RetVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveAssignSucReturnRouteMR
                        case CommandTypes.CmdZWaveAssignSucReturnRouteMR:
                            break;
                        #endregion

                        #region case CmdZWaveRediscoveryNeeded
                        case CommandTypes.CmdZWaveRediscoveryNeeded:
                            // Host frame: node ID at index 0 and funcID at index 1. Controller
                            // frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRequestNodeInfo
                        case CommandTypes.CmdZWaveRequestNodeInfo:
                            // The host frame names the node at index 0. The reply is one return
                            // value.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("NodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveRemoveFailedNodeId
                        case CommandTypes.CmdZWaveRemoveFailedNodeId:
                            // This case and the replace-failed-node case share one layout: node ID
                            // and funcID from the host, and the isReq split for the controller.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveIsFailedNode
                        case CommandTypes.CmdZWaveIsFailedNode:
                            // Request and reply each carry one byte, at index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveReplaceFailedNode
                        case CommandTypes.CmdZWaveReplaceFailedNode:
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdTimerStart
                        // These four timer cases decode nothing.
                        case CommandTypes.CmdTimerStart:
                            break;
                        #endregion

                        #region case CmdTimerRestart
                        case CommandTypes.CmdTimerRestart:
                            break;
                        #endregion

                        #region case CmdTimerCancel
                        case CommandTypes.CmdTimerCancel:
                            break;
                        #endregion

                        #region case CmdTimerCall
                        case CommandTypes.CmdTimerCall:
                            break;
                        #endregion

                        #region case CmdGetRoutingTableLine
                        case CommandTypes.CmdGetRoutingTableLine:
                            // Host frame: node ID, two removal flags and funcID at indexes 0 to 3.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("bRemoveBad={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("bRemoveNonReps={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                            }
                            else
                            {
                                // The reply is entirely bitmask, with no length byte: bit j of
                                // byte i stands for node 8*i + j + 1. Example: a second byte of
                                // 0x80 sets bit 7 and lists node "016". An empty reply gives
                                // "Nodes=; ".
                                byte nNumber = 0;
                                outString.Append(String.Format("Nodes=", new object[] { }));
                                for (int i = 0; i < payload.Length; i++)
                                {
                                    byte b = payload[i];
                                    for (byte j = 0; j < 8; j++)
                                    {
                                        nNumber++;
                                        if ((b & (0x01 << j)) > 0)
                                        {
                                            outString.Append(String.Format("{0} ", new object[] { nNumber.ToString("000") }));
                                        }
                                    }
                                }

                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdGetTXCounter
                        case CommandTypes.CmdGetTXCounter:
                            // Both directions print the byte at index 0, labeled "counter" from
                            // the host and "retVal" from the controller.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("counter={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdResetTXCounter
                        case CommandTypes.CmdResetTXCounter:
                            // Only the host frame is decoded. The controller's reply gives an
                            // empty string.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("counter={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdStoreNodeInfo
                        case CommandTypes.CmdStoreNodeInfo:
                            // Host frame: node ID, capability and security at indexes 0 to 2, then
                            // basic, generic and specific at 4 to 6, and funcID at 7. Index 3 is
                            // skipped. Controller frames show a return value, or only funcID when
                            // isReq is true.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("capability={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("security={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("basic={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                                outString.Append(String.Format("generic={0}; ", new object[] { Tools.GetHex(payload[5]) }));
                                outString.Append(String.Format("specific={0}; ", new object[] { Tools.GetHex(payload[6]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[7]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdStoreHomeId
                        case CommandTypes.CmdStoreHomeId:
                            // Host frame: four home ID bytes at indexes 0 to 3, listed under
                            // "pHomeID=", then the node ID at index 4. The reply is not decoded.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("pHomeID=", new object[] { }));
                                for (int i = 0; i < 4; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[i]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                                outString.Append(String.Format("bNodeID={0}; ", new object[] { Tools.GetHex(payload[4]) }));
                            }
                            break;
                        #endregion

                        #region case CmdLockRouteResponse
                        case CommandTypes.CmdLockRouteResponse:
                            break;
                        #endregion

                        #region case CmdZWaveSendDataRouteDemo
                        case CommandTypes.CmdZWaveSendDataRouteDemo:
                            break;
                        #endregion

                        #region case CmdSerialApiTest
                        case CommandTypes.CmdSerialApiTest:
                            break;
                        #endregion

                        #region case CmdSerialApiSlaveNodeInfo
                        case CommandTypes.CmdSerialApiSlaveNodeInfo:
                            // Host frame: destination node, listening flag, generic type and
                            // specific type at indexes 0 to 3, then a parameter count at index 4
                            // and the parameters from index 5.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("destNode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("listening={0}; ", new object[] { Tools.GetHex(payload[1]) }));//1=Not listening, 0=Listening
                                outString.Append(String.Format("genericType={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("specificType={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                                // Unlike the other parameter lists, "nodeParm=" is written even
                                // when the count at index 4 is zero, giving "nodeParm=; ".
                                outString.Append(String.Format("nodeParm=", new object[] { }));
                                for (int i = 0; i < payload[4]; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[i + 5]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion

                        #region case CmdApplicationSlaveCommandHandler
                        case CommandTypes.CmdApplicationSlaveCommandHandler:
                            break;
                        #endregion

                        #region case CmdZWaveSendSlaveNodeInfo
                        case CommandTypes.CmdZWaveSendSlaveNodeInfo:
                            // Host frame: source node, destination node, transmit options and
                            // funcID at indexes 0 to 3. Controller frames follow the isReq split.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("srcNode={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("destNode={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("txOptions={0}; ", new object[] { Tools.GetHex(payload[2]) }));
                                outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[3]) }));
                            }
                            else
                            {
                                if (!isReq)
                                {
                                    outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                }
                                else
                                {
                                    outString.Append(String.Format("funcID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                    outString.Append(String.Format("txStatus={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveSendSlaveData
                        case CommandTypes.CmdZWaveSendSlaveData:
                            break;
                        #endregion

                        #region case CmdZWaveSetSlaveLearnMode
                        case CommandTypes.CmdZWaveSetSlaveLearnMode:
                            break;
                        #endregion

                        #region case CmdZWaveGetVirtualNodes
                        case CommandTypes.CmdZWaveGetVirtualNodes:
                            // Reply: the whole payload is a node bitmask, decoded as in the
                            // routing-table case with nodes counted from 1. An empty reply gives
                            // "Nodes=; ".
                            if (!isHostToZW)
                            {
                                byte nNumber = 0;
                                outString.Append(String.Format("Nodes=", new object[] { }));
                                for (int i = 0; i < payload.Length; i++)
                                {
                                    byte b = payload[i];
                                    for (byte j = 0; j < 8; j++)
                                    {
                                        nNumber++;
                                        if ((b & (0x01 << j)) > 0)
                                        {
                                            outString.Append(String.Format("{0} ", new object[] { nNumber.ToString("000") }));
                                        }
                                    }
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;

                        #endregion

                        #region case CmdZWaveIsVirtualNode
                        case CommandTypes.CmdZWaveIsVirtualNode:
                            // Node ID from the host at index 0; one return value from the
                            // controller.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("nodeID={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                outString.Append(String.Format("retVal={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion

                        #region case CmdZWaveReservedSSD
                        case CommandTypes.CmdZWaveReservedSSD:
                            break;
                        #endregion

                        #region case CmdApplicationCommandHandler_Bridge
                        case CommandTypes.CmdApplicationCommandHandler_Bridge:
                            // Controller frame: [0] receive status, [1] destination node, [2]
                            // source node, [3] command length L, and the command bytes from index
                            // 4.
                            if (!isHostToZW)
                            {
                                outString.Append(String.Format("rxStatus={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("destNodeID={0}; ", new object[] { Tools.GetHex(payload[1]) }));
                                outString.Append(String.Format("srcNodeID={0}; ", new object[] { Tools.GetHex(payload[2]) }));

                                // A zero L leaves out the "pCmd=" entry, and the optional part
                                // below then starts at index 4.
                                if (payload[3] > 0)
                                {
                                    outString.Append(String.Format("pCmd=", new object[] { }));
                                    for (int i = 0; i < payload[3]; i++)
                                    {
                                        outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[4 + i]) }));
                                    }
                                    outString.Append(String.Format("; ", new object[] { }));
                                }

                                // If this is a Multicast command there will be more data, as the library can bridge multicast destination nodes
                                if (payload.Length > (4 + payload[3]))
                                {
                                    // Bytes beyond the command are read as a mask length M at
                                    // index 4+L and a node bitmask starting at 5+L, with nodes
                                    // counted from 1. Example: L = 2 and M = 1 put M at index 6
                                    // and the mask at index 7, and a mask of 0x06 lists "002 003".
                                    byte nNumber = 0;
                                    outString.Append(String.Format("multiDestsNodes=", new object[] { }));
                                    // The mask length comes from its own byte, not from what
                                    // remains of the payload, so extra trailing bytes are not
                                    // shown.
                                    for (int i = 0; i < payload[4 + payload[3]]; i++)
                                    {
                                        byte b = payload[5 + payload[3] + i];
                                        for (byte j = 0; j < 8; j++)
                                        {
                                            nNumber++;
                                            if ((b & (0x01 << j)) > 0)
                                            {
                                                outString.Append(String.Format("{0} ", new object[] { nNumber.ToString("000") }));
                                            }
                                        }
                                    }

                                    outString.Append(String.Format("; ", new object[] { }));
                                }
                            }
                            break;
                        #endregion

                        #region case CmdZWaveGetRandom
                        case CommandTypes.CmdZWaveGetRandom:
                            // Host frame: the requested byte count at index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("noRandomBytes={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            else
                            {
                                // Reply: success flag at index 0, count N at index 1, and N bytes
                                // from index 2, listed under "noRandomGenerated=". A count of 0
                                // gives an empty list.
                                outString.Append(String.Format("randomGenerationSuccess={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                                outString.Append(String.Format("noRandomGenerated=", new object[] { }));
                                for (int i = 0; i < payload[1]; i++)
                                {
                                    outString.Append(String.Format("{0} ", new object[] { Tools.GetHex(payload[i + 2]) }));
                                }
                                outString.Append(String.Format("; ", new object[] { }));
                            }
                            break;
                        #endregion
                        #region case CmdZWaveSetPromiscuousMode
                        case CommandTypes.CmdZWaveSetPromiscuousMode:
                            // Only the host frame is decoded: a single state byte at index 0.
                            if (isHostToZW)
                            {
                                outString.Append(String.Format("state={0}; ", new object[] { Tools.GetHex(payload[0]) }));
                            }
                            break;
                        #endregion
                    }
                }
                catch (Exception)
                {
                    // Can occour if unknow length at index
                }
            }

            // Returns the fields built so far. The result is empty for null payloads, header
            // frames, undecoded commands and directions a case does not handle.
            return outString.ToString();
        }

        /// <summary>
        /// Convert a byte value to the string name representing the byte.
        /// </summary>
        /// <param name="applicationByte">application command byte - command number</param>
        /// <param name="payload">Payload</param>
        /// <param name="enumType">the type containing the enums</param>
        /// <returns>string name of the command byte</returns>
        internal static string GetApplicationString(byte applicationByte, byte[] payload, Type enumType)
        {
            // Same test as in GetParameterString: a one-byte payload equal to the function byte is
            // named through HeaderTypes instead of the command enum passed in.
            if (payload != null && payload.Length == 1 && payload[0] == applicationByte)
            {
                HeaderTypes head = (HeaderTypes)applicationByte;
                switch (head)
                {
                    // The three listed header values get fixed labels with a hex prefix. Any other
                    // value falls to the enum's ToString, which gives the member name, or the
                    // number itself when no member matches.
                    case HeaderTypes.Acknowledge:
                        return "06-Ack";
                    case HeaderTypes.NotAcknowledged:
                        return "15-Nak";
                    case HeaderTypes.Can:
                        return "18-Can";
                    default:
                        return head.ToString();
                }
            }

            // Starts from the bare hex form, so a null enumType or a failed lookup still returns a
            // usable name.
            string commandName = Tools.GetHex(applicationByte);

            // If enumType is not an enum type, Enum.GetName throws ArgumentException. It is caught
            // here, and the hex-only name is kept.
            try
            {
                if (enumType != null)
                {
                    // {0:X2} writes the byte as two uppercase hex digits, so 0x13 becomes "13-"
                    // followed by the member name. If enumType has no member with that value,
                    // Enum.GetName returns null, which String.Format writes as an empty string,
                    // giving just "13-".
                    commandName = String.Format("{0:X2}-{1}", new object[] { applicationByte, Enum.GetName(enumType, applicationByte) });
                }
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }

            // Either "XX-Name" from the lookup, or the Tools.GetHex form when enumType is null or
            // not an enum.
            return commandName;
        }
    }
}
