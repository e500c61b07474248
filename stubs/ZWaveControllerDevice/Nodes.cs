// Stand-in for: the Z-Wave radio nodes behind the controller chip (binary switch, sleeping sensor, node with
// association groups, nodes taking a firmware update, S0 secure switch). Each keeps its state and answers
// the commands it gets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZWaveControllerDevice
{
    partial class Node
    {
        public byte Id;
        public string Kind;
        public bool Listening = true, Awake, Failed, IsController;
        public byte Basic = 0x04, Generic, Specific;
        public List<byte> Nif = new List<byte>();                            // command classes in the node information frame
        public Dictionary<byte, byte> Versions = new Dictionary<byte, byte>(); // every supported command class -> version
        readonly Chip chip;

        byte value;                          // switch state / sensor state
        int wakeInterval, awakeSeconds, wakeGen, sleepGen;
        byte wakeDest = 1;
        List<byte>[] groups;
        const int GroupMax = 5;
        int fwVersion, fwReport, fwGen;
        ushort fwId = 0x0102, fwChecksum = 0x1D0F, fwRequested;
        const ushort FwManufacturer = 0x7FFF, FwMaxFragment = 48;
        List<byte> fwImage;
        bool stopped;

        Node(Chip c, byte id, string kind, byte generic, byte specific, params byte[] ccVersions)
        {
            chip = c; Id = id; Kind = kind; Generic = generic; Specific = specific;
            Versions[0x20] = 1;
            for (int i = 0; i + 1 < ccVersions.Length; i += 2) { Nif.Add(ccVersions[i]); Versions[ccVersions[i]] = ccVersions[i + 1]; }
        }

        public static Node NewSwitch(Chip c, byte id, bool secure)
        {
            Node n = secure
                ? new Node(c, id, "secure binary switch", 0x10, 0x01, 0x72, 1, 0x86, 1, 0x98, 1)
                : new Node(c, id, "binary switch", 0x10, 0x01, 0x25, 1, 0x72, 1, 0x86, 1);
            if (secure) n.InitSecurity();
            return n;
        }

        public static Node NewController(Chip c, byte id) =>
            new Node(c, id, "controller", 0x02, 0x01) { Basic = 0x02, IsController = true };

        /// <summary>The preset network: 2 switch, 3 sleeping sensor, 4 association groups, 5 firmware V2, 6 firmware V3, 7 S0 switch.</summary>
        public static void CreateNetwork(Chip c, Options o)
        {
            var list = new List<Node>
            {
                NewSwitch(c, 2, false),
                new Node(c, 3, "sleeping binary sensor", 0x20, 0x01, 0x30, 1, 0x84, 2, 0x80, 1, 0x72, 1, 0x86, 1)
                    { Listening = false, wakeInterval = o.WakeInterval, awakeSeconds = o.AwakeSeconds },
                new Node(c, 4, "multilevel sensor with association groups", 0x21, 0x01, 0x31, 1, 0x85, 2, 0x72, 1, 0x86, 1)
                    { groups = new[] { new List<byte> { 1 }, new List<byte>(), new List<byte>() } },
                new Node(c, 5, "switch with firmware update md v2", 0x10, 0x01, 0x25, 1, 0x7A, 2, 0x72, 1, 0x86, 1) { fwVersion = 2 },
                new Node(c, 6, "switch with firmware update md v3", 0x10, 0x01, 0x25, 1, 0x7A, 3, 0x72, 1, 0x86, 1) { fwVersion = 3 },
                NewSwitch(c, 7, true),
            };
            foreach (Node n in list) c.Nodes[n.Id] = n;
            list[1].ScheduleWakeUp();
        }

        public bool Reachable => !Failed && (Listening || Awake);

        public byte[] ProtocolInfo() => new byte[]
        {
            (byte)((Listening ? 0x80 : 0) | 0x53), (byte)((IsController ? 0x02 : 0x08) | 0x04 | 0x10 | (secure != null ? 0x01 : 0)),
            0x00, Basic, Generic, Specific
        };

        public byte[] NifWithLength() => new[] { (byte)(3 + Nif.Count), Basic, Generic, Specific }.Concat(Nif).ToArray();

        public string Describe()
        {
            string s = string.Format("node {0}: {1}{2}{3}", Id, Kind, Failed ? " FAILED" : "", Listening ? "" : Awake ? " (awake)" : " (asleep)");
            if (Versions.ContainsKey(0x25) || Versions.ContainsKey(0x30)) s += ", value " + value.ToString("X2");
            if (groups != null) s += ", groups " + string.Join(" ", groups.Select((g, i) => (i + 1) + ":[" + string.Join(",", g) + "]"));
            if (fwVersion > 0) s += string.Format(", firmware id {0:X4} checksum {1:X4}", fwId, fwChecksum);
            if (!Listening) s += ", wake-up interval " + wakeInterval + " s to node " + wakeDest;
            return s;
        }

        void Log(string s) => chip.Log("   node " + Id + ": " + s);

        public void Stop() { stopped = true; wakeGen++; sleepGen++; fwGen++; }

        /// <summary>A command from node src arrives; answers go to replies (sent after the transmit callback).</summary>
        public void Receive(byte src, byte[] cmd, List<byte[]> replies, bool viaSecure)
        {
            if (cmd.Length < 2 || IsController) return;
            byte cc = cmd[0], c = cmd[1];
            if (Awake) KeepAwake();
            if (cc == 0x98 && secure != null) { ReceiveSecure(src, cmd, replies); return; }
            if (!Versions.ContainsKey(cc)) { Log("command class " + cc.ToString("X2") + " not supported, ignored"); return; }
            if (secure != null && !viaSecure && !Nif.Contains(cc)) { Log("command class " + cc.ToString("X2") + " only accepted encrypted, ignored"); return; }
            byte p0 = cmd.Length > 2 ? cmd[2] : (byte)0;
            switch (cc)
            {
                case 0x20: case 0x25: case 0x30: // BASIC, SWITCH_BINARY, SENSOR_BINARY: SET 01, GET 02 -> REPORT 03
                    if (c == 0x01 && cc != 0x30 && Versions.ContainsKey(0x25))
                    {
                        // Any non-zero SET value turns the switch on as 0xFF, whereas a real
                        // binary switch takes only 0x01 to 0x63 and 0xFF as on and ignores the
                        // values in between.
                        value = p0 == 0 ? (byte)0 : (byte)0xFF;
                        Log("switch " + (value == 0 ? "OFF" : "ON"));
                    }
                    else if (c == 0x02) replies.Add(new byte[] { cc, 0x03, value });
                    break;
                case 0x31: // SENSOR_MULTILEVEL GET -> REPORT temperature 21.5 C
                    if (c == 0x04) replies.Add(new byte[] { 0x31, 0x05, 0x01, 0x22, 0x00, 0xD7 });
                    break;
                case 0x80: // BATTERY GET -> REPORT
                    // The battery level is always reported as 100, unlike a real battery device,
                    // which reports its measured level.
                    if (c == 0x02) replies.Add(new byte[] { 0x80, 0x03, 100 });
                    break;
                case 0x86: // VERSION
                    if (c == 0x11) replies.Add(new byte[] { 0x86, 0x12, 0x03, 4, 5, 1, 0 });
                    else if (c == 0x13) replies.Add(new byte[] { 0x86, 0x14, p0, Versions.TryGetValue(p0, out var v) ? v : (byte)0 });
                    break;
                case 0x72: // MANUFACTURER_SPECIFIC GET -> REPORT
                    // Product type and product id come from the generic device class and the node
                    // id, where a real node reports fixed values for its product.
                    if (c == 0x04) replies.Add(new byte[] { 0x72, 0x05, 0x7F, 0xFF, 0x00, Generic, 0x00, Id });
                    break;
                case 0x5E: // ZWAVEPLUS_INFO GET -> REPORT v2: version 1, role type always-on slave, node type, icons
                    if (c == 0x01) replies.Add(new byte[] { 0x5E, 0x02, 0x01, 0x05, 0x00, 0x07, 0x00, 0x07, 0x00 });
                    break;
                case 0x84: WakeUpCommand(c, cmd, replies); break;
                case 0x85: AssociationCommand(c, cmd, replies); break;
                case 0x7A: FirmwareCommand(c, cmd, replies); break;
            }
        }

        /// <summary>stdin "trigger N [value]": a local event on the node.</summary>
        public void Trigger(byte v)
        {
            if (groups != null)
            {
                Log("sends BASIC_SET " + v.ToString("X2") + " to group 1 [" + string.Join(",", groups[0]) + "]");
                foreach (byte d in groups[0]) chip.Emit(this, d, new byte[] { 0x20, 0x01, v });
            }
            else if (Versions.ContainsKey(0x25) && secure == null)
            {
                value = value == 0 ? (byte)0xFF : (byte)0;
                Log("switch toggled locally: " + (value == 0 ? "OFF" : "ON"));
                chip.Emit(this, chip.OwnId, new byte[] { 0x25, 0x03, value });
            }
            else if (Versions.ContainsKey(0x30))
            {
                value = value == 0 ? (byte)0xFF : (byte)0;
                Log("sensor " + value.ToString("X2") + (Awake ? "" : " (asleep: reported at next wake-up)"));
                if (Awake) chip.Emit(this, wakeDest, new byte[] { 0x30, 0x03, value });
            }
        }

        // ---- WAKE_UP (sleeping node)

        void WakeUpCommand(byte c, byte[] cmd, List<byte[]> replies)
        {
            switch (c)
            {
                case 0x04: // INTERVAL_SET [s2 s1 s0 node]
                    if (cmd.Length < 6) return;
                    // Any 24-bit interval is accepted as it is, including 0, which stops the
                    // wake-up timer in ScheduleWakeUp; a real wake-up node holds the interval to
                    // the minimum, maximum and step it reports.
                    wakeInterval = (cmd[2] << 16) | (cmd[3] << 8) | cmd[4];
                    wakeDest = cmd[5];
                    Log("wake-up interval " + wakeInterval + " s, notifications to node " + wakeDest);
                    ScheduleWakeUp();
                    break;
                case 0x05: // INTERVAL_GET -> REPORT
                    replies.Add(new byte[] { 0x84, 0x06, (byte)(wakeInterval >> 16), (byte)(wakeInterval >> 8), (byte)wakeInterval, wakeDest });
                    break;
                case 0x08: // NO_MORE_INFORMATION
                    chip.After(50, GoToSleep);
                    break;
            }
        }

        void ScheduleWakeUp()
        {
            int gen = ++wakeGen;
            if (wakeInterval > 0) chip.After(wakeInterval * 1000, () => { if (gen == wakeGen) { WakeUp(); ScheduleWakeUp(); } });
        }

        public void WakeUp()
        {
            if (Listening || stopped) { Log("is always awake"); return; }
            Awake = true;
            Log("wakes up, sends WAKE_UP_NOTIFICATION to node " + wakeDest);
            chip.Emit(this, wakeDest, new byte[] { 0x84, 0x07 });
            KeepAwake();
        }

        void KeepAwake()
        {
            int gen = ++sleepGen;
            chip.After(awakeSeconds * 1000, () => { if (gen == sleepGen && Awake) { Log("no more commands: timeout"); GoToSleep(); } });
        }

        public void GoToSleep()
        {
            if (Listening) return;
            sleepGen++;
            Awake = false;
            Log("goes to sleep");
        }

        // ---- ASSOCIATION (v2)

        void AssociationCommand(byte c, byte[] cmd, List<byte[]> replies)
        {
            byte g = cmd.Length > 2 ? cmd[2] : (byte)0;
            var nodes = cmd.Skip(3).ToList();
            switch (c)
            {
                case 0x01: // SET [group, nodes...]
                    if (g < 1 || g > groups.Length) return;
                    foreach (byte n in nodes) if (!groups[g - 1].Contains(n) && groups[g - 1].Count < GroupMax) groups[g - 1].Add(n);
                    Log("group " + g + " = [" + string.Join(",", groups[g - 1]) + "]");
                    break;
                case 0x02: // GET [group] -> REPORT [group, max, reportsToFollow, nodes...]
                    if (g < 1 || g > groups.Length) g = 1;
                    replies.Add(new byte[] { 0x85, 0x03, g, GroupMax, 0 }.Concat(groups[g - 1]).ToArray());
                    break;
                case 0x04: // REMOVE [group, nodes...]: group 0 = all groups, no nodes = all nodes
                    for (int i = 0; i < groups.Length; i++)
                        if (g == 0 || g == i + 1)
                        {
                            if (nodes.Count == 0) groups[i].Clear(); else groups[i].RemoveAll(nodes.Contains);
                            Log("group " + (i + 1) + " = [" + string.Join(",", groups[i]) + "]");
                        }
                    break;
                case 0x05: // GROUPINGS_GET -> GROUPINGS_REPORT
                    replies.Add(new byte[] { 0x85, 0x06, (byte)groups.Length });
                    break;
            }
        }

        // ---- FIRMWARE_UPDATE_MD (v2 / v3)

        public static ushort Crc16(IEnumerable<byte> data)
        {
            ushort crc = 0x1D0F;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        void FirmwareCommand(byte c, byte[] cmd, List<byte[]> replies)
        {
            switch (c)
            {
                case 0x01: // MD_GET -> MD_REPORT
                    {
                        var r = new List<byte> { 0x7A, 0x02, FwManufacturer >> 8, FwManufacturer & 0xFF, (byte)(fwId >> 8), (byte)fwId, (byte)(fwChecksum >> 8), (byte)fwChecksum };
                        if (fwVersion >= 3) r.AddRange(new byte[] { 0xFF, 0x00, FwMaxFragment >> 8, FwMaxFragment & 0xFF });
                        replies.Add(r.ToArray());
                        break;
                    }
                case 0x03: // REQUEST_GET [manuf(2), firmwareId(2), checksum(2) (, target, fragmentSize(2))] -> REQUEST_REPORT [status]
                    {
                        if (cmd.Length < 8) return;
                        byte status = 0xFF;
                        if (((cmd[2] << 8) | cmd[3]) != FwManufacturer || ((cmd[4] << 8) | cmd[5]) != fwId) status = 0x00;
                        else if (fwVersion >= 3 && cmd.Length >= 11)
                        {
                            int frag = (cmd[9] << 8) | cmd[10];
                            if (cmd[8] != 0) status = 0x03;
                            else if (frag == 0 || frag > FwMaxFragment) status = 0x02;
                        }
                        replies.Add(new byte[] { 0x7A, 0x04, status });
                        Log("firmware update request: status " + status.ToString("X2"));
                        if (status != 0xFF) return;
                        fwRequested = (ushort)((cmd[6] << 8) | cmd[7]);
                        fwImage = new List<byte>();
                        fwReport = 1;
                        RequestFragment(replies);
                        break;
                    }
                case 0x06: // REPORT [last|numberHi, numberLo, data..., crc(2)]
                    {
                        if (fwImage == null || cmd.Length < 6) return;
                        int number = ((cmd[2] & 0x7F) << 8) | cmd[3];
                        bool last = (cmd[2] & 0x80) != 0;
                        ushort crc = (ushort)((cmd[cmd.Length - 2] << 8) | cmd[cmd.Length - 1]);
                        if (Crc16(cmd.Take(cmd.Length - 2)) != crc || number != fwReport)
                        {
                            Log("fragment " + number + (number != fwReport ? " out of order" : " has a bad checksum") + ", asks again for " + fwReport);
                            RequestFragment(replies);
                            return;
                        }
                        fwImage.AddRange(cmd.Skip(4).Take(cmd.Length - 6));
                        if (!last) { fwReport++; RequestFragment(replies); return; }
                        ushort sum = Crc16(fwImage);
                        byte status = sum == fwRequested ? (byte)0xFF : (byte)0x00;
                        Log(string.Format("firmware image of {0} bytes in {1} fragments received, checksum {2:X4} ({3})",
                            fwImage.Count, number, sum, status == 0xFF ? "stored" : "does not match " + fwRequested.ToString("X4")));
                        // A matching image is not installed: only the reported checksum changes,
                        // while the firmware id and the node's behaviour stay as before, unlike a
                        // real node, which flashes the image and restarts.
                        if (status == 0xFF) fwChecksum = sum;
                        EndFirmwareUpdate(replies, status);
                        break;
                    }
            }
        }

        void RequestFragment(List<byte[]> replies)
        {
            replies.Add(new byte[] { 0x7A, 0x05, 1, (byte)((fwReport >> 8) & 0x7F), (byte)fwReport });
            int gen = ++fwGen;
            chip.After(10000, () =>
            {
                if (gen != fwGen || fwImage == null) return;
                Log("firmware update: no fragment for 10 s, gives up");
                var r = new List<byte[]>();
                EndFirmwareUpdate(r, 0x01);
                chip.Emit(this, chip.OwnId, r[0]);
            });
        }

        void EndFirmwareUpdate(List<byte[]> replies, byte status)
        {
            fwImage = null; fwGen++;
            replies.Add(fwVersion >= 3 ? new byte[] { 0x7A, 0x07, status, 0x00, 0x00 } : new byte[] { 0x7A, 0x07, status });
        }
    }
}
