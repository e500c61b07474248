using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Command Class Thermostat Setpoint: 
        /// Thermostat Setpoint Report:
        /// This command is used to report the Level and Level2 values of the device.
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="Level2"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_ThermostatSetpointReportFrame(byte Level, byte Level2, byte[] Value)
        {
            // Each byte argument is appended in parameter order, so the order of these lines is
            // the order of the bytes after the two header bytes.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Level.GetType().Equals(typeof(byte))) { data.Add(Level); }
            if (Level2.GetType().Equals(typeof(byte))) { data.Add(Level2); }
            // A null Value is skipped rather than rejected, so the frame simply ends after Level2;
            // the receiver must not expect a fixed length here.
            if (Value != null && Value.GetType().Equals(typeof(byte[]))) { data.AddRange(Value); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_REPORT);
            // The header pair is passed as class key first, then command key, matching the leading
            // bytes every frame in this class carries.
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Thermostat Setpoint: 
        /// Thermostat Setpoint Set:
        /// This command sets the command destination to a desired temprature level.
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="Level2"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_ThermostatSetpointSetFrame(byte Level, byte Level2, byte[] Value)
        {
            // Same layout as the report frame; only the command key differs, so the two must stay
            // in step if a field is added.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Level.GetType().Equals(typeof(byte))) { data.Add(Level); }
            if (Level2.GetType().Equals(typeof(byte))) { data.Add(Level2); }
            // A null Value leaves a frame with only Level and Level2 as payload.
            if (Value != null && Value.GetType().Equals(typeof(byte[]))) { data.AddRange(Value); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_SET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Thermostat Setpoint:
        /// Thermostat Setpoint Supported Get: 
        /// This command is used to request the supported setpoint values from device.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_ThermostatSetpointSupportedGetFrame()
        {
            // Get commands carry no payload, so an empty array goes to FillCmd and the frame is
            // just the two header bytes.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_SUPPORTED_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Thermostat Setpoint:
        /// Thermostat Setpoint Supported Report:
        /// This command is used to report the supported setpoints values of the device.
        /// </summary>
        /// <param name="BitMask"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_ThermostatSetpointSupportedReportFrame(byte[] BitMask)
        {
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[]))) { data.AddRange(BitMask); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_SUPPORTED_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time Parameters:
        /// Time Parameters Get:
        /// This command requests the current date and time.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeParametersGetFrame()
        {
            // The frame is only the class and command bytes; the reply is expected to be a Time
            // Parameters Report.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME_PARAMETERS);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_PARAMETERS_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time Parameters :
        ///  Time Parameters Report:
        /// This command is used to advertise the current UTC time.
        /// </summary>
        /// <param name="Year1"></param>
        /// <param name="Year2"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="HourUTC"></param>
        /// <param name="MinuteUTC"></param>
        /// <param name="SecondUTC"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeParametersReportFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourUTC, byte MinuteUTC, byte SecondUTC)
        {
            // Seven bytes follow the header in this fixed order: year as two bytes, then month,
            // day, hour, minute, second.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Year1.GetType().Equals(typeof(byte))) { data.Add(Year1); }
            if (Year2.GetType().Equals(typeof(byte))) { data.Add(Year2); }
            // No range check is done on month, day or time fields; out-of-range values are sent as
            // given.
            if (Month.GetType().Equals(typeof(byte))) { data.Add(Month); }
            if (Day.GetType().Equals(typeof(byte))) { data.Add(Day); }
            if (HourUTC.GetType().Equals(typeof(byte))) { data.Add(HourUTC); }
            if (MinuteUTC.GetType().Equals(typeof(byte))) { data.Add(MinuteUTC); }
            if (SecondUTC.GetType().Equals(typeof(byte))) { data.Add(SecondUTC); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME_PARAMETERS);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_PARAMETERS_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time Parameters:
        /// Time Parameters Set:
        /// This command is used to set the current date and time.
        /// </summary>
        /// <param name="Year1"></param>
        /// <param name="Year2"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <param name="HourUTC"></param>
        /// <param name="MinuteUTC"></param>
        /// <param name="SecondUTC"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeParametersSetFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourUTC, byte MinuteUTC, byte SecondUTC)
        {
            // The layout must match the report frame byte for byte, since a device echoes the set
            // values back in its report.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Year1.GetType().Equals(typeof(byte))) { data.Add(Year1); }
            if (Year2.GetType().Equals(typeof(byte))) { data.Add(Year2); }
            if (Month.GetType().Equals(typeof(byte))) { data.Add(Month); }
            if (Day.GetType().Equals(typeof(byte))) { data.Add(Day); }
            if (HourUTC.GetType().Equals(typeof(byte))) { data.Add(HourUTC); }
            if (MinuteUTC.GetType().Equals(typeof(byte))) { data.Add(MinuteUTC); }
            if (SecondUTC.GetType().Equals(typeof(byte))) { data.Add(SecondUTC); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME_PARAMETERS);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_PARAMETERS_SET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time:
        /// Date Get:
        /// This command is requests the current date.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_DateGetFrame()
        {
            // Date Get lives in the Time class, not Time Parameters, so the class lookup differs
            // from the time-parameter frames above.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.DATE_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time :
        ///  Date Report:
        /// This command is used to advertise the current date.
        /// </summary>
        /// <param name="Year1"></param>
        /// <param name="Year2"></param>
        /// <param name="Month"></param>
        /// <param name="Day"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_DateReportFrame(byte Year1, byte Year2, byte Month, byte Day)
        {
            // Four bytes follow the header: the two year bytes, then month and day.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Year1.GetType().Equals(typeof(byte))) { data.Add(Year1); }
            if (Year2.GetType().Equals(typeof(byte))) { data.Add(Year2); }
            if (Month.GetType().Equals(typeof(byte))) { data.Add(Month); }
            if (Day.GetType().Equals(typeof(byte))) { data.Add(Day); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.DATE_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time :
        /// Time Get:
        /// This command is used to request the node local time with minute resolution.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time:
        /// Time Report:
        /// This command is used to advertise the time with minute resolution.  
        /// </summary>
        /// <param name="HourLocalTime"></param>
        /// <param name="MinuteLocalTime"></param>
        /// <param name="SecondLocalTime"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeReportFrame(byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime)
        {
            // Three bytes follow the header, in the order hour, minute, second.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (HourLocalTime.GetType().Equals(typeof(byte))) { data.Add(HourLocalTime); }
            if (MinuteLocalTime.GetType().Equals(typeof(byte))) { data.Add(MinuteLocalTime); }
            if (SecondLocalTime.GetType().Equals(typeof(byte))) { data.Add(SecondLocalTime); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time :
        /// Time Offset Get: 
        ///  This command is used to request the time zone, DST and timezone offset information.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeOffsetGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_OFFSET_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time :
        /// Time Offset Report: 
        /// This command is used to advertise the Time Zone, Daylight Saving Time and timezone offset information.  
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="MinuteTZO"></param>
        /// <param name="Level2"></param>
        /// <param name="MonthStartDST"></param>
        /// <param name="DayStartDST"></param>
        /// <param name="HourStartDST"></param>
        /// <param name="MonthEndDST"></param>
        /// <param name="DayEndDST"></param>
        /// <param name="HourEndDST"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeOffsetReportFrame(byte Level, byte MinuteTZO, byte Level2, byte MonthStartDST, byte DayStartDST, byte HourStartDST, byte MonthEndDST, byte DayEndDST, byte HourEndDST)
        {
            // Nine bytes follow the header. Level and Level2 are passed through unchanged, so any
            // sign or flag bits in them must already be packed by the caller.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Level.GetType().Equals(typeof(byte))) { data.Add(Level); }
            if (MinuteTZO.GetType().Equals(typeof(byte))) { data.Add(MinuteTZO); }
            if (Level2.GetType().Equals(typeof(byte))) { data.Add(Level2); }
            // The DST start and end fields are three bytes each, in the order month, day, hour.
            if (MonthStartDST.GetType().Equals(typeof(byte))) { data.Add(MonthStartDST); }
            if (DayStartDST.GetType().Equals(typeof(byte))) { data.Add(DayStartDST); }
            if (HourStartDST.GetType().Equals(typeof(byte))) { data.Add(HourStartDST); }
            if (MonthEndDST.GetType().Equals(typeof(byte))) { data.Add(MonthEndDST); }
            if (DayEndDST.GetType().Equals(typeof(byte))) { data.Add(DayEndDST); }
            if (HourEndDST.GetType().Equals(typeof(byte))) { data.Add(HourEndDST); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_OFFSET_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Time :
        /// Time Offset Set: 
        ///  This command is used to set the Time Zone, Daylight Saving Time and timezone offset information.
        /// </summary>
        /// <param name="Level"></param>
        /// <param name="MinuteTZO"></param>
        /// <param name="Level2"></param>
        /// <param name="MonthStartDST"></param>
        /// <param name="DayStartDST"></param>
        /// <param name="HourStartDST"></param>
        /// <param name="MonthEndDST"></param>
        /// <param name="DayEndDST"></param>
        /// <param name="HourEndDST"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_TimeOffsetSetFrame(byte Level, byte MinuteTZO, byte Level2, byte MonthStartDST, byte DayStartDST, byte HourStartDST, byte MonthEndDST, byte DayEndDST, byte HourEndDST)
        {
            // The order must match the offset report frame, since both describe the same fields.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Level.GetType().Equals(typeof(byte))) { data.Add(Level); }
            if (MinuteTZO.GetType().Equals(typeof(byte))) { data.Add(MinuteTZO); }
            if (Level2.GetType().Equals(typeof(byte))) { data.Add(Level2); }
            if (MonthStartDST.GetType().Equals(typeof(byte))) { data.Add(MonthStartDST); }
            if (DayStartDST.GetType().Equals(typeof(byte))) { data.Add(DayStartDST); }
            if (HourStartDST.GetType().Equals(typeof(byte))) { data.Add(HourStartDST); }
            if (MonthEndDST.GetType().Equals(typeof(byte))) { data.Add(MonthEndDST); }
            if (DayEndDST.GetType().Equals(typeof(byte))) { data.Add(DayEndDST); }
            if (HourEndDST.GetType().Equals(typeof(byte))) { data.Add(HourEndDST); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TIME);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.TIME_OFFSET_SET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }

        /// <summary>
        /// Command Class User Code: 
        /// User Code Get:
        /// This command is used to request the actual user code of a user.
        /// </summary>
        /// <param name="UserIdentifier"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_UserCodeGetFrame(byte UserIdentifier)
        {
            // One byte follows the header, which caps the user identifier at 255.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (UserIdentifier.GetType().Equals(typeof(byte))) { data.Add(UserIdentifier); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_USER_CODE);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.USER_CODE_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class User Code:
        /// User Code Report:
        /// This command is used to report the current status and the user code of the user.
        /// </summary>
        /// <param name="UserIdentifier"></param>
        /// <param name="UserIDStatus"></param>
        /// <param name="USERCODE"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_UserCodeReportFrame(byte UserIdentifier, byte UserIDStatus, byte[] USERCODE)
        {
            // The code bytes follow the identifier and status with no length prefix, so the frame
            // length is the only thing that shows how long the code is.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (UserIdentifier.GetType().Equals(typeof(byte))) { data.Add(UserIdentifier); }
            if (UserIDStatus.GetType().Equals(typeof(byte))) { data.Add(UserIDStatus); }
            // A null USERCODE gives a frame that has only the identifier and status.
            if (USERCODE != null && USERCODE.GetType().Equals(typeof(byte[]))) { data.AddRange(USERCODE); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_USER_CODE);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.USER_CODE_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class User Code:
        /// User Code Set:
        /// This command is used to add user codes or to delete user codes.  The User Code Report should be used to confirm the change.
        /// </summary>
        /// <param name="UserIdentifier"></param>
        /// <param name="UserIDStatus"></param>
        /// <param name="USERCODE"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_UserCodeSetFrame(byte UserIdentifier, byte UserIDStatus, byte[] USERCODE)
        {
            // As in the report, the code length is not written anywhere; the frame length alone
            // carries it.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (UserIdentifier.GetType().Equals(typeof(byte))) { data.Add(UserIdentifier); }
            if (UserIDStatus.GetType().Equals(typeof(byte))) { data.Add(UserIDStatus); }
            // Passing null leaves the code out and sends only the identifier and status.
            if (USERCODE != null && USERCODE.GetType().Equals(typeof(byte[]))) { data.AddRange(USERCODE); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_USER_CODE);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.USER_CODE_SET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class User Code:
        /// Users Number Get:
        /// This command requests the number of users that the device supports.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_UsersNumberGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_USER_CODE);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.USERS_NUMBER_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class User Code:
        /// Users Number Report:
        /// This command is used to report the number of users that the device supports.
        /// </summary>
        /// <param name="SupportedUsers"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_UsersNumberReportFrame(byte SupportedUsers)
        {
            // One byte follows the header, so the reported count can be no more than 255.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (SupportedUsers.GetType().Equals(typeof(byte))) { data.Add(SupportedUsers); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_USER_CODE);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.USERS_NUMBER_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Version: 
        /// Version Command Class Get:
        /// This command is used to request the supported version of the requested Command Class.
        /// </summary>
        /// <param name="RequestedCommandClass"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_VersionCommandClassGetFrame(byte RequestedCommandClass)
        {
            // The argument is the raw key of the command class being asked about, not a name, so
            // callers must look the key up first.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (RequestedCommandClass.GetType().Equals(typeof(byte))) { data.Add(RequestedCommandClass); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_VERSION);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.VERSION_COMMAND_CLASS_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Version:
        /// Version Command Class Report:
        /// This command is used to advertise the Command Class version supported
        /// </summary>
        /// <param name="RequestedCommandClass"></param>
        /// <param name="CommandClassVersion"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_VersionCommandClassReportFrame(byte RequestedCommandClass, byte CommandClassVersion)
        {
            // Two bytes follow the header: the class key being described, then its version.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (RequestedCommandClass.GetType().Equals(typeof(byte))) { data.Add(RequestedCommandClass); }
            if (CommandClassVersion.GetType().Equals(typeof(byte))) { data.Add(CommandClassVersion); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_VERSION);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.VERSION_COMMAND_CLASS_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Version:
        /// Version Get: 
        /// This command is used to request the library type, protocol version and application version.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_VersionGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_VERSION);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.VERSION_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Version:
        /// Version Report:
        /// This command is used to advertise the library type, protocol version and application version.
        /// </summary>
        /// <param name="ZWaveLibraryType"></param>
        /// <param name="ZWaveProtocolVersion"></param>
        /// <param name="ZWaveProtocolSubVersion"></param>
        /// <param name="ApplicationVersion"></param>
        /// <param name="ApplicationSubVersion"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_VersionReportFrame(byte ZWaveLibraryType, byte ZWaveProtocolVersion, byte ZWaveProtocolSubVersion, byte ApplicationVersion, byte ApplicationSubVersion)
        {
            // Five bytes follow the header in this order: library type, protocol version and
            // sub-version, then application version and sub-version.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (ZWaveLibraryType.GetType().Equals(typeof(byte))) { data.Add(ZWaveLibraryType); }
            if (ZWaveProtocolVersion.GetType().Equals(typeof(byte))) { data.Add(ZWaveProtocolVersion); }
            if (ZWaveProtocolSubVersion.GetType().Equals(typeof(byte))) { data.Add(ZWaveProtocolSubVersion); }
            if (ApplicationVersion.GetType().Equals(typeof(byte))) { data.Add(ApplicationVersion); }
            if (ApplicationSubVersion.GetType().Equals(typeof(byte))) { data.Add(ApplicationSubVersion); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_VERSION);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.VERSION_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up:
        /// Wake Up Interval Get:
        /// This command is used to request the current wakeup interval
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpIntervalGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up:
        /// Wake Up Interval Report:
        /// This command is used to advertise the wakeup interval that is set in the device.
        /// </summary>
        /// <param name="Seconds1"></param>
        /// <param name="Seconds2"></param>
        /// <param name="Seconds3"></param>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpIntervalReportFrame(byte Seconds1, byte Seconds2, byte Seconds3, byte NodeID)
        {
            // The interval is three bytes wide, so it can be no more than 16,777,215 seconds. Sent
            // most significant byte first, 3600 s = 0x000E10 gives 0x00, 0x0E, 0x10.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Seconds1.GetType().Equals(typeof(byte))) { data.Add(Seconds1); }
            if (Seconds2.GetType().Equals(typeof(byte))) { data.Add(Seconds2); }
            if (Seconds3.GetType().Equals(typeof(byte))) { data.Add(Seconds3); }
            // NodeID comes after the three interval bytes.
            if (NodeID.GetType().Equals(typeof(byte))) { data.Add(NodeID); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up:
        /// Wake Up Interval Set:
        /// This command is used to set the wakeup interval in the device.
        /// </summary>
        /// <param name="Seconds1"></param>
        /// <param name="Seconds2"></param>
        /// <param name="Seconds3"></param>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpIntervalSetFrame(byte Seconds1, byte Seconds2, byte Seconds3, byte NodeID)
        {
            // Same layout as the interval report: three interval bytes, then NodeID.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Seconds1.GetType().Equals(typeof(byte))) { data.Add(Seconds1); }
            if (Seconds2.GetType().Equals(typeof(byte))) { data.Add(Seconds2); }
            if (Seconds3.GetType().Equals(typeof(byte))) { data.Add(Seconds3); }
            if (NodeID.GetType().Equals(typeof(byte))) { data.Add(NodeID); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_SET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up: 
        /// Wake Up No More Information:
        /// This command may be used to instruct a battery operated node that it may go back to sleep.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpNoMoreInformationFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_NO_MORE_INFORMATION);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up: 
        /// Wake Up Notification:
        /// This command is used to notify other node(s) that the device is now awake.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpNotificationFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_NOTIFICATION);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up:
        /// Wake Up Interval Capabilities Get:
        /// This command is used to request the wakeup interval capabilities of a remote node.
        /// </summary>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpIntervalCapabilitiesGetFrame()
        {
            // The frame carries no payload.
            List<byte> data = new List<byte>();
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_CAPABILITIES_GET);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
        /// <summary>
        /// Command Class Wake Up:
        /// Wake Up Interval Capabilities Report:
        /// This command is used to report the wakeup interval capabilities of a remote node.
        /// </summary>
        /// <param name="MinimumWakeUpIntervalSeconds1"></param>
        /// <param name="MinimumWakeUpIntervalSeconds2"></param>
        /// <param name="MinimumWakeUpIntervalSeconds3"></param>
        /// <param name="MaximumWakeUpIntervalSeconds1"></param>
        /// <param name="MaximumWakeUpIntervalSeconds2"></param>
        /// <param name="MaximumWakeUpIntervalSeconds3"></param>
        /// <param name="DefaultWakeUpIntervalSeconds1"></param>
        /// <param name="DefaultWakeUpIntervalSeconds2"></param>
        /// <param name="DefaultWakeUpIntervalSeconds3"></param>
        /// <param name="WakeUpIntervalStepSeconds1"></param>
        /// <param name="WakeUpIntervalStepSeconds2"></param>
        /// <param name="WakeUpIntervalStepSeconds3"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_WakeUpIntervalCapabilitiesReportFrame(byte MinimumWakeUpIntervalSeconds1, byte MinimumWakeUpIntervalSeconds2, byte MinimumWakeUpIntervalSeconds3, byte MaximumWakeUpIntervalSeconds1, byte MaximumWakeUpIntervalSeconds2, byte MaximumWakeUpIntervalSeconds3, byte DefaultWakeUpIntervalSeconds1, byte DefaultWakeUpIntervalSeconds2, byte DefaultWakeUpIntervalSeconds3, byte WakeUpIntervalStepSeconds1, byte WakeUpIntervalStepSeconds2, byte WakeUpIntervalStepSeconds3)
        {
            // Four three-byte values follow the header in this order: minimum, maximum, default
            // and step, so there are twelve bytes.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (MinimumWakeUpIntervalSeconds1.GetType().Equals(typeof(byte))) { data.Add(MinimumWakeUpIntervalSeconds1); }
            if (MinimumWakeUpIntervalSeconds2.GetType().Equals(typeof(byte))) { data.Add(MinimumWakeUpIntervalSeconds2); }
            if (MinimumWakeUpIntervalSeconds3.GetType().Equals(typeof(byte))) { data.Add(MinimumWakeUpIntervalSeconds3); }
            if (MaximumWakeUpIntervalSeconds1.GetType().Equals(typeof(byte))) { data.Add(MaximumWakeUpIntervalSeconds1); }
            if (MaximumWakeUpIntervalSeconds2.GetType().Equals(typeof(byte))) { data.Add(MaximumWakeUpIntervalSeconds2); }
            if (MaximumWakeUpIntervalSeconds3.GetType().Equals(typeof(byte))) { data.Add(MaximumWakeUpIntervalSeconds3); }
            if (DefaultWakeUpIntervalSeconds1.GetType().Equals(typeof(byte))) { data.Add(DefaultWakeUpIntervalSeconds1); }
            if (DefaultWakeUpIntervalSeconds2.GetType().Equals(typeof(byte))) { data.Add(DefaultWakeUpIntervalSeconds2); }
            if (DefaultWakeUpIntervalSeconds3.GetType().Equals(typeof(byte))) { data.Add(DefaultWakeUpIntervalSeconds3); }
            if (WakeUpIntervalStepSeconds1.GetType().Equals(typeof(byte))) { data.Add(WakeUpIntervalStepSeconds1); }
            if (WakeUpIntervalStepSeconds2.GetType().Equals(typeof(byte))) { data.Add(WakeUpIntervalStepSeconds2); }
            if (WakeUpIntervalStepSeconds3.GetType().Equals(typeof(byte))) { data.Add(WakeUpIntervalStepSeconds3); }
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_CAPABILITIES_REPORT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }

        /// <summary>
        /// Command Class Zip 6lowpan: 
        /// Lowpan First Fragment:
        /// This command is used to indicate that this packet is the first fragment of a message and carries an uncompressed IPv6 header.
        /// </summary>
        /// <param name="Properties1"></param>
        /// <param name="DatagramSize2"></param>
        /// <param name="DatagramTag"></param>
        /// <param name="Payload"></param>
        /// <returns></returns>
        /// data byte[] assembled of parameters.
        public static byte[] Zw_LowpanFirstFragmentFrame(byte Properties1, byte DatagramSize2, byte DatagramTag, byte[] Payload)
        {
            // Three single bytes come before the payload: Properties1, DatagramSize2, then
            // DatagramTag.
            List<byte> data = new List<byte>();
            //If passed try adding as a byte array else try adding as single byte..
            if (Properties1.GetType().Equals(typeof(byte))) { data.Add(Properties1); }
            if (DatagramSize2.GetType().Equals(typeof(byte))) { data.Add(DatagramSize2); }
            if (DatagramTag.GetType().Equals(typeof(byte))) { data.Add(DatagramTag); }
            // A null Payload gives a fragment with only the three leading bytes after the header.
            if (Payload != null && Payload.GetType().Equals(typeof(byte[]))) { data.AddRange(Payload); }
            // The class and command lookups work the same way as for every other frame; only the
            // names differ.
            CommandClasses.CommandClass cls = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_6LOWPAN);
            CommandClasses.Command cmd = cls.FindCommandByName(CommandClasses.CommandTypes.LOWPAN_FIRST_FRAGMENT);
            return FillCmd(data.ToArray(), new byte[2] { cls.Key, cmd.Key });
        }
    }
}
