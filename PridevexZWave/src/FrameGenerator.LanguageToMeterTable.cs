/*
 * Builds Z-Wave command frames as static byte-array factories for the language, lock,
 * manufacturer-specific, meter-pulse and meter-table command classes. Each method gathers its
 * arguments into a parameter list in declaration order. It then resolves a command class and one
 * of its commands by name through CommandClasses, packs the two resolved Key values into a
 * two-byte keys array, and hands parameters and keys to FillCmd, whose result is returned. No
 * state is kept between calls, so the methods can be called in any order. Fixed-size fields arrive
 * as separate bytes, and the few variable-length fields arrive as byte arrays that are appended
 * whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Payload is Language1, Language2, Language3, Country1, Country2 in that order, so a call
        /// with (1, 2, 3, 4, 5) passes the parameter array {1, 2, 3, 4, 5} to FillCmd.
        /// </summary>
        public static byte[] Zw_LanguageReportFrame(byte Language1, byte Language2, byte Language3, byte Country1, byte Country2)
        {
            // The append order below is the field order of the payload, so swapping two blocks
            // changes the frame layout even though every value still gets in.
            List<byte> list = new List<byte>();

            // Language1 is declared byte, so its runtime type is System.Byte and this test passes
            // on every call; all five fields are therefore always appended, and no value range is
            // checked.
            if (typeof(byte).Equals(Language1.GetType()))
            {
                list.Add(Language1);
            }

            if (typeof(byte).Equals(Language2.GetType()))
            {
                list.Add(Language2);
            }

            if (typeof(byte).Equals(Language3.GetType()))
            {
                list.Add(Language3);
            }

            if (typeof(byte).Equals(Country1.GetType()))
            {
                list.Add(Country1);
            }

            if (typeof(byte).Equals(Country2.GetType()))
            {
                list.Add(Country2);
            }

            // The class is resolved first because the command is searched inside the returned
            // class; both Key values are read straight away, so both lookups must yield an object
            // for a frame to be built.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LANGUAGE);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LANGUAGE_REPORT);

            byte[] parameters = list.ToArray();
            // keys always holds exactly two bytes, with the command class key first and the
            // command key second.
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            // Payload and keys travel to FillCmd as separate arrays, so the payload length here is
            // simply the number of bytes appended above.
            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Takes the same five-byte payload in the same order as Zw_LanguageReportFrame; if the
        /// field layout changes, both builders have to change together.
        /// </summary>
        public static byte[] Zw_LanguageSetFrame(byte Language1, byte Language2, byte Language3, byte Country1, byte Country2)
        {
            List<byte> list = new List<byte>();

            // This test holds for any byte, so all five arguments always reach the payload.
            if (typeof(byte).Equals(Language1.GetType()))
            {
                list.Add(Language1);
            }

            if (typeof(byte).Equals(Language2.GetType()))
            {
                list.Add(Language2);
            }

            if (typeof(byte).Equals(Language3.GetType()))
            {
                list.Add(Language3);
            }

            if (typeof(byte).Equals(Country1.GetType()))
            {
                list.Add(Country1);
            }

            if (typeof(byte).Equals(Country2.GetType()))
            {
                list.Add(Country2);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LANGUAGE);
            // Resolving LANGUAGE_SET here instead of LANGUAGE_REPORT is the only difference from
            // the report builder above.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LANGUAGE_SET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Builds a frame with no payload, only the class and command keys.
        /// </summary>
        public static byte[] Zw_LockGetFrame()
        {
            // The list stays empty, so parameters becomes a zero-length array rather than null
            // when it reaches FillCmd.
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LOCK);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LOCK_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Payload is the single LockState byte, copied unchanged with no check on its value.
        /// </summary>
        public static byte[] Zw_LockReportFrame(byte LockState)
        {
            List<byte> list = new List<byte>();

            // This test always passes for a byte argument, so the payload is always exactly one
            // byte long.
            if (typeof(byte).Equals(LockState.GetType()))
            {
                list.Add(LockState);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LOCK);
            // The lock report and lock set builders share the same one-byte layout and differ only
            // in this command name.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LOCK_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Same one-byte LockState payload as Zw_LockReportFrame, resolved under the set command
        /// instead.
        /// </summary>
        public static byte[] Zw_LockSetFrame(byte LockState)
        {
            List<byte> list = new List<byte>();

            if (typeof(byte).Equals(LockState.GetType()))
            {
                list.Add(LockState);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_LOCK);
            // LOCK_SET is looked up inside the lock class resolved on the line above, so a rename
            // in either name table breaks this call.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.LOCK_SET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload and follows the same empty-list path as Zw_LockGetFrame.
        /// </summary>
        public static byte[] Zw_ManufacturerSpecificGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MANUFACTURER_SPECIFIC);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.MANUFACTURER_SPECIFIC_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Six-byte payload in the order ManufacturerID1, ManufacturerID2, ProductTypeID1,
        /// ProductTypeID2, ProductID1, ProductID2. Each identifier arrives already split into two
        /// bytes and is copied as given, so (0x01, 0x02, 0x03, 0x04, 0x05, 0x06) yields parameters
        /// {0x01, 0x02, 0x03, 0x04, 0x05, 0x06}.
        /// </summary>
        public static byte[] Zw_ManufacturerSpecificReportFrame(byte ManufacturerID1, byte ManufacturerID2, byte ProductTypeID1, byte ProductTypeID2, byte ProductID1, byte ProductID2)
        {
            List<byte> list = new List<byte>();

            // All six checks pass for byte arguments, giving a fixed six-byte payload.
            if (typeof(byte).Equals(ManufacturerID1.GetType()))
            {
                list.Add(ManufacturerID1);
            }

            if (typeof(byte).Equals(ManufacturerID2.GetType()))
            {
                list.Add(ManufacturerID2);
            }

            if (typeof(byte).Equals(ProductTypeID1.GetType()))
            {
                list.Add(ProductTypeID1);
            }

            if (typeof(byte).Equals(ProductTypeID2.GetType()))
            {
                list.Add(ProductTypeID2);
            }

            if (typeof(byte).Equals(ProductID1.GetType()))
            {
                list.Add(ProductID1);
            }

            if (typeof(byte).Equals(ProductID2.GetType()))
            {
                list.Add(ProductID2);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MANUFACTURER_SPECIFIC);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.MANUFACTURER_SPECIFIC_REPORT);

            // parameters is built only after every field has been appended, so the array reflects
            // the full list in insertion order.
            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload; only the meter pulse class key and get command key are passed on.
        /// </summary>
        public static byte[] Zw_MeterPulseGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_PULSE);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_PULSE_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Four-byte payload, PulseCount1 through PulseCount4 in that order; the bytes are never
        /// combined into a number here, so which byte carries which part of the count is set
        /// entirely by the caller.
        /// </summary>
        public static byte[] Zw_MeterPulseReportFrame(byte PulseCount1, byte PulseCount2, byte PulseCount3, byte PulseCount4)
        {
            List<byte> list = new List<byte>();

            // Each of the four tests passes for a byte, so the payload is always four bytes.
            if (typeof(byte).Equals(PulseCount1.GetType()))
            {
                list.Add(PulseCount1);
            }

            if (typeof(byte).Equals(PulseCount2.GetType()))
            {
                list.Add(PulseCount2);
            }

            if (typeof(byte).Equals(PulseCount3.GetType()))
            {
                list.Add(PulseCount3);
            }

            if (typeof(byte).Equals(PulseCount4.GetType()))
            {
                list.Add(PulseCount4);
            }

            // Resolved under COMMAND_CLASS_METER_PULSE, the same class as Zw_MeterPulseGetFrame.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_PULSE);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_PULSE_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Payload is Properties1 followed by a variable-length byte array. For example,
        /// Properties1 = 0x03 with the array {0x10, 0x20, 0x30} gives the four-byte payload {0x03,
        /// 0x10, 0x20, 0x30}.
        /// </summary>
        public static byte[] Zw_MeterTblTablePointAdmNoSetFrame(byte Properties1, byte[] MeterPointAdmNumberCharacter)
        {
            List<byte> list = new List<byte>();

            // Properties1 is always appended, so it always sits at payload index 0.
            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            // A null array is skipped and leaves a one-byte payload; a non-null array, even an
            // empty one, is appended whole in its own order. Nothing here ties Properties1 to the
            // array length, so the two values are passed through independently.
            if (MeterPointAdmNumberCharacter != null && typeof(byte[]).Equals(MeterPointAdmNumberCharacter.GetType()))
            {
                list.AddRange(MeterPointAdmNumberCharacter);
            }

            // This setter resolves COMMAND_CLASS_METER_TBL_CONFIG, while the matching get and
            // report builders further down resolve COMMAND_CLASS_METER_TBL_MONITOR, so their class
            // keys come from different entries.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_CONFIG);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_POINT_ADM_NO_SET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Four-byte payload: ReportsToFollow at index 0, then CurrentOperatingStatus1 to
        /// CurrentOperatingStatus3 at indices 1 to 3.
        /// </summary>
        public static byte[] Zw_MeterTblStatusReportFrame(byte ReportsToFollow, byte CurrentOperatingStatus1, byte CurrentOperatingStatus2, byte CurrentOperatingStatus3)
        {
            List<byte> list = new List<byte>();

            // ReportsToFollow is copied as given; the method does not count or produce any
            // follow-up reports.
            if (typeof(byte).Equals(ReportsToFollow.GetType()))
            {
                list.Add(ReportsToFollow);
            }

            if (typeof(byte).Equals(CurrentOperatingStatus1.GetType()))
            {
                list.Add(CurrentOperatingStatus1);
            }

            if (typeof(byte).Equals(CurrentOperatingStatus2.GetType()))
            {
                list.Add(CurrentOperatingStatus2);
            }

            if (typeof(byte).Equals(CurrentOperatingStatus3.GetType()))
            {
                list.Add(CurrentOperatingStatus3);
            }

            // COMMAND_CLASS_METER_TBL_MONITOR is shared by this and most of the builders below;
            // between them, only the command name and the payload fields change.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_STATUS_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Fifteen-byte payload: MaximumReports, then seven start bytes (StartYear1, StartYear2,
        /// month, day, hour, minute, second), then seven stop bytes in the same pattern. The year
        /// arrives as two bytes copied as given, and no date is validated, so a month of 13 passes
        /// straight through.
        /// </summary>
        public static byte[] Zw_MeterTblStatusDateGetFrame(byte MaximumReports, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StartSecondLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime, byte StopSecondLocalTime)
        {
            List<byte> list = new List<byte>();

            // MaximumReports takes payload index 0, ahead of both time ranges.
            if (typeof(byte).Equals(MaximumReports.GetType()))
            {
                list.Add(MaximumReports);
            }

            // Start time fields occupy payload indices 1 to 7.
            if (typeof(byte).Equals(StartYear1.GetType()))
            {
                list.Add(StartYear1);
            }

            if (typeof(byte).Equals(StartYear2.GetType()))
            {
                list.Add(StartYear2);
            }

            if (typeof(byte).Equals(StartMonth.GetType()))
            {
                list.Add(StartMonth);
            }

            if (typeof(byte).Equals(StartDay.GetType()))
            {
                list.Add(StartDay);
            }

            if (typeof(byte).Equals(StartHourLocalTime.GetType()))
            {
                list.Add(StartHourLocalTime);
            }

            if (typeof(byte).Equals(StartMinuteLocalTime.GetType()))
            {
                list.Add(StartMinuteLocalTime);
            }

            if (typeof(byte).Equals(StartSecondLocalTime.GetType()))
            {
                list.Add(StartSecondLocalTime);
            }

            // Stop time fields occupy payload indices 8 to 14, directly after
            // StartSecondLocalTime, with no separator.
            if (typeof(byte).Equals(StopYear1.GetType()))
            {
                list.Add(StopYear1);
            }

            if (typeof(byte).Equals(StopYear2.GetType()))
            {
                list.Add(StopYear2);
            }

            if (typeof(byte).Equals(StopMonth.GetType()))
            {
                list.Add(StopMonth);
            }

            if (typeof(byte).Equals(StopDay.GetType()))
            {
                list.Add(StopDay);
            }

            if (typeof(byte).Equals(StopHourLocalTime.GetType()))
            {
                list.Add(StopHourLocalTime);
            }

            if (typeof(byte).Equals(StopMinuteLocalTime.GetType()))
            {
                list.Add(StopMinuteLocalTime);
            }

            if (typeof(byte).Equals(StopSecondLocalTime.GetType()))
            {
                list.Add(StopSecondLocalTime);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Shares the monitor class with the other status builders; only the command differs.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_STATUS_DATE_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Payload is the single StatusEventLogDepth byte.
        /// </summary>
        public static byte[] Zw_MeterTblStatusDepthGetFrame(byte StatusEventLogDepth)
        {
            List<byte> list = new List<byte>();

            // Always passes for a byte argument, so the payload is always one byte.
            if (typeof(byte).Equals(StatusEventLogDepth.GetType()))
            {
                list.Add(StatusEventLogDepth);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Uses the same class lookup as the other status requests, paired with the depth get
            // command.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_STATUS_DEPTH_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload, so parameters reaches FillCmd as a zero-length array.
        /// </summary>
        public static byte[] Zw_MeterTblStatusSupportedGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_STATUS_SUPPORTED_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Four-byte payload: SupportedOperatingStatus1 to SupportedOperatingStatus3 at indices 0
        /// to 2, then StatusEventLogDepth at index 3. In Zw_MeterTblStatusDepthGetFrame the same
        /// field is the only byte, at index 0.
        /// </summary>
        public static byte[] Zw_MeterTblStatusSupportedReportFrame(byte SupportedOperatingStatus1, byte SupportedOperatingStatus2, byte SupportedOperatingStatus3, byte StatusEventLogDepth)
        {
            List<byte> list = new List<byte>();

            // All four tests pass for byte arguments, so the payload length is fixed at four.
            if (typeof(byte).Equals(SupportedOperatingStatus1.GetType()))
            {
                list.Add(SupportedOperatingStatus1);
            }

            if (typeof(byte).Equals(SupportedOperatingStatus2.GetType()))
            {
                list.Add(SupportedOperatingStatus2);
            }

            if (typeof(byte).Equals(SupportedOperatingStatus3.GetType()))
            {
                list.Add(SupportedOperatingStatus3);
            }

            if (typeof(byte).Equals(StatusEventLogDepth.GetType()))
            {
                list.Add(StatusEventLogDepth);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Resolves the supported-report command, the counterpart of the no-payload request
            // built by Zw_MeterTblStatusSupportedGetFrame.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_STATUS_SUPPORTED_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Three-byte payload: DatasetRequested1, DatasetRequested2, DatasetRequested3, in that
        /// order.
        /// </summary>
        public static byte[] Zw_MeterTblCurrentDataGetFrame(byte DatasetRequested1, byte DatasetRequested2, byte DatasetRequested3)
        {
            List<byte> list = new List<byte>();

            // Each dataset byte is appended unchanged; no bit within it is inspected here.
            if (typeof(byte).Equals(DatasetRequested1.GetType()))
            {
                list.Add(DatasetRequested1);
            }

            if (typeof(byte).Equals(DatasetRequested2.GetType()))
            {
                list.Add(DatasetRequested2);
            }

            if (typeof(byte).Equals(DatasetRequested3.GetType()))
            {
                list.Add(DatasetRequested3);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Uses the monitor class with the current data get command.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_CURRENT_DATA_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Twelve-byte payload: ReportsToFollow, Properties1, Dataset1 to Dataset3 at indices 2 to
        /// 4, then a timestamp of Year1, Year2, month, day, hour, minute and second at indices 5 to
        /// 11.
        /// </summary>
        public static byte[] Zw_MeterTblCurrentDataReportFrame(byte ReportsToFollow, byte Properties1, byte Dataset1, byte Dataset2, byte Dataset3, byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime)
        {
            List<byte> list = new List<byte>();

            // ReportsToFollow leads the payload at index 0, as in Zw_MeterTblStatusReportFrame.
            if (typeof(byte).Equals(ReportsToFollow.GetType()))
            {
                list.Add(ReportsToFollow);
            }

            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            if (typeof(byte).Equals(Dataset1.GetType()))
            {
                list.Add(Dataset1);
            }

            if (typeof(byte).Equals(Dataset2.GetType()))
            {
                list.Add(Dataset2);
            }

            if (typeof(byte).Equals(Dataset3.GetType()))
            {
                list.Add(Dataset3);
            }

            // The timestamp starts at payload index 5; the year is taken as two separate bytes,
            // copied as given.
            if (typeof(byte).Equals(Year1.GetType()))
            {
                list.Add(Year1);
            }

            if (typeof(byte).Equals(Year2.GetType()))
            {
                list.Add(Year2);
            }

            if (typeof(byte).Equals(Month.GetType()))
            {
                list.Add(Month);
            }

            if (typeof(byte).Equals(Day.GetType()))
            {
                list.Add(Day);
            }

            if (typeof(byte).Equals(HourLocalTime.GetType()))
            {
                list.Add(HourLocalTime);
            }

            if (typeof(byte).Equals(MinuteLocalTime.GetType()))
            {
                list.Add(MinuteLocalTime);
            }

            if (typeof(byte).Equals(SecondLocalTime.GetType()))
            {
                list.Add(SecondLocalTime);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // This shares its twelve-byte layout with Zw_MeterTblHistoricalDataReportFrame; the
            // two differ only in the command resolved here.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_CURRENT_DATA_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Eighteen-byte payload: MaximumReports, three HistoricalDatasetRequested bytes, a
        /// seven-byte start time and a seven-byte stop time. Compared with
        /// Zw_MeterTblStatusDateGetFrame, the three dataset bytes sit between MaximumReports and
        /// the start time, which shifts both time ranges three places later.
        /// </summary>
        public static byte[] Zw_MeterTblHistoricalDataGetFrame(byte MaximumReports, byte HistoricalDatasetRequested1, byte HistoricalDatasetRequested2, byte HistoricalDatasetRequested3, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StartSecondLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime, byte StopSecondLocalTime)
        {
            List<byte> list = new List<byte>();

            // MaximumReports is at index 0, followed by the dataset bytes at indices 1 to 3.
            if (typeof(byte).Equals(MaximumReports.GetType()))
            {
                list.Add(MaximumReports);
            }

            if (typeof(byte).Equals(HistoricalDatasetRequested1.GetType()))
            {
                list.Add(HistoricalDatasetRequested1);
            }

            if (typeof(byte).Equals(HistoricalDatasetRequested2.GetType()))
            {
                list.Add(HistoricalDatasetRequested2);
            }

            if (typeof(byte).Equals(HistoricalDatasetRequested3.GetType()))
            {
                list.Add(HistoricalDatasetRequested3);
            }

            // Start time fields occupy payload indices 4 to 10.
            if (typeof(byte).Equals(StartYear1.GetType()))
            {
                list.Add(StartYear1);
            }

            if (typeof(byte).Equals(StartYear2.GetType()))
            {
                list.Add(StartYear2);
            }

            if (typeof(byte).Equals(StartMonth.GetType()))
            {
                list.Add(StartMonth);
            }

            if (typeof(byte).Equals(StartDay.GetType()))
            {
                list.Add(StartDay);
            }

            if (typeof(byte).Equals(StartHourLocalTime.GetType()))
            {
                list.Add(StartHourLocalTime);
            }

            if (typeof(byte).Equals(StartMinuteLocalTime.GetType()))
            {
                list.Add(StartMinuteLocalTime);
            }

            if (typeof(byte).Equals(StartSecondLocalTime.GetType()))
            {
                list.Add(StartSecondLocalTime);
            }

            // Stop time fields occupy payload indices 11 to 17; no check that the stop time
            // follows the start time is made.
            if (typeof(byte).Equals(StopYear1.GetType()))
            {
                list.Add(StopYear1);
            }

            if (typeof(byte).Equals(StopYear2.GetType()))
            {
                list.Add(StopYear2);
            }

            if (typeof(byte).Equals(StopMonth.GetType()))
            {
                list.Add(StopMonth);
            }

            if (typeof(byte).Equals(StopDay.GetType()))
            {
                list.Add(StopDay);
            }

            if (typeof(byte).Equals(StopHourLocalTime.GetType()))
            {
                list.Add(StopHourLocalTime);
            }

            if (typeof(byte).Equals(StopMinuteLocalTime.GetType()))
            {
                list.Add(StopMinuteLocalTime);
            }

            if (typeof(byte).Equals(StopSecondLocalTime.GetType()))
            {
                list.Add(StopSecondLocalTime);
            }


            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Resolves the historical data get command under the monitor class.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_HISTORICAL_DATA_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Same twelve-byte parameter list and order as Zw_MeterTblCurrentDataReportFrame:
        /// ReportsToFollow, Properties1, three dataset bytes, then a seven-byte timestamp at
        /// indices 5 to 11.
        /// </summary>
        public static byte[] Zw_MeterTblHistoricalDataReportFrame(byte ReportsToFollow, byte Properties1, byte Dataset1, byte Dataset2, byte Dataset3, byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime)
        {
            List<byte> list = new List<byte>();

            // Every check in this method passes for byte arguments, so all twelve values always
            // appear.
            if (typeof(byte).Equals(ReportsToFollow.GetType()))
            {
                list.Add(ReportsToFollow);
            }

            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            if (typeof(byte).Equals(Dataset1.GetType()))
            {
                list.Add(Dataset1);
            }

            if (typeof(byte).Equals(Dataset2.GetType()))
            {
                list.Add(Dataset2);
            }

            if (typeof(byte).Equals(Dataset3.GetType()))
            {
                list.Add(Dataset3);
            }

            if (typeof(byte).Equals(Year1.GetType()))
            {
                list.Add(Year1);
            }

            if (typeof(byte).Equals(Year2.GetType()))
            {
                list.Add(Year2);
            }

            if (typeof(byte).Equals(Month.GetType()))
            {
                list.Add(Month);
            }

            if (typeof(byte).Equals(Day.GetType()))
            {
                list.Add(Day);
            }

            if (typeof(byte).Equals(HourLocalTime.GetType()))
            {
                list.Add(HourLocalTime);
            }

            if (typeof(byte).Equals(MinuteLocalTime.GetType()))
            {
                list.Add(MinuteLocalTime);
            }

            if (typeof(byte).Equals(SecondLocalTime.GetType()))
            {
                list.Add(SecondLocalTime);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // The historical report command is the only thing that distinguishes this frame from
            // the current data report.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_HISTORICAL_DATA_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Eleven-byte payload: Properties1 and Properties2 at indices 0 and 1, then three groups
        /// of three bytes: DatasetSupported at 2 to 4, DatasetHistorySupported at 5 to 7, and
        /// DataHistorySupported at 8 to 10.
        /// </summary>
        public static byte[] Zw_MeterTblReportFrame(byte Properties1, byte Properties2, byte DatasetSupported1, byte DatasetSupported2, byte DatasetSupported3, byte DatasetHistorySupported1, byte DatasetHistorySupported2, byte DatasetHistorySupported3, byte DataHistorySupported1, byte DataHistorySupported2, byte DataHistorySupported3)
        {
            List<byte> list = new List<byte>();

            // Both property bytes are copied as given, with no bits masked or combined.
            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            if (typeof(byte).Equals(Properties2.GetType()))
            {
                list.Add(Properties2);
            }

            if (typeof(byte).Equals(DatasetSupported1.GetType()))
            {
                list.Add(DatasetSupported1);
            }

            if (typeof(byte).Equals(DatasetSupported2.GetType()))
            {
                list.Add(DatasetSupported2);
            }

            if (typeof(byte).Equals(DatasetSupported3.GetType()))
            {
                list.Add(DatasetSupported3);
            }

            if (typeof(byte).Equals(DatasetHistorySupported1.GetType()))
            {
                list.Add(DatasetHistorySupported1);
            }

            if (typeof(byte).Equals(DatasetHistorySupported2.GetType()))
            {
                list.Add(DatasetHistorySupported2);
            }

            if (typeof(byte).Equals(DatasetHistorySupported3.GetType()))
            {
                list.Add(DatasetHistorySupported3);
            }

            if (typeof(byte).Equals(DataHistorySupported1.GetType()))
            {
                list.Add(DataHistorySupported1);
            }

            if (typeof(byte).Equals(DataHistorySupported2.GetType()))
            {
                list.Add(DataHistorySupported2);
            }

            if (typeof(byte).Equals(DataHistorySupported3.GetType()))
            {
                list.Add(DataHistorySupported3);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Resolves the table report command under the monitor class.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload; only the monitor class key and capability get key are sent on.
        /// </summary>
        public static byte[] Zw_MeterTblTableCapabilityGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_CAPABILITY_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload, built the same way as the other get requests in this file.
        /// </summary>
        public static byte[] Zw_MeterTblTableIdGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_ID_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Payload is Properties1 followed by the MeterIDCharacter bytes, following the same rules
        /// as the point administration number builders: for example, a five-byte array gives a
        /// six-byte payload.
        /// </summary>
        public static byte[] Zw_MeterTblTableIdReportFrame(byte Properties1, byte[] MeterIDCharacter)
        {
            List<byte> list = new List<byte>();

            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            // A null MeterIDCharacter leaves only Properties1, while a non-null array is appended
            // in full in its own order, with no limit on its length.
            if (MeterIDCharacter != null && typeof(byte[]).Equals(MeterIDCharacter.GetType()))
            {
                list.AddRange(MeterIDCharacter);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Resolves the table ID report command, the counterpart of Zw_MeterTblTableIdGetFrame.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_ID_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload and is resolved under the monitor class, while the matching setter
        /// uses the config class.
        /// </summary>
        public static byte[] Zw_MeterTblTablePointAdmNoGetFrame()
        {
            List<byte> list = new List<byte>();

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_POINT_ADM_NO_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Same layout as Zw_MeterTblTablePointAdmNoSetFrame: Properties1, then the array bytes,
        /// with a null array contributing nothing.
        /// </summary>
        public static byte[] Zw_MeterTblTablePointAdmNoReportFrame(byte Properties1, byte[] MeterPointAdmNumberCharacter)
        {
            List<byte> list = new List<byte>();

            if (typeof(byte).Equals(Properties1.GetType()))
            {
                list.Add(Properties1);
            }

            // An empty array passes this check but adds no bytes, so it gives the same one-byte
            // payload as null.
            if (MeterPointAdmNumberCharacter != null && typeof(byte[]).Equals(MeterPointAdmNumberCharacter.GetType()))
            {
                list.AddRange(MeterPointAdmNumberCharacter);
            }

            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_MONITOR);
            // Only the class and command differ from the setter: monitor class here, config class
            // there.
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_TABLE_POINT_ADM_NO_REPORT);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

        /// <summary>
        /// Carries no payload; it is the only builder in this file that resolves
        /// COMMAND_CLASS_METER_TBL_PUSH.
        /// </summary>
        public static byte[] Zw_MeterTblPushConfigurationGetFrame()
        {
            List<byte> list = new List<byte>();

            // The push configuration get command is searched within the push class resolved on the
            // line above.
            CommandClasses.CommandClass cmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_PUSH);
            CommandClasses.Command cmd = cmdClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_PUSH_CONFIGURATION_GET);

            byte[] parameters = list.ToArray();
            byte[] keys = new byte[] { cmdClass.Key, cmd.Key };

            return FillCmd(parameters, keys);
        }

    }
}
