using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Copies the given bytes into a new array of the same length, in order. The caller keeps
        /// ownership of values; later changes to it do not reach the result. An empty call returns
        /// an empty array.
        /// </summary>
        public static Byte[] FillCmd(params Byte[] values)
        {
            int i = 0;
            byte[] nbyte = new byte[values.Length];

            for (i = 0; i < values.Length; i++)
            {
                nbyte[i] = values[i];
            }

            return nbyte;
        }

        /// <summary>
        /// Builds a frame: the values bytes come first, then the bytes of array. The frame builders
        /// pass the command class key and the command key as values and the payload as array, so
        /// the header always leads. Example: array {0x05}, values {0x71, 0x04} gives {0x71, 0x04,
        /// 0x05}.
        /// </summary>
        public static Byte[] FillCmd(Byte[] array, params Byte[] values)
        {
            int i;

            byte[] nbyte;
            
            // A null array is read as "no payload". The frame is then just the values bytes, so a
            // command with no parameters still gets a two-byte header.
            if (array != null)
            {
                // Total length is header plus payload. Example: 2 header bytes and 14 payload
                // bytes give a 16-byte frame.
                nbyte = new byte[values.Length + array.Length];
            }
            else
            {
                nbyte = new byte[values.Length];
            }

            // Header bytes go in first, at indexes 0 to values.Length - 1. When this loop ends, i
            // equals values.Length, and the payload copy starts from there.
            for (i = 0; i < values.Length; i++)
            {
                nbyte[i] = values[i];
            }

            // i carries on from the header loop and is not reset, so the payload lands right after
            // the header with no gap or overlap. The null test in the condition makes this loop
            // run zero times when array is null.
            for (int j = 0; array != null && j < array.Length; j++)
            {
                nbyte[i++] = array[j];
            }

            return nbyte;
        }
        /// <summary>
        /// Creates Alarm Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="AlarmType">Alarm Type, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AlarmGetFrame(Byte AlarmType)
        {
            // Payload bytes are collected in the order the frame carries them. Changing the order
            // of the Add calls changes the bytes on the wire.
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(AlarmType.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(AlarmType);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ALARM);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ALARM_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Alarm Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="AlarmType">Alarm Type, range: 0x00 - 0xFF</param>
        /// <param name="AlarmLevel">Alarm Level, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AlarmReportFrame(Byte AlarmType, Byte AlarmLevel)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(AlarmType.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(AlarmType);
            }
            if(AlarmLevel.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(AlarmLevel);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ALARM);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ALARM_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Alarm Set Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="ZWaveAlarmType">Z-Wave Alarm Type, range: 0x00 - 0xFF</param>
        /// <param name="ZWaveAlarmStatus">Z-Wave Alarm Status, range: 0xFF</param>
        public static Byte[] Zw_AlarmSetFrame(Byte ZWaveAlarmType, Byte ZWaveAlarmStatus)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(ZWaveAlarmType.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(ZWaveAlarmType);
            }
            if(ZWaveAlarmStatus.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(ZWaveAlarmStatus);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ALARM);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ALARM_SET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Alarm Type Supported Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AlarmTypeSupportedGetFrame()
        {
            // The list stays empty, so the frame is only the two-byte header.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ALARM);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ALARM_TYPE_SUPPORTED_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Alarm Type Supported Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Properties1">Properties 1, range: 0x00 - 0xFF</param>
        /// <param name="BitMask">Bit Mask, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AlarmTypeSupportedReportFrame(Byte Properties1, Byte[] BitMask)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Properties1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties1);
            }
            // A null BitMask is skipped, which leaves a one-byte payload holding only Properties1.
            // An empty BitMask adds nothing. The bit mask bytes are added in the order given, and
            // their count is not checked against Properties1.
            if(BitMask != null  &&  BitMask.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(BitMask);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ALARM);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ALARM_TYPE_SUPPORTED_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Application Busy Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Status">Busy Status, range: 0x00 - 0x02</param>
        /// <param name="WaitTime">Wait Time, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_ApplicationBusyFrame(Byte Status, Byte WaitTime)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Status.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Status);
            }
            if(WaitTime.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(WaitTime);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_APPLICATION_STATUS);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.APPLICATION_BUSY);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Application Rejected Request Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Status">Rejected Response Command Status, range: 0x00 - 0x02</param>
        public static Byte[] Zw_ApplicationRejectedRequestFrame(Byte Status)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Status.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Status);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_APPLICATION_STATUS);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.APPLICATION_REJECTED_REQUEST);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Configuration Command Configuration Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_CommandConfigurationGetFrame(Byte GroupingIdentifier, Byte NodeID)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            if(NodeID.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(NodeID);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_CONFIGURATION_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Configuration Command Configuration Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        /// <param name="Properties1">Properties 1, range: 0x00 - 0xFF</param>
        /// <param name="CommandLength">Command Length, range: 0x00 - 0xFF</param>
        /// <param name="CommandClassIdentifier">Command Class Identifier, range: 0x00 - 0xFF</param>
        /// <param name="CommandIdentifier">Command Identifier, range: 0x00 - 0xFF</param>
        /// <param name="CommandByte">Command Byte, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_CommandConfigurationReportFrame(Byte GroupingIdentifier, Byte NodeID, Byte Properties1, Byte CommandLength, Byte CommandClassIdentifier, Byte CommandIdentifier, Byte[] CommandByte)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            if(NodeID.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(NodeID);
            }
            if(Properties1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties1);
            }
            if(CommandLength.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandLength);
            }
            if(CommandClassIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandClassIdentifier);
            }
            if(CommandIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandIdentifier);
            }
            // A null CommandByte is skipped, so the payload ends after CommandIdentifier.
            if(CommandByte != null  &&  CommandByte.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(CommandByte);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_CONFIGURATION_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Configuration Command Configuration Set Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        /// <param name="CommandLength">Command Length, range: 0x00 - 0xFF</param>
        /// <param name="CommandClassIdentifier">Command Class Identifier, range: 0x00 - 0xFF</param>
        /// <param name="CommandIdentifier">Command Identifier, range: 0x00 - 0xFF</param>
        /// <param name="CommandByte">Command Byte, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_CommandConfigurationSetFrame(Byte GroupingIdentifier, Byte NodeID, Byte CommandLength, Byte CommandClassIdentifier, Byte CommandIdentifier, Byte[] CommandByte)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            if(NodeID.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(NodeID);
            }
            if(CommandLength.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandLength);
            }
            if(CommandClassIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandClassIdentifier);
            }
            if(CommandIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(CommandIdentifier);
            }
            // A null CommandByte gives a five-byte payload with no trailing command bytes.
            if(CommandByte != null  &&  CommandByte.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(CommandByte);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_CONFIGURATION_SET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Configuration Command Records Supported Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_CommandRecordsSupportedGetFrame()
        {
            // Frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_RECORDS_SUPPORTED_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Configuration Command Records Supported Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Properties1">Properties 1, range: 0x00 - 0xFF</param>
        /// <param name="FreeCommandRecords1">Free Command Records 1, range: 0x00 - 0xFF</param>
        /// <param name="FreeCommandRecords2">Free Command Records 2, range: 0x00 - 0xFF</param>
        /// <param name="MaxCommandRecords1">Max Command Records 1, range: 0x00 - 0xFF</param>
        /// <param name="MaxCommandRecords2">Max Command Records 2, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_CommandRecordsSupportedReportFrame(Byte Properties1, Byte FreeCommandRecords1, Byte FreeCommandRecords2, Byte MaxCommandRecords1, Byte MaxCommandRecords2)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Properties1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties1);
            }
            if(FreeCommandRecords1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(FreeCommandRecords1);
            }
            if(FreeCommandRecords2.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(FreeCommandRecords2);
            }
            if(MaxCommandRecords1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(MaxCommandRecords1);
            }
            if(MaxCommandRecords2.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(MaxCommandRecords2);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_RECORDS_SUPPORTED_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationGetFrame(Byte GroupingIdentifier)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Groupings Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AssociationGroupingsGetFrame()
        {
            // Frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_GROUPINGS_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Groupings Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="SupportedGroupings">Supported Groupings, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationGroupingsReportFrame(Byte SupportedGroupings)
        {
            // The payload is always the single SupportedGroupings byte.
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(SupportedGroupings.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(SupportedGroupings);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_GROUPINGS_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Remove Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationRemoveFrame(Byte GroupingIdentifier, byte[] NodeID)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            // Duplicate node IDs are not removed; they are sent as given.
            if(NodeID != null  &&  NodeID.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(NodeID);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_REMOVE);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="MaxNodesSupported">Max Nodes Supported, range: 0x00 - 0xFF</param>
        /// <param name="ReportsToFollow">Reports to Follow, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationReportFrame(Byte GroupingIdentifier, Byte MaxNodesSupported, Byte ReportsToFollow, byte[] NodeID)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            if(MaxNodesSupported.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(MaxNodesSupported);
            }
            if(ReportsToFollow.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(ReportsToFollow);
            }
            if(NodeID != null  &&  NodeID.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(NodeID);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Set Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="GroupingIdentifier">Grouping Identifier, range: 0x00 - 0xFF</param>
        /// <param name="NodeID">Node ID, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationSetFrame(Byte GroupingIdentifier, byte[] NodeID)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(GroupingIdentifier.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(GroupingIdentifier);
            }
            if(NodeID != null  &&  NodeID.GetType().Equals(typeof(byte[])))
            {
                lcmd.AddRange(NodeID);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_SET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Specific Group Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AssociationSpecificGroupGetFrame()
        {
            // Frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_SPECIFIC_GROUP_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Association Specific Group Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Group">Group, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_AssociationSpecificGroupReportFrame(Byte Group)
        {
            // The payload is always the single Group byte.
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Group.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Group);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.ASSOCIATION_SPECIFIC_GROUP_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md By Letter Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdByLetterGetFrame()
        {
            // This frame, and every AV metadata frame below, carries no payload; only the two-byte
            // header is sent.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_BY_LETTER_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md By Letter Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdByLetterReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_BY_LETTER_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md Child Count Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdChildCountGetFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_CHILD_COUNT_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md Child Count Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdChildCountReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_CHILD_COUNT_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdGetFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Browse Md Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentBrowseMdReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_BROWSE_MD_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Match Item To Renderer Md Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvMatchItemToRendererMdGetFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_MATCH_ITEM_TO_RENDERER_MD_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Match Item To Renderer Md Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvMatchItemToRendererMdReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_MATCH_ITEM_TO_RENDERER_MD_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Search Md Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentSearchMdGetFrame()
        {
            // This uses a different command class from the browse and match frames above, so its
            // header differs even though the build steps are the same.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_SEARCH_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_SEARCH_MD_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Content Search Md Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvContentSearchMdReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_CONTENT_SEARCH_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_CONTENT_SEARCH_MD_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Renderer Status Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvRendererStatusGetFrame()
        {
            // AV renderer status has its own command class; the frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_RENDERER_STATUS);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_RENDERER_STATUS_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Renderer Status Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvRendererStatusReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_RENDERER_STATUS);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_RENDERER_STATUS_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Tagging Md Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvTaggingMdGetFrame()
        {
            // AV tagging has its own command class; the frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_TAGGING_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_TAGGING_MD_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Render Content Metadata Command Class Av Tagging Md Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_AvTaggingMdReportFrame()
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_AV_TAGGING_MD);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.AV_TAGGING_MD_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Basic Tariff Info Command Get Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        public static Byte[] Zw_BasicTariffInfoGetFrame()
        {
            // Frame is header only.
            List<Byte> lcmd = new List<Byte>();
              
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC_TARIFF_INFO);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_TARIFF_INFO_GET);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
        
		 /// <summary>
        /// Creates Basic Tariff Info Command Report Command.
        /// </summary>
        /// <returns>Command created in byte array format</returns>
        /// <param name="Properties1">Properties 1, range: 0x00 - 0xFF</param>
        /// <param name="Properties2">Properties 2, range: 0x00 - 0xFF</param>
        /// <param name="E1RateConsumptionRegister1">E 1 Rate Consumption Register 1, range: 0x00 - 0xFF</param>
        /// <param name="E1RateConsumptionRegister2">E 1 Rate Consumption Register 2, range: 0x00 - 0xFF</param>
        /// <param name="E1RateConsumptionRegister3">E 1 Rate Consumption Register 3, range: 0x00 - 0xFF</param>
        /// <param name="E1RateConsumptionRegister4">E 1 Rate Consumption Register 4, range: 0x00 - 0xFF</param>
        /// <param name="E1TimeForNextRateHours">E 1 Time For Next Rate Hours, range: 0x00 - 0xFF</param>
        /// <param name="E1TimeForNextRateMinutes">E 1 Time For Next Rate Minutes, range: 0x00 - 0xFF</param>
        /// <param name="E1TimeForNextRateSeconds">E 1 Time For Next Rate Seconds, range: 0x00 - 0xFF</param>
        /// <param name="Properties3">Properties 3, range: 0x00 - 0xFF</param>
        /// <param name="E2RateConsumptionRegister1">E 2 Rate Consumption Register 1, range: 0x00 - 0xFF</param>
        /// <param name="E2RateConsumptionRegister2">E 2 Rate Consumption Register 2, range: 0x00 - 0xFF</param>
        /// <param name="E2RateConsumptionRegister3">E 2 Rate Consumption Register 3, range: 0x00 - 0xFF</param>
        /// <param name="E2RateConsumptionRegister4">E 2 Rate Consumption Register 4, range: 0x00 - 0xFF</param>
        public static Byte[] Zw_BasicTariffInfoReportFrame(Byte Properties1, Byte Properties2, Byte E1RateConsumptionRegister1, Byte E1RateConsumptionRegister2, Byte E1RateConsumptionRegister3, Byte E1RateConsumptionRegister4, Byte E1TimeForNextRateHours, Byte E1TimeForNextRateMinutes, Byte E1TimeForNextRateSeconds, Byte Properties3, Byte E2RateConsumptionRegister1, Byte E2RateConsumptionRegister2, Byte E2RateConsumptionRegister3, Byte E2RateConsumptionRegister4)
        {
            List<Byte> lcmd = new List<Byte>();
              
            // Check Parameters
            if(Properties1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties1);
            }
            if(Properties2.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties2);
            }
            // The register bytes are written 1 through 4 exactly as given; no byte order is
            // applied here. A multi-byte value must already be split by the caller into the order
            // the device expects.
            if(E1RateConsumptionRegister1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1RateConsumptionRegister1);
            }
            if(E1RateConsumptionRegister2.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1RateConsumptionRegister2);
            }
            if(E1RateConsumptionRegister3.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1RateConsumptionRegister3);
            }
            if(E1RateConsumptionRegister4.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1RateConsumptionRegister4);
            }
            // The hours, minutes and seconds bytes are not range-checked, so values such as 61
            // minutes are sent as given.
            if(E1TimeForNextRateHours.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1TimeForNextRateHours);
            }
            if(E1TimeForNextRateMinutes.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1TimeForNextRateMinutes);
            }
            if(E1TimeForNextRateSeconds.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E1TimeForNextRateSeconds);
            }
            if(Properties3.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(Properties3);
            }
            // The E2 bytes are always written, including when the caller has nothing to report for
            // E2.
            if(E2RateConsumptionRegister1.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E2RateConsumptionRegister1);
            }
            if(E2RateConsumptionRegister2.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E2RateConsumptionRegister2);
            }
            if(E2RateConsumptionRegister3.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E2RateConsumptionRegister3);
            }
            if(E2RateConsumptionRegister4.GetType().Equals(typeof(Byte)))
            {
                lcmd.Add(E2RateConsumptionRegister4);
            }
            
            // Find Command Class
            CommandClasses.CommandClass _commClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC_TARIFF_INFO);

            // Find Command
            CommandClasses.Command _cmd = _commClass.FindCommandByName(CommandClasses.CommandTypes.BASIC_TARIFF_INFO_REPORT);
            
            // Create Frame
            return FillCmd(lcmd.ToArray(),_commClass.Key,_cmd.Key);
        }
    }
}
