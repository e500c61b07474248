/*
 * Pass-through converter that lets a parameter be edited as plain text: strings are accepted
 * unchanged, and values are handed back as they are when text is requested.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Pridevex.ZWave.Application;
using System.Windows.Forms;

namespace Pridevex.ZWave.ZWaveHAL {
    public class StringTypeConverter : TypeConverter {
        ParamValue mParameterWrapper;

        public StringTypeConverter(ParamValue parameterWrapper) {
            mParameterWrapper = parameterWrapper;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string) {
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
        /// <summary>
        /// Returns the object itself without calling ToString, so a non-string value comes back in
        /// its own type. A null value goes to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value != null) {
                if (destinationType == typeof(string)) {
                    return value;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
