/*
 * Implements a ListView that mirrors an IBindingList. Each row is one list object, and its main
 * text, image index and subitem texts are computed by the ItemColumns from the object's property
 * values, which are read through a CurrencyManager taken from the control's BindingContext.
 * Setting DataSource builds the headers and fills the rows; after that, an appended object adds a
 * row and a Reset rebuilds everything, while other change notifications leave the rows as they
 * are. Changes raised on other threads are posted to the UI thread with BeginInvoke. Selecting a
 * row moves the CurrencyManager position, and with AutoScrollItems a BackgroundWorker posts
 * EnsureVisible for newly appended rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Pridevex.Framework.UI.Controls
{
    public class ListDataView : ListView
    {
        /// <summary>
        /// Supplies the list, the current position and the property descriptors used to read values
        /// from each row object.
        /// </summary>
        private CurrencyManager mCurrencyManager = null;
        private List<ItemColumn> mItemColumns = new List<ItemColumn>();
        private bool mAutoScrollItems;
        private IBindingList mDataSource;
        /// <summary>
        /// Holds at most the newest appended row waiting to be scrolled into view. It is filled on
        /// the UI thread and drained by the worker.
        /// </summary>
        private Stack<ListViewItem> addedItemsStack = new Stack<ListViewItem>();
        private BackgroundWorker afterAddItemWorker = new BackgroundWorker();

        public delegate void BuildListDelegate();
        public delegate void AddItemDelegate(IBindingList sender, ListChangedEventArgs e);

        /// <summary>
        /// Must be filled before DataSource is set. Headers are built only at that point, and every
        /// row reads ItemColumns[0], so an empty list makes row building throw once the data has
        /// objects.
        /// </summary>
        public List<ItemColumn> ItemColumns
        {
            get { return mItemColumns; }
        }

        [Category("Data")]
        public IBindingList DataSource
        {
            get { return mDataSource; }
            set
            {
                // The list set before stops being followed. Setting a list subscribes to
                // ListChanged, attaches the worker handler and rebuilds the headers and rows.
                // Setting null clears the list, the rows and the currency manager.
                if (mDataSource != null)
                {
                    mDataSource.ListChanged -= new ListChangedEventHandler(mDataSource_ListChanged);
                }
                if (value != null)
                {
                    mDataSource = value;
                    mDataSource.ListChanged += new ListChangedEventHandler(mDataSource_ListChanged);
                    // The BindingContext returns the same CurrencyManager for the same list, so
                    // the position is shared with other controls bound to that list.
                    mCurrencyManager = (CurrencyManager)BindingContext[value];
                    // Order matters: the headers and the worker handlers must exist before
                    // BuildList fills the rows.
                    InitColumns();
                    InitBgWorker();
                    BuildList();
                }
                else
                {
                    mDataSource = null;
                    mCurrencyManager = null;
                    Items.Clear();
                }
            }
        }

        private void InitBgWorker() 
        {
            // Removed first, so a list set again does not attach the handlers twice.
            afterAddItemWorker.DoWork -= new DoWorkEventHandler(worker_DoWork);
            afterAddItemWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(afterAddItemWorker_RunWorkerCompleted);
            afterAddItemWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            afterAddItemWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(afterAddItemWorker_RunWorkerCompleted);
        }

        private void mDataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only appends and resets update the view. Item edits, deletions, moves and
            // property-descriptor changes are ignored, which is why RemoveItem removes its own row
            // directly.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    AddItem((IBindingList)sender, e);
                    break;
                case ListChangedType.ItemChanged:
                    break;
                case ListChangedType.ItemDeleted:
                    break;
                case ListChangedType.ItemMoved:
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                    break;
                case ListChangedType.PropertyDescriptorChanged:
                    break;
                case ListChangedType.PropertyDescriptorDeleted:
                    break;
                case ListChangedType.Reset:
                    BuildList();
                    break;
                default: break;
            }
        }

        private void AddItem(IBindingList sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // The call is queued to the UI thread and returns before the row exists.
                BeginInvoke(new AddItemDelegate(AddItem), sender, e);
            }
            else
            {
                lock (this)
                {
                    // Only appends are handled: the index is compared with the rows shown, not
                    // with Count, which has grown again when a posted add runs late. Example: with
                    // 4 rows, NewIndex 4 adds a row, while an insert at index 2 is ignored until a
                    // Reset.
                    if (e.NewIndex >= Items.Count)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Tag = sender[e.NewIndex];
                        // Only the first column supplies an image index; the later columns set
                        // text only.
                        lvi.Text = GetColumnText(ItemColumns[0], sender[e.NewIndex]);
                        lvi.ImageIndex = GetColumnImageIndex(ItemColumns[0], sender[e.NewIndex]);
                        for (int i = 1; i < ItemColumns.Count; i++)
                        {
                            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                            lvsi.Text = GetColumnText(ItemColumns[i], sender[e.NewIndex]);
                            lvi.SubItems.Add(lvsi);
                        }
                        // Rows alternate colors only when the two colors differ, and both default
                        // to white. Even indexes get AlternativeBkColor, so NewIndex 4 is tinted
                        // and NewIndex 5 gets BkColor.
                        if (AlternativeBkColor != BkColor)
                        {
                            lvi.BackColor = e.NewIndex % 2 == 0 ? AlternativeBkColor : BkColor;
                        }

                        Items.Add(lvi);

                        if (AutoScrollItems)
                        {
                            // Clearing first keeps only the newest row, so a burst of appends
                            // scrolls just to the last one. If the worker is busy, its completion
                            // handler restarts it.
                            addedItemsStack.Clear();
                            addedItemsStack.Push(lvi);
                            if (!afterAddItemWorker.IsBusy)
                            {
                                afterAddItemWorker.RunWorkerAsync(lvi);
                            }
                        }
                    }
                }
            }
        }

        void afterAddItemWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A row added while the worker was finishing is still on the stack.
            if (addedItemsStack.Count > 0)
            {
                // Started without an argument, because DoWork takes rows only from the stack.
                afterAddItemWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it only pops rows and posts EnsureVisible to the UI thread
        /// through BeginInvoke. The delegate is built once and captures the variable lvi, so each
        /// posted call scrolls to whatever row lvi holds when it runs.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ListViewItem lvi = null;
            
            EventHandler evLvi = null;

            while (addedItemsStack.Count > 0)
            {
                lvi = addedItemsStack.Pop();
                if (evLvi == null) evLvi = delegate { lvi.EnsureVisible(); };
                BeginInvoke(evLvi);
            }
        }

        public bool AutoScrollItems
        {
            get { return mAutoScrollItems; }
            set { mAutoScrollItems = value; }
        }

        private Color mAlternativeBkColor = Color.White;
        
        public Color AlternativeBkColor
        {
            get { return mAlternativeBkColor; }
            set { mAlternativeBkColor = value; }
        }

        private Color mBkColor = Color.White;

        public Color BkColor
        {
            get { return mBkColor; }
            set { mBkColor = value; }
        }

        
        /// <summary>
        /// Rebuilds every row from the CurrencyManager list between BeginUpdate and EndUpdate, so
        /// the control redraws once. It also selects the row at the manager's current position, and
        /// that selection calls OnItemSelectionChanged, which sets the same position again.
        /// </summary>
        private void BuildList()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new BuildListDelegate(BuildList));
            }
            else
            {
                lock (this)
                {
                    BeginUpdate();
                    Items.Clear();
                    int rowCount = 0;
                    foreach (Object obj in mCurrencyManager.List)
                    {
                        ListViewItem lvi = new ListViewItem();
                        lvi.Tag = obj;
                        lvi.Text = GetColumnText(ItemColumns[0], obj);
                        lvi.ImageIndex = GetColumnImageIndex(ItemColumns[0], obj);
                        for (int i = 1; i < ItemColumns.Count; i++)
                        {
                            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                            lvsi.Text = GetColumnText(ItemColumns[i], obj);
                            lvi.SubItems.Add(lvsi);
                        }
                        if (AlternativeBkColor != BkColor)
                        {
                            // rowCount plays the role that NewIndex plays in AddItem, so rebuilt
                            // rows and appended rows alternate colors the same way.
                            lvi.BackColor = rowCount % 2 == 0 ? AlternativeBkColor : BkColor;
                        }
                        Items.Add(lvi);
                        if (rowCount == mCurrencyManager.Position)
                        {
                            lvi.Selected = true;
                        }
                        rowCount++;
                    }
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the headers from ItemColumns in order, taking each header's caption and width
        /// from its ItemColumn.
        /// </summary>
        private void InitColumns()
        {
            Columns.Clear();
            foreach (ItemColumn iCol in ItemColumns)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = iCol.Caption;
                ch.Width = iCol.Width;
                // Store this ItemColumn object for ourselves later...
                ch.Tag = iCol;
                Columns.Add(ch);
            }
        }

        /// <summary>
        /// Fills a composite format with the property values named by displayMembers; for example,
        /// members {"Name","Id"} with "{0} ({1})" give "Pump (7)". A name missing from the item
        /// properties yields a null descriptor, and GetValue then throws.
        /// </summary>
        private string GetLeafText(string[] displayMembers, string displayFormat, Object obj)
        {
            object[] parms = new Object[displayMembers.Length];
            for (int i = 0; i < displayMembers.Length; i++)
            {
                parms[i] = mCurrencyManager.GetItemProperties()[displayMembers[i]].GetValue(obj);
            }
            return String.Format(displayFormat, parms);
        }

        /// <summary>
        /// Reads each DataItems property of obj by name, in order, replaces null with an empty
        /// string, and lets the column's callback build the text. Without a callback the result is
        /// null.
        /// </summary>
        private string GetColumnText(ItemColumn iCol, Object obj)
        {
            List<object> parms = new List<object>();
            for (int i = 0; i < iCol.DataItems.Length; i++)
            {
                object tmp = mCurrencyManager.GetItemProperties()[iCol.DataItems[i]].GetValue(obj);
                if (tmp != null)
                {
                    parms.Add(tmp);
                }
                else
                {
                    parms.Add("");
                }
            }
            return iCol.GetText(parms);
        }

        /// <summary>
        /// Collects the same values as GetColumnText and hands them to the image callback, giving
        /// -1 when there is none.
        /// </summary>
        private int GetColumnImageIndex(ItemColumn iCol, Object obj)
        {
            List<object> parms = new List<object>();
            for (int i = 0; i < iCol.DataItems.Length; i++)
            {
                object tmp = mCurrencyManager.GetItemProperties()[iCol.DataItems[i]].GetValue(obj);
                if (tmp != null)
                {
                    parms.Add(tmp);
                }
                else
                {
                    parms.Add("");
                }
            }
            return iCol.GetImageIndex(parms);
        }

        /// <summary>
        /// Selecting row n sets the CurrencyManager position to n, which relies on row order
        /// matching list order, as BuildList and AddItem keep it.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            if (e.IsSelected)
            {
                if (mCurrencyManager != null)
                {
                    mCurrencyManager.Position = e.ItemIndex;
                }
            }
        }

        /// <summary>
        /// Removes the object from the data source and then removes the row itself, because
        /// ItemDeleted notifications don't touch the rows. Without a data source, only the row is
        /// removed.
        /// </summary>
        public void RemoveItem(ListViewItem item)
        {
            if (DataSource != null)
            {
                DataSource.Remove(item.Tag);
            }
            Items.Remove(item);
        }

        /// <summary>
        /// Clears the data source and then the rows. Any Reset the list raises for Clear also runs
        /// BuildList, which then finds an empty list.
        /// </summary>
        public void ClearItems()
        {
            if (DataSource != null)
            {
                DataSource.Clear();
            }
            Items.Clear();
        }
    }
}
