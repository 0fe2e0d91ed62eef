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

        public TimeoutHelper(TimeSpan timeout)
        {
            Init(timeout);
        }

        /// <summary>
        /// TimeSpan.MaxValue (and anything at or beyond Int32.MaxValue milliseconds) never expires.
        /// </summary>
        public TimeoutHelper(int milliseconds)
        {
            Init(milliseconds);
        }

        public void Init(TimeSpan timeout)
        {
            Init(timeout == TimeSpan.MaxValue || timeout.TotalMilliseconds >= Int32.MaxValue ? Timeout.Infinite : (int)Math.Max(0, timeout.TotalMilliseconds));
        }

        public TimeSpan TimeRemaining
        {
            get
            {
                if (_infinite)
                    return TimeSpan.MaxValue;
                TimeSpan left = _deadline - DateTime.UtcNow;
                return left <= TimeSpan.Zero ? TimeSpan.Zero : left;
            }
        }

        public bool Expired()
        {
            return !_infinite && DateTime.UtcNow >= _deadline;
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
