/*
 * Packs named byte blobs into one flat byte array and reads them back. Each record is a one-byte
 * key length, the UTF-8 key, a two-byte length from BitConverter, then the data. StoreData parses
 * an existing array, sets one key and writes everything out again, while GetData parses and copies
 * out one value. Both static methods build a fresh instance per call, so nothing is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Pridevex.Framework;

namespace Pridevex.ZWave.ZWaveHAL
{
    public class StoragePerPort
    {
        private SortedList<string, byte[]> mList = new SortedList<string, byte[]>();
        private System.Text.Encoding encoding = System.Text.Encoding.UTF8;

        internal StoragePerPort(byte[] buffer)
        {
            if( buffer != null)
                Parse(buffer, 0);
        }

        /// <summary>
        /// Reads the record at index, then recurses on the next one. It stops without error once
        /// the remaining bytes are too short for a header or for the stated data. Example: key "ab"
        /// with data [7] takes 02 61 62 01 00 07 on a little-endian machine, and the next record
        /// starts 6 bytes later.
        /// </summary>
        private void Parse(byte[] buffer, int index)
        {
            if (buffer.Length > index)
            {
                byte lenStr = buffer[index];
                if (buffer.Length >= index + 1 + lenStr + 2)
                {
                    string key = encoding.GetString(buffer, index + 1, lenStr);
                    short lenData = BitConverter.ToInt16(buffer, index + 1 + lenStr);

                    if (buffer.Length >= index + 1 + lenStr + 2 + lenData)
                    {
                        byte[] data = new byte[lenData];

                        if (lenData > 0)
                            Array.Copy(buffer, index + 1 + lenStr + 2, data, 0, lenData);

                        // A repeated key keeps the later record's data.
                        mList[key] = data;

                        if (buffer.Length > index + 1 + lenStr + 2 + lenData)
                            Parse(buffer, index + 1 + lenStr + 2 + lenData);
                    }
                }
            }
        }


        private SortedList<string, byte[]> List
        {
            get { return mList; }
            set { mList = value; }
        }

        /// <summary>
        /// Records are written in mList's sorted key order, which can differ from the order they
        /// were read in.
        /// </summary>
        private byte[] GetBuffer()
        {
            List<byte> list = new List<byte>();
            foreach (KeyValuePair<string, byte[]> kvp in mList)
            {
                list.Add((byte)encoding.GetByteCount(kvp.Key));
                list.AddRange(encoding.GetBytes(kvp.Key));
                short sz = (short)kvp.Value.Length;
                list.AddRange(BitConverter.GetBytes(sz));
                if (sz > 0)
                {
                    list.AddRange(kvp.Value);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns a new array and leaves settingsStorage as it was. A null array yields a buffer
        /// holding only this key.
        /// </summary>
        public static byte[] StoreData(byte[] settingsStorage, String key, byte[] data)
        {
            StoragePerPort ret = new StoragePerPort(null);

            if (settingsStorage != null)
            {
                try
                {
                    // If parsing throws, the exception is logged; ret keeps the records read
                    // before the damaged one, and the new key is stored with them.
                    ret.Parse(settingsStorage, 0);

                    if (ret.List.ContainsKey(key))
                    {
                        ret.List[key] = data;
                    }
                    else
                    {
                        ret.List.Add(key, data);
                    }
                }
                catch (Exception ex)
                {
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                    ret.List[key] = data;
                }
            }
            else
            {
                ret.List.Add(key, data);
            }
            return ret.GetBuffer();
        }

        /// <summary>
        /// data must already be allocated and at least as long as the stored value, which is copied
        /// in from offset 0. A shorter array makes CopyTo throw, which is logged and gives false. A
        /// null array or a missing key also gives false and leaves data untouched.
        /// </summary>
        public static bool GetData(byte[] settingsStorage, String key, ref byte[] data)
        {
            bool isOK = false;
            if (settingsStorage != null)
            {
                try
                {
                    StoragePerPort ret = new StoragePerPort(settingsStorage);

                    if (ret.List.ContainsKey(key))
                    {
                        ret.List[key].CopyTo(data, 0);
                        isOK = true;
                    }
                }
                catch(Exception ex)
                {
                    Tools._writeDebugDiagnosticExceptionMessage(ex.Message);
                }
            }
            return isOK;
        }
    }
}
