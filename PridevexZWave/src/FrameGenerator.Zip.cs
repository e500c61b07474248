/*
 * Builds command frames for two command classes by joining caller-supplied fields into a byte list
 * in a fixed order. Each method appends its single-byte fields and any non-null array fields, then
 * looks up its command class and command by name and pairs their keys as a two-byte header.
 * FillCmd, shared across the partial class, combines the header and the assembled payload into the
 * returned array.
 */
using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Payload order is Properties1, DatagramSize2, DatagramTag, DatagramOffset, then Payload.
        /// For example, arguments 0x01, 0x02, 0x03, 0x04 and {0xAA, 0xBB} give the six-byte payload
        /// {01, 02, 03, 04, AA, BB}, and a null Payload gives just the first four bytes.
        /// </summary>
        public static byte[] Zw_LowpanSubsequentFragmentFrame(byte Properties1,
                                                         byte DatagramSize2,
                                                         byte DatagramTag,
                                                         byte DatagramOffset,
                                                         byte[] Payload)
        {
            List<byte> lCommandBuffer = new List<byte>();
            // A byte parameter's runtime type is always System.Byte, so this check and the
            // matching checks on the other byte fields always pass, and every single-byte field is
            // appended.
            if (Properties1.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(Properties1);
            }
            if (DatagramSize2.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(DatagramSize2);
            }
            if (DatagramTag.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(DatagramTag);
            }
            if (DatagramOffset.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(DatagramOffset);
            }
            // A null array adds nothing, so later fields move forward instead of leaving a gap.
            if (Payload != null && Payload.GetType().Equals(typeof(Byte[])))
            {
                lCommandBuffer.AddRange(Payload);
            }
            // Both the class and the command are found by name, so the header keys come from the
            // CommandClasses tables rather than from constants in this method.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_6LOWPAN);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LOWPAN_SUBSEQUENT_FRAGMENT);

            byte[] payload = lCommandBuffer.ToArray();
            // The header holds the class key first and the command key second.
            byte[] cmdBuffer = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(payload, cmdBuffer);
        }

        /// <summary>
        /// Twelve single-byte fields are always written, and the four arrays add their own lengths.
        /// For example, a 6-byte ZIPGatewayMACAddress with the other arrays null gives an 18-byte
        /// payload.
        /// </summary>
        public static byte[] Zw_ZipPacketFrame(byte Properties1,
                                                    byte Properties2,
                                                    byte SeqNo,
                                                    byte ZWaveHomeID1,
                                                    byte ZWaveHomeID2,
                                                    byte ZWaveHomeID3,
                                                    byte ZWaveHomeID4,
                                                    byte ZWaveSourceNodeID,
                                                    byte ZWaveDestinationNodeID,
                                                    Byte[] ZIPGatewayMACAddress,
                                                    Byte[] CustomerID,
                                                    byte WebKeepAliveDelay,
                                                    byte HeaderExtensionSize,
                                                    byte HeaderExtensionVersion,
                                                    Byte[] HeaderExtension,
                                                    Byte[] ZWaveCommand)
        {
            List<byte> lCommandBuffer = new List<byte>();
            if (Properties1.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(Properties1);
            }
            if (Properties2.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(Properties2);
            }
            if (SeqNo.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(SeqNo);
            }
            // The four home ID bytes are written in parameter order, 1 through 4, with no
            // reordering.
            if (ZWaveHomeID1.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveHomeID1);
            }
            if (ZWaveHomeID2.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveHomeID2);
            }
            if (ZWaveHomeID3.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveHomeID3);
            }
            if (ZWaveHomeID4.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveHomeID4);
            }
            if (ZWaveSourceNodeID.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveSourceNodeID);
            }
            if (ZWaveDestinationNodeID.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(ZWaveDestinationNodeID);
            }
            // Array lengths are not checked, so whatever length the caller supplies is copied
            // straight into the payload.
            if (ZIPGatewayMACAddress != null && ZIPGatewayMACAddress.GetType().Equals(typeof(Byte[])))
            {
                lCommandBuffer.AddRange(ZIPGatewayMACAddress);
            }
            if (CustomerID != null && CustomerID.GetType().Equals(typeof(Byte[])))
            {
                lCommandBuffer.AddRange(CustomerID);
            }
            if (WebKeepAliveDelay.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(WebKeepAliveDelay);
            }
            // HeaderExtensionSize is written exactly as passed, whatever the actual length of
            // HeaderExtension.
            if (HeaderExtensionSize.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(HeaderExtensionSize);
            }
            if (HeaderExtensionVersion.GetType().Equals(typeof(Byte)))
            {
                lCommandBuffer.Add(HeaderExtensionVersion);
            }
            if (HeaderExtension != null && HeaderExtension.GetType().Equals(typeof(Byte[])))
            {
                lCommandBuffer.AddRange(HeaderExtension);
            }
            // ZWaveCommand comes last, so its bytes close the payload after any header extension.
            if (ZWaveCommand != null && ZWaveCommand.GetType().Equals(typeof(Byte[])))
            {
                lCommandBuffer.AddRange(ZWaveCommand);
            }
            // Only the class and command looked up here differ from the fragment builder above;
            // the header and FillCmd steps are the same.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVICES);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_PACKET);

            byte[] payload = lCommandBuffer.ToArray();
            byte[] cmdBuffer = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(payload, cmdBuffer);
        }
    }
}
