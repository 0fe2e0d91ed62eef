/*
 * Abstract contract for reading messages: blocking and asynchronous waits, receive and
 * try-receive, plus methods to read into a context, fault, and shut down input. Callers pair each
 * Begin method with its matching End method on the returned IAsyncResult.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Principal;
using System.IdentityModel.Tokens;
using System.ServiceModel.Description;

namespace Sysalin.WCFX.Channels
{
    abstract class SoapTcpMessageReader
    {
        public abstract IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state);

        public abstract IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state);

        public abstract IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state);

        public abstract Message EndReceive(IAsyncResult result);

        public abstract bool EndTryReceive(IAsyncResult result, out Message message);

        public abstract bool EndWaitForMessage(IAsyncResult result);

        public abstract bool WaitForMessage(TimeSpan timeout);

        public abstract void ReadMessage(SoapTcpChannelContext context, SoapTcpMessageInputStream message, TimeSpan timeout);

        public abstract void Fault(Exception error);

        public abstract void CloseInput();

        public abstract void Close();

        /// <summary>
        /// Recovers the SoapTcpChannelContext associated with an asynchronous operation from that
        /// operation's IAsyncResult.
        /// </summary>
        public abstract SoapTcpChannelContext ExtractContext(IAsyncResult result);
    }
}
