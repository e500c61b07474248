using System.Windows;
using System.Windows.Controls;

namespace ZWaveZnifferUI.Controls
{
    /// <summary>
    /// Interaction logic for HexTextBox.xaml
    /// </summary>
    public partial class HexTextBox : TextBox
    {
        /// <summary>
        /// Adds nothing beyond what its XAML declares.
        /// </summary>
        public HexTextBox()
        {
            this.InitializeComponent();
        }
    }
}
