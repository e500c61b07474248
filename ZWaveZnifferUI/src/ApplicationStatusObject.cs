namespace ZWaveZnifferUI
{
    using System.ComponentModel;

    /// <summary>
    /// State of the running application that the traces share: whether the main trace is filtered and how many
    /// lines pass, whether new lines are scrolled to, and whether rows take the ColorSettings colours.
    /// </summary>
    public class ApplicationStatusObject : INotifyPropertyChanged
    {
        private bool mIsFiltered;
        private int mFilteredCount;
        private bool mIsAutoScroll;
        private bool mIsColorize = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsFiltered
        {
            get { return this.mIsFiltered; }
            set { this.mIsFiltered = value; this.RaisePropertyChanged("IsFiltered"); }
        }

        public int FilteredCount
        {
            get { return this.mFilteredCount; }
            set { this.mFilteredCount = value; this.RaisePropertyChanged("FilteredCount"); }
        }

        public bool IsAutoScroll
        {
            get { return this.mIsAutoScroll; }
            set { this.mIsAutoScroll = value; this.RaisePropertyChanged("IsAutoScroll"); }
        }

        public bool IsColorize
        {
            get { return this.mIsColorize; }
            set { this.mIsColorize = value; this.RaisePropertyChanged("IsColorize"); }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
