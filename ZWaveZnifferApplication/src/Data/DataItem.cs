namespace ZWave.ZnifferApplication.Data
{
    using System;
    using System.IO;
    using ZWave.Layers;

    /// <summary>A line of the trace: its number, when it came, where its record lies in the trace file, and the decoded frame.</summary>
    public class DataItem
    {
        public DataItem(long lineNo, DataChunk chunk)
        {
            LineNo = lineNo;
            TimeStamp = chunk.TimeStamp;
            PositionInStorage = chunk.Position;
            LengthInStorage = chunk.Length;
            Content = ZnifferFrame.Parse(chunk.Data);
        }

        public long LineNo { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public ZnifferFrame Content { get; set; }

        public long PositionInStorage { get; private set; }

        public int LengthInStorage { get; private set; }

        /// <summary>The trace file the line numbers and storage positions refer to; set by the document.</summary>
        public static string StoragePath { get; set; }

        /// <summary>Reads and decodes the record at position of the current trace file.</summary>
        public static ZnifferFrame GetFilledContent(long position, int length)
        {
            return GetFilledContent(StoragePath, position, length);
        }

        public static ZnifferFrame GetFilledContent(string path, long position, int length)
        {
            DataChunk chunk = ReadChunk(path, position);
            if (chunk == null || chunk.Length != length)
                throw new InvalidDataException(string.Format("No record of {0} bytes at {1} in the trace file.", length, position));
            return ZnifferFrame.Parse(chunk.Data);
        }

        public static DataChunk ReadChunk(string path, long position)
        {
            using (FileStream fs = TraceStorage.OpenRead(path))
            {
                return TraceStorage.ReadChunk(fs, position);
            }
        }
    }
}
