using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels.Activation
{
    /// <summary>
    /// Connection stream abstraction that extends basic stream services
    /// with asynchronous waits for the data availability and timeouts
    /// </summary>
    internal abstract class ConnectionStream : Stream
    {
        /// <summary>
        /// By default, reports data as available right away regardless of the wait. Derived streams
        /// that can poll the transport override this.
        /// </summary>
        public virtual bool PollRead(int milliseconds)
        {
            return true;
        }

        /// <summary>
        /// Aborts the stream by closing it.
        /// </summary>
        public virtual void Abort()
        {
            // The default abort is simply Close. Derived streams override it when aborting must
            // differ from an orderly close.
            Close();
        }

        /// <summary>
        /// Begin to wait for data to appear in the stream
        /// </summary>
        /// <param name="callback">Callback to call when the data is ready</param>
        /// <param name="state">State for the async result</param>
        /// <returns>Async result</returns>
        public abstract IAsyncResult BeginWaitForInput(AsyncCallback callback, object state);

        /// <summary>
        /// End to wait for data to appear in the stream.
        /// </summary>
        /// <param name="result">Async result from the begin operation</param>
        /// <returns>Socket error if any</returns>
        public abstract SocketError EndWaitForInput(IAsyncResult result);

        /// <summary>
        /// Set timeout for the following read operatio
        /// </summary>
        /// <param name="timeout">Timeout</param>
        public abstract void BeginReadTimeout(int timeout);

        /// <summary>
        /// Set timeout for the following read operation
        /// </summary>
        /// <param name="timeout">Timeout</param>
        /// <param name="timerCallback">Routine to execute when timeout elapses</param>
        /// <param name="state">State to pass to the timeout routine</param>
        public abstract void BeginReadTimeout(int timeout, TimerCallback timerCallback, object state);

        /// <summary>
        /// Set timeout for the following write operation
        /// </summary>
        /// <param name="timeout">Timeout</param>
        public abstract void BeginWriteTimeout(int timeout);

        /// <summary>
        /// Set timeout for the following write operation
        /// </summary>
        /// <param name="timeout">Timeout</param>
        /// <param name="timerCallback">Routine to execute when timeout elapses</param>
        /// <param name="state">State to pass to the timeout routine</param>
        public abstract void BeginWriteTimeout(int timeout, TimerCallback timerCallback, object state);

        /// <summary>
        /// Set read timeout from the specified timeout helper
        /// </summary>
        /// <param name="timeout">Timeout helper to get timeout from</param>
        public abstract void BeginReadTimeout(TimeoutHelper timeout);

        /// <summary>
        /// Set write timeout from the specified timeout helper
        /// </summary>
        /// <param name="timeout">Timeout helper to get timeout from</param>
        public abstract void BeginWriteTimeout(TimeoutHelper timeout);

        /// <summary>
        /// Finish read operation timeout setting which has been started
        /// with BeginTimeout operation
        /// </summary>
        public abstract void EndReadTimeout();

        /// <summary>
        /// Finish write operation timeout setting which has been started
        /// with BeginTimeout operation
        /// </summary>
        public abstract void EndWriteTimeout();

        /// <summary>
        /// Gets the underlying socket instance
        /// </summary>
        public abstract Socket Socket { get; }
    }
}
