/*
 * Holds the main window's remembered state: the maximized flag, the size, a column width and
 * visibility, the last serial port name, the filter flag and FilterObject, and two
 * GridStatusObject instances for the main and watch grids. Every setter stores its value and then
 * raises PropertyChanged with the property name, with no equality check. The defaults come from
 * the field initializers, which run before any constructor, so the two grid objects and the
 * FilterObject exist from creation.
 */
namespace ZWaveZnifferUI
{
    using System.ComponentModel;
    using ZWave.ZnifferApplication.Data;

    public class UIStatusObject : INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Each setter stores before raising, so a handler that reads the property during the event
        /// sees the new value.
        /// </summary>
        public bool IsMaximized
        {
            get
            {
                return this.mIsMaximized;
            }

            set
            {
                this.mIsMaximized = value;
                this.RaisePropertyChanged("IsMaximized");
            }
        }
        public int Width
        {
            get
            {
                return this.mWidth;
            }

            set
            {
                this.mWidth = value;
                this.RaisePropertyChanged("Width");
            }
        }
        public int Height
        {
            get
            {
                return this.mHeight;
            }

            set
            {
                this.mHeight = value;
                this.RaisePropertyChanged("Height");
            }
        }
        public int ColumnWidth
        {
            get
            {
                return this.mColumnWidth;
            }

            set
            {
                this.mColumnWidth = value;
                this.RaisePropertyChanged("ColumnWidth");
            }
        }

        public bool IsColumnVisible
        {
            get
            {
                return this.mIsColumnVisible;
            }

            set
            {
                this.mIsColumnVisible = value;
                this.RaisePropertyChanged("IsColumnVisible");
            }
        }

        public string LastUsedSerialPort
        {
            get
            {
                return this.mLastUsedSerialPort;
            }

            set
            {
                this.mLastUsedSerialPort = value;
                this.RaisePropertyChanged("LastUsedSerialPort");
            }
        }

        /// <summary>
        /// Replacing the whole object raises this notification, but changing a column inside it
        /// raises only that GridStatusObject's own event, which listeners on this class do not see.
        /// GridStatusObject.FillFrom updates the existing instance instead of replacing it.
        /// </summary>
        public GridStatusObject MainGridStatusObject
        {
            get
            {
                return this.mMainGridStatusObject;
            }

            set
            {
                this.mMainGridStatusObject = value;
                this.RaisePropertyChanged("MainGridStatusObject");
            }
        }

        public GridStatusObject WatchGridStatusObject
        {
            get
            {
                return this.mWatchGridStatusObject;
            }

            set
            {
                this.mWatchGridStatusObject = value;
                this.RaisePropertyChanged("WatchGridStatusObject");
            }
        }

        public bool IsFiltered
        {
            get
            {
                return this.mIsFiltered;
            }

            set
            {
                this.mIsFiltered = value;
                this.RaisePropertyChanged("IsFiltered");
            }
        }

        /// <summary>
        /// Assigning null is not blocked, and the getter then returns null to every reader.
        /// </summary>
        public FilterObject FilterObject
        {
            get
            {
                return this.mFilterObject;
            }

            set
            {
                this.mFilterObject = value;
                this.RaisePropertyChanged("FilterObject");
            }
        }

        #endregion Properties

        #region Fields

        private bool mIsMaximized = true;
        private int mWidth = 900;
        private int mHeight = 700;
        private int mColumnWidth = 100;
        private bool mIsColumnVisible = true;
        /// <summary>
        /// The name is stored only as text; nothing here checks that the port exists.
        /// </summary>
        private string mLastUsedSerialPort = "COM1";

        /// <summary>
        /// The main and watch grids get separate instances, so their widths and visibilities stay
        /// independent, and each starts from GridStatusObject's own defaults.
        /// </summary>
        private GridStatusObject mMainGridStatusObject = new GridStatusObject();
        private GridStatusObject mWatchGridStatusObject = new GridStatusObject();

        private bool mIsFiltered = true;

        private FilterObject mFilterObject = new FilterObject();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Same pattern as GridStatusObject: the local copy keeps the null test and the call on one
        /// delegate even if a handler is removed in between.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Methods
    }
}
