/*
 * Presents one entry of a ParameterWrapperCollection, picked by its index, as an editable property
 * in a property grid. Reads return the entry itself when it holds child values, its bytes as ASCII
 * text for ASCII parameters, or otherwise its raw byte list. Writes send text through the
 * converter chosen by parameter type, then pack the result into the entry's byte list according to
 * the definition's bit width, list size and size reference. Every member rereads
 * collection[index], so the descriptor follows whatever entry sits at that position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Pridevex.ZWave.Application;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Pridevex.Framework;

namespace Pridevex.ZWave.ZWaveHAL
{
    public class ParameterWrapperCollectionPropertyDescriptor : PropertyDescriptor
    {
        private ParameterWrapperCollection collection = null;
        private ASCIIEncoding ascii = new ASCIIEncoding();
        private int index = -1;

        public ParameterWrapperCollectionPropertyDescriptor(ParameterWrapperCollection coll, int idx) :
                base("#" + idx.ToString(), null) { collection = coll; index = idx; }

        public override bool CanResetValue(object component) { return true; }
        public override Type ComponentType { get { return collection.GetType(); } }
        /// <summary>
        /// Grouped entries are returned as the ParamValue object so the group editor receives it.
        /// Other entries come back as text or bytes, which Converter turns into display text.
        /// </summary>
        public override object GetValue(object component)
        {
            ParamValue paramValue = collection[index];
            // in a case ParamValues are filled, we need to return this one
            if (paramValue.ParamValues != null && paramValue.ParamValues.Count > 0)
            {
                return paramValue;
            }
            else if (paramValue.ParamDefinition.Type == zwParamType.ASCII)
            {
                if (paramValue.ByteValueList != null && paramValue.ByteValueList.Count > 0 )
                    return ascii.GetString(paramValue.ByteValueList.ToArray()); 
                else
                    return String.Empty;
            }
            else
                return paramValue.ByteValueList;
        }
        public override bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Every ungrouped entry is reported as String, even when GetValue returns a byte list;
        /// Converter bridges the two.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                ParamValue paramValue = collection[index];
                // in a case ParamValues are filled, we need to return this one
                if (paramValue.ParamValues != null && paramValue.ParamValues.Count > 0)
                {
                    return typeof(List<ParameterWrapperCollection>);
                }
                else return typeof(String);
            }
        }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value)
        {
            // A grid that hands over the typed text (PropertyType is String) gets it converted here.
            if (value is string) value = Converter.ConvertFrom(value);
            ParamValue paramValue = collection[index];
            // A definition with Param1 children is a group. The written value is ignored, and only
            // an empty group is seeded, with one ParamValue holding one child per Param1 entry.
            if (paramValue.ParamDefinition.Param1 != null && paramValue.ParamDefinition.Param1.Count > 0)
            {
                if (paramValue.ParamValues == null || paramValue.ParamValues.Count == 0)
                {
                    paramValue.ParamValues = new List<ParamValue>();
                    ParamValue newVG = ParamValue.CreateParamValue(paramValue.ParamDefinition);
                    newVG.ParamValues = new List<ParamValue>();
                    foreach (Param p in newVG.ParamDefinition.Param1)
                    {
                        newVG.ParamValues.Add(ParamValue.CreateParamValue(p));
                    }

                    paramValue.ParamValues.Add(newVG);
                }
                
            }
            else
            {
                // Fixed-width case: wider than one byte with no size reference, or a list with
                // Size above zero. A parameter of eight bits or fewer, with Size 0 and no size
                // reference, ends in the single-byte branch instead.
                if( ((paramValue.ParamDefinition.SizeReference == null && paramValue.ParamDefinition.Bits > 8) 
                    || paramValue.ParamDefinition.Size > 0)
                    )
                {
                    // Byte width: Bits 16 gives 2 bytes, and with Size 3 it becomes 6 bytes for
                    // the whole list.
                    int maxSize = paramValue.ParamDefinition.Bits / 8;

                    if (paramValue.ParamDefinition.Size > 0) //the value is a list
                    {
                        maxSize = maxSize * paramValue.ParamDefinition.Size;
                    }

                    collection[index].ByteValueList.Clear();

                    // Numbers are right-aligned: with maxSize 2 and value [0x05], one 0x00 is
                    // added and length becomes 1, then value[1 - 1] is read, giving [0x00, 0x05].
                    // A value longer than maxSize gets no zeros and keeps its first maxSize bytes.
                    int zerofilled = 0;
                    int length = 0;

                    if (paramValue.ParamDefinition.Type == zwParamType.ASCII)
                    {
                        string strValue = (string)(value);

                        // Only commands whose name starts with USER_CODE get the 4 to 10 character
                        // check. The throw comes after the byte list was cleared.
                        if ((paramValue.ParamDefinition.ParentCmd.Name.StartsWith("USER_CODE"))
                            && (strValue.Length < 4 || strValue.Length > 10))
                        {
                            throw new ArgumentException("USER_CODE: Minimum code length is 4 and maximum 10 ASCII digits");
                        }

                        byte[] byteValues = ascii.GetBytes(strValue);
                        // Text longer than maxSize is cut to its first maxSize bytes; shorter text
                        // is stored as is, with no padding.
                        for (int i = 0; i < maxSize && byteValues != null && i < byteValues.Length; i++)
                        {
                            collection[index].ByteValueList.Add(byteValues[i]);
                        }
                    }
                    else
                    {
                        //fill with zeros
                        for (zerofilled = 0; zerofilled < maxSize - ((List<byte>)value).Count; zerofilled++)
                        {
                            collection[index].ByteValueList.Add(0);
                            length++;
                        }
                        //add the real data
                        for (; zerofilled < maxSize; zerofilled++)
                        {
                            collection[index].ByteValueList.Add(((List<byte>)value)[zerofilled - length]);
                        }
                    }
                }
                else if (paramValue.ParamDefinition.SizeReference != null)
                {
                    // Variable-size parameters sized by another field take the caller's list, or the
                    // ASCII bytes of the caller's text, as it is, with no length check.
                    collection[index].ByteValueList = value is string ? new List<byte>(ascii.GetBytes((string)value)) : (List<byte>)value;
                }
                else
                {
                    // Single-byte case: only the first byte of the list is kept, and a null or
                    // empty list stores 0.
                    byte val = 0;
                    List<byte> lb = (List<byte>)value;
                    if (lb != null && lb.Count > 0)
                    {
                        val = lb[0];
                    }
                    collection[index].ByteValueList.Clear();
                    // For widths of 1 to 7 bits, a larger value is clamped down to the mask
                    // Tools.GetMaskFromBits builds for that width; 8 bits are stored unchanged.
                    if (paramValue.ParamDefinition.Bits > 0 && paramValue.ParamDefinition.Bits < 8)
                    {
                        byte mask = Tools.GetMaskFromBits(paramValue.ParamDefinition.Bits, 0);
                        if (val > mask) val = mask;
                    }

                    collection[index].ByteValueList.Add(val);
                }
            }
        }
        public override bool ShouldSerializeValue(object component) { return true; }
        /// <summary>
        /// The count suffix appears whenever ParamValues exists, even with zero children.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                ParamValue pV = collection[index];
                if (pV.ParamValues != null)
                {
                    return pV.ToString() + ", Count:" + pV.ParamValues.Count.ToString();
                }
                else
                    return pV.ToString();
            }
        }
        /// <summary>
        /// A new converter bound to the current entry is built on each access; SetValue depends on
        /// it to turn typed text into a value.
        /// </summary>
        public override TypeConverter Converter
        {
            get
            {
                ParamValue pV = collection[index];
                if( pV.ParamDefinition.Type == zwParamType.ASCII )
                    return new StringTypeConverter(collection[index]);
                else
                    return new ByteArrayToStringTypeConverter(collection[index]);
            }
        }

        /// <summary>
        /// Any definition with a non-null Param1, even an empty one, gets the modal group editor;
        /// otherwise the base editor is kept.
        /// </summary>
        public override object GetEditor(Type editorBaseType)
        {
            object o = base.GetEditor(editorBaseType);

            ParamValue pV = collection[index];

            if( pV.ParamDefinition != null && pV.ParamDefinition.Param1 != null)
            {
                o = new VariantGroupEditor();
            }

            return o;
        }

    }
}
