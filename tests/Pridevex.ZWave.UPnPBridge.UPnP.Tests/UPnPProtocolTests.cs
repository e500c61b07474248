/*
 * Runs the bridge's UPnP device host on loopback and checks it from the control point side. It
 * covers SSDP searches and alive/byebye notifications, reading a device description back with
 * absolute service URLs, and SOAP actions that either reach the hosted device's callback or come
 * back as UPnP errors. Each test builds its own host in a using block, so its devices and sockets
 * are gone before the next test starts.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Pridevex.ZWave.UPnPBridge.UPnPClasses;
using Pridevex.ZWave.UPnPBridge.UTools;
using Xunit;

namespace Pridevex.ZWave.UPnPBridge.UPnP.Tests
{
    /// <summary>
    /// SSDP, description and SOAP round trips between the bridge's device host and its control
    /// point classes on loopback.
    /// </summary>
    public class UPnPProtocolTests
    {
        [NetnsFact]
        public void SearchIsAnsweredForHostedDeviceTypeOnly()
        {
            using (UPnPDeviceHost host = new UPnPDeviceHost())
            {
                ZWaveUPnPBinaryLightDevice light = new ZWaveUPnPBinaryLightDevice("light", on => true);
                host.Add(light);

                // Only a search for the hosted type gets a reply. Its USN joins the UDN and the
                // device type with two colons.
                List<SsdpMessage> answers = Ssdp.Search(ZWaveUPnPBinaryLightDevice.BinaryLightType, 1);
                Assert.Single(answers);
                Assert.Equal(light.Location, answers[0]["LOCATION"]);
                Assert.Equal(light.UDN + "::" + ZWaveUPnPBinaryLightDevice.BinaryLightType, answers[0]["USN"]);

                // No renderer is hosted, so a renderer search gets no reply at all.
                Assert.Empty(Ssdp.Search(ZWaveUPnPMediaRendererDevice.MediaRendererType, 1));
            }
        }

        [NetnsFact]
        public void AddAnnouncesAliveAndRemoveSaysByebye()
        {
            using (UdpClient listener = new UdpClient())
            using (UPnPDeviceHost host = new UPnPDeviceHost())
            {
                // ReuseAddress has to be set before Bind so the listener can share the SSDP port
                // with other sockets on the machine.
                listener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Client.Bind(new IPEndPoint(IPAddress.Any, Ssdp.Port));
                listener.JoinMulticastGroup(IPAddress.Parse(Ssdp.MulticastAddress));
                // A receive that waits longer than 3000 ms throws, so a missing announcement fails
                // the test instead of hanging it.
                listener.Client.ReceiveTimeout = 3000;
                ZWaveUPnPMediaRendererDevice renderer = new ZWaveUPnPMediaRendererDevice("renderer", on => true);

                host.Add(renderer);
                SsdpMessage alive = Receive(listener, "ssdp:alive");
                Assert.Equal(renderer.Location, alive["LOCATION"]);

                host.Remove(renderer);
                SsdpMessage byebye = Receive(listener, "ssdp:byebye");
                Assert.StartsWith(renderer.UDN, byebye["USN"]);
                // After byebye the host holds no device, so even a search for all targets gets no
                // answer.
                Assert.Empty(Ssdp.Search(Ssdp.All, 1));
            }
        }

        /// <summary>
        /// Reads datagrams until a NOTIFY with the wanted NTS arrives, skipping searches and other
        /// notifications. The loop has no end of its own and stops only through the socket's
        /// receive timeout.
        /// </summary>
        private static SsdpMessage Receive(UdpClient listener, string notificationSubType)
        {
            while (true)
            {
                IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                byte[] data = listener.Receive(ref remote);
                SsdpMessage message = SsdpMessage.Parse(data, data.Length, remote);
                if (message.StartLine.StartsWith("NOTIFY") && message["NTS"] == notificationSubType)
                {
                    return message;
                }
            }
        }

        [NetnsFact]
        public void DescriptionIsReadBackWithAbsoluteServiceUrls()
        {
            using (UPnPDeviceHost host = new UPnPDeviceHost())
            {
                // The ampersand checks that the friendly name is escaped in the description XML
                // and read back unchanged.
                ZWaveUPnPBinaryLightDevice light = new ZWaveUPnPBinaryLightDevice("Hall & stairs", on => true);
                host.Add(light);

                ZWaveUPnPDevice found = new ZWaveUPnPDevice();
                found.Load(light.Location);

                Assert.Equal("Hall & stairs", found.FriendlyName);
                Assert.Equal(light.UDN, found.UDN);
                Assert.Equal(ZWaveUPnPBinaryLightDevice.BinaryLightType, found.DeviceType);
                UPnPService service = found.FindService("urn:schemas-upnp-org:service:SwitchPower");
                // Substring(5) drops the uuid: prefix that begins a UPnP UDN. The expected control
                // URL is then the host base, the bare id and the service path, and it is absolute
                // once Load has run.
                Assert.Equal(host.BaseUrl + light.UDN.Substring(5) + "/SwitchPower/control", service.ControlUrl);
                // Setting Proxy to null keeps the loopback request direct. The downloaded SCPD
                // must list the SetTarget action.
                Assert.Contains("<name>SetTarget</name>", new WebClient { Proxy = null }.DownloadString(service.ScpdUrl));
            }
        }

        [NetnsFact]
        public void SetTargetReachesTheHostedDeviceAndStatusFollows()
        {
            using (UPnPDeviceHost host = new UPnPDeviceHost())
            {
                List<bool> switched = new List<bool>();
                host.Add(new ZWaveUPnPBinaryLightDevice("light", on => { switched.Add(on); return true; }));
                ZWaveUPnPBinaryLightDevice found = ZWaveUPnPDevice.Discover<ZWaveUPnPBinaryLightDevice>(ZWaveUPnPBinaryLightDevice.BinaryLightType)[0];

                // The light starts off. After SetTarget(true) the callback has run exactly once,
                // with true, and GetStatus reports the new state.
                Assert.False(found.GetStatus());
                found.SetTarget(true);

                Assert.Equal(new List<bool> { true }, switched);
                Assert.True(found.GetStatus());
            }
        }

        [NetnsFact]
        public void NodeNotReachedAndUnknownActionComeBackAsUPnPErrors()
        {
            using (UPnPDeviceHost host = new UPnPDeviceHost())
            {
                // The callback returns false, as if the node was not reached, and Play must then
                // fail with UPnP error 501.
                ZWaveUPnPMediaRendererDevice renderer = new ZWaveUPnPMediaRendererDevice("renderer", on => false);
                host.Add(renderer);
                // The hosted service's control URL is a path here, so it is joined to the base
                // without a doubled slash.
                string controlUrl = host.BaseUrl.TrimEnd('/') + renderer.Services[0].ControlUrl;

                UPnPException failed = Assert.Throws<UPnPException>(() => Soap.Invoke(controlUrl, ZWaveUPnPMediaRendererDevice.AVTransportType, "Play", "InstanceID", "0", "Speed", "1"));
                Assert.Equal(501, failed.ErrorCode);
                // Seek is not an action the renderer's AVTransport offers, so it fails with 401,
                // the UPnP code for an invalid action.
                UPnPException invalid = Assert.Throws<UPnPException>(() => Soap.Invoke(controlUrl, ZWaveUPnPMediaRendererDevice.AVTransportType, "Seek", "InstanceID", "0"));
                Assert.Equal(401, invalid.ErrorCode);
            }
        }
    }
}
