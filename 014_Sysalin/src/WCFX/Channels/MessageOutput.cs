using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// <see cref="MessageOutput"/> defines the API implemented by the different types of session 
    /// implementations. An implementation of <see cref="MessageOutput"/> always corresponds to an open 
    /// session, and must default to a valid implementation for the mode of the session.
    /// </summary>
    abstract class MessageOutput
    {
        /// <summary>
        /// Completes asynchronous message send operation.
        /// </summary>
        /// <param name="result">The result of the asynchronous call made to 
        /// BeginSend method, which completes the operation.</param>
        public abstract void EndSend(IAsyncResult result);

        /// <summary>
        /// Performs a synchronous message send operation.
        /// </summary>
        /// <param name="message">The message to send over the channel.</param>
        /// <param name="timeout">Maximum time to wait while send the message.</param>
        public abstract void Send(Message message, TimeSpan timeout);

        /// <summary>
        /// Starts an asynchronous send; EndSend must be called with the returned result to observe
        /// any error.
        /// </summary>
        public abstract IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, Object state);

        /// <summary>
        /// Stops output within the given time; pending sends may be failed.
        /// </summary>
        public abstract void Close(TimeSpan timeSpan);

        /// <summary>
        /// Stops output at once; queued sends are completed with an error.
        /// </summary>
        public abstract void Abort();
    }
}
