using System.Collections.Generic;
using System.Text;

namespace Pridevex.ZWave.UPnPBridge.UTools
{
    /// <summary>
    /// One service of a device description. For a device found on the network the URLs are
    /// absolute; for a hosted device they are paths on the host and Scpd holds its description.
    /// </summary>
    public class UPnPService
    {
        public string ServiceType { get; set; }
        public string ServiceId { get; set; }
        public string ScpdUrl { get; set; }
        public string ControlUrl { get; set; }
        public string EventSubUrl { get; set; }
        public string Scpd { get; set; }

        /// <summary>
        /// The last part of the service id ("SwitchPower" of "urn:upnp-org:serviceId:SwitchPower"),
        /// used in the host's paths.
        /// </summary>
        public string ShortId
        {
            get { return ServiceId.Substring(ServiceId.LastIndexOf(':') + 1); }
        }

        /// <summary>
        /// Builds a service description. Each action is its name followed by its arguments as
        /// "in|out name relatedStateVariable"; each state variable is "name dataType" with an
        /// optional third word "events".
        /// </summary>
        public static string BuildScpd(IEnumerable<string[]> actions, IEnumerable<string> stateVariables)
        {
            StringBuilder scpd = new StringBuilder("<?xml version=\"1.0\"?>\r\n<scpd xmlns=\"urn:schemas-upnp-org:service-1-0\">" +
                "<specVersion><major>1</major><minor>0</minor></specVersion><actionList>");
            foreach (string[] action in actions)
            {
                scpd.AppendFormat("<action><name>{0}</name><argumentList>", action[0]);
                for (int i = 1; i < action.Length; i++)
                {
                    string[] argument = action[i].Split(' ');
                    scpd.AppendFormat("<argument><name>{1}</name><direction>{0}</direction><relatedStateVariable>{2}</relatedStateVariable></argument>",
                        argument[0], argument[1], argument[2]);
                }
                scpd.Append("</argumentList></action>");
            }
            scpd.Append("</actionList><serviceStateTable>");
            foreach (string stateVariable in stateVariables)
            {
                string[] parts = stateVariable.Split(' ');
                scpd.AppendFormat("<stateVariable sendEvents=\"{2}\"><name>{0}</name><dataType>{1}</dataType></stateVariable>",
                    parts[0], parts[1], parts.Length > 2 ? "yes" : "no");
            }
            return scpd.Append("</serviceStateTable></scpd>").ToString();
        }
    }
}
