using System.Windows;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// Picks the port and baud rate a diagnostic file was recorded with. The caller gives both boxes a
    /// CollectionViewSource as DataContext and reads the choice from the views' current items.
    /// </summary>
    public partial class SelectPortDialog : Window
    {
        public SelectPortDialog()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
