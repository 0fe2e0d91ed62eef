using System;
using System.Threading;

namespace Sysalin.Utils
{
    /// <summary>
    /// Counts down a timeout from the moment Init is called; Timeout.Infinite never runs out.
    /// </summary>
    internal class TimeoutHelper
    {
        DateTime _deadline;
        bool _infinite = true;

        public TimeoutHelper()
        {
        }

        public void Init(int milliseconds)
        {
            _infinite = milliseconds == Timeout.Infinite;
            _deadline = DateTime.UtcNow.AddMilliseconds(_infinite ? 0 : milliseconds);
        }

        /// <summary>
        /// What is left, never below 0; Timeout.Infinite when there is no limit.
        /// </summary>
        public int MillisecondsRemaining
        {
            get
            {
                if (_infinite)
                    return Timeout.Infinite;
                double left = (_deadline - DateTime.UtcNow).TotalMilliseconds;
                return left <= 0 ? 0 : (int)Math.Ceiling(left);
            }
        }
    }
}
