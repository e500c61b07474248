/*
 * TypeConverter between hex text and a List<byte>: text is parsed into a byte list, and a byte
 * list is shown as a hex string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.ZWaveHAL {
    public class ByteArrayToStringTypeConverter : TypeConverter {
        ParamValue mParameterWrapper;

        public ByteArrayToStringTypeConverter(ParamValue parameterWrapper) {
            mParameterWrapper = parameterWrapper;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// Spaces are removed before parsing, so grouped input is accepted. Any parse exception is
        /// swallowed and, like a null parse result, yields an empty list instead of an error.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string) {
                List<byte> bytes = new List<byte>();
                try {
                    string s = ((string)value).Replace(" ", "");
                    byte[] numArray = Framework.Tools.FromHexString(s);
                    if (numArray != null) {
                        bytes = new List<byte>(numArray);
                    }

                }catch {
                }
                return bytes;
            }
            return base.ConvertFrom(context, culture, value);
        }
        /// <summary>
        /// Only a value whose exact type is List&lt;byte&gt; is formatted here; a byte[] or any
        /// other value falls through to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value != null) {
                if (destinationType == typeof(string)
                    && value.GetType().Equals(typeof(List<byte>))) {
                    return Framework.Tools.GetHex((List<byte>)value);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
