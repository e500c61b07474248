/*
 * Runs a CommandClassesStore over a byte array in place of controller memory. It checks that a
 * class stored after ClearEEPROMData is found by a second store loaded from the same bytes, while
 * one stored before the clear is not. The controller is a remoting proxy that answers only the
 * Memory getter, so any other IController call fails the test with NotSupportedException.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Pridevex.ZWave.Devices;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class CommandClassesStoreTests
    {
        private class FakeMemory : IControllerMemory
        {
            /// <summary>
            /// Both stores in the test reach this one array through the proxy, so the reloaded
            /// store sees exactly what the first one wrote.
            /// </summary>
            public readonly byte[] Bytes = new byte[0x1000];

            public byte GetByte(uint offset) { return Bytes[offset]; }

            public void PutByte(uint offset, byte value) { Bytes[offset] = value; }

            public byte[] GetBuffer(uint offset, byte length)
            {
                byte[] buffer = new byte[length];
                Array.Copy(Bytes, offset, buffer, 0, length);
                return buffer;
            }

            public void PutBuffer(uint offset, byte[] buffer, uint length)
            {
                Array.Copy(buffer, 0, Bytes, offset, length);
            }
        }

        /// <summary>
        /// A controller of which the store only uses Memory.
        /// </summary>
        private class MemoryController : RealProxy
        {
            private readonly IControllerMemory mMemory;

            public MemoryController(IControllerMemory memory) : base(typeof(IController))
            {
                mMemory = memory;
            }

            /// <summary>
            /// Property reads arrive as get_ method calls; returning mMemory with no out arguments
            /// answers the Memory getter.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                if (call.MethodName != "get_Memory")
                {
                    throw new NotSupportedException(call.MethodName);
                }
                return new ReturnMessage(mMemory, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ClassStoredAfterClearSurvivesReload()
        {
            FakeMemory memory = new FakeMemory();
            // The transparent proxy routes every IController member through Invoke above.
            IController controller = (IController)new MemoryController(memory).GetTransparentProxy();

            CommandClassesStore store = new CommandClassesStore(controller, false, 0x100, 10);
            store.Load();
            Assert.True(store.Store(2, 0x25));
            store.ClearEEPROMData();
            Assert.True(store.Store(3, 0x25));

            // A new store over the same controller reads only what the first one wrote to memory,
            // so these asserts test persistence and not in-memory state.
            CommandClassesStore reloaded = new CommandClassesStore(controller, false, 0x100, 10);
            reloaded.Load();

            Assert.True(reloaded.IsSupported(3, 0x25));
            Assert.False(reloaded.IsSupported(2, 0x25));
            Assert.Equal(new byte[] { 0x25 }, reloaded.CmdClasses(3));
        }
    }
}
