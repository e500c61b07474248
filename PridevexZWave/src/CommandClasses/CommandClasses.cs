using System;
using System.Collections.Generic;
using System.Xml;
using Pridevex.Framework;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Command classes and commands by name (<see cref="Types"/>, <see cref="CommandTypes"/>), resolved
    /// through the Z-Wave definitions shipped with the library (<see cref="ZWaveDefinition.Default"/>).
    /// FrameGenerator takes the keys from here, PayloadValues the parameter definitions.
    /// </summary>
    public partial class CommandClasses
    {
        /// <summary>
        /// The command class of that name, or null when the definitions do not hold it.
        /// </summary>
        public static CommandClass FindByName(Types name)
        {
            // The enum member name must match the definition's name exactly, since lookup goes
            // through ToString().
            Application.CommandClass definition = ZWaveDefinition.Default.FindCommandClass(name.ToString());
            return definition == null ? null : new CommandClass(definition);
        }

        /// <summary>
        /// A thin wrapper; the key and commands come from the shared definition each time.
        /// </summary>
        public class CommandClass
        {
            private readonly Application.CommandClass mDefinition;

            internal CommandClass(Application.CommandClass definition)
            {
                mDefinition = definition;
            }

            public byte Key
            {
                get { return mDefinition.KeyId; }
            }

            /// <summary>
            /// The command of that name in this class, or null.
            /// </summary>
            public Command FindCommandByName(CommandTypes name)
            {
                // As with command classes, the CommandTypes member name must match the definition
                // name exactly.
                Application.Command definition = mDefinition.FindCommand(name.ToString());
                return definition == null ? null : new Command(definition);
            }
        }

        /// <summary>
        /// A command with its parameter definitions: plain parameters in <see cref="Parameters"/>,
        /// variant groups in <see cref="VariantGroups"/>.
        /// </summary>
        public class Command
        {
            private readonly Application.Command mDefinition;
            private readonly List<ParameterBase> mParameters = new List<ParameterBase>();
            private readonly List<VariantGroup> mVariantGroups = new List<VariantGroup>();

            internal Command(Application.Command definition)
            {
                mDefinition = definition;
                // Variant groups go to VariantGroups and everything else to Parameters. Each list
                // keeps definition order.
                foreach (object parameter in CreateParameters(definition.Params))
                {
                    if (parameter is VariantGroup)
                        mVariantGroups.Add((VariantGroup)parameter);
                    else
                        mParameters.Add((ParameterBase)parameter);
                }
            }

            public byte Key
            {
                get { return mDefinition.KeyId; }
            }

            public IEnumerable<ParameterBase> Parameters
            {
                get { return mParameters; }
            }

            public IEnumerable<VariantGroup> VariantGroups
            {
                get { return mVariantGroups; }
            }

            /// <summary>
            /// This calls itself for variant groups, so nested parameters resolve size references
            /// against their own siblings, not the outer list.
            /// </summary>
            private static List<object> CreateParameters(IList<Param> definitions)
            {
                List<object> parameters = new List<object>();
                foreach (Param param in definitions)
                {
                    if (param.DataType == "VARIANT_GROUP")
                    {
                        parameters.Add(new VariantGroup { Name = param.Name, Definition = param, Parameters = CreateParameters(param.Param1) });
                    }
                    else
                    {
                        // The whole sibling list is passed so a size reference can be turned into
                        // a payload offset.
                        parameters.Add(CreateParameter(param, definitions));
                    }
                }
                return parameters;
            }

            private static ParameterBase CreateParameter(Param param, IList<Param> siblings)
            {
                // Enum.Parse throws ArgumentException when DataType is not a ParamTypes member
                // name.
                ParamTypes type = (ParamTypes)Enum.Parse(typeof(ParamTypes), param.DataType);
                XmlElement element = param.Element;
                ParameterBase parameter;
                switch (type)
                {
                    case ParamTypes.BYTE:
                        parameter = new ParameterByte();
                        break;
                    case ParamTypes.ARRAY:
                        // A length is fixed only when there is no size reference and the element
                        // has a "size" attribute, whose text is taken as written. Otherwise "0xFF"
                        // marks the array as open-length.
                        parameter = new ParameterArray { Array = new ArrayDescription { Length = param.SizeReference == null && element.HasAttribute("size") ? element.GetAttribute("size") : "0xFF" } };
                        break;
                    case ParamTypes.BITMASK:
                        parameter = new ParameterBitmask
                        {
                            Bitmask = new BitmaskDescription
                            {
                                ParamOffset = param.SizeReference == null ? "0xFF" : OffsetOf(param.SizeReference, siblings).ToString(),
                                LengthMask = param.SizeMask.ToString(),
                                LengthOffset = param.SizeShift.ToString()
                            }
                        };
                        break;
                    case ParamTypes.VARIANT:
                        parameter = new ParameterVariant
                        {
                            VariantValue = new VariantDescription
                            {
                                ParamOffset = param.SizeReference == null ? (byte)0xFF : OffsetOf(param.SizeReference, siblings),
                                SizeMask = param.SizeMask,
                                SizeOffset = param.SizeShift
                            }
                        };
                        break;
                    case ParamTypes.STRUCT_BYTE:
                        ParameterStructByte structByte = new ParameterStructByte();
                        // Child field, flag and fieldenum elements are read in document order. A
                        // missing mask or shift attribute becomes 0.
                        foreach (XmlElement field in element.SelectNodes("field"))
                            structByte.BitFields.Add(new BitField { FieldName = field.GetAttribute("name"), FieldMask = Byte(field, "mask"), Shifter = Byte(field, "shift") });
                        foreach (XmlElement flag in element.SelectNodes("flag"))
                            structByte.BitFlags.Add(new BitFlag { FlagName = flag.GetAttribute("name"), FlagMask = Byte(flag, "mask") });
                        foreach (XmlElement fieldEnum in element.SelectNodes("fieldenum"))
                            structByte.FieldEnums.Add(new FieldEnum { FieldName = fieldEnum.GetAttribute("name"), FieldMask = Byte(fieldEnum, "mask"), Shifter = Byte(fieldEnum, "shift"), Values = fieldEnum.GetAttribute("values").Split(',') });
                        parameter = structByte;
                        break;
                    case ParamTypes.ENUM:
                        parameter = new ParameterEnum { EnumValues = EnumValues(element) };
                        break;
                    case ParamTypes.ENUM_ARRAY:
                        parameter = new ParameterEnumArray { EnumValues = EnumValues(element) };
                        break;
                    case ParamTypes.MULTI_ARRAY:
                        // A missing "start" attribute gives ParamStart 0.
                        ParameterMultiArray multiArray = new ParameterMultiArray { ParamDescLoc = new ParamDescription { ParamStart = Byte(element, "start") } };
                        foreach (XmlElement flag in element.SelectNodes("flag"))
                            multiArray.BitFlags.Add(new BitFlag { FlagName = flag.GetAttribute("name"), FlagMask = Byte(flag, "mask"), Key = Byte(flag, "key") });
                        parameter = multiArray;
                        break;
                    case ParamTypes.CONST:
                        ParameterConst constant = new ParameterConst();
                        foreach (XmlElement value in element.SelectNodes("const"))
                            constant.ConstantValues.Add(new ConstantValue { FlagName = value.GetAttribute("name"), FlagMask = Byte(value, "mask") });
                        parameter = constant;
                        break;
                    case ParamTypes.MARKER:
                        // A constant exists only when the element has a "const" attribute. It
                        // takes the parameter's name; otherwise MarkerConstant is null.
                        parameter = new ParameterMarker { MarkerConstant = element.HasAttribute("const") ? new ConstantValue { FlagName = param.Name, FlagMask = Byte(element, "const") } : null };
                        break;
                    default:
                        // Other types (such as WORD or DWORD) keep only name, type and definition.
                        parameter = new ParameterBase();
                        break;
                }
                parameter.Name = param.Name;
                // This is the numeric value of the ParamTypes member, not a hash.
                parameter.TypeHashcode = (ushort)type;
                parameter.Definition = param;
                return parameter;
            }

            /// <summary>
            /// Payload index of a parameter: the summed widths of the fixed-width parameters before it.
            /// </summary>
            private static byte OffsetOf(Param target, IList<Param> siblings)
            {
                // Example: siblings BYTE, WORD (16 bits), target gives offset 1 + 2 = 3.
                int offset = 0;
                foreach (Param param in siblings)
                {
                    // Matching is by reference. If the target is not among the siblings, every
                    // sibling is summed.
                    if (param == target)
                        break;
                    switch (param.DataType)
                    {
                        // Open-length arrays and the variable types below add nothing, so the
                        // result counts only fixed-width parameters before the target.
                        case "ARRAY": offset += param.SizeReference == null && param.Element.HasAttribute("size") ? param.Size : 0; break;
                        // Width is Bits / 8, so a 24-bit parameter adds 3.
                        case "WORD": case "BIT_24": case "DWORD": offset += param.Bits / 8; break;
                        case "BITMASK": case "VARIANT": case "ENUM_ARRAY": case "VARIANT_GROUP": break;
                        default: offset += 1; break;
                    }
                }
                // The cast keeps the low 8 bits. An offset of 255 would look the same as the 0xFF
                // "no reference" marker.
                return (byte)offset;
            }

            /// <summary>
            /// Value elements are taken in document order; a missing key becomes 0.
            /// </summary>
            private static List<EnumValue> EnumValues(XmlElement element)
            {
                List<EnumValue> values = new List<EnumValue>();
                foreach (XmlElement value in element.SelectNodes("value"))
                    values.Add(new EnumValue { Key = Byte(value, "key"), Name = value.GetAttribute("name") });
                return values;
            }

            private static byte Byte(XmlElement element, string attribute)
            {
                // A missing attribute yields 0 rather than an error.
                return element.HasAttribute(attribute) ? Tools.GetByte(element.GetAttribute(attribute)) : (byte)0;
            }

            /// <summary>
            /// Setters are internal, so parameter objects are filled only by this class.
            /// </summary>
            public class ParameterBase
            {
                public string Name { get; internal set; }
                public ushort TypeHashcode { get; internal set; }
                public Param Definition { get; internal set; }
            }

            public class ParameterByte : ParameterBase { }

            public class ParameterStructByte : ParameterBase
            {
                public ParameterStructByte()
                {
                    BitFields = new List<BitField>();
                    BitFlags = new List<BitFlag>();
                    FieldEnums = new List<FieldEnum>();
                }
                public List<BitField> BitFields { get; private set; }
                public List<BitFlag> BitFlags { get; private set; }
                public List<FieldEnum> FieldEnums { get; private set; }
            }

            public class BitField
            {
                public string FieldName { get; internal set; }
                public byte FieldMask { get; internal set; }
                public byte Shifter { get; internal set; }
            }

            public class BitFlag
            {
                public string FlagName { get; internal set; }
                public byte FlagMask { get; internal set; }
                public byte Key { get; internal set; }
            }

            public class FieldEnum
            {
                public string FieldName { get; internal set; }
                public byte FieldMask { get; internal set; }
                public byte Shifter { get; internal set; }
                public string[] Values { get; internal set; }
            }

            public class ParameterEnum : ParameterBase
            {
                public List<EnumValue> EnumValues { get; internal set; }
            }

            public class ParameterEnumArray : ParameterBase
            {
                public List<EnumValue> EnumValues { get; internal set; }
            }

            public class EnumValue
            {
                public byte Key { get; internal set; }
                public string Name { get; internal set; }
            }

            public class ParameterMultiArray : ParameterBase
            {
                public ParameterMultiArray()
                {
                    BitFlags = new List<BitFlag>();
                }
                public List<BitFlag> BitFlags { get; private set; }
                public ParamDescription ParamDescLoc { get; internal set; }
            }

            public class ParamDescription
            {
                public byte ParamStart { get; internal set; }
            }

            public class ParameterConst : ParameterBase
            {
                public ParameterConst()
                {
                    ConstantValues = new List<ConstantValue>();
                }
                public List<ConstantValue> ConstantValues { get; private set; }
            }

            public class ConstantValue
            {
                public string FlagName { get; internal set; }
                public byte FlagMask { get; internal set; }
            }

            public class ParameterArray : ParameterBase
            {
                public ArrayDescription Array { get; internal set; }
            }

            /// <summary>Length is the byte count as text; "0xFF" marks an open-length array.</summary>
            public class ArrayDescription
            {
                public string Length { get; internal set; }
            }

            public class ParameterBitmask : ParameterBase
            {
                public BitmaskDescription Bitmask { get; internal set; }
            }

            /// <summary>The length is (payload[ParamOffset] &amp; LengthMask) &gt;&gt; LengthOffset; ParamOffset "0xFF" marks an open bitmask.</summary>
            public class BitmaskDescription
            {
                public string ParamOffset { get; internal set; }
                public string LengthMask { get; internal set; }
                public string LengthOffset { get; internal set; }
            }

            public class ParameterVariant : ParameterBase
            {
                public VariantDescription VariantValue { get; internal set; }
            }

            /// <summary>The length is (payload[ParamOffset] &amp; SizeMask) &gt;&gt; SizeOffset; ParamOffset 0xFF marks an open variant.</summary>
            public class VariantDescription
            {
                public byte ParamOffset { get; internal set; }
                public byte SizeMask { get; internal set; }
                public byte SizeOffset { get; internal set; }
            }

            public class ParameterMarker : ParameterBase
            {
                public ConstantValue MarkerConstant { get; internal set; }
            }

            /// <summary>
            /// Parameters holds ParameterBase and nested VariantGroup objects mixed, in definition
            /// order.
            /// </summary>
            public class VariantGroup
            {
                public string Name { get; internal set; }
                public Param Definition { get; internal set; }
                public List<object> Parameters { get; internal set; }
            }
        }
    }
}
