using System;
using System.Collections.Generic;
using System.Linq;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Xunit;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    public class HalOnControllerTests
    {
        [Fact]
        public void BasicGetAndVersionGetFromNode_Answered()
        {
            using (HalHost host = new HalHost())
            {
                host.Send("trigger 4"); // node 4 sends BASIC_SET FF to its group 1: the controller
                host.WaitForLog("ReceivedNodeID:004 - COMMAND_CLASS_BASIC BASIC_SET");

                // The awaited log line for each report must also carry the send's ": Complete"
                // state.
                host.Send("send 2 20 02");
                Assert.Contains(": Complete", host.WaitForLog(": 002 - COMMAND_CLASS_BASIC BASIC_REPORT [FF]")); // state Completed, alias Complete
                host.Send("send 2 86 11");
                Assert.Contains(": Complete", host.WaitForLog(": 002 - COMMAND_CLASS_VERSION VERSION_REPORT"));

                // A frame from a node reaches the view actions before the host.
                List<string> seen = new List<string>();
                host.Loader.AssociationsViewActions.AssociationReport += (s, e) => { lock (seen) seen.Add("associations"); };
                host.Loader.Instance.OnProcessApplicationCommandHandler += args => { lock (seen) seen.Add(string.Format("host {0:X2}", args.CommandClassKey)); };
                host.Send("send 4 85 03 02 05 00 01");
                // Waits until both handlers have run. The list order shows the associations event
                // fired before the host handler, which records the command class as two hex
                // digits, 85 here.
                HalHost.WaitFor(() => { lock (seen) return seen.Count == 2; }, "two deliveries");
                Assert.Equal(new[] { "associations", "host 85" }, seen);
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
                // The image is 100 bytes holding 0 to 99. Its CRC-16 is passed to the action as
                // the high byte first, then the low byte.
                byte[] image = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
                short crc = controller.CalcCrc16(new List<byte>(image));

                controller.FirmwareMetaDataUpdateV3Action(host.Controller, host.Controller.GetProtocolInfo(6, false), image,
                    0x7F, 0xFF, 0x01, 0x02, (byte)(crc >> 8), (byte)crc, 0, 0x00, 0x28);

                // The completed event sets the field, and WaitFor returns once it is non-null.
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
                // After the reset the network holds only the controller itself, and the command
                // classes stored for node 2 are gone.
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

                // Node 6 then sends a firmware status report with status FE. The session completes
                // with that status.
                host.Send("send 6 7A 07 FE 00 00");

                HalHost.WaitFor(() => completed, "status report");
                Assert.Equal(0xFE, completed.Status);
                // The closing message must be logged as plain text, without the "Request failed"
                // prefix that HalHost puts on failures.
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
    }
}
