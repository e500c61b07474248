using System.Xml;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Xml.Application;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Turns a definitions file of the shipped format (e.g. ZWave_custom_cmd_classes.xml) into a
    /// <see cref="ZWaveDefinition"/> for <see cref="XmlDataManager.ZWaveDefinition"/>.
    /// </summary>
    public class DefinitionConverter
    {
        private readonly string mXmlFile;
        private readonly ZWaveDefinition mBaseDefinition;

        /// <param name="xmlFile">The definitions file to read.</param>
        /// <param name="baseDefinition">The definitions the file adds to; null for the shipped ones.</param>
        public DefinitionConverter(string xmlFile, ZWaveDefinition baseDefinition)
        {
            mXmlFile = xmlFile;
            mBaseDefinition = baseDefinition ?? ZWaveDefinition.Default;
        }

        public ZWaveDefinition ZWaveDefinition { get; private set; }

        /// <summary>
        /// Reads the file. With replaceBaseDefinitions false the result holds the base definitions
        /// with the file's command classes and device classes added, an entry of the same name
        /// replacing the base one; with true it holds only the file's definitions.
        /// </summary>
        public void UpgradeConvert(bool replaceBaseDefinitions)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(mXmlFile);
            ZWaveDefinition fileDefinition = ZWaveDefinition.Load(doc);
            if (replaceBaseDefinitions)
            {
                ZWaveDefinition = fileDefinition;
                return;
            }

            ZWaveDefinition merged = new ZWaveDefinition();
            merged.CommandClasses.AddRange(mBaseDefinition.CommandClasses);
            merged.GenericDevices.AddRange(mBaseDefinition.GenericDevices);
            foreach (CommandClass commandClass in fileDefinition.CommandClasses)
            {
                merged.CommandClasses.RemoveAll(c => c.Name == commandClass.Name);
                merged.CommandClasses.Add(commandClass);
            }
            foreach (GenericDevice genericDevice in fileDefinition.GenericDevices)
            {
                merged.GenericDevices.RemoveAll(g => g.Name == genericDevice.Name);
                merged.GenericDevices.Add(genericDevice);
            }
            ZWaveDefinition = merged;
        }
    }
}
