using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Xunit;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    public class HalOnControllerTests
    {
        [Fact]
        public void NodeIncludedWithCommandClassesAndRoleType_ThenExcluded()
        {
            using (HalHost host = new HalHost())
            {
                NodesViewActions nodes = host.Loader.NodesViewActions;
                IDeviceInfo added = null;
                nodes.NodeAdded += (s, e) => added = e.Device;

                IDeviceInfo node = nodes.AddNodeAction(host.Controller);

                Assert.NotNull(node);
                Assert.Same(node, added);
                Assert.True(host.Controller.CommandClassesStore.IsSupported(node.Id, 0x25));
                Assert.Equal(RoleTypes.SlaveAlwaysOn, node.RoleType);
                Assert.Equal(node.Id, nodes.RemoveNodeAction(host.Controller));
                host.WaitForLog("Node removed from the network...");
                Assert.DoesNotContain(node.Id, host.Controller.GetNodeIds());
            }
        }

        [Fact]
        public void FrameFromSwitch_ReachesLogThenViewActionsThenHost()
        {
            using (HalHost host = new HalHost())
            {
                List<string> seen = new List<string>();
                host.Loader.AssociationsViewActions.AssociationReport += (s, e) => { lock (seen) seen.Add("associations"); };
                host.Loader.Instance.OnProcessApplicationCommandHandler += args =>
                {
                    lock (seen) seen.Add(string.Format("host {0} {1:X2} {2}", args.SourceNodeId, args.CommandClassKey,
                        host.WaitForLog("ReceivedNodeID:" + args.SourceNodeId.ToString("000")) != null));
                };

                host.Send("trigger 2");
                host.WaitForLog("ReceivedNodeID:002 - COMMAND_CLASS_SWITCH_BINARY SWITCH_BINARY_REPORT [FF]");
                host.Send("send 4 85 03 02 05 00 01");
                HalHost.WaitFor(() => { lock (seen) return seen.Count == 3; }, "three deliveries");

                Assert.Equal(new[] { "host 2 25 True", "associations", "host 4 85 True" }, seen);
            }
        }

        [Fact]
        public void BasicGetAndVersionGetFromNode_Answered()
        {
            using (HalHost host = new HalHost())
            {
                host.Send("trigger 4"); // node 4 sends BASIC_SET FF to its group 1: the controller
                host.WaitForLog("ReceivedNodeID:004 - COMMAND_CLASS_BASIC BASIC_SET");

                host.Send("send 2 20 02");
                Assert.Contains(": Complete", host.WaitForLog(": 002 - COMMAND_CLASS_BASIC BASIC_REPORT [FF]")); // state Completed, alias Complete
                host.Send("send 2 86 11");
                Assert.Contains(": Complete", host.WaitForLog(": 002 - COMMAND_CLASS_VERSION VERSION_REPORT"));
            }
        }

        [Fact]
        public void Associations_CreatedRemovedAndReadBack()
        {
            using (HalHost host = new HalHost())
            {
                AssociationsViewActions associations = host.Loader.AssociationsViewActions;
                IDeviceInfo node4 = host.Controller.GetProtocolInfo(4, false);
                IDeviceInfo node2 = host.Controller.GetProtocolInfo(2, false);
                AssociativeGroup group = new AssociativeGroup(new BindingContext()) { GroupId = 2 };
                List<byte[]> reports = new List<byte[]>();
                associations.AssociationReport += (s, e) => { lock (reports) reports.Add(e.Data); };

                associations.CreateAssociationAction(host.Controller, node4, group, node2, false, "", "");
                associations.RequestAssociationsAction(host.Controller, node4, "");
                HalHost.WaitFor(() => { lock (reports) return reports.Count == 3; }, "three association reports");
                Assert.Equal(new byte[] { 0x85, 0x03, 2, 5, 0, 2 }, reports[1]);

                group.DeviceIds.Add(2);
                associations.RemoveAssociationAction(host.Controller, node4, group, false, "", "");
                associations.RequestAssociationsAction(host.Controller, node4, "");
                HalHost.WaitFor(() => { lock (reports) return reports.Count == 6; }, "three more association reports");
                Assert.Equal(new byte[] { 0x85, 0x03, 2, 5, 0 }, reports[4]);
            }
        }

        [Fact]
        public void FirmwareUpdateV3_RunsToStatusReport()
        {
            using (HalHost host = new HalHost())
            {
                ControllerViewActions controller = host.Loader.ControllerViewActions;
                FirmwareMDUpdateCompletedEventArgs completed = null;
                controller.FirmwareMetaDataUpdateCompleted += (s, e) => completed = e;
                byte[] image = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
                short crc = controller.CalcCrc16(new List<byte>(image));

                controller.FirmwareMetaDataUpdateV3Action(host.Controller, host.Controller.GetProtocolInfo(6, false), image,
                    0x7F, 0xFF, 0x01, 0x02, (byte)(crc >> 8), (byte)crc, 0, 0x00, 0x28);

                HalHost.WaitFor(() => completed, "status report");
                Assert.Equal(0xFF, completed.Status);
                host.WaitForDevice("firmware image of 100 bytes in 3 fragments received");
            }
        }

        [Fact]
        public void CommandClasses_SavedToAndLoadedFromControllerMemory()
        {
            using (HalHost host = new HalHost(externalStorage: true))
            {
                CommandClassesStore store = host.Controller.CommandClassesStore;
                store.Store(9, 0x25);
                host.Loader.ControllerViewActions.SaveCClassesToDeviceMemory(host.Controller);
                store.ClearEEPROMData(); // clears only the application's copy
                Assert.False(store.IsSupported(9, 0x25));

                host.Loader.ControllerViewActions.LoadCClassesFromDeviceMemory(host.Controller);

                Assert.True(store.IsSupported(9, 0x25));
                Assert.Empty(host.Exceptions);
            }
        }

        [Fact]
        public void LearnMode_Reset_AndSucSisRole()
        {
            using (HalHost host = new HalHost(options: "--no-suc"))
            {
                NodesViewActions nodes = host.Loader.NodesViewActions;
                ControllerViewActions controller = host.Loader.ControllerViewActions;

                Assert.Equal(LearnMode.Done, nodes.SetLearnModeAction(host.Controller));

                host.Controller.CommandClassesStore.Store(2, 0x25);
                nodes.ResetControllerAction(host.Controller);
                host.WaitForDevice("network cleared");
                Assert.Equal(new List<byte> { host.Controller.Id }, host.Controller.GetNodeIds());
                Assert.False(host.Controller.CommandClassesStore.IsSupported(2, 0x25));

                controller.EnableSucSisAction(host.Controller, ControllerRoles.SIS);
                controller.AssignNetworkRoleOptionAction(host.Controller, true, 1);
                host.WaitForDevice("SUC node id " + host.Controller.Id);
                Assert.Empty(host.Exceptions);
            }
        }

        [Fact]
        public void FirmwareV3StatusStored_LoggedAsMessageNotFailure()
        {
            using (HalHost host = new HalHost())
            {
                ControllerViewActions controller = host.Loader.ControllerViewActions;
                FirmwareMDUpdateCompletedEventArgs completed = null;
                controller.FirmwareMetaDataUpdateCompleted += (s, e) => completed = e;
                // The node refuses an unknown firmware id; the session stays on V3.
                controller.FirmwareMetaDataUpdateV3Action(host.Controller, host.Controller.GetProtocolInfo(6, false), new byte[10],
                    0x7F, 0xFF, 0x09, 0x09, 0, 0, 0, 0x00, 0x28);
                host.WaitForLog("Received status: Invalid combination");

                host.Send("send 6 7A 07 FE 00 00");

                HalHost.WaitFor(() => completed, "status report");
                Assert.Equal(0xFE, completed.Status);
                Assert.DoesNotContain("Request failed", host.WaitForLog("The device does not restart itself"));
            }
        }

        [Fact]
        public void Crc16Encapsulation_CarriesTheCommandOnce()
        {
            using (HalHost host = new HalHost())
            {
                host.Loader.NodesViewActions.SendDataCRC16Wrapper(host.Controller, host.Controller.GetProtocolInfo(2, false), new byte[] { 0x20, 0x01, 0xFF });

                short crc = host.Loader.ControllerViewActions.CalcCrc16(new List<byte> { 0x56, 0x01, 0x20, 0x01, 0xFF });
                host.WaitForDevice(string.Format("13 02 07 56 01 20 01 FF {0:X2} {1:X2}", (byte)(crc >> 8), (byte)crc));
            }
        }

        [Fact]
        public void CommandClassView_SendsCommandBuiltFromDefinitions()
        {
            using (HalHost host = new HalHost())
            {
                CommandClass basic = new XmlDataManager().ZWaveDefinition.FindCommandClass("COMMAND_CLASS_BASIC");
                host.Loader.CommandClassViewActions.SendCommand(basic, basic.FindCommand("BASIC_SET"), 2, host.Controller, new List<byte> { 0xFF });
                host.WaitForDevice("node 2: switch ON");
            }
        }

        [Fact]
        public void FailedNode_Replaced()
        {
            using (HalHost host = new HalHost(options: "--fail 2"))
            {
                NodesViewActions nodes = host.Loader.NodesViewActions;
                Assert.True(nodes.IsFailedNodeAction(host.Controller, 2));

                Assert.NotNull(nodes.ReplaceFailedNodeAction(host.Controller, 2));
                host.WaitForLog("Failed Node replaced in the network...");
                host.WaitForDevice("failed node 2 replaced");
            }
        }
    }
}
