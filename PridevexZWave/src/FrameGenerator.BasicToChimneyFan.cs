/*
 * Builds outgoing command frames, as byte arrays, for the Basic Window Covering, Basic, Battery
 * and Chimney Fan command classes. Each static method copies its arguments into a payload list in
 * parameter order. It then looks up the command class by its type name and the command inside that
 * class by its command type. Finally it passes the payload and a two-byte header of class key then
 * command key to FillCmd and returns FillCmd's result. The methods keep no state between calls, so
 * they can be called in any order and depend only on the CommandClasses lookups and FillCmd.
 */
using CommandClass = Pridevex.ZWave.CommandClasses.CommandClass;
using Command = Pridevex.ZWave.CommandClasses.Command;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {

        /// <summary>
        /// Builds the start-level-change frame for basic window covering. Its payload is the single
        /// Level byte, so a call with Level 0x20 hands FillCmd the payload { 0x20 }.
        /// </summary>
        public static byte[] Zw_BasicWindowCoveringStartLevelChangeFrame(byte Level)
        {
            List<byte> data = new List<byte>();

            // A byte parameter always has the runtime type byte, so this branch always runs and
            // Level is always appended. The same holds for every byte-typed guard in this class.
            if (Level.GetType().Equals(typeof(byte)))
            {
                data.Add(Level);
            }


            // The class is found first because the command lookup is a method on the class it
            // returns. Swapping the class constant changes which command table the next line
            // searches.
            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC_WINDOW_COVERING);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_WINDOW_COVERING_START_LEVEL_CHANGE);
            // The header array always holds the class key first and the command key second.
            // FillCmd receives it separately from the payload.
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Takes no arguments, so the payload list stays empty and ToArray hands FillCmd a
        /// zero-length array rather than null.
        /// </summary>
        public static byte[] Zw_BasicWindowCoveringStopLevelChangeFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC_WINDOW_COVERING);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_WINDOW_COVERING_STOP_LEVEL_CHANGE);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds a Basic Get request with an empty payload. Only the class and command keys go to
        /// FillCmd.
        /// </summary>
        public static byte[] Zw_BasicGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds a Basic Report frame whose payload is exactly the one Value byte, appended
        /// unchanged with no range check.
        /// </summary>
        public static byte[] Zw_BasicReportFrame(byte Value)
        {
            List<byte> data = new List<byte>();

            if (Value.GetType().Equals(typeof(byte)))
            {
                data.Add(Value);
            }

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds a Basic Set frame. It has the same one-byte payload shape as the report and
        /// differs only in the command looked up.
        /// </summary>
        public static byte[] Zw_BasicSetFrame(byte Value)
        {
            List<byte> data = new List<byte>();

            if (Value.GetType().Equals(typeof(byte)))
            {
                data.Add(Value);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds a Battery Get request with an empty payload.
        /// </summary>
        public static byte[] Zw_BatteryGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BATTERY);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BATTERY_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds a Battery Report frame. BatteryLevel is copied as-is into a one-byte payload, and
        /// nothing here limits its range.
        /// </summary>
        public static byte[] Zw_BatteryReportFrame(byte BatteryLevel)
        {
            List<byte> data = new List<byte>();

            if (BatteryLevel.GetType().Equals(typeof(byte)))
            {
                data.Add(BatteryLevel);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BATTERY);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.BATTERY_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the Chimney Fan alarm log request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmLogGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_LOG_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm log report. Its payload is always exactly five bytes, in the order
        /// AlarmEvent1 through AlarmEvent5, because each byte guard always passes.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmLogReportFrame(byte AlarmEvent1, byte AlarmEvent2, byte AlarmEvent3, byte AlarmEvent4, byte AlarmEvent5)
        {
            List<byte> data = new List<byte>();

            if (AlarmEvent1.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmEvent1);
            }

            if (AlarmEvent2.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmEvent2);
            }

            if (AlarmEvent3.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmEvent3);
            }

            if (AlarmEvent4.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmEvent4);
            }

            if (AlarmEvent5.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmEvent5);
            }


            // Every Chimney Fan method looks up the same class and varies only the command type,
            // so all of them share the class key byte in their headers.
            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_LOG_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm log set frame with the single Message byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmLogSetFrame(byte Message)
        {
            List<byte> data = new List<byte>();

            if (Message.GetType().Equals(typeof(byte)))
            {
                data.Add(Message);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_LOG_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm status request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmStatusGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_STATUS_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm status report with the single AlarmStatus byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmStatusReportFrame(byte AlarmStatus)
        {
            List<byte> data = new List<byte>();

            if (AlarmStatus.GetType().Equals(typeof(byte)))
            {
                data.Add(AlarmStatus);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_STATUS_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm status set frame. It has the same one-byte Message payload as the alarm
        /// log setter but uses a different command key.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmStatusSetFrame(byte Message)
        {
            List<byte> data = new List<byte>();

            if (Message.GetType().Equals(typeof(byte)))
            {
                data.Add(Message);
            }

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_STATUS_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm temperature request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmTempGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_TEMP_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm temperature report as Properties1 followed by every byte of Value. For
        /// example, Properties1 0x22 with Value { 0x01, 0x2C } gives the three-byte payload { 0x22,
        /// 0x01, 0x2C }.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmTempReportFrame(byte Properties1, byte[] Value)
        {
            List<byte> data = new List<byte>();

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            // A null Value is skipped instead of throwing, which leaves only Properties1 in the
            // payload. An empty array also adds nothing. No length is prefixed, and nothing here
            // checks the array length against Properties1.
            if (Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(Value);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_TEMP_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the alarm temperature set frame, with the same Properties1-then-Value layout and
        /// the same null and empty handling as the report.
        /// </summary>
        public static byte[] Zw_ChimneyFanAlarmTempSetFrame(byte Properties1, byte[] Value)
        {
            List<byte> data = new List<byte>();

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            if (Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(Value);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_ALARM_TEMP_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the boost time request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanBoostTimeGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_BOOST_TIME_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the boost time report with the single Time byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanBoostTimeReportFrame(byte Time)
        {
            List<byte> data = new List<byte>();

            if (Time.GetType().Equals(typeof(byte)))
            {
                data.Add(Time);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_BOOST_TIME_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the boost time set frame, the one-byte Time payload paired with the set command
        /// key.
        /// </summary>
        public static byte[] Zw_ChimneyFanBoostTimeSetFrame(byte Time)
        {
            List<byte> data = new List<byte>();

            if (Time.GetType().Equals(typeof(byte)))
            {
                data.Add(Time);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_BOOST_TIME_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Takes no arguments even though it is a set command, so FillCmd receives an empty payload
        /// for it.
        /// </summary>
        public static byte[] Zw_ChimneyFanDefaultSetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_DEFAULT_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the minimum speed request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanMinSpeedGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MIN_SPEED_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the minimum speed report with the single MinSpeed byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanMinSpeedReportFrame(byte MinSpeed)
        {
            List<byte> data = new List<byte>();

            if (MinSpeed.GetType().Equals(typeof(byte)))
            {
                data.Add(MinSpeed);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MIN_SPEED_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the minimum speed set frame with the one-byte MinSpeed payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanMinSpeedSetFrame(byte MinSpeed)
        {
            List<byte> data = new List<byte>();

            if (MinSpeed.GetType().Equals(typeof(byte)))
            {
                data.Add(MinSpeed);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MIN_SPEED_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the mode request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanModeGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MODE_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the mode report with the single Mode byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanModeReportFrame(byte Mode)
        {
            List<byte> data = new List<byte>();

            if (Mode.GetType().Equals(typeof(byte)))
            {
                data.Add(Mode);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MODE_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the mode set frame with the one-byte Mode payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanModeSetFrame(byte Mode)
        {
            List<byte> data = new List<byte>();

            if (Mode.GetType().Equals(typeof(byte)))
            {
                data.Add(Mode);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_MODE_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the setup request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanSetupGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SETUP_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the setup report in strict parameter order: four single bytes, then three pairs
        /// of a properties byte followed by a temperature array. With 2-byte arrays for all three
        /// temperatures the payload is 5 + 2 + 1 + 2 + 1 + 2 = 13 bytes.
        /// </summary>
        public static byte[] Zw_ChimneyFanSetupReportFrame(byte Mode, byte BoostTime, byte StopTime, byte MinSpeed, byte Properties1, byte[] StartTemperature, byte Properties2, byte[] StopTemperature, byte Properties3, byte[] AlarmTemperatureValue)
        {
            List<byte> data = new List<byte>();

            if (Mode.GetType().Equals(typeof(byte)))
            {
                data.Add(Mode);
            }

            if (BoostTime.GetType().Equals(typeof(byte)))
            {
                data.Add(BoostTime);
            }

            if (StopTime.GetType().Equals(typeof(byte)))
            {
                data.Add(StopTime);
            }

            if (MinSpeed.GetType().Equals(typeof(byte)))
            {
                data.Add(MinSpeed);
            }

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            // A null StartTemperature contributes nothing, so Properties2 moves up right after
            // Properties1. No marker is written that would let a reader tell where one field ends.
            if (StartTemperature != null && StartTemperature.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(StartTemperature);
            }

            if (Properties2.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties2);
            }

            // The same null and empty skipping applies to StopTemperature. Array lengths alone
            // decide the offset of Properties3 in the payload.
            if (StopTemperature != null && StopTemperature.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(StopTemperature);
            }

            if (Properties3.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties3);
            }

            // The AlarmTemperatureValue bytes go last, so a longer or shorter array changes only
            // the total length and no earlier offset.
            if (AlarmTemperatureValue != null && AlarmTemperatureValue.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(AlarmTemperatureValue);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SETUP_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the setup set frame with a byte layout identical to the setup report. The two
        /// methods differ only in the command type they look up.
        /// </summary>
        public static byte[] Zw_ChimneyFanSetupSetFrame(byte Mode, byte BoostTime, byte StopTime, byte MinSpeed, byte Properties1, byte[] StartTemperature, byte Properties2, byte[] StopTemperature, byte Properties3, byte[] AlarmTemperatureValue)
        {
            List<byte> data = new List<byte>();

            if (Mode.GetType().Equals(typeof(byte)))
            {
                data.Add(Mode);
            }

            if (BoostTime.GetType().Equals(typeof(byte)))
            {
                data.Add(BoostTime);
            }

            if (StopTime.GetType().Equals(typeof(byte)))
            {
                data.Add(StopTime);
            }

            if (MinSpeed.GetType().Equals(typeof(byte)))
            {
                data.Add(MinSpeed);
            }

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            // Each temperature array follows its properties byte with no separator or length byte.
            // A caller must therefore pass arrays whose sizes match what the receiver expects.
            if (StartTemperature != null && StartTemperature.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(StartTemperature);
            }

            if (Properties2.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties2);
            }

            if (StopTemperature != null && StopTemperature.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(StopTemperature);
            }

            if (Properties3.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties3);
            }

            if (AlarmTemperatureValue != null && AlarmTemperatureValue.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(AlarmTemperatureValue);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SETUP_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the fan speed request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanSpeedGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SPEED_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the fan speed report with the single Speed byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanSpeedReportFrame(byte Speed)
        {
            List<byte> data = new List<byte>();

            if (Speed.GetType().Equals(typeof(byte)))
            {
                data.Add(Speed);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SPEED_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the fan speed set frame with the one-byte Speed payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanSpeedSetFrame(byte Speed)
        {
            List<byte> data = new List<byte>();

            if (Speed.GetType().Equals(typeof(byte)))
            {
                data.Add(Speed);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_SPEED_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the start temperature request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanStartTempGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_START_TEMP_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the start temperature report as Properties1 then the Value bytes. A null Value
        /// yields a one-byte payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanStartTempReportFrame(byte Properties1, byte[] Value)
        {
            List<byte> data = new List<byte>();

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            if (Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(Value);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_START_TEMP_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the start temperature set frame, laid out like the report and the alarm
        /// temperature frames.
        /// </summary>
        public static byte[] Zw_ChimneyFanStartTempSetFrame(byte Properties1, byte[] Value)
        {
            List<byte> data = new List<byte>();

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data.Add(Properties1);
            }

            if (Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                data.AddRange(Value);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_START_TEMP_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the state request with an empty payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanStateGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STATE_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
            
        }

        /// <summary>
        /// Builds the state report with the single State byte as its payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanStateReportFrame(byte State)
        {
            List<byte> data = new List<byte>();

            if (State.GetType().Equals(typeof(byte)))
            {
                data.Add(State);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STATE_REPORT);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the state set frame with the one-byte State payload.
        /// </summary>
        public static byte[] Zw_ChimneyFanStateSetFrame(byte State)
        {
            List<byte> data = new List<byte>();

            if (State.GetType().Equals(typeof(byte)))
            {
                data.Add(State);
            }


            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STATE_SET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }

        /// <summary>
        /// Builds the status request with an empty payload, so only the class and command keys
        /// reach FillCmd.
        /// </summary>
        public static byte[] Zw_ChimneyFanStatusGetFrame()
        {
            List<byte> data = new List<byte>();

            CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STATUS_GET);
            return FillCmd(data.ToArray(), new byte[] { cmdClass  .Key, cmd.Key });
        }
    }
}
