using System.Reflection;
using System.Windows;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            versionText.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
