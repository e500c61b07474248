/*
 * Forwards each registered exception to the callback supplied at construction; with a null
 * callback, RegisterException does nothing.
 */
using System;

namespace Pridevex.ZWave.ZWaveHAL {
    public class ExceptionManager {
        public delegate void NotifyOnEceptionCallback(Exception exception);
        NotifyOnEceptionCallback mNotifyOnEceptionCallback;

        public ExceptionManager(NotifyOnEceptionCallback notifyOnEceptionCallback) {
            mNotifyOnEceptionCallback = notifyOnEceptionCallback;
        }

        public void RegisterException(Exception ex) {
            if (mNotifyOnEceptionCallback != null) {
                mNotifyOnEceptionCallback(ex);
            }
        }
    }
}
