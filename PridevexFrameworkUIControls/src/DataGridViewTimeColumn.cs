/*
 * Defines a column whose cell template is DataGridViewTimeCell, so its cells show time-only text.
 */
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
    public class DataGridViewTimeColumn : DataGridViewColumn
    {
        public DataGridViewTimeColumn()
            : base(new DataGridViewTimeCell())
        {

        }
    }
}
