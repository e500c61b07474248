/*
 * Collects timestamped log lines in a size-capped in-memory buffer that a reader drains with Get,
 * and can mirror each line to a log file and to callbacks. Add is the single write path and holds
 * the lock while it appends and writes the file. Get swaps the filled buffer out under the same
 * lock, so each line is returned only once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.ZWaveHAL {
    public class LogManager {
        /// <summary>
        /// InnerWorker holds the text last drained by Get, and InnerStore collects lines until the
        /// next Get.
        /// </summary>
        public StringBuilder InnerWorker;
        public StringBuilder InnerStore;

        private object locker = new object();
        public static int MAX_MSG_LENGTH = 10000;
        private StreamWriter logFileSW = null;

        private DateTime lastGC = DateTime.Now;

        private Action<string> mMessageCallback;
        private Action<string> mOperationFailureCallback;

        public LogManager() {
            InnerWorker = new StringBuilder();
            InnerStore = new StringBuilder();
        }

        /// <summary>
        /// Also hands each logged line to messageCallback, and each failure's message to
        /// operationFailureCallback; a null callback is skipped.
        /// </summary>
        public LogManager(Action<string> messageCallback, Action<string> operationFailureCallback) : this() {
            mMessageCallback = messageCallback;
            mOperationFailureCallback = operationFailureCallback;
        }

        /// <summary>
        /// Closes any open file first. File names carry the prefix in upper case and the current
        /// tick count. userDataPath is preferred over appDataPath, and the working directory is
        /// used when neither is given. Any exception is swallowed, which leaves no file open, so
        /// lines are then kept only in memory.
        /// </summary>
        public void CreateLogFile(String prefix, string appDataPath, string userDataPath) {
            if (logFileSW != null) { 
                logFileSW.Flush();
                logFileSW.Close();
                logFileSW = null;
            }

            try {
                String curFileName = prefix.ToUpper() + "_current_output_" + DateTime.Now.Ticks.ToString() + ".log";
                String prevFileName = prefix.ToUpper() + "_prev_output_" + DateTime.Now.Ticks.ToString() + ".log";
                String path = "";
                if (!String.IsNullOrEmpty(userDataPath)) { path = userDataPath + Path.DirectorySeparatorChar; }
                else if (!String.IsNullOrEmpty(appDataPath)) { path = appDataPath + Path.DirectorySeparatorChar; }
                if (File.Exists(path + curFileName)) {
                    if (File.Exists(path + prevFileName)) {
                        File.Delete(path + prevFileName);
                    }
                    File.Move(path + curFileName, path + prevFileName);
                }
                logFileSW = File.CreateText(path + curFileName);
            } catch (Exception) { }

        }

        ~LogManager() {
        }

        /// <summary>
        /// When more than ten minutes have passed since the last forced collection, a full garbage
        /// collection runs before the buffer is drained.
        /// </summary>
        public String Get() {

            DateTime now = DateTime.Now;

            if ((now - lastGC).TotalMinutes > 10) {
                System.Threading.Thread.MemoryBarrier();
                var before = System.GC.GetTotalMemory(false);
                lastGC = now;
                System.GC.Collect();
                var after = System.GC.GetTotalMemory(false);
                System.Threading.Thread.MemoryBarrier();
            }

            lock (locker) {
                InnerWorker = InnerStore;
                InnerStore = new StringBuilder();
            }
            return InnerWorker.ToString();
        }

        /// <summary>
        /// Keeps the buffer near MAX_MSG_LENGTH by dropping as many leading characters as the new
        /// line has, which can cut an older line in half. For example, 9,990 stored characters plus
        /// a 20-character line gives 10,010 &gt; 10,000, so 20 are removed and the line is appended
        /// after the remaining 9,970. Each line is flushed to the file immediately.
        /// </summary>
        public void Add(String str) {
            lock (locker) {
                if (InnerStore.Length + str.Length > MAX_MSG_LENGTH)
                    InnerStore.Remove(0, Math.Min(str.Length, InnerStore.Length));

                InnerStore.AppendLine(str);

                if (logFileSW != null) { 
                    logFileSW.WriteLine(str);
                    logFileSW.Flush();
                }
            }
        }

        /// <summary>
        /// The hh format gives a 12-hour clock, e.g. "03:04:05.006: text". The message callback
        /// receives this full line, while LogOperationFailure passes its callback only the raw
        /// message.
        /// </summary>
        public void LogMessage(String message) {
            String line = String.Format("{0}: {1}", Framework.Tools.CurrentDateTime.ToString("hh:mm:ss.fff"), message);
            Add(line);
            if (mMessageCallback != null) mMessageCallback(line);
        }

        public void LogOperationFailure(String message) {
            Add(String.Format("{0}: {1}", Framework.Tools.CurrentDateTime.ToString("hh:mm:ss.fff"), "Request failed: " + message));
            if (mOperationFailureCallback != null) mOperationFailureCallback(message);
        }
    }
}
