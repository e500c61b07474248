/*
 * Builds Z-Wave command frames as byte arrays for the controller replication, DCP configuration,
 * DCP monitor, door lock logging, door lock, energy production and firmware update command
 * classes. Each builder that takes arguments appends them to a byte list in parameter order. Every
 * builder then looks up its command class and command by name through CommandClasses, puts their
 * two Key bytes into a key array, passes the parameter bytes and key to FillCmd, and returns
 * FillCmd's result. The builders keep no state of their own, so they can be called in any order.
 * Argument-less Get builders pass FillCmd an empty parameter array.
 */
using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
	{
		/// <summary>
		/// Builds the payload from SequenceNumber, SceneID and then every byte of SceneName. For
		/// example, 1, 5 and a three-byte name give the five-byte parameter array {1, 5, n0, n1,
		/// n2}. A null SceneName leaves only the two leading bytes. No length byte for the name is
		/// written here.
		/// </summary>
		public static byte[] Zw_CtrlReplicationTransferSceneNameFrame(byte SequenceNumber, byte SceneID,  byte[] SceneName)
		{
	        // The list grows as each field is appended, so the field order in the frame is exactly
	        // the order of the Add calls below.
	        List<byte> Data = new List<byte>();

	        // A byte argument's runtime type is always byte, so this test holds for every value
	        // from 0 to 255 and the byte is always appended. The same holds for each byte
	        // parameter in the other builders.
	        if(SequenceNumber.GetType().Equals(typeof(byte)))
	             Data.Add(SequenceNumber); 
	        if(SceneID.GetType().Equals(typeof(byte)))
	             Data.Add(SceneID); 
	        // SceneName is the only part that can be left out. When it is null, && stops at the
	        // first false operand, so GetType is never called on null.
	        if((SceneName != null) && SceneName.GetType().Equals(typeof(byte[])))
	             Data.AddRange(SceneName); 

            // The command class byte comes from the CommandClasses table found by this name, not
            // from a constant in this file.
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONTROLLER_REPLICATION);
            // The command is looked up inside the class just found. The Key of each one then
            // supplies one byte of the key array.
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.CTRL_REPLICATION_TRANSFER_SCENE_NAME);
    
            // ToArray copies the list into a new array whose length equals the number of appended
            // bytes.
            byte[] Param = Data.ToArray();
            // The key is exactly two bytes: the command class key first and the command key
            // second. FillCmd receives them in that order.
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            // The returned array is whatever FillCmd builds from the parameters and key. This
            // method adds nothing after that call.
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a seven-byte payload: Year1, Year2, Month, Day, HourLocalTime, MinuteLocalTime
		/// and SecondLocalTime, written in that order with no range checks. So a month of 13 or an
		/// hour of 25 passes through unchanged. It uses the same DCP configuration class as
		/// Zw_DcpListSetFrame but a different command, and sends only the timestamp fields.
		/// </summary>
		public static byte[] Zw_DcpListRemoveFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime)
		{
	        List<byte> Data = new List<byte>();

	        // Year1 is written before Year2, so the caller must split a two-byte year into these
	        // two arguments in the order the frame needs.
	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(HourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(HourLocalTime); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_CONFIG);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_REMOVE);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds twenty-four bytes, one per argument, in parameter order. The fields are seven
		/// timestamp bytes, DCPRateID, Properties1, seven start-time bytes, three duration bytes,
		/// EventPriority, LoadShedding, the start and stop association groups, and
		/// RandomizationInterval. Counting 7 + 2 + 7 + 3 + 5 gives the 24. Inserting or reordering
		/// an Add shifts every later field.
		/// </summary>
		public static byte[] Zw_DcpListSetFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte DCPRateID, byte Properties1, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StartSecondLocalTime, byte DurationHourTime, byte DurationMinuteTime, byte DurationSecondTime, byte EventPriority, byte LoadShedding, byte StartAssociationGroup, byte StopAssociationGroup, byte RandomizationInterval)
		{
	        List<byte> Data = new List<byte>();

	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(HourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(HourLocalTime); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 
	        // DCPRateID and Properties1 sit between the timestamp and the start time, at payload
	        // offsets 7 and 8.
	        if(DCPRateID.GetType().Equals(typeof(byte)))
	             Data.Add(DCPRateID); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(StartYear1.GetType().Equals(typeof(byte)))
	             Data.Add(StartYear1); 
	        if(StartYear2.GetType().Equals(typeof(byte)))
	             Data.Add(StartYear2); 
	        if(StartMonth.GetType().Equals(typeof(byte)))
	             Data.Add(StartMonth); 
	        if(StartDay.GetType().Equals(typeof(byte)))
	             Data.Add(StartDay); 
	        if(StartHourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartHourLocalTime); 
	        if(StartMinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartMinuteLocalTime); 
	        if(StartSecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartSecondLocalTime); 
	        // The duration is three separate bytes for hours, minutes and seconds. No conversion
	        // or carry is done, so 0, 90, 0 is written as given, not as 1, 30, 0.
	        if(DurationHourTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationHourTime); 
	        if(DurationMinuteTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationMinuteTime); 
	        if(DurationSecondTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationSecondTime); 
	        if(EventPriority.GetType().Equals(typeof(byte)))
	             Data.Add(EventPriority); 
	        if(LoadShedding.GetType().Equals(typeof(byte)))
	             Data.Add(LoadShedding); 
	        if(StartAssociationGroup.GetType().Equals(typeof(byte)))
	             Data.Add(StartAssociationGroup); 
	        if(StopAssociationGroup.GetType().Equals(typeof(byte)))
	             Data.Add(StopAssociationGroup); 
	        // RandomizationInterval is the last byte, at payload offset 23.
	        if(RandomizationInterval.GetType().Equals(typeof(byte)))
	             Data.Add(RandomizationInterval); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_CONFIG);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_SET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Takes no arguments: FillCmd gets a zero-length parameter array, so the frame depends
		/// only on the DCP configuration class key and the DCP_LIST_SUPPORTED_GET command key.
		/// </summary>
		public static byte[] Zw_DcpListSupportedGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_CONFIG);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_SUPPORTED_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a two-byte payload, DCPListSize then FreeDCPListEntries. Nothing here compares
		/// the free count with the list size.
		/// </summary>
		public static byte[] Zw_DcpListSupportedReportFrame(byte DCPListSize, byte FreeDCPListEntries)
		{
	        List<byte> Data = new List<byte>();

	        if(DCPListSize.GetType().Equals(typeof(byte)))
	             Data.Add(DCPListSize); 
	        if(FreeDCPListEntries.GetType().Equals(typeof(byte)))
	             Data.Add(FreeDCPListEntries); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_CONFIG);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_SUPPORTED_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Writes the same seven timestamp bytes as Zw_DcpListRemoveFrame, in the same order, but
		/// under the DCP monitor class.
		/// </summary>
		public static byte[] Zw_DcpEventStatusGetFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime)
		{
	        List<byte> Data = new List<byte>();

	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(HourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(HourLocalTime); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 

            // The lookup uses COMMAND_CLASS_DCP_MONITOR here, not DCP_CONFIG. The timestamp
            // payload alone does not tell this frame apart from the list remove frame; the key
            // bytes do.
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_MONITOR);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_EVENT_STATUS_GET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds eight bytes: the seven timestamp bytes followed by EventStatus at offset 7.
		/// </summary>
		public static byte[] Zw_DcpEventStatusReportFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte EventStatus)
		{
	        List<byte> Data = new List<byte>();

	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(HourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(HourLocalTime); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 
	        if(EventStatus.GetType().Equals(typeof(byte)))
	             Data.Add(EventStatus); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_MONITOR);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_EVENT_STATUS_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// FillCmd gets an empty parameter array, as in the other argument-less Get builders, so
		/// only the monitor class key and the DCP_LIST_GET key shape the frame.
		/// </summary>
		public static byte[] Zw_DcpListGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_MONITOR);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds twenty-five bytes: ReportsToFollow at offset 0, then the same 24-field layout as
		/// Zw_DcpListSetFrame, with DCPID in the place of DCPRateID. Every field after the first
		/// therefore sits one offset later than in the set frame; for example,
		/// RandomizationInterval is at offset 24.
		/// </summary>
		public static byte[] Zw_DcpListReportFrame(byte ReportsToFollow, byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte DCPID, byte Properties1, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StartSecondLocalTime, byte DurationHourTime, byte DurationMinuteTime, byte DurationSecondTime, byte EventPriority, byte LoadShedding, byte StartAssociationGroup, byte StopAssociationGroup, byte RandomizationInterval)
		{
	        List<byte> Data = new List<byte>();

	        // ReportsToFollow goes first, ahead of the timestamp, so it must be appended before
	        // Year1.
	        if(ReportsToFollow.GetType().Equals(typeof(byte)))
	             Data.Add(ReportsToFollow); 
	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(HourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(HourLocalTime); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 
	        if(DCPID.GetType().Equals(typeof(byte)))
	             Data.Add(DCPID); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(StartYear1.GetType().Equals(typeof(byte)))
	             Data.Add(StartYear1); 
	        if(StartYear2.GetType().Equals(typeof(byte)))
	             Data.Add(StartYear2); 
	        if(StartMonth.GetType().Equals(typeof(byte)))
	             Data.Add(StartMonth); 
	        if(StartDay.GetType().Equals(typeof(byte)))
	             Data.Add(StartDay); 
	        if(StartHourLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartHourLocalTime); 
	        if(StartMinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartMinuteLocalTime); 
	        if(StartSecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(StartSecondLocalTime); 
	        if(DurationHourTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationHourTime); 
	        if(DurationMinuteTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationMinuteTime); 
	        if(DurationSecondTime.GetType().Equals(typeof(byte)))
	             Data.Add(DurationSecondTime); 
	        if(EventPriority.GetType().Equals(typeof(byte)))
	             Data.Add(EventPriority); 
	        if(LoadShedding.GetType().Equals(typeof(byte)))
	             Data.Add(LoadShedding); 
	        if(StartAssociationGroup.GetType().Equals(typeof(byte)))
	             Data.Add(StartAssociationGroup); 
	        if(StopAssociationGroup.GetType().Equals(typeof(byte)))
	             Data.Add(StopAssociationGroup); 
	        if(RandomizationInterval.GetType().Equals(typeof(byte)))
	             Data.Add(RandomizationInterval); 

            // This frame uses the monitor class with DCP_LIST_REPORT, while the list set uses the
            // configuration class. So a report built here differs from a set frame in its key
            // bytes as well as in the leading ReportsToFollow byte.
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DCP_MONITOR);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DCP_LIST_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Takes no arguments: the door lock logging class and the records-supported Get command
		/// alone make up the key, and the parameter array is empty.
		/// </summary>
		public static byte[] Zw_DoorLockLoggingRecordsSupportedGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK_LOGGING);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_LOGGING_RECORDS_SUPPORTED_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a one-byte payload holding MaxRecordsStored as given, anywhere from 0 to 255.
		/// </summary>
		public static byte[] Zw_DoorLockLoggingRecordsSupportedReportFrame(byte MaxRecordsStored)
		{
	        List<byte> Data = new List<byte>();

	        if(MaxRecordsStored.GetType().Equals(typeof(byte)))
	             Data.Add(MaxRecordsStored); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK_LOGGING);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_LOGGING_RECORDS_SUPPORTED_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a one-byte payload holding RecordNumber. No bound against a supported maximum is
		/// checked here.
		/// </summary>
		public static byte[] Zw_RecordGetFrame(byte RecordNumber)
		{
	        List<byte> Data = new List<byte>();

	        if(RecordNumber.GetType().Equals(typeof(byte)))
	             Data.Add(RecordNumber); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK_LOGGING);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.RECORD_GET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Writes eleven single bytes and then USERCODE: RecordNumber, Year1, Year2, Month, Day,
		/// Properties1, MinuteLocalTime, SecondLocalTime, EventType, UserIdentifier and
		/// UserCodeLength. There is no hour argument; Properties1 takes the slot between Day and
		/// MinuteLocalTime.
		/// </summary>
		public static byte[] Zw_RecordReportFrame(byte RecordNumber, byte Year1, byte Year2, byte Month, byte Day, byte Properties1, byte MinuteLocalTime, byte SecondLocalTime, byte EventType, byte UserIdentifier, byte UserCodeLength,  byte[] USERCODE)
		{
	        List<byte> Data = new List<byte>();

	        if(RecordNumber.GetType().Equals(typeof(byte)))
	             Data.Add(RecordNumber); 
	        if(Year1.GetType().Equals(typeof(byte)))
	             Data.Add(Year1); 
	        if(Year2.GetType().Equals(typeof(byte)))
	             Data.Add(Year2); 
	        if(Month.GetType().Equals(typeof(byte)))
	             Data.Add(Month); 
	        if(Day.GetType().Equals(typeof(byte)))
	             Data.Add(Day); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(MinuteLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(MinuteLocalTime); 
	        if(SecondLocalTime.GetType().Equals(typeof(byte)))
	             Data.Add(SecondLocalTime); 
	        if(EventType.GetType().Equals(typeof(byte)))
	             Data.Add(EventType); 
	        if(UserIdentifier.GetType().Equals(typeof(byte)))
	             Data.Add(UserIdentifier); 
	        // UserCodeLength is written as given, and USERCODE follows it. Nothing here ties one
	        // to the other: a length of 4 with a six-byte code yields 11 + 6 = 17 parameter bytes.
	        if(UserCodeLength.GetType().Equals(typeof(byte)))
	             Data.Add(UserCodeLength); 
	        // A null USERCODE appends nothing, giving an 11-byte payload that still carries
	        // whatever UserCodeLength holds.
	        if((USERCODE != null) && USERCODE.GetType().Equals(typeof(byte[])))
	             Data.AddRange(USERCODE); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK_LOGGING);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.RECORD_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Takes no arguments: FillCmd gets an empty parameter array under the door lock class with
		/// the configuration Get command.
		/// </summary>
		public static byte[] Zw_DoorLockConfigurationGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_CONFIGURATION_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds four bytes: OperationType, Properties1, LockTimeoutMinutes and
		/// LockTimeoutSeconds. The payload is built exactly as in Zw_DoorLockConfigurationSetFrame;
		/// only the command looked up differs.
		/// </summary>
		public static byte[] Zw_DoorLockConfigurationReportFrame(byte OperationType, byte Properties1, byte LockTimeoutMinutes, byte LockTimeoutSeconds)
		{
	        List<byte> Data = new List<byte>();

	        if(OperationType.GetType().Equals(typeof(byte)))
	             Data.Add(OperationType); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        // Minutes and seconds go as two separate bytes with no normalisation, so 1 and 75 is
	        // sent as given.
	        if(LockTimeoutMinutes.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutMinutes); 
	        if(LockTimeoutSeconds.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutSeconds); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_CONFIGURATION_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Uses the same four-byte layout as the report builder above. The
		/// DOOR_LOCK_CONFIGURATION_SET command key is the only thing that sets this frame apart.
		/// </summary>
		public static byte[] Zw_DoorLockConfigurationSetFrame(byte OperationType, byte Properties1, byte LockTimeoutMinutes, byte LockTimeoutSeconds)
		{
	        List<byte> Data = new List<byte>();

	        if(OperationType.GetType().Equals(typeof(byte)))
	             Data.Add(OperationType); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(LockTimeoutMinutes.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutMinutes); 
	        if(LockTimeoutSeconds.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutSeconds); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_CONFIGURATION_SET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Takes no arguments: the frame is keyed by the door lock class and the operation Get
		/// command, with an empty parameter array.
		/// </summary>
		public static byte[] Zw_DoorLockOperationGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_OPERATION_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds five bytes: DoorLockMode, Properties1, DoorCondition and then the timeout minutes
		/// and seconds. So the timeout fields sit at offsets 3 and 4 here, not at 2 and 3 as in the
		/// configuration frames.
		/// </summary>
		public static byte[] Zw_DoorLockOperationReportFrame(byte DoorLockMode, byte Properties1, byte DoorCondition, byte LockTimeoutMinutes, byte LockTimeoutSeconds)
		{
	        List<byte> Data = new List<byte>();

	        if(DoorLockMode.GetType().Equals(typeof(byte)))
	             Data.Add(DoorLockMode); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(DoorCondition.GetType().Equals(typeof(byte)))
	             Data.Add(DoorCondition); 
	        if(LockTimeoutMinutes.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutMinutes); 
	        if(LockTimeoutSeconds.GetType().Equals(typeof(byte)))
	             Data.Add(LockTimeoutSeconds); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_OPERATION_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a one-byte payload carrying only DoorLockMode. The other operation fields appear
		/// in the report builder, not here.
		/// </summary>
		public static byte[] Zw_DoorLockOperationSetFrame(byte DoorLockMode)
		{
	        List<byte> Data = new List<byte>();

	        if(DoorLockMode.GetType().Equals(typeof(byte)))
	             Data.Add(DoorLockMode); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_DOOR_LOCK);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.DOOR_LOCK_OPERATION_SET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds a one-byte payload with ParameterNumber, under the energy production class and
		/// its Get command.
		/// </summary>
		public static byte[] Zw_EnergyProductionGetFrame(byte ParameterNumber)
		{
	        List<byte> Data = new List<byte>();

	        if(ParameterNumber.GetType().Equals(typeof(byte)))
	             Data.Add(ParameterNumber); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ENERGY_PRODUCTION);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.ENERGY_PRODUCTION_GET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Writes ParameterNumber and Level, then all of Value; for example, a four-byte Value
		/// gives a six-byte parameter array. Level is not derived from Value here, so the caller
		/// sets both.
		/// </summary>
		public static byte[] Zw_EnergyProductionReportFrame(byte ParameterNumber, byte Level,  byte[] Value)
		{
	        List<byte> Data = new List<byte>();

	        if(ParameterNumber.GetType().Equals(typeof(byte)))
	             Data.Add(ParameterNumber); 
	        if(Level.GetType().Equals(typeof(byte)))
	             Data.Add(Level); 
	        // A null Value leaves a two-byte payload of ParameterNumber and Level.
	        if((Value != null) && Value.GetType().Equals(typeof(byte[])))
	             Data.AddRange(Value); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ENERGY_PRODUCTION);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.ENERGY_PRODUCTION_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Takes no arguments: FillCmd gets a zero-length parameter array under the firmware update
		/// class with the FIRMWARE_MD_GET command.
		/// </summary>
		public static byte[] Zw_FirmwareMdGetFrame()
		{
            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_MD_GET);
    
            byte[] Param = new byte[] {};
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds six bytes in pairs: ManufacturerID1, ManufacturerID2, FirmwareID1, FirmwareID2,
		/// Checksum1 and Checksum2. Each value arrives already split into two bytes, and this
		/// builder writes them in argument order without choosing a byte order itself.
		/// </summary>
		public static byte[] Zw_FirmwareMdReportFrame(byte ManufacturerID1, byte ManufacturerID2, byte FirmwareID1, byte FirmwareID2, byte Checksum1, byte Checksum2)
		{
	        List<byte> Data = new List<byte>();

	        if(ManufacturerID1.GetType().Equals(typeof(byte)))
	             Data.Add(ManufacturerID1); 
	        if(ManufacturerID2.GetType().Equals(typeof(byte)))
	             Data.Add(ManufacturerID2); 
	        if(FirmwareID1.GetType().Equals(typeof(byte)))
	             Data.Add(FirmwareID1); 
	        if(FirmwareID2.GetType().Equals(typeof(byte)))
	             Data.Add(FirmwareID2); 
	        if(Checksum1.GetType().Equals(typeof(byte)))
	             Data.Add(Checksum1); 
	        if(Checksum2.GetType().Equals(typeof(byte)))
	             Data.Add(Checksum2); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_MD_REPORT);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Builds three bytes: NumberOfReports, Properties1 and ReportNumber2, in that order.
		/// </summary>
		public static byte[] Zw_FirmwareUpdateMdGetFrame(byte NumberOfReports, byte Properties1, byte ReportNumber2)
		{
	        List<byte> Data = new List<byte>();

	        if(NumberOfReports.GetType().Equals(typeof(byte)))
	             Data.Add(NumberOfReports); 
	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data.Add(Properties1); 
	        if(ReportNumber2.GetType().Equals(typeof(byte)))
	             Data.Add(ReportNumber2); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_UPDATE_MD_GET);
    
            byte[] Param = Data.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		
		/// <summary>
		/// Writes Properties1 and ReportNumber2, followed by all bytes of Data. A 40-byte Data
		/// block gives a 42-byte parameter array, and a null Data gives two bytes.
		/// </summary>
		public static byte[] Zw_FirmwareUpdateMdReportFrame(byte Properties1, byte ReportNumber2,  byte[] Data)
		{
	        // The list is named Data_holder because the name Data is already taken by the
	        // parameter in this scope.
	        List<byte> Data_holder = new List<byte>();

	        if(Properties1.GetType().Equals(typeof(byte)))
	             Data_holder.Add(Properties1); 
	        if(ReportNumber2.GetType().Equals(typeof(byte)))
	             Data_holder.Add(ReportNumber2); 
	        // Data here is the byte[] parameter, not the list, so the null test guards the
	        // caller's block.
	        if((Data != null) && Data.GetType().Equals(typeof(byte[])))
	             Data_holder.AddRange(Data); 

            CommandClasses.CommandClass CmdClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_FIRMWARE_UPDATE_MD);
            CommandClasses.Command Cmd = CmdClass.FindCommandByName(CommandClasses.CommandTypes.FIRMWARE_UPDATE_MD_REPORT);
    
            // Param is built from Data_holder, the list, so the array passed to FillCmd holds both
            // header bytes and the data block.
            byte[] Param = Data_holder.ToArray();
            byte[] Key = new byte[] {CmdClass.Key, Cmd.Key
            
            };
            return FillCmd(Param, Key);
		}
		}
	}
