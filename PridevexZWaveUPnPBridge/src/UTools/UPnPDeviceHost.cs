/*
 * One HTTP listener and one SSDP socket serve every hosted device; both are opened on the first
 * Add. Devices live in mDevices keyed by their UDN without the "uuid:" prefix, and that key is the
 * first path segment of every URL the host gives out. Callers of Add and Remove, the SSDP receive
 * thread and the HttpListener callbacks all share mDevices under its lock; Answer and Dispose copy
 * the devices under the lock and send outside it. Dispose sends byebye while the socket is still
 * open and only then closes both servers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;

namespace Pridevex.ZWave.UPnPBridge.UTools
{
    /// <summary>
    /// Hosts devices on the network: announces them by SSDP (NOTIFY ssdp:alive when added,
    /// ssdp:byebye when removed), answers M-SEARCH for them, serves their descriptions and
    /// service descriptions over HTTP and passes SOAP control requests to HandleAction.
    /// </summary>
    public class UPnPDeviceHost : IDisposable
    {
        /// <summary>
        /// Seconds a control point may cache an alive announcement or a search response.
        /// </summary>
        private const int MaxAge = 1800;
        private const string ServerName = "Mono/CLR UPnP/1.0 Pridevex-UPnPBridge/1.0";

        /// <summary>
        /// A second Add of a device with the same UDN replaces the earlier entry under that key.
        /// </summary>
        private Dictionary<string, ZWaveUPnPDevice> mDevices = new Dictionary<string, ZWaveUPnPDevice>();
        private HttpListener mListener;
        private UdpClient mSsdpClient;
        /// <summary>
        /// Ends with "/", so Add can append the key directly.
        /// </summary>
        private string mBaseUrl;

        /// <summary>
        /// Address of the HTTP server, e.g. "http://192.0.2.1:40000/"; null until the first device
        /// is added.
        /// </summary>
        public string BaseUrl
        {
            get { return mBaseUrl; }
        }

        /// <summary>
        /// Drops everything up to the first colon: "uuid:abc" becomes "abc", and a UDN without a
        /// colon is kept whole because IndexOf returns -1. A device must have a UDN before Add, or
        /// this throws NullReferenceException.
        /// </summary>
        private static string Key(ZWaveUPnPDevice device)
        {
            return device.UDN.Substring(device.UDN.IndexOf(':') + 1);
        }

        /// <summary>
        /// Serves the device from now on and sends its ssdp:alive notifications.
        /// </summary>
        public void Add(ZWaveUPnPDevice device)
        {
            // Start runs inside the lock, so two concurrent first Adds cannot open two servers.
            lock (mDevices)
            {
                if (mListener == null)
                {
                    Start();
                }
                string key = Key(device);
                // Location is absolute, but the service URLs are host-relative; a client's Load
                // resolves them against Location because the served description has no URLBase.
                // For key "abc" the control URL is "/abc/<ShortId>/control". EventSubUrl is empty
                // because no eventing path is served.
                device.Location = mBaseUrl + key + "/description.xml";
                foreach (UPnPService service in device.Services)
                {
                    service.ScpdUrl = "/" + key + "/" + service.ShortId + "/scpd.xml";
                    service.ControlUrl = "/" + key + "/" + service.ShortId + "/control";
                    service.EventSubUrl = "";
                }
                mDevices[key] = device;
            }
            // Sends one alive message per target, outside the lock. A renderer with one service
            // sends four: root device, UDN, device type and service type.
            Notify(device, "ssdp:alive");
        }

        /// <summary>
        /// Sends the device's ssdp:byebye notifications and stops serving it.
        /// </summary>
        public void Remove(ZWaveUPnPDevice device)
        {
            lock (mDevices)
            {
                // Removing a device that is not hosted sends no byebye.
                if (!mDevices.Remove(Key(device)))
                {
                    return;
                }
            }
            Notify(device, "ssdp:byebye");
        }

        /// <summary>
        /// Opens the SSDP socket on the multicast group and the HTTP server on a free port; when
        /// either fails, neither stays open.
        /// </summary>
        private void Start()
        {
            // The port the OS picks for this throwaway listener becomes the HTTP port once the
            // probe is released.
            TcpListener probe = new TcpListener(IPAddress.Any, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            UdpClient ssdpClient = new UdpClient();
            HttpListener listener = new HttpListener();
            try
            {
                // ReuseAddress has to be set before Bind so that this socket can share port 1900
                // with other SSDP listeners on the machine.
                ssdpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                ssdpClient.Client.Bind(new IPEndPoint(IPAddress.Any, Ssdp.Port));
                ssdpClient.JoinMulticastGroup(IPAddress.Parse(Ssdp.MulticastAddress));
                listener.Prefixes.Add(string.Format("http://*:{0}/", port));
                listener.Start();
            }
            catch (Exception)
            {
                ssdpClient.Close();
                listener.Close();
                throw;
            }

            // The announced address is a concrete interface address rather than the wildcard
            // prefix, so Location is reachable. These fields are set only after both servers
            // opened, so after a failure mListener stays null and the next Add tries Start again.
            mBaseUrl = string.Format("http://{0}:{1}/", Ssdp.LocalAddress, port);
            mSsdpClient = ssdpClient;
            mListener = listener;
            // The listener is passed as state, so the callback chain keeps using this instance
            // even after Dispose sets mListener to null.
            mListener.BeginGetContext(OnContext, mListener);
            Thread receiver = new Thread(ReceiveSsdp);
            // Background, so a blocked Receive does not keep the process alive; the thread ends
            // once Dispose closes the socket.
            receiver.IsBackground = true;
            receiver.Start(mSsdpClient);
        }

        /// <summary>
        /// Notification types and unique service names of a device: the root device, the device
        /// itself, its type and each service type.
        /// </summary>
        private static List<KeyValuePair<string, string>> Targets(ZWaveUPnPDevice device)
        {
            List<KeyValuePair<string, string>> targets = new List<KeyValuePair<string, string>>();
            // For UDN "uuid:abc", this target's USN is "uuid:abc::upnp:rootdevice", while the UDN
            // target below uses the UDN alone as its USN.
            targets.Add(new KeyValuePair<string, string>(Ssdp.RootDevice, device.UDN + "::" + Ssdp.RootDevice));
            targets.Add(new KeyValuePair<string, string>(device.UDN, device.UDN));
            targets.Add(new KeyValuePair<string, string>(device.DeviceType, device.UDN + "::" + device.DeviceType));
            foreach (UPnPService service in device.Services)
            {
                targets.Add(new KeyValuePair<string, string>(service.ServiceType, device.UDN + "::" + service.ServiceType));
            }
            return targets;
        }

        private void Notify(ZWaveUPnPDevice device, string notificationSubType)
        {
            foreach (KeyValuePair<string, string> target in Targets(device))
            {
                SsdpMessage notify = new SsdpMessage();
                notify.StartLine = "NOTIFY * HTTP/1.1";
                notify["HOST"] = Ssdp.MulticastAddress + ":" + Ssdp.Port;
                // A byebye carries only HOST, NT, NTS and USN.
                if (notificationSubType == "ssdp:alive")
                {
                    notify["CACHE-CONTROL"] = "max-age=" + MaxAge;
                    notify["LOCATION"] = device.Location;
                    notify["SERVER"] = ServerName;
                }
                notify["NT"] = target.Key;
                notify["NTS"] = notificationSubType;
                notify["USN"] = target.Value;
                Send(notify, Ssdp.MulticastEndPoint);
            }
        }

        /// <summary>
        /// Send failures are swallowed; ObjectDisposedException occurs once Dispose has closed the
        /// socket.
        /// </summary>
        private void Send(SsdpMessage message, IPEndPoint endPoint)
        {
            byte[] data = message.ToBytes();
            try
            {
                mSsdpClient.Send(data, data.Length, endPoint);
            }
            catch (SocketException)
            {
                // A network without a multicast route drops the announcement; searches are still answered.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void ReceiveSsdp(object state)
        {
            UdpClient client = (UdpClient)state;
            while (true)
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try
                {
                    // Both exceptions mean the socket was closed, which ends this thread.
                    data = client.Receive(ref remote);
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                SsdpMessage search = SsdpMessage.Parse(data, data.Length, remote);
                // Only searches with an ST header are answered; NOTIFY messages, including this
                // host's own announcements looped back by multicast, are ignored.
                if (search.StartLine.StartsWith("M-SEARCH", StringComparison.OrdinalIgnoreCase) && search["ST"] != null)
                {
                    Answer(search);
                }
            }
        }

        /// <summary>
        /// Answers a search for ssdp:all, upnp:rootdevice, a UDN, a device type or a service type
        /// with one unicast response per matching target of each hosted device.
        /// </summary>
        private void Answer(SsdpMessage search)
        {
            List<ZWaveUPnPDevice> devices;
            lock (mDevices)
            {
                // The copy lets the answers be sent without holding the lock that Add, Remove and
                // Serve also take.
                devices = new List<ZWaveUPnPDevice>(mDevices.Values);
            }
            foreach (ZWaveUPnPDevice device in devices)
            {
                foreach (KeyValuePair<string, string> target in Targets(device))
                {
                    // ST is compared exactly and case-sensitively. An ssdp:all search gets every
                    // target, so a renderer with one service sends four responses.
                    if (search["ST"] == Ssdp.All || search["ST"] == target.Key)
                    {
                        SsdpMessage answer = new SsdpMessage();
                        answer.StartLine = "HTTP/1.1 200 OK";
                        answer["CACHE-CONTROL"] = "max-age=" + MaxAge;
                        // EXT is sent with an empty value, which ToBytes writes as "EXT: ".
                        answer["EXT"] = "";
                        answer["LOCATION"] = device.Location;
                        answer["SERVER"] = ServerName;
                        answer["ST"] = target.Key;
                        answer["USN"] = target.Value;
                        // Responses go by unicast to the endpoint the search came from.
                        Send(answer, search.RemoteEndPoint);
                    }
                }
            }
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListener listener = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try
            {
                // BeginGetContext is called again before Serve, so the next request can be
                // accepted while this one is handled. Once the listener is closed, EndGetContext
                // throws and returning ends the chain.
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, listener);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                Serve(context);
            }
            catch (Exception)
            {
                // Any failure other than a UPnPException, such as an XmlException from a malformed
                // SOAP body, drops the connection without a status.
                context.Response.Abort();
            }
        }

        /// <summary>
        /// GET /{udn}/description.xml, GET /{udn}/{service}/scpd.xml and POST /{udn}/{service}/control.
        /// </summary>
        private void Serve(HttpListenerContext context)
        {
            // "/abc/description.xml" gives ["abc", "description.xml"] and "/abc/svc/control" gives
            // ["abc", "svc", "control"]; "/" gives [""], which matches no device and gets a 404.
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            ZWaveUPnPDevice device;
            lock (mDevices)
            {
                mDevices.TryGetValue(path[0], out device);
            }
            // A service is looked up only for three-segment paths, so the branches that test
            // path[2] need no separate length check.
            UPnPService service = device == null || path.Length != 3 ? null :
                device.Services.Find(delegate(UPnPService s) { return s.ShortId == path[1]; });

            if (device != null && path.Length == 2 && path[1] == "description.xml")
            {
                Reply(context, 200, device.GetDescription());
            }
            else if (service != null && path[2] == "scpd.xml")
            {
                // Served for any HTTP method; only control requires POST.
                Reply(context, 200, service.Scpd);
            }
            else if (service != null && path[2] == "control" && context.Request.HttpMethod == "POST")
            {
                try
                {
                    string action;
                    // The action name is the local name of the body element, and the response
                    // element is that name plus "Response". An envelope with an empty body raises
                    // UPnPException 402, which becomes a fault.
                    Dictionary<string, string> arguments = Soap.ReadBody(context.Request.InputStream, out action);
                    List<KeyValuePair<string, string>> outArguments = device.HandleAction(service, action, arguments);
                    Reply(context, 200, Soap.Envelope(service.ServiceType, action + "Response", outArguments));
                }
                catch (UPnPException exception)
                {
                    Reply(context, 500, Soap.Fault(exception.ErrorCode, exception.ErrorDescription));
                }
            }
            else
            {
                // Unknown paths, unknown keys and non-POST control requests all get an empty 404.
                Reply(context, 404, "");
            }
        }

        private static void Reply(HttpListenerContext context, int statusCode, string body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "text/xml; charset=\"utf-8\"";
            context.Response.AddHeader("SERVER", ServerName);
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            // Close sends the response and ends this request.
            context.Response.Close();
        }

        /// <summary>
        /// Sends byebye for every device still hosted and closes the sockets.
        /// </summary>
        public void Dispose()
        {
            // Remove sends each device's byebye while the SSDP socket is still open. A second
            // Dispose finds no devices and a null listener, so it does nothing.
            List<ZWaveUPnPDevice> devices;
            lock (mDevices)
            {
                devices = new List<ZWaveUPnPDevice>(mDevices.Values);
            }
            foreach (ZWaveUPnPDevice device in devices)
            {
                Remove(device);
            }
            if (mListener != null)
            {
                // Closing the SSDP socket ends ReceiveSsdp, and closing the listener ends the
                // OnContext chain.
                mSsdpClient.Close();
                mListener.Close();
                mListener = null;
            }
        }
    }
}
