/*
 * Wraps a channel listener built from a binding in a CommunicationObject and forwards open, close
 * and abort to it. The binding's own open and close timeouts serve as the defaults. Opening,
 * synchronously or asynchronously, opens the listener and then begins one channel accept. The
 * accepted reply channel is opened and then runs a receive loop. For each request context, GET
 * requests go to HandleRequest, and a non-null result from it is sent as the reply. The context is
 * then closed and the next receive begins.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Sysalin.WCFX.Behaviors
{
    /// <summary>
    /// Listens on a base address and receives HTTP GET requests
    /// through a reply channel built from the given binding.
    /// </summary>
    sealed class HttpGetMetadataHandler : CommunicationObject
    {
        TimeSpan _defaultCloseTimeout;
        TimeSpan _defaultOpenTimeout;
        Binding _binding;
        IChannelListener<IReplyChannel> _listener;
        string _baseUrl;

        /// <summary>
        /// Builds the listener. The first accept is issued once this object, and with it the
        /// listener, has been opened.
        /// </summary>
        HttpGetMetadataHandler(string baseUrl, Binding binding, BindingParameterCollection bpCollection)
        {
            _binding = binding;
            _baseUrl = baseUrl;
            _defaultCloseTimeout = binding.CloseTimeout;
            _defaultOpenTimeout = binding.OpenTimeout;
            // The listener is only built here; it is opened later through this object's Open or
            // BeginOpen.
            _listener = _binding.BuildChannelListener<IReplyChannel>(new Uri(baseUrl), bpCollection);
        }

        void AcceptedChannel(IAsyncResult result)
        {
            IReplyChannel channel = _listener.EndAcceptChannel(result);
            // A null channel means none was accepted, so nothing is opened and no receive begins.
            if (channel != null)
            {
                channel.Open();
                // One receive is issued per accepted channel, and it is re-issued after each
                // request has been handled.
                channel.BeginReceiveRequest(new AsyncCallback(ReceivedRequest), channel);                    
            }
        }

        void ReceivedRequest(IAsyncResult result)
        {
            // The channel travels as the async state, so this one callback serves any accepted
            // channel.
            IReplyChannel channel = result.AsyncState as IReplyChannel;
            RequestContext context = channel.EndReceiveRequest(result);
            // A null context stops the loop for this channel, because no new receive is begun.
            if (context != null)
            {
                HttpRequestMessageProperty property = (HttpRequestMessageProperty)
                                context.RequestMessage.Properties[HttpRequestMessageProperty.Name];
                // Requests other than GET get no reply; every context is closed once handled.
                if (property.Method == "GET")
                {
                    Message reply = HandleRequest(context, property);
                    if (reply != null)
                    {
                        context.Reply(reply);
                    }
                }
                context.Close();
                channel.BeginReceiveRequest(new AsyncCallback(ReceivedRequest), channel);
            }
        }

        Message HandleRequest(RequestContext requestContext, HttpRequestMessageProperty property)
        {
            // The query string is parsed into a Uri, which throws UriFormatException unless it is
            // an absolute URI. The method then returns null, so ReceivedRequest sends no reply.
            string path = property.QueryString;
            Uri uri = new Uri(path);            

            return null;
        }

        protected override TimeSpan DefaultCloseTimeout
        {
            get { return _defaultCloseTimeout; }
        }

        protected override TimeSpan DefaultOpenTimeout
        {
            get { return _defaultOpenTimeout; }
        }

        protected override void OnAbort()
        {
            _listener.Abort();
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return (_listener as ICommunicationObject).BeginClose(timeout, callback, state);
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return (_listener as ICommunicationObject).BeginOpen(timeout, callback, state);
        }

        protected override void OnClose(TimeSpan timeout)
        {
            (_listener as ICommunicationObject).Close(timeout);
        }

        protected override void OnEndClose(IAsyncResult result)
        {
            _listener.EndClose(result);
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
            _listener.EndOpen(result);
            // Accepting begins only after the listener has finished opening; OnOpen follows the
            // same order on the synchronous path.
            _listener.BeginAcceptChannel(new AsyncCallback(AcceptedChannel), this);
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            (_listener as ICommunicationObject).Open(timeout);
            _listener.BeginAcceptChannel(new AsyncCallback(AcceptedChannel), this);
        }
    }
}
