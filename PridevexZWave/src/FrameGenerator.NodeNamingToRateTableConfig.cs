using System.Collections.Generic;

namespace Pridevex.ZWave
{


    public partial class FrameGenerator
    {
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_LOCATION_REPORT command.
        /// </summary>
        /// <param name="Level">Refer ZW_classcmd.h</param>
        /// <param name="NodeLocationChar">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeLocationReportFrame(byte  Level, byte[] NodeLocationChar)
        {
        // Payload bytes are added in parameter order; a receiver reads them by position, so
        // reordering parameters changes the wire layout.
        List<byte> Payload = new List<byte>();
        // Level is declared as byte, so this type check always passes and Level is always the
        // first payload byte.
        if(Level.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Level);
        }
        // A null name array is skipped, not rejected, so the frame then carries only the Level
        // byte; an empty array adds nothing either.
        if((NodeLocationChar != null) && NodeLocationChar.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(NodeLocationChar);
        }
// The command class and command are looked up by name each call, so a name missing from the
// CommandClasses table fails here, not at compile time.
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_LOCATION_REPORT);
                byte[] cmd = Payload.ToArray();
                // The two header bytes are the command class key then the command key; FillCmd
                // joins them with the payload, and that order must not change.
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeLocationReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_LOCATION_SET command.
        /// </summary>
        /// <param name="Level">Refer ZW_classcmd.h</param>
        /// <param name="NodeLocationChar">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeLocationSetFrame(byte  Level, byte[] NodeLocationChar)
        {
        List<byte> Payload = new List<byte>();
        // Always true for a byte parameter, so Level is always written first.
        if(Level.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Level);
        }
        // A null location array leaves only the Level byte in the payload.
        if((NodeLocationChar != null) && NodeLocationChar.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(NodeLocationChar);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_LOCATION_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeLocationSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_LOCATION_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeLocationGetFrame()
        {
        // Nothing is ever added to this list, so the frame is only the two header bytes.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_LOCATION_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeLocationGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_NAME_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeNameGetFrame()
        {
        // This query carries no parameters; the frame is the two header bytes alone.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_NAME_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeNameGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_NAME_REPORT command.
        /// </summary>
        /// <param name="Level">Refer ZW_classcmd.h</param>
        /// <param name="NodeNameChar">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeNameReportFrame(byte  Level, byte[] NodeNameChar)
        {
        List<byte> Payload = new List<byte>();
        // Always true for a byte parameter, so Level always comes before the name bytes.
        if(Level.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Level);
        }
        // A null name array is skipped, giving a one-byte payload.
        if((NodeNameChar != null) && NodeNameChar.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(NodeNameChar);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_NAME_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeNameReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_NODE_NAMING_NODE_NAME_SET command.
        /// </summary>
        /// <param name="Level">Refer ZW_classcmd.h</param>
        /// <param name="NodeNameChar">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_NodeNamingNodeNameSetFrame(byte  Level, byte[] NodeNameChar)
        {
        List<byte> Payload = new List<byte>();
        // Always true; Level is always written first.
        if(Level.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Level);
        }
        // A null name array is skipped, giving a one-byte payload.
        if((NodeNameChar != null) && NodeNameChar.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(NodeNameChar);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_NODE_NAMING);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.NODE_NAMING_NODE_NAME_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_NodeNamingNodeNameSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_REPORT command.
        /// </summary>
        /// <param name="PowerLevel">Refer ZW_classcmd.h</param>
        /// <param name="Timeout">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelReportFrame(byte  PowerLevel, byte  Timeout)
        {
        // Both bytes are always written, PowerLevel first, then Timeout, giving a fixed two-byte
        // payload.
        List<byte> Payload = new List<byte>();
        if(PowerLevel.GetType().Equals(typeof(byte)))
        {
        Payload.Add(PowerLevel);
        }
        if(Timeout.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Timeout);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_SET command.
        /// </summary>
        /// <param name="PowerLevel">Refer ZW_classcmd.h</param>
        /// <param name="Timeout">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelSetFrame(byte  PowerLevel, byte  Timeout)
        {
        // Both bytes are always written in PowerLevel, Timeout order, so the payload is always two
        // bytes.
        List<byte> Payload = new List<byte>();
        if(PowerLevel.GetType().Equals(typeof(byte)))
        {
        Payload.Add(PowerLevel);
        }
        if(Timeout.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Timeout);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_TEST_NODE_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelTestNodeGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_TEST_NODE_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelTestNodeGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_TEST_NODE_REPORT command.
        /// </summary>
        /// <param name="TestNodeID">Refer ZW_classcmd.h</param>
        /// <param name="StatusOfOperation">Refer ZW_classcmd.h</param>
        /// <param name="TestFrameCount1">Refer ZW_classcmd.h</param>
        /// <param name="TestFrameCount2">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelTestNodeReportFrame(byte  TestNodeID, byte  StatusOfOperation, byte  TestFrameCount1, byte  TestFrameCount2)
        {
        // All four bytes are always written, so the payload is always four bytes in parameter
        // order.
        List<byte> Payload = new List<byte>();
        if(TestNodeID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestNodeID);
        }
        if(StatusOfOperation.GetType().Equals(typeof(byte)))
        {
        Payload.Add(StatusOfOperation);
        }
        // TestFrameCount1 goes before TestFrameCount2, so the caller must split a two-byte count
        // to match this order.
        if(TestFrameCount1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestFrameCount1);
        }
        if(TestFrameCount2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestFrameCount2);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_TEST_NODE_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelTestNodeReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_POWERLEVEL_TEST_NODE_SET command.
        /// </summary>
        /// <param name="TestNodeID">Refer ZW_classcmd.h</param>
        /// <param name="PowerLevel">Refer ZW_classcmd.h</param>
        /// <param name="TestFrameCount1">Refer ZW_classcmd.h</param>
        /// <param name="TestFrameCount2">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PowerlevelTestNodeSetFrame(byte  TestNodeID, byte  PowerLevel, byte  TestFrameCount1, byte  TestFrameCount2)
        {
        // All four bytes are always written in parameter order, so the payload is a fixed four
        // bytes.
        List<byte> Payload = new List<byte>();
        if(TestNodeID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestNodeID);
        }
        if(PowerLevel.GetType().Equals(typeof(byte)))
        {
        Payload.Add(PowerLevel);
        }
        // TestFrameCount1 is placed before TestFrameCount2, so the caller splits the count to
        // match this order.
        if(TestFrameCount1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestFrameCount1);
        }
        if(TestFrameCount2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(TestFrameCount2);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_POWERLEVEL);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.POWERLEVEL_TEST_NODE_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PowerlevelTestNodeSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_CMD_ENCAPSULATION command.
        /// </summary>
        /// <param name="Data">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_CmdEncapsulationFrame(byte[] Data)
        {
        // Data is copied in as is, with no length prefix, so the receiver finds its end only from
        // the frame length.
        List<byte> Payload = new List<byte>();
        // A null Data array gives a frame made of the two header bytes alone.
        if((Data != null) && Data.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(Data);
        }
// This frame is built under the prepayment encapsulation command class, not under
// COMMAND_CLASS_PREPAYMENT.
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PREPAYMENT_ENCAPSULATION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.CMD_ENCAPSULATION);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_CmdEncapsulationFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PREPAYMENT_BALANCE_GET command.
        /// </summary>
        /// <param name="Properties1">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PrepaymentBalanceGetFrame(byte  Properties1)
        {
        // The single byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(Properties1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties1);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PREPAYMENT);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PREPAYMENT_BALANCE_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PrepaymentBalanceGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PREPAYMENT_BALANCE_REPORT command.
        /// </summary>
        /// <param name="Properties1">Refer ZW_classcmd.h</param>
        /// <param name="Properties2">Refer ZW_classcmd.h</param>
        /// <param name="BalanceValue1">Refer ZW_classcmd.h</param>
        /// <param name="BalanceValue2">Refer ZW_classcmd.h</param>
        /// <param name="BalanceValue3">Refer ZW_classcmd.h</param>
        /// <param name="BalanceValue4">Refer ZW_classcmd.h</param>
        /// <param name="Properties3">Refer ZW_classcmd.h</param>
        /// <param name="Debt1">Refer ZW_classcmd.h</param>
        /// <param name="Debt2">Refer ZW_classcmd.h</param>
        /// <param name="Debt3">Refer ZW_classcmd.h</param>
        /// <param name="Debt4">Refer ZW_classcmd.h</param>
        /// <param name="Properties4">Refer ZW_classcmd.h</param>
        /// <param name="EmerCredit1">Refer ZW_classcmd.h</param>
        /// <param name="EmerCredit2">Refer ZW_classcmd.h</param>
        /// <param name="EmerCredit3">Refer ZW_classcmd.h</param>
        /// <param name="EmerCredit4">Refer ZW_classcmd.h</param>
        /// <param name="Currency1">Refer ZW_classcmd.h</param>
        /// <param name="Currency2">Refer ZW_classcmd.h</param>
        /// <param name="Currency3">Refer ZW_classcmd.h</param>
        /// <param name="DebtRecoveryPercentage">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PrepaymentBalanceReportFrame(byte  Properties1, byte  Properties2, byte  BalanceValue1, byte  BalanceValue2, byte  BalanceValue3, byte  BalanceValue4, byte  Properties3, byte  Debt1, byte  Debt2, byte  Debt3, byte  Debt4, byte  Properties4, byte  EmerCredit1, byte  EmerCredit2, byte  EmerCredit3, byte  EmerCredit4, byte  Currency1, byte  Currency2, byte  Currency3, byte  DebtRecoveryPercentage)
        {
        // All twenty bytes are always written, so the payload is a fixed twenty bytes in parameter
        // order.
        List<byte> Payload = new List<byte>();
        if(Properties1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties1);
        }
        if(Properties2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties2);
        }
        // The four balance bytes go in the order 1 to 4, so the caller splits a multi-byte value
        // to match; for example 0x00012345 passes as 0x00, 0x01, 0x23, 0x45 if byte 1 is the high
        // byte.
        if(BalanceValue1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(BalanceValue1);
        }
        if(BalanceValue2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(BalanceValue2);
        }
        if(BalanceValue3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(BalanceValue3);
        }
        if(BalanceValue4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(BalanceValue4);
        }
        if(Properties3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties3);
        }
        // Debt1 to Debt4 follow the same order as the balance bytes.
        if(Debt1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Debt1);
        }
        if(Debt2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Debt2);
        }
        if(Debt3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Debt3);
        }
        if(Debt4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Debt4);
        }
        if(Properties4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties4);
        }
        // EmerCredit1 to EmerCredit4 follow the same order as the balance bytes.
        if(EmerCredit1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(EmerCredit1);
        }
        if(EmerCredit2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(EmerCredit2);
        }
        if(EmerCredit3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(EmerCredit3);
        }
        if(EmerCredit4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(EmerCredit4);
        }
        // The three currency bytes are written in the order given, with no conversion.
        if(Currency1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Currency1);
        }
        if(Currency2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Currency2);
        }
        if(Currency3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Currency3);
        }
        if(DebtRecoveryPercentage.GetType().Equals(typeof(byte)))
        {
        Payload.Add(DebtRecoveryPercentage);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PREPAYMENT);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PREPAYMENT_BALANCE_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PrepaymentBalanceReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PREPAYMENT_SUPPORTED_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PrepaymentSupportedGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PREPAYMENT);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PREPAYMENT_SUPPORTED_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PrepaymentSupportedGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PREPAYMENT_SUPPORTED_REPORT command.
        /// </summary>
        /// <param name="Properties1">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_PrepaymentSupportedReportFrame(byte  Properties1)
        {
        // The single byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(Properties1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties1);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PREPAYMENT);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PREPAYMENT_SUPPORTED_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_PrepaymentSupportedReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROPRIETARY_GET command.
        /// </summary>
        /// <param name="Data">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProprietaryGetFrame(byte[] Data)
        {
        // Data is appended with no length prefix, and a null array yields a header-only frame.
        List<byte> Payload = new List<byte>();
        if((Data != null) && Data.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(Data);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROPRIETARY);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROPRIETARY_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProprietaryGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROPRIETARY_REPORT command.
        /// </summary>
        /// <param name="Data">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProprietaryReportFrame(byte[] Data)
        {
        // Data is appended with no length prefix, and a null array yields a header-only frame.
        List<byte> Payload = new List<byte>();
        if((Data != null) && Data.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(Data);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROPRIETARY);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROPRIETARY_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProprietaryReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROPRIETARY_SET command.
        /// </summary>
        /// <param name="Data">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProprietarySetFrame(byte[] Data)
        {
        // Data is appended with no length prefix, and a null array yields a header-only frame.
        List<byte> Payload = new List<byte>();
        if((Data != null) && Data.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(Data);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROPRIETARY);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROPRIETARY_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProprietarySetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_REPORT command.
        /// </summary>
        /// <param name="ProtectionState">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionReportFrame(byte  ProtectionState)
        {
        // The state byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(ProtectionState.GetType().Equals(typeof(byte)))
        {
        Payload.Add(ProtectionState);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_SET command.
        /// </summary>
        /// <param name="ProtectionState">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionSetFrame(byte  ProtectionState)
        {
        // The state byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(ProtectionState.GetType().Equals(typeof(byte)))
        {
        Payload.Add(ProtectionState);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_EC_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionEcGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_EC_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionEcGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_EC_REPORT command.
        /// </summary>
        /// <param name="NodeID">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionEcReportFrame(byte  NodeID)
        {
        // The NodeID byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(NodeID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(NodeID);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_EC_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionEcReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_EC_SET command.
        /// </summary>
        /// <param name="NodeID">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionEcSetFrame(byte  NodeID)
        {
        // The NodeID byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(NodeID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(NodeID);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_EC_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionEcSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_SUPPORTED_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionSupportedGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_SUPPORTED_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionSupportedGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_SUPPORTED_REPORT command.
        /// </summary>
        /// <param name="Level">Refer ZW_classcmd.h</param>
        /// <param name="LocalProtectionState1">Refer ZW_classcmd.h</param>
        /// <param name="LocalProtectionState2">Refer ZW_classcmd.h</param>
        /// <param name="RFProtectionState1">Refer ZW_classcmd.h</param>
        /// <param name="RFProtectionState2">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionSupportedReportFrame(byte  Level, byte  LocalProtectionState1, byte  LocalProtectionState2, byte  RFProtectionState1, byte  RFProtectionState2)
        {
        // All five bytes are always written, so the payload is a fixed five bytes in parameter
        // order.
        List<byte> Payload = new List<byte>();
        if(Level.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Level);
        }
        if(LocalProtectionState1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(LocalProtectionState1);
        }
        if(LocalProtectionState2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(LocalProtectionState2);
        }
        if(RFProtectionState1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(RFProtectionState1);
        }
        if(RFProtectionState2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(RFProtectionState2);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_SUPPORTED_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionSupportedReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_TIMEOUT_GET command.
        /// </summary>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionTimeoutGetFrame()
        {
        // No parameters; the frame is the two header bytes only.
        List<byte> Payload = new List<byte>();
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_TIMEOUT_GET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionTimeoutGetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_TIMEOUT_REPORT command.
        /// </summary>
        /// <param name="Timeout">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionTimeoutReportFrame(byte  Timeout)
        {
        // The Timeout byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(Timeout.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Timeout);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_TIMEOUT_REPORT);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionTimeoutReportFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_PROTECTION_TIMEOUT_SET command.
        /// </summary>
        /// <param name="Timeout">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_ProtectionTimeoutSetFrame(byte  Timeout)
        {
        // The Timeout byte is always written, so the payload is exactly one byte.
        List<byte> Payload = new List<byte>();
        if(Timeout.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Timeout);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_PROTECTION);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.PROTECTION_TIMEOUT_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_ProtectionTimeoutSetFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_RATE_TBL_REMOVE command.
        /// </summary>
        /// <param name="Properties1">Refer ZW_classcmd.h</param>
        /// <param name="RateParameterSetID">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_RateTblRemoveFrame(byte  Properties1, byte[] RateParameterSetID)
        {
        // Properties1 always comes first, then the ID bytes as given; the byte count is not
        // derived here from the array length.
        List<byte> Payload = new List<byte>();
        if(Properties1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties1);
        }
        // A null ID array leaves only the Properties1 byte.
        if((RateParameterSetID != null) && RateParameterSetID.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(RateParameterSetID);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_RATE_TBL_CONFIG);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.RATE_TBL_REMOVE);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_RateTblRemoveFrame method define
        /// <summary>
        /// This function is used to make a frame of the specified command class's COMMAND_RATE_TBL_SET command.
        /// </summary>
        /// <param name="RateParameterSetID">Refer ZW_classcmd.h</param>
        /// <param name="Properties1">Refer ZW_classcmd.h</param>
        /// <param name="RateCharacter">Refer ZW_classcmd.h</param>
        /// <param name="StartHourLocalTime">Refer ZW_classcmd.h</param>
        /// <param name="StartMinuteLocalTime">Refer ZW_classcmd.h</param>
        /// <param name="DurationMinute1">Refer ZW_classcmd.h</param>
        /// <param name="DurationMinute2">Refer ZW_classcmd.h</param>
        /// <param name="Properties2">Refer ZW_classcmd.h</param>
        /// <param name="MinConsumptionValue1">Refer ZW_classcmd.h</param>
        /// <param name="MinConsumptionValue2">Refer ZW_classcmd.h</param>
        /// <param name="MinConsumptionValue3">Refer ZW_classcmd.h</param>
        /// <param name="MinConsumptionValue4">Refer ZW_classcmd.h</param>
        /// <param name="MaxConsumptionValue1">Refer ZW_classcmd.h</param>
        /// <param name="MaxConsumptionValue2">Refer ZW_classcmd.h</param>
        /// <param name="MaxConsumptionValue3">Refer ZW_classcmd.h</param>
        /// <param name="MaxConsumptionValue4">Refer ZW_classcmd.h</param>
        /// <param name="Properties3">Refer ZW_classcmd.h</param>
        /// <param name="MaxDemandValue1">Refer ZW_classcmd.h</param>
        /// <param name="MaxDemandValue2">Refer ZW_classcmd.h</param>
        /// <param name="MaxDemandValue3">Refer ZW_classcmd.h</param>
        /// <param name="MaxDemandValue4">Refer ZW_classcmd.h</param>
        /// <param name="DCPRateID">Refer ZW_classcmd.h</param>
        /// <returns>The generated frame content.</returns>
        public static byte[] Zw_RateTblSetFrame(byte  RateParameterSetID, byte  Properties1, byte[] RateCharacter, byte  StartHourLocalTime, byte  StartMinuteLocalTime, byte  DurationMinute1, byte  DurationMinute2, byte  Properties2, byte  MinConsumptionValue1, byte  MinConsumptionValue2, byte  MinConsumptionValue3, byte  MinConsumptionValue4, byte  MaxConsumptionValue1, byte  MaxConsumptionValue2, byte  MaxConsumptionValue3, byte  MaxConsumptionValue4, byte  Properties3, byte  MaxDemandValue1, byte  MaxDemandValue2, byte  MaxDemandValue3, byte  MaxDemandValue4, byte  DCPRateID)
        {
        // Here the ID byte comes before Properties1, which is the reverse of the remove frame, so
        // the two layouts cannot share a helper that keeps a single order.
        List<byte> Payload = new List<byte>();
        if(RateParameterSetID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(RateParameterSetID);
        }
        if(Properties1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties1);
        }
        // RateCharacter is variable length with no length byte added here; a null array is
        // skipped, so all later fields shift forward by its length.
        if((RateCharacter != null) && RateCharacter.GetType().Equals(typeof(byte[])))
        {
        Payload.AddRange(RateCharacter);
        }
        if(StartHourLocalTime.GetType().Equals(typeof(byte)))
        {
        Payload.Add(StartHourLocalTime);
        }
        if(StartMinuteLocalTime.GetType().Equals(typeof(byte)))
        {
        Payload.Add(StartMinuteLocalTime);
        }
        // DurationMinute1 then DurationMinute2 carry one value split over two bytes; for example
        // 90 minutes passes as 0x00, 0x5A if byte 1 is the high byte.
        if(DurationMinute1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(DurationMinute1);
        }
        if(DurationMinute2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(DurationMinute2);
        }
        if(Properties2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties2);
        }
        // The consumption and demand values are each split over four bytes, written in the order 1
        // to 4.
        if(MinConsumptionValue1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MinConsumptionValue1);
        }
        if(MinConsumptionValue2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MinConsumptionValue2);
        }
        if(MinConsumptionValue3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MinConsumptionValue3);
        }
        if(MinConsumptionValue4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MinConsumptionValue4);
        }
        if(MaxConsumptionValue1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxConsumptionValue1);
        }
        if(MaxConsumptionValue2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxConsumptionValue2);
        }
        if(MaxConsumptionValue3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxConsumptionValue3);
        }
        if(MaxConsumptionValue4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxConsumptionValue4);
        }
        if(Properties3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(Properties3);
        }
        if(MaxDemandValue1.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxDemandValue1);
        }
        if(MaxDemandValue2.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxDemandValue2);
        }
        if(MaxDemandValue3.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxDemandValue3);
        }
        if(MaxDemandValue4.GetType().Equals(typeof(byte)))
        {
        Payload.Add(MaxDemandValue4);
        }
        // DCPRateID is always the last byte, so its offset depends on the length of RateCharacter.
        if(DCPRateID.GetType().Equals(typeof(byte)))
        {
        Payload.Add(DCPRateID);
        }
CommandClasses.CommandClass CommandClassSource = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_RATE_TBL_CONFIG);
CommandClasses.Command CommandSource = CommandClassSource.FindCommandByName(CommandClasses.CommandTypes.RATE_TBL_SET);
                byte[] cmd = Payload.ToArray();
                byte[] tempBuf=new byte[2];
tempBuf[0] = CommandClassSource.Key;
tempBuf[1] = CommandSource.Key;
return FillCmd(cmd,tempBuf);
        }   //End  public static byte[] Zw_RateTblSetFrame method define
    }
}
