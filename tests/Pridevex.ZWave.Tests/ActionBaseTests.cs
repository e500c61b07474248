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
            public byte Status;

            public override ActionHandlerResult Start()
            {
                base.Start();
                Handlers.Add(new ActionHandler(
                    new ByteIndex[] { new ByteIndex(CommandTypes.CmdZWaveSendData), new ByteIndex(7) },
                    delegate(byte[] data)
                    {
                        Status = data[2];
                        return SetCompleted();
                    }));
                return SetHandled(FrameTypes.REQUEST, CommandTypes.CmdZWaveSendData, new byte[] { 2, 1, 0x20, 0x25, 7 });
            }
        }

        [Fact]
        public void CallbackOfItsSequenceNumberCompletesTheAction()
        {
            SendAction action = new SendAction();
            ActionHandlerResult start = action.Start();

            Assert.True(start.HasFrame);
            Assert.Equal(CommandTypes.CmdZWaveSendData, start.CommandType);
            Assert.Null(action.Handle(new byte[] { 0x13, 6, 0 }));
            Assert.False(action.IsCompleted);

            ActionHandlerResult done = action.Handle(new byte[] { 0x13, 7, 1 });

            Assert.Equal(ActionStates.Completed, done.State);
            Assert.True(action.WaitForCompletedSignal());
            Assert.Equal(1, action.Status);
            Assert.Null(action.Handle(new byte[] { 0x13, 7, 0 }));
        }

        [Fact]
        public void ActionWithoutAnswerExpires()
        {
            SendAction action = new SendAction();
            action.TimeoutMs = 100;
            action.Start();

            Assert.True(action.WaitForCompletedSignal());
            Assert.Equal(ActionStates.Expired, action.Result.State);
        }
    }
}
