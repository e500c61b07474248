// Stands in for the Extended WPF Toolkit's BusyIndicator (Microsoft.Windows.Controls, assembly WPFToolkit.Extended),
// which is not served here: a ContentControl with the IsBusy property the Zniffer UI's trace grid sets.
namespace ZWaveZnifferUI.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }
}
