/*
 * Abstract connection for channels: sending, receiving and waiting for a message, each as a
 * synchronous call or a Begin/End pair, with Open and Close doing nothing unless a subclass
 * overrides them.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    abstract class TransportConnection
    {
        public abstract void Send(Message message, TimeSpan timeout);
        public abstract IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state);
        public abstract void EndSend(IAsyncResult result);

        public abstract IAsyncResult BeginWaitMessage(TimeSpan timeout, AsyncCallback callback, object state);
        public abstract bool EndWaitForMessage(IAsyncResult result);
        public abstract Message Receive(TimeSpan timeout);
        public abstract IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state);
        public abstract Message EndReceive(IAsyncResult result);

        public virtual void Open(TimeSpan timeout) { }
        public virtual void Close(TimeSpan timeout) { }
        /// <summary>
        /// Abort is a Close with a 10 ms timeout, so it behaves like whatever Close the subclass
        /// provides.
        /// </summary>
        public void Abort()
        {
            this.Close(TimeSpan.FromMilliseconds(10));
        }
    }
}
