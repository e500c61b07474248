namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        
        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Fan Status Report" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStatusReportFrame(
        ///     State,
        ///     Speed,
        ///     AlarmStatus,
        ///     Properties1,
        ///     Value
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="State">This field reports the running state of the fan.</param>
        /// <param name="Speed">This field reports the speed of the fan.</param>
        /// <param name="AlarmStatus">This field reports the alarm status of the fan.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STATUS_REPORT' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStatusReportFrame(byte State, byte Speed, byte AlarmStatus, byte Properties1, byte[] Value)
        {
            // Payload fields are appended in parameter order and that order is the byte order on
            // the wire. Reordering these blocks changes the frame even though the signature still
            // compiles.
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // A byte argument's runtime type is always byte, so this test always passes and State
            // is always written. The same holds for every byte-typed check in this class, so only
            // array arguments can ever be left out.
            if(State.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(State);
            }
            if(Speed.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Speed);
            }
            if(AlarmStatus.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(AlarmStatus);
            }
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            // A null Value is skipped rather than rejected, so the frame ends after Properties1.
            // An empty array adds nothing either. With State, Speed, AlarmStatus, Properties1 and
            // a 2-byte Value, the payload is 6 bytes long.
            if(Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(Value);
            }
            // The class and command are looked up by name on every call, so the identifier bytes
            // come from the CommandClasses table, not from constants here.
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STATUS_REPORT);
            // These two bytes are kept apart from the payload and handed to FillCmd separately,
            // which places them in front of the field bytes.
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            // FillCmd takes the payload first and the identifier bytes second, so swapping these
            // arguments would put field bytes where the class and command belong.
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Temp Get" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTempGetFrame();
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TEMP_GET' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTempGetFrame()
        {
            // Get commands carry no fields, so an empty payload is passed and the frame holds only
            // the two identifier bytes.
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TEMP_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Temp Report" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTempReportFrame(
        ///     Properties1,
        ///     Value
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TEMP_REPORT' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTempReportFrame(byte Properties1, byte[] Value)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Properties1 always precedes Value, so a receiver reads the bit mask before the
            // temperature bytes.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            // A null Value gives a 1-byte payload holding only Properties1. The array length is
            // not checked against anything in Properties1, so the two must be kept consistent by
            // the caller.
            if(Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(Value);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TEMP_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Temp Set" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTempSetFrame(
        ///     Properties1,
        ///     Value
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Value">This field contains the threshold temperature in the Chimney vent stack, where the fan
        /// will stop running.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TEMP_SET' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTempSetFrame(byte Properties1, byte[] Value)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            // The stop temperature bytes are copied as given, with no reordering, so the caller
            // supplies them in wire order.
            if(Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(Value);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TEMP_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Time Get" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTimeGetFrame();
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TIME_GET' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTimeGetFrame()
        {
            // No fields follow the identifiers, which makes the frame exactly two bytes before
            // FillCmd adds anything.
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TIME_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Time Report" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTimeReportFrame(
        ///     Time
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Time">This field reports the Chimney fan's stop time in minutes.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TIME_REPORT' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTimeReportFrame(byte Time)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Time is a single byte, so stop times are limited to 0 to 255 minutes by the
            // parameter type.
            if(Time.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Time);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TIME_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Chimney Fan message. To create a new Z-Wave "Stop Time Set" 
        /// frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ChimneyFanStopTimeSetFrame(
        ///     Time
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Time">This field contains the Chimney fan's stop time in minutes.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CHIMNEY_FAN_STOP_TIME_SET' command from a
        /// 'COMMAND_CLASS_CHIMNEY_FAN'.</returns>
        public static byte[] Zw_ChimneyFanStopTimeSetFrame(byte Time)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Any byte value is accepted unchanged. No range beyond the byte type is enforced
            // here.
            if(Time.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Time);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CHIMNEY_FAN);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CHIMNEY_FAN_STOP_TIME_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Changed Get" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleChangedGetFrame();
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_CHANGED_GET' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleChangedGetFrame()
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // This frame has an empty payload, like the other Get builders.
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_CHANGED_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Changed Report" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleChangedReportFrame(
        ///     ChangeCounter
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ChangeCounter">This field is a 8-bit unsigned integer that will increase by one (with wrapping) by
        /// any change to the schedule.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_CHANGED_REPORT' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleChangedReportFrame(byte ChangeCounter)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // The counter is sent as given. Wrap-around from 255 to 0 is the caller's concern,
            // since no arithmetic is done here.
            if(ChangeCounter.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ChangeCounter);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_CHANGED_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Get" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleGetFrame(
        ///     Properties1
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Properties1">A bit mask that indicates what Weekday the schedule get command is requesting to be
        /// reported. required.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_GET' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleGetFrame(byte Properties1)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // The weekday bit mask is written as one byte with no validation of which bits are
            // set.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Override Get" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleOverrideGetFrame();
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_OVERRIDE_GET' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleOverrideGetFrame()
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_OVERRIDE_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Override Report" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleOverrideReportFrame(
        ///     Properties1,
        ///     OverrideState
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Properties1">A bit mask for Override type. required.</param>
        /// <param name="OverrideState">A bit mask for the different type of skip or override features. required.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_OVERRIDE_REPORT' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleOverrideReportFrame(byte Properties1, byte OverrideState)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Properties1 comes first and OverrideState second. The Report and Set builders below
            // use the same two-byte layout.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            if(OverrideState.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(OverrideState);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_OVERRIDE_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Override Set" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleOverrideSetFrame(
        ///     Properties1,
        ///     OverrideState
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Properties1">A bit mask for Override type. required.</param>
        /// <param name="OverrideState">A bit mask for the different type of override features. required.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_OVERRIDE_SET' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleOverrideSetFrame(byte Properties1, byte OverrideState)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // This is the same payload shape as the override report: Properties1 then
            // OverrideState, 2 bytes in all.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            if(OverrideState.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(OverrideState);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_OVERRIDE_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Report" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleReportFrame(
        ///     Properties1,
        ///     Switchpoint01,
        ///     Switchpoint02,
        ///     Switchpoint03,
        ///     Switchpoint11,
        ///     Switchpoint12,
        ///     Switchpoint13,
        ///     Switchpoint21,
        ///     Switchpoint22,
        ///     Switchpoint23,
        ///     Switchpoint31,
        ///     Switchpoint32,
        ///     Switchpoint33,
        ///     Switchpoint41,
        ///     Switchpoint42,
        ///     Switchpoint43,
        ///     Switchpoint51,
        ///     Switchpoint52,
        ///     Switchpoint53,
        ///     Switchpoint61,
        ///     Switchpoint62,
        ///     Switchpoint63,
        ///     Switchpoint71,
        ///     Switchpoint72,
        ///     Switchpoint73,
        ///     Switchpoint81,
        ///     Switchpoint82,
        ///     Switchpoint83
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_REPORT' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleReportFrame(byte Properties1, byte Switchpoint01, byte Switchpoint02, byte Switchpoint03, byte Switchpoint11, byte Switchpoint12, byte Switchpoint13, byte Switchpoint21, byte Switchpoint22, byte Switchpoint23, byte Switchpoint31, byte Switchpoint32, byte Switchpoint33, byte Switchpoint41, byte Switchpoint42, byte Switchpoint43, byte Switchpoint51, byte Switchpoint52, byte Switchpoint53, byte Switchpoint61, byte Switchpoint62, byte Switchpoint63, byte Switchpoint71, byte Switchpoint72, byte Switchpoint73, byte Switchpoint81, byte Switchpoint82, byte Switchpoint83)
        {
            // Every argument is a byte and is always written, so this payload is always 28 bytes:
            // Properties1 plus 9 switchpoints of 3 bytes each (1 + 9 × 3 = 28).
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            // Switchpoints go out as groups of three, index 0 through 8, in the order of the
            // digits in their names. Skipping or moving one shifts every later group.
            if(Switchpoint01.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint01);
            }
            if(Switchpoint02.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint02);
            }
            if(Switchpoint03.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint03);
            }
            if(Switchpoint11.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint11);
            }
            if(Switchpoint12.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint12);
            }
            if(Switchpoint13.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint13);
            }
            if(Switchpoint21.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint21);
            }
            if(Switchpoint22.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint22);
            }
            if(Switchpoint23.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint23);
            }
            if(Switchpoint31.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint31);
            }
            if(Switchpoint32.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint32);
            }
            if(Switchpoint33.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint33);
            }
            if(Switchpoint41.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint41);
            }
            if(Switchpoint42.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint42);
            }
            if(Switchpoint43.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint43);
            }
            if(Switchpoint51.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint51);
            }
            if(Switchpoint52.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint52);
            }
            if(Switchpoint53.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint53);
            }
            if(Switchpoint61.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint61);
            }
            if(Switchpoint62.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint62);
            }
            if(Switchpoint63.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint63);
            }
            if(Switchpoint71.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint71);
            }
            if(Switchpoint72.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint72);
            }
            if(Switchpoint73.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint73);
            }
            if(Switchpoint81.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint81);
            }
            if(Switchpoint82.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint82);
            }
            if(Switchpoint83.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint83);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Climate Control Schedule message. To create a new Z-Wave
        /// "Schedule Set" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ScheduleSetFrame(
        ///     Properties1,
        ///     Switchpoint01,
        ///     Switchpoint02,
        ///     Switchpoint03,
        ///     Switchpoint11,
        ///     Switchpoint12,
        ///     Switchpoint13,
        ///     Switchpoint21,
        ///     Switchpoint22,
        ///     Switchpoint23,
        ///     Switchpoint31,
        ///     Switchpoint32,
        ///     Switchpoint33,
        ///     Switchpoint41,
        ///     Switchpoint42,
        ///     Switchpoint43,
        ///     Switchpoint51,
        ///     Switchpoint52,
        ///     Switchpoint53,
        ///     Switchpoint61,
        ///     Switchpoint62,
        ///     Switchpoint63,
        ///     Switchpoint71,
        ///     Switchpoint72,
        ///     Switchpoint73,
        ///     Switchpoint81,
        ///     Switchpoint82,
        ///     Switchpoint83
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'SCHEDULE_SET' command from a
        /// 'COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE'.</returns>
        public static byte[] Zw_ScheduleSetFrame(byte Properties1, byte Switchpoint01, byte Switchpoint02, byte Switchpoint03, byte Switchpoint11, byte Switchpoint12, byte Switchpoint13, byte Switchpoint21, byte Switchpoint22, byte Switchpoint23, byte Switchpoint31, byte Switchpoint32, byte Switchpoint33, byte Switchpoint41, byte Switchpoint42, byte Switchpoint43, byte Switchpoint51, byte Switchpoint52, byte Switchpoint53, byte Switchpoint61, byte Switchpoint62, byte Switchpoint63, byte Switchpoint71, byte Switchpoint72, byte Switchpoint73, byte Switchpoint81, byte Switchpoint82, byte Switchpoint83)
        {
            // The layout matches the schedule report exactly: 1 + 27 = 28 bytes. There is no way
            // to send fewer switchpoints through this method.
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            // The first digit in each name picks the switchpoint and the second picks its byte
            // within the group, e.g. Switchpoint41 is the first byte of the fifth group.
            if(Switchpoint01.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint01);
            }
            if(Switchpoint02.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint02);
            }
            if(Switchpoint03.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint03);
            }
            if(Switchpoint11.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint11);
            }
            if(Switchpoint12.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint12);
            }
            if(Switchpoint13.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint13);
            }
            if(Switchpoint21.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint21);
            }
            if(Switchpoint22.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint22);
            }
            if(Switchpoint23.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint23);
            }
            if(Switchpoint31.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint31);
            }
            if(Switchpoint32.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint32);
            }
            if(Switchpoint33.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint33);
            }
            if(Switchpoint41.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint41);
            }
            if(Switchpoint42.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint42);
            }
            if(Switchpoint43.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint43);
            }
            if(Switchpoint51.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint51);
            }
            if(Switchpoint52.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint52);
            }
            if(Switchpoint53.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint53);
            }
            if(Switchpoint61.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint61);
            }
            if(Switchpoint62.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint62);
            }
            if(Switchpoint63.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint63);
            }
            if(Switchpoint71.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint71);
            }
            if(Switchpoint72.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint72);
            }
            if(Switchpoint73.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint73);
            }
            if(Switchpoint81.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint81);
            }
            if(Switchpoint82.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint82);
            }
            if(Switchpoint83.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Switchpoint83);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.SCHEDULE_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Clock message. To create a new Z-Wave "Clock Get" frame use the
        /// code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ClockGetFrame();
        /// &lt;/example&gt;
        /// </summary>
        /// <returns>Returns a new Z-Wave frame containing the 'CLOCK_GET' command from a
        /// 'COMMAND_CLASS_CLOCK'.</returns>
        public static byte[] Zw_ClockGetFrame()
        {
            // Clock Get carries no fields, so only the identifier bytes are framed.
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLOCK);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CLOCK_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Clock message. To create a new Z-Wave "Clock Report" frame use
        /// the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ClockReportFrame(
        ///     Level,
        ///     Minute
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Level">The Level field contains the weekday (MSB Bit 7-5) and hour (LSB bit 4-0) of the clock</param>
        /// <param name="Minute">The Minute field contains the minutes of the clock</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CLOCK_REPORT' command from a 'COMMAND_CLASS_CLOCK'.</returns>
        public static byte[] Zw_ClockReportFrame(byte Level, byte Minute)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Level packs the weekday in bits 7-5 and the hour in bits 4-0. For example, weekday 3
            // at hour 14 gives (3 << 5) | 14 = 96 + 14 = 110. No packing is done here, so the
            // caller builds this byte.
            if(Level.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Level);
            }
            if(Minute.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Minute);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLOCK);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CLOCK_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Clock message. To create a new Z-Wave "Clock Set" frame use
        /// the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ClockSetFrame(
        ///     Level,
        ///     Minute
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="Level">This field contains the weekday (MSB bit 7-5) and hour (LSB bit 4-0).</param>
        /// <param name="Minute">This field contains the value in minutes.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CLOCK_SET' command from a 'COMMAND_CLASS_CLOCK'.</returns>
        public static byte[] Zw_ClockSetFrame(byte Level, byte Minute)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Level is sent unchanged, so an hour above 31 or other stray bits would land in the
            // weekday bits. Packing must be done before the call, e.g. weekday 1 at hour 7 gives
            // 32 + 7 = 39.
            if(Level.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Level);
            }
            // Minute follows Level directly, making the clock payload always 2 bytes.
            if(Minute.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Minute);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CLOCK);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CLOCK_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Get" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationGetFrame(
        ///     ParameterNumber
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterNumber">An unsigned 8-bit number, where 0 is not applicable and 1, 2, 3 … are the
        /// parameter addresses.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_GET' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationGetFrame(byte ParameterNumber)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // ParameterNumber 0 is written like any other value. Nothing here rejects it.
            if(ParameterNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterNumber);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Report" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationReportFrame(
        ///     ParameterNumber,
        ///     Level,
        ///     ConfigurationValue
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterNumber">An unsigned 8-bit number, where 0 is not applicable and 1, 2, 3 … are the
        /// parameter addresses.</param>
        /// <param name="Level">A bit mask used to encode the number of Configuration Value bytes.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_REPORT' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationReportFrame(byte ParameterNumber, byte Level, byte[] ConfigurationValue)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // The report order is ParameterNumber, Level, then the value bytes.
            if(ParameterNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterNumber);
            }
            if(Level.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Level);
            }
            // A null ConfigurationValue gives a 2-byte payload. The array length is not compared
            // with the size encoded in Level, so a 2-byte value needs a matching size in Level.
            if(ConfigurationValue != null && ConfigurationValue.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(ConfigurationValue);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Set" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationSetFrame(
        ///     ParameterNumber,
        ///     Level,
        ///     ConfigurationValue
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterNumber">The Parameter Number field is an unsigned 8-bit value, where 0 is not used and
        /// 1, 2, 3 … are the parameter addresses.</param>
        /// <param name="Level">The Default field and Size field MUST be combined to a bit mask and used to configure the
        /// Default parameter settings of the receiving node and the size of the Configuration Value field respectively.
        /// </param>
        /// <param name="ConfigurationValue">The Configuration Value field size is 1, 2 or 4 bytes depending on the
        /// Parameter size (reference Level)</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_SET' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationSetFrame(byte ParameterNumber, byte Level, byte[] ConfigurationValue)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // ParameterNumber is one byte, so only parameters 0 to 255 can be addressed through
            // this builder.
            if(ParameterNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterNumber);
            }
            // Level carries both the default flag and the size of the value, and it must precede
            // the value bytes.
            if(Level.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Level);
            }
            // The value bytes are copied in the order given. With a 4-byte value the payload is 1
            // + 1 + 4 = 6 bytes. With null it stops at 2.
            if(ConfigurationValue != null && ConfigurationValue.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(ConfigurationValue);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Bulk Get" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationBulkGetFrame(
        ///     ParameterOffset1,
        ///     ParameterOffset2,
        ///     NumberOfParameters
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterOffset1">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="ParameterOffset2">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="NumberOfParameters">The field specifies the number of parameters requested. The Number of
        /// Parameters field is an unsigned 8-bit value</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_BULK_GET' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationBulkGetFrame(byte ParameterOffset1, byte ParameterOffset2, byte NumberOfParameters)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // ParameterOffset1 is written before ParameterOffset2, and the pair forms one offset
            // address. Swapping the arguments addresses a different parameter.
            if(ParameterOffset1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset1);
            }
            if(ParameterOffset2.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset2);
            }
            // The payload is always 3 bytes: two offset bytes and the parameter count.
            if(NumberOfParameters.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(NumberOfParameters);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_BULK_GET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Bulk Report" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationBulkReportFrame(
        ///     ParameterOffset1,
        ///     ParameterOffset2,
        ///     NumberOfParameters,
        ///     ReportsToFollow,
        ///     Properties1
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterOffset1">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="ParameterOffset2">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="NumberOfParameters">The Number of Parameters field is an unsigned 8-bit value.</param>
        /// <param name="ReportsToFollow">The Reports to Follow field is an unsigned 8-bit value, the field specifies the
        /// number of reports that follow that is additional to this Configuration Bulk Report.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_BULK_REPORT' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationBulkReportFrame(byte ParameterOffset1, byte ParameterOffset2, byte NumberOfParameters, byte ReportsToFollow, byte Properties1)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // Offset bytes come first, then the count, then ReportsToFollow, then Properties1, for
            // a fixed 5-byte payload.
            if(ParameterOffset1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset1);
            }
            if(ParameterOffset2.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset2);
            }
            if(NumberOfParameters.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(NumberOfParameters);
            }
            // ReportsToFollow is sent as given. Zero means this report is the last, and this
            // method does not track it across calls.
            if(ReportsToFollow.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ReportsToFollow);
            }
            // Only the Properties1 byte follows, so no parameter values are appended by this
            // builder.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_BULK_REPORT);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Configuration message. To create a new Z-Wave "Configuration
        /// Bulk Set" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_ConfigurationBulkSetFrame(
        ///     ParameterOffset1,
        ///     ParameterOffset2,
        ///     NumberOfParameters,
        ///     Properties1
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="ParameterOffset1">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="ParameterOffset2">The Parameter Offset 1 field MUST be combined with the Parameter Offset 2 field
        /// to form an unsigned Parameter Offset address.</param>
        /// <param name="NumberOfParameters">The Number of Parameters field is an unsigned 8-bit value.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CONFIGURATION_BULK_SET' command from a
        /// 'COMMAND_CLASS_CONFIGURATION'.</returns>
        public static byte[] Zw_ConfigurationBulkSetFrame(byte ParameterOffset1, byte ParameterOffset2, byte NumberOfParameters, byte Properties1)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // The bulk set payload is always 4 bytes: offset high/low order as passed, the count,
            // and Properties1.
            if(ParameterOffset1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset1);
            }
            if(ParameterOffset2.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(ParameterOffset2);
            }
            if(NumberOfParameters.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(NumberOfParameters);
            }
            // Properties1 is the last byte, and no parameter values follow it in this frame.
            if(Properties1.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Properties1);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CONFIGURATION_BULK_SET);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Controller Replication message. To create a new Z-Wave "Controller
        /// Replication Transfer Group" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_CtrlReplicationTransferGroupFrame(
        ///     SequenceNumber,
        ///     GroupID,
        ///     NodeID
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="SequenceNumber">An unsigned 8-bit sequence number. required.</param>
        /// <param name="GroupID">An unsigned 8-bit Group ID. required.</param>
        /// <param name="NodeID">An unsigned 8-bit Node ID. required.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CTRL_REPLICATION_TRANSFER_GROUP' command from a
        /// 'COMMAND_CLASS_CONTROLLER_REPLICATION'.</returns>
        public static byte[] Zw_CtrlReplicationTransferGroupFrame(byte SequenceNumber, byte GroupID, byte NodeID)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // The sequence number is sent as given, so matching it across a replication exchange
            // is up to the caller.
            if(SequenceNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(SequenceNumber);
            }
            if(GroupID.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(GroupID);
            }
            // The payload is always 3 bytes in the order SequenceNumber, GroupID, NodeID.
            if(NodeID.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(NodeID);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONTROLLER_REPLICATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CTRL_REPLICATION_TRANSFER_GROUP);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Controller Replication message. To create a new Z-Wave
        /// "Controller Replication Transfer Group Name" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_CtrlReplicationTransferGroupNameFrame(
        ///     SequenceNumber,
        ///     GroupID,
        ///     GroupName
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="SequenceNumber">An unsigned 8-bit sequence number. required.</param>
        /// <param name="GroupID">An unsigned 8-bit group ID. required.</param>
        /// <param name="GroupName">The bytes of the group name.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CTRL_REPLICATION_TRANSFER_GROUP_NAME' command from a
        /// 'COMMAND_CLASS_CONTROLLER_REPLICATION'.</returns>
        public static byte[] Zw_CtrlReplicationTransferGroupNameFrame(byte SequenceNumber, byte GroupID, byte[] GroupName)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            if(SequenceNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(SequenceNumber);
            }
            if(GroupID.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(GroupID);
            }
            // A null GroupName is skipped, leaving a 2-byte payload. The name bytes are copied
            // unchanged with no length prefix or terminator added, so the receiver takes the rest
            // of the frame as the name.
            if(GroupName != null && GroupName.GetType().Equals(typeof(byte[])))
            {
                CommandPayload.AddRange(GroupName);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONTROLLER_REPLICATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CTRL_REPLICATION_TRANSFER_GROUP_NAME);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }

        /// <summary>
        /// This method creates a new Z-Wave Controller Replication message. To create a new Z-Wave
        /// "Controller Replication Transfer Scene" frame use the code below.
        /// 
        /// &lt;example&gt;
        /// byte[] frame = FrameGenerator.Zw_CtrlReplicationTransferSceneFrame(
        ///     SequenceNumber,
        ///     SceneID,
        ///     NodeID,
        ///     Level
        /// );
        /// &lt;/example&gt;
        /// </summary>
        /// <param name="SequenceNumber">An unsigned 8-bit sequence number. required.</param>
        /// <param name="SceneID">An unsigned 8-bit Scene ID. required.</param>
        /// <param name="NodeID">An unsigned 8-bit Node ID. required.</param>
        /// <param name="Level">An unsigned 8-bit level. required.</param>
        /// <returns>Returns a new Z-Wave frame containing the 'CTRL_REPLICATION_TRANSFER_SCENE' command from a
        /// 'COMMAND_CLASS_CONTROLLER_REPLICATION'.</returns>
        public static byte[] Zw_CtrlReplicationTransferSceneFrame(byte SequenceNumber, byte SceneID, byte NodeID, byte Level)
        {
            System.Collections.Generic.List<byte> CommandPayload = new System.Collections.Generic.List<byte>();
            // All four fields are bytes and always written, giving a fixed 4-byte payload:
            // SequenceNumber, SceneID, NodeID, Level.
            if(SequenceNumber.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(SequenceNumber);
            }
            if(SceneID.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(SceneID);
            }
            if(NodeID.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(NodeID);
            }
            // Level is last and is written unchanged, with no range check beyond the byte type.
            if(Level.GetType().Equals(typeof(byte)))
            {
                CommandPayload.Add(Level);
            }
            CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_CONTROLLER_REPLICATION);
            CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.CTRL_REPLICATION_TRANSFER_SCENE);
            byte[] CommandBytes = new byte[]
            {
                commandClass.Key, 
                command.Key
            };
            return FrameGenerator.FillCmd(CommandPayload.ToArray(), CommandBytes);

        }
    }
}
