namespace ZWave.ZnifferApplication.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZWave.Layers;

    /// <summary>
    /// A sniffed Z-Wave MAC frame, decoded. The frame: home id (4), source, frame control (2: header type in the low
    /// nibble of the first byte, wake-up beam bits 6..5 and the sequence number in the low nibble of the second),
    /// length of the whole frame, destination field, payload, then an XOR checksum (9.6 and 40 kbit/s) or a CRC-16
    /// (100 kbit/s and faster). The destination field of a multicast is a node mask (first byte: byte offset in the
    /// top 3 bits, mask length in the low 5); a routed frame's payload starts with the routing header (flags, repeater
    /// count and hop index, repeaters).
    /// </summary>
    public class ZnifferFrame
    {
        public const byte HeaderBeam = 0x00;
        public const byte HeaderSinglecast = 0x01;
        public const byte HeaderMulticast = 0x02;
        public const byte HeaderAck = 0x03;
        public const byte HeaderRouted = 0x08;
        public const byte NoHop = 255;

        public const byte RoutedAckFlag = 0x01;
        public const byte RoutedErrorFlag = 0x02;
        public const byte RoutedInboundFlag = 0x10;

        /// <summary>The header texts a frame can have, as header filters list them.</summary>
        public static readonly string[] HeaderTexts =
        {
            "Singlecast", "Multicast", "Ack", "Routed Singlecast", "Routed Ack", "Routed Error", "Wake Up Beam", "Unknown"
        };

        public ZnifferFrame()
        {
            SrcHop = NoHop;
            DestHop = NoHop;
        }

        public byte Source { get; set; }
        /// <summary>The node that sent this hop of a routed frame; 255 when not routed.</summary>
        public byte SrcHop { get; set; }
        public byte[] Destination { get; set; }
        /// <summary>The node that receives this hop of a routed frame; 255 when not routed.</summary>
        public byte DestHop { get; set; }
        /// <summary>0 = 9.6, 1 = 40, 2 = 100, 3 = 200 kbit/s.</summary>
        public byte Speed { get; set; }
        public sbyte Rssi { get; set; }
        public bool CrcOk { get; set; }
        public byte HeaderType { get; set; }
        public byte SequenceNumber { get; set; }
        public int WakeUpCount { get; set; }
        public byte[] HomeId { get; set; }
        public byte[] Repeaters { get; set; }
        public byte[] Payload { get; set; }
        public string HeaderText { get; set; }
        public string ApplicationText { get; set; }
        /// <summary>Sent at low power (bit 5 of the first frame-control byte).</summary>
        public bool IsLowPower { get; set; }
        /// <summary>Flags of the routing header (RoutedAckFlag, RoutedErrorFlag, RoutedInboundFlag).</summary>
        public byte RouteFlags { get; set; }
        /// <summary>Hop index of the routing header.</summary>
        public int Hop { get; set; }

        /// <summary>The MAC header as the trace's header column shows it.</summary>
        public ZWave.Xml.FrameHeader.HeaderValue Header
        {
            get { return new ZWave.Xml.FrameHeader.HeaderValue(this); }
        }

        private static Pridevex.ZWave.XmlDataManager mXmlDataManager = new Pridevex.ZWave.XmlDataManager();

        /// <summary>The command-class data the application text is decoded with (the shipped data unless replaced).</summary>
        public static Pridevex.ZWave.XmlDataManager XmlDataManager
        {
            get { return mXmlDataManager; }
            set { mXmlDataManager = value; }
        }

        /// <summary>Decodes a stored Zniffer report (see ZnifferPort: command byte, then its payload).</summary>
        public static ZnifferFrame Parse(byte[] report)
        {
            ZnifferFrame frame = new ZnifferFrame();
            if (report == null || report.Length < 3)
            {
                frame.HeaderText = "Unknown";
                return frame;
            }
            frame.Speed = report[1];
            frame.Rssi = (sbyte)report[2];
            if (report[0] == ZnifferPort.ReportBeam && report.Length >= 5)
            {
                frame.HeaderType = HeaderBeam;
                frame.HeaderText = "Wake Up Beam";
                frame.Destination = new byte[] { report[3] };
                frame.WakeUpCount = report[4];
                frame.CrcOk = true;
                return frame;
            }
            byte[] mpdu = new byte[report.Length - 3];
            Array.Copy(report, 3, mpdu, 0, mpdu.Length);
            frame.ParseMpdu(mpdu);
            return frame;
        }

        private void ParseMpdu(byte[] mpdu)
        {
            int crcLength = Speed >= 2 ? 2 : 1;
            if (mpdu.Length < 9 + crcLength)
            {
                HeaderText = "Unknown";
                return;
            }
            HomeId = new byte[] { mpdu[0], mpdu[1], mpdu[2], mpdu[3] };
            Source = mpdu[4];
            HeaderType = (byte)(mpdu[5] & 0x0F);
            IsLowPower = (mpdu[5] & 0x20) != 0;
            SequenceNumber = (byte)(mpdu[6] & 0x0F);
            CrcOk = mpdu[7] == mpdu.Length && IsChecksumValid(mpdu, crcLength);
            int end = mpdu.Length - crcLength;
            int pos = 8;
            switch (HeaderType)
            {
                case HeaderSinglecast:
                    HeaderText = "Singlecast";
                    Destination = new byte[] { mpdu[pos++] };
                    break;
                case HeaderAck:
                    HeaderText = "Ack";
                    Destination = new byte[] { mpdu[pos++] };
                    break;
                case HeaderMulticast:
                    HeaderText = "Multicast";
                    int offset = mpdu[pos] >> 5;
                    int maskLength = Math.Min(mpdu[pos] & 0x1F, end - pos - 1);
                    List<byte> nodes = new List<byte>();
                    for (int i = 0; i < maskLength; i++)
                        for (int bit = 0; bit < 8; bit++)
                            if ((mpdu[pos + 1 + i] & (1 << bit)) != 0)
                                nodes.Add((byte)(1 + (offset + i) * 8 + bit));
                    Destination = nodes.ToArray();
                    pos += 1 + maskLength;
                    break;
                case HeaderRouted:
                    Destination = new byte[] { mpdu[pos++] };
                    pos = ParseRoutingHeader(mpdu, pos, end);
                    break;
                default:
                    HeaderText = "Unknown";
                    Destination = new byte[] { mpdu[pos++] };
                    break;
            }
            Payload = new byte[Math.Max(0, end - pos)];
            Array.Copy(mpdu, Math.Min(pos, end), Payload, 0, Payload.Length);
            if (Payload.Length > 0)
                ApplicationText = XmlDataManager.ToString(Payload);
        }

        /// <summary>
        /// Reads the routing header and finds the nodes of this hop: outbound, hop i goes from the source (i = 0)
        /// or repeater i-1 to repeater i or, past the last repeater, the destination; an inbound frame (going back
        /// to the node that set up the route) passes the repeaters in reverse order.
        /// </summary>
        private int ParseRoutingHeader(byte[] mpdu, int pos, int end)
        {
            if (pos + 2 > end)
            {
                HeaderText = "Unknown";
                return pos;
            }
            byte flags = mpdu[pos];
            int count = Math.Min(mpdu[pos + 1] >> 4, end - pos - 2);
            int hop = mpdu[pos + 1] & 0x0F;
            RouteFlags = flags;
            Hop = hop;
            Repeaters = new byte[count];
            Array.Copy(mpdu, pos + 2, Repeaters, 0, count);
            HeaderText = (flags & RoutedErrorFlag) != 0 ? "Routed Error" : (flags & RoutedAckFlag) != 0 ? "Routed Ack" : "Routed Singlecast";
            List<byte> path = new List<byte>();
            path.Add(Source);
            path.AddRange((flags & RoutedInboundFlag) != 0 ? Repeaters.Reverse() : Repeaters);
            path.Add(Destination[0]);
            if (hop < path.Count - 1)
            {
                SrcHop = path[hop];
                DestHop = path[hop + 1];
            }
            return pos + 2 + count;
        }

        private bool IsChecksumValid(byte[] mpdu, int crcLength)
        {
            int count = mpdu.Length - crcLength;
            if (crcLength == 1)
                return ZnifferPort.Checksum(mpdu, 0, count) == mpdu[count];
            ushort crc = Crc16(mpdu, count);
            return mpdu[count] == (byte)(crc >> 8) && mpdu[count + 1] == (byte)crc;
        }

        /// <summary>CRC-16 CCITT (polynomial 0x1021, initial value 0x1D0F) of the first count bytes.</summary>
        public static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0x1D0F;
            for (int i = 0; i < count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
