/*
 * Turns a command payload into a list of ParameterValue objects, one per parameter or variant
 * group, using the definitions of a command. The PayloadValues constructor gathers the fixed
 * parameters and then the variant groups into one list, and ParsePayload walks that list while
 * keeping a running start index. For each entry it sets the type, then the length, then copies the
 * bytes. Open-length fields end at the next marker byte, or else leave room for the fixed-length
 * parameters at the end of the list, whose total is computed once up front. Groups are parsed
 * again, recursively, over their own bytes. ParameterValue then renders each result as text,
 * either as a string or hex form that is cached on first read, or as display lines that depend on
 * the parameter type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pridevex.Framework;

namespace Pridevex.ZWave
{
    /// <summary>
    /// One decoded parameter or variant group of a received command. It keeps its definition, the
    /// full payload, its slice (StartIndex and ByteLength) and the bytes copied from that slice.
    /// </summary>
    public class ParameterValue
    {
        /// <summary>
        /// Holds either a ParameterBase or a VariantGroup. ToStringArray casts it to the definition
        /// class that matches ParameterType, so the definition and the type must agree or the cast
        /// throws InvalidCastException.
        /// </summary>
        private object mParameterDefinition;
        /// <summary>
        /// The array that StartIndex refers to. That is the whole payload for top-level values and
        /// the group's own bytes for inner values. Only the MULTI_ARRAY case of ToStringArray reads
        /// it.
        /// </summary>
        private byte[] mPayload;

        /// <summary>
        /// Starts false and is set only by GetParameterValue, or through the setter. Every text
        /// form falls back to "N/A" while it is false.
        /// </summary>
        private bool mHasValidValue = false;
        /// <summary>
        /// The two text caches below use null to mean "not built yet". Once built, they are never
        /// cleared.
        /// </summary>
        private string mStringValue;
        private string mHexValue;
        private string mNumericValue;
        private long mNumberValue;
        /// <summary>
        /// Holds exactly ByteLength bytes copied from the payload slice. It stays null when the
        /// length came out as 0.
        /// </summary>
        private byte[] mValue;

        private string mText;
        /// <summary>
        /// Stored as a byte, so no single parameter can be longer than 255 bytes.
        /// </summary>
        private byte mByteLength;

        private ParamTypes mParameterType;

        /// <summary>
        /// Starts as an empty list, so values that are not groups return an empty list rather than
        /// null. ParsePayload replaces it only for variant groups.
        /// </summary>
        private List<ParameterValue> mInnerParameterValues = new List<ParameterValue>();

        /// <summary>
        /// Offset into Payload. For values inside a group it is relative to the group's bytes, not
        /// to the full payload.
        /// </summary>
        private byte mStartIndex;

        /// <summary>
        /// Position of the definition in the list that was parsed, counting fixed parameters and
        /// groups together. FindIndexOfNextMarker starts its search for marker definitions at this
        /// position.
        /// </summary>
        private byte mOrderNo;

        public object ParameterDefinition
        {
            get { return this.mParameterDefinition; }
            set { this.mParameterDefinition = value; }
        }

        public byte[] Payload
        {
            get { return this.mPayload; }
            set { this.mPayload = value; }
        }

        public bool HasValidValue
        {
            get { return this.mHasValidValue; }
            set { this.mHasValidValue = value; }
        }

        /// <summary>
        /// Each payload byte is mapped to one char, so bytes 0x80 to 0xFF come out as Latin-1
        /// characters. The result is cached on first read, and setting Value afterwards does not
        /// refresh it.
        /// </summary>
        public string StringValue
        {
            get
            {
                // Only the first read builds the string. Later reads return the cached text even
                // if HasValidValue or Value has changed since.
                if (this.mStringValue == null)
                {
                    // An invalid value caches "N/A" as well, so making it valid later still
                    // returns "N/A".
                    if (this.HasValidValue)
                    {
                        StringBuilder sbValue = new StringBuilder();
                        for (int i = 0; i < this.mValue.Length; i++)
                        {
                            // Casting a byte to char keeps its numeric value, so control bytes
                            // such as 0x00 go into the string unchanged.
                            sbValue.Append(char.ToString((char)this.mValue[i]));
                        }
                        this.mStringValue = sbValue.ToString();
                    }
                    else
                    {
                        this.mStringValue = "N/A";
                    }
                }
                return this.mStringValue;
            }
        }

        /// <summary>
        /// Bytes are written as upper-case pairs separated by spaces, for example { 0x0A, 0xFF }
        /// gives "0A FF". The result is cached like StringValue.
        /// </summary>
        public string HexValue
        {
            get
            {
                // Cached on first read, so it has the same staleness as StringValue.
                if (this.mHexValue == null)
                {
                    if (this.HasValidValue)
                    {
                        StringBuilder sbValue = new StringBuilder();
                        for (int i = 0; i < this.mValue.Length; i++)
                        {
                            // The space goes before every byte except the first, so there is no
                            // trailing space. An empty Value gives an empty string.
                            if (i != 0)
                            {
                                sbValue.Append(" ");
                            }
                            sbValue.Append(this.mValue[i].ToString("X2"));
                        }
                        this.mHexValue = sbValue.ToString();
                    }
                    else
                    {
                        this.mHexValue = "N/A";
                    }
                }
                return this.mHexValue;
            }
        }

        public String NumericValue
        {
            get { return this.mNumericValue; }
            set { this.mNumericValue = value; }
        }

        public long NumberValue
        {
            get { return this.mNumberValue; }
            set { this.mNumberValue = value; }
        }

        public byte[] Value
        {
            get { return this.mValue; }
            set { this.mValue = value; }
        }

        public string Text
        {
            get { return this.mText; }
            set { this.mText = value; }
        }

        public byte ByteLength
        {
            get { return this.mByteLength; }
            set { this.mByteLength = value; }
        }

        public ParamTypes ParameterType
        {
            get { return this.mParameterType; }
            set { this.mParameterType = value; }
        }

        public List<ParameterValue> InnerParameterValues
        {
            get { return this.mInnerParameterValues; }
            set { this.mInnerParameterValues = value; }
        }

        public byte StartIndex
        {
            get { return this.mStartIndex; }
            set { this.mStartIndex = value; }
        }

        public byte OrderNo
        {
            get { return this.mOrderNo; }
            set { this.mOrderNo = value; }
        }

        /// <summary>
        /// Produces display lines: a "Text: hex" line first, then extra lines for bitmasks, bit
        /// fields, flags and enums. An invalid value gives a single "Text: N/A" line.
        /// </summary>
        public List<String> ToStringArray()
        {
            List<String> stringValues = new List<string>();
            // Every valid case writes a line of the form "Text: hex" or a named equivalent first.
            // Some types then add detail lines.
            if (this.HasValidValue)
            {
                switch (this.ParameterType)
                {
                    case ParamTypes.BYTE:
                        {
                            {
                                // This cast is the only check here that the definition is a
                                // ParameterByte. A definition of another type throws.
                                CommandClasses.Command.ParameterByte param = (CommandClasses.Command.ParameterByte)this.ParameterDefinition;
                                stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                        }
                        break;

                    // Multi-byte numbers are shown as raw hex in payload order, with no conversion
                    // to a number.
                    case ParamTypes.WORD:
                    case ParamTypes.DWORD:
                    case ParamTypes.BIT_24:
                        {
                            stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                        }
                        break;

                    case ParamTypes.ARRAY:
                        stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                        break;

                    case ParamTypes.BITMASK:
                        {
                            stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            // Makes sure ", " is written only between node numbers, never before
                            // the first one.
                            bool bAddedComma = false;
                            StringBuilder sbNodes = new StringBuilder();
                            sbNodes.Append("nodes: ");
                            // Bytes are read in order and bits from least significant upward, so
                            // byte 0 bit 0 is listed first.
                            for (int j = 0; j < Value.Length; j++)
                            {
                                byte nValue = Value[j];
                                // A zero byte has no set bits, so all eight node numbers it covers
                                // are skipped.
                                if (nValue != 0)
                                {
                                    int nMask = 0x01;
                                    // This offset is constant. It exists only to make the node
                                    // numbering start at 1 instead of 0.
                                    int nDisplaidBit = 1;
                                    for (int i = 0; i < 8; i++)
                                    {
                                        if ((nMask & nValue) != 0)
                                        {
                                            if (bAddedComma)
                                            {
                                                sbNodes.Append(", ");
                                            }
                                            // Node numbers are 1-based. Bit i of byte j stands for
                                            // node j*8+i+1, so bit 2 of byte 1 is node 011. The
                                            // byte cast wraps for masks longer than 31 bytes.
                                            byte sample = (byte)(j * 8 + i + nDisplaidBit);
                                            // Padded to three digits. For example, Value { 0x05 }
                                            // sets bits 0 and 2 of byte 0 and gives "nodes: 001,
                                            // 003".
                                            sbNodes.Append(sample.ToString("000"));
                                            bAddedComma = true;
                                        }
                                        nMask = nMask << 1;
                                    }
                                }
                            }
                            // The nodes line is added even when no bit is set, and then it reads
                            // just "nodes: ".
                            stringValues.Add(sbNodes.ToString());
                        }
                        break;

                    case ParamTypes.STRUCT_BYTE:
                        {
                            // Only Value[0] is decoded here, which matches the fixed length of 1
                            // that GetParameterLength gives STRUCT_BYTE.
                            CommandClasses.Command.ParameterStructByte staticByteParam = (CommandClasses.Command.ParameterStructByte)this.ParameterDefinition;

                            string strText = this.Text;
                            // A struct byte with no name still gets a readable heading line.
                            if (String.IsNullOrEmpty(strText))
                            {
                                strText = "Bit Structure";
                            }

                            stringValues.Add(string.Format("{0}: {1}", strText, this.HexValue));

                            // Bit fields, bit flags and enum fields are each optional. Each one
                            // present adds a line per entry, in list order.
                            if (staticByteParam.BitFields != null)
                            {
                                foreach (CommandClasses.Command.BitField field in staticByteParam.BitFields)
                                {
                                    // The field is isolated with its mask and then shifted down.
                                    // For example, value 0x5C with mask 0x38 and shifter 3 gives
                                    // 0x03.
                                    string strValue = ((this.Value[0] & field.FieldMask) >> field.Shifter).ToString("X2");
                                    stringValues.Add(string.Format("{0}: {1}", field.FieldName, strValue));
                                }
                            }

                            if (staticByteParam.BitFlags != null)
                            {
                                foreach (CommandClasses.Command.BitFlag flag in staticByteParam.BitFlags)
                                {
                                    // A flag reads True when any bit of its mask is set. For
                                    // example, mask 0x06 on value 0x02 gives True.
                                    if ((this.Value[0] & flag.FlagMask) != 0)
                                    {
                                        stringValues.Add(string.Format("{0}: {1}", flag.FlagName, "True"));
                                    }
                                    else
                                    {
                                        stringValues.Add(string.Format("{0}: {1}", flag.FlagName, "False"));
                                    }
                                }
                            }

                            if (staticByteParam.FieldEnums != null)
                            {
                                foreach (CommandClasses.Command.FieldEnum enumField in staticByteParam.FieldEnums)
                                {
                                    byte nValue = (byte)((this.Value[0] & enumField.FieldMask) >> enumField.Shifter);
                                    // The field value is used directly as an index into Values, so
                                    // Values must cover every value the mask can yield. A null
                                    // entry falls back to hex.
                                    if (enumField.Values[nValue] != null)
                                    {
                                        stringValues.Add(string.Format("{0}: {1}", enumField.FieldName, enumField.Values[nValue]));
                                    }
                                    else
                                    {
                                        stringValues.Add(string.Format("{0}: {1}", enumField.FieldName, nValue.ToString("X2")));
                                    }
                                }
                            }
                        }
                        break;

                    case ParamTypes.ENUM_ARRAY:
                        {
                            // ENUM_ARRAY writes the heading line and then one extra line per byte,
                            // with either the matching name or the byte in hex. EnumValues is read
                            // here without a null check.
                            CommandClasses.Command.ParameterEnumArray staticByteParam = (CommandClasses.Command.ParameterEnumArray)this.ParameterDefinition;
                            stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            // For example, Value { 0x01, 0x7F } with only key 0x01 defined gives
                            // the heading "Text: 01 7F", then that key's name, then "7F".
                            foreach (byte nValue in this.Value)
                            {
                                bool bFound = false;
                                foreach (CommandClasses.Command.EnumValue value in staticByteParam.EnumValues)
                                {
                                    // The first matching key wins, so later entries with the same
                                    // key are never shown.
                                    if (value.Key == nValue)
                                    {
                                        bFound = true;
                                        stringValues.Add(string.Format("{0}", value.Name));
                                        break;
                                    }
                                }

                                if (!bFound)
                                {
                                    stringValues.Add(string.Format("{0}", nValue.ToString("X2")));
                                }
                            }
                        }
                        break;

                    case ParamTypes.ENUM:
                        {
                            // Unlike the other types, ENUM writes a single line that replaces the
                            // hex with the name when one matches.
                            CommandClasses.Command.ParameterEnum staticByteParam = (CommandClasses.Command.ParameterEnum)this.ParameterDefinition;
                            bool bFound = false;
                            if (staticByteParam.EnumValues != null)
                            {
                                foreach (CommandClasses.Command.EnumValue value in staticByteParam.EnumValues)
                                {
                                    // Only the first byte is compared, because GetParameterLength
                                    // gives ENUM a length of 1.
                                    if (value.Key == this.Value[0])
                                    {
                                        bFound = true;
                                        stringValues.Add(string.Format("{0}: {1}", this.Text, value.Name));
                                        break;
                                    }
                                }
                            }

                            // Reached both when no key matches and when EnumValues is null. Either
                            // way the line falls back to hex.
                            if (!bFound)
                            {
                                stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                        }
                        break;

                    case ParamTypes.MULTI_ARRAY:
                        {
                            CommandClasses.Command.ParameterMultiArray staticByteParam = (CommandClasses.Command.ParameterMultiArray)this.ParameterDefinition;
                            bool bFound = false;
                            // The byte at ParamStart picks which descriptor table applies. A flag
                            // matches only when its Key equals that byte plus one and its FlagMask
                            // equals this value.
                            if (staticByteParam.BitFlags != null && Payload != null && staticByteParam.ParamDescLoc.ParamStart < Payload.Length)
                            {
                                // ParamStart is an absolute position in Payload, not an offset
                                // from this parameter. For example, if that byte is 2 and this
                                // value is 0x04, only a flag with Key 3 and FlagMask 0x04 matches.
                                byte nIndex = Payload[staticByteParam.ParamDescLoc.ParamStart];
                                foreach (CommandClasses.Command.BitFlag flag in staticByteParam.BitFlags)
                                {
                                    if (flag.FlagMask == this.Value[0] && flag.Key == (nIndex + 1))
                                    {
                                        bFound = true;
                                        stringValues.Add(string.Format("{0}: {1}", this.Text, flag.FlagName));
                                        break;
                                    }
                                }
                            }

                            if (!bFound)
                            {
                                stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                        }
                        break;

                    case ParamTypes.CONST:
                        {
                            // CONST matches the byte against each constant's FlagMask as a whole
                            // value, not as a bit test, and the first match wins.
                            CommandClasses.Command.ParameterConst staticByteParam = (CommandClasses.Command.ParameterConst)this.ParameterDefinition;
                            bool bFound = false;
                            if (staticByteParam.ConstantValues != null)
                            {
                                foreach (CommandClasses.Command.ConstantValue constValue in staticByteParam.ConstantValues)
                                {
                                    if (constValue.FlagMask == this.Value[0])
                                    {
                                        bFound = true;
                                        stringValues.Add(string.Format("{0}: {1}", this.Text, constValue.FlagName));
                                        break;
                                    }
                                }
                            }

                            if (!bFound)
                            {
                                stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                        }
                        break;

                    // Variant bytes have no further decoding, even though their length came from
                    // another payload byte.
                    case ParamTypes.VARIANT:
                        stringValues.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                        break;

                    case ParamTypes.MARKER:
                        // Text is ignored here. Markers always display with a fixed "Marker"
                        // label.
                        stringValues.Add(string.Format("Marker: {0}", this.HexValue));
                        break;

                    // VARIANT_GROUP lands here, so a valid group produces no lines from this
                    // method. Its decoded parts are in InnerParameterValues.
                    default:
                        break;
                }
            }
            else
            {
                // An invalid value gives this single line whatever its type, and Text may be null
                // for groups.
                stringValues.Add(string.Format("{0}: {1}", this.Text, "N/A"));
            }
            

            return stringValues;
        }
    }

    /// <summary>
    /// The numbers must match the TypeHashcode values of the definitions, because GetParameterType
    /// and both length switches cast TypeHashcode straight to this enum. Only GetVariantGroupType
    /// assigns VARIANT_GROUP.
    /// </summary>
    public enum ParamTypes
    {
        BYTE = 1,
        WORD = 2,
        DWORD = 3,
        BIT_24 = 4,
        ARRAY = 5,
        BITMASK = 6,
        STRUCT_BYTE = 7,
        ENUM = 8,
        ENUM_ARRAY = 9,
        MULTI_ARRAY = 10,
        CONST = 11,
        VARIANT = 12,
        VARIANT_GROUP = 13,
        MARKER = 14,
    }

    /// <summary>
    /// Decoded view of one command payload. Fixed parameters come first, followed by variant
    /// groups, in definition order.
    /// </summary>
    public class PayloadValues
    {
        /// <summary>
        /// Built once by the constructor and exposed only through a read-only property.
        /// </summary>
        private List<ParameterValue> mParametersValues;
        /// <summary>
        /// The constructor does not fill in this field or the command class fields below. They keep
        /// their default values until a caller sets them.
        /// </summary>
        private byte mCommandKey;
        private string mCommandCaption;
        private string mCommandName;

        private byte mCmdClassKey;
        private string mCmdClassCaption;
        private string mCmdClassName;

        /// <summary>
        /// Variant groups are appended after all plain parameters. Parsing therefore assumes groups
        /// follow the fixed fields in the payload.
        /// </summary>
        public PayloadValues(CommandClasses.CommandClass cmdClass, CommandClasses.Command cmd, byte[] payload)
        {
            // Typed as object so that parameters and groups share one index space. OrderNo and
            // FindIndexOfNextMarker both rely on that shared indexing.
            List<object> parameters = new List<object>();

            // A null Parameters or VariantGroups list is treated as empty. With both null, the
            // result is an empty list.
            if (cmd.Parameters != null)
            {
                foreach (CommandClasses.Command.ParameterBase parameter in cmd.Parameters)
                {
                    parameters.Add(parameter);
                }
            }

            if (cmd.VariantGroups != null)
            {
                foreach (CommandClasses.Command.VariantGroup vGroup in cmd.VariantGroups)
                {
                    parameters.Add(vGroup);
                }
            }

            // The whole payload is parsed here, in the constructor. Nothing re-parses it later.
            this.mParametersValues = this.ParsePayload(parameters, payload);
        }

        /// <summary>
        /// Sums the lengths of the trailing parameters, walking backwards, until it reaches a
        /// variant group or a parameter whose length is unknown (0). The total is the byte count
        /// reserved at the end of the payload for open-length fields.
        /// </summary>
        private byte CalculateLastFixedLengthParametersSize(List<object> list, byte[] payload)
        {
            byte nLenTail = 0;

            // Walks from the last entry toward the first, so only an unbroken run of known-length
            // parameters at the end is counted. For example, [BYTE, open ARRAY, WORD, BYTE] gives
            // 2 + 1 = 3, and the walk stops at the array.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Anything before a variant group is not treated as a trailing parameter. A list
                // that ends with a group therefore reserves 0 bytes.
                if (list[i] is CommandClasses.Command.VariantGroup)
                {
                    break;
                }

                CommandClasses.Command.ParameterBase parameter = (CommandClasses.Command.ParameterBase)list[i];

                // Lengths of bitmasks and variants may come from the payload itself, so the tail
                // depends on the actual bytes and not only on the definitions.
                byte len = GetParameterLengthInternal(parameter, payload);
                if (len != 0)
                {
                    // The byte sum wraps above 255.
                    nLenTail += len;
                }
                else
                {
                    break;
                }
            }

            return nLenTail;
        }

        /// <summary>
        /// This mirrors GetParameterLength without the open-length fallback. A result of 0 means
        /// the length depends on the payload position, so it cannot count toward the tail.
        /// </summary>
        private byte GetParameterLengthInternal(CommandClasses.Command.ParameterBase param, byte[] payload)
        {
            byte len = 0;
            // TypeHashcode values outside the enum fall to the default case and count as unknown
            // length.
            switch ((ParamTypes)param.TypeHashcode)
            {
                case ParamTypes.BYTE:
                    len = 1;
                    break;
                case ParamTypes.WORD:
                    len = 2;
                    break;
                case ParamTypes.DWORD:
                    len = 4;
                    break;
                case ParamTypes.BIT_24:
                    len = 3;
                    break;
                case ParamTypes.ARRAY:
                    CommandClasses.Command.ParameterArray parArray = (CommandClasses.Command.ParameterArray)param;
                    // The array's declared length goes through Tools.GetByte before it is compared
                    // with the 0xFF open-length value.
                    byte arrayLen = Tools.GetByte(parArray.Array.Length);
                    // A length of 0xFF marks an open-length array; it is left at 0 here.
                    if (arrayLen != 0xFF)
                        len = arrayLen;
                    break;
                case ParamTypes.BITMASK:
                    CommandClasses.Command.ParameterBitmask parBitmask = (CommandClasses.Command.ParameterBitmask)param;
                    byte bitmaskOffset = Tools.GetByte(parBitmask.Bitmask.ParamOffset);
                    // An offset of 0xFF means no length byte is defined. An offset past the end of
                    // the payload also leaves len at 0, which ends the tail walk.
                    if (bitmaskOffset != 0xFF && bitmaskOffset < payload.Length)
                    {
                        byte data = payload[bitmaskOffset];
                        byte maskLen = Tools.GetByte(parBitmask.Bitmask.LengthMask);
                        byte offsetLen = Tools.GetByte(parBitmask.Bitmask.LengthOffset);
                        // The length is read from a payload byte. For example, data 0x25 with mask
                        // 0x1F and offset 0 gives 5 bytes.
                        len = (byte)((data & maskLen) >> offsetLen);
                    }
                    break;
                case ParamTypes.STRUCT_BYTE:
                    len = 1;
                    break;
                case ParamTypes.ENUM:
                    len = 1;
                    break;
                case ParamTypes.MULTI_ARRAY:
                    len = 1;
                    break;
                case ParamTypes.CONST:
                    len = 1;
                    break;
                case ParamTypes.VARIANT:
                    CommandClasses.Command.ParameterVariant parVariant = (CommandClasses.Command.ParameterVariant)param;
                    // Same rule as BITMASK, but the offset, mask and shift are read as plain
                    // fields without Tools.GetByte.
                    if (parVariant.VariantValue.ParamOffset != 0xFF && parVariant.VariantValue.ParamOffset < payload.Length)
                    {
                        byte data = payload[parVariant.VariantValue.ParamOffset];
                        byte maskLen = parVariant.VariantValue.SizeMask;
                        byte offsetLen = parVariant.VariantValue.SizeOffset;
                        len = (byte)((data & maskLen) >> offsetLen);
                    }
                    break;
                case ParamTypes.MARKER:
                    len = 1;
                    break;
                // ENUM_ARRAY and VARIANT_GROUP both land here. They give 0, so the tail walk stops
                // at them.
                default:
                    break;
            }

            return len;
        }

        /// <summary>
        /// Assigns each parameter a start index equal to the running sum of the earlier lengths.
        /// Once a byte length goes wrong, every later parameter is misaligned. Because indices are
        /// bytes, payloads above 255 bytes wrap.
        /// </summary>
        private List<ParameterValue> ParsePayload(List<object> parameters, byte[] payload)
        {
            // Computed once for this list and passed to every open-length field in it. Nested
            // group lists compute their own tail from their own bytes.
            byte TailWithFixedLengthParameterSize = this.CalculateLastFixedLengthParametersSize(parameters, payload);

            List<ParameterValue> parameterValues = new List<ParameterValue>();

            // Byte-sized running offset. It is also the reason payloads longer than 255 bytes
            // wrap.
            byte nStartIndex = 0;
            // OrderNo must equal the parameter's index in this list, because FindIndexOfNextMarker
            // scans forward from it.
            byte orderNo = 0; //instead of using indexOf 
            foreach (object parameter in parameters)
            {
                ParameterValue param = new ParameterValue();
                param.ParameterDefinition = parameter;
                // Every value at this level shares the same array reference, and StartIndex is
                // relative to it.
                param.Payload = payload;
                param.StartIndex = nStartIndex;
                param.OrderNo = orderNo;
                // Goes up by one for groups too, so OrderNo keeps matching the index in the
                // parameters list.
                orderNo += 1;

                if (parameter is CommandClasses.Command.ParameterBase)
                {
                    CommandClasses.Command.ParameterBase p = (CommandClasses.Command.ParameterBase)parameter;
                    // Only plain parameters get a Text. Group entries keep a null Text.
                    param.Text = p.Name;
                    // The order matters. GetParameterLength can depend on StartIndex, and
                    // GetParameterValue needs ByteLength to be set before it copies bytes.
                    this.GetParameterType(ref param, p, payload);
                    this.GetParameterLength(ref param, p, payload, TailWithFixedLengthParameterSize, parameters);
                    this.GetParameterValue(ref param, payload);
                }
                else if (parameter is CommandClasses.Command.VariantGroup)
                {
                    CommandClasses.Command.VariantGroup p = (CommandClasses.Command.VariantGroup)parameter;

                    // A group's length always comes from CalculateVariantLength. It runs to the
                    // next marker, or else up to the reserved tail.
                    this.GetVariantGroupType(ref param, p, payload);
                    this.GetVariantGroupLength(ref param, p, payload, TailWithFixedLengthParameterSize, parameters);
                    this.GetParameterValue(ref param, payload);

                    List<object> innerParameters = new List<object>();
                    // The group's definitions are copied into an object list so that the recursive
                    // call sees the same shape as the top-level list, with OrderNo starting again
                    // at 0.
                    foreach (Object o in p.Parameters)
                    {
                        innerParameters.Add(o);
                    }

                    // The inner parameters of a group are parsed against the group's own bytes, so
                    // their start indices are relative to the group. A group with no value parses
                    // against an empty array.
                    param.InnerParameterValues = this.ParsePayload(innerParameters, param.Value ?? new byte[0]);
                }

                // Values are added in definition order, including those with zero length, so the
                // list has one entry per definition.
                parameterValues.Add(param);

                // A zero length leaves the next parameter at the same start index.
                nStartIndex += param.ByteLength;
            }

            return parameterValues;
        }

        private void GetVariantGroupType(ref ParameterValue pValue, CommandClasses.Command.VariantGroup vgroup, byte[] payload)
        {
            // The group definition and the payload are not inspected. Every group gets the same
            // type.
            pValue.ParameterType = ParamTypes.VARIANT_GROUP;
        }

        private void GetVariantGroupLength(ref ParameterValue pValue, CommandClasses.Command.VariantGroup vgroup, byte[] payload, byte tailWithFixedLengthParametersSize,  List<object> parameters)
        {
            // For example, a 12-byte payload with the group at start 4, no marker and a tail of 0
            // gives a group length of 8.
            pValue.ByteLength = this.CalculateVariantLength(pValue, payload, tailWithFixedLengthParametersSize, parameters);
        }

        /// <summary>
        /// A length of 0 marks the value invalid. Bytes that lie past the end of the payload stay 0
        /// but are still reported as valid.
        /// </summary>
        private void GetParameterValue(ref ParameterValue pValue, byte[] payload)
        {
            // Value stays null in this case. The text properties check HasValidValue before they
            // touch Value.
            if (pValue.ByteLength == 0)
            {
                pValue.HasValidValue = false;
                return;
            }

            // A new array starts zeroed, which is why unread bytes past the payload end come out
            // as 0.
            pValue.Value = new byte[pValue.ByteLength];

            try
            {
                for (int i = 0; i < pValue.ByteLength; i++)
                {
                    // Checks the bounds byte by byte. For example, a 5-byte payload, start 3 and
                    // length 4 copies bytes 3 and 4 and leaves the last two at 0.
                    if (payload.Length > i + pValue.StartIndex)
                    {
                        pValue.Value[i] = payload[i + pValue.StartIndex];
                    }
                }

                pValue.HasValidValue = true;
            }
            catch (Exception)
            {
                // Any exception during the copy marks the value invalid. The partly filled Value
                // array is kept.
                pValue.HasValidValue = false;
            }
        }

        private void GetParameterType(ref ParameterValue pValue, CommandClasses.Command.ParameterBase param, byte[] payload)
        {
            // The definition's TypeHashcode is taken without checking that it is a defined enum
            // value.
            pValue.ParameterType = (ParamTypes)param.TypeHashcode;
        }

        /// <summary>
        /// Fixed types get their size. Types whose length is open or sits in another byte either
        /// read that byte or fall back to CalculateVariantLength. A length byte at an offset past
        /// the payload leaves ByteLength at 0.
        /// </summary>
        private void GetParameterLength(ref ParameterValue pValue, CommandClasses.Command.ParameterBase param, byte[] payload, byte tailWithFixedLengthParametersSize, List<object> parameters)
        {
            // This must stay in step with GetParameterLengthInternal for the fixed types, or the
            // reserved tail will not match the lengths actually used.
            switch ((ParamTypes)param.TypeHashcode)
            {
                case ParamTypes.BYTE:
                    pValue.ByteLength = 1;
                    break;
                case ParamTypes.WORD:
                    pValue.ByteLength = 2;
                    break;
                case ParamTypes.DWORD:
                    pValue.ByteLength = 4;
                    break;
                case ParamTypes.BIT_24:
                    pValue.ByteLength = 3;
                    break;
                case ParamTypes.ARRAY:
                    CommandClasses.Command.ParameterArray parArray = (CommandClasses.Command.ParameterArray)param;
                    byte arrayLen = Tools.GetByte(parArray.Array.Length);
                    // A declared length of 0 is used as is. It gives a zero-length, invalid value
                    // and no gap in the indices.
                    if (arrayLen != 0xFF)
                        pValue.ByteLength = arrayLen;
                    else
                        pValue.ByteLength = this.CalculateVariantLength(pValue, payload, tailWithFixedLengthParametersSize, parameters);
                    break;
                case ParamTypes.BITMASK:
                    CommandClasses.Command.ParameterBitmask parBitmask = (CommandClasses.Command.ParameterBitmask)param;
                    byte bitmaskOffset = Tools.GetByte(parBitmask.Bitmask.ParamOffset);
                    if (bitmaskOffset != 0xFF)
                    {
                        // When the length byte lies past the end of the payload, ByteLength keeps
                        // its default of 0 and the value becomes invalid.
                        if (bitmaskOffset < payload.Length)
                        {
                            byte data = payload[bitmaskOffset];
                            byte maskLen = Tools.GetByte(parBitmask.Bitmask.LengthMask);
                            byte offsetLen = Tools.GetByte(parBitmask.Bitmask.LengthOffset);
                            pValue.ByteLength = (byte)((data & maskLen) >> offsetLen);
                        }
                    }
                    else
                        pValue.ByteLength = this.CalculateVariantLength(pValue, payload, tailWithFixedLengthParametersSize, parameters);
                    break;
                case ParamTypes.STRUCT_BYTE:
                    pValue.ByteLength = 1;
                    break;
                case ParamTypes.ENUM:
                    pValue.ByteLength = 1;
                    break;
                case ParamTypes.ENUM_ARRAY:
                    // ENUM_ARRAY has no declared length and is always sized from the marker or the
                    // tail.
                    pValue.ByteLength = this.CalculateVariantLength(pValue, payload, tailWithFixedLengthParametersSize, parameters);
                    break;
                case ParamTypes.MULTI_ARRAY:
                    pValue.ByteLength = 1;
                    break;
                case ParamTypes.CONST:
                    pValue.ByteLength = 1;
                    break;
                case ParamTypes.VARIANT:
                    CommandClasses.Command.ParameterVariant parVariant = (CommandClasses.Command.ParameterVariant)param;
                    if (parVariant.VariantValue.ParamOffset != 0xFF)
                    {
                        if (parVariant.VariantValue.ParamOffset < payload.Length)
                        {
                            byte data = payload[parVariant.VariantValue.ParamOffset];
                            byte maskLen = parVariant.VariantValue.SizeMask;
                            byte offsetLen = parVariant.VariantValue.SizeOffset;
                            // For example, data 0x34 with mask 0xF0 and offset 4 gives a length of
                            // 3.
                            pValue.ByteLength = (byte)((data & maskLen) >> offsetLen);
                        }
                    }
                    else
                        pValue.ByteLength = this.CalculateVariantLength(pValue, payload, tailWithFixedLengthParametersSize, parameters);
                    break;
                case ParamTypes.MARKER:
                    pValue.ByteLength = 1;
                    break;
                // Unknown types get length 0. They are invalid, and the next parameter starts at
                // the same index.
                default:
                    break;
            }
        }

        /// <summary>
        /// The field runs up to the next marker byte if one is found. Otherwise it takes whatever
        /// the reserved tail leaves: for example, a 10-byte payload, start 3 and a 2-byte tail give
        /// 5. A negative or zero remainder gives 0.
        /// </summary>
        private byte CalculateVariantLength(ParameterValue pValue, byte[] payload, byte tailWithFixedLengthParametersSize, List<object> parameters)
        {
            byte len = 0;
            // A marker search that succeeds takes precedence over the tail calculation.
            byte indexOfNextMarker = this.FindIndexOfNextMarker(pValue, payload, parameters);
            // A marker found at index 0 looks the same as no marker, because 0 is used as the "not
            // found" value.
            if (indexOfNextMarker > 0)
            {
                // The marker byte itself is not included. For example, start 3 and a marker at 7
                // give 4, and the marker parameter that follows starts at 7. A marker right at
                // StartIndex gives 0.
                len = (byte)(indexOfNextMarker - pValue.StartIndex);
            }
            else
            {
                // Computed as an int so that a tail larger than what is left goes negative instead
                // of wrapping.
                int remaining = payload.Length - tailWithFixedLengthParametersSize - pValue.StartIndex;
                if (remaining > 0)
                {
                    // A remainder above 255 wraps in this cast.
                    len = (byte)remaining;
                }
            }

            return len;
        }

        /// <summary>
        /// Searches from this parameter onward for the first marker definition, then scans the
        /// payload from StartIndex for its byte. The default byte is 0xEF when the marker has no
        /// constant. Only a hit at a position above 0 stops the search.
        /// </summary>
        private byte FindIndexOfNextMarker(ParameterValue pValue, byte[] payload, List<object> parameters)
        {
            byte posOfMarker = 0;

            // The search starts at the parameter itself and skips group entries, so a marker
            // defined before this parameter is never considered.
            for (int j = pValue.OrderNo; j < parameters.Count; j++)
            {
                if (parameters[j] is CommandClasses.Command.ParameterBase)
                {
                    CommandClasses.Command.ParameterBase param = (CommandClasses.Command.ParameterBase)parameters[j];
                    // Only marker definitions cause a scan of the payload. All other entries are
                    // passed over.
                    if (param.TypeHashcode == (ushort)ParamTypes.MARKER)
                    {
                        CommandClasses.Command.ParameterMarker marker = (CommandClasses.Command.ParameterMarker)param;
                        byte markerValue = 0xEF;
                        if (marker.MarkerConstant != null)
                        {
                            // The marker constant's FlagMask is used as the byte value to look
                            // for.
                            markerValue = marker.MarkerConstant.FlagMask;
                        }

                        // The i <= byte.MaxValue bound keeps the position cast to byte from
                        // wrapping.
                        for (int i = pValue.StartIndex; i < payload.Length && i <= byte.MaxValue; i++)
                        {
                            // Only the first matching byte at or after StartIndex counts, even if
                            // the same value appears again later.
                            if (payload[i] == markerValue)
                            {
                                posOfMarker = (byte)i;
                                break;
                            }
                        }
                    }
                }

                // If this marker's byte was not found, the loop goes on to later marker
                // definitions and their own byte values.
                if (posOfMarker != 0)
                {
                    break;
                }
            }

            return posOfMarker;
        }

        #region Object properties

        public List<ParameterValue> ParametersValues
        {
            // Never null after construction, because ParsePayload always returns a list.
            get { return this.mParametersValues; }
        }

        public byte CommandKey
        {
            get { return this.mCommandKey; }
            set { this.mCommandKey = value; }
        }

        public string CommandCaption
        {
            get { return this.mCommandCaption; }
            set { this.mCommandCaption = value; }
        }

        public string CommandName
        {
            get { return this.mCommandName; }
            set { this.mCommandName = value; }
        }

        public byte CmdClassKey
        {
            get { return this.mCmdClassKey; }
            set { this.mCmdClassKey = value; }
        }

        public string CmdClassCaption
        {
            get { return this.mCmdClassCaption; }
            set { this.mCmdClassCaption = value; }
        }

        public string CmdClassName
        {
            get { return this.mCmdClassName; }
            set { this.mCmdClassName = value; }
        }

        #endregion Object properties
    }
}
