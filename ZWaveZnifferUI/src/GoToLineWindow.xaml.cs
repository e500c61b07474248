/*
 * Dialog that edits a line number held in the GoToValue dependency property, which defaults to 1,
 * and reports OK through its dialog result.
 */
using System.Windows;

namespace ZWaveZnifferUI
{
    public partial class GoToLineWindow : Window
    {
        public int GoToValue
        {
            get { return (int)GetValue(GoToValueProperty); }
            set { SetValue(GoToValueProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GoToValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GoToValueProperty =
            DependencyProperty.Register("GoToValue", typeof(int), typeof(GoToLineWindow), new UIPropertyMetadata(1));

        public GoToLineWindow()
        {
            InitializeComponent();
            // Makes the text box bind against this window, so its binding reaches GoToValue.
            valueTextBox.DataContext = this;
        }
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            valueTextBox.Focus();
            // Selecting the preset number lets typing replace it at once.
            valueTextBox.SelectAll();
        }
    }
}
