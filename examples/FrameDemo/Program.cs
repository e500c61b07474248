using System;
using Pridevex.Framework;
using Pridevex.ZWave;

namespace FrameDemo
{
    /// <summary>
    /// Builds a few command frames with FrameGenerator and prints each with the decoded text
    /// XmlDataManager writes to the log.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            XmlDataManager xmlDataManager = new XmlDataManager();
            byte[][] frames =
            {
                FrameGenerator.Zw_BasicSetFrame(0xFF),
                FrameGenerator.Zw_SwitchMultilevelGetFrame(),
                FrameGenerator.Zw_AssociationSetFrame(0x01, new byte[] { 0x01, 0x05 }),
                FrameGenerator.Zw_ConfigurationSetFrame(0x07, 0x02, new byte[] { 0x01, 0x2C }),
                FrameGenerator.Zw_SensorMultilevelReportFrame(0x01, 0x22, new byte[] { 0x00, 0xFA }),
                FrameGenerator.Zw_VersionReportFrame(0x03, 0x02, 0x4E, 0x01, 0x00),
                FrameGenerator.Zw_SecurityCommandsSupportedReportFrame(0x00, new byte[] { 0x20, 0x25 }, 0xEF, new byte[] { 0x26 }),
            };
            foreach (byte[] frame in frames)
            {
                Console.WriteLine(Tools.GetHex(frame));
                Console.WriteLine("    " + xmlDataManager.ToString(frame));
            }
        }
    }
}
