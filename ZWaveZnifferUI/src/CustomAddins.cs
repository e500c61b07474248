using System.Collections.ObjectModel;
using ZWave.ZnifferApplication.Data;
namespace ZWaveZnifferUI
{
    /// <summary>
    /// Extension hook that receives the main window and its data items.
    /// </summary>
    public class CustomAddins
    {
        MainWindow mOwner;
        public CustomAddins(MainWindow owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// This method is invoked on MainWindow loaded.
        /// </summary>
        /// <param name="dataItems"></param>
        public void Load(ObservableCollection<DataItem> dataItems)
        {
        }
    }
}
