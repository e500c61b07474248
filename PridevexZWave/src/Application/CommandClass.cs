using System.Collections.Generic;
using System.Xml;

namespace Pridevex.ZWave.Application
{
    /// <summary>
    /// How a parameter's bytes are shown and entered: as hex bytes or as ASCII text.
    /// </summary>
    public enum zwParamType
    {
        HEX,
        ASCII
    }

    /// <summary>
    /// One command class of the Z-Wave definitions (cmd_class element): name, key and version, with
    /// its commands.
    /// </summary>
    public class CommandClass
    {
        private readonly List<Command> mCommands = new List<Command>();

        public string Name { get; internal set; }
        public byte KeyId { get; internal set; }
        public byte Version { get; internal set; }

        public List<Command> Commands
        {
            get { return mCommands; }
        }

        /// <summary>
        /// The command with this name, or null.
        /// </summary>
        public Command FindCommand(string name)
        {
            return mCommands.Find(c => c.Name == name);
        }

        /// <summary>
        /// The first command with this key, or null (two names may share a key, e.g. the multi
        /// instance and multi channel association commands; the one listed first wins).
        /// </summary>
        public Command FindCommand(byte key)
        {
            return mCommands.Find(c => c.KeyId == key);
        }
    }

    /// <summary>
    /// One command (cmd element) with the parameter definitions its payload carries.
    /// </summary>
    public class Command
    {
        private readonly List<Param> mParams = new List<Param>();

        public string Name { get; internal set; }
        public byte KeyId { get; internal set; }
        public CommandClass Parent { get; internal set; }

        public List<Param> Params
        {
            get { return mParams; }
        }
    }

    /// <summary>
    /// One parameter definition (param or variant_group element). Bits is the width of one item
    /// (8 for bytes and arrays, 16/24/32 for WORD/BIT_24/DWORD), Size the item count of a list (0 for a
    /// single value), SizeReference the earlier parameter whose value gives the length, Param1 the
    /// parameters of a variant group.
    /// </summary>
    public class Param
    {
        public string Name { get; internal set; }
        public zwParamType Type { get; internal set; }
        public byte Bits { get; internal set; }
        public int Size { get; internal set; }
        public Param SizeReference { get; internal set; }
        public IList<Param> Param1 { get; internal set; }
        public Command ParentCmd { get; internal set; }

        /// <summary>The definition type of the data file (BYTE, WORD, ARRAY, STRUCT_BYTE, ... or VARIANT_GROUP).</summary>
        public string DataType { get; internal set; }
        public byte SizeMask { get; internal set; }
        public byte SizeShift { get; internal set; }

        /// <summary>The element it was read from; struct fields, enum values and constants are read from it.</summary>
        internal XmlElement Element { get; set; }
    }
}
