/*
 * Shows captured frames in a WPF data grid that reads them through a CollectionViewSource over one
 * observable collection, and handles filtering, sorting, colouring, highlighting and navigation on
 * that view. Frames come in batches through FramesReceivedInternal; WatchFilterObject decides
 * which frames are stored at all, while FilterObject only hides stored frames in the view and
 * reports counts to AppStatusObject. Each row is painted as it loads: ColorSettings rules choose
 * its colours first, and the source, destination and line highlights then override its background.
 * ResetZnifferFrames replaces CVSource on each call, so code that holds the old view must read
 * CVSource again. ToggleFilter, the column filter commands and row loading use AppStatusObject and
 * AppDocument without null checks, so callers set both before frames or commands arrive.
 */
namespace ZWaveZnifferUI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using ZWave.ZnifferApplication.Data;
    using ZWaveZniffer.Colors;
    using System.Collections.ObjectModel;
    using Windows = System.Windows.Media;
    using System.Diagnostics;
    using ZWaveZniffer;
    using SortingEventArgs = System.Windows.Controls.DataGridSortingEventArgs;


    /// <summary>
    /// Interaction logic for TraceControl.xaml
    /// </summary>
    public partial class TraceControl : UserControl
    {
        #region Members

        /// <summary>
        /// Held by ResetZnifferFrames while it rebuilds the view and clears the frames.
        /// </summary>
        private object resetlocker = new object();

        /// <summary>
        /// Cache of frozen brushes keyed by the colour text exactly as the rule gives it, filled by
        /// GetBrush so each colour string is parsed once.
        /// </summary>
        private Dictionary<string, Brush> brushes = new Dictionary<string, Brush>();
        /// <summary>
        /// Background for highlighted rows; row loading applies it after the colour rules so it
        /// always wins over a rule's background.
        /// </summary>
        private Brush HighLighBrush = new SolidColorBrush(Colors.GreenYellow);

        /// <summary>
        /// Every frame that passed the watch filter, in arrival order; the view filter hides items
        /// but never removes them from here, and FindFrame and GoToFrame search this collection
        /// rather than the sorted view.
        /// </summary>
        private ObservableCollection<DataItem> mZnifferFrames;
        /// <summary>
        /// Line numbers whose rows get the highlight background; null means none, and both a reset
        /// and the clear command set it back to null.
        /// </summary>
        private long[] linesForHighLight;
        /// <summary>
        /// Index in mZnifferFrames where the next FindFrame search starts: one past the last hit,
        /// or 0 after a search that found nothing.
        /// </summary>
        private int findPosition;

        /// <summary>
        /// Times the view filter application in OnColumnFilterOkExecute.
        /// </summary>
        Stopwatch sw = new Stopwatch();

        #endregion

        #region Properties

        /// <summary>
        /// Only when true does TabItem_Loaded stamp CreatedAt.
        /// </summary>
        public bool IsMainTrace { get; set; }

        /// <summary>
        /// Applied when frames arrive: a frame it rejects is never stored, so turning this filter
        /// off later does not bring that frame back.
        /// </summary>
        public FilterObject WatchFilterObject { get; set; }
        /// <summary>
        /// Taken from the control's resources in the constructor; the filter dialogs edit it and
        /// its FilterIt becomes the view filter.
        /// </summary>
        public FilterObject FilterObject { get; set; }
        public CollectionViewSource CVSource { get; set; }
        public Boolean IsFilterEnabled { get; set; }
        public DateTime CreatedAt { get; set; }
        public AppDocument AppDocument { get; set; }
        public ColorSettings ColorSettings { get; set; }
        public ApplicationStatusObject AppStatusObject { get; set; }
        /// <summary>
        /// Taken from the control's resources in the constructor; it has no setter outside the
        /// control.
        /// </summary>
        public GridStatusObject GridStatusObject { get; private set; }
        /// <summary>
        /// Node id whose frames get the highlight background; 0 turns source highlighting off.
        /// </summary>
        public byte HighlightSourceId { get; set; }
        /// <summary>
        /// Node id matched against every entry of a frame's destination list; 0 turns destination
        /// highlighting off.
        /// </summary>
        public byte HighlightDestinationId { get; set; }
        #endregion

        #region Construct

        /// <summary>
        /// Resources and dataGrid1 exist only after InitializeComponent, and the designer skips all
        /// setup, leaving the properties null there.
        /// </summary>
        public TraceControl()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                GridStatusObject = (GridStatusObject)Resources["gridStatusObjectKey"];
                FilterObject = (FilterObject)Resources["filterObjectKey"];
                mZnifferFrames = new ObservableCollection<DataItem>();
                // AppStatusObject is still null here, so this first reset always builds an
                // unfiltered view.
                this.ResetZnifferFrames();
            }
        }
        #endregion

        #region Public Interface methods
        /// <summary>
        /// Builds a fresh view rather than clearing the old one, so any custom sort and view filter
        /// are dropped along with the frames.
        /// </summary>
        internal void ResetZnifferFrames()
        {
            lock (resetlocker)
            {
            this.CVSource = new CollectionViewSource();
            mZnifferFrames.Clear();
                // Setting Source creates the View that the filter lines below and the other
                // methods use.
                this.CVSource.Source = mZnifferFrames;

            // The filter is put back only when the status says filtered and the filter has
            // content; if IsFiltered is true but the filter is empty, the new view shows every
            // frame while the status stays filtered.
            if (this.FilterObject.HasFilter && this.AppStatusObject != null && this.AppStatusObject.IsFiltered)
            {
                this.CVSource.View.Filter = this.FilterObject.FilterIt;
                // Read after the assignment, which makes the view run FilterIt over its items.
                this.AppStatusObject.FilteredCount = this.FilterObject.FilteredCount;
            }

            // Points the grid at the new source so it stops showing the old view.
            this.dataGrid1.DataContext = CVSource;
            // Old line numbers refer to frames that are now gone.
            this.linesForHighLight = null;
        }
        }

        /// <summary>
        /// With the comparer removed the view falls back to arrival order; clearing each
        /// SortDirection makes the next header click in dataGrid1_Sorting start at Ascending,
        /// because null is not Ascending.
        /// </summary>
        public void ResetSort()
        {
            ((ListCollectionView)this.CVSource.View).CustomSort = null;
            foreach (DataGridColumn column in dataGrid1.Columns)
            {
                column.SortDirection = null;
            }
        }

        /// <summary>
        /// Flips the filter: when filtered it switches off; when not filtered it switches on only
        /// if the filter has content, and otherwise stays off with a count of 0 and leaves the
        /// view's Filter unchanged.
        /// </summary>
        public void ToggleFilter()
        {
            if (AppStatusObject.IsFiltered)
            {
                this.CVSource.View.Filter = null;
                this.AppStatusObject.IsFiltered = false;
                this.AppStatusObject.FilteredCount = 0;
                return;
            }

            if (this.FilterObject.HasFilter)
            {
                this.AppStatusObject.IsFiltered = true;
                this.CVSource.View.Filter = this.FilterObject.FilterIt;
                this.AppStatusObject.FilteredCount = this.FilterObject.FilteredCount;
                return;
            }
            this.AppStatusObject.IsFiltered = false;
            this.AppStatusObject.FilteredCount = 0;
        }

        /// <summary>
        /// Edits this trace's FilterObject in a filter dialog; OK applies it.
        /// </summary>
        internal void FilterDialog()
        {
            // The dialog edits FilterObject itself through its DataContext, so Cancel keeps
            // whatever changes the bindings have already pushed, without applying them to the
            // view.
            FilterDialogWindow dialog = new FilterDialogWindow();
            dialog.fDialog.dataText.ItemsSource = AppDocument.HeaderFilters;
            dialog.fDialog.DataContext = this.FilterObject;
            if (dialog.ShowDialog() == true)
            {
                // Forcing the status off first makes ToggleFilter take its apply branch, so OK
                // applies the edited filter, or leaves filtering off if the filter is now empty.
                this.AppStatusObject.IsFiltered = false;
                this.ToggleFilter();
            }
        }

        /// <summary>
        /// Removes the view filter before Reset empties the criteria, and zeroes the status count.
        /// </summary>
        public void ResetFilter()
        {
            this.AppStatusObject.IsFiltered = false;
            this.AppStatusObject.FilteredCount = 0;
            this.CVSource.View.Filter = null;
            this.FilterObject.Reset();
        }

        /// <summary>
        /// Enumerates the queue without dequeuing it, so the caller keeps its contents; the
        /// deferral makes the view refresh once after the batch instead of once per Add.
        /// </summary>
        public void FramesReceivedInternal(Queue<DataItem> frames)
        {
            using (CVSource.DeferRefresh())
            {
                // The watch filter only acts when it has content; otherwise every frame is stored.
                if (this.WatchFilterObject != null && this.WatchFilterObject.HasFilter)
                {
                    foreach (var dataframe in frames)
                    {
                        if (this.WatchFilterObject.FilterIt(dataframe))
                        {
                            mZnifferFrames.Add(dataframe);
                        }
                    }
                }
                else
                {
                    foreach (var dataframe in frames)
                    {
                        mZnifferFrames.Add(dataframe);
                    }
                }
            }
            
            // Runs after the deferral ends, so the refreshed view already holds the new rows.
            if (AppStatusObject.IsAutoScroll)
            {
                ScrollToInternal();
            }
            
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Loaded is raised again whenever the control rejoins the visual tree, so CreatedAt holds
        /// the latest load of the main trace.
        /// </summary>
        void TabItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this) && IsMainTrace)
            {
                CreatedAt = DateTime.Now; 
            }
        }

        /// <summary>
        /// Scrolls to the last item of the view, which under a custom sort is the last in sort
        /// order rather than the newest frame; UpdateLayout first makes the grid generate the new
        /// rows.
        /// </summary>
        void ScrollToInternal()
        {
            if (dataGrid1.Items.Count > 0)
            {
                this.dataGrid1.UpdateLayout();
                this.dataGrid1.ScrollIntoView(dataGrid1.Items[dataGrid1.Items.Count - 1]);
            }
        }

        /// <summary>
        /// The column filter command is always enabled.
        /// </summary>
        private void OnCanColumnFilterExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            e.CanExecute = true;
        }

        /// <summary>
        /// Runs each time the grid creates or recycles a row, so every colour and highlight is
        /// worked out again each time.
        /// </summary>
        private void dataGrid1_LoadingRow(object sender,  DataGridRowEventArgs e)
        {
            DataItem item = e.Row.DataContext as DataItem;
            // Content can be null; the frame is then rebuilt from its storage position and length
            // for this row only and is not stored on item, so the next load of the row fetches it
            // again.
            var frame = item.Content;

            if (frame == null)
            {
                frame = AppDocument.GetFilledContent(item.PositionInStorage, item.LengthInStorage);
            }

            // Each rule list is scanned in order and the first matching rule wins; background and
            // foreground are chosen independently.
            if (this.AppStatusObject.IsColorize && this.ColorSettings != null)
            {
                // A recycled row drops the colours of its last frame; a row that no rule matches
                // gets the grid's own colours.
                e.Row.ClearValue(DataGridRow.BackgroundProperty);
                e.Row.ClearValue(DataGridRow.ForegroundProperty);
                // Check background frame colors
                foreach (var itemFrameColor in this.ColorSettings.FrameBackColors)
                {
                    // A criterion counts only when its Specified flag is set. For example, a rule
                    // with only CrcOkSpecified true and CrcOk false matches every frame with a bad
                    // CRC, whatever its speed or header.
                    if (itemFrameColor.SpeedSpecified && itemFrameColor.Speed != frame.Speed)
                        continue;
                    if (itemFrameColor.CrcOkSpecified && itemFrameColor.CrcOk != frame.CrcOk)
                        continue;
                    // A null or empty HeaderCodes list matches any header type.
                    if (itemFrameColor.HeaderCodes != null && itemFrameColor.HeaderCodes.Count > 0 && !itemFrameColor.HeaderCodes.Contains(frame.HeaderType))
                        continue;
                    // A frame counts as a wake-up beam when its WakeUpCount is above 0.
                    if (itemFrameColor.IsWakeUpBeamSpecified && itemFrameColor.IsWakeUpBeam != (frame.WakeUpCount > 0))
                        continue;

                    e.Row.Background = GetBrush(itemFrameColor);
                    break;
                }
                // Check foreground frame colors
                foreach (var itemFrameColor in this.ColorSettings.FrameForeColors)
                {
                    if (itemFrameColor.SpeedSpecified && itemFrameColor.Speed != frame.Speed)
                        continue;
                    if (itemFrameColor.CrcOkSpecified && itemFrameColor.CrcOk != frame.CrcOk)
                        continue;
                    if (itemFrameColor.HeaderCodes != null && itemFrameColor.HeaderCodes.Count > 0 && !itemFrameColor.HeaderCodes.Contains(frame.HeaderType))
                        continue;
                    if (itemFrameColor.IsWakeUpBeamSpecified && itemFrameColor.IsWakeUpBeam != (frame.WakeUpCount > 0))
                        continue;

                    e.Row.Foreground = GetBrush(itemFrameColor);
                    break;
                }
            }
            else
            {
                // With colouring off, or with no colour settings, every row gets the same fixed
                // colours.
                e.Row.Background = Brushes.White;
                e.Row.Foreground = Brushes.DarkGray;
            }

            // Source is tested first and destination only when the source does not match; either
            // only replaces the background.
            if (HighlightSourceId > 0 && frame.Source == HighlightSourceId)
            {
                e.Row.Background = HighLighBrush;            
            }
            else
            if (HighlightDestinationId > 0 && frame.Destination != null
                    && frame.Destination.Length > 0
                    && frame.Destination.Contains(HighlightDestinationId))
            {
                e.Row.Background = HighLighBrush;
            }
            // Line highlighting is checked on its own, so it also covers rows that no id matches;
            // Contains scans the whole array for each row.
            if (linesForHighLight != null && linesForHighLight.Contains(item.LineNo))
            {
                e.Row.Background = HighLighBrush;
            }
        }

        /// <summary>
        /// ColorConverter returns a boxed Color for the strings it recognises; any other result
        /// gives white. The cache key is the raw string, so "Red" and "#FFFF0000" get separate
        /// brushes of the same colour.
        /// </summary>
        private Brush GetBrush(FrameColor itemFrameColor)
        {
            Brush result = null;
            if (!brushes.ContainsKey(itemFrameColor.Color))
            {
                object brush = ColorConverter.ConvertFromString(itemFrameColor.Color);
                if (brush is Color)
                {
                    result = new SolidColorBrush((Windows.Color)brush);
                }
                else
                {
                    result = new SolidColorBrush(Colors.White);
                }
                // Frozen so one brush can be shared by every row that uses the colour.
                result.Freeze();
                brushes.Add(itemFrameColor.Color, result);
            }
            else
            {
                result = brushes[itemFrameColor.Color];
            }
            return result;
        }

        /// <summary>
        /// Marking the event handled stops the grid's own sort, so ordering comes only from
        /// CustomSort.
        /// </summary>
        private void dataGrid1_Sorting(object sender, DataGridSortingEventArgs e)
        {
            e.Handled = true;
            // Clicks cycle Ascending, Descending, Ascending: null or Descending gives Ascending,
            // and only Ascending gives Descending.
            ListSortDirection direction = (e.Column.SortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
            e.Column.SortDirection = direction;

            SortLogic logic = new SortLogic(direction, e.Column);
            // The column's arrow is set above either way, but when SortLogic has no comparer for
            // the column the view keeps its existing CustomSort.
            if (logic._compare != null)
            {
                ((ListCollectionView)this.CVSource.View).CustomSort = logic;
            }
        }

        private void dataGrid1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only non-empty selections are passed on; clearing the selection is not reported to
            // AppDocument.
            if (dataGrid1.SelectedItems != null && dataGrid1.SelectedItems.Count > 0)
            {
                AppDocument.SelectionChange(dataGrid1.SelectedItems);
            }
        }

        /// <summary>
        /// OK in the column filter popup is always enabled.
        /// </summary>
        private void OnCanColumnFilterOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            e.CanExecute = true;
        }

        /// <summary>
        /// Clear in the column filter popup is always enabled.
        /// </summary>
        private void OnCanColumnFilterClearExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            e.CanExecute = true;
        }

        private void OnColumnFilterExecute(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            focusDummy.Focus();

            // The popup arrives as the command's original source and the dialog as its parameter;
            // nothing happens unless both are present.
            Popup popup = e.OriginalSource as Popup;
            FilterDialog dialog = e.Parameter as FilterDialog;

            if (dialog != null && popup != null)
            {
                dialog.dataText.ItemsSource = AppDocument.HeaderFilters;
                dialog.DataContext = FilterObject;

                popup.IsOpen = true;
                // The popup's DataContext holds the column header text that picks the dialog rows
                // to show.
                string name = popup.DataContext as string;

                if (name != null)
                {
                    // Each column shows only its own rows of the dialog grid and collapses the
                    // rest to height 0.
                    switch (name)
                    {
                        // Row map: Date uses rows 0 and 1, Speed row 2, Source rows 3 and 4,
                        // Destination rows 5 and 6, Home Id row 7, Data row 8 and Application row
                        // 9. A name not listed leaves the heights from the previous opening.
                        case "Date":
                            dialog.filterGrid.RowDefinitions[0].Height = GridLength.Auto;
                            dialog.filterGrid.RowDefinitions[1].Height = GridLength.Auto;
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Speed":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = GridLength.Auto;
                            dialog.speedText.Focus();
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Source":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = GridLength.Auto;
                            dialog.srcText.Focus();
                            dialog.filterGrid.RowDefinitions[4].Height = GridLength.Auto;
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Destination":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = GridLength.Auto;
                            dialog.destText.Focus();
                            dialog.filterGrid.RowDefinitions[6].Height = GridLength.Auto;
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Home Id":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = GridLength.Auto;
                            dialog.homeIdText.Focus();
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Data":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = GridLength.Auto;
                            dialog.dataText.Focus();
                            dialog.filterGrid.RowDefinitions[9].Height = new GridLength(0);
                            break;
                        case "Application":
                            dialog.filterGrid.RowDefinitions[0].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[1].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[2].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[3].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[4].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[5].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[6].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[7].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[8].Height = new GridLength(0);
                            dialog.filterGrid.RowDefinitions[9].Height = GridLength.Auto;
                            dialog.appText.Focus();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ToggleFilter this does not look at the current status: it applies the filter
        /// whenever it has content and removes it otherwise.
        /// </summary>
        private void OnColumnFilterOkExecute(object sender, ExecutedRoutedEventArgs e)
        {
            focusDummy.Focus();

            e.Handled = true;
            Popup popup = e.OriginalSource as Popup;
            FilterDialog dialog = e.Parameter as FilterDialog;
            Boolean close = true;

            if (dialog != null && popup != null)
            {
                if (this.FilterObject.HasFilter)
                {
                    this.AppStatusObject.IsFiltered = true;
                    this.sw.Reset();
                    this.sw.Start();
                    // The busy indicator is set and cleared within this same synchronous call,
                    // around the filter and count updates.
                    this.busyIndicator.IsBusy = true;

                    this.CVSource.View.Filter = this.FilterObject.FilterIt;
                    // Read after the assignment, which makes the view run FilterIt over its items.
                    this.AppStatusObject.FilteredCount = this.FilterObject.FilteredCount;

                    this.busyIndicator.IsBusy = false;
                    this.sw.Stop();
                }
                else
                {
                    this.AppStatusObject.IsFiltered = false;
                    this.AppStatusObject.FilteredCount = 0;
                    this.CVSource.View.Filter = null;
                }
            }
            if (popup != null)
            {
                // close is never changed, so OK always closes the popup, even when no dialog was
                // passed.
                popup.IsOpen = !close;
            }
        }

        /// <summary>
        /// Clears only the criterion of the popup's column and leaves the view filter as it is; the
        /// change reaches the view on the next OK, toggle or reset, and the popup stays open.
        /// </summary>
        private void OnColumnFilterClearExecute(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            Popup popup = e.OriginalSource as Popup;
            FilterDialog dialog = e.Parameter as FilterDialog;

            if (dialog != null && popup != null)
            {
                string name = popup.DataContext as string;

                if (name != null)
                {
                    switch (name)
                    {
                        case "Date":
                            // The date criterion has two bounds, and both are cleared.
                            this.FilterObject.FilterDate1 = null;
                            this.FilterObject.FilterDate2 = null;
                            break;
                        case "Source":
                            this.FilterObject.FilterSource = null;
                            break;
                        case "Speed":
                            this.FilterObject.FilterSpeed = null;
                            break;
                        case "Destination":
                            this.FilterObject.FilterDestination = null;
                            break;
                        case "Home Id":
                            this.FilterObject.FilterHomeId = null;
                            break;
                        case "Data":
                            this.FilterObject.FilterData = null;
                            break;
                        case "Application":
                            this.FilterObject.FilterApplication = null;
                            break;
                    }
                }
            }
        }

        #endregion

        #region Public interface Event Handlers



        /// <summary>
        /// mode selects what is highlighted: 0 highlights the source only, 1 the first destination only, and 2
        /// both. A null frame, a frame without content, or mode of 3 or above clears both ids, and a
        /// negative mode reaches the default case, which also clears them. When mode is 1 or 2 and the
        /// frame has no destination, the destination id keeps its previous value.
        /// </summary>
        internal void HighlightFrame(DataItem frame, int mode)
        {
            // The if governs the whole switch and the else below belongs to it.
            if (mode < 3 && frame != null && frame.Content != null)
            switch (mode)
            {
                case 0:
                    HighlightSourceId = frame.Content.Source;
                    HighlightDestinationId = 0;
                    break;
                case 1:
                    HighlightSourceId = 0;
                    if(frame.Content.Destination != null && frame.Content.Destination.Length > 0)
                        HighlightDestinationId = frame.Content.Destination[0];
                    break;
                case 2:
                    HighlightSourceId = frame.Content.Source;
                    if (frame.Content.Destination != null && frame.Content.Destination.Length > 0)
                        HighlightDestinationId = frame.Content.Destination[0];
                    break;
                default:
                    HighlightSourceId = 0;
                    HighlightDestinationId = 0;
                    break;
            }
            else
            {
                HighlightSourceId = 0;
                HighlightDestinationId = 0;
            }
            // Regenerates the rows so LoadingRow runs again with the new ids.
            this.dataGrid1.Items.Refresh();

           
        }

        /// <summary>
        /// Stores the given array itself and repaints the rows; null removes line highlighting.
        /// </summary>
        public void HighLightedLinesChanged(long[] lineNos)
        {
            this.linesForHighLight = lineNos;
            dataGrid1.Items.Refresh();
        }

        internal void GoToFrame(long lineNumber, bool moveFocus)
        {
            try
            {
                // First throws InvalidOperationException when no stored frame has the line number,
                // including on an empty trace; the catch below turns that into a message box.
                DataItem frame = mZnifferFrames.First(x => x.LineNo == lineNumber);
                if (frame != null)
                {
                    if(frame.Content == null)
                    {
                        // Unlike row loading, this stores the rebuilt content on the frame, so
                        // later uses of it find it filled.
                        frame.Content = DataItem.GetFilledContent(frame.PositionInStorage, frame.LengthInStorage);
                    }

                    this.CVSource.View.MoveCurrentTo(frame);
                    // Layout is brought up to date before scrolling so the grid knows the current
                    // rows.
                    this.dataGrid1.UpdateLayout();
                    this.dataGrid1.ScrollIntoView(frame);
                    if (moveFocus)
                    {
                        // ContainerFromItem gives null when the row has not been generated, and
                        // focus then stays where it is.
                        var dgr = this.dataGrid1.ItemContainerGenerator.ContainerFromItem(frame) as DataGridRow;
                        if (dgr != null)
                        {
                            dgr.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(String.Format("There is no element with Line Number = {0} in the trace", lineNumber));
            }
        }

        /// <summary>
        /// Repeated calls step through the matches in arrival order. For example, with 12 frames
        /// and matches at 4 and 9: the first call goes to 4 and stores 5, the second goes to 9 and
        /// stores 10, the third finds nothing and stores 0, and the fourth goes back to 4.
        /// </summary>
        internal void FindFrame(FilterObject findFilterObject)
        {
            // findPosition is not reset when the frames are cleared; if it is past the end, the
            // loop does not run and it drops back to 0.
            for (int i = findPosition; i < mZnifferFrames.Count; i++)
            {
                if (findFilterObject.FilterIt(mZnifferFrames[i]))
                {
                    findPosition = i+1;
                    CVSource.View.MoveCurrentTo(mZnifferFrames[i]);
                    dataGrid1.UpdateLayout();
                    this.dataGrid1.ScrollIntoView(mZnifferFrames[i]);
                    return;
                }
            }
            // No match moves nothing and shows nothing; the next call starts again from the top.
            findPosition = 0;
        }

        /// <summary>
        /// The highlight commands are enabled only while a row is selected.
        /// </summary>
        private void OnCanCommandHExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = dataGrid1.SelectedItem != null;
        }

        private void OnCommandHSrcExecute(object sender, ExecutedRoutedEventArgs e)
        {
            DataItem frame = (DataItem)dataGrid1.SelectedItem;
            // Mode 0 highlights the selected frame's source.
            this.HighlightFrame(frame, 0);
        }

        private void OnCommandHDestExecute(object sender, ExecutedRoutedEventArgs e)
        {
            DataItem frame = (DataItem)dataGrid1.SelectedItem;
            // Mode 1 highlights the selected frame's first destination.
            this.HighlightFrame(frame, 1);
        }

        private void OnCommandHSrcDestExecute(object sender, ExecutedRoutedEventArgs e)
        {
            DataItem frame = (DataItem)dataGrid1.SelectedItem;
            // Mode 2 highlights both the source and the first destination.
            this.HighlightFrame(frame, 2);
        }

        private void OnCommandHClearExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Line highlights are dropped before HighlightFrame runs, so its single refresh
            // repaints both kinds; -1 reaches the branch that zeroes both ids.
            this.linesForHighLight = null;
            this.HighlightFrame(null, -1);
        }

        #endregion

        /// <summary>
        /// Every column is set to Auto, sizing to its header and cells.
        /// </summary>
        internal void AutoSizeCollumns()
        {
            foreach (DataGridColumn column in dataGrid1.Columns)
            {
                column.Width = DataGridLength.Auto;
            }
        }

        private void dataGrid1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Finds the row containing the clicked element; clicks outside a row give null and are
            // ignored.
            var r = ItemsControl.ContainerFromElement((DataGrid)sender, e.OriginalSource as DependencyObject) as DataGridRow;
            if (r != null)
            {
                if (r.Item is DataItem)
                {
                    DataItem item = (DataItem)r.Item;
                    // Passes the line number, not the item, to AppDocument.
                    this.AppDocument.DoubleClickLine(item.LineNo);
                }
            }
        }
    }
}
