/*
 * Shows the current selection from an AppDocument in one of two views: a details tree when the
 * document reports new details, or a frame grid when it reports a new current frame.
 * BindZnifferFramesDataContext subscribes to both events. After that, each event hides the other
 * view and rebinds its own, so whichever event fired last decides what is visible.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ZWave.ZnifferApplication.Data;
using ZWave.ZnifferApplication;
using ZWaveZniffer;
using Utils;

namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// Interaction logic for FrameInfo.xaml
    /// </summary>
    public partial class FrameInfo : System.Windows.Controls.UserControl
    {
        public ZnifferFrame CurrentZnifferFrame { get; set; }


        public FrameInfo()
        {
            InitializeComponent();
        }
        public ZWaveZniffer.AppDocument AppDocument { get; set; }

        internal void BindZnifferFramesDataContext(ZWaveZniffer.AppDocument appDocument)
        {
            AppDocument = appDocument;
            AppDocument.CurrentFrameChanged += new Action<DataItem>(AppDocument_CurrentFrameChanged);
            AppDocument.CurrentDetailsChanged += new Action<List<DetailsItem>>(AppDocument_CurrentDetailsChanged);
        }

        void AppDocument_CurrentDetailsChanged(List<DetailsItem> detailsItem)
        {
            detailsTree.Visibility = System.Windows.Visibility.Visible;
            frameGrid.Visibility = System.Windows.Visibility.Collapsed;
            detailsTree.DataContext = detailsItem;
        }
        void AppDocument_CurrentFrameChanged(DataItem znifferFrame)
        {
            detailsTree.Visibility = System.Windows.Visibility.Collapsed;
            frameGrid.Visibility = System.Windows.Visibility.Visible;

            // A frame with null Content still switches to the grid but leaves the previous frame's
            // data bound.
            if (znifferFrame.Content != null)
            {
                lock (frameGrid)
                {
                    // Clearing the DataContext first makes WPF rebind every field, even when the
                    // new Content is the same object as before.
                    frameGrid.DataContext = null;
                    frameGrid.DataContext = znifferFrame.Content;
                }
            }
        }
    }
}
