/*
 * Hosts a list that collects log lines; its button opens a MainWindow given this window's
 * LogCallback, so that window's messages appear here, and a NullReferenceException raised while
 * creating or showing it is logged too.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// Interaction logic for ConsoleWindow.xaml
    /// </summary>
    public partial class ConsoleWindow : Window
    {
        public ConsoleWindow()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainWindow mw = new MainWindow(LogCallback);
                mw.Show();
            }
            catch(NullReferenceException exception)
            {
                LogCallback(exception.Message);
            }
        }

        private void LogCallback(string message, params Object[] args)
        {
            // With no extra arguments, args is an empty array rather than null, so the Format
            // branch runs; the else branch runs only when null is passed explicitly.
            if (args!=null)
            {
                txt.Items.Add(String.Format(message, args));
            }
            else
            {
                txt.Items.Add(message);
            }
        }
    }
}
