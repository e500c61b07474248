/*
 * Declares command classes as nested types. Each outer class holds the class key ID and,
 * optionally, a VERSION. Each nested CommandBase subclass holds the command key ID and public
 * fields in frame order, which CommandBase walks by reflection to build and parse frames. The two
 * FIRMWARE_UPDATE_MD classes share key 0x7A. CommandBase groups their commands of the same ID and
 * sorts them by VERSION, highest first, where a class without VERSION counts as 1. Parse then
 * picks the highest version whose fixed fields the payload holds.
 */
using System.Collections.Generic;

namespace Pridevex.ZWave.ZWaveXml.Generated
{
    // Command classes and commands with the keys of the Z-Wave definitions (ZWave_cmd_classes.xml);
    // fields in frame order, see CommandBase.

    public class COMMAND_CLASS_ASSOCIATION
    {
        public const byte ID = 0x85;
        public class ASSOCIATION_SET : CommandBase
        {
            public const byte ID = 0x01;
            /// <summary>
            /// Example: groupingIdentifier 1 and nodeId {2, 3} build the frame {0x85, 0x01, 0x01,
            /// 0x02, 0x03}; nodeId takes all bytes after the grouping byte.
            /// </summary>
            public byte groupingIdentifier;
            public IList<byte> nodeId;
        }
        public class ASSOCIATION_GET : CommandBase
        {
            public const byte ID = 0x02;
            public byte groupingIdentifier;
        }
        public class ASSOCIATION_REPORT : CommandBase
        {
            public const byte ID = 0x03;
            public byte groupingIdentifier;
            /// <summary>
            /// With three fixed bytes, payload {1, 5, 0, 4, 7} parses to grouping 1,
            /// maxNodesSupported 5, reportsToFollow 0 and nodeId {4, 7}.
            /// </summary>
            public byte maxNodesSupported;
            public byte reportsToFollow;
            public IList<byte> nodeId;
        }
        public class ASSOCIATION_REMOVE : CommandBase
        {
            public const byte ID = 0x04;
            public byte groupingIdentifier;
            public IList<byte> nodeId;
        }
        public class ASSOCIATION_GROUPINGS_GET : CommandBase
        {
            /// <summary>
            /// No fields: the frame is just {0x85, 0x05}, and any received payload is left unread.
            /// </summary>
            public const byte ID = 0x05;
        }
        public class ASSOCIATION_GROUPINGS_REPORT : CommandBase
        {
            public const byte ID = 0x06;
        }
    }

    public class COMMAND_CLASS_BASIC
    {
        public const byte ID = 0x20;
        public class BASIC_SET : CommandBase
        {
            public const byte ID = 0x01;
            /// <summary>
            /// value 0xFF gives the frame {0x20, 0x01, 0xFF}.
            /// </summary>
            public byte value;
        }
        public class BASIC_GET : CommandBase
        {
            public const byte ID = 0x02;
        }
        public class BASIC_REPORT : CommandBase
        {
            public const byte ID = 0x03;
            public byte value;
        }
    }

    public class COMMAND_CLASS_CONTROLLER_REPLICATION
    {
        /// <summary>
        /// No nested command types, so CommandBase.Parse returns null for every command of class
        /// 0x21.
        /// </summary>
        public const byte ID = 0x21;
    }

    public class COMMAND_CLASS_CRC_16_ENCAP
    {
        public const byte ID = 0x56;
        public class CRC_16_ENCAP : CommandBase
        {
            public const byte ID = 0x01;
            public byte commandClass;
            public byte command;
            /// <summary>
            /// The rest-of-payload field leaves room for the fixed checksum after it. For a 7-byte
            /// payload, commandClass and command take 2 bytes, data takes 7 - 2 - 2 = 3 bytes, and
            /// checksum takes the last 2.
            /// </summary>
            public IList<byte> data;
            [Size(2)] public byte[] checksum;
        }
    }

    public class COMMAND_CLASS_DOOR_LOCK_V2
    {
        public const byte ID = 0x62;
        /// <summary>
        /// With no other 0x62 definition, this class's types are used whatever their VERSION.
        /// </summary>
        public const byte VERSION = 2;
        public class DOOR_LOCK_OPERATION_GET : CommandBase
        {
            public const byte ID = 0x02;
        }
        public class DOOR_LOCK_OPERATION_REPORT : CommandBase
        {
            public const byte ID = 0x03;
        }
    }

    public class COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2
    {
        public const byte ID = 0x7A;
        /// <summary>
        /// Sorted after the VERSION 3 class, so a command defined in both parses as V2 only when
        /// the payload is too short for V3.
        /// </summary>
        public const byte VERSION = 2;
        public class FIRMWARE_MD_GET : CommandBase
        {
            public const byte ID = 0x01;
        }
        public class FIRMWARE_MD_REPORT : CommandBase
        {
            public const byte ID = 0x02;
            /// <summary>
            /// Fixed length 6 here, against 10 for the V3 report (6 + 1 + 1 + 2, with vg1 counting
            /// 0). So a 6 to 9 byte payload parses as V2 and 10 or more as V3.
            /// </summary>
            [Size(2)] public byte[] manufacturerId;
            [Size(2)] public byte[] firmwareId;
            [Size(2)] public byte[] checksum;
        }
        public class FIRMWARE_UPDATE_MD_REQUEST_GET : CommandBase
        {
            public const byte ID = 0x03;
            [Size(2)] public byte[] manufacturerId;
            [Size(2)] public byte[] firmwareId;
            [Size(2)] public byte[] checksum;
        }
        public class FIRMWARE_UPDATE_MD_REQUEST_REPORT : CommandBase
        {
            public const byte ID = 0x04;
            public byte status;
        }
        public class FIRMWARE_UPDATE_MD_GET : CommandBase
        {
            public const byte ID = 0x05;
            public byte numberOfReports;
            /// <summary>
            /// One byte holding bit fields; the received byte 0x85 gives reportNumber1 = 0x85 &amp;
            /// 0x7F = 5. When writing, bits above the mask are dropped.
            /// </summary>
            public Tproperties1 properties1;
            public byte reportNumber2;
            public struct Tproperties1
            {
                [Mask(0x7F)] public byte reportNumber1;
            }
        }
        public class FIRMWARE_UPDATE_MD_REPORT : CommandBase
        {
            /// <summary>
            /// V3 defines no command 0x06, so this type is the only candidate for that key.
            /// </summary>
            public const byte ID = 0x06;
        }
        public class FIRMWARE_UPDATE_MD_STATUS_REPORT : CommandBase
        {
            public const byte ID = 0x07;
            public byte status;
        }
    }

    public class COMMAND_CLASS_FIRMWARE_UPDATE_MD_V3
    {
        public const byte ID = 0x7A;
        public const byte VERSION = 3;
        public class FIRMWARE_MD_GET : CommandBase
        {
            public const byte ID = 0x01;
        }
        public class FIRMWARE_MD_REPORT : CommandBase
        {
            public const byte ID = 0x02;
            [Size(2)] public byte[] manufacturerId;
            [Size(2)] public byte[] firmware0Id;
            [Size(2)] public byte[] firmware0Checksum;
            public byte firmwareUpgradable;
            public byte numberOfFirmwareTargets;
            [Size(2)] public byte[] maxFragmentSize;
            /// <summary>
            /// The group count comes from numberOfFirmwareTargets, which is read earlier. With 2
            /// targets and 4 bytes left, vg1 gets two groups of 2-byte firmwareId. Reading stops
            /// adding groups once the payload ends.
            /// </summary>
            [Count("numberOfFirmwareTargets")] public IList<TVG1> vg1;
            public class TVG1
            {
                [Size(2)] public byte[] firmwareId;
            }
        }
        public class FIRMWARE_UPDATE_MD_REQUEST_GET : CommandBase
        {
            public const byte ID = 0x03;
            [Size(2)] public byte[] manufacturerId;
            [Size(2)] public byte[] firmwareId;
            [Size(2)] public byte[] checksum;
            public byte firmwareTarget;
            /// <summary>
            /// Fixed length 9 against 6 in V2: a payload of 6 to 8 bytes parses as the V2 request.
            /// </summary>
            [Size(2)] public byte[] fragmentSize;
        }
        public class FIRMWARE_UPDATE_MD_STATUS_REPORT : CommandBase
        {
            public const byte ID = 0x07;
            public byte status;
            /// <summary>
            /// Fixed length 3 against 1 in V2, so payload {0xFF} or {0xFF, 0x00} parses as V2 and
            /// {0xFF, 0x00, 0x00} as V3.
            /// </summary>
            [Size(2)] public byte[] waittime;
        }
    }

    public class COMMAND_CLASS_SECURITY
    {
        public const byte ID = 0x98;
        public class SECURITY_NONCE_GET : CommandBase
        {
            public const byte ID = 0x40;
        }
        public class SECURITY_NONCE_REPORT : CommandBase
        {
            public const byte ID = 0x80;
        }
    }

    public class COMMAND_CLASS_SWITCH_ALL
    {
        public const byte ID = 0x27;
        public class SWITCH_ALL_ON : CommandBase
        {
            public const byte ID = 0x04;
        }
        public class SWITCH_ALL_OFF : CommandBase
        {
            public const byte ID = 0x05;
        }
    }

    public class COMMAND_CLASS_VERSION
    {
        public const byte ID = 0x86;
        public class VERSION_GET : CommandBase
        {
            public const byte ID = 0x11;
        }
        public class VERSION_REPORT : CommandBase
        {
            public const byte ID = 0x12;
            /// <summary>
            /// Five single bytes. A shorter payload fills the leading fields in order and leaves
            /// the rest at 0.
            /// </summary>
            public byte zWaveLibraryType;
            public byte zWaveProtocolVersion;
            public byte zWaveProtocolSubVersion;
            public byte applicationVersion;
            public byte applicationSubVersion;
        }
        public class VERSION_COMMAND_CLASS_GET : CommandBase
        {
            public const byte ID = 0x13;
            public byte requestedCommandClass;
        }
        public class VERSION_COMMAND_CLASS_REPORT : CommandBase
        {
            public const byte ID = 0x14;
            public byte requestedCommandClass;
            public byte commandClassVersion;
        }
    }

    public class COMMAND_CLASS_WAKE_UP
    {
        public const byte ID = 0x84;
        public class WAKE_UP_INTERVAL_SET : CommandBase
        {
            public const byte ID = 0x04;
            /// <summary>
            /// The three bytes are copied to and from the frame as they stand. Example frame:
            /// {0x84, 0x04, s0, s1, s2, nodeid}.
            /// </summary>
            [Size(3)] public byte[] seconds;
            public byte nodeid;
        }
        public class WAKE_UP_INTERVAL_REPORT : CommandBase
        {
            public const byte ID = 0x06;
        }
        public class WAKE_UP_NOTIFICATION : CommandBase
        {
            public const byte ID = 0x07;
        }
        public class WAKE_UP_NO_MORE_INFORMATION : CommandBase
        {
            public const byte ID = 0x08;
        }
    }

    public class COMMAND_CLASS_ZWAVEPLUS_INFO
    {
        public const byte ID = 0x5E;
        public class ZWAVEPLUS_INFO_GET : CommandBase
        {
            public const byte ID = 0x01;
        }
        public class ZWAVEPLUS_INFO_REPORT : CommandBase
        {
            /// <summary>
            /// No fields, so a received report parses to an empty object whatever its payload.
            /// </summary>
            public const byte ID = 0x02;
        }
    }
}
