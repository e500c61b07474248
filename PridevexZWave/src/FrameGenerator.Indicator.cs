/*
 * Builds Indicator command class frames as byte arrays. Each method puts its optional single Value
 * byte in a list, looks up the class and command keys, and returns FillCmd's result for that
 * payload and the two-byte header.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// No parameters, so FillCmd receives an empty payload with the indicator-get header.
        /// </summary>
        public static byte[] Zw_IndicatorGetFrame()
        {
            List<byte> pbList = new List<byte>();

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_INDICATOR);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.INDICATOR_GET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// One-byte payload; since Value is a byte, the type check before the append always passes.
        /// </summary>
        public static byte[] Zw_IndicatorReportFrame(byte Value)
        {
            List<byte> pbList = new List<byte>();
            if (Value.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Value);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_INDICATOR);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.INDICATOR_REPORT);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
        /// <summary>
        /// Built exactly like the report, with the set command key as the only difference.
        /// </summary>
        public static byte[] Zw_IndicatorSetFrame(byte Value)
        {
            List<byte> pbList = new List<byte>();
            if (Value.GetType().Equals(typeof(byte)))
            {
                pbList.Add(Value);
            }

            CommandClasses.CommandClass cc = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_INDICATOR);
            CommandClasses.Command cmd = cc.FindCommandByName(CommandClasses.CommandTypes.INDICATOR_SET);

            byte[] ppCmdBuff = new byte[] { cc.Key, cmd.Key };
            byte[] pData = pbList.ToArray();

           return FillCmd(pData, ppCmdBuff);
        }
    }
}
