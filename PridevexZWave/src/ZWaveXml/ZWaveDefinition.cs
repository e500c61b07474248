/*
 * Builds an in-memory model of Z-Wave definitions from an XML document whose root is zw_classes:
 * generic device classes with their specific ones, and command classes with their commands and
 * parameters. Load walks the document in order, and ReadParams reads parameters recursively so
 * each variant group holds its own nested list. Size references resolve only against parameters
 * already read into the same list. Default loads the embedded resource on first access and hands
 * out that one instance, and the list properties return the live lists, so any change a caller
 * makes is seen by later lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Pridevex.Framework;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Xml.Application;

namespace Pridevex.ZWave.ZWaveXml
{
    /// <summary>
    /// The Z-Wave definitions read from a data file: command classes with their commands and
    /// parameters, and the generic/specific device classes. The file shipped with the library is
    /// embedded as ZWave_cmd_classes.xml and loaded once (<see cref="Default"/>).
    /// </summary>
    public class ZWaveDefinition
    {
        internal const string ResourceName = "Pridevex.ZWave.Data.ZWave_cmd_classes.xml";
        /// <summary>
        /// Lazy runs LoadDefault on the first read of Default, only once even under concurrent
        /// reads, and caches a load failure so every later read rethrows it.
        /// </summary>
        private static readonly Lazy<ZWaveDefinition> mDefault = new Lazy<ZWaveDefinition>(LoadDefault);

        private readonly List<CommandClass> mCommandClasses = new List<CommandClass>();
        private readonly List<GenericDevice> mGenericDevices = new List<GenericDevice>();

        public static ZWaveDefinition Default
        {
            get { return mDefault.Value; }
        }

        public List<CommandClass> CommandClasses
        {
            get { return mCommandClasses; }
        }

        public List<GenericDevice> GenericDevices
        {
            get { return mGenericDevices; }
        }

        /// <summary>
        /// Linear search that returns the first class with that name, or null when none matches, so
        /// a duplicated name resolves to the earliest one in the file.
        /// </summary>
        public CommandClass FindCommandClass(string name)
        {
            return mCommandClasses.Find(c => c.Name == name);
        }

        /// <summary>
        /// Same as the name lookup but keyed by KeyId; duplicate keys resolve to the first class
        /// read.
        /// </summary>
        public CommandClass FindCommandClass(byte key)
        {
            return mCommandClasses.Find(c => c.KeyId == key);
        }

        private static ZWaveDefinition LoadDefault()
        {
            // The name must match the manifest resource name including its namespace prefix; a
            // missing resource gives a null stream and loading fails.
            using (Stream stream = typeof(ZWaveDefinition).Assembly.GetManifestResourceStream(ResourceName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                return Load(doc);
            }
        }

        /// <summary>
        /// Reads a definitions document (root zw_classes).
        /// </summary>
        public static ZWaveDefinition Load(XmlDocument doc)
        {
            // The root is checked before anything is built, so a foreign XML file raises
            // XmlException instead of yielding an empty definition.
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "zw_classes")
                throw new XmlException("Not a Z-Wave definitions file: the root element must be zw_classes");

            ZWaveDefinition definition = new ZWaveDefinition();
            // SelectNodes with a bare name matches only direct children of the root, so gen_dev
            // elements nested deeper are ignored.
            foreach (XmlElement genElement in doc.DocumentElement.SelectNodes("gen_dev"))
            {
                GenericDevice generic = new GenericDevice { Name = genElement.GetAttribute("name"), KeyId = Key(genElement) };
                foreach (XmlElement specElement in genElement.SelectNodes("spec_dev"))
                {
                    // The Parent link lets a specific device reach its generic class without a
                    // search.
                    generic.SpecificDevices.Add(new SpecificDevice { Name = specElement.GetAttribute("name"), KeyId = Key(specElement), Parent = generic });
                }
                definition.mGenericDevices.Add(generic);
            }

            foreach (XmlElement classElement in doc.DocumentElement.SelectNodes("cmd_class"))
            {
                CommandClass commandClass = new CommandClass
                {
                    Name = classElement.GetAttribute("name"),
                    KeyId = Key(classElement),
                    Version = classElement.HasAttribute("version") ? Tools.GetByte(classElement.GetAttribute("version")) : (byte)1
                };
                foreach (XmlElement cmdElement in classElement.SelectNodes("cmd"))
                {
                    Command command = new Command { Name = cmdElement.GetAttribute("name"), KeyId = Key(cmdElement), Parent = commandClass };
                    ReadParams(cmdElement, command, command.Params);
                    commandClass.Commands.Add(command);
                }
                definition.mCommandClasses.Add(commandClass);
            }
            return definition;
        }

        /// <summary>
        /// Walks the child nodes in document order, so list order is file order; text, comments and
        /// elements other than param and variant_group are skipped.
        /// </summary>
        private static void ReadParams(XmlElement parent, Command command, IList<Param> list)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null || (element.Name != "param" && element.Name != "variant_group"))
                    continue;

                Param param = new Param
                {
                    Name = element.GetAttribute("name"),
                    DataType = element.Name == "variant_group" ? "VARIANT_GROUP" : element.GetAttribute("type"),
                    Type = element.GetAttribute("format") == "ascii" ? zwParamType.ASCII : zwParamType.HEX,
                    ParentCmd = command,
                    Element = element,
                    SizeMask = element.HasAttribute("sizemask") ? Tools.GetByte(element.GetAttribute("sizemask")) : (byte)0xFF,
                    SizeShift = element.HasAttribute("sizeshift") ? Tools.GetByte(element.GetAttribute("sizeshift")) : (byte)0
                };
                // Bit width follows DataType: WORD 16, BIT_24 24, DWORD 32, and every other type,
                // VARIANT_GROUP included, 8.
                switch (param.DataType)
                {
                    case "WORD": param.Bits = 16; break;
                    case "BIT_24": param.Bits = 24; break;
                    case "DWORD": param.Bits = 32; break;
                    default: param.Bits = 8; break;
                }
                // size wins over max when both are present; with neither, Size keeps its default.
                if (element.HasAttribute("size"))
                    param.Size = Tools.GetByte(element.GetAttribute("size"));
                else if (element.HasAttribute("max"))
                    param.Size = Tools.GetByte(element.GetAttribute("max"));
                if (element.HasAttribute("sizeref"))
                {
                    string reference = element.GetAttribute("sizeref");
                    // Only parameters already added to this list are searched, so a sizeref must
                    // name an earlier sibling, and inside a variant group only the group's own
                    // earlier parameters; for example, sizeref="Length" works when a param named
                    // Length comes before it, and otherwise the exception below is thrown.
                    param.SizeReference = ((List<Param>)list).Find(p => p.Name == reference);
                    if (param.SizeReference == null)
                        throw new XmlException(string.Format("{0}.{1}: sizeref '{2}' names no earlier parameter", command.Name, param.Name, reference));
                }
                // Nested groups recurse with the same command, so inner parameters also point at
                // it through ParentCmd.
                if (param.DataType == "VARIANT_GROUP")
                {
                    List<Param> inner = new List<Param>();
                    ReadParams(element, command, inner);
                    param.Param1 = inner;
                }
                // The parameter is added only after its own sizeref lookup, so it can never refer
                // to itself.
                list.Add(param);
            }
        }

        private static byte Key(XmlElement element)
        {
            return Tools.GetByte(element.GetAttribute("key"));
        }
    }
}
