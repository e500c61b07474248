/*
 * Implements a read-only text cell: a byte array is passed to Tools.GetHex and the returned string
 * is shown, while any other value goes through the standard text-cell formatting. A null EditType
 * keeps the grid from opening an editor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pridevex.Framework.UI.Controls
{
    /// <summary>
    /// Holdes values interpreted as hex values where there may be blanks..
    /// </summary>
    public class DataGridViewPayloadCell : DataGridViewTextBoxCell
    {
        public DataGridViewPayloadCell()
            : base()
        {

        }

        public override Type EditType
        {
            get { return null; } // readonly..
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is byte[])
            {
                return Tools.GetHex((byte[])value);
            }
            else
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
