/*
 * Checks that ThreadedBindingList raises ListChanged through the SynchronizationContext set in
 * Ctx. The test context runs every Send on a new thread and records that thread. The handler's
 * thread must therefore be one of those and not the test thread.
 */
using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Logging;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ThreadedBindingListTests
    {
        /// <summary>
        /// Runs every Send on a thread of its own and remembers those threads.
        /// </summary>
        private class ThreadContext : SynchronizationContext
        {
            public readonly List<Thread> Threads = new List<Thread>();

            public override void Send(SendOrPostCallback d, object state)
            {
                // Start followed by Join keeps Send synchronous, as SynchronizationContext.Send
                // requires, so the list has already changed when Add returns.
                Thread thread = new Thread(() => d(state));
                lock (Threads)
                {
                    Threads.Add(thread);
                }
                thread.Start();
                thread.Join();
            }
        }

        [Fact]
        public void ChangesArriveThroughTheContext()
        {
            ThreadContext context = new ThreadContext();
            ThreadedBindingList<string> list = new ThreadedBindingList<string>();
            list.Ctx = context;
            Thread changedOn = null;
            list.ListChanged += (sender, e) => changedOn = Thread.CurrentThread;

            list.Add("node 2");

            Assert.Equal(1, list.Count);
            Assert.Equal("node 2", list[0]);
            Assert.NotNull(changedOn);
            // If Add raised ListChanged directly, the handler would have recorded the test thread
            // here.
            Assert.NotSame(Thread.CurrentThread, changedOn);
            Assert.Contains(changedOn, context.Threads);
        }
    }
}
