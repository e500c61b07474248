using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
	public partial class FrameGenerator
	{

/**
 * @fn byte[] Zw_TariffTblCostReportFrame(byte RateParameterSetID, byte Properties1, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime, byte Currency1, byte Currency2, byte Currency3, byte Properties2, byte CostValue1, byte CostValue2, byte CostValue3, byte CostValue4)
 *
 * @brief Create a COMMAND_CLASS_TARIFF_TBL_MONITOR TARIFF_TBL_COST_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_TariffTblCostReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_TariffTblCostReportFrame(byte RateParameterSetID, byte Properties1, byte StartYear1, byte StartYear2, byte StartMonth, byte StartDay, byte StartHourLocalTime, byte StartMinuteLocalTime, byte StopYear1, byte StopYear2, byte StopMonth, byte StopDay, byte StopHourLocalTime, byte StopMinuteLocalTime, byte Currency1, byte Currency2, byte Currency3, byte Properties2, byte CostValue1, byte CostValue2, byte CostValue3, byte CostValue4)
 {
  // The order of the Add calls below is the byte order of the parameters in the frame, so fields
  // must not be reordered. Start and stop dates each take six bytes, with the year split across
  // two.
  List<byte> param_arr = new List<byte>();
  // A byte parameter's runtime type is always byte, so this test always passes and every fixed
  // field is always appended.
  if( RateParameterSetID.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( RateParameterSetID );
  }
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  if( StartYear1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartYear1 );
  }
  if( StartYear2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartYear2 );
  }
  if( StartMonth.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartMonth );
  }
  if( StartDay.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartDay );
  }
  if( StartHourLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartHourLocalTime );
  }
  if( StartMinuteLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StartMinuteLocalTime );
  }
  if( StopYear1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopYear1 );
  }
  if( StopYear2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopYear2 );
  }
  if( StopMonth.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopMonth );
  }
  if( StopDay.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopDay );
  }
  if( StopHourLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopHourLocalTime );
  }
  if( StopMinuteLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StopMinuteLocalTime );
  }
  if( Currency1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency1 );
  }
  if( Currency2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency2 );
  }
  if( Currency3.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency3 );
  }
  if( Properties2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties2 );
  }
  // The cost value is passed as four separate bytes and appended in argument order, CostValue1
  // first. No byte order is applied here, so the caller must split the value in the order the
  // receiver expects.
  if( CostValue1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( CostValue1 );
  }
  if( CostValue2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( CostValue2 );
  }
  if( CostValue3.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( CostValue3 );
  }
  if( CostValue4.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( CostValue4 );
  }
  // The command class and command are looked up by name on every call. Their Key bytes form the
  // two-byte header passed to FillCmd alongside the parameters.
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_COST_REPORT);
  // With all 22 fields supplied, the parameter array is always exactly 22 bytes long.
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_TariffTblGetFrame(byte RateParameterSetID)
 *
 * @brief Create a COMMAND_CLASS_TARIFF_TBL_MONITOR TARIFF_TBL_GET frame according to a set of parameters.
 * This is an implementation of ZW_TariffTblGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_TariffTblGetFrame(byte RateParameterSetID)
 {
  // For RateParameterSetID 5, the parameter array is { 5 }, preceded by the class and command
  // keys.
  List<byte> param_arr = new List<byte>();
  if( RateParameterSetID.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( RateParameterSetID );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_TariffTblReportFrame(byte RateParameterSetID, byte Properties1, byte TariffValue1, byte TariffValue2, byte TariffValue3, byte TariffValue4)
 *
 * @brief Create a COMMAND_CLASS_TARIFF_TBL_MONITOR TARIFF_TBL_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_TariffTblReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_TariffTblReportFrame(byte RateParameterSetID, byte Properties1, byte TariffValue1, byte TariffValue2, byte TariffValue3, byte TariffValue4)
 {
  // The parameters are always six bytes: the set ID, Properties1, then the four tariff value bytes
  // in argument order.
  List<byte> param_arr = new List<byte>();
  if( RateParameterSetID.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( RateParameterSetID );
  }
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  if( TariffValue1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( TariffValue1 );
  }
  if( TariffValue2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( TariffValue2 );
  }
  if( TariffValue3.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( TariffValue3 );
  }
  if( TariffValue4.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( TariffValue4 );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_TariffTblSupplierGetFrame()
 *
 * @brief Create a COMMAND_CLASS_TARIFF_TBL_MONITOR TARIFF_TBL_SUPPLIER_GET frame according to a set of parameters.
 * This is an implementation of ZW_TariffTblSupplierGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_TariffTblSupplierGetFrame()
 {
  // This request carries no parameters, so only the two key bytes are passed on.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_SUPPLIER_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_TariffTblSupplierReportFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte Currency1, byte Currency2, byte Currency3, byte Properties1, byte StandingChargeValue1, byte StandingChargeValue2, byte StandingChargeValue3, byte StandingChargeValue4, byte Properties2, byte *SupplierCharacter)
 *
 * @brief Create a COMMAND_CLASS_TARIFF_TBL_MONITOR TARIFF_TBL_SUPPLIER_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_TariffTblSupplierReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_TariffTblSupplierReportFrame(byte Year1, byte Year2, byte Month, byte Day, byte HourLocalTime, byte MinuteLocalTime, byte SecondLocalTime, byte Currency1, byte Currency2, byte Currency3, byte Properties1, byte StandingChargeValue1, byte StandingChargeValue2, byte StandingChargeValue3, byte StandingChargeValue4, byte Properties2, byte[] SupplierCharacter)
 {
  // The sixteen fixed fields come first and always occupy sixteen bytes. SupplierCharacter follows
  // as a variable-length tail.
  List<byte> param_arr = new List<byte>();
  if( Year1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Year1 );
  }
  if( Year2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Year2 );
  }
  if( Month.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Month );
  }
  if( Day.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Day );
  }
  if( HourLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( HourLocalTime );
  }
  if( MinuteLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( MinuteLocalTime );
  }
  if( SecondLocalTime.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SecondLocalTime );
  }
  if( Currency1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency1 );
  }
  if( Currency2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency2 );
  }
  if( Currency3.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Currency3 );
  }
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  if( StandingChargeValue1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StandingChargeValue1 );
  }
  if( StandingChargeValue2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StandingChargeValue2 );
  }
  if( StandingChargeValue3.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StandingChargeValue3 );
  }
  if( StandingChargeValue4.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( StandingChargeValue4 );
  }
  if( Properties2.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties2 );
  }
  // A null SupplierCharacter is skipped, so the frame ends after Properties2. An empty array adds
  // nothing either. Because no length byte is written here for the tail, it must stay the last
  // field, and any count the receiver needs must already be carried in Properties2 by the caller.
  if( SupplierCharacter != null && SupplierCharacter.GetType().Equals(typeof(byte[])) )
  {
    // Every byte of the array is appended as given. With a 10-byte name, for example, the
    // parameter array is 16 + 10 = 26 bytes.
    param_arr.AddRange( SupplierCharacter );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_TARIFF_TBL_MONITOR);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.TARIFF_TBL_SUPPLIER_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanModeGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_MODE THERMOSTAT_FAN_MODE_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanModeGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanModeGetFrame()
 {
  // A get request with no parameters; only the class and command keys are passed on.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_MODE_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanModeReportFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_MODE THERMOSTAT_FAN_MODE_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanModeReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanModeReportFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The fan mode value is appended unchanged and is not range-checked here.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_MODE_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanModeSetFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_MODE THERMOSTAT_FAN_MODE_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanModeSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanModeSetFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The same single-byte layout as the report frame, but under the SET command key.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_MODE_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanModeSupportedGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_MODE THERMOSTAT_FAN_MODE_SUPPORTED_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanModeSupportedGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanModeSupportedGetFrame()
 {
  // A parameterless query; the reply is built by Zw_ThermostatFanModeSupportedReportFrame.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_MODE_SUPPORTED_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanModeSupportedReportFrame(byte *BitMask)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_MODE THERMOSTAT_FAN_MODE_SUPPORTED_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanModeSupportedReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanModeSupportedReportFrame(byte[] BitMask)
 {
  List<byte> param_arr = new List<byte>();
  // A null bit mask yields a frame with no parameter bytes. Otherwise the whole mask is appended
  // in order, and its length alone determines how many bytes follow the header.
  if( BitMask != null && BitMask.GetType().Equals(typeof(byte[])) )
  {
    param_arr.AddRange( BitMask );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_MODE_SUPPORTED_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }
/**
 * @fn byte[] Zw_ThermostatFanStateGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_STATE THERMOSTAT_FAN_STATE_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanStateGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanStateGetFrame()
 {
  // A parameterless query of the fan state class.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_STATE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_STATE_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatFanStateReportFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_FAN_STATE THERMOSTAT_FAN_STATE_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatFanStateReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatFanStateReportFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The state byte is appended unchanged; no value range is enforced here.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_FAN_STATE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_FAN_STATE_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingHeatingStatusReportFrame(byte Status)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_STATUS_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingHeatingStatusReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingHeatingStatusReportFrame(byte Status)
 {
  // The status report carries a single byte.
  List<byte> param_arr = new List<byte>();
  if( Status.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Status );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_STATUS_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingModeGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_MODE_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingModeGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingModeGetFrame()
 {
  // A parameterless query of the heating mode.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_MODE_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingModeReportFrame(byte Mode)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_MODE_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingModeReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingModeReportFrame(byte Mode)
 {
  List<byte> param_arr = new List<byte>();
  // The mode byte is appended unchanged; the report and set frames differ only in the command key.
  if( Mode.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Mode );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_MODE_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingModeSetFrame(byte Mode)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_MODE_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingModeSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingModeSetFrame(byte Mode)
 {
  List<byte> param_arr = new List<byte>();
  // The same single mode byte as the report, under the SET command key.
  if( Mode.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Mode );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_MODE_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingRelayStatusGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_RELAY_STATUS_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingRelayStatusGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingRelayStatusGetFrame()
 {
  // A parameterless relay status query.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_RELAY_STATUS_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingRelayStatusReportFrame(byte RelayStatus)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_RELAY_STATUS_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingRelayStatusReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingRelayStatusReportFrame(byte RelayStatus)
 {
  List<byte> param_arr = new List<byte>();
  // The relay status is one byte, appended unchanged.
  if( RelayStatus.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( RelayStatus );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_RELAY_STATUS_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingSetpointGetFrame(byte SetpointNr)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_SETPOINT_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingSetpointGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingSetpointGetFrame(byte SetpointNr)
 {
  List<byte> param_arr = new List<byte>();
  // The setpoint number selects which setpoint is queried; it is the only parameter.
  if( SetpointNr.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SetpointNr );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_SETPOINT_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingSetpointReportFrame(byte SetpointNr, byte Properties1, byte *Value)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_SETPOINT_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingSetpointReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingSetpointReportFrame(byte SetpointNr, byte Properties1, byte[] Value)
 {
  // The layout is the setpoint number, then Properties1, then the value bytes. Properties1
  // precedes the value, so any size information it carries describes the bytes that follow.
  List<byte> param_arr = new List<byte>();
  if( SetpointNr.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SetpointNr );
  }
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  // A null Value produces a frame that ends after Properties1. The array length is not checked
  // against Properties1 here, so the caller must keep them consistent.
  if( Value != null && Value.GetType().Equals(typeof(byte[])) )
  {
    param_arr.AddRange( Value );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_SETPOINT_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingSetpointSetFrame(byte SetpointNr, byte Properties1, byte *Value)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_SETPOINT_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingSetpointSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingSetpointSetFrame(byte SetpointNr, byte Properties1, byte[] Value)
 {
  // The same layout as the setpoint report: number, Properties1, then the variable value, under
  // the SET command key.
  List<byte> param_arr = new List<byte>();
  if( SetpointNr.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SetpointNr );
  }
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  // The value bytes are appended as given. A two-byte value gives a parameter array of 1 + 1 + 2 =
  // 4 bytes.
  if( Value != null && Value.GetType().Equals(typeof(byte[])) )
  {
    param_arr.AddRange( Value );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_SETPOINT_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingStatusGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_STATUS_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingStatusGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingStatusGetFrame()
 {
  // A parameterless heating status query.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_STATUS_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingStatusSetFrame(byte Status)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_STATUS_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingStatusSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingStatusSetFrame(byte Status)
 {
  // The status is one byte, appended unchanged.
  List<byte> param_arr = new List<byte>();
  if( Status.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Status );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_STATUS_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatHeatingTimedOffSetFrame(byte Minutes, byte Hours)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_HEATING THERMOSTAT_HEATING_TIMED_OFF_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatHeatingTimedOffSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatHeatingTimedOffSetFrame(byte Minutes, byte Hours)
 {
  // Minutes is written before Hours. Swapping the arguments changes the on-air order, so keep this
  // sequence.
  List<byte> param_arr = new List<byte>();
  if( Minutes.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Minutes );
  }
  if( Hours.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Hours );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_HEATING);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_HEATING_TIMED_OFF_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatModeGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_MODE THERMOSTAT_MODE_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatModeGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatModeGetFrame()
 {
  // A parameterless thermostat mode query.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_MODE_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatModeReportFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_MODE THERMOSTAT_MODE_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatModeReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatModeReportFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The mode is carried in the parameter named Level and appended unchanged.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_MODE_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatModeSetFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_MODE THERMOSTAT_MODE_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatModeSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatModeSetFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The same single byte as the mode report, under the SET command key.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_MODE_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatModeSupportedGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_MODE THERMOSTAT_MODE_SUPPORTED_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatModeSupportedGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatModeSupportedGetFrame()
 {
  // A parameterless query; the reply is built by Zw_ThermostatModeSupportedReportFrame.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_MODE_SUPPORTED_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatModeSupportedReportFrame(byte *BitMask)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_MODE THERMOSTAT_MODE_SUPPORTED_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatModeSupportedReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatModeSupportedReportFrame(byte[] BitMask)
 {
  List<byte> param_arr = new List<byte>();
  // A null mask produces a header-only frame. Otherwise every mask byte follows in order, for
  // example a three-byte mask gives three parameter bytes.
  if( BitMask != null && BitMask.GetType().Equals(typeof(byte[])) )
  {
    param_arr.AddRange( BitMask );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_MODE_SUPPORTED_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatOperatingStateGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_OPERATING_STATE THERMOSTAT_OPERATING_STATE_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatOperatingStateGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatOperatingStateGetFrame()
 {
  // A parameterless operating state query.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_OPERATING_STATE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_OPERATING_STATE_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatOperatingStateReportFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_OPERATING_STATE THERMOSTAT_OPERATING_STATE_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatOperatingStateReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatOperatingStateReportFrame(byte Level)
 {
  List<byte> param_arr = new List<byte>();
  // The operating state is one byte, appended unchanged.
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_OPERATING_STATE);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_OPERATING_STATE_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatSetbackGetFrame()
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_SETBACK THERMOSTAT_SETBACK_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatSetbackGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatSetbackGetFrame()
 {
  // A parameterless setback query.
  List<byte> param_arr = new List<byte>();
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETBACK);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETBACK_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatSetbackReportFrame(byte Properties1, byte SetbackState)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_SETBACK THERMOSTAT_SETBACK_REPORT frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatSetbackReportFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatSetbackReportFrame(byte Properties1, byte SetbackState)
 {
  // Properties1 is always written before SetbackState, giving a fixed two-byte parameter array.
  List<byte> param_arr = new List<byte>();
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  if( SetbackState.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SetbackState );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETBACK);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETBACK_REPORT);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatSetbackSetFrame(byte Properties1, byte SetbackState)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_SETBACK THERMOSTAT_SETBACK_SET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatSetbackSetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatSetbackSetFrame(byte Properties1, byte SetbackState)
 {
  // The same two-byte layout as the setback report, under the SET command key.
  List<byte> param_arr = new List<byte>();
  if( Properties1.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Properties1 );
  }
  if( SetbackState.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( SetbackState );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETBACK);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETBACK_SET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }

/**
 * @fn byte[] Zw_ThermostatSetpointGetFrame(byte Level)
 *
 * @brief Create a COMMAND_CLASS_THERMOSTAT_SETPOINT THERMOSTAT_SETPOINT_GET frame according to a set of parameters.
 * This is an implementation of ZW_ThermostatSetpointGetFrame()
 * @return A byte array containing the Z-Wave command frame or null if the required input cannot accommodate in the parameter array.
 */

public static byte[] Zw_ThermostatSetpointGetFrame(byte Level)
 {
  // The single byte, named Level here, selects which setpoint is requested and is appended
  // unchanged.
  List<byte> param_arr = new List<byte>();
  if( Level.GetType().Equals(typeof(byte)) )
  {
    param_arr.Add( Level );
  }
  CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT);
  CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_GET);
  return FrameGenerator.FillCmd(param_arr.ToArray() , new byte[] { cc.Key, cmd.Key });
 }
	}
}
