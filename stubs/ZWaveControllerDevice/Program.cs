// Stand-in for: a Z-Wave bridge controller chip on a serial port (Serial API) with a few simulated radio nodes,
// or with --slave a chip running a slave library. It serves the device end of a pty pair:
//   socat -d -d pty,raw,echo=0,link=/tmp/zw-host pty,raw,echo=0,link=/tmp/zw-dev &
//   mono ZWaveControllerDevice.exe /tmp/zw-dev [options]      (the program under test opens /tmp/zw-host)
// Nodes: 1 controller, 2 binary switch, 3 sleeping binary sensor (wake up), 4 node with 3 association groups,
// 5 firmware update md v2, 6 firmware update md v3, 7 S0 secure binary switch; inclusion adds binary switches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZWaveControllerDevice
{
    class Options
    {
        public string Path;
        public bool Slave, NakFirst, NoSuc, AddSecure;
        public int Library = -1, WakeInterval, AwakeSeconds = 10, PressDelay = 500, VirtualNodes;
        /// <summary>
        /// A real controller chip has its own home id; here it is fixed at C0EE0101 unless --home
        /// gives another.
        /// </summary>
        public uint HomeId = 0xC0EE0101;
        public HashSet<byte> Mute = new HashSet<byte>();
        public List<byte> Fail = new List<byte>();
    }

    static class Program
    {
        static readonly object logLock = new object();

        public static void Log(string s)
        {
            lock (logLock) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s);
        }

        const string Usage = @"usage: mono ZWaveControllerDevice.exe DEVICE [options]
  DEVICE              device end of a pty pair (e.g. /tmp/zw-dev from socat)
  --slave             run a slave library (library type 4) instead of a bridge controller
  --library N         library type reported by GET_VERSION (7 bridge, 1 static, 4 slave, 6 routing slave, ...)
  --nak-first         NAK the first good frame once (host must retransmit)
  --mute FUNC         never answer function FUNC (hex 0x15 or decimal; repeatable)
  --fail N            mark node N failed at start (repeatable)
  --home HEX          home id (default C0EE0101)
  --key HEX           S0 network key, 32 hex digits (default all zero)
  --no-suc            no SUC/SIS in the network (default: the controller is SUC/SIS)
  --virtual N         create N bridge virtual nodes at start
  --wake-interval S   wake-up interval of the sleeping node 3 in seconds (default 0 = only on stdin 'wake 3')
  --awake-time S      seconds a woken node stays awake without commands (default 10)
  --press-delay MS    automatic node button press after learn-ready (default 500; -1 = only on stdin 'press')
  --add-secure        nodes added by inclusion support S0
stdin: nodes | press | wake N | sleep N | fail N | ok N | trigger N [value] | target N | send N HEX... | quit";

        static byte ParseByte(string s) =>
            s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? byte.Parse(s.Substring(2), NumberStyles.HexNumber) : byte.Parse(s);

        static int Main(string[] args)
        {
            var o = new Options();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    Func<string> next = () => args[++i];
                    switch (a)
                    {
                        case "--slave": o.Slave = true; break;
                        case "--library": o.Library = int.Parse(next()); break;
                        case "--nak-first": o.NakFirst = true; break;
                        case "--mute": o.Mute.Add(ParseByte(next())); break;
                        case "--fail": o.Fail.Add(ParseByte(next())); break;
                        case "--home": o.HomeId = uint.Parse(next(), NumberStyles.HexNumber); break;
                        case "--key":
                            string k = next();
                            Node.DefaultNetworkKey = Enumerable.Range(0, 16).Select(j => byte.Parse(k.Substring(2 * j, 2), NumberStyles.HexNumber)).ToArray();
                            break;
                        case "--no-suc": o.NoSuc = true; break;
                        case "--virtual": o.VirtualNodes = int.Parse(next()); break;
                        case "--wake-interval": o.WakeInterval = int.Parse(next()); break;
                        case "--awake-time": o.AwakeSeconds = int.Parse(next()); break;
                        case "--press-delay": o.PressDelay = int.Parse(next()); break;
                        case "--add-secure": o.AddSecure = true; break;
                        default:
                            if (a.StartsWith("-") || o.Path != null) throw new ArgumentException(a);
                            o.Path = a;
                            break;
                    }
                }
                if (o.Path == null) throw new ArgumentException("DEVICE missing");
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("bad argument: " + e.Message + "\n" + Usage);
                return 2;
            }

            Link link;
            try { link = new Link(o.Path) { NakFirst = o.NakFirst }; }
            catch (Exception e) { Console.Error.WriteLine("cannot open " + o.Path + ": " + e.Message); return 1; }
            var chip = new Chip(o, link);
            link.FrameReceived = chip.OnFrame;
            link.Start();
            Log(string.Format("{0} on {1}, home id {2:X8}; type 'help' for commands", o.Slave ? "slave chip" : "bridge controller", o.Path, chip.HomeId));
            chip.Command("nodes");
            string line;
            // Lines typed on stdin stand in for what a real chip would get from its radio and its
            // nodes, such as a button press or a node waking up.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                chip.Command(line);
            if (line == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite); // stdin closed: keep serving
            return 0;
        }
    }
}
