/*
 * Checks that StoragePerPort.StoreData, given a buffer with a repeated port or a damaged record,
 * keeps the other ports' records, reading each back through GetData.
 */
using System.Linq;
using Xunit;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    public class StoragePerPortTests
    {
        [Fact]
        public void StoringKeepsTheOtherPortsOfARepeatedOrDamagedBuffer()
        {
            // StoreData on a null buffer gives a lone COM3 record, which starts each buffer below.
            byte[] com3 = StoragePerPort.StoreData(null, "COM3", new byte[] { 1, 2 });
            // GetData fills this by ref.
            byte[] data = new byte[2];

            // The same port twice: the later record counts.
            byte[] stored = StoragePerPort.StoreData(com3.Concat(StoragePerPort.StoreData(null, "COM3", new byte[] { 3, 4 })).ToArray(), "COM4", new byte[] { 9 });
            Assert.True(StoragePerPort.GetData(stored, "COM3", ref data));
            Assert.Equal(new byte[] { 3, 4 }, data);

            // "COM5" with a data length that reads negative.
            stored = StoragePerPort.StoreData(com3.Concat(new byte[] { 4, 0x43, 0x4F, 0x4D, 0x35, 0xFF, 0xFF }).ToArray(), "COM4", new byte[] { 9 });
            Assert.True(StoragePerPort.GetData(stored, "COM3", ref data));
            Assert.Equal(new byte[] { 1, 2 }, data);
            // The COM4 record stored after the damaged one still reads back.
            Assert.True(StoragePerPort.GetData(stored, "COM4", ref data));
            Assert.Equal(9, data[0]);
        }
    }
}
