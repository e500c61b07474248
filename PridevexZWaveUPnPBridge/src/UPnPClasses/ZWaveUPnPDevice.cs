using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using Pridevex.ZWave.UPnPBridge.UTools;

namespace Pridevex.ZWave.UPnPBridge.UPnPClasses
{
    /// <summary>
    /// A UPnP device: either one found on the network, read from its description at Location and
    /// controlled by SOAP calls to its services, or one this bridge hosts for a Z-Wave node, whose
    /// description the host serves and whose actions HandleAction carries out.
    /// </summary>
    public class ZWaveUPnPDevice
    {
        private const string DeviceNamespace = "urn:schemas-upnp-org:device-1-0";

        private List<UPnPService> mServices = new List<UPnPService>();

        public string FriendlyName { get; set; }
        public string DeviceType { get; set; }
        public string Manufacturer { get; set; }
        public string ModelName { get; set; }
        public string UDN { get; set; }
        public string Location { get; set; }

        public List<UPnPService> Services
        {
            get { return mServices; }
        }

        /// <summary>
        /// Searches the network for the search target and reads the description of each device
        /// that answers; a device whose description cannot be read is left out.
        /// </summary>
        public static List<T> Discover<T>(string searchTarget) where T : ZWaveUPnPDevice, new()
        {
            List<T> devices = new List<T>();
            foreach (SsdpMessage answer in Ssdp.Search(searchTarget, 2))
            {
                T device = new T();
                try
                {
                    device.Load(answer["LOCATION"]);
                }
                catch (WebException)
                {
                    continue;
                }
                catch (XmlException)
                {
                    continue;
                }
                if (!devices.Exists(delegate(T d) { return d.UDN == device.UDN; }))
                {
                    devices.Add(device);
                }
            }
            return devices;
        }

        /// <summary>
        /// Reads the device description at location; relative service URLs are resolved against
        /// URLBase or, without it, against the location.
        /// </summary>
        public void Load(string location)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(location);
            request.Proxy = null;
            request.Timeout = 5000;
            XmlDocument document = new XmlDocument();
            using (WebResponse response = request.GetResponse())
            {
                document.Load(response.GetResponseStream());
            }

            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("d", DeviceNamespace);
            XmlNode device = document.SelectSingleNode("/d:root/d:device", namespaces);
            XmlNode urlBase = document.SelectSingleNode("/d:root/d:URLBase", namespaces);
            Uri baseUri = new Uri(urlBase != null && urlBase.InnerText.Trim().Length > 0 ? urlBase.InnerText.Trim() : location);

            Location = location;
            DeviceType = Text(device, "d:deviceType", namespaces);
            FriendlyName = Text(device, "d:friendlyName", namespaces);
            Manufacturer = Text(device, "d:manufacturer", namespaces);
            ModelName = Text(device, "d:modelName", namespaces);
            UDN = Text(device, "d:UDN", namespaces);
            mServices.Clear();
            foreach (XmlNode service in device.SelectNodes("d:serviceList/d:service", namespaces))
            {
                mServices.Add(new UPnPService
                {
                    ServiceType = Text(service, "d:serviceType", namespaces),
                    ServiceId = Text(service, "d:serviceId", namespaces),
                    ScpdUrl = new Uri(baseUri, Text(service, "d:SCPDURL", namespaces)).ToString(),
                    ControlUrl = new Uri(baseUri, Text(service, "d:controlURL", namespaces)).ToString(),
                    EventSubUrl = new Uri(baseUri, Text(service, "d:eventSubURL", namespaces)).ToString()
                });
            }
        }

        private static string Text(XmlNode node, string path, XmlNamespaceManager namespaces)
        {
            XmlNode child = node.SelectSingleNode(path, namespaces);
            return child == null ? "" : child.InnerText.Trim();
        }

        /// <summary>
        /// The first service whose type starts with serviceType (any version), or null.
        /// </summary>
        public UPnPService FindService(string serviceType)
        {
            return mServices.Find(delegate(UPnPService service) { return service.ServiceType.StartsWith(serviceType); });
        }

        /// <summary>
        /// Calls an action of this device's service of that type (see Soap.Invoke).
        /// </summary>
        protected Dictionary<string, string> Invoke(string serviceType, string action, params string[] namesValues)
        {
            UPnPService service = FindService(serviceType);
            if (service == null)
            {
                throw new UPnPException(401, "No service " + serviceType + " on " + FriendlyName);
            }
            return Soap.Invoke(service.ControlUrl, service.ServiceType, action, namesValues);
        }

        /// <summary>
        /// Carries out an action on a hosted device and returns its out arguments in order. A
        /// device type overrides it for its services; here every action is unknown.
        /// </summary>
        public virtual List<KeyValuePair<string, string>> HandleAction(UPnPService service, string action, Dictionary<string, string> arguments)
        {
            throw new UPnPException(401, "Invalid Action");
        }

        /// <summary>
        /// The description of a hosted device, as its host serves it.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder services = new StringBuilder();
            foreach (UPnPService service in mServices)
            {
                services.AppendFormat("<service><serviceType>{0}</serviceType><serviceId>{1}</serviceId><SCPDURL>{2}</SCPDURL>" +
                    "<controlURL>{3}</controlURL><eventSubURL>{4}</eventSubURL></service>",
                    service.ServiceType, service.ServiceId, service.ScpdUrl, service.ControlUrl, service.EventSubUrl);
            }
            return string.Format("<?xml version=\"1.0\"?>\r\n<root xmlns=\"{0}\"><specVersion><major>1</major><minor>0</minor></specVersion>" +
                "<device><deviceType>{1}</deviceType><friendlyName>{2}</friendlyName><manufacturer>{3}</manufacturer>" +
                "<modelName>{4}</modelName><UDN>{5}</UDN><serviceList>{6}</serviceList></device></root>",
                DeviceNamespace, DeviceType, SecurityElement.Escape(FriendlyName), SecurityElement.Escape(Manufacturer),
                SecurityElement.Escape(ModelName), UDN, services);
        }

        /// <summary>
        /// Gives a hosted device a new UDN and one service of that type and id.
        /// </summary>
        protected void HostService(string serviceType, string serviceId, string scpd)
        {
            if (UDN == null)
            {
                UDN = "uuid:" + Guid.NewGuid();
            }
            mServices.Add(new UPnPService { ServiceType = serviceType, ServiceId = serviceId, Scpd = scpd });
        }

        /// <summary>
        /// The boolean of a UPnP argument: "1", "true" or "yes".
        /// </summary>
        protected static bool ParseBoolean(string value)
        {
            value = (value ?? "").Trim().ToLowerInvariant();
            if (value == "1" || value == "true" || value == "yes")
            {
                return true;
            }
            if (value == "0" || value == "false" || value == "no")
            {
                return false;
            }
            throw new UPnPException(402, "Invalid Args");
        }
    }
}
