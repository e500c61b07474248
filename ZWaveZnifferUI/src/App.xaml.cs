using System.Windows;

namespace ZWaveZnifferUI
{
    public partial class App : Application
    {
    }
}
