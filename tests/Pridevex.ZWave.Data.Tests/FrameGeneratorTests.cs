/*
 * Checks the frames built by FrameGenerator's static Zw_ methods. Each frame is the command class
 * key, then the command key, then the fixed fields in argument order, with list arguments appended
 * whole. A reflection sweep then ties every Zw_ method to a command class and command in
 * ZWaveDefinition.Default by matching the first two frame bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Pridevex.ZWave.ZWaveXml;
using Xunit;

namespace Pridevex.ZWave.Data.Tests
{
    public class FrameGeneratorTests
    {
        /// <summary>The methods whose name is not their command's.</summary>
        private static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>
        {
            { "Zw_SwitchToggleBinaryFrame", "SWITCH_TOGGLE_BINARY_SET" },
            { "Zw_SwitchToggleMultilevelFrame", "SWITCH_TOGGLE_MULTILEVEL_SET" },
            { "Zw_ThermostatHeatingHeatingStatusReportFrame", "THERMOSTAT_HEATING_STATUS_REPORT" },
            { "Zw_ZipPacketFrame", "COMMAND_ZIP_PACKET" },
        };

        [Fact]
        public void FrameWithoutPayloadIsClassAndCommandKey()
        {
            Assert.Equal(new byte[] { 0x20, 0x02 }, FrameGenerator.Zw_BasicGetFrame());
        }

        [Fact]
        public void FixedFieldsFollowTheKeysInOrder()
        {
            Assert.Equal(new byte[] { 0x84, 0x04, 0x00, 0x0E, 0x10, 0x01 }, FrameGenerator.Zw_WakeUpIntervalSetFrame(0x00, 0x0E, 0x10, 0x01));
        }

        [Fact]
        public void ListPayloadIsAppendedWhole()
        {
            Assert.Equal(new byte[] { 0x85, 0x01, 0x01, 0x02, 0x03 }, FrameGenerator.Zw_AssociationSetFrame(0x01, new byte[] { 0x02, 0x03 }));
        }

        [Fact]
        public void EveryFrameMethodFindsItsClassAndCommandInTheData()
        {
            // Only public static methods prefixed Zw_ are swept, so helper methods without the
            // prefix are not checked.
            foreach (MethodInfo method in typeof(FrameGenerator).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name.StartsWith("Zw_")))
            {
                // Byte parameters get 0 and all others (the list payloads) get null. Only frame[0]
                // and frame[1] are inspected, so the payload contents do not matter here.
                object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(byte) ? (object)(byte)0 : null).ToArray();
                byte[] frame = (byte[])method.Invoke(null, args);
                // Zw_WakeUpIntervalSetFrame builds WAKE_UP_INTERVAL_SET.
                string command;
                if (!Renamed.TryGetValue(method.Name, out command))
                    command = Regex.Replace(method.Name.Substring(3, method.Name.Length - 8), "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant();
                // A command name may occur in more than one class, so the candidates are narrowed
                // to classes that define it, and the check passes if any one of them has both keys
                // matching.
                Assert.Contains(ZWaveDefinition.Default.CommandClasses.Where(cc => cc.FindCommand(command) != null),
                    cc => cc.KeyId == frame[0] && cc.FindCommand(command).KeyId == frame[1]);
            }
        }
    }
}
