/*
 * Builds one window that shows a bit-range box and four list controls filled with sample data, for
 * viewing by hand. Main makes four LogEntry rows, each with two child parts, and binds that one
 * BindingList to the list view, the two-level tree and the log view, while the log grid gets its
 * own DataTable rows. A single menu strip is added to the form, and both log controls register
 * with it. A numeric argument starts a timer that closes the form, which ends Application.Run.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.Framework.UI.Views;
using BitBoxControl = Pridevex.Framework.UI.Controls.BitBox.BitBox;

namespace ControlsDemo
{
    /// <summary>One row of the demo lists: a direction, a time and a few payload bytes.</summary>
    public class LogEntry
    {
        public bool IsInput { get; set; }
        public DateTime Time { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// Created with each entry and never replaced, so the tree's callbacks can cast any row and
        /// read Parts without a null check; the child entries made in Main leave their own Parts
        /// empty.
        /// </summary>
        public BindingList<LogEntry> Parts { get; } = new BindingList<LogEntry>();
    }

    /// <summary>
    /// Shows the controls of Pridevex.Framework.UI.Controls/.Views with a few items.
    /// Usage: ControlsDemo.exe [seconds] — with a number the window closes itself after that many seconds.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form { Text = "Pridevex UI controls", Size = new Size(1000, 730) };

            BindingList<LogEntry> entries = new BindingList<LogEntry>();
            // The 125 ms makes the "HH:mm:ss.fff" columns show non-zero milliseconds: row 0 reads
            // 12:00:00.125, and each later row is 250 ms on, so row 3 reads 12:00:00.875.
            DateTime t = new DateTime(2024, 1, 1, 12, 0, 0, 125);
            for (int i = 0; i < 4; i++)
            {
                // Even rows (0 and 2) are inputs, and the index goes into the text, e.g. row 2
                // gets "01 02 13 25"; this only keeps two-digit bytes while i stays below 10.
                LogEntry entry = new LogEntry { IsInput = i % 2 == 0, Time = t.AddMilliseconds(i * 250), Data = "01 0" + i + " 13 25" };
                entry.Parts.Add(new LogEntry { Data = "part " + i + ".a" });
                entry.Parts.Add(new LogEntry { Data = "part " + i + ".b" });
                entries.Add(entry);
            }

            BitBoxControl bitBox = new BitBoxControl { Location = new Point(8, 32), Size = new Size(320, 40), ShowBitCaptions = true };
            bitBox.SeparatorWidth = Pridevex.Framework.UI.Controls.BitBox.SeparatorWidth.Weak;
            Label rangeLabel = new Label { Location = new Point(340, 44), AutoSize = true };
            bitBox.RangeChanged += delegate { rangeLabel.Text = "Range " + bitBox.BitRangeStart + ".." + bitBox.BitRangeEnd; };

            ListDataView listView = new ListDataView { Location = new Point(8, 80), Size = new Size(480, 150), View = View.Details, FullRowSelect = true };
            // The formatter gets the values of the listed properties in the same order, so o[0] is
            // the Time value here; the name array and the cast must change together or the cast
            // fails.
            listView.ItemColumns.Add(new ItemColumn("Time", new[] { "Time" }, o => ((DateTime)o[0]).ToString("HH:mm:ss.fff"), null, 110));
            listView.ItemColumns.Add(new ItemColumn("Data", new[] { "Data" }, o => (string)o[0], null, 200));

            TreeView2D tree = new TreeView2D { Location = new Point(496, 80), Size = new Size(480, 150) };
            tree.CreatePrefetchedObject = o => new PrefetchedObject(((LogEntry)o).Data, -1);
            tree.GetInnerDataSource = o => ((LogEntry)o).Parts;
            // The cast needs the form's BindingContext to hand back a CurrencyManager for the
            // Parts list, and it is the same Parts instance that GetInnerDataSource returns, so a
            // child list and its position manager belong together.
            tree.GetInnerCurrencyManager = o => (CurrencyManager)form.BindingContext[((LogEntry)o).Parts];

            LogViewControl logView = new LogViewControl { Location = new Point(8, 236), Size = new Size(968, 200) };
            // An image-only column: the text is always empty and IsInput picks the picture, so
            // rows 0 and 2 get InputImageIndex and rows 1 and 3 get OutputImageIndex.
            logView.ItemColumns.Add(new ItemColumn(" ", new[] { "IsInput" }, o => "", o => (bool)o[0] ? logView.InputImageIndex : logView.OutputImageIndex, 32));
            logView.ItemColumns.Add(new ItemColumn("Time", new[] { "Time" }, o => ((DateTime)o[0]).ToString("HH:mm:ss.fff"), null, 110));
            logView.ItemColumns.Add(new ItemColumn("Data", new[] { "Data" }, o => (string)o[0], null, true));

            LogGridViewControl logGrid = new LogGridViewControl { Location = new Point(8, 442), Size = new Size(968, 240) };
            // Rows.Add fills columns by position, so every row below must give six values in the
            // same order as these Columns.Add calls, with a bool, bool, DateTime, two strings and
            // a byte array.
            DataTable table = logGrid.DataTable;
            table.Columns.Add("IsPut", typeof(bool));
            table.Columns.Add("IsRequest", typeof(bool));
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("ApplicationString", typeof(string));
            table.Columns.Add("ParameterString", typeof(string));
            table.Columns.Add("Payload", typeof(byte[]));
            table.Rows.Add(true, true, t, "ZW_SEND_DATA", "node 2, basic set", new byte[] { 0x02, 0x03, 0x20, 0x01, 0xFF });
            table.Rows.Add(false, false, t.AddMilliseconds(40), "ZW_SEND_DATA", "queued", new byte[] { 0x01 });
            table.Rows.Add(false, true, t.AddMilliseconds(90), "APPLICATION_COMMAND_HANDLER", "node 2, basic report", new byte[] { 0x00, 0x02, 0x03, 0x20, 0x03, 0xFF });

            MenuStrip menu = new MenuStrip();
            form.MainMenuStrip = menu;
            form.Controls.AddRange(new Control[] { bitBox, rangeLabel, listView, tree, logView, logGrid, menu });
            logView.RegisterMenu(menu);
            logGrid.RegisterMenu(menu);

            // Lists are bound once the controls share the form's BindingContext.
            listView.DataSource = entries;
            tree.DataSource = entries;
            logView.DataSource = entries;
            // The RangeChanged handler is attached before these calls, so any RangeChanged they
            // raise already updates the label.
            bitBox.SetBitRange(2, 4);
            bitBox.LockRange(6, 7);

            int seconds;
            // A missing or non-numeric argument starts no timer and the window stays until closed
            // by hand; "ControlsDemo.exe 5" gives an Interval of 5000 ms.
            if (args.Length > 0 && int.TryParse(args[0], out seconds))
            {
                Timer closeTimer = new Timer { Interval = seconds * 1000 };
                // The form is the one passed to Application.Run, so closing it also ends the
                // message loop and returns from Main.
                closeTimer.Tick += delegate { form.Close(); };
                closeTimer.Start();
            }
            Application.Run(form);
        }
    }
}
