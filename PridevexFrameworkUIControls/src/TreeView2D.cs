/*
 * Shows a bindable list as a two-level tree. Each outer item becomes a root node, and the items of
 * its inner list, supplied by a callback, become that root's children. Node text and image come
 * from a second callback. Any change to the outer list or an inner list rebuilds the whole tree on
 * the UI thread. Selecting a node moves the matching currency managers to that item's position and
 * then raises SelectedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
    public class TreeView2D : TreeView
    {
        /// <summary>
        /// Maps any data item, outer or inner, to the text and image index shown on its node.
        /// </summary>
        public delegate PrefetchedObject CreatePrefetchedObjectDelegate(Object currentObject);

        /// <summary>
        /// Returns the list whose items become the children of the root built for the given outer
        /// item; changes to that list also rebuild the tree.
        /// </summary>
        public delegate IBindingList GetInnerDataSourceDelegate(Object currentObject);

        /// <summary>
        /// Returns the currency manager whose Position is set when a child of the given outer item
        /// is selected.
        /// </summary>
        public delegate CurrencyManager GetInnerCurrencyManagerDelegate(Object currentObject);

        /// <summary>
        /// Follows the selected root, or the parent of a selected child; set to null when
        /// DataSource is set to null.
        /// </summary>
        private CurrencyManager mCurrencyManager = null;

        /// <summary>
        /// Inner lists keyed by root node text; BuildTree fills it, and AddInnerNodes and
        /// OnAfterSelect read it. Duplicate root texts make Add throw ArgumentException.
        /// </summary>
        private SortedDictionary<String, IBindingList> mInnerDataSources =
            new SortedDictionary<String, IBindingList>();

        /// <summary>
        /// Inner currency managers, stored under the same text keys as mInnerDataSources.
        /// </summary>
        private SortedDictionary<String, CurrencyManager> mInnerCurrencyManagers =
            new SortedDictionary<String, CurrencyManager>();
        private IBindingList mDataSource = null;
        /// <summary>
        /// Expanded flag of each child of the first root, by position; saved before a rebuild and
        /// reapplied after it.
        /// </summary>
        private List<Boolean> nodesVisibilityVector = new List<Boolean>();

        private CreatePrefetchedObjectDelegate mCreatePrefetchedObject;

        public CreatePrefetchedObjectDelegate CreatePrefetchedObject
        {
            set { mCreatePrefetchedObject = value; }
        }

        private GetInnerDataSourceDelegate mGetInnerDataSource;

        public GetInnerDataSourceDelegate GetInnerDataSource
        {
            set { mGetInnerDataSource = value; }
        }

        private GetInnerCurrencyManagerDelegate mGetInnerCurrencyManager;

        public GetInnerCurrencyManagerDelegate GetInnerCurrencyManager
        {
            set { mGetInnerCurrencyManager = value; }
        }

        [Category("Data")]
        public IBindingList DataSource
        {
            get
            {
                return mDataSource;
            }
            set
            {
                // A non-null list is subscribed to, its manager is taken from the control's
                // BindingContext, and the tree is built at once, so the three callbacks must
                // already be set.
                if (value != null)
                {
                    mDataSource = value;
                    mDataSource.ListChanged += new ListChangedEventHandler(mDataSource_ListChanged);
                    mCurrencyManager =
                        (CurrencyManager)this.BindingContext[value];
                BuildTree();
                }
                else
                {
                    this.mCurrencyManager = null;
                    this.Nodes.Clear();
                }
            }
        }

        /// <summary>
        /// Any outer list change, including an edit to one item, rebuilds the whole tree.
        /// </summary>
        void mDataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            BuildTree();
        }

        public delegate void BuildTreeDelegate();

        public void BuildTree()
        {
            // ListChanged may be raised on another thread; BeginInvoke queues the rebuild on the
            // UI thread and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    new BuildTreeDelegate(this.BuildTree));
            }
            else
            {
                if (mCreatePrefetchedObject == null || mGetInnerDataSource == null || mGetInnerCurrencyManager == null)
                {
                    throw new InvalidOperationException("You must specify CreatePrefetchedObject, GetInnerDataSource and GetInnerCurrencyManager callbacks");
                }
                // Painting is suspended during the rebuild; the finally block keeps EndUpdate
                // paired with it even when a callback throws.
                BeginUpdate();
                try
                {
                    // The first root's expansion state is saved here because Clear discards it.
                    if (this.Nodes != null && Nodes.Count > 0)
                        this.GetNodesVisibleState(this.Nodes[0].Nodes);
                    this.Nodes.Clear();
                    this.mInnerDataSources.Clear();
                    this.mInnerCurrencyManagers.Clear();
                    // Example: outer items A and B with three and zero inner items give root A
                    // with three children and root B with none.
                    foreach (Object currentObject in mDataSource)
                    {
                        PrefetchedObject prefetchedObject = mCreatePrefetchedObject(currentObject);
                        TreeNode currentNode = new TreeNode(prefetchedObject.Text);
                        currentNode.Tag = currentObject;
                        currentNode.ImageIndex = prefetchedObject.ImageIndex;
                        currentNode.SelectedImageIndex = prefetchedObject.ImageIndex;
                        this.Nodes.Add(currentNode);

                        IBindingList innerBindingList = this.mGetInnerDataSource(currentObject);
                        // Removing before adding keeps a single subscription per inner list when a
                        // callback returns the same list on every rebuild.
                        innerBindingList.ListChanged -= new ListChangedEventHandler(innerDS_ListChanged);
                        innerBindingList.ListChanged += new ListChangedEventHandler(innerDS_ListChanged);
                        mInnerDataSources.Add(currentNode.Text, innerBindingList);
                        mInnerCurrencyManagers.Add(
                            currentNode.Text, this.mGetInnerCurrencyManager(currentObject)
                            );
                        // Runs only after the inner list is stored under this node's text, because
                        // AddInnerNodes looks it up by that key.
                        this.AddInnerNodes(currentNode);
                    }
                    // Expansion is restored only under the first root, which is then expanded; the
                    // other roots are collapsed.
                    if (this.Nodes != null && Nodes.Count > 0)
                    {
                        SetNodesVisibleState(this.Nodes[0].Nodes);
                        this.Nodes[0].Expand();
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private void innerDS_ListChanged(
            object sender,
            ListChangedEventArgs e
        )
        {
            BuildTree();
        }

        private void SetNodesVisibleState(TreeNodeCollection treeNodeCollection)
        {
            Int32 currentNodeNdx = 0;
            // With nothing saved, nodes stay as built; nodes past the saved count collapse.
            // Example: saved [true, false] over three children expands the first child and
            // collapses the other two.
            if (this.nodesVisibilityVector.Count > 0)
            {
                foreach (TreeNode node in treeNodeCollection)
                {
                    if (this.nodesVisibilityVector.Count > currentNodeNdx
                        && this.nodesVisibilityVector[currentNodeNdx] == true)
                        node.Expand();
                    else
                        node.Collapse();

                    currentNodeNdx++;
                }
            }
        }

        private void GetNodesVisibleState(TreeNodeCollection treeNodeCollection)
        {
            // Clearing first keeps only the latest snapshot; a null collection leaves the vector
            // empty.
            this.nodesVisibilityVector.Clear();
            if (treeNodeCollection != null)
            {
                foreach (TreeNode node in treeNodeCollection)
                {
                    this.nodesVisibilityVector.Add(node.IsExpanded);
                }
            }
        }

        private void AddInnerNodes(TreeNode rootNode)
        {
            foreach (Object innerObject in this.mInnerDataSources[rootNode.Text])
            {
                PrefetchedObject prefObject = this.mCreatePrefetchedObject(innerObject);

                TreeNode currentNode = new TreeNode(prefObject.Text);
                currentNode.ImageIndex = prefObject.ImageIndex;
                currentNode.SelectedImageIndex = prefObject.ImageIndex;
                currentNode.Tag = innerObject;
                rootNode.Nodes.Add(currentNode);
            }
        }

        private void InitializeComponent()
        {
        }

        #region Public EventHandler SelectedChanged

        /// <summary>
        /// Happens after a node has been selected.
        /// </summary>
        public event EventHandler SelectedChanged;

        #endregion
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {

            // The base call runs AfterSelect handlers before any position changes.
            base.OnAfterSelect(e);

            Int32 currNdx = -1;
            Object currentElem;
            if (e.Node.Parent != null)
            {
                currNdx = -1;
                // Finds the parent's index by comparing references with its Tag. If nothing
                // matches, the index stays at the last item, or at -1 when the list is empty.
                foreach (Object rootElem in mDataSource)
                {
                    currentElem = rootElem;
                    currNdx++;
                    if (currentElem == e.Node.Parent.Tag)
                    {
                        break;
                    }
                }
                mCurrencyManager.Position = currNdx;

                currNdx = -1;
                // Inner items are matched with Equals rather than by reference.
                foreach (Object innerElem in this.mInnerDataSources[e.Node.Parent.Text])
                {
                    currentElem = innerElem;
                    currNdx++;
                    if (currentElem.Equals(e.Node.Tag))
                    {
                        break;
                    }
                }
                // The inner manager is found by the parent's text, so it is the manager that the
                // callback returned for that root.
                this.mInnerCurrencyManagers[e.Node.Parent.Text].Position = currNdx;
            }
            else
            {
                // For a root node, only the outer manager is moved.
                currNdx = -1;
                foreach (Object rootElem in mDataSource)
                {
                    currentElem = rootElem;
                    currNdx++;
                    if (currentElem == e.Node.Tag)
                    {
                        break;
                    }
                }
                mCurrencyManager.Position = currNdx;
            }

            // Raised after all positions are set, so handlers see the new current items.
            if (SelectedChanged != null)
            {
                SelectedChanged(this, EventArgs.Empty);
            }

        }
    }
}
