/*
 * Code-behind for the find dialog window; it only loads the layout and content defined in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ZWaveZnifferUI.Controls;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// Interaction logic for FindDialogWindow.xaml
    /// </summary>
    public partial class FindDialogWindow : Window
    {
        public FindDialogWindow()
        {
            InitializeComponent();
        }
    }
}
