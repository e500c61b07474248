/*
 * Tests ListDataView and TreeView2D bound to BindingList<Entry> data inside the shown form that
 * Ui.Run provides on its STA thread. Bound is the shared setup: it adds both ItemColumns before
 * setting DataSource, so the columns exist when the first rows are built. Each test then changes
 * the bound list, or the form's CurrencyManager for it, and asserts that rows, images, tags and
 * selection follow, including adds from another thread and rebinding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Xunit;

namespace Pridevex.Framework.UI.Tests
{
    public class Entry
    {
        public string Name { get; set; }
        public int Level { get; set; }
        public BindingList<Entry> Parts { get; } = new BindingList<Entry>();
    }

    public class ListDataViewTests
    {
        private static ListDataView Bound(Form form, BindingList<Entry> list)
        {
            ListDataView view = new ListDataView { View = View.Details, Dock = DockStyle.Fill };
            form.Controls.Add(view);
            // The value array follows the listed property order. For Name "b" and Level 2 this
            // column shows "b" with image 1, since 2 > 0; a Level of 0 gives image 0.
            view.ItemColumns.Add(new ItemColumn("Name", new[] { "Name", "Level" }, o => (string)o[0], o => (int)o[1] > 0 ? 1 : 0, 100));
            // The properties are listed as Level then Name, so o[1] is the Name and o[0] the
            // Level: "b" with Level 2 renders as "b=2".
            view.ItemColumns.Add(new ItemColumn("Both", new[] { "Level", "Name" }, o => o[1] + "=" + o[0], null, true));
            view.DataSource = list;
            return view;
        }

        [Fact]
        public void BoundListShowsOneRowPerItemAndAppendsAddedItems()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "a", Level = 0 }, new Entry { Name = "b", Level = 2 } };
                ListDataView view = Bound(form, list);

                Assert.Equal(new[] { "Name", "Both" }, new[] { view.Columns[0].Text, view.Columns[1].Text });
                Assert.Equal(2, view.Items.Count);
                Assert.Equal("b", view.Items[1].Text);
                Assert.Equal(1, view.Items[1].ImageIndex);
                Assert.Equal("b=2", view.Items[1].SubItems[1].Text);
                Assert.Same(list[1], view.Items[1].Tag);

                // An add made on the UI thread shows at once as the third row, with no message
                // pumping.
                list.Add(new Entry { Name = "c", Level = 0 });
                Assert.Equal(3, view.Items.Count);
                Assert.Equal("c=0", view.Items[2].SubItems[1].Text);

                // Changed items show after a Reset.
                list[0].Name = "z";
                // Entry raises no property-change events, so the rename by itself raises nothing;
                // ResetBindings raises the ListChanged Reset, after which row 0 reads "z".
                list.ResetBindings();
                Assert.Equal("z", view.Items[0].Text);
            });
        }

        [Fact]
        public void SelectionAndCurrencyPositionFollowEachOther()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "a" }, new Entry { Name = "b" }, new Entry { Name = "c" } };
                // The position is set before the view is bound, so the view has to pick up the
                // existing position when DataSource is set.
                CurrencyManager cm = (CurrencyManager)form.BindingContext[list];
                cm.Position = 1;
                ListDataView view = Bound(form, list);
                Assert.True(view.Items[1].Selected);

                // Selecting a row writes its index back to the same CurrencyManager, which makes
                // list[2] current.
                view.Items[2].Selected = true;
                Assert.Equal(2, cm.Position);
                Assert.Same(list[2], cm.Current);
            });
        }

        [Fact]
        public void ItemsAddedOnAnotherThreadEachGetARow()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry>();
                ListDataView view = Bound(form, list);
                // Both adds come before the first posted row is built.
                Thread worker = new Thread(() => { list.Add(new Entry { Name = "a" }); list.Add(new Entry { Name = "b" }); });
                worker.Start();
                worker.Join();
                // Ui.Run installs a context that posts with BeginInvoke, so DoEvents runs the
                // view's queued updates for the worker's adds; the assert checks that each add got
                // its own row, in order.
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(new[] { "a", "b" }, new[] { view.Items[0].Text, view.Items[1].Text });
            });
        }

        [Fact]
        public void DataSourceSetAgainFollowsOnlyTheListSetLast()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "a" } };
                ListDataView view = Bound(form, list);
                // Binding the same list a second time must not follow it twice: one add still
                // gives one new row, 2 and not 3.
                view.DataSource = list;
                list.Add(new Entry { Name = "b" });
                Assert.Equal(2, view.Items.Count);

                view.DataSource = new BindingList<Entry>();
                list.Add(new Entry { Name = "c" });
                Assert.Empty(view.Items);

                // After null the old list is neither followed nor changed.
                view.DataSource = null;
                list.ResetBindings();
                // The row handed to RemoveItem is tagged with the old list's first entry; the
                // count stays at 3, so nothing was taken from that list.
                view.RemoveItem(new ListViewItem { Tag = list[0] });
                Assert.Equal(3, list.Count);
            });
        }

        [Fact]
        public void AutoScrolledRowsAreLaidOutAsTheyAreAdded()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry>();
                ListDataView view = Bound(form, list);
                view.AutoScrollItems = true;
                // More rows than the list lays out at first: each must be placed before the next paint.
                for (int i = 0; i < 20; i++) list.Add(new Entry { Name = "line" + i });
                // Row 19 lies below row 18 with no paint or DoEvents in between, so it was placed
                // as soon as it was added.
                Assert.True(view.Items[19].Bounds.Top > view.Items[18].Bounds.Top);

                // A burst that comes while the scroll worker is still finishing: its last row is scrolled to.
                Thread.Sleep(200);
                for (int i = 20; i < 60; i++) list.Add(new Entry { Name = "line" + i });
                // Forty rounds of DoEvents with 25 ms sleeps pump about one second of posted and
                // timer messages before the check.
                for (int i = 0; i < 40; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(25); }
                // Row 59 lying wholly inside the client area shows the view scrolled to the last
                // row of the burst.
                Assert.True(view.ClientRectangle.Contains(view.Items[59].Bounds));
            });
        }
    }

    public class TreeView2DTests
    {
        [Fact]
        public void TreeShowsRootsWithInnerItemsAndSelectionMovesBothPositions()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> roots = new BindingList<Entry> { new Entry { Name = "r0" }, new Entry { Name = "r1", Level = 3 } };
                roots[1].Parts.Add(new Entry { Name = "p0" });
                roots[1].Parts.Add(new Entry { Name = "p1" });
                TreeView2D tree = new TreeView2D { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                // The second PrefetchedObject argument is the Level, which the assertions expect
                // as the node's ImageIndex: r1 with Level 3 gets image 3.
                tree.CreatePrefetchedObject = o => new PrefetchedObject(((Entry)o).Name, ((Entry)o).Level);
                tree.GetInnerDataSource = o => ((Entry)o).Parts;
                tree.GetInnerCurrencyManager = o => (CurrencyManager)form.BindingContext[((Entry)o).Parts];
                int selected = 0;
                tree.SelectedChanged += delegate { selected++; };
                tree.DataSource = roots;

                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal(3, tree.Nodes[1].ImageIndex);
                Assert.Equal(new[] { "p0", "p1" }, new[] { tree.Nodes[1].Nodes[0].Text, tree.Nodes[1].Nodes[1].Text });

                // Selecting p1 under r1 sets the roots' position to 1 and the inner Parts position
                // to 1, and raises SelectedChanged exactly once.
                tree.SelectedNode = tree.Nodes[1].Nodes[1];
                Assert.Equal(1, ((CurrencyManager)form.BindingContext[roots]).Position);
                Assert.Equal(1, ((CurrencyManager)form.BindingContext[roots[1].Parts]).Position);
                Assert.Equal(1, selected);

                // A change in an inner list rebuilds the tree.
                roots[0].Parts.Add(new Entry { Name = "q0" });
                // r0 started with no parts, so a q0 child under it can only come from that
                // rebuild.
                Assert.Equal("q0", tree.Nodes[0].Nodes[0].Text);
            });
        }
    }
}
