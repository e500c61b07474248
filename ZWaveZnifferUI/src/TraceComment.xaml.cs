/*
 * Dialog window whose OK button closes it with a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// Interaction logic for TraceComment.xaml
    /// </summary>
    public partial class TraceComment : Window
    {
        public TraceComment()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }
    }
}
