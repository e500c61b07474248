/*
 * Shows load progress for a file while a caller-supplied OnLoadCallback does the work. When the
 * window loads, it passes that callback two helpers: one reports progress and closes the window
 * when done, and the other asks the user for a range of the file through a SelectPartialTrace
 * dialog. The range dialog previews data through OnPositionCallback. Cancelling it, or pressing
 * the button, runs OnCancelCallback and closes this window.
 */
namespace ZWaveZnifferUI
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Utils;
    using ZWave.Layers;
    using ZWaveZnifferUI.Controls;

    /// <summary>
    /// Interaction logic for ProgressDialog.xaml
    /// </summary>
    public partial class ProgressDialog : Window
    {
        #region Callbacks

        /// <summary>
        /// Called once from Window_Loaded. Returning false makes the dialog show ErrorMessage and
        /// close, so ErrorMessage needs to be set before the callback returns false.
        /// </summary>
        public Func<Action<long, long>, Func<FileInfo, Pair<long, long>>, bool> OnLoadCallback { get; set; }
        public Func<FileInfo, double, double, DataChunk> OnPositionCallback { get; set; }
        public Action OnCancelCallback { get; set; }

        #endregion

        #region Properties

        public string ErrorMessage { get; set; }

        #endregion

        #region Constructor

        public ProgressDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Method

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (OnCancelCallback != null)
            {
                OnCancelCallback();
            }
            this.Close();
        }

        private DataChunk PositionCallback(FileInfo fileInfo, double pos, double total)
        {
            if (OnPositionCallback != null)
            {
                // Without a position callback the range dialog gets null for every preview
                // request.
                return OnPositionCallback(fileInfo, pos, total);
            }
            else
            {
                return null;
            }
        }

        private Pair<long, long> SelectRangeCallback(FileInfo fileInfo)
        {
            SelectPartialTrace dialog = new SelectPartialTrace();

            // Captures fileInfo, so the range dialog, which supplies only position and total,
            // still previews the right file.
            dialog.PositionCallback = (double pos, double total) => PositionCallback(fileInfo, pos, total);

            dialog.Owner = this.Owner;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.ShowInTaskbar = false;

            if (dialog.ShowDialog() == true)
            {
                return new Pair<long, long>(dialog.FromPosition, dialog.ToPosition);
            }
            else
            {
                // Declining the range ends the whole load: OnCancelCallback runs, this window
                // closes, and null goes back to OnLoadCallback.
                if (OnCancelCallback != null)
                {
                    OnCancelCallback();
                }
                this.Close();
                return null;
            }
        }

        private void ProgressCallback(long current, long total)
        {
            // Reaching or passing total closes the window. A total of 0 with a current of 0 lands
            // here, so the division below is never reached for that case.
            if (current >= total)
            {
                this.Dispatcher.Invoke(
                        () =>
                        {
                            this.Close();
                        }
                    );
            }
            else
            {
                // Dispatcher.Invoke blocks the caller until the UI thread applies the value. The
                // percentage uses long integer division: 250 of 1000 gives 25, and 999 of 1000
                // gives 99.
                this.Dispatcher.Invoke(
                        () =>
                        {
                            this.progressBar.Value = current * 100 / total;
                        }
                    );
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if ((OnLoadCallback != null) && !OnLoadCallback(ProgressCallback, SelectRangeCallback))
            {
                MessageBox.Show(this, ErrorMessage, this.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                this.Close();
            }
        }

        #endregion
    }
}
