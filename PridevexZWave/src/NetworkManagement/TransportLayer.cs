/*
 * Opens a serial port at 115200 baud, 8 data bits, no parity, one stop bit and no handshake. A
 * background thread then reads up to 256 bytes at a time and raises DataReceived with a fresh copy
 * of each chunk. Writes run under a lock and wrap port errors in TransportLayerException. The
 * volatile mIsOpen flag is shared by both threads: Close clears it so the read loop ends once its
 * current read returns, and a read failure clears it and raises ExceptionReceived once.
 */
using System;
using System.IO.Ports;
using System.Threading;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;

namespace Pridevex.ZWave.NetworkManagement
{
    /// <summary>
    /// Serial port under the frame layer: 115200 8N1, bytes read on a background thread and handed
    /// up as they come.
    /// </summary>
    public class TransportLayer
    {
        private const int BaudRate = 115200;
        private SerialPort mPort;
        private Thread mReaderThread;
        private volatile bool mIsOpen;
        private readonly object mWriteLock = new object();

        /// <summary>Bytes read from the port, in arrival order.</summary>
        public event EventHandler<DataReceivedEventArgs> DataReceived;

        /// <summary>Raised when the port fails while open (device removed, I/O error).</summary>
        public event EventHandler<ExceptionReceivedEventArgs> ExceptionReceived;

        public string PortName
        {
            get { return mPort == null ? null : mPort.PortName; }
        }

        public bool IsOpen
        {
            get { return mIsOpen; }
        }

        public void Open(string portName)
        {
            // Stops any earlier reader thread and port first, so calling Open twice replaces the
            // old connection instead of leaving two readers on one object.
            Close();
            try
            {
                mPort = new SerialPort(portName, BaudRate, Parity.None, 8, StopBits.One);
                mPort.Handshake = Handshake.None;
                // The short read timeout makes the reader thread wake about every 100 ms to see
                // whether Close has cleared mIsOpen.
                mPort.ReadTimeout = 100;
                mPort.WriteTimeout = 1000;
                mPort.Open();
                // Bytes that arrived before opening are dropped, so the frame layer sees only data
                // received from now on.
                mPort.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                // Leaves no half-opened port behind, so PortName returns null after a failed Open.
                mPort = null;
                throw new TransportLayerException("Can't open port " + portName + ": " + ex.Message, ex);
            }
            // Set only after the port opened, because ReadLoop runs only while this flag is true.
            mIsOpen = true;
            mReaderThread = new Thread(ReadLoop);
            mReaderThread.IsBackground = true;
            mReaderThread.Name = "TransportLayer " + portName;
            mReaderThread.Start();
        }

        public void Close()
        {
            mIsOpen = false;
            // A thread cannot join itself, so the wait is skipped when Close runs on the reader
            // thread, e.g. from a DataReceived handler. Otherwise it waits at most 1000 ms, about
            // ten read timeouts.
            if (mReaderThread != null && mReaderThread != Thread.CurrentThread)
            {
                mReaderThread.Join(1000);
            }
            mReaderThread = null;
            if (mPort != null)
            {
                try { mPort.Close(); }
                catch (Exception) { }
            }
        }

        public void Write(byte[] data)
        {
            lock (mWriteLock)
            {
                if (!mIsOpen)
                {
                    throw new TransportLayerException("Port is not open");
                }
                try
                {
                    mPort.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    throw new TransportLayerException("Write to " + mPort.PortName + " failed: " + ex.Message, ex);
                }
            }
        }

        private void ReadLoop()
        {
            byte[] buffer = new byte[256];
            while (mIsOpen)
            {
                int count = 0;
                try
                {
                    // Blocks until data arrives or 100 ms pass; count is the number of bytes
                    // placed at the start of buffer.
                    count = mPort.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    // A timeout only means no data yet; the loop checks mIsOpen again.
                    continue;
                }
                catch (Exception ex)
                {
                    // Errors are reported only while still open, so a read broken by Close
                    // shutting the port raises nothing.
                    if (mIsOpen)
                    {
                        mIsOpen = false;
                        if (ExceptionReceived != null)
                        {
                            ExceptionReceived(this, new ExceptionReceivedEventArgs(null, new TransportLayerException(ex.Message, ex)));
                        }
                    }
                    break;
                }
                if (count > 0 && DataReceived != null)
                {
                    // The buffer is reused by the next read, so handlers get their own array of
                    // exactly count bytes.
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);
                    DataReceived(this, new DataReceivedEventArgs(data));
                }
            }
        }
    }
}
