using System;
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.NetworkManagement
{
    /// <summary>
    /// Serial API frames: SOF, length, type, function id, payload, checksum. Every good frame
    /// received is acknowledged (a bad checksum is answered with NAK); a frame sent waits for ACK
    /// and is sent again after NAK, CAN or no answer.
    /// </summary>
    public class FrameLayer
    {
        public const byte SOF = 0x01;
        public const byte ACK = 0x06;
        public const byte NAK = 0x15;
        public const byte CAN = 0x18;
        public const byte REQUEST = 0x00;
        public const byte RESPONSE = 0x01;

        private TransportLayer mTransport;
        private readonly object mSendLock = new object();
        private readonly AutoResetEvent mHeaderSignal = new AutoResetEvent(false);
        private byte mLastHeader;
        private readonly List<byte> mRxFrame = new List<byte>();
        private DateTime mRxStarted;

        private int mAckTimeoutMs = 1500;
        private int mMaxRetransmissions = 3;

        /// <summary>Good frames: Data = payload after the function id, CommandType = function id,
        /// FrameBuffer = the whole frame (type at index 2).</summary>
        public event EventHandler<FrameReceivedEventArgs> FrameReceived;

        /// <summary>Every frame and ACK/NAK/CAN byte sent or received, for the Serial API log.</summary>
        public event Action<LogPacket> PacketLogged;

        public FrameLayer(TransportLayer transport)
        {
            mTransport = transport;
            mTransport.DataReceived += OnDataReceived;
        }

        public TransportLayer TransportLayer
        {
            get { return mTransport; }
        }

        public static byte CalculateChecksum(byte[] frame, int offset, int count)
        {
            byte checksum = 0xFF;
            for (int i = offset; i < offset + count; i++)
            {
                checksum ^= frame[i];
            }
            return checksum;
        }

        public static byte[] CreateFrame(byte frameType, byte funcId, byte[] payload)
        {
            int payloadLength = payload == null ? 0 : payload.Length;
            byte[] frame = new byte[payloadLength + 5];
            frame[0] = SOF;
            frame[1] = (byte)(payloadLength + 3);
            frame[2] = frameType;
            frame[3] = funcId;
            if (payloadLength > 0)
            {
                Array.Copy(payload, 0, frame, 4, payloadLength);
            }
            frame[frame.Length - 1] = CalculateChecksum(frame, 1, frame.Length - 2);
            return frame;
        }

        /// <summary>
        /// Sends one frame and returns when the other side has acknowledged it. Throws
        /// FrameLayerException when it is not acknowledged after the retransmissions.
        /// </summary>
        public void Send(byte frameType, byte funcId, byte[] payload)
        {
            byte[] frame = CreateFrame(frameType, funcId, payload);
            lock (mSendLock)
            {
                for (int attempt = 0; attempt <= mMaxRetransmissions; attempt++)
                {
                    if (attempt > 0)
                    {
                        // Back off a little more on each retry so the other side can settle.
                        Thread.Sleep(100 * attempt);
                    }
                    mHeaderSignal.Reset();
                    mTransport.Write(frame);
                    LogFrame(true, frameType == REQUEST, funcId, payload);
                    if (mHeaderSignal.WaitOne(mAckTimeoutMs) && mLastHeader == ACK)
                    {
                        return;
                    }
                }
            }
            throw new FrameLayerException(string.Format("Frame 0x{0:X2} not acknowledged after {1} retransmissions", funcId, mMaxRetransmissions));
        }

        private void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            foreach (byte b in e.Data)
            {
                // A frame that stops half way is dropped when the next byte comes too late.
                if (mRxFrame.Count > 0 && (DateTime.Now - mRxStarted).TotalMilliseconds > mAckTimeoutMs)
                {
                    mRxFrame.Clear();
                }

                if (mRxFrame.Count == 0)
                {
                    if (b == SOF)
                    {
                        mRxFrame.Add(b);
                        mRxStarted = DateTime.Now;
                    }
                    else if (b == ACK || b == NAK || b == CAN)
                    {
                        mLastHeader = b;
                        mHeaderSignal.Set();
                        LogHeader(false, b);
                    }
                    continue;
                }

                mRxFrame.Add(b);
                if (mRxFrame.Count == 2 && b < 3)
                {
                    // A length below 3 cannot hold type, function id and checksum.
                    mRxFrame.Clear();
                    WriteHeader(NAK);
                    continue;
                }
                if (mRxFrame.Count > 2 && mRxFrame.Count == mRxFrame[1] + 2)
                {
                    byte[] frame = mRxFrame.ToArray();
                    mRxFrame.Clear();
                    OnFrame(frame);
                }
            }
        }

        private void OnFrame(byte[] frame)
        {
            if (CalculateChecksum(frame, 1, frame.Length - 2) != frame[frame.Length - 1])
            {
                WriteHeader(NAK);
                return;
            }
            WriteHeader(ACK);

            byte[] payload = new byte[frame.Length - 5];
            Array.Copy(frame, 4, payload, 0, payload.Length);
            LogFrame(false, frame[2] == REQUEST, frame[3], payload);
            if (FrameReceived != null)
            {
                FrameReceived(this, new FrameReceivedEventArgs(payload, false, frame[3], frame));
            }
        }

        private void LogFrame(bool isPut, bool isRequest, byte funcId, byte[] payload)
        {
            Action<LogPacket> handler = PacketLogged;
            if (handler != null)
            {
                handler(new LogPacket(isPut, isRequest, funcId, payload));
            }
        }

        private void LogHeader(bool isPut, byte header)
        {
            Action<LogPacket> handler = PacketLogged;
            if (handler != null)
            {
                handler(new LogPacket(isPut, (HeaderTypes)header));
            }
        }

        private void WriteHeader(byte header)
        {
            try
            {
                mTransport.Write(new byte[] { header });
                LogHeader(true, header);
            }
            catch (TransportLayerException)
            {
            }
        }
    }
}
