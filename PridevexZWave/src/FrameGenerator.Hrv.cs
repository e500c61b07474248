/*
 * Builds HRV Control and HRV Status frames, one static method per command. Every method follows
 * the same path: collect arguments into a byte list in parameter order, look up the command class
 * and command through CommandClasses, form a two-byte header of class key then command key, and
 * return what FillCmd makes of the header and payload. Get methods without parameters send an
 * empty payload. Methods taking a byte[] append it only when it is not null. No state is shared,
 * so call order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Parameterless get: pbList is never filled, so pData is an empty array.
        /// </summary>
        public static byte[] Zw_HrvControlBypassGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_BYPASS_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// One-byte payload carrying Bypass under the bypass-report command.
        /// </summary>
        public static byte[] Zw_HrvControlBypassReportFrame(byte Bypass)
        {
            List<byte> pbList = new List<byte>();
            // For a byte parameter this type test cannot fail, so Bypass is appended
            // unconditionally in effect.
            if (Bypass.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Bypass);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_BYPASS_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same one-byte Bypass payload as the report, built for the bypass-set command.
        /// </summary>
        public static byte[] Zw_HrvControlBypassSetFrame(byte Bypass)
        {
            List<byte> pbList = new List<byte>();
            if (Bypass.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Bypass);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_BYPASS_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Empty payload; only the mode-get command key differs from the other parameterless gets
        /// here.
        /// </summary>
        public static byte[] Zw_HrvControlModeGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_MODE_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Properties1 is passed through as one raw byte; no bits are masked or shifted here, so
        /// the caller must pack any fields into it.
        /// </summary>
        public static byte[] Zw_HrvControlModeReportFrame(byte Properties1)
        {
            List<byte> pbList = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_MODE_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same single Properties1 byte as the mode report, sent under the mode-set command.
        /// </summary>
        public static byte[] Zw_HrvControlModeSetFrame(byte Properties1)
        {
            List<byte> pbList = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_MODE_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Empty payload under the mode-supported-get command of HRV Control.
        /// </summary>
        public static byte[] Zw_HrvControlModeSupportedGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_MODE_SUPPORTED_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Properties1 comes first, then the BitMask bytes in array order. A two-byte mask gives a
        /// three-byte payload, and a null mask leaves only Properties1.
        /// </summary>
        public static byte[] Zw_HrvControlModeSupportedReportFrame(byte Properties1, byte[] BitMask)
        {
            List<byte> pbList = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            // The null test comes before GetType(), which would otherwise throw on a null
            // reference; a null mask just contributes no bytes.
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[])))
            {
                pbList.AddRange(BitMask);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_MODE_SUPPORTED_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Empty payload under the ventilation-rate-get command.
        /// </summary>
        public static byte[] Zw_HrvControlVentilationRateGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_VENTILATION_RATE_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// VentilationRate is copied as one unchecked byte, so any 0 to 255 value is accepted here.
        /// </summary>
        public static byte[] Zw_HrvControlVentilationRateReportFrame(byte VentilationRate)
        {
            List<byte> pbList = new List<byte>();
            if (VentilationRate.GetType().Equals(typeof(byte)))
            {
                pbList.Add(VentilationRate);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_VENTILATION_RATE_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Same one-byte VentilationRate payload as the report, under the set command.
        /// </summary>
        public static byte[] Zw_HrvControlVentilationRateSetFrame(byte VentilationRate)
        {
            List<byte> pbList = new List<byte>();
            if (VentilationRate.GetType().Equals(typeof(byte)))
            {
                pbList.Add(VentilationRate);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_CONTROL);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_CONTROL_VENTILATION_RATE_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Unlike the HRV Control gets above, this get carries one byte, StatusParameter, and uses
        /// the HRV Status class.
        /// </summary>
        public static byte[] Zw_HrvStatusGetFrame(byte StatusParameter)
        {
            List<byte> pbList = new List<byte>();
            if (StatusParameter.GetType().Equals(typeof(byte)))
            {
                pbList.Add(StatusParameter);
            }

            // From here on the class looked up is COMMAND_CLASS_HRV_STATUS, not HRV_CONTROL, so
            // the header's first byte changes.
            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_STATUS);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_STATUS_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// The layout is StatusParameter, Properties1, then all Value bytes. Passing (1, 0x22,
        /// {0x00,0xC8}) yields pData {01,22,00,C8}.
        /// </summary>
        public static byte[] Zw_HrvStatusReportFrame(byte StatusParameter, byte Properties1, byte[] Value)
        {
            List<byte> pbList = new List<byte>();
            if (StatusParameter.GetType().Equals(typeof(byte)))
            {
                pbList.Add(StatusParameter);
            }
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Properties1);
            }
            // With a null Value, the frame still carries StatusParameter and Properties1 but
            // nothing after them. The length of Value is not checked against Properties1.
            if (Value != null && Value.GetType().Equals(typeof(byte[])))
            {
                pbList.AddRange(Value);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_STATUS);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_STATUS_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Empty payload under the HRV Status supported-get command.
        /// </summary>
        public static byte[] Zw_HrvStatusSupportedGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_STATUS);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_STATUS_SUPPORTED_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// The payload is only the BitMask bytes, so a null or empty mask produces a frame with no
        /// payload at all.
        /// </summary>
        public static byte[] Zw_HrvStatusSupportedReportFrame(byte[] BitMask)
        {
            List<byte> pbList = new List<byte>();
            // The null test must stay first; without it a null BitMask would throw at GetType().
            if (BitMask != null && BitMask.GetType().Equals(typeof(byte[])))
            {
                pbList.AddRange(BitMask);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_HRV_STATUS);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.HRV_STATUS_SUPPORTED_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
    }
}
