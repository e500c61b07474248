/*
 * Builds frames for three command classes: Geographic Location, Grouping Name and Hail. Each
 * static method copies its arguments into a byte list in parameter order, and a byte[] argument is
 * appended whole unless it is null. It then resolves class and command keys through CommandClasses
 * and hands the payload and a two-byte header to FillCmd. The methods are independent and keep no
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// With no arguments the list stays empty, so FillCmd gets a zero-length payload and only
        /// the class and command keys carry meaning.
        /// </summary>
        public static byte[] Zw_GeographicLocationGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GEOGRAPHIC_LOCATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GEOGRAPHIC_LOCATION_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Four single bytes go out in the order Level, LongitudeMinutes, Level2, LatitudeMinutes.
        /// Passing (10, 20, 30, 40) yields pData {10,20,30,40}.
        /// </summary>
        public static byte[] Zw_GeographicLocationReportFrame(byte Level, byte LongitudeMinutes, byte Level2, byte LatitudeMinutes)
        {
            List<byte> pbList = new List<byte>();
            // A byte argument always reports type System.Byte, so each of these four checks passes
            // and the payload is always four bytes.
            if (Level.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Level);
            }
            if (LongitudeMinutes.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LongitudeMinutes);
            }
            if (Level2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Level2);
            }
            if (LatitudeMinutes.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LatitudeMinutes);
            }

            // The report and set methods build identical payloads; the command key looked up here
            // is the only thing that tells them apart.
            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GEOGRAPHIC_LOCATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GEOGRAPHIC_LOCATION_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same four-byte layout as the report method, looked up under the set command instead.
        /// </summary>
        public static byte[] Zw_GeographicLocationSetFrame(byte Level, byte LongitudeMinutes, byte Level2, byte LatitudeMinutes)
        {
            List<byte> pbList = new List<byte>();
            if (Level.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Level);
            }
            if (LongitudeMinutes.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LongitudeMinutes);
            }
            if (Level2.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Level2);
            }
            if (LatitudeMinutes.GetType().Equals(typeof(byte)))
            {
                pbList.Add(LatitudeMinutes);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GEOGRAPHIC_LOCATION);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GEOGRAPHIC_LOCATION_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// The payload is the single GroupingIdentifier byte.
        /// </summary>
        public static byte[] Zw_GroupingNameGetFrame(byte GroupingIdentifier)
        {
            List<byte> pbList = new List<byte>();
            if (GroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                pbList.Add(GroupingIdentifier);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GROUPING_NAME);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GROUPING_NAME_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// The layout is GroupingIdentifier, Properties1, then every byte of GroupingName. A
        /// three-byte name gives a five-byte payload, and a null name gives two bytes.
        /// </summary>
        public static byte[] Zw_GroupingNameReportFrame(byte GroupingIdentifier, byte Properties1, byte[] GroupingName)
        {
            List<byte> pbList = new List<byte>();
            if (GroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                pbList.Add(GroupingIdentifier);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            // A null GroupingName is skipped rather than throwing, so the payload ends after
            // Properties1. The array's bytes are copied in as given, with no length field added
            // here.
            if (GroupingName != null && GroupingName.GetType().Equals(typeof(byte[])))
            {
                pbList.AddRange(GroupingName);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GROUPING_NAME);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GROUPING_NAME_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// The payload is built the same way as the report above, but sent under the set command
        /// key.
        /// </summary>
        public static byte[] Zw_GroupingNameSetFrame(byte GroupingIdentifier, byte Properties1, byte[] GroupingName)
        {
            List<byte> pbList = new List<byte>();
            if (GroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                pbList.Add(GroupingIdentifier);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            if (GroupingName != null && GroupingName.GetType().Equals(typeof(byte[])))
            {
                pbList.AddRange(GroupingName);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_GROUPING_NAME);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.GROUPING_NAME_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Takes no arguments, so the frame carries only the Hail class and command keys with an
        /// empty payload.
        /// </summary>
        public static byte[] Zw_HailFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HAIL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HAIL);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
    }
}
