/*
 * Dialog that exposes the filter object declared in its XAML resources; OK closes it with a true
 * dialog result.
 */
using System.Windows;

using ZWave.ZnifferApplication.Data;

namespace ZWaveZnifferUI
{
    public partial class FilterDialogWindow : Window
    {
        public FilterObject FilterObject
        {
            get;
            set;
        }
        public FilterDialogWindow()
        {
            InitializeComponent();
            // Read after InitializeComponent, which loads the resource dictionary holding
            // "filterObjectKey".
            FilterObject = (FilterObject)Resources["filterObjectKey"];
        }
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
