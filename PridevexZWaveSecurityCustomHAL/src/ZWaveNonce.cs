using System;
using System.Threading;

namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// An 8-byte nonce given to one node. It raises LifeTimeExpired once its lifetime is over,
    /// unless it was created without a lifetime (timers disabled).
    /// </summary>
    public class ZWaveNonce
    {
        /// <summary>
        /// Lifetime of a nonce that was handed out and not yet used.
        /// </summary>
        public const int LIFE_TIME_MS = 10000;

        private Timer mLifeTimer;

        public event EventHandler LifeTimeExpired;

        /// <param name="lifeTimeMs">Milliseconds until LifeTimeExpired; 0 or less keeps the nonce until it is used.</param>
        public ZWaveNonce(byte nodeId, byte[] value, int lifeTimeMs)
        {
            NodeId = nodeId;
            Value = value;
            Key = new ZWaveNonceKey(nodeId, value[0]);
            if (lifeTimeMs > 0)
            {
                mLifeTimer = new Timer(OnLifeTimerElapsed, null, lifeTimeMs, Timeout.Infinite);
            }
        }

        public byte NodeId { get; private set; }

        public byte[] Value { get; private set; }

        public ZWaveNonceKey Key { get; private set; }

        public bool IsValid { get; set; }

        private void OnLifeTimerElapsed(object state)
        {
            mLifeTimer.Dispose();
            EventHandler handler = LifeTimeExpired;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
