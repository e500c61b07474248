/*
 * Defines a column whose cell template is DataGridViewPayloadCell, so its cells format byte arrays
 * that way.
 */
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
    public class DataGridViewPayloadColumn : DataGridViewColumn
    {
        public DataGridViewPayloadColumn()
            : base(new DataGridViewPayloadCell())
        {

        }
    }
}
