using System;

namespace Pridevex.Framework.UI.Controls
{
    /// <summary>
    /// What TreeView2D shows for one list item: the node text and the image index. The host's
    /// CreatePrefetchedObject callback builds it for every root and inner item.
    /// </summary>
    public class PrefetchedObject
    {
        private string mText;
        private int mImageIndex;

        public PrefetchedObject(string text, int imageIndex)
        {
            mText = text;
            mImageIndex = imageIndex;
        }

        public string Text
        {
            get { return mText; }
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
        }
    }
}
