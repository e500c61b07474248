/*
 * Wraps one AVTransport service either as a client of a renderer found on the network or as a
 * device hosted for a Z-Wave node. Discover<T> uses the parameterless constructor and then Load
 * fills the properties and services. The second constructor builds a hosted device: HostService
 * gives it a UDN and its service description, and UPnPDeviceHost.Add later sets its URLs. In
 * hosted mode, TransportState, TransportStatus and the track counter are shared between the
 * control actions and the query actions, so GetTransportInfo reports whatever the last successful
 * Play, Pause or Stop left behind.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using Pridevex.ZWave.UPnPBridge.UTools;

namespace Pridevex.ZWave.UPnPBridge.UPnPClasses
{
    /// <summary>
    /// A MediaRenderer:1 device with its AVTransport:1 service. Found on the network, Play,
    /// Pause, Stop, Next and Previous call it and Refresh reads its state, status and title.
    /// Hosted for a Z-Wave node, Play switches the node on and Pause and Stop switch it off
    /// through the given delegate; Next and Previous step the current track.
    /// </summary>
    public class ZWaveUPnPMediaRendererDevice : ZWaveUPnPDevice
    {
        /// <summary>
        /// Invoke finds the service by prefix of this full type, so a discovered renderer must list
        /// a service type starting with it, or every call fails with UPnPException 401.
        /// </summary>
        public const string MediaRendererType = "urn:schemas-upnp-org:device:MediaRenderer:1";
        public const string AVTransportType = "urn:schemas-upnp-org:service:AVTransport:1";

        /// <summary>
        /// Called with true to switch the node on and false to switch it off; it returns whether
        /// the node accepted, and false makes SwitchNode fail the action with 501. Only the hosting
        /// constructor sets it.
        /// </summary>
        private Func<bool, bool> mSwitchNode;
        /// <summary>
        /// Starts at 1. Next raises it without bound and Previous stops at 1. It only feeds
        /// GetMediaInfo: after two Next calls it is 3, and a Previous from 1 leaves it at 1.
        /// </summary>
        private int mTrack = 1;

        /// <summary>
        /// Used by Discover&lt;T&gt; through its new() constraint; the empty strings keep the state
        /// properties non-null until Refresh reads real values.
        /// </summary>
        public ZWaveUPnPMediaRendererDevice()
        {
            TransportState = "";
            TransportStatus = "";
            Title = "";
        }

        /// <summary>
        /// UDN is still null here, so HostService generates a fresh "uuid:" UDN for each hosted
        /// instance.
        /// </summary>
        public ZWaveUPnPMediaRendererDevice(string friendlyName, Func<bool, bool> switchNode)
        {
            FriendlyName = friendlyName;
            DeviceType = MediaRendererType;
            Manufacturer = "Pridevex";
            ModelName = "Z-Wave UPnP Bridge MediaRenderer";
            TransportState = "STOPPED";
            TransportStatus = "OK";
            mSwitchNode = switchNode;
            // The action names declared here are the ones HandleAction's switch answers; an action
            // added here without a matching case falls to the base and fails with 401.
            HostService(AVTransportType, "urn:upnp-org:serviceId:AVTransport", UPnPService.BuildScpd(
                new string[][]
                {
                    new string[] { "Play", "in InstanceID A_ARG_TYPE_InstanceID", "in Speed TransportPlaySpeed" },
                    new string[] { "Pause", "in InstanceID A_ARG_TYPE_InstanceID" },
                    new string[] { "Stop", "in InstanceID A_ARG_TYPE_InstanceID" },
                    new string[] { "Next", "in InstanceID A_ARG_TYPE_InstanceID" },
                    new string[] { "Previous", "in InstanceID A_ARG_TYPE_InstanceID" },
                    new string[] { "GetTransportInfo", "in InstanceID A_ARG_TYPE_InstanceID", "out CurrentTransportState TransportState",
                        "out CurrentTransportStatus TransportStatus", "out CurrentSpeed TransportPlaySpeed" },
                    new string[] { "GetMediaInfo", "in InstanceID A_ARG_TYPE_InstanceID", "out NrTracks NumberOfTracks",
                        "out CurrentURI AVTransportURI", "out CurrentURIMetaData AVTransportURIMetaData" }
                },
                new string[] { "A_ARG_TYPE_InstanceID ui4", "TransportPlaySpeed string", "TransportState string", "TransportStatus string",
                    "NumberOfTracks ui4", "AVTransportURI string", "AVTransportURIMetaData string", "LastChange string events" }));
        }

        /// <summary>
        /// On a discovered device only Refresh writes these; on a hosted device only SwitchNode and
        /// HandleAction write them.
        /// </summary>
        public string TransportState { get; private set; }
        public string TransportStatus { get; private set; }
        public string Title { get; private set; }

        /// <summary>
        /// Soap.Invoke sends the arguments in the order given, which here follows the declared
        /// argument order: InstanceID 0, then Speed "1".
        /// </summary>
        public void Play()
        {
            Invoke(AVTransportType, "Play", "InstanceID", "0", "Speed", "1");
        }

        public void Pause()
        {
            Invoke(AVTransportType, "Pause", "InstanceID", "0");
        }

        public void Stop()
        {
            Invoke(AVTransportType, "Stop", "InstanceID", "0");
        }

        public void Next()
        {
            Invoke(AVTransportType, "Next", "InstanceID", "0");
        }

        public void Previous()
        {
            Invoke(AVTransportType, "Previous", "InstanceID", "0");
        }

        /// <summary>
        /// Reads the transport state and status and the title of the current media (the dc:title
        /// of its metadata, else its URI).
        /// </summary>
        public void Refresh()
        {
            // Out arguments come back by name; a renderer that omits one makes the indexer throw
            // KeyNotFoundException.
            Dictionary<string, string> transport = Invoke(AVTransportType, "GetTransportInfo", "InstanceID", "0");
            TransportState = transport["CurrentTransportState"];
            TransportStatus = transport["CurrentTransportStatus"];
            Dictionary<string, string> media = Invoke(AVTransportType, "GetMediaInfo", "InstanceID", "0");
            // The URI is the fallback title; an empty value or the NOT_IMPLEMENTED placeholder in
            // the metadata leaves it in place, while metadata that is not well-formed XML makes
            // LoadXml throw.
            Title = media["CurrentURI"];
            if (!String.IsNullOrEmpty(media["CurrentURIMetaData"]) && media["CurrentURIMetaData"] != "NOT_IMPLEMENTED")
            {
                XmlDocument metadata = new XmlDocument();
                metadata.LoadXml(media["CurrentURIMetaData"]);
                // The element is matched by its Dublin Core namespace, so any prefix the renderer
                // uses for it is found.
                XmlNodeList titles = metadata.GetElementsByTagName("title", "http://purl.org/dc/elements/1.1/");
                if (titles.Count > 0)
                {
                    Title = titles[0].InnerText;
                }
            }
        }

        /// <summary>
        /// Control actions return an empty out list; the two queries return their out arguments in
        /// the order declared for them, which Soap.Envelope writes unchanged.
        /// </summary>
        public override List<KeyValuePair<string, string>> HandleAction(UPnPService service, string action, Dictionary<string, string> arguments)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            switch (action)
            {
                case "Play":
                    // Pause and Stop both switch the node off and differ only in the state they
                    // report afterwards.
                    SwitchNode(true, "PLAYING");
                    break;
                case "Pause":
                    SwitchNode(false, "PAUSED_PLAYBACK");
                    break;
                case "Stop":
                    SwitchNode(false, "STOPPED");
                    break;
                case "Next":
                    mTrack++;
                    break;
                case "Previous":
                    mTrack = Math.Max(1, mTrack - 1);
                    break;
                case "GetTransportInfo":
                    result.Add(new KeyValuePair<string, string>("CurrentTransportState", TransportState));
                    result.Add(new KeyValuePair<string, string>("CurrentTransportStatus", TransportStatus));
                    // Speed is always reported as "1", whatever Speed Play received.
                    result.Add(new KeyValuePair<string, string>("CurrentSpeed", "1"));
                    break;
                case "GetMediaInfo":
                    // Sets Title as a side effect. For a device named "Lamp" at track 3, this
                    // returns item id "3" and the title "Lamp track 3", while NrTracks is "0" and
                    // CurrentURI is empty, so a client reading this through Refresh takes its
                    // title from the metadata.
                    Title = FriendlyName + " track " + mTrack;
                    result.Add(new KeyValuePair<string, string>("NrTracks", "0"));
                    result.Add(new KeyValuePair<string, string>("CurrentURI", ""));
                    // The title is escaped because FriendlyName may contain characters such as &
                    // or < that would break the DIDL-Lite XML.
                    result.Add(new KeyValuePair<string, string>("CurrentURIMetaData",
                        "<DIDL-Lite xmlns=\"urn:schemas-upnp-org:metadata-1-0/DIDL-Lite/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" +
                        "<item id=\"" + mTrack + "\" parentID=\"0\" restricted=\"1\"><dc:title>" + SecurityElement.Escape(Title) + "</dc:title></item></DIDL-Lite>"));
                    break;
                default:
                    // Every other action name reaches the base, which throws UPnPException 401.
                    return base.HandleAction(service, action, arguments);
            }
            return result;
        }

        /// <summary>
        /// On success, the state changes and the status resets to OK. On failure, TransportState
        /// keeps its previous value and TransportStatus stays ERROR_OCCURRED until the next
        /// successful switch; the host turns the 501 into a SOAP fault with HTTP status 500.
        /// </summary>
        private void SwitchNode(bool on, string transportState)
        {
            if (!mSwitchNode(on))
            {
                TransportStatus = "ERROR_OCCURRED";
                throw new UPnPException(501, "Action Failed");
            }
            TransportState = transportState;
            TransportStatus = "OK";
        }
    }
}
