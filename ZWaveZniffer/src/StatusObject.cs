/*
 * Holds a set of counters and text values, each backed by a private field whose setter stores the
 * new value and then calls RaisePropertyChanged with the property's name. Subscribers to
 * PropertyChanged, such as data-bound views, learn of every assignment this way. The class
 * computes nothing itself and needs no particular order of calls.
 */
using System;
using System.ComponentModel;

namespace ZWaveZniffer
{
    public class StatusObject : INotifyPropertyChanged
    {
        private int mFrameCount = 0;
        public int FrameCount
        {
            get { return mFrameCount; }
            // The event fires on every assignment, even when the new value equals the old one, so
            // setting FrameCount to 5 twice notifies twice.
            set { mFrameCount = value; RaisePropertyChanged("FrameCount"); }
        }

        /// <summary>
        /// Starts as an empty string, while mTextHex, mPort, mFrequency and mTraceComment have no
        /// initializer and stay null until first set.
        /// </summary>
        string mFilePath = "";
        public string FilePath
        {
            get { return mFilePath; }
            set { mFilePath = value; RaisePropertyChanged("FilePath"); }
        }

        int mFramesDensity = 0;
        public int FramesDensity
        {
            get { return mFramesDensity; }
            set { mFramesDensity = value; RaisePropertyChanged("FramesDensity"); }
        }

        int mBytesDensity = 0;
        public int BytesDensity
        {
            get { return mBytesDensity; }
            set { mBytesDensity = value; RaisePropertyChanged("BytesDensity"); }
        }

        private long mLineNo = 0;
        public long LineNo
        {
            get { return mLineNo; }
            set { mLineNo = value; RaisePropertyChanged("LineNo"); }
        }

        private string mTextHex;
        public string TextHex
        {
            get { return mTextHex; }
            set { mTextHex = value; RaisePropertyChanged("TextHex"); }
        }

        private int mSelectedCount = 0;
        public int SelectedCount
        {
            get { return mSelectedCount; }
            set { mSelectedCount = value; RaisePropertyChanged("SelectedCount"); }
        }

        private int mSelectedTimespan = 0;
        public int SelectedTimespan
        {
            get { return mSelectedTimespan; }
            set { mSelectedTimespan = value; RaisePropertyChanged("SelectedTimespan"); }
        }

        private string mPort;
        public string Port
        {
            get { return mPort; }
            set { mPort = value; RaisePropertyChanged("Port"); }
        }

        private string mFrequency;
        public string Frequency
        {
            get { return mFrequency; }
            set { mFrequency = value; RaisePropertyChanged("Frequency"); }
        }


        private string mTraceComment;
        public string TraceComment
        {
            get { return mTraceComment; }
            set { mTraceComment = value; RaisePropertyChanged("TraceComment"); }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The string passed must match the property's name exactly, since listeners see only that
        /// name; with no handler subscribed, PropertyChanged is null and the call does nothing.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName )
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }

    }
}
