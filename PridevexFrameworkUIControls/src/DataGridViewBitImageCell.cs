/*
 * Implements a read-only grid cell that shows a bool as either a text or an image, using settings
 * of its owning DataGridViewBitImageColumn. When the formatting context includes Display, true and
 * false map to the column's TrueText and FalseText. Otherwise, when the column's list holds more
 * than one image, they map to the image at TrueImageIndex or FalseImageIndex. A null value passes
 * through unchanged, while other values, and cells in other column types, give an empty string.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Pridevex.Framework.UI.Controls
{
    public class DataGridViewBitImageCell : DataGridViewImageCell
    {
        public DataGridViewBitImageCell()
            : base()
        {
        }

        /// <summary>
        /// A null edit type means the grid opens no editing control for this cell.
        /// </summary>
        public override Type EditType
        {
            get { return null; } // readonly..
        }

        protected override object GetClipboardContent(int rowIndex, bool firstCell, bool lastCell, bool inFirstRow, bool inLastRow, string format)
        {
            return base.GetClipboardContent(rowIndex, firstCell, lastCell, inFirstRow, inLastRow, format);
        }

        /// <summary>
        /// For a bit column whose ImageList holds images, the preferred size is the list's image
        /// size with 2 pixels added to the width, so 16x16 becomes 18x16. An image width below 10
        /// gives 16x16 instead. In every other case the base image cell decides.
        /// </summary>
        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            if (this.OwningColumn != null)
                if (OwningColumn is DataGridViewBitImageColumn)
                {
                    DataGridViewBitImageColumn dgvCol = (DataGridViewBitImageColumn)this.OwningColumn;
                    if (dgvCol.Images != null)
                        if (dgvCol.Images.Images.Count > 0)
                        {
                            Size s = dgvCol.Images.ImageSize;
                            if (s.Width < 10) return new Size(16, 16);
                            s.Width += 2;
                            return s;
                        }
                }
            return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value == null)
                return value;
            else
            {
                if (value is bool)
                    if (OwningColumn is DataGridViewBitImageColumn)
                    {
                        bool val = (bool)value;
                        DataGridViewBitImageColumn dgvCol = (DataGridViewBitImageColumn)this.OwningColumn;
                        // Display is a flag, so any context that contains it gets the text, even
                        // when it is combined with other flags.
                        if ((context & DataGridViewDataErrorContexts.Display) > 0)
                        {
                            return val ? dgvCol.TrueText : dgvCol.FalseText;
                        }
                        else
                        {
                            // For a bool value this test always passes, because a bool variable
                            // can't hold an Image.
                            if (!value.GetType().IsAssignableFrom(typeof(Image)))
                            {
                                // At least two images are required. With one image or none, the
                                // cell falls through to the empty string.
                                if (dgvCol.Images != null)
                                    if (dgvCol.Images.Images.Count > 1)
                                    {
                                        // An index of -1, the column default, leaves img null, so
                                        // no image is returned for that state.
                                        Image img = null;
                                        if (val)
                                        {
                                            if (dgvCol.TrueImageIndex > -1)
                                            {
                                                img = dgvCol.Images.Images[dgvCol.TrueImageIndex];
                                            }
                                        }
                                        else
                                        {
                                            if (dgvCol.FalseImageIndex > -1)
                                            {
                                                img = dgvCol.Images.Images[dgvCol.FalseImageIndex];
                                            }
                                        }
                                        return img;
                                    }
                            }
                        }
                    }
                // Reached for non-bool values, for cells outside a bit column, and for image lists
                // that are too small.
                return "";
            }
        }
    }
}
