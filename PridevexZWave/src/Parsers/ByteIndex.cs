using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Parsers
{
    /// <summary>
    /// One position of a byte mask matched against a received frame. An array of ByteIndex is
    /// compared position by position with the frame data that starts at the function id; a
    /// position made with AnyValue matches every byte.
    /// </summary>
    public class ByteIndex
    {
        private readonly byte mValue;
        private readonly bool mIsAny;

        /// <summary>
        /// Matches any byte at its position.
        /// </summary>
        public static ByteIndex AnyValue
        {
            get { return new ByteIndex(); }
        }

        private ByteIndex()
        {
            mIsAny = true;
        }

        public ByteIndex(int value)
        {
            mValue = (byte)value;
        }

        public ByteIndex(CommandTypes commandType)
        {
            mValue = (byte)commandType;
        }

        public byte Value
        {
            get { return mValue; }
        }

        public bool IsMatch(byte value)
        {
            return mIsAny || mValue == value;
        }

        /// <summary>
        /// True when data holds at least as many bytes as the mask and every position matches.
        /// </summary>
        public static bool IsMatch(ByteIndex[] mask, byte[] data)
        {
            if (mask == null || data == null || data.Length < mask.Length)
            {
                return false;
            }
            for (int i = 0; i < mask.Length; i++)
            {
                if (mask[i] != null && !mask[i].IsMatch(data[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override string ToString()
        {
            return mIsAny ? "**" : mValue.ToString("X2");
        }
    }
}
