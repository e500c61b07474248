using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace Pridevex.ZWave.UPnPBridge.UTools
{
    /// <summary>
    /// A UPnP error: the errorCode and errorDescription of a SOAP fault (401 Invalid Action,
    /// 402 Invalid Args, 501 Action Failed, ...).
    /// </summary>
    public class UPnPException : Exception
    {
        public UPnPException(int errorCode, string errorDescription)
            : base(string.Format("UPnP error {0}: {1}", errorCode, errorDescription))
        {
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        public int ErrorCode { get; private set; }
        public string ErrorDescription { get; private set; }
    }

    /// <summary>
    /// UPnP control: SOAP 1.1 action requests and responses over HTTP POST.
    /// </summary>
    public static class Soap
    {
        private const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ControlNamespace = "urn:schemas-upnp-org:control-1-0";

        /// <summary>
        /// Calls an action of the service at controlUrl. The arguments are given as name, value,
        /// name, value, ... in the order of the service description; the out arguments come back
        /// by name. A SOAP fault is thrown as UPnPException.
        /// </summary>
        public static Dictionary<string, string> Invoke(string controlUrl, string serviceType, string action, params string[] namesValues)
        {
            List<KeyValuePair<string, string>> arguments = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < namesValues.Length; i += 2)
            {
                arguments.Add(new KeyValuePair<string, string>(namesValues[i], namesValues[i + 1]));
            }
            byte[] body = Encoding.UTF8.GetBytes(Envelope(serviceType, action, arguments));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(controlUrl);
            request.Method = "POST";
            request.Proxy = null;
            request.Timeout = 15000;
            request.ContentType = "text/xml; charset=\"utf-8\"";
            request.Headers.Add("SOAPACTION", "\"" + serviceType + "#" + action + "\"");
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    string name;
                    return ReadBody(stream, out name);
                }
            }
            catch (WebException exception)
            {
                if (exception.Response == null)
                {
                    throw;
                }
                using (Stream stream = exception.Response.GetResponseStream())
                {
                    string name;
                    Dictionary<string, string> fault = ReadBody(stream, out name);
                    int code;
                    if (name != "Fault" || !fault.ContainsKey("errorCode") || !int.TryParse(fault["errorCode"], out code))
                    {
                        throw;
                    }
                    throw new UPnPException(code, fault.ContainsKey("errorDescription") ? fault["errorDescription"] : "");
                }
            }
        }

        /// <summary>
        /// The envelope of an action request (element "action") or response ("actionResponse").
        /// </summary>
        public static string Envelope(string serviceType, string element, IEnumerable<KeyValuePair<string, string>> arguments)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> argument in arguments)
            {
                body.AppendFormat("<{0}>{1}</{0}>", argument.Key, SecurityElement.Escape(argument.Value ?? ""));
            }
            return Wrap(string.Format("<u:{0} xmlns:u=\"{1}\">{2}</u:{0}>", element, serviceType, body));
        }

        /// <summary>
        /// The envelope of a fault, sent with HTTP status 500.
        /// </summary>
        public static string Fault(int errorCode, string errorDescription)
        {
            return Wrap(string.Format("<s:Fault><faultcode>s:Client</faultcode><faultstring>UPnPError</faultstring><detail>" +
                "<UPnPError xmlns=\"{0}\"><errorCode>{1}</errorCode><errorDescription>{2}</errorDescription></UPnPError></detail></s:Fault>",
                ControlNamespace, errorCode, SecurityElement.Escape(errorDescription)));
        }

        private static string Wrap(string content)
        {
            return "<?xml version=\"1.0\"?>\r\n<s:Envelope xmlns:s=\"" + EnvelopeNamespace +
                "\" s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><s:Body>" + content + "</s:Body></s:Envelope>";
        }

        /// <summary>
        /// Reads an envelope: the local name of the body's element (the action, its response, or
        /// "Fault") and the text of its child elements by name. A fault's UPnPError fields are read
        /// from inside its detail.
        /// </summary>
        public static Dictionary<string, string> ReadBody(Stream stream, out string name)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("s", EnvelopeNamespace);
            XmlNode element = document.SelectSingleNode("/s:Envelope/s:Body/*", namespaces);
            if (element == null)
            {
                throw new UPnPException(402, "Invalid Args");
            }
            name = element.LocalName;
            if (name == "Fault")
            {
                namespaces.AddNamespace("c", ControlNamespace);
                element = element.SelectSingleNode("detail/c:UPnPError", namespaces) ?? element;
            }

            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    values[child.LocalName] = child.InnerText;
                }
            }
            return values;
        }
    }
}
