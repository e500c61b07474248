/*
 * Sends one FUNC_ID_ZW_SEND_DATA_ABORT request with no payload and marks itself completed within
 * Start, registering no handler for a reply.
 */
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Actions;
using Pridevex.ZWave.Parsers;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave.ZWaveHAL.Operations
{
    public class SendDataAbortOperation : ActionBase
    {
        LogManager mLogManager;
        
        public LogManager LogManager
        {
            get
            {
                return mLogManager;
            }
            set
            {
                mLogManager = value;
            }
        }

        public SendDataAbortOperation(LogManager logManager)
        {
            this.LogManager = logManager;
        }

        public override ActionHandlerResult Start()
        {
            ActionHandlerResult result = base.Start();

            FrameTypes frameType = FrameTypes.REQUEST;
            CommandTypes cmdType = CommandTypes.FUNC_ID_ZW_SEND_DATA_ABORT;

            // The result returned to the caller is the one from SetHandled, not the one from
            // base.Start.
            result = base.SetHandled(frameType, cmdType, null);

            base.SetCompleted();

            return result;
        }
    }
}
