using System;
using Pridevex.Framework;
using Pridevex.ZWave;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace FrameDemo
{
    /// <summary>
    /// Builds a few command frames with FrameGenerator and prints each with the decoded text
    /// XmlDataManager writes to the log. With a port argument (e.g. COM3 or /dev/ttyACM0) it opens
    /// the controller on that port through ZWaveManager and lists its nodes and their command
    /// classes instead.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            XmlDataManager xmlDataManager = new XmlDataManager();
            if (args.Length > 0)
            {
                return ListNodes(args[0], xmlDataManager);
            }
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
            return 0;
        }

        private static int ListNodes(string port, XmlDataManager xmlDataManager)
        {
            ZWaveManager manager = new ZWaveManager();
            manager.Init(LibraryModes.None, false);
            try
            {
                IBridgeController controller = manager.OpenController(port);
                Console.WriteLine("{0}, {1} library, controller node {2:000}", controller.Version.Version, controller.Version.Library, controller.Id);
                foreach (byte nodeId in controller.GetNodeIds())
                {
                    IDeviceInfo node = controller.GetProtocolInfo(nodeId, true);
                    byte[] commandClasses = node.SupportedCommandClasses;
                    // Listening nodes are asked for their node information; the others answer only
                    // when awake, so the classes stored at inclusion are shown for them.
                    if (nodeId != controller.Id && node.IsListening)
                    {
                        IDeviceInfo nodeInfo = controller.RequestNodeInfo(nodeId);
                        if (nodeInfo != null)
                        {
                            commandClasses = nodeInfo.SupportedCommandClasses;
                        }
                    }
                    Console.WriteLine("node {0:000}: generic {1:X2}, specific {2:X2}, {3}", nodeId, node.Generic, node.Specific, node.IsListening ? "listening" : "not listening");
                    foreach (byte commandClass in commandClasses ?? new byte[0])
                    {
                        Console.WriteLine("    {0:X2} {1}", commandClass, xmlDataManager.ToString(new byte[] { commandClass }));
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}: {1}", ex.GetType().Name, ex.Message);
                return 1;
            }
            finally
            {
                manager.Close();
            }
        }
    }
}
