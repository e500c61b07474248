/*
 * Describes one column of a ListDataView: its header caption, width, an auto-width flag, the names
 * of the data properties it reads, and two callbacks. ListDataView reads those properties from
 * each row object in DataItems order and passes the values to GetText and GetImageIndex, which
 * forward them to the callbacks. Without a callback, GetText returns null and GetImageIndex
 * returns -1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
    public class ItemColumn
    {
        private string mCaption;
        /// <summary>
        /// Width used unless the width overload sets one. The autoWidth overload keeps 75.
        /// </summary>
        private int mWidth = 75;
        private bool mAutoWidth = false;
        private string[] mDataItems;
        private GetTextHandler mOnGetText;
        private GetImageIndexHandler mOnGetImageIndex;

        public ItemColumn(String caption, String[] dataItems, GetTextHandler onGetText, GetImageIndexHandler onGetImageIndex)
        {
            mCaption = caption;
            mDataItems = dataItems;
            mOnGetText = onGetText;
            mOnGetImageIndex = onGetImageIndex;
        }

        public ItemColumn(string caption, string[] dataItems, GetTextHandler onGetText, GetImageIndexHandler onGetImageIndex, int width)
            : this(caption, dataItems, onGetText, onGetImageIndex)
        {
            mWidth = width;
        }

        public ItemColumn(string caption, string[] dataItems, GetTextHandler onGetText, GetImageIndexHandler onGetImageIndex, bool autoWidth)
            : this(caption, dataItems, onGetText, onGetImageIndex)
        {
            this.mAutoWidth = autoWidth;
        }

        public string Caption
        {
            get { return mCaption; }
        }

        public int Width
        {
            get { return mWidth; }
        }

        public bool AutoWidth
        {
            get { return mAutoWidth; }
        }

        public string[] DataItems
        {
            get { return mDataItems; }
        }

        /// <summary>
        /// Handlers added here are combined with the one passed to the constructor. With several
        /// handlers, invoking the delegate returns the last handler's result.
        /// </summary>
        public event GetTextHandler OnGetText
        {
            add
            {
                mOnGetText = (GetTextHandler)GetTextHandler.Combine(mOnGetText, value);
            }
            remove
            {
                mOnGetText = (GetTextHandler)GetTextHandler.Remove(mOnGetText, value);
            }
        }

        public event GetImageIndexHandler OnGetImageIndex
        {
            add
            {
                mOnGetImageIndex = (GetImageIndexHandler)GetImageIndexHandler.Combine(mOnGetImageIndex, value);
            }
            remove
            {
                mOnGetImageIndex = (GetImageIndexHandler)GetImageIndexHandler.Remove(mOnGetImageIndex, value);
            }
        }

        /// <summary>
        /// dataObjects holds one value per DataItems entry; ListDataView has already replaced null
        /// property values with empty strings.
        /// </summary>
        public string GetText(List<Object> dataObjects)
        {
            string res = null;
            if (mOnGetText != null)
            {
                res = mOnGetText(dataObjects);
            }
            return res;
        }

        public int GetImageIndex(List<Object> dataObjects)
        {
            int res = -1;
            if (mOnGetImageIndex != null)
            {
                res = mOnGetImageIndex(dataObjects);
            }
            return res;
        }
    }
}
