namespace ZWave.Layers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using ZWave.Xml.FrameHeader;

    /// <summary>
    /// The Zniffer dongle's protocol. Every message is a frame: SOF (0x01), LEN (count of the TYPE, CMD and DATA
    /// bytes), TYPE, CMD, DATA, CHK (0xFF XOR every byte from LEN to the last DATA byte). TYPE is 0x00 for a
    /// request of the host, 0x01 for the dongle's response (same CMD) and 0x02 for a report the dongle sends on its
    /// own (a sniffed frame or wake-up beam, only between Start and Stop). Frames that do not check are dropped.
    /// </summary>
    public class ZnifferPort : IDisposable
    {
        public const byte SOF = 0x01;
        public const byte TypeRequest = 0x00;
        public const byte TypeResponse = 0x01;
        public const byte TypeReport = 0x02;

        /// <summary>Response: major, minor version.</summary>
        public const byte CmdGetVersion = 0x01;
        /// <summary>Response: current code, count, then per frequency: code, name length, ASCII name.</summary>
        public const byte CmdGetFrequencies = 0x02;
        /// <summary>Request: code. Response: 0 when set, else the code is unknown.</summary>
        public const byte CmdSetFrequency = 0x03;
        /// <summary>Response: 0; reports follow.</summary>
        public const byte CmdStart = 0x04;
        /// <summary>Response: 0; reports stop.</summary>
        public const byte CmdStop = 0x05;
        /// <summary>Report: speed code, RSSI, then the Z-Wave MAC frame as received, checksum included.</summary>
        public const byte ReportFrame = 0x10;
        /// <summary>Report: speed code, RSSI, node id, count of wake-up beam fragments heard.</summary>
        public const byte ReportBeam = 0x11;

        public const int ResponseTimeout = 1000;

        private readonly Stream mStream;
        private readonly SerialPort mSerialPort;
        private readonly Thread mReader;
        private readonly object mRequestLocker = new object();
        private readonly AutoResetEvent mResponseSignal = new AutoResetEvent(false);
        private byte mExpectedCmd;
        private byte[] mResponse;
        private volatile bool mIsClosing;

        /// <summary>Reads frames from stream (a serial line, or a file holding what one carried) on a thread of its own.</summary>
        public ZnifferPort(Stream stream)
            : this(stream, null)
        {
        }

        private ZnifferPort(Stream stream, SerialPort serialPort)
        {
            mStream = stream;
            mSerialPort = serialPort;
            mReader = new Thread(ReadLoop);
            mReader.IsBackground = true;
            mReader.Name = "Zniffer reader";
        }

        /// <summary>A report arrived: its CMD and DATA bytes, time-stamped on arrival.</summary>
        public event Action<DataChunk> ReportReceived;

        /// <summary>The stream ended or failed, or the port was closed.</summary>
        public event Action ReaderStopped;

        public static ZnifferPort Open(string portName, int baudRate)
        {
            SerialPort serialPort = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            serialPort.ReadTimeout = 200;
            serialPort.WriteTimeout = ResponseTimeout;
            serialPort.Open();
            // Bytes left on the line by an earlier session (the tail of a frame) would be taken for a frame start.
            serialPort.DiscardInBuffer();
            ZnifferPort port = new ZnifferPort(serialPort.BaseStream, serialPort);
            port.StartReading();
            return port;
        }

        public void StartReading()
        {
            mReader.Start();
        }

        public string GetVersion()
        {
            byte[] res = Request(CmdGetVersion);
            if (res.Length < 2)
                throw new IOException("Bad version response.");
            return string.Format("{0}.{1:00}", res[0], res[1]);
        }

        /// <summary>The frequencies the dongle knows; current is the one it is tuned to.</summary>
        public RadioFrequency[] GetFrequencies(out RadioFrequency current)
        {
            byte[] res = Request(CmdGetFrequencies);
            List<RadioFrequency> list = new List<RadioFrequency>();
            current = null;
            int i = 2;
            for (int n = 0; res.Length > 1 && n < res[1] && i + 1 < res.Length; n++)
            {
                int length = Math.Min(res[i + 1], res.Length - i - 2);
                RadioFrequency freq = new RadioFrequency(res[i], Encoding.ASCII.GetString(res, i + 2, length));
                list.Add(freq);
                if (freq.Code == res[0])
                    current = freq;
                i += 2 + length;
            }
            return list.ToArray();
        }

        public bool SetFrequency(byte code)
        {
            return Request(CmdSetFrequency, code)[0] == 0;
        }

        public void Start()
        {
            Request(CmdStart);
        }

        public void Stop()
        {
            Request(CmdStop);
        }

        /// <summary>Sends a request and waits for the response with the same CMD; TimeoutException when none comes.</summary>
        public byte[] Request(byte cmd, params byte[] data)
        {
            lock (mRequestLocker)
            {
                mExpectedCmd = cmd;
                mResponse = null;
                mResponseSignal.Reset();
                byte[] frame = CreateFrame(TypeRequest, cmd, data);
                mStream.Write(frame, 0, frame.Length);
                mStream.Flush();
                if (!mResponseSignal.WaitOne(ResponseTimeout) || mResponse == null)
                    throw new TimeoutException(string.Format("Zniffer did not answer command 0x{0:X2}.", cmd));
                return mResponse;
            }
        }

        public static byte[] CreateFrame(byte type, byte cmd, byte[] data)
        {
            data = data ?? new byte[0];
            byte[] frame = new byte[data.Length + 5];
            frame[0] = SOF;
            frame[1] = (byte)(data.Length + 2);
            frame[2] = type;
            frame[3] = cmd;
            data.CopyTo(frame, 4);
            frame[frame.Length - 1] = Checksum(frame, 1, frame.Length - 2);
            return frame;
        }

        public static byte Checksum(byte[] data, int offset, int count)
        {
            byte chk = 0xFF;
            for (int i = offset; i < offset + count; i++)
                chk ^= data[i];
            return chk;
        }

        private void ReadLoop()
        {
            byte[] buffer = new byte[512];
            List<byte> pending = new List<byte>();
            try
            {
                while (!mIsClosing)
                {
                    int n;
                    try
                    {
                        n = mStream.Read(buffer, 0, buffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    if (n <= 0)
                        break;
                    for (int i = 0; i < n; i++)
                        pending.Add(buffer[i]);
                    ParseFrames(pending);
                }
            }
            catch (Exception ex)
            {
                if (!mIsClosing)
                    Utils.Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
            }
            if (ReaderStopped != null)
                ReaderStopped();
        }

        private void ParseFrames(List<byte> pending)
        {
            while (pending.Count > 0)
            {
                if (pending[0] != SOF)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                if (pending.Count < 2)
                    return;
                int length = pending[1];
                if (length < 2)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                if (pending.Count < length + 3)
                    return;
                byte[] frame = pending.GetRange(0, length + 3).ToArray();
                if (Checksum(frame, 1, length + 1) != frame[length + 2])
                {
                    pending.RemoveAt(0);
                    continue;
                }
                pending.RemoveRange(0, length + 3);
                OnFrame(frame[2], frame[3], SubArray(frame, 4, length - 2));
            }
        }

        private void OnFrame(byte type, byte cmd, byte[] data)
        {
            if (type == TypeResponse && cmd == mExpectedCmd)
            {
                mResponse = data.Length > 0 ? data : new byte[] { 0 };
                mResponseSignal.Set();
            }
            else if (type == TypeReport && ReportReceived != null)
            {
                byte[] report = new byte[data.Length + 1];
                report[0] = cmd;
                data.CopyTo(report, 1);
                ReportReceived(new DataChunk(Utils.Tools.CurrentDateTime, report));
            }
        }

        private static byte[] SubArray(byte[] data, int offset, int count)
        {
            byte[] result = new byte[count];
            Array.Copy(data, offset, result, 0, count);
            return result;
        }

        public void Dispose()
        {
            mIsClosing = true;
            if (mSerialPort != null)
            {
                mReader.Join(1000);
                mSerialPort.Close();
            }
            else
            {
                mStream.Dispose();
            }
        }
    }
}
