/*
 * Keeps the width and visibility of thirteen data grid columns as change-notifying properties,
 * with the starting values set in the field initializers. Each column has three public properties:
 * a DataGridLength width that XML serialization skips, an int twin that reads and writes that same
 * width, and a Visibility. The int twin is the form in which the width is serialized. Its setter
 * routes through the DataGridLength setter, so the change is announced under the DataGridLength
 * name. FillFrom copies every column setting from another instance into this one, so objects
 * already bound to this instance keep their reference and still see the new values.
 */
namespace ZWaveZnifferUI
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.Serialization;

    public class GridStatusObject : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// The initializer calls the single-number constructor, which makes a pixel-unit length
        /// whose display value equals that number, so Column1WidthS reads 60 before anything else
        /// is assigned.
        /// </summary>
        private DataGridLength mColumn1Width = new DataGridLength(60);
        /// <summary>
        /// XmlSerializer skips this property, and Column1WidthS carries the same width in and out
        /// as an int.
        /// </summary>
        [XmlIgnore]
        public DataGridLength Column1Width
        {
            get
            {
                return this.mColumn1Width;
            }

            // No equality check: assigning the current value still raises PropertyChanged, so
            // every FillFrom call raises one event per property even when nothing differs.
            set
            {
                this.mColumn1Width = value;
                // The string must match the property name exactly, or bindings to Column1Width
                // will not refresh.
                this.RaisePropertyChanged("Column1Width");
            }
        }
        /// <summary>
        /// Serialized form of Column1Width. The getter casts DisplayValue to int, which drops the
        /// fraction toward zero, so 60.6 is saved as 60.
        /// </summary>
        public int Column1WidthS
        {
            get
            {
                return (int)this.Column1Width.DisplayValue;
            }

            set
            {
                // An int converts implicitly to a pixel DataGridLength. Assigning through
                // Column1Width rather than the field raises PropertyChanged for "Column1Width",
                // and no notification in this class ever names "Column1WidthS".
                this.Column1Width = value;
            }
        }

        /// <summary>
        /// Every width field starts as a pixel-unit length, so each int twin has a numeric display
        /// value to read from the start; here it reads 65.
        /// </summary>
        private DataGridLength mColumn2Width = new DataGridLength(65);
        [XmlIgnore]
        public DataGridLength Column2Width
        {
            get
            {
                return this.mColumn2Width;
            }

            set
            {
                this.mColumn2Width = value;
                this.RaisePropertyChanged("Column2Width");
            }
        }
        public int Column2WidthS
        {
            get
            {
                // Reads DisplayValue rather than Value, so what is saved is the display width the
                // stored length carries at save time.
                return (int)this.Column2Width.DisplayValue;
            }

            set
            {
                // A saved 65 comes back as a 65-pixel length, whatever unit the previous length
                // had.
                this.Column2Width = value;
            }
        }

        private DataGridLength mColumn3Width = new DataGridLength(75);
        [XmlIgnore]
        public DataGridLength Column3Width
        {
            get
            {
                return this.mColumn3Width;
            }

            set
            {
                this.mColumn3Width = value;
                this.RaisePropertyChanged("Column3Width");
            }
        }
        public int Column3WidthS
        {
            get
            {
                // Truncation, not rounding: a display width of 74.99 is saved as 74. The fraction
                // is lost once, and the whole-number width then survives later save and load
                // cycles.
                return (int)this.Column3Width.DisplayValue;
            }

            set
            {
                this.Column3Width = value;
            }
        }

        private DataGridLength mColumn4Width = new DataGridLength(50);
        [XmlIgnore]
        public DataGridLength Column4Width
        {
            get
            {
                return this.mColumn4Width;
            }

            set
            {
                this.mColumn4Width = value;
                // The event name and the property name change together; renaming one without the
                // other silently stops binding updates.
                this.RaisePropertyChanged("Column4Width");
            }
        }
        public int Column4WidthS
        {
            get
            {
                return (int)this.Column4Width.DisplayValue;
            }

            set
            {
                // Because the setter goes through Column4Width, setting the int raises
                // PropertyChanged for any handler already subscribed, just as assigning the
                // DataGridLength directly would.
                this.Column4Width = value;
            }
        }

        private DataGridLength mColumn5Width = new DataGridLength(45);
        [XmlIgnore]
        public DataGridLength Column5Width
        {
            get
            {
                return this.mColumn5Width;
            }

            set
            {
                this.mColumn5Width = value;
                this.RaisePropertyChanged("Column5Width");
            }
        }
        public int Column5WidthS
        {
            get
            {
                return (int)this.Column5Width.DisplayValue;
            }

            set
            {
                // Any int is accepted here, including 0 or negatives. No range check happens in
                // this class, so the value goes straight to the DataGridLength conversion.
                this.Column5Width = value;
            }
        }

        private DataGridLength mColumn6Width = new DataGridLength(50);
        [XmlIgnore]
        public DataGridLength Column6Width
        {
            get
            {
                return this.mColumn6Width;
            }

            set
            {
                this.mColumn6Width = value;
                this.RaisePropertyChanged("Column6Width");
            }
        }
        public int Column6WidthS
        {
            get
            {
                return (int)this.Column6Width.DisplayValue;
            }

            set
            {
                // Setting the twin replaces the whole length: a column that held a star or auto
                // width becomes a fixed pixel width of the given number.
                this.Column6Width = value;
            }
        }

        private DataGridLength mColumn7Width = new DataGridLength(45);
        [XmlIgnore]
        public DataGridLength Column7Width
        {
            get
            {
                return this.mColumn7Width;
            }

            set
            {
                this.mColumn7Width = value;
                this.RaisePropertyChanged("Column7Width");
            }
        }
        public int Column7WidthS
        {
            get
            {
                return (int)this.Column7Width.DisplayValue;
            }

            set
            {
                this.Column7Width = value;
            }
        }

        private DataGridLength mColumn8Width = new DataGridLength(60);
        [XmlIgnore]
        public DataGridLength Column8Width
        {
            get
            {
                return this.mColumn8Width;
            }

            set
            {
                this.mColumn8Width = value;
                this.RaisePropertyChanged("Column8Width");
            }
        }
        public int Column8WidthS
        {
            get
            {
                return (int)this.Column8Width.DisplayValue;
            }

            set
            {
                this.Column8Width = value;
            }
        }

        private DataGridLength mColumn9Width = new DataGridLength(60);
        [XmlIgnore]
        public DataGridLength Column9Width
        {
            get
            {
                return this.mColumn9Width;
            }

            set
            {
                this.mColumn9Width = value;
                this.RaisePropertyChanged("Column9Width");
            }
        }
        public int Column9WidthS
        {
            get
            {
                return (int)this.Column9Width.DisplayValue;
            }

            set
            {
                this.Column9Width = value;
            }
        }

        /// <summary>
        /// The later columns have the widest defaults: 11, 12 and 13 start at 100, 150 and 200
        /// pixels.
        /// </summary>
        private DataGridLength mColumn10Width = new DataGridLength(80);
        [XmlIgnore]
        public DataGridLength Column10Width
        {
            get
            {
                return this.mColumn10Width;
            }

            set
            {
                this.mColumn10Width = value;
                this.RaisePropertyChanged("Column10Width");
            }
        }
        public int Column10WidthS
        {
            get
            {
                return (int)this.Column10Width.DisplayValue;
            }

            set
            {
                this.Column10Width = value;
            }
        }

        private DataGridLength mColumn11Width = new DataGridLength(100);
        [XmlIgnore]
        public DataGridLength Column11Width
        {
            get
            {
                return this.mColumn11Width;
            }

            set
            {
                this.mColumn11Width = value;
                this.RaisePropertyChanged("Column11Width");
            }
        }
        public int Column11WidthS
        {
            get
            {
                return (int)this.Column11Width.DisplayValue;
            }

            set
            {
                this.Column11Width = value;
            }
        }

        private DataGridLength mColumn12Width = new DataGridLength(150);
        [XmlIgnore]
        public DataGridLength Column12Width
        {
            get
            {
                return this.mColumn12Width;
            }

            set
            {
                this.mColumn12Width = value;
                this.RaisePropertyChanged("Column12Width");
            }
        }
        public int Column12WidthS
        {
            get
            {
                return (int)this.Column12Width.DisplayValue;
            }

            set
            {
                this.Column12Width = value;
            }
        }

        private DataGridLength mColumn13Width = new DataGridLength(200);
        [XmlIgnore]
        public DataGridLength Column13Width
        {
            get
            {
                return this.mColumn13Width;
            }

            set
            {
                this.mColumn13Width = value;
                this.RaisePropertyChanged("Column13Width");
            }
        }
        public int Column13WidthS
        {
            get
            {
                // For the default 200-pixel length the getter returns 200, and setting 200 back
                // creates an equal pixel length, so an untouched column keeps its width through a
                // save and a load.
                return (int)this.Column13Width.DisplayValue;
            }

            set
            {
                this.Column13Width = value;
            }
        }

        /// <summary>
        /// The Visibility properties have no XmlIgnore, so XmlSerializer writes them directly as
        /// enum names. All thirteen start as Visible.
        /// </summary>
        private Visibility mColumn1Visibility = Visibility.Visible;
        public Visibility Column1Visibility
        {
            get
            {
                return this.mColumn1Visibility;
            }

            set
            {
                this.mColumn1Visibility = value;
                // Unlike the widths, visibility has no twin; the same property is both bound and
                // serialized.
                this.RaisePropertyChanged("Column1Visibility");
            }
        }

        private Visibility mColumn2Visibility = Visibility.Visible;
        public Visibility Column2Visibility
        {
            get
            {
                return this.mColumn2Visibility;
            }

            set
            {
                this.mColumn2Visibility = value;
                this.RaisePropertyChanged("Column2Visibility");
            }
        }

        private Visibility mColumn3Visibility = Visibility.Visible;
        public Visibility Column3Visibility
        {
            get
            {
                return this.mColumn3Visibility;
            }

            set
            {
                this.mColumn3Visibility = value;
                this.RaisePropertyChanged("Column3Visibility");
            }
        }

        private Visibility mColumn4Visibility = Visibility.Visible;
        public Visibility Column4Visibility
        {
            get
            {
                return this.mColumn4Visibility;
            }

            set
            {
                this.mColumn4Visibility = value;
                this.RaisePropertyChanged("Column4Visibility");
            }
        }

        private Visibility mColumn5Visibility = Visibility.Visible;
        public Visibility Column5Visibility
        {
            get
            {
                return this.mColumn5Visibility;
            }

            set
            {
                this.mColumn5Visibility = value;
                this.RaisePropertyChanged("Column5Visibility");
            }
        }

        private Visibility mColumn6Visibility = Visibility.Visible;
        public Visibility Column6Visibility
        {
            get
            {
                return this.mColumn6Visibility;
            }

            set
            {
                this.mColumn6Visibility = value;
                this.RaisePropertyChanged("Column6Visibility");
            }
        }

        private Visibility mColumn7Visibility = Visibility.Visible;
        public Visibility Column7Visibility
        {
            get
            {
                return this.mColumn7Visibility;
            }

            set
            {
                this.mColumn7Visibility = value;
                this.RaisePropertyChanged("Column7Visibility");
            }
        }

        /// <summary>
        /// The same store-then-raise order as the width setters: a handler that reads
        /// Column8Visibility during the event already gets the new value.
        /// </summary>
        private Visibility mColumn8Visibility = Visibility.Visible;
        public Visibility Column8Visibility
        {
            get
            {
                return this.mColumn8Visibility;
            }

            set
            {
                this.mColumn8Visibility = value;
                this.RaisePropertyChanged("Column8Visibility");
            }
        }

        private Visibility mColumn9Visibility = Visibility.Visible;
        public Visibility Column9Visibility
        {
            get
            {
                return this.mColumn9Visibility;
            }

            set
            {
                this.mColumn9Visibility = value;
                this.RaisePropertyChanged("Column9Visibility");
            }
        }

        private Visibility mColumn10Visibility = Visibility.Visible;
        public Visibility Column10Visibility
        {
            get
            {
                return this.mColumn10Visibility;
            }

            set
            {
                this.mColumn10Visibility = value;
                this.RaisePropertyChanged("Column10Visibility");
            }
        }

        private Visibility mColumn11Visibility = Visibility.Visible;
        public Visibility Column11Visibility
        {
            get
            {
                return this.mColumn11Visibility;
            }

            set
            {
                this.mColumn11Visibility = value;
                this.RaisePropertyChanged("Column11Visibility");
            }
        }

        private Visibility mColumn12Visibility = Visibility.Visible;
        public Visibility Column12Visibility
        {
            get
            {
                return this.mColumn12Visibility;
            }

            set
            {
                this.mColumn12Visibility = value;
                this.RaisePropertyChanged("Column12Visibility");
            }
        }

        private Visibility mColumn13Visibility = Visibility.Visible;
        public Visibility Column13Visibility
        {
            get
            {
                return this.mColumn13Visibility;
            }

            set
            {
                this.mColumn13Visibility = value;
                this.RaisePropertyChanged("Column13Visibility");
            }
        }

        #endregion

        /// <summary>
        /// Copies all thirteen widths and visibilities from src through the public setters, so each
        /// of the 26 assignments raises PropertyChanged and bound columns update in place. A null
        /// src leaves everything unchanged and raises nothing.
        /// </summary>
        public void FillFrom(GridStatusObject src)
        {
            if (src != null)
            {
                // Copies the DataGridLength struct itself, not the int twin, so the unit and the
                // display value pass over intact instead of being truncated to whole pixels.
                this.Column1Width = src.Column1Width;
                // Width and visibility go pair by pair, so handlers can see a column whose width
                // is new while its visibility is still the old value.
                this.Column1Visibility = src.Column1Visibility;

                this.Column2Width = src.Column2Width;
                this.Column2Visibility = src.Column2Visibility;

                this.Column3Width = src.Column3Width;
                this.Column3Visibility = src.Column3Visibility;

                this.Column4Width = src.Column4Width;
                this.Column4Visibility = src.Column4Visibility;

                this.Column5Width = src.Column5Width;
                this.Column5Visibility = src.Column5Visibility;

                this.Column6Width = src.Column6Width;
                this.Column6Visibility = src.Column6Visibility;

                this.Column7Width = src.Column7Width;
                this.Column7Visibility = src.Column7Visibility;

                this.Column8Width = src.Column8Width;
                this.Column8Visibility = src.Column8Visibility;

                this.Column9Width = src.Column9Width;
                this.Column9Visibility = src.Column9Visibility;

                this.Column10Width = src.Column10Width;
                this.Column10Visibility = src.Column10Visibility;

                this.Column11Width = src.Column11Width;
                this.Column11Visibility = src.Column11Visibility;

                this.Column12Width = src.Column12Width;
                this.Column12Visibility = src.Column12Visibility;

                // Column 13 is the last pair copied. A new column needs its field, its width pair,
                // its visibility property and a line here, or FillFrom will not copy it.
                this.Column13Width = src.Column13Width;
                this.Column13Visibility = src.Column13Visibility;
            }
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate into a local before the null test, so a handler removed on another
        /// thread between the test and the call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
