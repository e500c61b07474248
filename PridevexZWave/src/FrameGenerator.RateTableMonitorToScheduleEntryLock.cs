/*
 * Builds byte frames for Z-Wave commands in the rate table monitor, remote association, scene
 * activation, scene actuator and controller configuration, and schedule entry lock command
 * classes, with one static method per command. Every method follows the same path: it appends its
 * arguments to a new list in parameter order, looks up a command class descriptor by a type
 * constant, then looks up the command inside that class. It then passes the parameter bytes and a
 * two-byte header of class key and command key to FillCmd. No state is shared between calls, so
 * the methods can be called in any order, and no argument value is range-checked here.
 */
namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Builds the active-rate get request, which has no parameters, so the list stays empty and
        /// FillCmd receives a zero-length parameter array alongside the header.
        /// </summary>
        public static byte[] Zw_RateTblActiveRateGetFrame()
        {
            // The list is created even with nothing to add, so FillCmd gets the same shape of
            // input from every method: a parameter array that may be empty, plus a header array.
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();
            // The class descriptor is looked up on every call rather than held in a field. Its Key
            // becomes the first header byte, and the descriptor is also the scope in which the
            // command name is resolved on the next line.
            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            // The command is found through the class fetched above, so the command constant must
            // be one that this class's table holds.
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_ACTIVE_RATE_GET);
          
            // The header is built as class key followed by command key. Swapping the two, or
            // changing the order in which parameters were appended, changes the bytes FillCmd is
            // given.
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is a single byte: the rate parameter set ID exactly as passed.
        /// </summary>
        public static byte[] Zw_RateTblActiveRateReportFrame( byte RateParameterSetID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            // GetType() on a byte argument returns typeof(byte), so this test holds on every call
            // and the value is always appended. The same reasoning applies to each byte test in
            // this class, which is why every payload here has a fixed length set by the parameter
            // count.
            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_ACTIVE_RATE_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is four bytes: the parameter set ID, then the three requested-dataset bytes
        /// in order. For example, arguments (1, 0, 0, 7) produce parameters {1, 0, 0, 7}.
        /// </summary>
        public static byte[] Zw_RateTblCurrentDataGetFrame( byte RateParameterSetID, byte DatasetRequested1, byte DatasetRequested2, byte DatasetRequested3 )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }

            // The three dataset bytes are appended separately, in the order 1, 2, 3. The method
            // never joins them into one number, so the caller chooses which byte carries which
            // part of the value.
            if (DatasetRequested1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested1);
            }

            if (DatasetRequested2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested2);
            }

            if (DatasetRequested3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested3);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_CURRENT_DATA_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is twelve bytes: reports-to-follow, parameter set ID, three dataset bytes,
        /// two year bytes, month, day, hour, minute and second. Calendar fields are copied
        /// unchecked, so a month of 13 or an hour of 25 passes through unchanged.
        /// </summary>
        public static byte[] Zw_RateTblCurrentDataReportFrame( byte ReportsToFollow, byte RateParameterSetID, byte Dataset1, byte Dataset2, byte Dataset3, byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (ReportsToFollow.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ReportsToFollow);
            }

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }

            if (Dataset1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset1);
            }

            if (Dataset2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset2);
            }

            if (Dataset3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset3);
            }

            // Year1 is written before Year2, and the pair is not formed from an integer here. A
            // caller holding a whole year must split it and order the halves itself.
            if (Year1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Year1);
            }

            if (Year2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Year2);
            }

            if (Month.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Month);
            }

            if (Day.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Day);
            }

            // The three time-of-day bytes follow the date bytes. The local-time naming carries no
            // conversion in this code; the values go in as given.
            if (HourLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(HourLocalTime);
            }

            if (MinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinuteLocalTime);
            }

            if (SecondLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SecondLocalTime);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_CURRENT_DATA_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte, the parameter set ID, placed after the rate table monitor class
        /// key and the table get command key.
        /// </summary>
        public static byte[] Zw_RateTblGetFrame( byte RateParameterSetID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is nineteen bytes: maximum reports, parameter set ID, three
        /// requested-dataset bytes, seven start date-time bytes, then seven stop date-time bytes.
        /// Nothing checks that the start falls before the stop or that any field is in range.
        /// </summary>
        public static byte[] Zw_RateTblHistoricalDataGetFrame( byte MaximumReports, byte RateParameterSetID, byte DatasetRequested1, byte DatasetRequested2, byte DatasetRequested3, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StartSecondLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime, byte StopSecondLocalTime )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            // MaximumReports is the first parameter byte, ahead of the parameter set ID. This
            // order differs from the current-data get, where the ID comes first.
            if (MaximumReports.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaximumReports);
            }

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }

            if (DatasetRequested1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested1);
            }

            if (DatasetRequested2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested2);
            }

            if (DatasetRequested3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DatasetRequested3);
            }

            // The start block runs year (two bytes), month, day, hour, minute and second. With all
            // seven start bytes added, the parameter list holds 12 entries.
            if (StartYear1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartYear1);
            }

            if (StartYear2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartYear2);
            }

            if (StartMonth.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartMonth);
            }

            if (StartDay.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartDay);
            }

            if (StartHourLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartHourLocalTime);
            }

            if (StartMinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartMinuteLocalTime);
            }

            if (StartSecondLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartSecondLocalTime);
            }

            // The stop block repeats the start block's seven-byte layout, so StopYear1 is at
            // zero-based index 12 and StopSecondLocalTime is at index 18.
            if (StopYear1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopYear1);
            }

            if (StopYear2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopYear2);
            }

            if (StopMonth.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopMonth);
            }

            if (StopDay.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopDay);
            }

            if (StopHourLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopHourLocalTime);
            }

            if (StopMinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopMinuteLocalTime);
            }

            if (StopSecondLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopSecondLocalTime);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_HISTORICAL_DATA_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The byte layout matches the current-data report: the same twelve fields in the same
        /// order. Only the command constant looked up at the end differs, so both methods give the
        /// same parameter bytes for the same arguments.
        /// </summary>
        public static byte[] Zw_RateTblHistoricalDataReportFrame( byte ReportsToFollow, byte RateParameterSetID, byte Dataset1, byte Dataset2, byte Dataset3, byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            // ReportsToFollow is passed through as given. The method builds one frame per call and
            // does not track or decrement this value across calls.
            if (ReportsToFollow.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ReportsToFollow);
            }

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }

            if (Dataset1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset1);
            }

            if (Dataset2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset2);
            }

            if (Dataset3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Dataset3);
            }

            if (Year1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Year1);
            }

            if (Year2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Year2);
            }

            if (Month.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Month);
            }

            if (Day.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Day);
            }

            if (HourLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(HourLocalTime);
            }

            if (MinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinuteLocalTime);
            }

            if (SecondLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SecondLocalTime);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_HISTORICAL_DATA_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is 21 fixed bytes plus however many bytes RateCharacter holds, inserted
        /// right after Properties1. For example, a four-byte RateCharacter gives 25 bytes, with
        /// StartHourLocalTime at zero-based index 6 and DCPRateID at index 24.
        /// </summary>
        public static byte[] Zw_RateTblReportFrame( byte RateParameterSetID, byte Properties1, byte[] RateCharacter, byte StartHourLocalTime, byte StartMinuteLocalTime, byte DurationMinute1, byte DurationMinute2, byte Properties2, byte MinConsumptionValue1, byte MinConsumptionValue2, byte MinConsumptionValue3, byte MinConsumptionValue4, byte MaxConsumptionValue1, byte MaxConsumptionValue2, byte MaxConsumptionValue3, byte MaxConsumptionValue4, byte Properties3, byte MaxDemandValue1, byte MaxDemandValue2, byte MaxDemandValue3, byte MaxDemandValue4, byte DCPRateID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (RateParameterSetID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RateParameterSetID);
            }

            if (Properties1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Properties1);
            }

            // The null test keeps List.AddRange from throwing ArgumentNullException. A null array
            // and an empty array both add nothing, so StartHourLocalTime then lands at index 2 and
            // the total is 21 bytes.
            if (RateCharacter != null && RateCharacter.GetType().Equals(typeof(byte[])))
            {
                // All bytes of the array are copied in order. No count byte is written for them,
                // so the position of every later field depends on the array's length.
                _ptrParams.AddRange(RateCharacter);
            }

            if (StartHourLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartHourLocalTime);
            }

            if (StartMinuteLocalTime.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartMinuteLocalTime);
            }

            // The two duration bytes are appended 1 then 2 without being combined, the same as the
            // multi-byte groups that follow.
            if (DurationMinute1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DurationMinute1);
            }

            if (DurationMinute2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DurationMinute2);
            }

            if (Properties2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Properties2);
            }

            // The four minimum-consumption bytes go in the order 1 through 4, followed directly by
            // the four maximum-consumption bytes in the same order.
            if (MinConsumptionValue1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinConsumptionValue1);
            }

            if (MinConsumptionValue2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinConsumptionValue2);
            }

            if (MinConsumptionValue3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinConsumptionValue3);
            }

            if (MinConsumptionValue4.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MinConsumptionValue4);
            }

            if (MaxConsumptionValue1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxConsumptionValue1);
            }

            if (MaxConsumptionValue2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxConsumptionValue2);
            }

            if (MaxConsumptionValue3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxConsumptionValue3);
            }

            if (MaxConsumptionValue4.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxConsumptionValue4);
            }

            // Properties3 sits between the maximum-consumption group and the maximum-demand group.
            // Moving it would shift every demand byte and DCPRateID by one position.
            if (Properties3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Properties3);
            }

            if (MaxDemandValue1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxDemandValue1);
            }

            if (MaxDemandValue2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxDemandValue2);
            }

            if (MaxDemandValue3.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxDemandValue3);
            }

            if (MaxDemandValue4.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(MaxDemandValue4);
            }

            // DCPRateID is always the last parameter byte, whatever the length of RateCharacter.
            if (DCPRateID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DCPRateID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// Builds the supported-get request with an empty parameter list, like the active-rate get.
        /// Only the command constant differs.
        /// </summary>
        public static byte[] Zw_RateTblSupportedGetFrame()
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_SUPPORTED_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is three bytes: rates supported, then bitmask byte 1, then bitmask byte 2.
        /// The bitmask bytes are copied as given, with no bit manipulation here.
        /// </summary>
        public static byte[] Zw_RateTblSupportedReportFrame( byte RatesSupported, byte ParameterSetSupportedBitMask1, byte ParameterSetSupportedBitMask2 )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (RatesSupported.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RatesSupported);
            }

            if (ParameterSetSupportedBitMask1.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ParameterSetSupportedBitMask1);
            }

            if (ParameterSetSupportedBitMask2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ParameterSetSupportedBitMask2);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_RATE_TBL_MONITOR);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.RATE_TBL_SUPPORTED_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte, the grouping identifier. This method looks up the remote
        /// association activate class, which is not the class the three configuration methods below
        /// use.
        /// </summary>
        public static byte[] Zw_RemoteAssociationActivateFrame( byte GroupingIdentifier )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (GroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(GroupingIdentifier);
            }  

            // This class constant differs from COMMAND_CLASS_REMOTE_ASSOCIATION at the lines
            // below, so the header's first byte is whatever key that separate descriptor holds.
            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_REMOTE_ASSOCIATION_ACTIVATE);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.REMOTE_ASSOCIATION_ACTIVATE);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte: the local grouping identifier whose configuration is requested.
        /// </summary>
        public static byte[] Zw_RemoteAssociationConfigurationGetFrame( byte LocalGroupingIdentifier )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (LocalGroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(LocalGroupingIdentifier);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_REMOTE_ASSOCIATION);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.REMOTE_ASSOCIATION_CONFIGURATION_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is three bytes in the order local grouping identifier, remote node ID,
        /// remote grouping identifier. For example, (1, 5, 2) produces {1, 5, 2}.
        /// </summary>
        public static byte[] Zw_RemoteAssociationConfigurationReportFrame( byte LocalGroupingIdentifier, byte RemoteNodeId, byte RemoteGroupingIdentifier )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (LocalGroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(LocalGroupingIdentifier);
            }

            if (RemoteNodeId.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RemoteNodeId);
            }

            if (RemoteGroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RemoteGroupingIdentifier);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_REMOTE_ASSOCIATION);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.REMOTE_ASSOCIATION_CONFIGURATION_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The set frame takes the same three fields in the same order as the report. The two
        /// frames differ only in the command key fetched from the remote association class.
        /// </summary>
        public static byte[] Zw_RemoteAssociationConfigurationSetFrame( byte LocalGroupingIdentifier, byte RemoteNodeId, byte RemoteGroupingIdentifier )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (LocalGroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(LocalGroupingIdentifier);
            }

            if (RemoteNodeId.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RemoteNodeId);
            }

            if (RemoteGroupingIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(RemoteGroupingIdentifier);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_REMOTE_ASSOCIATION);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.REMOTE_ASSOCIATION_CONFIGURATION_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is two bytes: the scene ID, then the dimming duration, both copied
        /// unchanged.
        /// </summary>
        public static byte[] Zw_SceneActivationSetFrame( byte SceneID, byte DimmingDuration )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }

            if (DimmingDuration.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DimmingDuration);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_ACTIVATION);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_ACTIVATION_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte: the scene ID being queried in the actuator configuration class.
        /// </summary>
        public static byte[] Zw_SceneActuatorConfGetFrame( byte SceneID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_ACTUATOR_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_ACTUATOR_CONF_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is three bytes in the order scene ID, level, dimming duration.
        /// </summary>
        public static byte[] Zw_SceneActuatorConfReportFrame( byte SceneID, byte Level, byte DimmingDuration )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }

            if (Level.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Level);
            }

            if (DimmingDuration.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DimmingDuration);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_ACTUATOR_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_ACTUATOR_CONF_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is four bytes in parameter order: SceneID, DimmingDuration, Level2, Level.
        /// DimmingDuration comes before the levels here, unlike in the report above. For example,
        /// (3, 10, 0, 99) produces {3, 10, 0, 99}.
        /// </summary>
        public static byte[] Zw_SceneActuatorConfSetFrame( byte SceneID, byte DimmingDuration, byte Level2, byte Level )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }

            if (DimmingDuration.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DimmingDuration);
            }

            // Level2 is written before Level because of the order of these blocks. Reordering the
            // blocks, not the parameter list, is what changes the byte layout.
            if (Level2.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Level2);
            }

            if (Level.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Level);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_ACTUATOR_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_ACTUATOR_CONF_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte: the group ID whose scene controller configuration is requested.
        /// </summary>
        public static byte[] Zw_SceneControllerConfGetFrame( byte GroupID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (GroupID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(GroupID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_CONTROLLER_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_CONTROLLER_CONF_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is three bytes in the order group ID, scene ID, dimming duration.
        /// </summary>
        public static byte[] Zw_SceneControllerConfReportFrame( byte GroupID, byte SceneID, byte DimmingDuration )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (GroupID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(GroupID);
            }

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }

            if (DimmingDuration.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DimmingDuration);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_CONTROLLER_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_CONTROLLER_CONF_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// Same three fields and order as the controller configuration report. The frames differ
        /// only in the set command key looked up below.
        /// </summary>
        public static byte[] Zw_SceneControllerConfSetFrame( byte GroupID, byte SceneID, byte DimmingDuration )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (GroupID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(GroupID);
            }

            if (SceneID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(SceneID);
            }

            if (DimmingDuration.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DimmingDuration);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCENE_CONTROLLER_CONF);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCENE_CONTROLLER_CONF_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is one byte, Enabled, copied as given. No boolean mapping or range check is
        /// applied, so any value from 0 to 255 is sent.
        /// </summary>
        public static byte[] Zw_ScheduleEntryLockEnableAllSetFrame( byte Enabled )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (Enabled.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Enabled);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_ENABLE_ALL_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is two bytes: the user identifier, then the Enabled value. For example, (4,
        /// 1) produces {4, 1}.
        /// </summary>
        public static byte[] Zw_ScheduleEntryLockEnableSetFrame( byte UserIdentifier, byte Enabled )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(UserIdentifier);
            }

            if (Enabled.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(Enabled);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_ENABLE_SET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is two bytes: the user identifier, then the schedule slot ID.
        /// </summary>
        public static byte[] Zw_ScheduleEntryLockWeekDayGetFrame( byte UserIdentifier, byte ScheduleSlotID )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(UserIdentifier);
            }

            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ScheduleSlotID);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_WEEK_DAY_GET);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }

        /// <summary>
        /// The payload is seven bytes: user identifier, slot ID, day of week, start hour, start
        /// minute, stop hour, stop minute. Times are not validated, so a stop earlier than the
        /// start, or a minute of 60, is accepted.
        /// </summary>
        public static byte[] Zw_ScheduleEntryLockWeekDayReportFrame( byte UserIdentifier, byte ScheduleSlotID, byte DayOfWeek, byte StartHour, byte StartMinute, byte StopHour, byte StopMinute )
        {
            System.Collections.Generic.List<byte> _ptrParams = new System.Collections.Generic.List<byte>();

            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(UserIdentifier);
            }

            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(ScheduleSlotID);
            }

            if (DayOfWeek.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(DayOfWeek);
            }

            // The start hour and minute are appended before the stop pair. Each field is one byte,
            // with no packing of hour and minute together.
            if (StartHour.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartHour);
            }

            if (StartMinute.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StartMinute);
            }

            if (StopHour.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopHour);
            }

            if (StopMinute.GetType().Equals(typeof(byte)))
            {
                _ptrParams.Add(StopMinute);
            }  

            Pridevex.ZWave.CommandClasses.CommandClass cc = Pridevex.ZWave.CommandClasses.FindByName(Pridevex.ZWave.CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            Pridevex.ZWave.CommandClasses.Command cmd = cc.FindCommandByName(Pridevex.ZWave.CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_WEEK_DAY_REPORT);
          
            return FillCmd(_ptrParams.ToArray(), new byte[] { cc.Key, cmd.Key });
        }
    }
}
