/*
 * Defines a grid column for bool data shown through DataGridViewBitImageCell; the column only
 * stores what its cells read. Image indexes default to -1, meaning no image, and the texts default
 * to "01" and "00".
 */
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
    public class DataGridViewBitImageColumn : DataGridViewColumn
    {
        private ImageList images;
        private int mTrueImageIndex = -1;
        private int mFalseImageIndex = -1;
        private string mTrueText = "01";
        private string mFalseText = "00";

        public DataGridViewBitImageColumn()
            : base(new DataGridViewBitImageCell())
        {
            images = new ImageList();
        }

        public ImageList Images
        {
            get { return images; }
            set { images = value; }
        }

        public int TrueImageIndex
        {
            get { return mTrueImageIndex; }
            set { mTrueImageIndex = value; }
        }

        public int FalseImageIndex
        {
            get { return mFalseImageIndex; }
            set { mFalseImageIndex = value; }
        }

        public string TrueText
        {
            get { return mTrueText; }
            set { mTrueText = value; }
        }

        public string FalseText
        {
            get { return mFalseText; }
            set { mFalseText = value; }
        }

        /// <summary>
        /// base.Clone copies only the base column state, so each custom setting has to be copied
        /// here for a clone to format its cells the same way.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBitImageColumn dgvCol = (DataGridViewBitImageColumn)base.Clone();
            // The ImageList is shared by reference, not copied, so the original column and its
            // clone see the same images.
            dgvCol.images = this.images;
            dgvCol.TrueImageIndex = this.TrueImageIndex;
            dgvCol.FalseImageIndex = this.FalseImageIndex;
            dgvCol.TrueText = this.TrueText;
            dgvCol.FalseText = this.FalseText;
            return dgvCol;
        }
    }
}
