using System;
using System.Collections.Generic;
using Pridevex.ZWave;

namespace Pridevex.ZWave
{
  public partial class FrameGenerator
  {
    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterTblPushConfigurationReport.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset1">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset2">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset3">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalMonths">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalDays">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalHours">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalMinutes">This parameter can contain an 8 bit value.</param>
    /// <param name="PushNodeID">This parameter can contain an 8 bit value.</param>
    /// <returns>MeterTblPushConfigurationReport frame</returns>
    public static byte[] Zw_MeterTblPushConfigurationReportFrame(byte Properties1, byte PushDataset1, byte PushDataset2, byte PushDataset3, byte IntervalMonths, byte IntervalDays, byte IntervalHours, byte IntervalMinutes, byte PushNodeID)
    {
      List<Byte> data = new List<Byte>();

      // Each byte parameter's type is always Byte, so this test is always true and the field is
      // always appended. The order of these steps fixes the byte positions in the payload, so
      // reordering them changes the frame.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (PushDataset1.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset1);
      }

      if (PushDataset2.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset2);
      }

      if (PushDataset3.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset3);
      }

      if (IntervalMonths.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalMonths);
      }

      if (IntervalDays.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalDays);
      }

      if (IntervalHours.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalHours);
      }

      if (IntervalMinutes.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalMinutes);
      }

      if (PushNodeID.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushNodeID);
      }

      // The command group and the command are looked up by name. Their keys become the two leading
      // codes passed to FillCmd, ahead of the payload.
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_PUSH);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_PUSH_CONFIGURATION_REPORT);
      
      // The payload is always nine bytes here, in parameter order, with Properties1 first and
      // PushNodeID last.
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterTblPushConfigurationSet.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset1">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset2">This parameter can contain an 8 bit value.</param>
    /// <param name="PushDataset3">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalMonths">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalDays">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalHours">This parameter can contain an 8 bit value.</param>
    /// <param name="IntervalMinutes">This parameter can contain an 8 bit value.</param>
    /// <param name="PushNodeID">This parameter can contain an 8 bit value.</param>
    /// <returns>MeterTblPushConfigurationSet frame</returns>
    public static byte[] Zw_MeterTblPushConfigurationSetFrame(byte Properties1, byte PushDataset1, byte PushDataset2, byte PushDataset3, byte IntervalMonths, byte IntervalDays, byte IntervalHours, byte IntervalMinutes, byte PushNodeID)
    {
      List<Byte> data = new List<Byte>();

      // This is the same nine-byte layout as the report frame. Only the command code differs.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (PushDataset1.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset1);
      }

      if (PushDataset2.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset2);
      }

      if (PushDataset3.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushDataset3);
      }

      if (IntervalMonths.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalMonths);
      }

      if (IntervalDays.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalDays);
      }

      if (IntervalHours.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalHours);
      }

      if (IntervalMinutes.GetType().Equals(typeof(Byte)))
      {
        data.Add(IntervalMinutes);
      }

      if (PushNodeID.GetType().Equals(typeof(Byte)))
      {
        data.Add(PushNodeID);
      }

      // The command group is the same as for the push configuration report, so the two frames
      // differ only in the second code.
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER_TBL_PUSH);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_TBL_PUSH_CONFIGURATION_SET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterGet.
    /// </summary>
    /// <returns>MeterGet frame</returns>
    public static byte[] Zw_MeterGetFrame()
    {
      // This list stays empty, so the frame is only the command group and command codes.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterReport.
    /// </summary>
    /// <param name="MeterType">This parameter can contain an 8 bit value.</param>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="MeterValue">This parameter can contain a sequence of up to 34 bytes.</param>
    /// <returns>MeterReport frame</returns>
    public static byte[] Zw_MeterReportFrame(byte MeterType, byte Properties1, byte[] MeterValue)
    {
      List<Byte> data = new List<Byte>();

      // The type test is always true for a byte, so MeterType is always the first payload byte.
      if (MeterType.GetType().Equals(typeof(Byte)))
      {
        data.Add(MeterType);
      }

      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      // A null MeterValue is skipped, so the payload is just MeterType and Properties1. Any array,
      // including an empty one, is appended as is, whatever its length. For example, MeterValue
      // {0x01, 0x02} gives the four payload bytes MeterType, Properties1, 0x01, 0x02.
      if (MeterValue != null && MeterValue.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(MeterValue);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterReset.
    /// </summary>
    /// <returns>MeterReset frame</returns>
    public static byte[] Zw_MeterResetFrame()
    {
      // No fields are added, so FillCmd gets an empty payload.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_RESET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterSupportedGet.
    /// </summary>
    /// <returns>MeterSupportedGet frame</returns>
    public static byte[] Zw_MeterSupportedGetFrame()
    {
      // No fields are added, so the payload is empty.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_SUPPORTED_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MeterSupportedReport.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="Properties2">This parameter can contain an 8 bit value.</param>
    /// <returns>MeterSupportedReport frame</returns>
    public static byte[] Zw_MeterSupportedReportFrame(byte Properties1, byte Properties2)
    {
      List<Byte> data = new List<Byte>();

      // The two properties bytes are always appended, in this order, giving a two-byte payload.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (Properties2.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties2);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_METER);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.METER_SUPPORTED_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MoveToPositionGet.
    /// </summary>
    /// <returns>MoveToPositionGet frame</returns>
    public static byte[] Zw_MoveToPositionGetFrame()
    {
      // No fields are added, so the payload is empty.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MTP_WINDOW_COVERING);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MOVE_TO_POSITION_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MoveToPositionReport.
    /// </summary>
    /// <param name="Value">This parameter can contain an 8 bit value.</param>
    /// <returns>MoveToPositionReport frame</returns>
    public static byte[] Zw_MoveToPositionReportFrame(byte Value)
    {
      List<Byte> data = new List<Byte>();

      // The single Value byte is always appended, giving a one-byte payload.
      if (Value.GetType().Equals(typeof(Byte)))
      {
        data.Add(Value);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MTP_WINDOW_COVERING);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MOVE_TO_POSITION_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MoveToPositionSet.
    /// </summary>
    /// <param name="Value">This parameter can contain an 8 bit value.</param>
    /// <returns>MoveToPositionSet frame</returns>
    public static byte[] Zw_MoveToPositionSetFrame(byte Value)
    {
      List<Byte> data = new List<Byte>();

      // Value is always appended as the only payload byte. Any byte from 0 to 255 passes
      // unchanged.
      if (Value.GetType().Equals(typeof(Byte)))
      {
        data.Add(Value);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MTP_WINDOW_COVERING);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MOVE_TO_POSITION_SET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationGet.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelAssociationGet frame</returns>
    public static byte[] Zw_MultiChannelAssociationGetFrame(byte GroupingIdentifier)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always the one payload byte.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // This uses the multi-channel association group at version two, as do the other association
      // frames in this file.
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationGroupingsGet.
    /// </summary>
    /// <returns>MultiChannelAssociationGroupingsGet frame</returns>
    public static byte[] Zw_MultiChannelAssociationGroupingsGetFrame()
    {
      // The payload is empty.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_GROUPINGS_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationGroupingsReport.
    /// </summary>
    /// <param name="SupportedGroupings">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelAssociationGroupingsReport frame</returns>
    public static byte[] Zw_MultiChannelAssociationGroupingsReportFrame(byte SupportedGroupings)
    {
      List<Byte> data = new List<Byte>();

      // The single SupportedGroupings byte is always appended.
      if (SupportedGroupings.GetType().Equals(typeof(Byte)))
      {
        data.Add(SupportedGroupings);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_GROUPINGS_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationRemove.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelAssociationRemove frame</returns>
    public static byte[] Zw_MultiChannelAssociationRemoveFrame(byte GroupingIdentifier, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always at payload offset 0.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // A null NodeID adds nothing, so Marker then sits right after GroupingIdentifier. For
      // example, NodeID {2, 3} gives the payload GroupingIdentifier, 2, 3, Marker, while null
      // gives GroupingIdentifier, Marker.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      // Marker is always appended after the whole NodeID list. Its position therefore depends on
      // the list length: it is at payload offset 1 + NodeID.Length.
      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_REMOVE);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationReport.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="MaxNodesSupported">This parameter can contain an 8 bit value.</param>
    /// <param name="ReportsToFollow">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelAssociationReport frame</returns>
    public static byte[] Zw_MultiChannelAssociationReportFrame(byte GroupingIdentifier, byte MaxNodesSupported, byte ReportsToFollow, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // The first three bytes are always present and fixed at offsets 0 to 2.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      if (MaxNodesSupported.GetType().Equals(typeof(Byte)))
      {
        data.Add(MaxNodesSupported);
      }

      if (ReportsToFollow.GetType().Equals(typeof(Byte)))
      {
        data.Add(ReportsToFollow);
      }

      // Null skips the list, so Marker follows ReportsToFollow directly. For example, NodeID {5}
      // gives the payload GroupingIdentifier, MaxNodesSupported, ReportsToFollow, 5, Marker, which
      // is five bytes.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      // Marker is always the last payload byte, at offset 3 + NodeID.Length, or at offset 3 when
      // NodeID is null.
      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelAssociationSet.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelAssociationSet frame</returns>
    public static byte[] Zw_MultiChannelAssociationSetFrame(byte GroupingIdentifier, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always at offset 0.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // The array is copied byte by byte into the payload with no length check here. A null array
      // leaves GroupingIdentifier and Marker as the only payload bytes.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_SET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelCapabilityGet.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelCapabilityGet frame</returns>
    public static byte[] Zw_MultiChannelCapabilityGetFrame(byte Properties1)
    {
      List<Byte> data = new List<Byte>();

      // The single properties byte is always appended.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_CAPABILITY_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelCapabilityReport.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="GenericDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <param name="SpecificDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <param name="CommandClass">This parameter can contain a sequence of up to 29 bytes.</param>
    /// <returns>MultiChannelCapabilityReport frame</returns>
    public static byte[] Zw_MultiChannelCapabilityReportFrame(byte Properties1, byte GenericDeviceClass, byte SpecificDeviceClass, byte[] CommandClass)
    {
      List<Byte> data = new List<Byte>();

      // The first three bytes are always present, in this order.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (GenericDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(GenericDeviceClass);
      }

      if (SpecificDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(SpecificDeviceClass);
      }

      // The CommandClass list is appended last, so nothing after it shifts. A null array yields a
      // three-byte payload of Properties1, GenericDeviceClass and SpecificDeviceClass.
      if (CommandClass != null && CommandClass.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(CommandClass);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_CAPABILITY_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelCmdEncap.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="Properties2">This parameter can contain an 8 bit value.</param>
    /// <param name="CommandClass">This parameter can contain an 8 bit value.</param>
    /// <param name="Command">This parameter can contain an 8 bit value.</param>
    /// <param name="Parameter">This parameter can contain a sequence of up to 30 bytes.</param>
    /// <returns>MultiChannelCmdEncap frame</returns>
    public static byte[] Zw_MultiChannelCmdEncapFrame(byte Properties1, byte Properties2, byte CommandClass, byte Command, byte[] Parameter)
    {
      List<Byte> data = new List<Byte>();

      // The two properties bytes always come before the inner command.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (Properties2.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties2);
      }

      if (CommandClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(CommandClass);
      }

      if (Command.GetType().Equals(typeof(Byte)))
      {
        data.Add(Command);
      }

      // The Parameter bytes go after the inner CommandClass and Command bytes. The inner command
      // therefore starts at payload offset 2. For example, Parameter {0xFF} gives the payload
      // Properties1, Properties2, CommandClass, Command, 0xFF.
      if (Parameter != null && Parameter.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(Parameter);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_CMD_ENCAP);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelEndPointFind.
    /// </summary>
    /// <param name="GenericDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <param name="SpecificDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelEndPointFind frame</returns>
    public static byte[] Zw_MultiChannelEndPointFindFrame(byte GenericDeviceClass, byte SpecificDeviceClass)
    {
      List<Byte> data = new List<Byte>();

      // The two device class bytes are always appended, generic first and specific second.
      if (GenericDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(GenericDeviceClass);
      }

      if (SpecificDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(SpecificDeviceClass);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_END_POINT_FIND);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelEndPointFindReport.
    /// </summary>
    /// <param name="ReportsToFollow">This parameter can contain an 8 bit value.</param>
    /// <param name="GenericDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <param name="SpecificDeviceClass">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelEndPointFindReport frame</returns>
    public static byte[] Zw_MultiChannelEndPointFindReportFrame(byte ReportsToFollow, byte GenericDeviceClass, byte SpecificDeviceClass)
    {
      List<Byte> data = new List<Byte>();

      // ReportsToFollow comes first, followed by the two device class bytes, always three in all.
      if (ReportsToFollow.GetType().Equals(typeof(Byte)))
      {
        data.Add(ReportsToFollow);
      }

      if (GenericDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(GenericDeviceClass);
      }

      if (SpecificDeviceClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(SpecificDeviceClass);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_END_POINT_FIND_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelEndPointGet.
    /// </summary>
    /// <returns>MultiChannelEndPointGet frame</returns>
    public static byte[] Zw_MultiChannelEndPointGetFrame()
    {
      // The payload is empty.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_END_POINT_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiChannelEndPointReport.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="Properties2">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiChannelEndPointReport frame</returns>
    public static byte[] Zw_MultiChannelEndPointReportFrame(byte Properties1, byte Properties2)
    {
      List<Byte> data = new List<Byte>();

      // The two properties bytes are always appended, in order.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (Properties2.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties2);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CHANNEL_END_POINT_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceCmdEncap.
    /// </summary>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <param name="CommandClass">This parameter can contain an 8 bit value.</param>
    /// <param name="Command">This parameter can contain an 8 bit value.</param>
    /// <param name="Parameter">This parameter can contain a sequence of up to 30 bytes.</param>
    /// <returns>MultiInstanceCmdEncap frame</returns>
    public static byte[] Zw_MultiInstanceCmdEncapFrame(byte Properties1, byte CommandClass, byte Command, byte[] Parameter)
    {
      List<Byte> data = new List<Byte>();

      // There is one properties byte before the inner command class and command.
      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      if (CommandClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(CommandClass);
      }

      if (Command.GetType().Equals(typeof(Byte)))
      {
        data.Add(Command);
      }

      // The inner command starts at payload offset 1 here, one byte earlier than in the
      // multi-channel form, because there is only one properties byte before it. A null Parameter
      // leaves a three-byte payload.
      if (Parameter != null && Parameter.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(Parameter);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_CMD_ENCAP);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceGet.
    /// </summary>
    /// <param name="CommandClass">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceGet frame</returns>
    public static byte[] Zw_MultiInstanceGetFrame(byte CommandClass)
    {
      List<Byte> data = new List<Byte>();

      // The single CommandClass byte is always appended.
      if (CommandClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(CommandClass);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceReport.
    /// </summary>
    /// <param name="CommandClass">This parameter can contain an 8 bit value.</param>
    /// <param name="Properties1">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceReport frame</returns>
    public static byte[] Zw_MultiInstanceReportFrame(byte CommandClass, byte Properties1)
    {
      List<Byte> data = new List<Byte>();

      // CommandClass comes first and Properties1 second, always two bytes.
      if (CommandClass.GetType().Equals(typeof(Byte)))
      {
        data.Add(CommandClass);
      }

      if (Properties1.GetType().Equals(typeof(Byte)))
      {
        data.Add(Properties1);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiCmdEncap.
    /// </summary>
    /// <param name="NumberOfCommands">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiCmdEncap frame</returns>
    public static byte[] Zw_MultiCmdEncapFrame(byte NumberOfCommands)
    {
      List<Byte> data = new List<Byte>();

      // Only the count byte is added here. No encapsulated commands follow it in this payload.
      if (NumberOfCommands.GetType().Equals(typeof(Byte)))
      {
        data.Add(NumberOfCommands);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CMD);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_CMD_ENCAP);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationGet.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceAssociationGet frame</returns>
    public static byte[] Zw_MultiInstanceAssociationGetFrame(byte GroupingIdentifier)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always the one payload byte.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // These multi-instance association frames use the same multi-channel association group as
      // the frames above. They differ only in the command looked up.
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationGroupingsGet.
    /// </summary>
    /// <returns>MultiInstanceAssociationGroupingsGet frame</returns>
    public static byte[] Zw_MultiInstanceAssociationGroupingsGetFrame()
    {
      // The payload is empty.
      List<Byte> data = new List<Byte>();

      
      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_GROUPINGS_GET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationGroupingsReport.
    /// </summary>
    /// <param name="SupportedGroupings">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceAssociationGroupingsReport frame</returns>
    public static byte[] Zw_MultiInstanceAssociationGroupingsReportFrame(byte SupportedGroupings)
    {
      List<Byte> data = new List<Byte>();

      // The single SupportedGroupings byte is always appended.
      if (SupportedGroupings.GetType().Equals(typeof(Byte)))
      {
        data.Add(SupportedGroupings);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_GROUPINGS_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationRemove.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceAssociationRemove frame</returns>
    public static byte[] Zw_MultiInstanceAssociationRemoveFrame(byte GroupingIdentifier, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always at offset 0.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // This follows the same layout as the multi-channel remove frame. A null NodeID drops the
      // list, and Marker moves to offset 1.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_REMOVE);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationReport.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="MaxNodesSupported">This parameter can contain an 8 bit value.</param>
    /// <param name="ReportsToFollow">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceAssociationReport frame</returns>
    public static byte[] Zw_MultiInstanceAssociationReportFrame(byte GroupingIdentifier, byte MaxNodesSupported, byte ReportsToFollow, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // The first three bytes are always present at offsets 0 to 2.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      if (MaxNodesSupported.GetType().Equals(typeof(Byte)))
      {
        data.Add(MaxNodesSupported);
      }

      if (ReportsToFollow.GetType().Equals(typeof(Byte)))
      {
        data.Add(ReportsToFollow);
      }

      // A null list is skipped, and Marker becomes the fourth payload byte.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_REPORT);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }

    /// <summary>
    /// This function can be used to generate Z-wave frames of type MultiInstanceAssociationSet.
    /// </summary>
    /// <param name="GroupingIdentifier">This parameter can contain an 8 bit value.</param>
    /// <param name="NodeID">This parameter can contain a sequence of up to 232 bytes.</param>
    /// <param name="Marker">This parameter can contain an 8 bit value.</param>
    /// <returns>MultiInstanceAssociationSet frame</returns>
    public static byte[] Zw_MultiInstanceAssociationSetFrame(byte GroupingIdentifier, byte[] NodeID, byte Marker)
    {
      List<Byte> data = new List<Byte>();

      // GroupingIdentifier is always at offset 0.
      if (GroupingIdentifier.GetType().Equals(typeof(Byte)))
      {
        data.Add(GroupingIdentifier);
      }

      // The list bytes sit between GroupingIdentifier and Marker in the given order, and
      // duplicates are kept.
      if (NodeID != null && NodeID.GetType().Equals(typeof(byte[])))
      {
        data.AddRange(NodeID);
      }

      if (Marker.GetType().Equals(typeof(Byte)))
      {
        data.Add(Marker);
      }

      CommandClasses.CommandClass commandClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2);
      CommandClasses.Command command = commandClass.FindCommandByName(CommandClasses.CommandTypes.MULTI_INSTANCE_ASSOCIATION_SET);
      
      return FillCmd(data.ToArray(), new byte[] { commandClass.Key, command.Key });
    }
  }
}
