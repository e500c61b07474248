/*
 * Models a BinaryLight device in two roles. As a client of a device on the network, SetTarget and
 * GetStatus call its SwitchPower service through the base class Invoke and cache the outcome in
 * Status. As a hosted device, the constructor that takes a delegate publishes the service
 * description, and HandleAction answers SetTarget, GetTarget and GetStatus from the mTarget and
 * Status fields. A SetTarget received this way is passed to the delegate, and a false result
 * becomes UPnP error 501.
 */
using System;
using System.Collections.Generic;
using Pridevex.ZWave.UPnPBridge.UTools;

namespace Pridevex.ZWave.UPnPBridge.UPnPClasses
{
    /// <summary>
    /// A BinaryLight:1 device with its SwitchPower:1 service. Found on the network, SetTarget and
    /// GetStatus call it; hosted for a Z-Wave node, a SetTarget it receives switches the node
    /// through the given delegate, which returns false when the node was not reached.
    /// </summary>
    public class ZWaveUPnPBinaryLightDevice : ZWaveUPnPDevice
    {
        public const string BinaryLightType = "urn:schemas-upnp-org:device:BinaryLight:1";
        public const string SwitchPowerType = "urn:schemas-upnp-org:service:SwitchPower:1";

        /// <summary>
        /// Given the requested state; its result decides between success and error 501.
        /// </summary>
        private Func<bool, bool> mSwitchNode;
        /// <summary>
        /// Last requested target, stored even when switching fails, so GetTarget can differ from
        /// Status.
        /// </summary>
        private bool mTarget;

        public ZWaveUPnPBinaryLightDevice()
        {
        }

        public ZWaveUPnPBinaryLightDevice(string friendlyName, Func<bool, bool> switchNode)
        {
            FriendlyName = friendlyName;
            DeviceType = BinaryLightType;
            Manufacturer = "Pridevex";
            ModelName = "Z-Wave UPnP Bridge BinaryLight";
            mSwitchNode = switchNode;
            // Each action row is a name followed by an argument spec of direction, argument name
            // and state variable; Status is the only variable marked with events.
            HostService(SwitchPowerType, "urn:upnp-org:serviceId:SwitchPower", UPnPService.BuildScpd(
                new string[][]
                {
                    new string[] { "SetTarget", "in newTargetValue Target" },
                    new string[] { "GetTarget", "out RetTargetValue Target" },
                    new string[] { "GetStatus", "out ResultStatus Status" }
                },
                new string[] { "Target boolean", "Status boolean events" }));
        }

        /// <summary>
        /// The light's state as last read or set.
        /// </summary>
        public bool Status { get; private set; }

        public void SetTarget(bool on)
        {
            // Status changes only after Invoke returns, so it keeps its old value if the call
            // throws.
            Invoke(SwitchPowerType, "SetTarget", "newTargetValue", on ? "1" : "0");
            Status = on;
        }

        public bool GetStatus()
        {
            // Reads ResultStatus from the reply and caches it, so Status matches the remote device
            // after this call.
            Status = ParseBoolean(Invoke(SwitchPowerType, "GetStatus")["ResultStatus"]);
            return Status;
        }

        public override List<KeyValuePair<string, string>> HandleAction(UPnPService service, string action, Dictionary<string, string> arguments)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            switch (action)
            {
                case "SetTarget":
                    // A missing argument is rejected with 402 before any field changes.
                    if (!arguments.ContainsKey("newTargetValue"))
                    {
                        throw new UPnPException(402, "Invalid Args");
                    }
                    bool target = ParseBoolean(arguments["newTargetValue"]);
                    // Stored before the delegate runs. For example, with Status false, a SetTarget
                    // of 1 that fails makes GetTarget answer 1 while GetStatus still answers 0.
                    mTarget = target;
                    if (!mSwitchNode(target))
                    {
                        throw new UPnPException(501, "Action Failed");
                    }
                    Status = target;
                    break;
                case "GetTarget":
                    result.Add(new KeyValuePair<string, string>("RetTargetValue", mTarget ? "1" : "0"));
                    break;
                case "GetStatus":
                    result.Add(new KeyValuePair<string, string>("ResultStatus", Status ? "1" : "0"));
                    break;
                default:
                    // Any other action is passed to the base class, and its result is returned
                    // unchanged.
                    return base.HandleAction(service, action, arguments);
            }
            return result;
        }
    }
}
