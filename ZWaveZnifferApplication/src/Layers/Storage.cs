namespace ZWave
{
    using System;

    /// <summary>The fixed-size head of a .zlf trace file: format version, frequency, start time and the trace comment.</summary>
    public class StorageHeader
    {
        public StorageHeader()
        {
            Version = ZWave.Layers.TraceStorage.FormatVersion;
            Created = DateTime.Now;
        }

        public byte Version { get; set; }

        public byte Frequency { get; set; }

        public DateTime Created { get; set; }

        public string Comment { get; set; }
    }
}

namespace ZWave.Layers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>One stored report of the Zniffer: when it came, where its record starts in the trace file, and its bytes.</summary>
    public class DataChunk
    {
        public DataChunk()
        {
        }

        public DataChunk(DateTime timeStamp, byte[] data)
        {
            TimeStamp = timeStamp;
            Data = data;
        }

        public DateTime TimeStamp { get; set; }

        /// <summary>Byte offset of the record in its trace file.</summary>
        public long Position { get; set; }

        /// <summary>The report as the Zniffer sent it: its command byte, then its payload.</summary>
        public byte[] Data { get; set; }

        /// <summary>Size of the record in the trace file.</summary>
        public int Length
        {
            get { return TraceStorage.RecordHeaderSize + (Data == null ? 0 : Data.Length); }
        }
    }

    /// <summary>
    /// The .zlf trace file. A 512-byte header: "ZLF", format version, frequency code, start time (8 bytes, ticks),
    /// comment length (2 bytes) and the comment in UTF-8, zero padded. Then one record per report: time stamp
    /// (8 bytes, ticks), data length (2 bytes) and the data. Numbers are little-endian. The header has a fixed
    /// size so that the comment can be rewritten while records are appended.
    /// </summary>
    public class TraceStorage : IDisposable
    {
        public const byte FormatVersion = 1;
        public const int HeaderSize = 512;
        public const int RecordHeaderSize = 10;
        private const int CommentOffset = 15;
        private static readonly byte[] Signature = { (byte)'Z', (byte)'L', (byte)'F' };

        private readonly FileStream mStream;
        private readonly object mLocker = new object();

        private TraceStorage(string path, FileStream stream)
        {
            FilePath = path;
            mStream = stream;
        }

        public string FilePath { get; private set; }

        /// <summary>Creates (or overwrites) a trace file and writes its header; records are then appended.</summary>
        public static TraceStorage Create(string path, StorageHeader header)
        {
            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            TraceStorage storage = new TraceStorage(path, fs);
            storage.WriteHeader(header);
            return storage;
        }

        /// <summary>Rewrites the header (the comment) of an existing trace file.</summary>
        public static void UpdateHeader(string path, StorageHeader header)
        {
            using (TraceStorage storage = new TraceStorage(path, new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)))
            {
                storage.WriteHeader(header);
            }
        }

        /// <summary>Writes the record at the end of the file and sets its Position.</summary>
        public void Append(DataChunk chunk)
        {
            byte[] record = new byte[chunk.Length];
            BitConverter.GetBytes(chunk.TimeStamp.Ticks).CopyTo(record, 0);
            BitConverter.GetBytes((ushort)chunk.Data.Length).CopyTo(record, 8);
            chunk.Data.CopyTo(record, RecordHeaderSize);
            lock (mLocker)
            {
                chunk.Position = mStream.Seek(0, SeekOrigin.End);
                mStream.Write(record, 0, record.Length);
                mStream.Flush();
            }
        }

        public void WriteHeader(StorageHeader header)
        {
            byte[] data = new byte[HeaderSize];
            Signature.CopyTo(data, 0);
            data[3] = header.Version;
            data[4] = header.Frequency;
            BitConverter.GetBytes(header.Created.Ticks).CopyTo(data, 5);
            byte[] comment = Encoding.UTF8.GetBytes(header.Comment ?? "");
            int length = Math.Min(comment.Length, HeaderSize - CommentOffset);
            BitConverter.GetBytes((ushort)length).CopyTo(data, 13);
            Array.Copy(comment, 0, data, CommentOffset, length);
            lock (mLocker)
            {
                mStream.Seek(0, SeekOrigin.Begin);
                mStream.Write(data, 0, data.Length);
                mStream.Flush();
            }
        }

        public void Dispose()
        {
            lock (mLocker)
            {
                mStream.Dispose();
            }
        }

        public static FileStream OpenRead(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        }

        /// <summary>Reads the header; a file that is not a trace file throws ApplicationException.</summary>
        public static StorageHeader ReadHeader(Stream stream)
        {
            byte[] data = new byte[HeaderSize];
            stream.Seek(0, SeekOrigin.Begin);
            if (ReadFully(stream, data) != HeaderSize || data[0] != Signature[0] || data[1] != Signature[1] || data[2] != Signature[2])
                throw new ApplicationException("Not a Zniffer trace file.");
            if (data[3] > FormatVersion)
                throw new ApplicationException(string.Format("Trace file format version {0} is not supported.", data[3]));
            StorageHeader header = new StorageHeader();
            header.Version = data[3];
            header.Frequency = data[4];
            header.Created = new DateTime(BitConverter.ToInt64(data, 5));
            int length = Math.Min((int)BitConverter.ToUInt16(data, 13), HeaderSize - CommentOffset);
            header.Comment = Encoding.UTF8.GetString(data, CommentOffset, length);
            return header;
        }

        /// <summary>Reads the record at position; null when no whole record is there.</summary>
        public static DataChunk ReadChunk(Stream stream, long position)
        {
            byte[] head = new byte[RecordHeaderSize];
            stream.Seek(position, SeekOrigin.Begin);
            if (ReadFully(stream, head) != RecordHeaderSize)
                return null;
            DataChunk chunk = new DataChunk(new DateTime(BitConverter.ToInt64(head, 0)), new byte[BitConverter.ToUInt16(head, 8)]);
            chunk.Position = position;
            if (ReadFully(stream, chunk.Data) != chunk.Data.Length)
                return null;
            return chunk;
        }

        /// <summary>The records that start at or after from and before to (to 0 means the end of the file).</summary>
        public static IEnumerable<DataChunk> ReadChunks(Stream stream, long from, long to)
        {
            long position = Math.Max(from, HeaderSize);
            DataChunk chunk;
            while ((to <= 0 || position < to) && (chunk = ReadChunk(stream, position)) != null)
            {
                yield return chunk;
                position += chunk.Length;
            }
        }

        /// <summary>
        /// The record at fraction pos/total of the file's records (the first record that starts at or after that
        /// point, else the last one); null for a file without records.
        /// </summary>
        public static DataChunk FindChunk(Stream stream, double pos, double total)
        {
            long target = HeaderSize;
            if (total > 0)
                target += (long)((stream.Length - HeaderSize) * Math.Max(0, Math.Min(1, pos / total)));
            byte[] head = new byte[RecordHeaderSize];
            long position = HeaderSize;
            DataChunk last = null;
            while (true)
            {
                stream.Seek(position, SeekOrigin.Begin);
                if (ReadFully(stream, head) != RecordHeaderSize)
                    return last;
                int length = RecordHeaderSize + BitConverter.ToUInt16(head, 8);
                if (position + length > stream.Length)
                    return last;
                last = new DataChunk { TimeStamp = new DateTime(BitConverter.ToInt64(head, 0)), Position = position };
                if (position >= target)
                    return last;
                position += length;
            }
        }

        private static int ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0, n;
            while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0)
                read += n;
            return read;
        }
    }
}
