namespace Pridevex.ZWave
{
    /// <summary>
    /// Implements methods for easy construction of commands
    /// </summary>
    public partial class FrameGenerator
    {

        /// <summary>
        /// Construct frame for Schedule entry lock week day set command
        /// </summary>
        /// <param name="SetAction">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="UserIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="ScheduleSlotID">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="DayOfWeek">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScheduleEntryLockWeekDaySetFrame(
    /*BIT_8 */byte SetAction, 
    /*BIT_8 */byte UserIdentifier, 
    /*BIT_8 */byte ScheduleSlotID, 
    /*BIT_8 */byte DayOfWeek, 
    /*BIT_8 */byte StartHour, 
    /*BIT_8 */byte StartMinute, 
    /*BIT_8 */byte StopHour, 
    /*BIT_8 */byte StopMinute)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // A byte parameter always passes this type check, so every field below is always
            // written. The week day set payload is therefore always eight bytes, in the order of
            // the parameters.
            if (SetAction.GetType().Equals(typeof(byte)))
            {
                // The receiver reads fields by position, so moving any of these Add calls changes
                // the meaning of every later byte.
                data_body.Add(SetAction);
            }
            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(UserIdentifier);
            }
            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ScheduleSlotID);
            }
            if (DayOfWeek.GetType().Equals(typeof(byte)))
            {
                data_body.Add(DayOfWeek);
            }
            if (StartHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartHour);
            }
            if (StartMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartMinute);
            }
            if (StopHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopHour);
            }
            if (StopMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopMinute);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            // The command byte comes from the schedule entry lock class found on the line above,
            // so the two keys always belong to the same class.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_WEEK_DAY_SET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            // The header is exactly two bytes: command class key first, then command key. For
            // example, keys A and B with the eight week day fields produce a ten-byte frame A, B,
            // then the eight fields.
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            // FillCmd receives the payload and the two-byte header as separate arrays. Frame
            // assembly depends on what it does with them.
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Schedule entry lock year day get command
        /// </summary>
        /// <param name="UserIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="ScheduleSlotID">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScheduleEntryLockYearDayGetFrame(
    /*BIT_8 */byte UserIdentifier, 
    /*BIT_8 */byte ScheduleSlotID)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The year day get payload is always two bytes: user identifier, then slot identifier.
            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(UserIdentifier);
            }
            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ScheduleSlotID);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            // Get, report and set all use the same schedule entry lock class. Only this command
            // lookup tells them apart.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_YEAR_DAY_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Schedule entry lock year day report command
        /// </summary>
        /// <param name="UserIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="ScheduleSlotID">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartYear">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartMonth">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopYear">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopMonth">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScheduleEntryLockYearDayReportFrame(
    /*BIT_8 */byte UserIdentifier, 
    /*BIT_8 */byte ScheduleSlotID, 
    /*BIT_8 */byte StartYear, 
    /*BIT_8 */byte StartMonth, 
    /*BIT_8 */byte StartDay, 
    /*BIT_8 */byte StartHour, 
    /*BIT_8 */byte StartMinute, 
    /*BIT_8 */byte StopYear, 
    /*BIT_8 */byte StopMonth, 
    /*BIT_8 */byte StopDay, 
    /*BIT_8 */byte StopHour, 
    /*BIT_8 */byte StopMinute)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The report carries no set action byte, so it is always twelve bytes. The set frame
            // is always thirteen. A decoder must not treat the two layouts as the same.
            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(UserIdentifier);
            }
            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ScheduleSlotID);
            }
            // Each year, month, day, hour and minute is passed as one raw byte. No range check is
            // done, so values such as month 13 are written as given.
            if (StartYear.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartYear);
            }
            if (StartMonth.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartMonth);
            }
            if (StartDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartDay);
            }
            if (StartHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartHour);
            }
            if (StartMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartMinute);
            }
            // The stop fields mirror the start fields in the same order, so start and stop are
            // never interleaved.
            if (StopYear.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopYear);
            }
            if (StopMonth.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopMonth);
            }
            if (StopDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopDay);
            }
            if (StopHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopHour);
            }
            if (StopMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopMinute);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_YEAR_DAY_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Schedule entry lock year day set command
        /// </summary>
        /// <param name="SetAction">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="UserIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="ScheduleSlotID">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartYear">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartMonth">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StartMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopYear">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopMonth">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopHour">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="StopMinute">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScheduleEntryLockYearDaySetFrame(
    /*BIT_8 */byte SetAction, 
    /*BIT_8 */byte UserIdentifier, 
    /*BIT_8 */byte ScheduleSlotID, 
    /*BIT_8 */byte StartYear, 
    /*BIT_8 */byte StartMonth, 
    /*BIT_8 */byte StartDay, 
    /*BIT_8 */byte StartHour, 
    /*BIT_8 */byte StartMinute, 
    /*BIT_8 */byte StopYear, 
    /*BIT_8 */byte StopMonth, 
    /*BIT_8 */byte StopDay, 
    /*BIT_8 */byte StopHour, 
    /*BIT_8 */byte StopMinute)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The set action comes first, ahead of the user and slot identifiers. This shifts
            // every later field by one byte compared with the year day report.
            if (SetAction.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SetAction);
            }
            if (UserIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(UserIdentifier);
            }
            if (ScheduleSlotID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ScheduleSlotID);
            }
            if (StartYear.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartYear);
            }
            if (StartMonth.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartMonth);
            }
            if (StartDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartDay);
            }
            if (StartHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartHour);
            }
            if (StartMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StartMinute);
            }
            if (StopYear.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopYear);
            }
            if (StopMonth.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopMonth);
            }
            if (StopDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopDay);
            }
            if (StopHour.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopHour);
            }
            if (StopMinute.GetType().Equals(typeof(byte)))
            {
                data_body.Add(StopMinute);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            // The payload matches the report layout with one leading byte added. Only the command
            // key separates this frame from a report with the same fields.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_LOCK_YEAR_DAY_SET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Schedule entry type supported get command
        /// </summary>
        public static byte[] Zw_ScheduleEntryTypeSupportedGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            // This command has no payload fields. The data list stays empty, so only the two
            // header bytes reach FillCmd.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_TYPE_SUPPORTED_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Schedule entry type supported report command
        /// </summary>
        /// <param name="NumberOfSlotsWeekDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="NumberOfSlotsYearDay">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScheduleEntryTypeSupportedReportFrame(
    /*BIT_8 */byte NumberOfSlotsWeekDay, 
    /*BIT_8 */byte NumberOfSlotsYearDay)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The week day slot count comes before the year day slot count. Swapping the arguments
            // makes the two counts swap on the wire with no error.
            if (NumberOfSlotsWeekDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumberOfSlotsWeekDay);
            }
            if (NumberOfSlotsYearDay.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumberOfSlotsYearDay);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCHEDULE_ENTRY_LOCK);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_ENTRY_TYPE_SUPPORTED_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Screen attributes get command
        /// </summary>
        public static byte[] Zw_ScreenAttributesGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCREEN_ATTRIBUTES);
            // This command has no payload and no fields, so the frame depends only on the two
            // looked-up keys.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCREEN_ATTRIBUTES_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Screen attributes report command
        /// </summary>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="NumberOfCharactersPerLine">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="SizeOfLineBuffer">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="NumericalPresentationOfACharacter">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScreenAttributesReportFrame(
    /*BIT_8 */byte Properties1, 
    /*BIT_8 */byte NumberOfCharactersPerLine, 
    /*BIT_8 */byte SizeOfLineBuffer, 
    /*BIT_8 */byte NumericalPresentationOfACharacter)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Properties1 is copied whole. Any packing of sub-fields into this byte has to be done
            // by the caller before the call.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }
            if (NumberOfCharactersPerLine.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumberOfCharactersPerLine);
            }
            if (SizeOfLineBuffer.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SizeOfLineBuffer);
            }
            if (NumericalPresentationOfACharacter.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumericalPresentationOfACharacter);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCREEN_ATTRIBUTES);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCREEN_ATTRIBUTES_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Screen MD get command
        /// </summary>
        /// <param name="NumberOfReports">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="NodeID">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x7F</param>
        public static byte[] Zw_ScreenMdGetFrame(
    /*BIT_8 */byte NumberOfReports, 
    /*BIT_8 */byte NodeID)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The number of reports is written first, then the node identifier.
            if (NumberOfReports.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumberOfReports);
            }
            // The documented mask for NodeID is 0x7F, but the whole byte is written unmasked. The
            // caller decides what goes in the top bit.
            if (NodeID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NodeID);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCREEN_MD);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCREEN_MD_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Screen MD report command
        /// </summary>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_ScreenMdReportFrame(
    /*BIT_8 */byte Properties1)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // This report payload holds only the properties byte. Anything after it would have to
            // come from elsewhere.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SCREEN_MD);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SCREEN_MD_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Network key set command
        /// </summary>
        /// <param name="NetworkKeyByte">DATA_TYPE = BYTE,ARRAY_SIZE = 16, VALUE = 0x00</param>
        public static byte[] Zw_NetworkKeySetFrame(
    /*BIT_8 */byte[] NetworkKeyByte)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // A null key is skipped silently, leaving a header-only frame. A non-null array is
            // copied at its own length, whatever the documented size is.
            if (NetworkKeyByte != null && NetworkKeyByte.GetType().Equals(typeof(byte[])))
            {
                // AddRange copies the bytes into the list, so changing the caller's array
                // afterwards does not change the returned frame.
                data_body.AddRange(NetworkKeyByte);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.NETWORK_KEY_SET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Network key verify command
        /// </summary>
        public static byte[] Zw_NetworkKeyVerifyFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // This command has no payload. It differs from the other empty security commands only
            // in its command key.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.NETWORK_KEY_VERIFY);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security commands supported get command
        /// </summary>
        public static byte[] Zw_SecurityCommandsSupportedGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // This command has no payload. The returned frame holds just the security class key
            // and this command key.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_COMMANDS_SUPPORTED_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security commands supported report command
        /// </summary>
        /// <param name="ReportsToFollow">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x1F</param>
        /// <param name="CommandClassSupport">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        /// <param name="COMMANDCLASSMARK">DATA_TYPE = BYTE, VALUE = 0xEF</param>
        /// <param name="CommandClassControl">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        public static byte[] Zw_SecurityCommandsSupportedReportFrame(
    /*BIT_8 */byte ReportsToFollow, 
    /*BIT_8 */byte[] CommandClassSupport, 
    /*BIT_8 */byte COMMANDCLASSMARK, 
    /*BIT_8 */byte[] CommandClassControl)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The documented mask for ReportsToFollow is 0x1F. The byte is written as given, so
            // the caller must keep the upper bits as intended.
            if (ReportsToFollow.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ReportsToFollow);
            }
            // The supported list is variable length and carries no length prefix. A reader can
            // find where it ends only by the mark byte that follows.
            if (CommandClassSupport != null && CommandClassSupport.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(CommandClassSupport);
            }
            // The mark is taken from the caller, not fixed here. A value different from the
            // documented 0xEF changes where a reader splits supported from controlled classes.
            if (COMMANDCLASSMARK.GetType().Equals(typeof(byte)))
            {
                data_body.Add(COMMANDCLASSMARK);
            }
            // A null control list is skipped, so the frame then ends at the mark byte.
            if (CommandClassControl != null && CommandClassControl.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(CommandClassControl);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_COMMANDS_SUPPORTED_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security message encapsulation command
        /// </summary>
        /// <param name="InitializationVectorByte">DATA_TYPE = BYTE,ARRAY_SIZE = 8, VALUE = 0x00</param>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x87</param>
        /// <param name="CommandClassIdentifier">DATA_TYPE = BYTE, VALUE = 0x00, CONTROLS=2.15:1.1</param>
        /// <param name="CommandIdentifier">DATA_TYPE = BYTE, VALUE = 0x00, CONTROLS=2.15:1.1</param>
        /// <param name="CommandByte">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        /// <param name="ReceiversNonceIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="MessageAuthenticationCodeByte">DATA_TYPE = BYTE,ARRAY_SIZE = 8, VALUE = 0x00</param>
        public static byte[] Zw_SecurityMessageEncapsulationFrame(
    /*BIT_8 */byte[] InitializationVectorByte, 
    /*BIT_8 */byte Properties1, 
    /*BIT_8 */byte CommandClassIdentifier, 
    /*BIT_8 */byte CommandIdentifier, 
    /*BIT_8 */byte[] CommandByte, 
    /*BIT_8 */byte ReceiversNonceIdentifier, 
    /*BIT_8 */byte[] MessageAuthenticationCodeByte)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Field order: IV, properties, class id, command id, command bytes, nonce id, MAC. A
            // null array field is skipped and later fields move forward. With all arrays present
            // and documented sizes, that is 8 + 1 + 1 + 1 + n + 1 + 8 = 20 + n payload bytes.
            if (InitializationVectorByte != null && InitializationVectorByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(InitializationVectorByte);
            }
            // Properties1 uses the documented mask 0x87 and is written unmasked.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }
            // The class and command identifiers are plain payload bytes here, separate from the
            // outer header that FillCmd receives.
            if (CommandClassIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(CommandClassIdentifier);
            }
            if (CommandIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(CommandIdentifier);
            }
            // Command bytes have no length field. A reader finds their end only by counting back
            // from the frame end past the nonce id and the 8-byte MAC.
            if (CommandByte != null && CommandByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(CommandByte);
            }
            if (ReceiversNonceIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ReceiversNonceIdentifier);
            }
            // The MAC is appended last and is not computed here. Any byte appended after this
            // would move it away from the frame end.
            if (MessageAuthenticationCodeByte != null && MessageAuthenticationCodeByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(MessageAuthenticationCodeByte);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // The payload is built the same way as the nonce get variant. Only this command key
            // differs.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_MESSAGE_ENCAPSULATION);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security message encapsulation nonce get command
        /// </summary>
        /// <param name="InitializationVectorByte">DATA_TYPE = BYTE,ARRAY_SIZE = 8, VALUE = 0x00</param>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x80 BIT_MASK = 0x87</param>
        /// <param name="CommandClassIdentifier">DATA_TYPE = BYTE, VALUE = 0x00, CONTROLS=2.15:1.1</param>
        /// <param name="CommandIdentifier">DATA_TYPE = BYTE, VALUE = 0x00, CONTROLS=2.15:1.1</param>
        /// <param name="CommandByte">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        /// <param name="ReceiversNonceIdentifier">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="MessageAuthenticationCodeByte">DATA_TYPE = BYTE,ARRAY_SIZE = 8, VALUE = 0x00</param>
        public static byte[] Zw_SecurityMessageEncapsulationNonceGetFrame(
    /*BIT_8 */byte[] InitializationVectorByte, 
    /*BIT_8 */byte Properties1, 
    /*BIT_8 */byte CommandClassIdentifier, 
    /*BIT_8 */byte CommandIdentifier, 
    /*BIT_8 */byte[] CommandByte, 
    /*BIT_8 */byte ReceiversNonceIdentifier, 
    /*BIT_8 */byte[] MessageAuthenticationCodeByte)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Layout and handling match the encapsulation frame above. The documented default for
            // Properties1 is 0x80 here, but the value is still taken from the caller.
            if (InitializationVectorByte != null && InitializationVectorByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(InitializationVectorByte);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }
            if (CommandClassIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(CommandClassIdentifier);
            }
            if (CommandIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(CommandIdentifier);
            }
            if (CommandByte != null && CommandByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(CommandByte);
            }
            if (ReceiversNonceIdentifier.GetType().Equals(typeof(byte)))
            {
                data_body.Add(ReceiversNonceIdentifier);
            }
            if (MessageAuthenticationCodeByte != null && MessageAuthenticationCodeByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(MessageAuthenticationCodeByte);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // This key is the only thing in the frame that asks for a nonce. The payload bytes
            // cannot show it.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_MESSAGE_ENCAPSULATION_NONCE_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security nonce get command
        /// </summary>
        public static byte[] Zw_SecurityNonceGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // This command has no payload, so the frame is just the two header bytes.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_NONCE_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security nonce report command
        /// </summary>
        /// <param name="NonceByte">DATA_TYPE = BYTE,ARRAY_SIZE = 8, VALUE = 0x00</param>
        public static byte[] Zw_SecurityNonceReportFrame(
    /*BIT_8 */byte[] NonceByte)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The nonce is copied at whatever length is passed. A null nonce gives a header-only
            // frame.
            if (NonceByte != null && NonceByte.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(NonceByte);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // The nonce report uses the same security class key as the other security commands.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_NONCE_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security scheme get command
        /// </summary>
        /// <param name="SupportedSecuritySchemes">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x80</param>
        public static byte[] Zw_SecuritySchemeGetFrame(
    /*BIT_8 */byte SupportedSecuritySchemes)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The documented mask is 0x80, and the byte is written unmasked.
            if (SupportedSecuritySchemes.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SupportedSecuritySchemes);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            // The get, inherit and report scheme frames have the same one-byte payload. Only the
            // command key differs between them.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_SCHEME_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security scheme inherit command
        /// </summary>
        /// <param name="SupportedSecuritySchemes">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x80</param>
        public static byte[] Zw_SecuritySchemeInheritFrame(
    /*BIT_8 */byte SupportedSecuritySchemes)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The same single scheme byte is used here as in the scheme get frame.
            if (SupportedSecuritySchemes.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SupportedSecuritySchemes);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_SCHEME_INHERIT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Security scheme report command
        /// </summary>
        /// <param name="SupportedSecuritySchemes">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x80</param>
        public static byte[] Zw_SecuritySchemeReportFrame(
    /*BIT_8 */byte SupportedSecuritySchemes)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The same single scheme byte is used here as in the scheme get frame.
            if (SupportedSecuritySchemes.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SupportedSecuritySchemes);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SECURITY_SCHEME_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor alarm get command
        /// </summary>
        /// <param name="SensorType">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_SensorAlarmGetFrame(
    /*BIT_8 */byte SensorType)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The payload holds only the sensor type byte.
            if (SensorType.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorType);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_ALARM_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor alarm report command
        /// </summary>
        /// <param name="SourceNodeID">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="SensorType">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="SensorState">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="Seconds1">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="Seconds2">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_SensorAlarmReportFrame(
    /*BIT_8 */byte SourceNodeID, 
    /*BIT_8 */byte SensorType, 
    /*BIT_8 */byte SensorState, 
    /*BIT_8 */byte Seconds1, 
    /*BIT_8 */byte Seconds2)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Field order is source node, type, state, then the two seconds bytes. The payload is
            // always five bytes.
            if (SourceNodeID.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SourceNodeID);
            }
            if (SensorType.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorType);
            }
            if (SensorState.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorState);
            }
            // The seconds value is split over two bytes. Seconds1 is written first, so the caller
            // must pass the bytes in wire order.
            if (Seconds1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Seconds1);
            }
            if (Seconds2.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Seconds2);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_ALARM_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor alarm supported get command
        /// </summary>
        public static byte[] Zw_SensorAlarmSupportedGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM);
            // This command has no payload fields.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_ALARM_SUPPORTED_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor alarm supported report command
        /// </summary>
        /// <param name="NumberOfBitMasks">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="BitMask">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        public static byte[] Zw_SensorAlarmSupportedReportFrame(
    /*BIT_8 */byte NumberOfBitMasks, 
    /*BIT_8 */byte[] BitMask)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The bit mask count is not checked against BitMask.Length. Both are written as given.
            if (NumberOfBitMasks.GetType().Equals(typeof(byte)))
            {
                data_body.Add(NumberOfBitMasks);
            }
            // A null mask array is skipped, so the frame then ends at the count byte.
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(BitMask);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_ALARM_SUPPORTED_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor binary get command
        /// </summary>
        public static byte[] Zw_SensorBinaryGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_BINARY);
            // This command has no payload fields.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_BINARY_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor binary report command
        /// </summary>
        /// <param name="SensorValue">DATA_TYPE = BYTE, VALUE = 0x00</param>
        public static byte[] Zw_SensorBinaryReportFrame(
    /*BIT_8 */byte SensorValue)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // The payload is one raw sensor value byte.
            if (SensorValue.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorValue);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_BINARY);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_BINARY_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor trigger level get command
        /// </summary>
        public static byte[] Zw_SensorTriggerLevelGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_CONFIGURATION);
            // This command has no payload. It uses the sensor configuration class, not a sensor
            // class.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_TRIGGER_LEVEL_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor trigger level report command
        /// </summary>
        /// <param name="SensorType">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x03</param>
        /// <param name="TriggerValue">DATA_TYPE = BYTE,ARRAY_SIZE = variable length, VALUE = 0x00</param>
        public static byte[] Zw_SensorTriggerLevelReportFrame(
    /*BIT_8 */byte SensorType, 
    /*BIT_8 */byte Properties1, 
    /*BIT_8 */byte[] TriggerValue)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Sensor type comes before Properties1 here, the reverse of the set frame's order.
            if (SensorType.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorType);
            }
            // The documented mask for Properties1 is 0x03. The whole byte is written.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }
            // The trigger value is variable length and has no length byte. Its end is the end of
            // the frame.
            if (TriggerValue != null && TriggerValue.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(TriggerValue);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_CONFIGURATION);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_TRIGGER_LEVEL_REPORT);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor trigger level set command
        /// </summary>
        /// <param name="Properties1">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x80</param>
        /// <param name="SensorType">DATA_TYPE = BYTE, VALUE = 0x00</param>
        /// <param name="Properties2">DATA_TYPE = BYTE, VALUE = 0x00 BIT_MASK = 0x01</param>
        /// <param name="TriggerValue">DATA_TYPE = BYTE,ARRAY_SIZE = 2, VALUE = 0x00</param>
        public static byte[] Zw_SensorTriggerLevelSetFrame(
    /*BIT_8 */byte Properties1, 
    /*BIT_8 */byte SensorType, 
    /*BIT_8 */byte Properties2, 
    /*BIT_8 */byte[] TriggerValue)        

        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();

            // Properties1 comes first in the set frame, ahead of the sensor type. The set and
            // report frames are not laid out alike.
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties1);
            }
            if (SensorType.GetType().Equals(typeof(byte)))
            {
                data_body.Add(SensorType);
            }
            // The documented mask for Properties2 is 0x01. The byte is written as given.
            if (Properties2.GetType().Equals(typeof(byte)))
            {
                data_body.Add(Properties2);
            }
            // The documented size is 2, but the array is copied at its actual length. A null array
            // is skipped.
            if (TriggerValue != null && TriggerValue.GetType().Equals(typeof(byte[])))
            {
                data_body.AddRange(TriggerValue);
            }

            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_CONFIGURATION);
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_TRIGGER_LEVEL_SET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }


        /// <summary>
        /// Construct frame for Sensor multilevel get command
        /// </summary>
        public static byte[] Zw_SensorMultilevelGetFrame(
            )
        {
            //Create new list of data
            System.Collections.Generic.List<byte> data_body = new System.Collections.Generic.List<byte>();


            //Find command class, command parameters and commands


            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SENSOR_MULTILEVEL);
            // This command has no payload fields. It is looked up in the multilevel sensor class.
            CommandClasses.Command c = cc.FindCommandByName(CommandClasses.CommandTypes.SENSOR_MULTILEVEL_GET);


            //Return CmdFrame
            byte[] data_body_arr = data_body.ToArray();
            byte[] cmd = new byte[2];
            cmd[0] = cc.Key;
            cmd[1] = c.Key;
            return FillCmd(data_body_arr, cmd);
        }

    }
}
