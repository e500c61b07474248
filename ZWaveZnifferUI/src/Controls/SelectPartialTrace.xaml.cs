/*
 * Dialog for picking a sub-range of a trace by dragging two grid splitters that divide three
 * bordered columns. Each splitter's pixel offset and the total width of the three columns go to
 * PositionCallback, which returns the DataChunk at that point. The chunk's timestamp is shown, and
 * its Position is stored as FromPosition or ToPosition. Window_Loaded computes both ends once from
 * the initial layout, and the caller reads the positions after the dialog closes with DialogResult
 * true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using ZWave.Layers;

namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// Interaction logic for SelectPartialTrace.xaml
    /// </summary>
    public partial class SelectPartialTrace : Window
    {
        /// <summary>
        /// Takes a pixel offset and the total width and returns the matching chunk, or null to
        /// leave the current end unchanged.
        /// </summary>
        public Func<double, double, DataChunk> PositionCallback { get; set; }
        
        public long FromPosition { get; set; }
        public long ToPosition { get; set; }

        public SelectPartialTrace()
        {
            this.InitializeComponent();            
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

            // This button closes with a true result but resets both positions to zero, discarding
            // what the splitters chose.
            this.FromPosition = 0;
            this.ToPosition = 0;

            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

            this.Close();
        }

        private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (this.PositionCallback != null)
            {
                DataChunk chunk = this.PositionCallback(bleft.ActualWidth, bleft.ActualWidth + bcenter.ActualWidth + bright.ActualWidth);

                if (chunk != null)
                {
                    fromTimestamp.Text = "From: " + chunk.TimeStamp.ToString();
                    this.FromPosition = chunk.Position;
                }
            }
        }

        private void GridSplitter_DragCompleted_1(object sender, DragCompletedEventArgs e)
        {
            if (this.PositionCallback != null)
            {
                // The right splitter sits after the left and center columns, so its offset is
                // their summed width; e.g. widths 100, 200 and 100 give offset 300 of total 400.
                DataChunk chunk = this.PositionCallback(bleft.ActualWidth + bcenter.ActualWidth, bleft.ActualWidth + bcenter.ActualWidth + bright.ActualWidth);

                if (chunk != null)
                {
                    toTimestamp.Text = "To: " + chunk.TimeStamp.ToString();
                    this.ToPosition = chunk.Position;
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.PositionCallback != null)
            {
                DataChunk chunk = this.PositionCallback(bleft.ActualWidth, bleft.ActualWidth + bcenter.ActualWidth + bright.ActualWidth);

                if (chunk != null)
                {
                    fromTimestamp.Text = "From: " + chunk.TimeStamp.ToString();
                    this.FromPosition = chunk.Position;
                }
            }

            if (this.PositionCallback != null)
            {
                DataChunk chunk = this.PositionCallback(bleft.ActualWidth + bcenter.ActualWidth, bleft.ActualWidth + bcenter.ActualWidth + bright.ActualWidth);

                if (chunk != null)
                {
                    toTimestamp.Text = "To: " + chunk.TimeStamp.ToString();
                    this.ToPosition = chunk.Position;
                }
            }

        }
    }
}
