using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Pridevex.ZWave.UPnPBridge.UTools
{
    /// <summary>
    /// One SSDP datagram: its start line ("M-SEARCH * HTTP/1.1", "NOTIFY * HTTP/1.1" or
    /// "HTTP/1.1 200 OK") and its headers, whose names are matched without regard to case.
    /// </summary>
    public class SsdpMessage
    {
        private Dictionary<string, string> mHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string StartLine { get; set; }

        public IPEndPoint RemoteEndPoint { get; set; }

        /// <summary>
        /// Value of a header, or null when the message has none of that name.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return mHeaders.TryGetValue(name, out value) ? value : null;
            }
            set { mHeaders[name] = value; }
        }

        public static SsdpMessage Parse(byte[] data, int length, IPEndPoint remoteEndPoint)
        {
            string[] lines = Encoding.UTF8.GetString(data, 0, length).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            SsdpMessage message = new SsdpMessage();
            message.StartLine = lines[0].Trim();
            message.RemoteEndPoint = remoteEndPoint;
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    message[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
            }
            return message;
        }

        public byte[] ToBytes()
        {
            StringBuilder text = new StringBuilder(StartLine).Append("\r\n");
            foreach (KeyValuePair<string, string> header in mHeaders)
            {
                text.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            return Encoding.UTF8.GetBytes(text.Append("\r\n").ToString());
        }
    }

    /// <summary>
    /// Simple Service Discovery: the multicast group, the search a control point sends and the
    /// address this host announces its devices on.
    /// </summary>
    public static class Ssdp
    {
        public const string MulticastAddress = "239.255.255.250";
        public const int Port = 1900;
        public const string RootDevice = "upnp:rootdevice";
        public const string All = "ssdp:all";

        public static IPEndPoint MulticastEndPoint
        {
            get { return new IPEndPoint(IPAddress.Parse(MulticastAddress), Port); }
        }

        /// <summary>
        /// Sends an M-SEARCH for the search target and collects the answers that come back within
        /// mx seconds plus one, one per unique service name (USN).
        /// </summary>
        public static List<SsdpMessage> Search(string searchTarget, int mx)
        {
            List<SsdpMessage> answers = new List<SsdpMessage>();
            List<string> usns = new List<string>();
            SsdpMessage search = new SsdpMessage();
            search.StartLine = "M-SEARCH * HTTP/1.1";
            search["HOST"] = MulticastAddress + ":" + Port;
            search["MAN"] = "\"ssdp:discover\"";
            search["MX"] = mx.ToString();
            search["ST"] = searchTarget;
            byte[] request = search.ToBytes();

            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                // UDP may drop a datagram, so the search goes out twice.
                client.Send(request, request.Length, MulticastEndPoint);
                client.Send(request, request.Length, MulticastEndPoint);
                DateTime end = DateTime.Now.AddSeconds(mx + 1);
                while (DateTime.Now < end)
                {
                    if (!client.Client.Poll(100000, SelectMode.SelectRead))
                    {
                        continue;
                    }
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = client.Receive(ref remote);
                    SsdpMessage answer = SsdpMessage.Parse(data, data.Length, remote);
                    if (answer.StartLine.StartsWith("HTTP/1.1 200", StringComparison.OrdinalIgnoreCase) && answer["LOCATION"] != null
                        && !usns.Contains(answer["USN"] ?? answer["LOCATION"]))
                    {
                        usns.Add(answer["USN"] ?? answer["LOCATION"]);
                        answers.Add(answer);
                    }
                }
            }
            return answers;
        }

        /// <summary>
        /// The IPv4 address devices are announced on: that of the first running multicast
        /// interface other than loopback, or loopback when there is none.
        /// </summary>
        public static IPAddress LocalAddress
        {
            get
            {
                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus != OperationalStatus.Up || !networkInterface.SupportsMulticast
                        || networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                        {
                            return address.Address;
                        }
                    }
                }
                return IPAddress.Loopback;
            }
        }
    }
}
