/*
 * Builds command frames as byte arrays, with one static method for each command of several command
 * classes. Each method takes the same path. It appends its byte arguments to a list in parameter
 * order, adds every byte of any non-null array argument at that array's position, and turns the
 * list into the payload array. It then looks up the command class and, on that class, the command,
 * both by name. Finally it hands the payload and a two-byte prefix of class key and command key to
 * FillCmd and returns FillCmd's result. The methods hold no state of their own, so they can be
 * called in any order.
 */
using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
     /// <summary>
     /// The main frame generator class
     /// </summary>
	public partial class FrameGenerator
	{
         /// <summary>
         /// Builds a multilevel sensor report: SensorType, then Level, then the bytes of
         /// SensorValue. For example, SensorType 0x01, Level 0x22 and SensorValue {0x00, 0xFA} give
         /// the four-byte payload {0x01, 0x22, 0x00, 0xFA}. Nothing here compares Level with
         /// SensorValue.Length; both are written exactly as passed.
         /// </summary>
         public static byte[] Zw_SensorMultilevelReportFrame(byte SensorType, byte Level, byte[] SensorValue)
         {
            List<byte> cmdFrame = new List<byte>();
 
            // Calling GetType on a byte value yields typeof(byte), so this test and each similar
            // one below always passes. Every byte parameter therefore lands in the payload in
            // declaration order.
            if (SensorType.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(SensorType);
            }
            if (Level.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Level);
            }
            // A null or empty SensorValue adds nothing, which leaves a two-byte payload. Otherwise
            // all its bytes follow Level in their array order.
            if (SensorValue != null && SensorValue.GetType().Equals(typeof(byte[])))
            {
                cmdFrame.AddRange(SensorValue);
            }
            // The command is looked up on the class object returned here, so the class lookup has
            // to come first. Both lookups go by name, not by byte value.
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SENSOR_MULTILEVEL_REPORT);
            byte[] frame = cmdFrame.ToArray();
            // The prefix holds exactly two bytes, class key first and command key second. It is
            // passed to FillCmd separately from the payload, so the payload itself carries no
            // header bytes.
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            // FillCmd's result is returned unchanged; any further framing is decided there, not in
            // this method.
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds an alarm set frame from Mode, Seconds1, Seconds2 and NumberOfBitMasks, followed
         /// by the BitMask bytes. The two seconds bytes are written in argument order, so the
         /// caller decides which half goes first. NumberOfBitMasks is not compared with
         /// BitMask.Length; with a two-byte BitMask the payload is 4 + 2 = 6 bytes.
         /// </summary>
         public static byte[] Zw_SensorAlarmSetFrame(byte Mode, byte Seconds1, byte Seconds2, byte NumberOfBitMasks, byte[] BitMask)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Mode.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Mode);
            }
            if (Seconds1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Seconds1);
            }
            if (Seconds2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Seconds2);
            }
            if (NumberOfBitMasks.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(NumberOfBitMasks);
            }
            // A null BitMask leaves only the four fixed bytes, whatever value NumberOfBitMasks
            // holds.
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[])))
            {
                cmdFrame.AddRange(BitMask);
            }
            // The class and command named here supply the two prefix bytes; changing either name
            // changes which keys head the frame.
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SILENCE_ALARM);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SENSOR_ALARM_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a get with no parameters. The list stays empty, so the payload passed on is a
         /// zero-length array and only the two keys identify the request.
         /// </summary>
         public static byte[] Zw_SimpleAvControlGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SIMPLE_AV_CONTROL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SIMPLE_AV_CONTROL_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a simple AV control report whose payload is the single byte NumberOfReports,
         /// written with no range check.
         /// </summary>
         public static byte[] Zw_SimpleAvControlReportFrame(byte NumberOfReports)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (NumberOfReports.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(NumberOfReports);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SIMPLE_AV_CONTROL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SIMPLE_AV_CONTROL_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a simple AV control set with a fixed four-byte payload: SequenceNumber,
         /// Properties1, ItemID1, ItemID2. ItemID1 and ItemID2 are written in that order, so
         /// ItemID1 0x00 and ItemID2 0x10 end the payload with {0x00, 0x10}.
         /// </summary>
         public static byte[] Zw_SimpleAvControlSetFrame(byte SequenceNumber, byte Properties1, byte ItemID1, byte ItemID2)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (SequenceNumber.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(SequenceNumber);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties1);
            }
            if (ItemID1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(ItemID1);
            }
            if (ItemID2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(ItemID2);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SIMPLE_AV_CONTROL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SIMPLE_AV_CONTROL_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a supported-get for one report number. The payload is just ReportNo, so each
         /// report number needs its own call.
         /// </summary>
         public static byte[] Zw_SimpleAvControlSupportedGetFrame(byte ReportNo)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (ReportNo.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(ReportNo);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SIMPLE_AV_CONTROL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SIMPLE_AV_CONTROL_SUPPORTED_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds the supported report: ReportNo first, then every byte of BitMask. A null or
         /// empty BitMask yields a one-byte payload, and a three-byte mask yields four bytes.
         /// </summary>
         public static byte[] Zw_SimpleAvControlSupportedReportFrame(byte ReportNo, byte[] BitMask)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (ReportNo.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(ReportNo);
            }
            // No length byte precedes the mask, so its size is carried only by the payload length.
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[])))
            {
                cmdFrame.AddRange(BitMask);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SIMPLE_AV_CONTROL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SIMPLE_AV_CONTROL_SUPPORTED_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a switch-all get. Like the other parameterless builders, it sends an empty
         /// payload behind the class and command keys.
         /// </summary>
         public static byte[] Zw_SwitchAllGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_ALL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_ALL_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// The off and on builders differ only in the command name they look up. Both send no
         /// payload, so the command key alone selects the action.
         /// </summary>
         public static byte[] Zw_SwitchAllOffFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_ALL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_ALL_OFF);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Same empty-payload shape as the off frame; only the command key differs.
         /// </summary>
         public static byte[] Zw_SwitchAllOnFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_ALL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_ALL_ON);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a switch-all report carrying Mode as its only payload byte. For the same Mode,
         /// the report and set builders produce identical payloads and differ only in the command
         /// key.
         /// </summary>
         public static byte[] Zw_SwitchAllReportFrame(byte Mode)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Mode.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Mode);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_ALL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_ALL_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a switch-all set. Mode is written unchecked, so any byte value from 0 to 255
         /// reaches FillCmd.
         /// </summary>
         public static byte[] Zw_SwitchAllSetFrame(byte Mode)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Mode.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Mode);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_ALL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_ALL_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a binary switch get with an empty payload.
         /// </summary>
         public static byte[] Zw_SwitchBinaryGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_BINARY_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a binary switch report whose one payload byte is Value, passed through as given.
         /// </summary>
         public static byte[] Zw_SwitchBinaryReportFrame(byte Value)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Value.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Value);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_BINARY_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a binary switch set with SwitchValue as the only payload byte. For SwitchValue
         /// 0xFF the payload is {0xFF}, and FillCmd receives that byte plus the two-byte prefix.
         /// </summary>
         public static byte[] Zw_SwitchBinarySetFrame(byte SwitchValue)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (SwitchValue.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(SwitchValue);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_BINARY_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a multilevel switch get with an empty payload.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a multilevel switch report; Value is the single payload byte.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelReportFrame(byte Value)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Value.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Value);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a multilevel switch set. The payload is exactly one byte, Value; no other byte
         /// is appended.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelSetFrame(byte Value)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Value.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Value);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a start-level-change for a multilevel switch. Level comes first and StartLevel
         /// second, so Level 0x40 and StartLevel 0x10 give the payload {0x40, 0x10}. Swapping the
         /// arguments swaps the bytes, and nothing here detects it.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelStartLevelChangeFrame(byte Level, byte StartLevel)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Level.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Level);
            }
            if (StartLevel.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartLevel);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_START_LEVEL_CHANGE);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds the stop-level-change with an empty payload. No state is kept from the start
         /// builder, so the two can be built in any order.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelStopLevelChangeFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a multilevel switch supported-get with an empty payload.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelSupportedGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_SUPPORTED_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a supported report of two bytes, Properties1 then Properties2, each written
         /// whole. Any bit fields inside them must be packed by the caller before the call.
         /// </summary>
         public static byte[] Zw_SwitchMultilevelSupportedReportFrame(byte Properties1, byte Properties2)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties1);
            }
            if (Properties2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties2);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_MULTILEVEL_SUPPORTED_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a toggle binary frame that looks up the SET command. With no value byte, the
         /// command key alone carries the request.
         /// </summary>
         public static byte[] Zw_SwitchToggleBinaryFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_BINARY_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds the toggle binary get, also with an empty payload; it differs from the frame
         /// above only in the command key.
         /// </summary>
         public static byte[] Zw_SwitchToggleBinaryGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_BINARY_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a toggle binary report carrying Value as its only payload byte.
         /// </summary>
         public static byte[] Zw_SwitchToggleBinaryReportFrame(byte Value)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Value.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Value);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_BINARY);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_BINARY_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a toggle multilevel frame using the SET command with an empty payload. It
         /// mirrors the toggle binary frame but uses the multilevel toggle class.
         /// </summary>
         public static byte[] Zw_SwitchToggleMultilevelFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_MULTILEVEL_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds the toggle multilevel get with an empty payload.
         /// </summary>
         public static byte[] Zw_SwitchToggleMultilevelGetFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_MULTILEVEL_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a toggle multilevel report with Value as the only payload byte.
         /// </summary>
         public static byte[] Zw_SwitchToggleMultilevelReportFrame(byte Value)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Value.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Value);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_MULTILEVEL_REPORT);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a toggle multilevel start-level-change with Level then StartLevel. It has the
         /// same two-byte layout as the multilevel switch version but uses the toggle multilevel
         /// class and command keys.
         /// </summary>
         public static byte[] Zw_SwitchToggleMultilevelStartLevelChangeFrame(byte Level, byte StartLevel)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Level.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Level);
            }
            if (StartLevel.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartLevel);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_MULTILEVEL_START_LEVEL_CHANGE);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds the matching toggle multilevel stop-level-change with an empty payload.
         /// </summary>
         public static byte[] Zw_SwitchToggleMultilevelStopLevelChangeFrame()
         {
            List<byte> cmdFrame = new List<byte>();
 
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.SWITCH_TOGGLE_MULTILEVEL_STOP_LEVEL_CHANGE);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a tariff table remove: Properties1, then every byte of RateParameterSetID. For
         /// the IDs {0x01, 0x02, 0x03} the payload is Properties1 followed by those three bytes,
         /// four in all. Whatever Properties1 encodes is not checked against the array's length.
         /// </summary>
         public static byte[] Zw_TariffTblRemoveFrame(byte Properties1, byte[] RateParameterSetID)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties1);
            }
            // A null array leaves a one-byte payload holding Properties1 alone.
            if (RateParameterSetID != null && RateParameterSetID.GetType().Equals(typeof(byte[])))
            {
                cmdFrame.AddRange(RateParameterSetID);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_CONFIG);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_REMOVE);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a tariff table set with a fixed six-byte payload: RateParameterSetID,
         /// Properties1, then TariffValue1 to TariffValue4. The four value bytes are written in
         /// argument order, so {0x00, 0x00, 0x01, 0x2C} passed as values 1 to 4 appears in that
         /// same order.
         /// </summary>
         public static byte[] Zw_TariffTblSetFrame(byte RateParameterSetID, byte Properties1, byte TariffValue1, byte TariffValue2, byte TariffValue3, byte TariffValue4)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(RateParameterSetID);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties1);
            }
            if (TariffValue1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(TariffValue1);
            }
            if (TariffValue2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(TariffValue2);
            }
            if (TariffValue3.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(TariffValue3);
            }
            if (TariffValue4.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(TariffValue4);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_CONFIG);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a tariff table supplier set. Sixteen fixed bytes come first: two year bytes,
         /// month, day, hour, minute, second, three currency bytes, Properties1, four standing
         /// charge bytes and Properties2. The bytes of SupplierCharacter follow, so a five-byte
         /// SupplierCharacter gives 16 + 5 = 21 payload bytes.
         /// </summary>
         public static byte[] Zw_TariffTblSupplierSetFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte Currency1, byte Currency2, byte Currency3, byte Properties1, byte StandingChargeValue1, byte StandingChargeValue2, byte StandingChargeValue3, byte StandingChargeValue4, byte Properties2, byte[] SupplierCharacter)
         {
            List<byte> cmdFrame = new List<byte>();
 
            // No field is range-checked, so a month of 13 or an hour of 25 is written just as
            // passed.
            if (Year1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Year1);
            }
            if (Year2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Year2);
            }
            if (Month.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Month);
            }
            if (Day.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Day);
            }
            if (HourLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(HourLocalTime);
            }
            if (MinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(MinuteLocalTime);
            }
            if (SecondLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(SecondLocalTime);
            }
            if (Currency1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Currency1);
            }
            if (Currency2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Currency2);
            }
            if (Currency3.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Currency3);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties1);
            }
            if (StandingChargeValue1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StandingChargeValue1);
            }
            if (StandingChargeValue2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StandingChargeValue2);
            }
            if (StandingChargeValue3.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StandingChargeValue3);
            }
            if (StandingChargeValue4.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StandingChargeValue4);
            }
            if (Properties2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(Properties2);
            }
            // A null SupplierCharacter ends the payload at Properties2, giving exactly sixteen
            // bytes. No length is computed from the array; Properties2 is written as passed
            // regardless of SupplierCharacter.Length.
            if (SupplierCharacter != null && SupplierCharacter.GetType().Equals(typeof(byte[])))
            {
                cmdFrame.AddRange(SupplierCharacter);
            }
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_CONFIG);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_SUPPLIER_SET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
         /// <summary>
         /// Builds a tariff table cost get with a fixed thirteen-byte payload. It starts with
         /// RateParameterSetID, then the start year (two bytes), month, day, hour and minute, then
         /// the same six fields for the stop time. Unlike the supplier set, it sends no seconds.
         /// </summary>
         public static byte[] Zw_TariffTblCostGetFrame(byte RateParameterSetID, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime)
         {
            List<byte> cmdFrame = new List<byte>();
 
            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(RateParameterSetID);
            }
            if (StartYear1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartYear1);
            }
            if (StartYear2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartYear2);
            }
            if (StartMonth.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartMonth);
            }
            if (StartDay.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartDay);
            }
            if (StartHourLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartHourLocalTime);
            }
            if (StartMinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StartMinuteLocalTime);
            }
            // The stop fields follow directly after StartMinuteLocalTime. Nothing checks that the
            // stop time is later than the start time.
            if (StopYear1.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopYear1);
            }
            if (StopYear2.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopYear2);
            }
            if (StopMonth.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopMonth);
            }
            if (StopDay.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopDay);
            }
            if (StopHourLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopHourLocalTime);
            }
            if (StopMinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                cmdFrame.Add(StopMinuteLocalTime);
            }
            // This frame is looked up under the tariff table monitor class, while the three tariff
            // table builders above use the tariff config class. The two groups therefore carry
            // different class keys.
            CommandClasses.CommandClass         xCC = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
            CommandClasses.Command xCmd = xCC.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_COST_GET);
            byte[] frame = cmdFrame.ToArray();
            byte[] cmdPre = { xCC.Key, xCmd.Key };
            return FillCmd(frame, cmdPre);
         } 
	}
}
