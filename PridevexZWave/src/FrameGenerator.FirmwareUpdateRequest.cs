/*
 * Builds Firmware Update MD frames as byte arrays, and the three methods share no state, so they
 * can be called in any order. Each method appends its byte arguments to a list in parameter order.
 * It then looks up the command class and command entries by enum value. Finally it passes that
 * payload, plus a two-byte header of class key then command key, to FillCmd and returns FillCmd's
 * result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// The payload is exactly six bytes in argument order. For example, arguments 0x01 through
        /// 0x06 give pData {01,02,03,04,05,06}, and ppCmdBuff holds the class key followed by the
        /// command key.
        /// </summary>
        public static byte[] Zw_FirmwareUpdateMdRequestGetFrame(byte ManufacturerID1, byte ManufacturerID2, byte FirmwareID1, byte FirmwareID2, byte Checksum1, byte Checksum2)
        {
            List<byte> pbList = new List<byte>();
            // GetType() on a byte parameter is always System.Byte, so this test and every one like
            // it below passes and the byte is appended.
            if (ManufacturerID1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(ManufacturerID1);
            }
            if (ManufacturerID2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(ManufacturerID2);
            }
            if (FirmwareID1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(FirmwareID1);
            }
            if (FirmwareID2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(FirmwareID2);
            }
            if (Checksum1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Checksum1);
            }
            if (Checksum2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Checksum2);
            }

            // Both lookups happen on every call, and FillCmd receives only the Key bytes they
            // yield.
            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_UPDATE_MD_REQUEST_GET);

            // Class key first, command key second; FillCmd receives the header and the payload as
            // separate arrays.
            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// One-byte payload holding Status; only the command lookup differs from the status report
        /// below.
        /// </summary>
        public static byte[] Zw_FirmwareUpdateMdRequestReportFrame(byte Status)
        {
            List<byte> pbList = new List<byte>();
            if (Status.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Status);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_UPDATE_MD_REQUEST_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same one-byte Status payload as the request report, sent under the status-report command
        /// key.
        /// </summary>
        public static byte[] Zw_FirmwareUpdateMdStatusReportFrame(byte Status)
        {
            List<byte> pbList = new List<byte>();
            if (Status.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Status);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_UPDATE_MD_STATUS_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
    }
}
