namespace ZWaveZniffer.Colors
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>Row colours of the trace, read from ColorSettings.xml; the first rule a frame meets gives its colour.</summary>
    [XmlRoot("ColorSettings")]
    public class ColorSettings
    {
        public ColorSettings()
        {
            FrameBackColors = new List<FrameColor>();
            FrameForeColors = new List<FrameColor>();
        }

        [XmlArrayItem("FrameColor")]
        public List<FrameColor> FrameBackColors { get; set; }

        [XmlArrayItem("FrameColor")]
        public List<FrameColor> FrameForeColors { get; set; }
    }

    /// <summary>A colour and the frame fields it applies to; a field left out (…Specified false, no header codes) matches any frame.</summary>
    public class FrameColor
    {
        [XmlAttribute]
        public string Color { get; set; }

        [XmlAttribute]
        public byte Speed { get; set; }

        [XmlIgnore]
        public bool SpeedSpecified { get; set; }

        [XmlAttribute]
        public bool CrcOk { get; set; }

        [XmlIgnore]
        public bool CrcOkSpecified { get; set; }

        [XmlArrayItem("HeaderCode")]
        public List<byte> HeaderCodes { get; set; }

        [XmlAttribute]
        public bool IsWakeUpBeam { get; set; }

        [XmlIgnore]
        public bool IsWakeUpBeamSpecified { get; set; }
    }
}
