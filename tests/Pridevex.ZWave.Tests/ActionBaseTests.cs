/*
 * Checks that an ActionBase whose completing callback never arrives ends as Expired once TimeoutMs
 * passes.
 */
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Parsers;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ActionBaseTests
    {
        /// <summary>
        /// Sends ZW_SEND_DATA and completes on the callback carrying its sequence number.
        /// </summary>
        private class SendAction : ActionBase
        {
            public override ActionHandlerResult Start()
            {
                base.Start();
                // The handler is keyed on the send-data command and the value 7, the same last
                // byte the request carries, so only a callback bearing 7 completes the action.
                Handlers.Add(new ActionHandler(
                    new ByteIndex[] { new ByteIndex(CommandTypes.CmdZWaveSendData), new ByteIndex(7) },
                    delegate(byte[] data) { return SetCompleted(); }));
                return SetHandled(FrameTypes.REQUEST, CommandTypes.CmdZWaveSendData, new byte[] { 2, 1, 0x20, 0x25, 7 });
            }
        }

        [Fact]
        public void ActionWithoutItsCallbackExpires()
        {
            SendAction action = new SendAction();
            action.TimeoutMs = 100;
            action.Start();
            // This frame carries 6 where the handler expects 7, so Handle returns null and the
            // action stays open until the 100 ms timeout marks it Expired.
            Assert.Null(action.Handle(new byte[] { 0x13, 6, 0 })); // another sequence number's callback

            Assert.True(action.WaitForCompletedSignal());
            Assert.Equal(ActionStates.Expired, action.Result.State);
        }
    }
}
