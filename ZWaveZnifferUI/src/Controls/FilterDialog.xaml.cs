/*
 * Loads the dialog's XAML-defined content when the control is constructed.
 */
using System.Windows.Controls;
using System.Windows;

namespace ZWaveZnifferUI.Controls
{
    public partial class FilterDialog
    {
        public FilterDialog()
        {
            InitializeComponent();
        }
    }
}
