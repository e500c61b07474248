/*
 * Implements a read-only text cell that shows DateTime values as a 24-hour time with milliseconds
 * and drops the date. Other values use the standard text-cell formatting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pridevex.Framework.UI.Controls
{
    public class DataGridViewTimeCell : DataGridViewTextBoxCell
    {
        public DataGridViewTimeCell()
            : base()
        {

        }

        public override Type EditType
        {
            get { return null; } // readonly..
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                // For example, 2:05:09.123 PM becomes "14:05:09.123".
                return dt.ToString("HH:mm:ss.fff");
            }
            else
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
