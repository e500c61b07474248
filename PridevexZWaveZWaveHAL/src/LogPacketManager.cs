/*
 * Double-buffered packet log: AddLogPacket queues packets under a lock, and Get swaps the two
 * queues so the caller receives everything added since the previous Get.
 */
using System.Collections.Generic;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.ZWaveHAL {
    public class LogPacketManager {
        public static int MAX_PACKETS = 200;
        public Queue<LogPacket> PacketsWorker;
        public Queue<LogPacket> PacketsStore;
        public Queue<LogPacket> PacketsTemp;

        private object locker = new object();

        public LogPacketManager() {
            PacketsStore = new Queue<LogPacket>();
            PacketsWorker = new Queue<LogPacket>();
        }

        /// <summary>
        /// The returned queue is reused: the next Get turns it into the store and clears it.
        /// </summary>
        public Queue<LogPacket> Get() {
            lock (locker) {
                PacketsTemp = PacketsWorker;
                PacketsWorker = PacketsStore;
                PacketsStore = PacketsTemp;
                PacketsStore.Clear();
            }
            return PacketsWorker;
        }

        /// <summary>
        /// Trims only while the count exceeds MAX_PACKETS, so the store can hold 201 packets after
        /// an add.
        /// </summary>
        public void AddLogPacket(LogPacket logPacket) {
            lock (locker) {
                while (PacketsStore.Count > MAX_PACKETS) PacketsStore.Dequeue();
                PacketsStore.Enqueue(logPacket);
            }
        }
    }
}
