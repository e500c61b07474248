/*
 * Tests the two log views: LogViewControl over a BindingList<Entry>, and LogGridViewControl over
 * its own DataTable. Both are driven through the toolbar buttons that Ui.Button finds by name.
 * Removing and clearing open a modal prompt; Ui.Answering answers it, and its non-null result
 * proves that a prompt appeared. The assertions read the inner ListDataView rows or the grid's
 * bound DataRowViews, the source list or table, and the clipboard text the copy buttons write.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.Framework.UI.Views;
using Xunit;

namespace Pridevex.Framework.UI.Tests
{
    public class LogViewControlTests
    {
        private static LogViewControl Shown(Form form, BindingList<Entry> list)
        {
            LogViewControl log = new LogViewControl { Dock = DockStyle.Fill };
            form.Controls.Add(log);
            // The direction column shows no text. Its image is InputImageIndex for Level above 0
            // and OutputImageIndex otherwise; the copy test expects a Level 1 row as IN.
            log.ItemColumns.Add(new ItemColumn(" ", new[] { "Level" }, o => "", o => (int)o[0] > 0 ? log.InputImageIndex : log.OutputImageIndex, 32));
            log.ItemColumns.Add(new ItemColumn("Data", new[] { "Name" }, o => (string)o[0], null, true));
            log.DataSource = list;
            return log;
        }

        private static ListDataView Rows(LogViewControl log)
        {
            // Single throws unless the control holds exactly one ListDataView as a direct child.
            return log.Controls.OfType<ListDataView>().Single();
        }

        [Fact]
        public void ClearEmptiesTheLogOnlyAfterOk()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "01 02" }, new Entry { Name = "03" } };
                LogViewControl log = Shown(form, list);
                ToolStripButton clear = Ui.Button(log, "btnClear");

                // Cancel still returns the prompt's text, but the list and its rows both keep
                // their two entries.
                Assert.NotNull(Ui.Answering(DialogResult.Cancel, clear.PerformClick));
                Assert.Equal(2, list.Count);
                Assert.Equal(2, Rows(log).Items.Count);

                Assert.NotNull(Ui.Answering(DialogResult.OK, clear.PerformClick));
                Assert.Empty(list);
                Assert.Empty(Rows(log).Items);
            });
        }

        [Fact]
        public void RemoveSelectedRemovesOnlyTheSelectedItems()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "a" }, new Entry { Name = "b" }, new Entry { Name = "c" } };
                LogViewControl log = Shown(form, list);
                ListDataView rows = Rows(log);
                // Rows 0 and 2 are selected in the inner view, so removal should leave only "b",
                // both in the list and as the only row's Data text.
                rows.Items[0].Selected = true;
                rows.Items[2].Selected = true;

                Assert.NotNull(Ui.Answering(DialogResult.OK, Ui.Button(log, "btnRemove").PerformClick));
                Assert.Equal("b", list.Single().Name);
                Assert.Equal("b", rows.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            });
        }

        [Fact]
        public void CopyWritesDirectionAndColumnsOfSelectedRows()
        {
            Ui.Run(form =>
            {
                BindingList<Entry> list = new BindingList<Entry> { new Entry { Name = "01 02", Level = 1 }, new Entry { Name = "03" } };
                LogViewControl log = Shown(form, list);
                Rows(log).Items[0].Selected = true;
                Rows(log).Items[1].Selected = true;

                Ui.Button(log, "btnCopy").PerformClick();
                // Level 1 copies as IN and Level 0 as OUT, each followed by a tab and the Data
                // column. Every line, including the last, ends with Environment.NewLine.
                Assert.Equal("IN\t01 02" + Environment.NewLine + "OUT\t03" + Environment.NewLine, Clipboard.GetText());
            });
        }
    }

    public class LogGridViewControlTests
    {
        /// <summary>
        /// A fixed timestamp gives the three rows known Time values one second apart, in ascending
        /// order.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 1, 1, 12, 0, 0);

        private static LogGridViewControl Shown(Form form)
        {
            LogGridViewControl grid = new LogGridViewControl { Dock = DockStyle.Fill };
            DataTable table = grid.DataTable;
            table.Columns.Add("IsPut", typeof(bool));
            table.Columns.Add("IsRequest", typeof(bool));
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("ApplicationString", typeof(string));
            table.Columns.Add("ParameterString", typeof(string));
            table.Columns.Add("Payload", typeof(byte[]));
            table.Rows.Add(true, true, T0, "SEND", "node 2", new byte[] { 0x02, 0x20, 0xFF });
            table.Rows.Add(false, false, T0.AddSeconds(1), "SEND", "queued", new byte[] { 0x01 });
            table.Rows.Add(false, true, T0.AddSeconds(2), "HANDLER", "node 2", new byte[] { 0x00, 0x02 });
            form.Controls.Add(grid);
            return grid;
        }

        private static string[] Apps(LogGridViewControl grid)
        {
            // ParameterString is read from each DataRowView in grid order, so the assertions see
            // the grid's current filter and sort.
            return grid.LogGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)((DataRowView)r.DataBoundItem)["ParameterString"]).ToArray();
        }

        [Fact]
        public void ToggleFilterShowsOnlyRequestsThenAllRows()
        {
            Ui.Run(form =>
            {
                LogGridViewControl grid = Shown(form);
                int clicks = 0;
                grid.FilterClick += delegate { clicks++; };
                ToolStripButton filter = Ui.Button(grid, "btnFilterToggle");

                // The first click hides row 1, the only row whose IsRequest is false. The second
                // click shows all three rows again. FilterClick fires once per click.
                filter.PerformClick();
                Assert.Equal(new[] { "node 2", "node 2" }, Apps(grid));
                filter.PerformClick();
                Assert.Equal(3, grid.LogGridView.Rows.Count);
                Assert.Equal(2, clicks);
            });
        }

        [Fact]
        public void ResetSortingRestoresTheLoggedOrder()
        {
            Ui.Run(form =>
            {
                LogGridViewControl grid = Shown(form);
                // The ParameterString order reads the same under this sort, so it is the Time of
                // row 0, T0 plus two seconds, that proves the sort is descending.
                grid.LogGridView.Sort(grid.LogGridView.Columns["Time"], ListSortDirection.Descending);
                Assert.Equal(new[] { "node 2", "queued", "node 2" }, Apps(grid));
                Assert.Equal(T0.AddSeconds(2), ((DataRowView)grid.LogGridView.Rows[0].DataBoundItem)["Time"]);

                Ui.Button(grid, "btnResetSort").PerformClick();
                Assert.Equal(T0, ((DataRowView)grid.LogGridView.Rows[0].DataBoundItem)["Time"]);
            });
        }

        [Fact]
        public void RemoveSelectedFromTheLogMenuRemovesTheRows()
        {
            Ui.Run(form =>
            {
                LogGridViewControl grid = Shown(form);
                MenuStrip menu = new MenuStrip();
                form.Controls.Add(menu);
                grid.RegisterMenu(menu);
                ToolStripMenuItem log = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single();
                grid.LogGridView.ClearSelection();
                grid.LogGridView.Rows[1].Selected = true;

                // The first drop-down entry removes the selected rows after an OK prompt. Only row
                // 1, "queued", is selected, so two "node 2" rows remain in both the table and the
                // grid.
                Assert.NotNull(Ui.Answering(DialogResult.OK, log.DropDownItems[0].PerformClick));
                Assert.Equal(2, grid.DataTable.Rows.Count);
                Assert.Equal(new[] { "node 2", "node 2" }, Apps(grid));
            });
        }

        [Fact]
        public void AssignedTableIsShownAndCleared()
        {
            Ui.Run(form =>
            {
                LogGridViewControl grid = Shown(form);
                // DataTable.Clone copies the columns but no rows, so the assigned table holds only
                // the "node 5" row.
                DataTable table = grid.DataTable.Clone();
                table.Rows.Add(true, true, T0, "SEND", "node 5", new byte[] { 0x05 });
                grid.DataTable = table;
                Assert.Equal(new[] { "node 5" }, Apps(grid));

                Assert.NotNull(Ui.Answering(DialogResult.OK, Ui.Button(grid, "btnClear").PerformClick));
                // Clear acts on the table that was assigned last, leaving it with no rows.
                Assert.Empty(table.Rows);
            });
        }

        [Fact]
        public void CopyWritesSelectedRowsInGridOrder()
        {
            Ui.Run(form =>
            {
                LogGridViewControl grid = Shown(form);
                grid.LogGridView.ClearSelection();
                grid.LogGridView.Rows[2].Selected = true;
                // The rows are selected in reverse order, yet the copied lines come out in grid
                // order, with row 0 first.
                grid.LogGridView.Rows[0].Selected = true;

                Ui.Button(grid, "btnCopy").PerformClick();
                // RemoveEmptyEntries drops any empty entry left after a trailing newline, so only
                // the two rows are counted.
                string[] lines = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, lines.Length);
                // Row 0 has IsPut and IsRequest both true, which gives HOST->ZW and REQ. The Time
                // field in the middle is left unchecked by StartsWith and EndsWith.
                Assert.StartsWith("HOST->ZW\tREQ\t", lines[0]);
                // The payload bytes 0x02, 0x20 and 0xFF are written as upper-case hex pairs
                // separated by spaces, "02 20 FF", after the tab-separated ApplicationString and
                // ParameterString.
                Assert.EndsWith("\tSEND\tnode 2\t02 20 FF", lines[0]);
                // Row 2 has IsPut false, so it copies as ZW->HOST, and still as REQ because its
                // IsRequest is true.
                Assert.StartsWith("ZW->HOST\tREQ\t", lines[1]);
                Assert.EndsWith("\tHANDLER\tnode 2\t00 02", lines[1]);
            });
        }
    }
}
