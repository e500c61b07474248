// Stand-in for: the Serial API of a Z-Wave bridge controller chip (or a slave chip with --slave): every function
// the host calls, answered from the frames it gets and the state of the simulated network (Nodes.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace ZWaveControllerDevice
{
    /// <summary>
    /// Simulates a Z-Wave chip's Serial API, acting as a bridge controller or, with opt.Slave, as a
    /// slave. OnFrame takes each request frame from the Link under the chip lock and drops
    /// non-requests, muted functions and functions not in the mode's list. The rest go to Handle,
    /// which answers at once through Response; longer operations reply later through After timers,
    /// and Callback sends those replies only when the host gave a nonzero funcId. Inclusion,
    /// exclusion, learn mode and failed-node replacement record a Pending state in WaitForPress,
    /// and Press completes it, either automatically after opt.PressDelay or when Command reads
    /// "press". Emit delivers commands from simulated nodes to the host, to a virtual bridge node,
    /// or to another simulated node.
    /// </summary>
    class Chip
    {
        const byte REQ = 0x00, RES = 0x01;
        const byte TX_OK = 0x00, TX_NO_ACK = 0x01, TX_FAIL = 0x02;

        static readonly Dictionary<byte, string> names = new Dictionary<byte, string>
        {
            {0x02,"GET_INIT_DATA"},{0x03,"APPL_NODE_INFORMATION"},{0x04,"APPLICATION_COMMAND_HANDLER"},
            {0x07,"GET_CAPABILITIES"},{0x13,"SEND_DATA"},{0x14,"SEND_DATA_MULTI"},
            {0x15,"GET_VERSION"},{0x16,"SEND_DATA_ABORT"},{0x18,"SEND_DATA_META"},{0x20,"MEMORY_GET_ID"},{0x21,"MEMORY_GET_BYTE"},
            {0x22,"MEMORY_PUT_BYTE"},{0x23,"MEMORY_GET_BUFFER"},{0x24,"MEMORY_PUT_BUFFER"},{0x41,"GET_NODE_PROTOCOL_INFO"},
            {0x42,"SET_DEFAULT"},{0x44,"REPLICATION_COMMAND_COMPLETE"},{0x46,"ASSIGN_RETURN_ROUTE"},{0x47,"DELETE_RETURN_ROUTE"},
            {0x49,"APPLICATION_UPDATE"},{0x4A,"ADD_NODE_TO_NETWORK"},{0x4B,"REMOVE_NODE_FROM_NETWORK"},{0x4C,"CREATE_NEW_PRIMARY"},
            {0x4D,"CONTROLLER_CHANGE"},{0x50,"SET_LEARN_MODE"},{0x52,"ENABLE_SUC"},{0x53,"REQUEST_NETWORK_UPDATE"},
            {0x54,"SET_SUC_NODE_ID"},{0x60,"REQUEST_NODE_INFO"},{0x61,"REMOVE_FAILED_NODE_ID"},
            {0x62,"IS_FAILED_NODE"},{0x63,"REPLACE_FAILED_NODE"},{0xA0,"SLAVE_NODE_INFO"},
            {0xA5,"GET_VIRTUAL_NODES"},{0xA8,"APPLICATION_COMMAND_HANDLER_BRIDGE"},{0xA9,"SEND_DATA_BRIDGE"},
        };
        static readonly byte[] controllerFuncs = names.Keys.Where(f => f != 0x04 && f != 0x49 && f != 0xA8).ToArray();
        static readonly byte[] slaveFuncs = { 0x02, 0x03, 0x07, 0x13, 0x15, 0x20, 0x21, 0x22, 0x23, 0x24, 0x42, 0x50 };

        public static string FuncName(byte f) => "0x" + f.ToString("X2") + " " + (names.TryGetValue(f, out var n) ? n : "?");

        enum Pending { None, Add, Remove, Learn, Replace, NewPrimary, ControllerChange, SlaveLearn }

        readonly Options opt;
        readonly Link link;
        readonly Random rnd = new Random();
        readonly HashSet<Timer> timers = new HashSet<Timer>();
        public readonly SortedDictionary<byte, Node> Nodes = new SortedDictionary<byte, Node>();
        readonly SortedSet<byte> virtualNodes = new SortedSet<byte>();
        readonly byte[] nvm = new byte[0x1000];
        public uint HomeId;
        public byte OwnId;
        byte sucId, lastAssigned, lastAdded, removeTarget;
        bool sucEnabled = true, secondary;
        byte[] ownNif = { 0x02, 0x07 };
        Pending pending;
        byte pendingFuncId, pendingFunc, pendingNode;
        int pressGen;

        public Chip(Options o, Link l)
        {
            opt = o; link = l;
            HomeId = o.HomeId;
            if (o.Slave) return;
            OwnId = 1;
            sucId = o.NoSuc ? (byte)0 : OwnId;
            Node.CreateNetwork(this, o);
            for (int i = 0; i < o.VirtualNodes; i++) virtualNodes.Add(NextFreeId());
            foreach (byte f in o.Fail) if (Nodes.ContainsKey(f)) Nodes[f].Failed = true;
        }

        public void Log(string s) => Program.Log(s);

        /// <summary>Runs an action later, under the chip lock.</summary>
        public void After(int ms, Action a)
        {
            Timer t = null;
            t = new Timer(_ =>
            {
                lock (this) { timers.Remove(t); t.Dispose(); try { a(); } catch (Exception e) { Log("error: " + e); } }
            });
            lock (this) timers.Add(t);
            t.Change(ms, Timeout.Infinite);
        }

        void Response(byte func, params byte[] p) => link.Send(RES, func, p);
        void Request(byte func, params byte[] p) => link.Send(REQ, func, p);
        void Callback(byte func, byte funcId, params byte[] p)
        {
            if (funcId != 0) Request(func, new[] { funcId }.Concat(p).ToArray());
        }

        public byte NextFreeId()
        {
            byte used = Math.Max(lastAssigned, Nodes.Keys.Concat(virtualNodes).DefaultIfEmpty((byte)1).Max());
            for (int id = used + 1; id != used; id = id >= 232 ? 2 : id + 1)
                if (!Nodes.ContainsKey((byte)id) && !virtualNodes.Contains((byte)id) && id != OwnId) return lastAssigned = (byte)id;
            return 0;
        }

        /// <summary>A node's command arrives at the controller (or a virtual node of the bridge, or another simulated node).</summary>
        public void Emit(Node from, byte dest, byte[] cmd)
        {
            if (dest == OwnId)
                Request(0x04, new byte[] { 0x00, from.Id, (byte)cmd.Length }.Concat(cmd).ToArray());
            else if (virtualNodes.Contains(dest))
                Request(0xA8, new byte[] { 0x00, dest, from.Id, (byte)cmd.Length }.Concat(cmd).Concat(new byte[] { 0 }).ToArray());
            else if (Nodes.TryGetValue(dest, out var n) && n.Reachable)
            {
                Log("   node " + from.Id + " -> node " + dest + ": " + Link.Hex(cmd, cmd.Length));
                n.Receive(from.Id, cmd, new List<byte[]>(), false);
            }
            else
                Log("   node " + from.Id + " -> node " + dest + ": not reachable");
        }

        public void OnFrame(byte[] f)
        {
            lock (this)
            {
                if (f[0] != REQ) { Log("   ignored: not a request"); return; }
                byte func = f[1];
                byte[] p = f.Skip(2).ToArray();
                if (opt.Mute.Contains(func)) { Log("   muted (--mute): no answer"); return; }
                if (!(opt.Slave ? slaveFuncs : controllerFuncs).Contains(func)) { Log("   function not supported: no answer"); return; }
                Handle(func, p);
            }
        }

        byte At(byte[] p, int i) => i < p.Length ? p[i] : (byte)0;

        void Handle(byte func, byte[] p)
        {
            switch (func)
            {
                case 0x02: // GET_INIT_DATA
                    {
                        byte caps = (byte)((opt.Slave ? 0x01 : 0) | (secondary ? 0x04 : 0) | (sucId != 0 && sucId == OwnId ? 0x08 : 0));
                        Response(func, new byte[] { 0x05, caps, 29 }.Concat(NodeMask(opt.Slave ? new byte[0] : Nodes.Keys.Concat(virtualNodes).Concat(new[] { OwnId }))).Concat(new byte[] { 0x05, 0x00 }).ToArray());
                        break;
                    }
                case 0x03: // APPL_NODE_INFORMATION [deviceOptions, generic, specific, len, ccs]
                    ownNif = p.Skip(1).Take(2).Concat(p.Skip(4).Take(At(p, 3))).ToArray();
                    break;
                case 0x07: // GET_CAPABILITIES
                    {
                        byte[] mask = new byte[32];
                        foreach (byte f in opt.Slave ? slaveFuncs : controllerFuncs) mask[(f - 1) / 8] |= (byte)(1 << ((f - 1) % 8));
                        Response(func, new byte[] { 0x01, 0x00, 0x7F, 0xFF, 0x00, 0x01, 0x00, 0x01 }.Concat(mask).ToArray());
                        break;
                    }
                case 0x13: case 0x18: // SEND_DATA / SEND_DATA_META [node, len, data..., txOptions, funcId]
                    SendData(func, OwnId, p[0], p.Skip(2).Take(p[1]).ToArray(), At(p, 2 + p[1] + 1));
                    break;
                case 0xA9: // SEND_DATA_BRIDGE [src, dest, len, data..., txOptions, route(4), funcId]
                    SendData(func, p[0] == 0 ? OwnId : p[0], p[1], p.Skip(3).Take(p[2]).ToArray(), At(p, 3 + p[2] + 5));
                    break;
                case 0x14: // SEND_DATA_MULTI [n, nodes..., len, data..., txOptions, funcId]
                    {
                        int n = p[0];
                        byte[] data = p.Skip(2 + n).Take(p[1 + n]).ToArray();
                        Response(func, 0x01);
                        foreach (byte id in p.Skip(1).Take(n))
                            if (Nodes.TryGetValue(id, out var node) && node.Reachable) node.Receive(OwnId, data, new List<byte[]>(), false);
                        After(30, () => Callback(func, At(p, 2 + n + data.Length + 1), TX_OK));
                        break;
                    }
                case 0x15: // GET_VERSION
                    {
                        byte lib = opt.Library >= 0 ? (byte)opt.Library : opt.Slave ? (byte)4 : (byte)7;
                        // The version string is fixed and does not follow any option, unlike a
                        // real chip, which reports the version of the firmware it runs.
                        Response(func, Encoding.ASCII.GetBytes("Z-Wave 4.05\0").Concat(new[] { lib }).ToArray());
                        break;
                    }
                // SEND_DATA_ABORT is only logged here: a callback already scheduled with After is
                // still sent, whereas a real chip stops the transmission in progress.
                case 0x16:
                    Log("   send data abort");
                    break;
                case 0x20: // MEMORY_GET_ID
                    Response(func, (byte)(HomeId >> 24), (byte)(HomeId >> 16), (byte)(HomeId >> 8), (byte)HomeId, OwnId);
                    break;
                case 0x21:
                    {
                        int off = (p[0] << 8) | p[1];
                        Response(func, off < nvm.Length ? nvm[off] : (byte)0);
                        break;
                    }
                case 0x22:
                    {
                        int off = (p[0] << 8) | p[1];
                        if (off < nvm.Length) nvm[off] = p[2];
                        Response(func, off < nvm.Length ? (byte)1 : (byte)0);
                        break;
                    }
                case 0x23: // MEMORY_GET_BUFFER [offHi, offLo, len]
                    {
                        int off = (p[0] << 8) | p[1];
                        Response(func, Enumerable.Range(off, p[2]).Select(i => i < nvm.Length ? nvm[i] : (byte)0).ToArray());
                        break;
                    }
                case 0x24: // MEMORY_PUT_BUFFER [offHi, offLo, lenHi, lenLo, data..., funcId]
                    {
                        int off = (p[0] << 8) | p[1], len = (p[2] << 8) | p[3];
                        bool ok = off + len <= nvm.Length && p.Length >= 4 + len;
                        if (ok) Array.Copy(p, 4, nvm, off, len);
                        Response(func, ok ? (byte)1 : (byte)0);
                        if (ok) After(20, () => Callback(func, At(p, 4 + len)));
                        break;
                    }
                case 0x41: // GET_NODE_PROTOCOL_INFO
                    {
                        if (p[0] == OwnId && !opt.Slave) Response(func, 0xD3, 0x16, 0x00, 0x02, ownNif[0], ownNif[1]);
                        else if (virtualNodes.Contains(p[0])) Response(func, 0xD3, 0x9C, 0x00, 0x04, 0x10, 0x01);
                        else if (Nodes.TryGetValue(p[0], out var n)) Response(func, n.ProtocolInfo());
                        else Response(func, 0, 0, 0, 0, 0, 0);
                        break;
                    }
                case 0x42: // SET_DEFAULT [funcId]
                    HomeId = (uint)rnd.Next() | 0xC0000000;
                    if (opt.Slave) OwnId = 0;
                    else
                    {
                        Nodes.Clear(); virtualNodes.Clear();
                        sucId = 0; secondary = false; lastAssigned = lastAdded = removeTarget = 0;
                    }
                    pending = Pending.None;
                    Log(string.Format("   network cleared: home id {0:X8}, node id {1}", HomeId, OwnId));
                    After(50, () => Callback(func, At(p, 0)));
                    break;
                // REPLICATION_COMMAND_COMPLETE only logs here, because this simulation sends no
                // replication frames that it would need to finish.
                case 0x44:
                    Log("   replication command complete");
                    break;
                case 0x46: case 0x47: // ASSIGN_RETURN_ROUTE [src, dst, funcId] / DELETE_RETURN_ROUTE [node, funcId]
                    {
                        Response(func, 0x01);
                        bool ok = Nodes.TryGetValue(p[0], out var n) && n.Reachable;
                        After(50, () => Callback(func, At(p, func == 0x46 ? 2 : 1), ok ? TX_OK : TX_NO_ACK));
                        break;
                    }
                case 0x4A: case 0x4B: case 0x4C: case 0x4D: // ADD / REMOVE / CREATE_NEW_PRIMARY / CONTROLLER_CHANGE [mode, funcId]
                    NodeManagement(func, p[0], At(p, 1));
                    break;
                case 0x50: // SET_LEARN_MODE [mode, funcId]
                    if (p[0] == 0) { if (pending == Pending.Learn || pending == Pending.SlaveLearn) pending = Pending.None; break; }
                    WaitForPress(opt.Slave ? Pending.SlaveLearn : Pending.Learn, func, At(p, 1), 0);
                    break;
                case 0x52: // ENABLE_SUC [state, capabilities]
                    sucEnabled = p[0] != 0;
                    Response(func, 0x01);
                    break;
                case 0x53: // REQUEST_NETWORK_UPDATE [funcId]
                    Response(func, sucId != 0 ? (byte)1 : (byte)0);
                    if (sucId != 0) After(100, () => Callback(func, At(p, 0), 0x00));
                    break;
                case 0x54: // SET_SUC_NODE_ID [node, state, txOptions, capabilities, funcId]
                    {
                        byte node = p[0];
                        bool on = p[1] != 0;
                        if (node == OwnId)
                        {
                            if (on && !sucEnabled) { Response(func, 0x00); break; }
                            sucId = on ? OwnId : (sucId == OwnId ? (byte)0 : sucId);
                            Response(func, 0x01);
                            Log("   SUC node id " + sucId);
                            break;
                        }
                        Response(func, 0x01);
                        bool ok = Nodes.TryGetValue(node, out var n) && n.Reachable && n.Listening;
                        if (ok) sucId = on ? node : (sucId == node ? (byte)0 : sucId);
                        After(100, () => Callback(func, At(p, 4), ok ? (byte)0x05 : (byte)0x06));
                        break;
                    }
                case 0x60: // REQUEST_NODE_INFO [node]
                    {
                        Response(func, 0x01);
                        Node n;
                        bool ok = Nodes.TryGetValue(p[0], out n) && n.Reachable;
                        After(80, () =>
                        {
                            if (ok) Request(0x49, new byte[] { 0x84, n.Id }.Concat(n.NifWithLength()).ToArray());
                            else Request(0x49, 0x81, 0x00, 0x00);
                        });
                        break;
                    }
                case 0x61: // REMOVE_FAILED_NODE_ID [node, funcId] -> callback 1 NODE_OK, 2 REMOVED, 3 NOT_REMOVED
                    {
                        Node n;
                        bool known = Nodes.TryGetValue(p[0], out n);
                        Response(func, known ? (byte)1 : (byte)0);
                        if (!known) break;
                        byte status = n.Failed ? (byte)2 : (byte)1;
                        if (n.Failed) { Nodes.Remove(n.Id); n.Stop(); Log("   failed node " + n.Id + " removed"); }
                        After(100, () => Callback(func, At(p, 1), status));
                        break;
                    }
                case 0x62: // IS_FAILED_NODE
                    Response(func, Nodes.TryGetValue(p[0], out var fn) && fn.Failed ? (byte)1 : (byte)0);
                    break;
                case 0x63: // REPLACE_FAILED_NODE [node, funcId] -> 0 NODE_OK, 3 REPLACE, 4 DONE, 5 FAILED
                    {
                        Node n;
                        bool known = Nodes.TryGetValue(p[0], out n);
                        Response(func, known ? (byte)1 : (byte)0);
                        if (!known) break;
                        if (!n.Failed) { After(100, () => Callback(func, At(p, 1), 0x00)); break; }
                        After(50, () => Callback(func, At(p, 1), 0x03));
                        WaitForPress(Pending.Replace, func, At(p, 1), n.Id);
                        break;
                    }
                case 0xA0: // SERIAL_API_SLAVE_NODE_INFO [node, listening, generic, specific, len, ccs...]
                    {
                        byte[] nif = p.Skip(2).Take(2).Concat(p.Skip(5).Take(At(p, 4))).ToArray();
                        if (p[0] == 0 || p[0] == OwnId) ownNif = nif;
                        Response(func, 0x01);
                        break;
                    }
                case 0xA5:
                    Response(func, NodeMask(virtualNodes));
                    break;
            }
        }

        static byte[] NodeMask(IEnumerable<byte> ids)
        {
            byte[] m = new byte[29];
            foreach (byte id in ids) if (id >= 1 && id <= 232) m[(id - 1) / 8] |= (byte)(1 << ((id - 1) % 8));
            return m;
        }

        void SendData(byte func, byte src, byte dest, byte[] data, byte funcId)
        {
            Response(func, 0x01);
            Node n = null;
            bool ok = dest == 0xFF || virtualNodes.Contains(dest) || (Nodes.TryGetValue(dest, out n) && n.Reachable);
            var replies = new List<byte[]>();
            if (dest == 0xFF)
                foreach (Node b in Nodes.Values.Where(x => x.Reachable).ToList()) b.Receive(src, data, new List<byte[]>(), false);
            else if (ok && n != null)
                n.Receive(src, data, replies, false);
            else if (!ok)
                Log("   node " + dest + (n == null ? " not in network" : n.Failed ? " failed" : " asleep") + ": NO_ACK");
            After(ok ? 30 : 300, () =>
            {
                Callback(func, funcId, ok ? TX_OK : TX_NO_ACK);
                foreach (byte[] r in replies) Emit(n, src, r);
            });
        }

        // ---- inclusion, exclusion, learn mode: each waits for a "button press" (automatic after --press-delay, or stdin "press")

        void NodeManagement(byte func, byte modeByte, byte funcId)
        {
            int mode = modeByte & 0x0F;
            if (mode == 5 || mode == 6) // STOP / STOP_FAILED
            {
                byte node = pending != Pending.None ? pendingNode : (byte)0;
                pending = Pending.None; pendingNode = 0; pressGen++;
                Callback(func, funcId, mode == 6 ? (byte)7 : (byte)6, node, 0);
                return;
            }
            Pending what = func == 0x4A ? Pending.Add : func == 0x4B ? Pending.Remove : func == 0x4C ? Pending.NewPrimary : Pending.ControllerChange;
            if (opt.Slave || secondary && what != Pending.Remove) { Callback(func, funcId, 7, 0, 0); return; }
            Callback(func, funcId, 1, 0, 0); // LEARN_READY
            WaitForPress(what, func, funcId, 0);
        }

        void WaitForPress(Pending what, byte func, byte funcId, byte node)
        {
            pending = what; pendingFunc = func; pendingFuncId = funcId; pendingNode = node;
            int gen = ++pressGen;
            Log("   waiting for a node button press" + (opt.PressDelay >= 0 ? " (automatic in " + opt.PressDelay + " ms)" : " (stdin: press)"));
            if (opt.PressDelay >= 0) After(opt.PressDelay, () => { if (gen == pressGen) Press(); });
        }

        /// <summary>The button of a node (or of another controller) is pressed.</summary>
        public void Press()
        {
            byte func = pendingFunc, id = pendingFuncId;
            Pending what = pending;
            pending = Pending.None;
            switch (what)
            {
                case Pending.None:
                    Log("   press: nothing is waiting for a button");
                    break;
                case Pending.Add:
                case Pending.NewPrimary:
                case Pending.ControllerChange:
                    {
                        bool controller = what != Pending.Add;
                        Node n = controller ? Node.NewController(this, NextFreeId()) : Node.NewSwitch(this, NextFreeId(), opt.AddSecure);
                        if (!controller) { n.Nif.Add(0x5E); n.Versions[0x5E] = 2; } // included nodes are Z-Wave Plus
                        Nodes[n.Id] = n;
                        lastAdded = n.Id;
                        pendingNode = n.Id;
                        pending = what; // until STOP
                        Callback(func, id, 2, 0, 0); // NODE_FOUND
                        Callback(func, id, new byte[] { controller ? (byte)4 : (byte)3, n.Id }.Concat(n.NifWithLength()).ToArray());
                        Callback(func, id, 5, n.Id, 0); // PROTOCOL_DONE
                        if (what == Pending.ControllerChange) { secondary = true; Log("   primary role handed to node " + n.Id + "; this controller is now secondary"); }
                        Log("   node " + n.Id + " added (" + n.Kind + ")");
                        break;
                    }
                case Pending.Remove:
                    {
                        byte target = removeTarget != 0 && Nodes.ContainsKey(removeTarget) ? removeTarget : Nodes.ContainsKey(lastAdded) ? lastAdded : (byte)0;
                        Callback(func, id, 2, 0, 0);
                        if (target == 0) { Log("   pressed node is in no network"); Callback(func, id, 6, 0, 0); break; }
                        Node n = Nodes[target];
                        Callback(func, id, new byte[] { n.IsController ? (byte)4 : (byte)3, n.Id }.Concat(n.NifWithLength()).ToArray());
                        Nodes.Remove(target); n.Stop();
                        if (removeTarget == target) removeTarget = 0;
                        Callback(func, id, 6, target, 0);
                        Log("   node " + target + " removed");
                        break;
                    }
                // Learn mode reports success at once and keeps the same node id and home id, with
                // no data taken over from another controller. When a real chip is included by
                // another controller, it takes over that network's data.
                case Pending.Learn:
                    Callback(func, id, 1, 0, 0);
                    Callback(func, id, 6, OwnId, 0);
                    Log("   learn mode done: replication received, node id " + OwnId);
                    break;
                case Pending.SlaveLearn:
                    OwnId = OwnId == 0 ? (byte)(2 + rnd.Next(20)) : (byte)0;
                    if (OwnId != 0) HomeId = (uint)rnd.Next() | 0xC0000000;
                    Callback(func, id, 1, OwnId);
                    Callback(func, id, 6, OwnId);
                    Log(OwnId != 0 ? string.Format("   slave included: home id {0:X8}, node id {1}", HomeId, OwnId) : "   slave excluded");
                    break;
                case Pending.Replace:
                    {
                        Node n = Node.NewSwitch(this, pendingNode, opt.AddSecure);
                        if (Nodes.TryGetValue(n.Id, out var old)) old.Stop();
                        Nodes[n.Id] = n;
                        Callback(func, id, 4);
                        Log("   failed node " + n.Id + " replaced by a new " + n.Kind);
                        break;
                    }
            }
        }

        public void Command(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            byte arg = 0;
            if (w.Length > 1) byte.TryParse(w[1], out arg);
            lock (this)
            {
                Node n = null;
                bool hasNode = w.Length > 1 && Nodes.TryGetValue(arg, out n);
                switch (w[0])
                {
                    case "press": Press(); return;
                    case "nodes": ListNodes(); return;
                    case "target": removeTarget = arg; Log("next removal: node " + arg); return;
                    case "help": Log("commands: nodes | press | wake N | sleep N | fail N | ok N | trigger N [value] | target N | quit"); return;
                }
                if (!hasNode) { Log("unknown command or node: " + line + " (try help)"); return; }
                switch (w[0])
                {
                    case "wake": n.WakeUp(); break;
                    case "sleep": n.GoToSleep(); break;
                    case "fail": n.Failed = true; Log("node " + n.Id + " marked failed"); break;
                    case "ok": n.Failed = false; Log("node " + n.Id + " working again"); break;
                    case "trigger": n.Trigger(w.Length > 2 && byte.TryParse(w[2], out var v) ? v : (byte)0xFF); break;
                    case "send": Emit(n, OwnId, w.Skip(2).Select(x => Convert.ToByte(x, 16)).ToArray()); break; // node N sends HEX bytes to the controller
                    default: Log("unknown command: " + line); break;
                }
            }
        }

        void ListNodes()
        {
            Log(string.Format("home id {0:X8}, controller node {1}{2}, SUC {3}, virtual nodes [{4}]", HomeId, OwnId,
                opt.Slave ? " (slave)" : secondary ? " (secondary)" : " (primary)", sucId, string.Join(",", virtualNodes)));
            foreach (Node n in Nodes.Values) Log("  " + n.Describe());
        }
    }
}
