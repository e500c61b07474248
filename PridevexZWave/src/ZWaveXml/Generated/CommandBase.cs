using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Pridevex.ZWave.ZWaveXml.Generated
{
    /// <summary>Fixed byte count of a byte[] field (without it the field takes the rest of the payload).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; private set; }
    }

    /// <summary>A list of variant groups whose count is the value of the named earlier field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class CountAttribute : Attribute
    {
        public CountAttribute(string field) { Field = field; }
        public string Field { get; private set; }
    }

    /// <summary>A bit field of a properties byte (struct field), e.g. 0x7F for the low seven bits.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class MaskAttribute : Attribute
    {
        public MaskAttribute(byte mask) { Mask = mask; }
        public byte Mask { get; private set; }
    }

    /// <summary>
    /// Base of the command classes of the COMMAND_CLASS_* types: a command converts to its frame
    /// {class ID, command ID, fields...} and a received frame parses back into the command type. The
    /// public fields, in declaration order, are the frame's parameters: byte (one byte), byte[] with
    /// a [Size] (fixed) or without (the rest), IList&lt;byte&gt; (the rest), a struct of [Mask] bit
    /// fields (one byte) and IList&lt;group&gt; with a [Count] field. A null array or list is left out.
    /// </summary>
    public abstract class CommandBase
    {
        private static Dictionary<int, List<Type>> mCommandTypes;

        public static implicit operator byte[](CommandBase command)
        {
            if (command == null)
                return null;
            List<byte> frame = new List<byte> { ConstOf(command.GetType().DeclaringType, "ID"), ConstOf(command.GetType(), "ID") };
            Write(command, frame);
            return frame.ToArray();
        }

        /// <summary>
        /// Parses the payload (the bytes after class and command key) of a received command into its
        /// command type; of the versions defined for it, the highest whose fixed fields the payload
        /// holds. Fields the payload does not reach stay unset. Null for a command without type.
        /// </summary>
        public static CommandBase Parse(byte commandClassKey, byte commandKey, byte[] payload)
        {
            List<Type> candidates;
            if (!CommandTypes.TryGetValue((commandClassKey << 8) | commandKey, out candidates))
                return null;
            payload = payload ?? new byte[0];
            Type type = candidates.FirstOrDefault(t => MinLength(t) <= payload.Length) ?? candidates.Last();
            object command = Activator.CreateInstance(type);
            int index = 0;
            Read(command, payload, ref index, payload.Length);
            return (CommandBase)command;
        }

        private static Dictionary<int, List<Type>> CommandTypes
        {
            get
            {
                if (mCommandTypes == null)
                {
                    Dictionary<int, List<Type>> types = new Dictionary<int, List<Type>>();
                    foreach (Type type in typeof(CommandBase).Assembly.GetTypes())
                    {
                        if (!type.IsSubclassOf(typeof(CommandBase)) || type.DeclaringType == null)
                            continue;
                        int key = (ConstOf(type.DeclaringType, "ID") << 8) | ConstOf(type, "ID");
                        if (!types.ContainsKey(key))
                            types[key] = new List<Type>();
                        types[key].Add(type);
                    }
                    foreach (List<Type> list in types.Values)
                        list.Sort((a, b) => Version(b).CompareTo(Version(a)));
                    mCommandTypes = types;
                }
                return mCommandTypes;
            }
        }

        private static byte Version(Type commandType)
        {
            FieldInfo version = commandType.DeclaringType.GetField("VERSION");
            return version == null ? (byte)1 : (byte)version.GetRawConstantValue();
        }

        private static byte ConstOf(Type type, string name)
        {
            return (byte)type.GetField(name).GetRawConstantValue();
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken);
        }

        /// <summary>Byte count of a field of fixed width, 0 for one whose width depends on the payload.</summary>
        private static int FixedLength(FieldInfo field)
        {
            if (field.FieldType == typeof(byte) || (field.FieldType.IsValueType && !field.FieldType.IsPrimitive))
                return 1;
            SizeAttribute size = (SizeAttribute)Attribute.GetCustomAttribute(field, typeof(SizeAttribute));
            return field.FieldType == typeof(byte[]) && size != null ? size.Size : 0;
        }

        private static int MinLength(Type type)
        {
            return Fields(type).Sum(f => FixedLength(f));
        }

        private static void Write(object value, List<byte> frame)
        {
            foreach (FieldInfo field in Fields(value.GetType()))
            {
                object fieldValue = field.GetValue(value);
                if (fieldValue == null)
                    continue;
                if (field.FieldType == typeof(byte))
                    frame.Add((byte)fieldValue);
                else if (fieldValue is IEnumerable<byte>)
                    frame.AddRange((IEnumerable<byte>)fieldValue);
                else if (field.FieldType.IsValueType)
                {
                    byte properties = 0;
                    foreach (FieldInfo bitField in Fields(field.FieldType))
                    {
                        byte mask = ((MaskAttribute)Attribute.GetCustomAttribute(bitField, typeof(MaskAttribute))).Mask;
                        properties |= (byte)(((byte)bitField.GetValue(fieldValue) << Shift(mask)) & mask);
                    }
                    frame.Add(properties);
                }
                else
                {
                    foreach (object group in (IEnumerable)fieldValue)
                        Write(group, frame);
                }
            }
        }

        private static void Read(object target, byte[] payload, ref int index, int end)
        {
            List<FieldInfo> fields = Fields(target.GetType()).ToList();
            for (int i = 0; i < fields.Count; i++)
            {
                FieldInfo field = fields[i];
                int length = FixedLength(field);
                if (length == 0 && (field.FieldType == typeof(byte[]) || field.FieldType == typeof(IList<byte>)))
                    length = Math.Max(0, end - index - fields.Skip(i + 1).Sum(f => FixedLength(f)));
                if (field.FieldType == typeof(byte))
                {
                    if (index + 1 > end) return;
                    field.SetValue(target, payload[index++]);
                }
                else if (field.FieldType == typeof(byte[]) || field.FieldType == typeof(IList<byte>))
                {
                    if (index + length > end) return;
                    byte[] bytes = new byte[length];
                    Array.Copy(payload, index, bytes, 0, length);
                    index += length;
                    field.SetValue(target, field.FieldType == typeof(byte[]) ? (object)bytes : new List<byte>(bytes));
                }
                else if (field.FieldType.IsValueType)
                {
                    if (index + 1 > end) return;
                    byte properties = payload[index++];
                    object structValue = Activator.CreateInstance(field.FieldType);
                    foreach (FieldInfo bitField in Fields(field.FieldType))
                    {
                        byte mask = ((MaskAttribute)Attribute.GetCustomAttribute(bitField, typeof(MaskAttribute))).Mask;
                        bitField.SetValue(structValue, (byte)((properties & mask) >> Shift(mask)));
                    }
                    field.SetValue(target, structValue);
                }
                else
                {
                    CountAttribute count = (CountAttribute)Attribute.GetCustomAttribute(field, typeof(CountAttribute));
                    Type groupType = field.FieldType.GetGenericArguments()[0];
                    IList groups = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(groupType));
                    byte groupCount = (byte)target.GetType().GetField(count.Field).GetValue(target);
                    for (int g = 0; g < groupCount && index < end; g++)
                    {
                        object group = Activator.CreateInstance(groupType);
                        Read(group, payload, ref index, end);
                        groups.Add(group);
                    }
                    field.SetValue(target, groups);
                }
            }
        }

        private static int Shift(byte mask)
        {
            int shift = 0;
            while (mask != 0 && (mask & (1 << shift)) == 0)
                shift++;
            return shift;
        }
    }
}
