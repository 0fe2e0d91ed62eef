/*
 * Measures time from Start and blocks the caller in Wait until a target offset from that start is
 * reached, using a one-shot threading timer that signals a manual-reset event. Each Wait stops the
 * stopwatch, so Start can be called again for the next cycle. The static Timers table keys
 * handlers by their id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Telbezo.Palplus.Integration.Driver.Activities;

namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Defines a <see cref="TimerWaitHandler"/> that uses threads to wait exactly
    /// (as much as possible) the time out given in the constructor.
    /// Every TimerWaitHandler uses an underlying thread to perform the required wait.
    /// </summary>
    internal class TimerWaitHandler
    {
        private System.Threading.Timer timer;
        private System.Threading.ManualResetEvent handler;
        private System.Diagnostics.Stopwatch stopWatch;

        public int TimerId { get; private set; }

        public TimerWaitHandler(int timerId)
        {
            this.TimerId = timerId;
            this.stopWatch = new System.Diagnostics.Stopwatch();
        }

        public void Start()
        {
            if (stopWatch.IsRunning)
            {
                throw new InvalidOperationException("The Timer has already been started!");
            }

            // Reset clears time left over from an earlier cycle, since Wait only stops the watch
            // and never resets it.
            stopWatch.Reset();

            stopWatch.Start();
        }

        public void Wait(TimeSpan time, TimeSpan tolerance)
        {
            try
            {
                // Example: time 500 ms and 300 ms elapsed gives 200 ms to wait. With 520 ms
                // elapsed and tolerance 50 ms, -20 + 50 = 30, so the call returns at once. With
                // 600 ms elapsed, -100 + 50 = -50, so it throws.
                TimeSpan waitTime = time - stopWatch.Elapsed;

                if ((waitTime + tolerance).TotalMilliseconds < 1)
                {
                    throw new TimeoutException(string.Format("Timer [{0}] has been exeeded.", TimerId));
                }
                else if (waitTime.TotalMilliseconds < 1)
                {
                    return;
                }

                handler = new System.Threading.ManualResetEvent(false);

                timer = new System.Threading.Timer(Callback);

                // Wait once.
                timer.Change((int)waitTime.TotalMilliseconds, 0);

                handler.WaitOne();
            }
            finally
            {
                // This runs on every path, including the TimeoutException and the early return, so
                // the watch is always stopped afterwards.
                stopWatch.Stop();

                if (timer != null) timer.Dispose();

                timer = null;

                if (handler != null) handler.Close();

                handler = null;
            }
        }

        private void Callback(object state)
        {
            handler.Set();
        }

        public static Dictionary<int, TimerWaitHandler> Timers = new Dictionary<int, TimerWaitHandler>();
    }
}
