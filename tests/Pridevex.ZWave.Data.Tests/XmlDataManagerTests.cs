/*
 * Exercises XmlDataManager against the shipped definitions. It turns frames into readable text,
 * builds frames from class and command names, and parses frames into CommandClassValue objects. It
 * also looks up device classes and merges extra definitions loaded through DefinitionConverter.
 * The last two tests cover the generated typed command classes, which pick a version from the
 * frame length and convert back to frames.
 */
using System;
using System.IO;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Xml.Application;
using Pridevex.ZWave.ZWaveXml.Generated;
using Xunit;

namespace Pridevex.ZWave.Data.Tests
{
    public class XmlDataManagerTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for each fact, so every test gets its own
        /// manager. The ZWaveDefinition swap in CustomDefinitionsAddToTheShippedOnes therefore does
        /// not reach other tests.
        /// </summary>
        private readonly XmlDataManager mManager = new XmlDataManager();

        [Fact]
        public void DecodeFillParseRoundTrip()
        {
            byte[] frame = FrameGenerator.Zw_SensorMultilevelReportFrame(0x01, 0x22, new byte[] { 0x00, 0xFA });
            // The level byte 0x22 is shown whole and then split into size 2, scale 0 and precision
            // 1. Size 2 is what makes sensorValue take the last two bytes, 00 FA.
            Assert.Equal("COMMAND_CLASS_SENSOR_MULTILEVEL SENSOR_MULTILEVEL_REPORT [01 22 00 FA] (sensorType: 01, level: 22, size: 02, scale: 00, precision: 01, sensorValue: 00 FA)",
                mManager.ToString(frame));

            // FillCommand takes the names and a payload without keys, and prepends both keys. The
            // result must equal the frame FrameGenerator builds.
            byte[] filled = mManager.FillCommand("COMMAND_CLASS_SENSOR_MULTILEVEL", "SENSOR_MULTILEVEL_REPORT", new byte[] { 0x01, 0x22, 0x00, 0xFA });
            Assert.Equal(frame, filled);

            CommandClassValue[] values;
            mManager.ParseApplicationObject(filled, out values);
            CommandClassValue value = Assert.Single(values);
            Assert.Equal("SENSOR_MULTILEVEL_REPORT", value.CommandValue.CommandDefinition.Name);
            // Data holds the payload only, without the two key bytes.
            Assert.Equal(new byte[] { 0x01, 0x22, 0x00, 0xFA }, value.Data);
            // The third parameter value carries the two-byte variable field as its byte list.
            Assert.Equal(new byte[] { 0x00, 0xFA }, value.CommandValue.ParamValues[2].ByteValueList.ToArray());
        }

        [Fact]
        public void UnknownKeysAreShownInHexAndNotParsed()
        {
            // An unknown class key is written as hex for both key bytes, with the payload in
            // brackets.
            Assert.Equal("0xF1 0x01 [05]", mManager.ToString(new byte[] { 0xF1, 0x01, 0x05 }));
            CommandClassValue[] values;
            mManager.ParseApplicationObject(new byte[] { 0xF1, 0x01 }, out values);
            // Parsing an unknown class yields an empty array rather than an exception, while a
            // name lookup of an unknown class throws.
            Assert.Empty(values);
            Assert.Throws<ArgumentException>(() => mManager.GetCommandClassKey("COMMAND_CLASS_UNKNOWN"));
        }

        [Fact]
        public void DeviceClassLookups()
        {
            GenericDevice staticController = mManager.FindGenericDevice("GENERIC_TYPE_STATIC_CONTROLLER");
            Assert.Equal(0x02, staticController.KeyId);
            Assert.Equal(0x01, mManager.FindSpecificDevice(staticController, "SPECIFIC_TYPE_PC_CONTROLLER").KeyId);
            // FindSpecificDevice returns null when the specific type is not listed under the given
            // generic type.
            Assert.Null(mManager.FindSpecificDevice(mManager.FindGenericDevice("GENERIC_TYPE_NONE"), "SPECIFIC_TYPE_PC_CONTROLLER"));
        }

        [Fact]
        public void CustomDefinitionsAddToTheShippedOnes()
        {
            string file = Path.GetTempFileName();
            // The file holds one class with one parameterless command, written to a temporary path
            // that finally removes.
            File.WriteAllText(file, "<zw_classes><cmd_class name=\"COMMAND_CLASS_MANUFACTURER_PROPRIETARY\" key=\"0x91\" version=\"1\"><cmd name=\"PROPRIETARY_PING\" key=\"0x01\"/></cmd_class></zw_classes>");
            try
            {
                DefinitionConverter converter = new DefinitionConverter(file, null);
                // Once converted, the definition holds the custom class as well as the shipped
                // ones, as the BASIC lookup right after shows.
                converter.UpgradeConvert(false);
                mManager.ZWaveDefinition = converter.ZWaveDefinition;
                // A null payload gives a frame of just the two keys.
                Assert.Equal(new byte[] { 0x91, 0x01 }, mManager.FillCommand("COMMAND_CLASS_MANUFACTURER_PROPRIETARY", "PROPRIETARY_PING", null));
                Assert.Equal(0x20, mManager.GetCommandClassKey("COMMAND_CLASS_BASIC"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReceivedCommandParsesIntoTheVersionItsLengthCarries()
        {
            DeviceAppCommandHandlerEventArgs v2 = new DeviceAppCommandHandlerEventArgs(2, 1, new byte[] { 0x7A, 0x02, 0x00, 0x01, 0x00, 0x02, 0x12, 0x34 }, 0, false, false);
            // The eight-byte frame is read as the V2 report.
            Assert.Equal(new byte[] { 0x12, 0x34 }, ((COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_MD_REPORT)v2.GetCommandValue()).checksum);

            // The longer frame, with the extra group of bytes after the checksum, is read as the
            // V3 report with one vg1 entry.
            DeviceAppCommandHandlerEventArgs v3 = new DeviceAppCommandHandlerEventArgs(2, 1, new byte[] { 0x7A, 0x02, 0, 1, 0, 2, 0x12, 0x34, 1, 1, 0, 40, 0xAB, 0xCD }, 0, false, false);
            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT report = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3.FIRMWARE_MD_REPORT)v3.GetCommandValue();
            Assert.Equal(new byte[] { 0xAB, 0xCD }, Assert.Single(report.vg1).firmwareId);
        }

        [Fact]
        public void GeneratedCommandConvertsToItsFrame()
        {
            // The parse takes the class key, the command key and the payload separately.
            COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET get = (COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2.FIRMWARE_UPDATE_MD_GET)CommandBase.Parse(0x7A, 0x05, new byte[] { 0x02, 0x81, 0x05 });
            Assert.Equal(1, get.properties1.reportNumber1);
            // The implicit conversion rebuilds the properties byte from the parsed fields. The
            // 0x80 bit of the parsed 0x81, which no checked field holds, does not come back, and
            // the byte is written as 0x01.
            byte[] frame = get;
            Assert.Equal(new byte[] { 0x7A, 0x05, 0x02, 0x01, 0x05 }, frame);
        }
    }
}
