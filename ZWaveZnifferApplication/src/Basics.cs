namespace ZWave
{
    using System.ComponentModel;

    /// <summary>A log sink that formats like string.Format when arguments are given.</summary>
    public delegate void FormattedStringDelegate(string message, params object[] args);

    /// <summary>A serial port the Zniffer may sit on. Text is what lists show; detection renames it.</summary>
    public class CommunicationPort : INotifyPropertyChanged
    {
        private string mText;

        public CommunicationPort(string name)
        {
            Name = name;
            mText = name;
        }

        public string Name { get; private set; }

        public string Text
        {
            get { return mText; }
            set { mText = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Text")); }
        }

        /// <summary>Sort key of the port in lists.</summary>
        public int Order { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace ZWave.Enums
{
    /// <summary>Serial speeds: the Zniffer dongle runs at 115200, a test board at 230400.</summary>
    public enum BaudRates
    {
        Baud115200 = 115200,
        Baud230400 = 230400
    }
}

namespace ZWave.Xml.FrameHeader
{
    /// <summary>A radio frequency (region) of the Zniffer, known by the device's code.</summary>
    public class RadioFrequency
    {
        public RadioFrequency(byte code)
            : this(code, code.ToString())
        {
        }

        public RadioFrequency(byte code, string name)
        {
            Code = code;
            Name = name;
        }

        public byte Code { get; private set; }

        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            RadioFrequency other = obj as RadioFrequency;
            return other != null && other.Code == Code;
        }

        public override int GetHashCode()
        {
            return Code;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

namespace ZWave.Xml.FrameHeader
{
    using ZWave.ZnifferApplication.Data;

    /// <summary>The MAC header of a frame: kind, route and hop.</summary>
    public class HeaderValue
    {
        private readonly ZnifferFrame mFrame;

        public HeaderValue(ZnifferFrame frame)
        {
            mFrame = frame;
            HeaderDefinition = new HeaderDefinition { Text = frame.HeaderText };
        }

        public HeaderDefinition HeaderDefinition { get; private set; }

        public bool _GetIsLTX() { return mFrame.IsLowPower; }
        public bool _GetIsRouted() { return mFrame.HeaderType == ZnifferFrame.HeaderRouted; }
        public bool _GetIsRoutedAck() { return (mFrame.RouteFlags & ZnifferFrame.RoutedAckFlag) != 0; }
        public bool _GetIsRoutedError() { return (mFrame.RouteFlags & ZnifferFrame.RoutedErrorFlag) != 0; }
        public byte[] _GetDestNodeIds() { return mFrame.Destination; }
        public byte _GetSrcNodeId() { return mFrame.Source; }
        public int _GetHops() { return mFrame.Hop; }
        public byte[] _GetRepeaters() { return mFrame.Repeaters; }
    }

    /// <summary>The kind of a header, by its text.</summary>
    public class HeaderDefinition
    {
        public string Text { get; set; }
    }
}

namespace ZWave.ZnifferApplication.Enums
{
    /// <summary>How a filter's bytes must sit in a value: all of it, anywhere, at its start or at its end.</summary>
    public enum FilterMode
    {
        Equals,
        Contains,
        StartsWith,
        EndsWith
    }
}

namespace ZWave.ZnifferApplication
{
    using System.Collections.Generic;

    /// <summary>A line of the frame details tree.</summary>
    public class DetailsItem
    {
        public DetailsItem(string text)
        {
            Text = text;
            Children = new List<DetailsItem>();
        }

        public string Text { get; set; }

        public List<DetailsItem> Children { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace Utils
{
    /// <summary>Two values; settable and with a parameterless constructor so XmlSerializer can store it.</summary>
    public class Pair<T1, T2>
    {
        public Pair()
        {
        }

        public Pair(T1 first, T2 second)
        {
            First = first;
            Second = second;
        }

        public T1 First { get; set; }

        public T2 Second { get; set; }
    }
}
