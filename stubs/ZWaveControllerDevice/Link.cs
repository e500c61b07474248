// Stand-in for: the UART frame layer of a Z-Wave controller chip (Serial API framing, ACK/NAK/CAN, retransmission).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;

namespace ZWaveControllerDevice
{
    /// <summary>Frames on the device end of a pty: SOF LEN TYPE FUNC payload CHECKSUM; ACK 0x06, NAK 0x15, CAN 0x18.</summary>
    class Link
    {
        public const byte SOF = 0x01, ACK = 0x06, NAK = 0x15, CAN = 0x18;
        const int Timeout = 1500, MaxAttempts = 4;

        readonly FileStream rd, wr;
        readonly object wlock = new object();
        readonly BlockingCollection<int> bytes = new BlockingCollection<int>();
        readonly BlockingCollection<byte[]> outgoing = new BlockingCollection<byte[]>();
        readonly BlockingCollection<byte[]> incoming = new BlockingCollection<byte[]>();
        readonly AutoResetEvent ctlReceived = new AutoResetEvent(false);
        volatile int lastCtl;

        public bool NakFirst;
        /// <summary>Called on one worker thread with [type, func, payload...] of every good frame.</summary>
        public Action<byte[]> FrameReceived;

        public Link(string path)
        {
            rd = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            wr = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        }

        public void Start()
        {
            foreach (ThreadStart t in new ThreadStart[] { ReadLoop, ParseLoop, SendLoop, WorkLoop })
                new Thread(t) { IsBackground = true }.Start();
        }

        public static byte Checksum(byte[] f, int start, int end)
        {
            byte cs = 0xFF;
            for (int i = start; i < end; i++) cs ^= f[i];
            return cs;
        }

        /// <summary>Queues a frame; frames go out one at a time, each waits for its ACK.</summary>
        public void Send(byte type, byte func, byte[] payload)
        {
            byte[] f = new byte[payload.Length + 5];
            f[0] = SOF; f[1] = (byte)(payload.Length + 3); f[2] = type; f[3] = func;
            Array.Copy(payload, 0, f, 4, payload.Length);
            f[f.Length - 1] = Checksum(f, 1, f.Length - 1);
            outgoing.Add(f);
        }

        void WriteRaw(byte[] b)
        {
            lock (wlock) { wr.Write(b, 0, b.Length); wr.Flush(); }
        }

        void WriteCtl(byte b, string why)
        {
            WriteRaw(new[] { b });
            Program.Log(">> " + CtlName(b) + why);
        }

        static string CtlName(int b) => b == ACK ? "ACK" : b == NAK ? "NAK" : b == CAN ? "CAN" : b.ToString("X2");

        void ReadLoop()
        {
            byte[] buf = new byte[256];
            while (true)
            {
                int n;
                try { n = rd.Read(buf, 0, buf.Length); }
                catch (IOException) { n = 0; }
                if (n <= 0) { Thread.Sleep(50); continue; }
                for (int i = 0; i < n; i++) bytes.Add(buf[i]);
            }
        }

        void ParseLoop()
        {
            while (true)
            {
                int b = bytes.Take();
                if (b == ACK || b == NAK || b == CAN)
                {
                    Program.Log("<< " + CtlName(b));
                    lastCtl = b;
                    ctlReceived.Set();
                    continue;
                }
                if (b != SOF) { Program.Log("<< stray byte " + b.ToString("X2")); continue; }
                int len;
                if (!bytes.TryTake(out len, Timeout)) { Program.Log("<< SOF without length (timeout)"); continue; }
                byte[] f = new byte[len + 2];
                f[0] = SOF; f[1] = (byte)len;
                int got = 0;
                for (int v; got < len && bytes.TryTake(out v, Timeout); got++) f[2 + got] = (byte)v;
                if (got < len) { Program.Log("<< incomplete frame " + Hex(f, 2 + got) + " (timeout)"); continue; }
                bool good = len >= 3 && Checksum(f, 1, f.Length - 1) == f[f.Length - 1];
                Program.Log("<< " + Hex(f, f.Length) + "  " + (good ? Describe(f) : "bad checksum"));
                if (!good) { WriteCtl(NAK, ""); continue; }
                // When NakFirst is set, the first frame with a good checksum is answered with NAK
                // and dropped, and the flag is cleared; a real controller chip answers every
                // well-formed frame with ACK.
                if (NakFirst) { NakFirst = false; WriteCtl(NAK, " (--nak-first)"); continue; }
                WriteCtl(ACK, "");
                incoming.Add(f.Skip(2).Take(len - 1).ToArray());
            }
        }

        void WorkLoop()
        {
            foreach (byte[] frame in incoming.GetConsumingEnumerable())
            {
                try { FrameReceived(frame); }
                catch (Exception e) { Program.Log("error handling frame: " + e); }
            }
        }

        void SendLoop()
        {
            foreach (byte[] f in outgoing.GetConsumingEnumerable())
            {
                for (int attempt = 1; ; attempt++)
                {
                    ctlReceived.Reset();
                    WriteRaw(f);
                    Program.Log(">> " + Hex(f, f.Length) + "  " + Describe(f) + (attempt > 1 ? " (attempt " + attempt + ")" : ""));
                    if (ctlReceived.WaitOne(Timeout) && lastCtl == ACK) break;
                    if (attempt == MaxAttempts) { Program.Log("   frame dropped: not acknowledged after " + attempt + " attempts"); break; }
                    Thread.Sleep(100);
                }
            }
        }

        public static string Hex(byte[] b, int n) => string.Join(" ", b.Take(n).Select(x => x.ToString("X2")));

        static string Describe(byte[] f) =>
            (f[2] == 0 ? "REQ " : "RES ") + Chip.FuncName(f[3]);
    }
}
