/*
 * Hosts the security plug-in the way the bridge does. The shared fixture starts a StandIn given
 * the network key and opens a bridge-mode controller on its host port. It then loads the plug-in
 * through CustomLoader, initializes the entry point and every action set with shared log and
 * exception sinks, and requests node info from node 7. That request fills the plug-in's
 * CustomCommandClassesStore from the secure commands report in the background, so each test first
 * waits for the store. The tests then check that association set, get and remove, and switch
 * commands, reach node 7 encrypted, while the plain node 2 is sent to unencrypted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.SerialPortApplication;
using Pridevex.ZWave.SerialPortApplication.Tests;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveXml.Generated;
using Xunit;

namespace Pridevex.ZWave.SecurityCustomHAL.Tests
{
    /// <summary>
    /// The plug-in as the bridge hosts it: CustomLoader finds Pridevex.ZWave.SecurityCustomHAL.dll
    /// in the working directory, and the HAL runs on the controller of the stand-in, whose node 7
    /// is an S0 switch with association groups.
    /// </summary>
    public sealed class SecureNodeFixture : IDisposable
    {
        public const byte SecureNodeId = 7;
        /// <summary>
        /// This key is passed to the StandIn on its command line and set on the SecurityManager
        /// below. Both places must use the same bytes or node 7's traffic cannot be decrypted.
        /// </summary>
        public static readonly byte[] NetworkKey = { 0x0F, 0x1E, 0x2D, 0x3C, 0x4B, 0x5A, 0x69, 0x78, 0x87, 0x96, 0xA5, 0xB4, 0xC3, 0xD2, 0xE1, 0xF0 };
        /// <summary>
        /// The log callbacks may run on other threads, so every write locks the list, and any
        /// reader has to lock it too.
        /// </summary>
        public readonly List<string> Log = new List<string>();

        public SecureNodeFixture()
        {
            StandIn = new StandIn("--key " + Framework.Tools.ToHexString(NetworkKey));
            // CustomLoader looks for the plug-in DLL in the working directory, so the directory is
            // pointed at the test output.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Manager = new ZWaveManager();
            // Init has to come before OpenController.
            Manager.Init(LibraryModes.Bridge, false);
            Controller = Manager.OpenController(StandIn.HostPort);

            LogManager logManager = new LogManager(message => { lock (Log) Log.Add(message); }, message => { lock (Log) Log.Add(message); });
            ExceptionManager exceptionManager = new ExceptionManager(exception => { lock (Log) Log.Add(exception.ToString()); });
            XmlDataManager xmlDataManager = new XmlDataManager();
            Loader = new CustomLoader();
            EntryPoint = (EntryPointHAL)Loader.Instance;
            // The entry point is initialized before the action sets below, which receive the same
            // log, exception and XML managers.
            EntryPoint.Initialize(Controller, StandIn.HostPort, logManager, exceptionManager, xmlDataManager, Loader);
            foreach (ActionsHAL actions in new ActionsHAL[] { Loader.NodesViewActions, Loader.ControllerViewActions, Loader.CommandClassViewActions, Loader.AssociationsViewActions, Loader.PollViewActions })
                actions.Initialize(logManager, exceptionManager, xmlDataManager);
            // Command handling is resumed before any node traffic is requested.
            EntryPoint.ResumeProcessACH();
            // The stand-in's node was included with this key.
            EntryPoint.SecurityManager.NetworkKey = NetworkKey;

            SecureNode = Controller.GetProtocolInfo(SecureNodeId, false);
            SecureNode.Id = SecureNodeId;
            // The node-info request fills the secure store in the background. Tests poll for the
            // result through WaitForSecureStore.
            Loader.NodesViewActions.NodeInfoAction(Controller, SecureNodeId, SecureNode);
        }

        internal StandIn StandIn { get; private set; }
        public ZWaveManager Manager { get; private set; }
        public IBridgeController Controller { get; private set; }
        public CustomLoader Loader { get; private set; }
        public EntryPointHAL EntryPoint { get; private set; }
        public IDeviceInfo SecureNode { get; private set; }

        /// <summary>
        /// The plug-in closes first, then the manager, and the StandIn last, so its port outlives
        /// everything that uses it.
        /// </summary>
        public void Dispose()
        {
            EntryPoint.Close();
            Manager.Close();
            StandIn.Dispose();
        }
    }

    public class SecureSendTests : IClassFixture<SecureNodeFixture>
    {
        private readonly SecureNodeFixture mFixture;

        public SecureSendTests(SecureNodeFixture fixture)
        {
            mFixture = fixture;
        }

        [Fact]
        public void NodeInfoFillsTheStoreFromTheSecureCommandsReport()
        {
            Assert.IsType<NodesViewSecurityActions>(mFixture.Loader.NodesViewActions);
            WaitForSecureStore();
            // Node 7's store lists switch binary (0x25, the class of the SWITCH_BINARY_SET sent
            // below) and association, in that order.
            Assert.Equal(new byte[] { (byte)0x25, COMMAND_CLASS_ASSOCIATION.ID }, mFixture.EntryPoint.CustomCommandClassesStore.CmdClasses(SecureNodeFixture.SecureNodeId));
            // The plain node 2 has no secure entry.
            Assert.False(mFixture.EntryPoint.CustomCommandClassesStore.IsSupported(2, (byte)0x25));
        }

        [Fact]
        public void SecureAssociationSetGetRemove()
        {
            AssociationsViewActions actions = mFixture.Loader.AssociationsViewActions;
            WaitForSecureStore();
            List<COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT> reports = new List<COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT>();
            // Reports arrive on another thread, so both the handler and WaitForReport lock the
            // list.
            actions.AssociationReport += (sender, e) => { lock (reports) reports.Add(e.Data); };
            AssociativeGroup group = new AssociativeGroup(new BindingContext()) { GroupId = 2 };
            IDeviceInfo switchNode = mFixture.Controller.GetProtocolInfo(2, false);
            switchNode.Id = 2;

            actions.CreateAssociationAction(mFixture.Controller, mFixture.SecureNode, group, switchNode, false, "", "");
            // The StandIn prints each frame it decrypts for node 7. Here that is association set
            // for group 2 with node 2.
            Assert.True(mFixture.StandIn.WaitForOutput("node 7: decrypted: 85 01 02 02", 5000));
            actions.RequestAssociationsAction(mFixture.Controller, mFixture.SecureNode, "");
            Assert.Equal(new byte[] { 2 }, WaitForReport(reports, 2).nodeId);

            // Node 2 goes into the group's DeviceIds before the removal, which the decrypted 85 04
            // 02 02 then names.
            group.DeviceIds.Add(2);
            // Clearing drops the earlier report that still listed node 2, so the wait below only
            // sees the report sent after the removal.
            reports.Clear();
            actions.RemoveAssociationAction(mFixture.Controller, mFixture.SecureNode, group, false, "", "");
            Assert.True(mFixture.StandIn.WaitForOutput("node 7: decrypted: 85 04 02 02", 5000));
            actions.RequestAssociationsAction(mFixture.Controller, mFixture.SecureNode, "");
            Assert.Empty(WaitForReport(reports, 2).nodeId);
        }

        [Fact]
        public void CommandClassSendGoesEncryptedOnlyForSecureClasses()
        {
            CommandClassViewActions actions = mFixture.Loader.CommandClassViewActions;
            WaitForSecureStore();
            Application.CommandClass switchBinary = new XmlDataManager().ZWaveDefinition.FindCommandClass("COMMAND_CLASS_SWITCH_BINARY");
            actions.SendCommand(switchBinary, switchBinary.FindCommand("SWITCH_BINARY_SET"), SecureNodeFixture.SecureNodeId, mFixture.Controller, new List<byte> { 0xFF });
            Assert.True(mFixture.StandIn.WaitForOutput("node 7: decrypted: 25 01 FF", 5000));
            // Both the decrypted frame and the switch turning on are awaited, so the command was
            // decrypted and also acted on.
            Assert.True(mFixture.StandIn.WaitForOutput("node 7: switch ON", 5000));

            // The plain switch gets it unencrypted.
            actions.SendCommand(switchBinary, switchBinary.FindCommand("SWITCH_BINARY_SET"), 2, mFixture.Controller, new List<byte> { 0xFF });
            Assert.True(mFixture.StandIn.WaitForOutput("node 2: switch ON", 5000));
            // A zero timeout only looks at output already seen. The switch-on line has arrived by
            // now, and no decrypted line for node 2 came before it.
            Assert.False(mFixture.StandIn.WaitForOutput("node 2: decrypted", 0));
        }

        private void WaitForSecureStore()
        {
            // The wait is up to 50 × 100 ms, about 5 s. It returns quietly on timeout, and the
            // test's later checks then fail.
            for (int i = 0; i < 50 && !mFixture.EntryPoint.CustomCommandClassesStore.IsSupported(SecureNodeFixture.SecureNodeId, COMMAND_CLASS_ASSOCIATION.ID); i++)
                Thread.Sleep(100);
        }

        private static COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT WaitForReport(List<COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT> reports, byte groupId)
        {
            // The wait is up to 100 × 100 ms, about 10 s. The sleep is outside the lock so the
            // event handler can add reports in between checks.
            for (int i = 0; i < 100; i++)
            {
                lock (reports)
                {
                    // LastOrDefault picks the newest report for the group.
                    COMMAND_CLASS_ASSOCIATION.ASSOCIATION_REPORT report = reports.LastOrDefault(r => r.groupingIdentifier == groupId);
                    if (report != null)
                        return report;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no association report for group " + groupId);
        }
    }
}
