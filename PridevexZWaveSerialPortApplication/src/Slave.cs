/*
 * Sends slave-side serial API commands (learn mode and reset to defaults) through the session
 * layer. Each method logs the top session first, then sends its command only if the function id is
 * reported as supported. The parameter bytes for each command end with the session layer's current
 * sequence number.
 */
using System;
using Pridevex.ZWave.NetworkManagement;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    public class Slave : Device, ISlave
    {
        private const byte FuncIdSetLearnMode = 0x50;
        private const byte FuncIdSetDefault = 0x42;

        internal Slave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        {
        }

        #region ISlave Members

        public override LearnMode SetLearnMode(bool learnMode)
        {
            LogTopSession();

            if (IsSupportedSerialApiCommand(FuncIdSetLearnMode, true))
            {
                // Convert.ToByte maps true to 1 and false to 0, so enabling learn mode sends [1,
                // sequence number].
                byte[] param = new byte[2] { Convert.ToByte(learnMode), SessionLayer.SequenceNumber };
                SessionLayer.ExecuteNonRequest(FuncIdSetLearnMode, param);
            }

            // No learn-mode state is read back, so NotSet is returned whether or not the command
            // was sent.
            return LearnMode.NotSet;
        }

        public override void SetDefault()
        {
            LogTopSession();

            if (IsSupportedSerialApiCommand(FuncIdSetDefault, true))
            {
                byte[] param = new byte[] { SessionLayer.SequenceNumber };
                // Unlike learn mode, this goes through ExecuteRequest rather than
                // ExecuteNonRequest.
                SessionLayer.ExecuteRequest(FuncIdSetDefault, param);
            } 
        }

        #endregion

        /// <summary>
        /// Empty, so responses received by the session layer trigger no slave-specific handling
        /// here.
        /// </summary>
        protected override void OnSessionLayerResponseReceivedCustomActions(ResponseReceivedEventArgs args)
        {
        }
    }
}
