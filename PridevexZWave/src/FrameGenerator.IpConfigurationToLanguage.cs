/*
 * Builds IP Configuration and Language frames as byte arrays. Each method appends its byte
 * arguments to a list in declaration order, and that order is the wire order of the payload. It
 * then fetches the command class and command entries from CommandClasses and returns FillCmd's
 * output for the payload plus a class-key, command-key header. Multi-byte values such as addresses
 * and lease time arrive already split into separate bytes, so the caller decides their byte order.
 * No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Empty payload under the IP Configuration get command.
        /// </summary>
        public static byte[] Zw_IpConfigurationGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_IP_CONFIGURATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.IP_CONFIGURATION_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Parameterless like the get, differing only in the release command key.
        /// </summary>
        public static byte[] Zw_IpConfigurationReleaseFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_IP_CONFIGURATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.IP_CONFIGURATION_RELEASE);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Parameterless as well, sent under the renew command key.
        /// </summary>
        public static byte[] Zw_IpConfigurationRenewFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_IP_CONFIGURATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.IP_CONFIGURATION_RENEW);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        public static byte[] Zw_IpConfigurationReportFrame(byte Properties1, byte IPAddress1, byte IPAddress2, byte IPAddress3, byte IPAddress4, byte SubnetMask1, byte SubnetMask2, byte SubnetMask3, byte SubnetMask4, byte Gateway1, byte Gateway2, byte Gateway3, byte Gateway4, byte DNS11, byte DNS12, byte DNS13, byte DNS14, byte DNS21, byte DNS22, byte DNS23, byte DNS24, byte LeaseTime1, byte LeaseTime2, byte LeaseTime3, byte LeaseTime4)
        {
            List<byte> pbList = new List<byte>();
            // Every byte parameter has type System.Byte, so this and each later check passes and
            // no field is ever dropped; offsets therefore never shift.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            // The IP address bytes land at offsets 1 to 4, in the order IPAddress1 to IPAddress4.
            if (IPAddress1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress1);
            }
            if (IPAddress2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress2);
            }
            if (IPAddress3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress3);
            }
            if (IPAddress4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress4);
            }
            // The subnet mask bytes follow at offsets 5 to 8.
            if (SubnetMask1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask1);
            }
            if (SubnetMask2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask2);
            }
            if (SubnetMask3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask3);
            }
            if (SubnetMask4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask4);
            }
            // The gateway bytes follow at offsets 9 to 12.
            if (Gateway1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway1);
            }
            if (Gateway2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway2);
            }
            if (Gateway3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway3);
            }
            if (Gateway4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway4);
            }
            // The first DNS server fills offsets 13 to 16, and the second, starting below, fills
            // 17 to 20.
            if (DNS11.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS11);
            }
            if (DNS12.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS12);
            }
            if (DNS13.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS13);
            }
            if (DNS14.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS14);
            }
            if (DNS21.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS21);
            }
            if (DNS22.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS22);
            }
            if (DNS23.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS23);
            }
            if (DNS24.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS24);
            }
            // The lease-time bytes occupy offsets 21 to 24, the last four of the report; the set
            // method has no such field.
            if (LeaseTime1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LeaseTime1);
            }
            if (LeaseTime2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LeaseTime2);
            }
            if (LeaseTime3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LeaseTime3);
            }
            if (LeaseTime4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LeaseTime4);
            }

            // The report and set methods share the same class lookup; only the command key chosen
            // on the next line differs.
            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_IP_CONFIGURATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.IP_CONFIGURATION_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same field order as the report, but without the four lease-time bytes, so the payload is
        /// fixed at 21 bytes: Properties1 plus 20 address bytes.
        /// </summary>
        public static byte[] Zw_IpConfigurationSetFrame(byte Properties1, byte IPAddress1, byte IPAddress2, byte IPAddress3, byte IPAddress4, byte SubnetMask1, byte SubnetMask2, byte SubnetMask3, byte SubnetMask4, byte Gateway1, byte Gateway2, byte Gateway3, byte Gateway4, byte DNS11, byte DNS12, byte DNS13, byte DNS14, byte DNS21, byte DNS22, byte DNS23, byte DNS24)
        {
            List<byte> pbList = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            if (IPAddress1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress1);
            }
            if (IPAddress2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress2);
            }
            if (IPAddress3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress3);
            }
            if (IPAddress4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(IPAddress4);
            }
            if (SubnetMask1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask1);
            }
            if (SubnetMask2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask2);
            }
            if (SubnetMask3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask3);
            }
            if (SubnetMask4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(SubnetMask4);
            }
            if (Gateway1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway1);
            }
            if (Gateway2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway2);
            }
            if (Gateway3.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway3);
            }
            if (Gateway4.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Gateway4);
            }
            if (DNS11.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS11);
            }
            if (DNS12.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS12);
            }
            if (DNS13.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS13);
            }
            if (DNS14.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS14);
            }
            if (DNS21.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS21);
            }
            if (DNS22.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS22);
            }
            if (DNS23.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS23);
            }
            // DNS24 is the last byte appended, at offset 20 of the 21-byte payload.
            if (DNS24.GetType().Equals(typeof(byte)))
            {
                pbList.Add(DNS24);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_IP_CONFIGURATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.IP_CONFIGURATION_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Empty payload under the Language class get command.
        /// </summary>
        public static byte[] Zw_LanguageGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LANGUAGE);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.LANGUAGE_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
    }
}
