using System;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// Node mask as the Z-Wave module keeps it: node n is bit (n-1)&amp;7 of byte (n-1)&gt;&gt;3.
    /// Node ids outside the mask (0 or beyond length*8) are never in it.
    /// </summary>
    public class NodeBitmask
    {
        private readonly byte[] mMask;

        public NodeBitmask(byte length)
        {
            mMask = new byte[length];
        }

        private bool IsInRange(byte nodeId)
        {
            return nodeId > 0 && ((nodeId - 1) >> 3) < mMask.Length;
        }

        public void ZWaveNodeMaskClear()
        {
            Array.Clear(mMask, 0, mMask.Length);
        }

        public void ZWaveNodeMaskSetBit(byte nodeId)
        {
            if (IsInRange(nodeId))
            {
                mMask[(nodeId - 1) >> 3] |= (byte)(1 << ((nodeId - 1) & 7));
            }
        }

        public void ZWaveNodeMaskClearBit(byte nodeId)
        {
            if (IsInRange(nodeId))
            {
                mMask[(nodeId - 1) >> 3] &= (byte)~(1 << ((nodeId - 1) & 7));
            }
        }

        public bool ZWaveNodeMaskNodeIn(byte nodeId)
        {
            return IsInRange(nodeId) && (mMask[(nodeId - 1) >> 3] & (1 << ((nodeId - 1) & 7))) != 0;
        }

        /// <summary>
        /// The mask byte that holds the node's bit (0 for a node outside the mask).
        /// </summary>
        public byte Get(byte nodeId)
        {
            return IsInRange(nodeId) ? mMask[(nodeId - 1) >> 3] : (byte)0;
        }

        /// <summary>
        /// The whole mask (the array itself).
        /// </summary>
        public byte[] Get()
        {
            return mMask;
        }

        /// <summary>
        /// Takes the mask from buffer; bytes beyond the mask length are left out, missing ones are
        /// cleared.
        /// </summary>
        public void Store(byte[] buffer)
        {
            if (buffer == null)
            {
                return;
            }
            ZWaveNodeMaskClear();
            Array.Copy(buffer, mMask, Math.Min(buffer.Length, mMask.Length));
        }
    }
}
