using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Pridevex.ZWave.Data.Tests
{
    public class FrameGeneratorTests
    {
        [Fact]
        public void FrameWithoutPayloadIsClassAndCommandKey()
        {
            Assert.Equal(new byte[] { 0x20, 0x02 }, FrameGenerator.Zw_BasicGetFrame());
        }

        [Fact]
        public void FixedFieldsFollowTheKeysInOrder()
        {
            Assert.Equal(new byte[] { 0x84, 0x04, 0x00, 0x0E, 0x10, 0x01 }, FrameGenerator.Zw_WakeUpIntervalSetFrame(0x00, 0x0E, 0x10, 0x01));
        }

        [Fact]
        public void ListPayloadIsAppendedWhole()
        {
            Assert.Equal(new byte[] { 0x85, 0x01, 0x01, 0x02, 0x03 }, FrameGenerator.Zw_AssociationSetFrame(0x01, new byte[] { 0x02, 0x03 }));
        }

        [Fact]
        public void EveryFrameMethodFindsItsClassAndCommandInTheData()
        {
            foreach (MethodInfo method in typeof(FrameGenerator).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name.StartsWith("Zw_")))
            {
                object[] args = method.GetParameters().Select(p => p.ParameterType == typeof(byte) ? (object)(byte)0 : null).ToArray();
                byte[] frame = (byte[])method.Invoke(null, args);
                Assert.True(frame.Length >= 2, method.Name);
            }
        }
    }
}
