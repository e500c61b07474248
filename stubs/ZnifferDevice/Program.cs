// Stand-in for the Zniffer dongle: a radio sniffer on a serial port. It serves the device end of a pty pair
// (socat), answers the Zniffer protocol that ZWaveZnifferApplication's ZnifferPort speaks (version, frequency list,
// set frequency, start, stop) and, while started and tuned to its network's frequency, sends the frames of a
// simulated Z-Wave network as reports: singlecasts and acks, a wake-up beam and a sleeping node's wake-up exchange,
// a routed frame with its routed ack, a multicast, and now and then a frame spoiled by noise (bad checksum).
//   usage: mono ZnifferDevice.exe PTY [NETWORK_FREQUENCY_CODE=1] [MS_BETWEEN_FRAMES=100]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

internal static class Program
{
    const byte SOF = 0x01, TypeRequest = 0x00, TypeResponse = 0x01, TypeReport = 0x02;
    const byte CmdGetVersion = 0x01, CmdGetFrequencies = 0x02, CmdSetFrequency = 0x03, CmdStart = 0x04, CmdStop = 0x05;
    const byte ReportFrame = 0x10, ReportBeam = 0x11;

    static readonly string[] Frequencies = { "EU", "US", "ANZ", "HK", "MY", "IN", "IL", "RU", "CN", "JP", "KR" };
    static readonly byte[] HomeId = { 0xE1, 0x2A, 0x7B, 0x3C };
    const byte Controller = 1, Switch = 2, Sensor = 3, Repeater = 4, Dimmer = 5;

    static Stream input, output;
    static readonly object writeLock = new object();
    static byte frequency;
    static byte networkFrequency = 1;
    static int interval = 100;
    static volatile bool started;
    static int framesSent;
    static readonly byte[] sequence = new byte[256];
    static byte switchValue;
    static byte batteryLevel = 100;
    static byte dimmerLevel;

    static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: ZnifferDevice PTY [NETWORK_FREQUENCY_CODE] [MS_BETWEEN_FRAMES]");
            Environment.Exit(2);
        }
        if (args.Length > 1) networkFrequency = byte.Parse(args[1]);
        if (args.Length > 2) interval = int.Parse(args[2]);
        frequency = 0;
        // Two unbuffered streams: one FileStream for both ways would send read bytes back with the next write.
        input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        Console.Error.WriteLine("ZnifferDevice on {0}, network on frequency {1} ({2})", args[0], networkFrequency, Frequencies[networkFrequency]);
        Thread traffic = new Thread(Traffic) { IsBackground = true };
        traffic.Start();
        ReadCommands();
    }

    static void ReadCommands()
    {
        List<byte> pending = new List<byte>();
        byte[] buffer = new byte[256];
        int n;
        while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            for (int i = 0; i < n; i++) pending.Add(buffer[i]);
            while (pending.Count > 0)
            {
                if (pending[0] != SOF) { pending.RemoveAt(0); continue; }
                if (pending.Count < 2 || pending.Count < pending[1] + 3) break;
                int length = pending[1];
                byte[] frame = pending.GetRange(0, length + 3).ToArray();
                byte chk = 0xFF;
                for (int i = 1; i < length + 2; i++) chk ^= frame[i];
                if (length < 2 || chk != frame[length + 2]) { pending.RemoveAt(0); continue; }
                pending.RemoveRange(0, length + 3);
                if (frame[2] == TypeRequest)
                {
                    byte[] data = new byte[length - 2];
                    Array.Copy(frame, 4, data, 0, data.Length);
                    Answer(frame[3], data);
                }
            }
        }
    }

    static void Answer(byte cmd, byte[] data)
    {
        switch (cmd)
        {
            case CmdGetVersion:
                Send(TypeResponse, cmd, new byte[] { 1, 2 });
                break;
            case CmdGetFrequencies:
                List<byte> list = new List<byte> { frequency, (byte)Frequencies.Length };
                for (int i = 0; i < Frequencies.Length; i++)
                {
                    list.Add((byte)i);
                    list.Add((byte)Frequencies[i].Length);
                    list.AddRange(Encoding.ASCII.GetBytes(Frequencies[i]));
                }
                Send(TypeResponse, cmd, list.ToArray());
                break;
            case CmdSetFrequency:
                bool known = data.Length > 0 && data[0] < Frequencies.Length;
                if (known) frequency = data[0];
                Send(TypeResponse, cmd, new byte[] { (byte)(known ? 0 : 1) });
                Console.Error.WriteLine("frequency {0}", frequency);
                break;
            case CmdStart:
                started = true;
                Send(TypeResponse, cmd, new byte[] { 0 });
                Console.Error.WriteLine("started");
                break;
            case CmdStop:
                started = false;
                Send(TypeResponse, cmd, new byte[] { 0 });
                Console.Error.WriteLine("stopped after {0} frames", framesSent);
                break;
            default:
                Send(TypeResponse, cmd, new byte[] { 0xFF });
                break;
        }
    }

    static void Send(byte type, byte cmd, byte[] data)
    {
        byte[] frame = new byte[data.Length + 5];
        frame[0] = SOF;
        frame[1] = (byte)(data.Length + 2);
        frame[2] = type;
        frame[3] = cmd;
        data.CopyTo(frame, 4);
        byte chk = 0xFF;
        for (int i = 1; i < frame.Length - 1; i++) chk ^= frame[i];
        frame[frame.Length - 1] = chk;
        lock (writeLock)
        {
            output.Write(frame, 0, frame.Length);
            output.Flush();
        }
    }

    // The network goes through its exchanges over and over; the sniffer hears them only when started and tuned in.
    static void Traffic()
    {
        while (true)
        {
            switchValue = (byte)(switchValue == 0 ? 0xFF : 0x00);
            Singlecast(1, Controller, Switch, 0x25, 0x01, switchValue);           // SWITCH_BINARY_SET
            Ack(1, Switch, Controller);
            Singlecast(1, Controller, Switch, 0x25, 0x02);                         // SWITCH_BINARY_GET
            Ack(1, Switch, Controller);
            Singlecast(1, Switch, Controller, 0x25, 0x03, switchValue);           // SWITCH_BINARY_REPORT
            Ack(1, Controller, Switch);

            Air(ReportBeam, 1, new byte[] { Sensor, 12 });                         // wake-up beam to the sensor
            Singlecast(1, Sensor, Controller, 0x84, 0x07);                         // WAKE_UP_NOTIFICATION
            Ack(1, Controller, Sensor);
            Singlecast(1, Controller, Sensor, 0x80, 0x02);                         // BATTERY_GET
            Ack(1, Sensor, Controller);
            batteryLevel = (byte)(batteryLevel > 5 ? batteryLevel - 1 : 100);
            Singlecast(1, Sensor, Controller, 0x80, 0x03, batteryLevel);          // BATTERY_REPORT
            Ack(1, Controller, Sensor);
            Singlecast(1, Controller, Sensor, 0x84, 0x08);                         // WAKE_UP_NO_MORE_INFORMATION
            Ack(1, Sensor, Controller);

            dimmerLevel = (byte)((dimmerLevel + 33) % 100);
            byte seq = NextSequence(Controller);
            for (byte hop = 0; hop < 2; hop++)                                     // SWITCH_MULTILEVEL_SET via the repeater
                Routed(2, Controller, Dimmer, seq, 0x00, hop, 0x26, 0x01, dimmerLevel);
            for (byte hop = 0; hop < 2; hop++)                                     // its routed ack, back the same way
                Routed(2, Dimmer, Controller, seq, 0x11, hop);

            Multicast(0, Controller, new byte[] { Switch, Dimmer }, 0x20, 0x01, 0x00); // BASIC_SET to a group
        }
    }

    static byte NextSequence(byte node)
    {
        sequence[node] = (byte)((sequence[node] + 1) & 0x0F);
        return sequence[node];
    }

    static void Singlecast(byte speed, byte src, byte dst, params byte[] payload)
    {
        Mac(speed, src, 0x41, NextSequence(src), new[] { dst }, payload);
    }

    static void Ack(byte speed, byte src, byte dst)
    {
        Mac(speed, src, 0x03, sequence[dst], new[] { dst }, new byte[0]);
    }

    static void Routed(byte speed, byte src, byte dst, byte seq, byte flags, byte hop, params byte[] payload)
    {
        List<byte> field = new List<byte> { dst, flags, (byte)(0x10 | hop), Repeater };
        Mac(speed, src, (byte)(payload.Length > 0 ? 0x48 : 0x08), seq, field.ToArray(), payload);
    }

    static void Multicast(byte speed, byte src, byte[] nodes, params byte[] payload)
    {
        byte[] mask = new byte[4];
        foreach (byte node in nodes) mask[(node - 1) / 8] |= (byte)(1 << ((node - 1) % 8));
        List<byte> field = new List<byte> { (byte)mask.Length };
        field.AddRange(mask);
        Mac(speed, src, 0x02, NextSequence(src), field.ToArray(), payload);
    }

    // Home id, source, frame control (header type, ack request bit 0x40; sequence number), length, destination
    // field, payload, then an XOR checksum at 9.6/40 kbit/s or a CRC-16 at 100 kbit/s.
    static void Mac(byte speed, byte src, byte control, byte seq, byte[] destination, byte[] payload)
    {
        List<byte> mpdu = new List<byte>(HomeId);
        mpdu.Add(src);
        mpdu.Add(control);
        mpdu.Add(seq);
        mpdu.Add(0);
        mpdu.AddRange(destination);
        mpdu.AddRange(payload);
        int crcLength = speed >= 2 ? 2 : 1;
        mpdu[7] = (byte)(mpdu.Count + crcLength);
        byte[] frame = mpdu.ToArray();
        if (crcLength == 1)
        {
            byte chk = 0xFF;
            foreach (byte b in frame) chk ^= b;
            mpdu.Add(chk);
        }
        else
        {
            ushort crc = 0x1D0F;
            foreach (byte b in frame)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            mpdu.Add((byte)(crc >> 8));
            mpdu.Add((byte)crc);
        }
        // Corruption comes at a fixed count, not from real interference: whenever the next
        // reported frame would be the 25th, 50th and so on, the byte just before the last one is
        // flipped, so a reader sees a checksum or CRC that does not match.
        if ((framesSent + 1) % 25 == 0)
            mpdu[mpdu.Count - 2] ^= 0x5A;                                          // noise
        Air(ReportFrame, speed, mpdu.ToArray());
    }

    static void Air(byte kind, byte speed, byte[] body)
    {
        Thread.Sleep(interval);
        lock (writeLock)                                                      // no report after the answer to Stop
        {
            if (!started || frequency != networkFrequency)
                return;
            // The signal level is made up from the body's first byte, where a real sniffer reports
            // what it measured: a frame starting with home id byte 0xE1 (225) gives -40 - 5 = -45,
            // and a beam to node 3 gives -43.
            List<byte> report = new List<byte> { speed, (byte)(sbyte)(-40 - (body[0] % 20)) };
            report.AddRange(body);
            Send(TypeReport, kind, report.ToArray());
            framesSent++;
        }
    }
}
