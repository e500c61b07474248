/*
 * Shows log rows from a DataTable in a read-only grid through a BindingSource, and acts on them
 * from a toolbar and a main-menu entry. The constructor builds the controls, fills the ImageList
 * shared by the two image columns, and binds an empty table; assigning DataTable later rebinds the
 * source. Clear, remove, filter toggle and reset sort all work on the BindingSource, so the grid
 * follows without being touched directly. Copy reads the selected rows' underlying DataRows by
 * column position, orders them by grid position, and puts tab-separated lines on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.Framework.UI.Properties;

namespace Pridevex.Framework.UI.Views
{
    /// <summary>
    /// Grid of log rows bound through LogBindingSource to DataTable, with toolbar actions to copy,
    /// clear, remove, reset sorting and filter to requests.
    /// </summary>
    public class LogGridViewControl : UserControl
    {
        /// <summary>
        /// Backing delegate for FilterClick; it stays null until a handler is added, which is why
        /// btnFilterToggle_Click checks it before invoking.
        /// </summary>
        private EventHandler _filterClick;

        /// <summary>
        /// Fired when the toggle filter button is clicked.
        /// This event is fired before inverting the filter button.
        /// </summary>
        public event EventHandler FilterClick
        {
            add { _filterClick += value; }
            remove { _filterClick -= value;}
        }

        private IContainer components = null;
        private ToolStrip mainToolStrip;
        private ToolStripButton btnClear;
        private ToolStripButton btnRemove;
        private DataGridView logGridView;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnFilterToggle;
        /// <summary>
        /// Sits between the grid and the table: filtering, sorting and row removal all go through
        /// it, so it must stay the grid's DataSource.
        /// </summary>
        private BindingSource LogBindingSource;
        private ImageList ImageList;
        private ToolStripButton btnResetSort;
        private ToolStripButton btnCopy;
        private DataGridViewBitImageColumn isPut;
        private DataGridViewBitImageColumn isRequest;
        private DataGridViewTimeColumn Time;
        private DataGridViewTextBoxColumn ApplicationString;
        private DataGridViewTextBoxColumn Parameters;
        private DataGridViewPayloadColumn Payload;

        public LogGridViewControl()
        {
            // Must run first, because it creates the ImageList and BindingSource used by the lines
            // below.
            InitializeComponent();
            // InitializeComponent sets TransparentColor to Transparent, so Magenta is set here and
            // must come before the images are added. The image order is fixed: Input = 0 and
            // Output = 1 match isPut's True/FalseImageIndex, and Help = 2 and Information = 3
            // match isRequest's. Reordering this array swaps the icons.
            ImageList.TransparentColor = Color.Magenta;
            ImageList.Images.AddRange(new[] { Resources.Input, Resources.Output, Resources.Help, Resources.Information});

            _dataTable = new DataTable();
            // The binding source starts on this empty table. Assigning the DataTable property
            // binds the grid, and Clear, to the table assigned.
            LogBindingSource.DataSource = DataTable;
        }

        /// <summary>
        /// Holds the table last assigned through DataTable, starting with an empty one.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// The table needs columns named IsPut, IsRequest, Time, ApplicationString, ParameterString
        /// and Payload, the grid columns' DataPropertyNames, plus IsRequest for the filter; copying
        /// also reads its first six columns by position.
        /// </summary>
        public System.Data.DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                _dataTable = value;
                LogBindingSource.DataSource = value;
            }
        }

        private void btnClearClick(object sender, EventArgs e)
        {
            // With no rows, nothing is asked or cleared.
            if (LogGridView.Rows.Count > 0)
            {
                // Cancel leaves the rows as they are.
                if (MessageBox.Show(Resources.msgLogViewClear, Resources.captionLogView, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                if (LogBindingSource != null)
                    ((DataTable) LogBindingSource.DataSource).Clear();
            }
        }

        private void btnRemoveClick(object sender, EventArgs e)
        {
            // FullRowSelect makes SelectedRows hold every row the user highlighted.
            if (LogGridView.SelectedRows != null && LogGridView.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(Resources.msgLogViewRemoveSelected, Resources.captionLogView, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                //Remove selected rows
                foreach (DataGridViewRow selectedRow in LogGridView.SelectedRows)
                {
                    // The bound item is taken first, because a row removed from the grid has no
                    // DataBoundItem; removing it from the binding source removes the grid row too.
                    object boundItem = selectedRow.DataBoundItem;
                    if (LogBindingSource != null)
                    {
                        LogBindingSource.Remove(boundItem);
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the first top-level ToolStripMenuItem whose text equals menuLogView, skipping
        /// other item kinds, and appends a new one at the end when none matches.
        /// </summary>
        public void RegisterMenu(MenuStrip mainMenu)
        {
            ToolStripMenuItem mainItem = null;
            foreach (ToolStripItem item in mainMenu.Items)
            {
                if (item is ToolStripMenuItem)
                { 
                    //Log view item exists
                    if (item.Text == Resources.menuLogView)
                    {
                        mainItem = item as ToolStripMenuItem;
                        break;
                    }
                }
            }

            //Create log view main item
            if (mainItem == null)
            {
                mainItem = new ToolStripMenuItem();
                mainItem.Text = Resources.menuLogView;
                mainMenu.Items.Add(mainItem);
            }

            // The drop-down is emptied first so that calling RegisterMenu again does not duplicate
            // the entries.
            mainItem.DropDownItems.Clear();

            // Only text, tooltip and image are copied. The menu entry is visible even though
            // btnRemove is hidden on the toolbar.
            ToolStripItem remove = CreateAsToolStripButton(btnRemove);
            // The menu entries reuse the toolbar handlers, so they show the same confirmation and
            // act on the same selection.
            remove.Click += btnRemoveClick;

            ToolStripItem clear = CreateAsToolStripButton(btnClear);
            clear.Click += btnClearClick;

            mainItem.DropDownItems.AddRange(new ToolStripItem[] { remove, clear});
        }

        /// <summary>
        /// The returned item has no Click handler, so the caller must attach one.
        /// </summary>
        private ToolStripItem CreateAsToolStripButton(ToolStripButton btn)
        {
            // A ToolStripMenuItem is built because only menu items belong in DropDownItems.
            ToolStripItem item = new ToolStripMenuItem();
            item.Text = btn.Text;
            item.ToolTipText = btn.ToolTipText;
            item.Image = btn.Image;
            return item;
        }

        public DataGridView LogGridView
        {
            get { return logGridView; }
        }

        private void btnFilterToggle_Click(object sender, EventArgs e)
        {
            // Handlers run before the filter flips, so they still see the previous Filter value.
            if (_filterClick != null)
            {
                _filterClick(this, EventArgs.Empty); 
            }

            // An empty filter becomes "IsRequest = true", showing only request rows; any non-empty
            // filter, even one set elsewhere, is removed instead.
            if (string.IsNullOrEmpty(LogBindingSource.Filter))
            {
                //Set the filter
                LogBindingSource.Filter = "IsRequest = true";
            }
            else
            {
                //Clear the filter
                LogBindingSource.RemoveFilter();
            }
        }

        private void btnResetSort_Click(object sender, EventArgs e)
        {
            // Returns rows to the underlying order of the bound data; clicking a sortable column
            // header sorts again.
            LogBindingSource.RemoveSort();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (logGridView.SelectedRows != null)
            {
                if (logGridView.SelectedRows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Must be sorted when user sort GridView
                    SortedDictionary<int,DataGridViewRow> orderedRows = new SortedDictionary<int, DataGridViewRow>();
                    foreach (DataGridViewRow row in logGridView.SelectedRows)
                    {
                        // SelectedRows is not in display order, so rows are keyed by Index.
                        // Selecting display rows 5 and then 2 still copies row 2 first; Index is
                        // unique per row, so Add never meets a duplicate key.
                        orderedRows.Add(row.Index, row);
                    }
                    // Copy rows
                    foreach (KeyValuePair<int, DataGridViewRow> pair in orderedRows)
                    {
                        // Values are read by position in the DataRow, not from grid columns, so
                        // reordering columns in the grid does not change the copied field order. A
                        // request put row gives "HOST->ZW", tab, "REQ", tab, time, tab,
                        // application, tab, parameters, tab, payload.
                        if (pair.Value.DataBoundItem != null &&
                            pair.Value.DataBoundItem is DataRowView)
                        {
                            DataRowView view = (DataRowView)pair.Value.DataBoundItem;
                            if (view.Row != null && view.Row.ItemArray != null)
                            {
                                // "Direction" Column
                                if ((bool)view.Row.ItemArray[0])
                                    sb.Append("HOST->ZW");
                                else
                                    sb.Append("ZW->HOST");
                                sb.Append("\t");
                                // "Type" Column
                                if ((bool)view.Row.ItemArray[1])
                                    sb.Append("REQ");
                                else
                                    sb.Append("RES");
                                sb.Append("\t");
                                // "Time" Column
                                sb.Append((DateTime) view.Row.ItemArray[2]);
                                sb.Append("\t");
                                // "Application" Column
                                if (view.Row.ItemArray[3] is string)
                                    sb.Append(((string) view.Row.ItemArray[3]).Replace("\0", string.Empty));
                                sb.Append("\t");
                                // "Parameters" Column
                                if (view.Row.ItemArray[4] is string)
                                    sb.Append(((string) view.Row.ItemArray[4]).Replace("\0", string.Empty));
                                sb.Append("\t");
                                // "Parameters Data" Column
                                if (view.Row.ItemArray.Length > 5 && !(view.Row.ItemArray[5] is DBNull))
                                {
                                    if (view.Row.ItemArray[5] is byte[])
                                    {
                                        sb.Append(Tools.GetHex((byte[])view.Row.ItemArray[5]));

                                    }
                                    else
                                    {
                                        sb.Append(string.Empty);
                                    }
                                }
                                else
                                {
                                    sb.Append(string.Empty);
                                }

                            }
                        }
                        // A newline is appended even for rows without a DataRowView, so the copied
                        // text has one line per selected row. This also keeps the text non-empty,
                        // which Clipboard.SetText requires.
                        sb.Append(Environment.NewLine);
                    }
                    // Clipboard.SetText needs the UI thread to be single-threaded apartment, as a
                    // WinForms click handler normally is.
                    Clipboard.SetText(sb.ToString());
                }
            }

        }

        /// <summary>
        /// components owns the ImageList and BindingSource, since both were created with it as
        /// container, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, the grid and its six bound columns, and the initial images and
        /// sizes. AutoGenerateColumns is false, so only these columns appear whatever the table
        /// holds. The grid is read-only with full-row selection, and the isPut and isRequest
        /// columns draw from the ImageList the constructor fills. BeginInit and EndInit bracket the
        /// setup so the grid and binding source apply their settings together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.mainToolStrip = new ToolStrip();
            this.btnCopy = new ToolStripButton();
            this.btnClear = new ToolStripButton();
            this.btnRemove = new ToolStripButton();
            this.btnResetSort = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnFilterToggle = new ToolStripButton();
            this.logGridView = new DataGridView();
            this.ImageList = new ImageList(this.components);
            this.LogBindingSource = new BindingSource(this.components);
            this.isPut = new DataGridViewBitImageColumn();
            this.isRequest = new DataGridViewBitImageColumn();
            this.Time = new DataGridViewTimeColumn();
            this.ApplicationString = new DataGridViewTextBoxColumn();
            this.Parameters = new DataGridViewTextBoxColumn();
            this.Payload = new DataGridViewPayloadColumn();
            this.mainToolStrip.SuspendLayout();
            ((ISupportInitialize)(this.logGridView)).BeginInit();
            ((ISupportInitialize)(this.LogBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.btnCopy,
                this.btnClear,
                this.btnRemove,
                this.btnResetSort,
                this.toolStripSeparator1,
                this.btnFilterToggle});
            this.mainToolStrip.Location = new Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new Size(345, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = Resources.Copy;
            this.btnCopy.ImageTransparentColor = Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(23, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // btnClear
            // 
            this.btnClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClear.Image = Resources.Clear;
            this.btnClear.ImageTransparentColor = Color.Magenta;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(23, 22);
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClearClick);
            // 
            // btnRemove
            // 
            this.btnRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRemove.Image = Resources.BuilderDialog_delete;
            this.btnRemove.ImageTransparentColor = Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(23, 22);
            this.btnRemove.Text = "Remove selected items";
            this.btnRemove.Visible = false;
            this.btnRemove.Click += new EventHandler(this.btnRemoveClick);
            // 
            // btnResetSort
            // 
            this.btnResetSort.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnResetSort.Image = Resources.Sort;
            this.btnResetSort.ImageTransparentColor = Color.Magenta;
            this.btnResetSort.Name = "btnResetSort";
            this.btnResetSort.Size = new Size(23, 22);
            this.btnResetSort.Text = "Reset Sorting";
            this.btnResetSort.Click += new EventHandler(this.btnResetSort_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btnFilterToggle
            // 
            this.btnFilterToggle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnFilterToggle.Image = Resources.Filter2;
            this.btnFilterToggle.ImageTransparentColor = Color.Magenta;
            this.btnFilterToggle.Name = "btnFilterToggle";
            this.btnFilterToggle.Size = new Size(23, 22);
            this.btnFilterToggle.Text = "Toggle Filter";
            this.btnFilterToggle.Click += new EventHandler(this.btnFilterToggle_Click);
            // 
            // logGridView
            // 
            this.logGridView.AllowUserToAddRows = false;
            this.logGridView.AllowUserToDeleteRows = false;
            this.logGridView.AllowUserToOrderColumns = true;
            this.logGridView.AllowUserToResizeRows = false;
            this.logGridView.AutoGenerateColumns = false;
            this.logGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.logGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.isPut,
                this.isRequest,
                this.Time,
                this.ApplicationString,
                this.Parameters,
                this.Payload});
            this.logGridView.DataSource = this.LogBindingSource;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.logGridView.DefaultCellStyle = defaultCellStyle;
            this.logGridView.Dock = DockStyle.Fill;
            this.logGridView.GridColor = SystemColors.Control;
            this.logGridView.Location = new Point(0, 25);
            this.logGridView.Margin = new Padding(3, 2, 3, 2);
            this.logGridView.Name = "logGridView";
            this.logGridView.ReadOnly = true;
            this.logGridView.RowHeadersVisible = false;
            this.logGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.logGridView.RowTemplate.Height = 24;
            this.logGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.logGridView.Size = new Size(345, 238);
            this.logGridView.TabIndex = 2;
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new Size(16, 16);
            this.ImageList.TransparentColor = Color.Transparent;
            // 
            // isPut
            // 
            this.isPut.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.isPut.DataPropertyName = "IsPut";
            this.isPut.FalseImageIndex = 1;
            this.isPut.FalseText = "<<";
            this.isPut.HeaderText = "Direction";
            this.isPut.Images = this.ImageList;
            this.isPut.Name = "isPut";
            this.isPut.ReadOnly = true;
            this.isPut.SortMode = DataGridViewColumnSortMode.Automatic;
            this.isPut.TrueImageIndex = 0;
            this.isPut.TrueText = ">>";
            this.isPut.Width = 5;
            // 
            // isRequest
            // 
            this.isRequest.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.isRequest.DataPropertyName = "IsRequest";
            this.isRequest.FalseImageIndex = 3;
            this.isRequest.FalseText = "01";
            this.isRequest.HeaderText = "Type";
            this.isRequest.Images = this.ImageList;
            this.isRequest.Name = "isRequest";
            this.isRequest.ReadOnly = true;
            this.isRequest.SortMode = DataGridViewColumnSortMode.Automatic;
            this.isRequest.TrueImageIndex = 2;
            this.isRequest.TrueText = "00";
            this.isRequest.Width = 5;
            // 
            // Time
            // 
            this.Time.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.Time.DataPropertyName = "Time";
            this.Time.HeaderText = "Time";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            this.Time.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Time.Width = 5;
            // 
            // ApplicationString
            // 
            this.ApplicationString.DataPropertyName = "ApplicationString";
            this.ApplicationString.HeaderText = "Application";
            this.ApplicationString.Name = "ApplicationString";
            this.ApplicationString.ReadOnly = true;
            this.ApplicationString.Width = 150;
            // 
            // Parameters
            // 
            this.Parameters.DataPropertyName = "ParameterString";
            this.Parameters.HeaderText = "Parameters";
            this.Parameters.Name = "Parameters";
            this.Parameters.ReadOnly = true;
            this.Parameters.Width = 200;
            // 
            // Payload
            // 
            this.Payload.DataPropertyName = "Payload";
            this.Payload.HeaderText = "Parameters Data";
            this.Payload.Name = "Payload";
            this.Payload.ReadOnly = true;
            this.Payload.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Payload.Width = 300;
            // 
            // LogGridViewControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.logGridView);
            this.Controls.Add(this.mainToolStrip);
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "LogGridViewControl";
            this.Size = new Size(345, 263);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((ISupportInitialize)(this.logGridView)).EndInit();
            ((ISupportInitialize)(this.LogBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
