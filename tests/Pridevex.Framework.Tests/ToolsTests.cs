using System.Collections.Generic;
using Pridevex.Framework;
using Xunit;

namespace Pridevex.Framework.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void HexTextRoundTripsBothWays()
        {
            byte[] data = { 0x01, 0x02, 0xAB, 0x00 };
            Assert.Equal("01 02 AB 00", Tools.GetHex(data));
            Assert.Equal("0102AB00", Tools.ToHexString(data));
            Assert.Equal(data, Tools.FromHexString(Tools.GetHex(data)));
            Assert.Equal(data, Tools.FromHexString(Tools.ToHexString(data)));
            Assert.Equal(new byte[] { 0x0A, 0xFF }, Tools.FromHexString("0x0A,0xff"));
            Assert.Equal("0A", Tools.GetHex((byte)10));
            Assert.Equal("0A FF", Tools.GetHex(new List<byte> { 0x0A, 0xFF }));
        }

        [Fact]
        public void BadHexTextThrows()
        {
            Assert.Throws<System.FormatException>(() => Tools.FromHexString("0G"));
        }

        [Fact]
        public void ByteAndMaskHelpers()
        {
            Assert.Equal(12, Tools.GetByte("12"));
            Assert.Equal(12, Tools.GetByte("0x0C"));
            Assert.Equal(0x07, Tools.GetMaskFromBits(3, 0));
            Assert.Equal(0x30, Tools.GetMaskFromBits(2, 4));
        }
    }
}
