/*
 * Checks NodeBitmask's node-to-bit layout: node n sits at bit (n-1)%8 of byte (n-1)/8. So node 1
 * gives 0x01 in byte 0, node 10 gives 0x02 in byte 1, and node 232 gives 0x80 in byte 28, the last
 * of 29 bytes.
 */
using Pridevex.ZWave.Devices;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class NodeBitmaskTests
    {
        [Fact]
        public void NodeBitsFollowTheModuleLayout()
        {
            NodeBitmask mask = new NodeBitmask(29);
            mask.ZWaveNodeMaskSetBit(1);
            mask.ZWaveNodeMaskSetBit(10);
            mask.ZWaveNodeMaskSetBit(232);
            // Node 0 and node 240 fall outside 1..232; the test expects these calls not to throw
            // and node 0 not to read as set.
            mask.ZWaveNodeMaskSetBit(0);
            mask.ZWaveNodeMaskSetBit(240);

            Assert.Equal(0x01, mask.Get()[0]);
            Assert.Equal(0x02, mask.Get(10));
            Assert.Equal(0x80, mask.Get()[28]);
            Assert.True(mask.ZWaveNodeMaskNodeIn(10));
            Assert.False(mask.ZWaveNodeMaskNodeIn(9));
            Assert.False(mask.ZWaveNodeMaskNodeIn(0));

            mask.ZWaveNodeMaskClearBit(10);
            Assert.False(mask.ZWaveNodeMaskNodeIn(10));

            // Store is expected to replace the bytes: 0x04 is bit 2 of byte 0, that is node 3, and
            // node 232 should read clear afterwards.
            mask.Store(new byte[] { 0x04 });
            Assert.True(mask.ZWaveNodeMaskNodeIn(3));
            Assert.False(mask.ZWaveNodeMaskNodeIn(232));
        }
    }
}
