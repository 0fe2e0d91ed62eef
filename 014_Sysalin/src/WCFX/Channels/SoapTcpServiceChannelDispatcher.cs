/*
 * Accepts reply channels from the listener, keeps each live channel in a locked list, and runs one
 * receive–dispatch–reply loop per channel through asynchronous callbacks. Each request body's
 * first element name selects an invoker registered through AddHandler. The invoker deserializes
 * the body, calls the handler with the session context and serializes the result into a SOAP 1.1
 * reply. Callbacks read the dispatch table without a lock, so handlers are registered before Open
 * starts accepting. Close and Abort act on the listener and on a snapshot of the tracked channels.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Server side request dispatcher, it accepts a new connection, and loop receives request, dispatches request and send reply.
    /// </summary>
    class SoapTcpServiceChannelDispatcher : CommunicationObject
    {
        /// <summary>
        /// Maps a body element local name to its invoker; a second AddHandler for the same name
        /// throws from Dictionary.Add.
        /// </summary>
        Dictionary<string, IMessageInvoker> _dispatchTable;

        IChannelListener<IReplyChannel> _listener;

        AsyncCallback _acceptedChannelCallback;

        AsyncCallback _receivedMessageCallback;

        /// <summary>
        /// Every accepted, still-live channel, guarded by locking the list itself, so Close and
        /// Abort can reach connections the callbacks opened.
        /// </summary>
        List<IReplyChannel> _channels;

        public SoapTcpServiceChannelDispatcher(IChannelListener<IReplyChannel> listener)
        {
            _channels = new List<IReplyChannel>();

            _dispatchTable = new Dictionary<string, IMessageInvoker>();

            _listener = listener;

            // Both callbacks are built once and reused for every BeginAcceptChannel and
            // BeginReceiveRequest call.
            _acceptedChannelCallback = new AsyncCallback(this.OnAcceptedChannel);

            _receivedMessageCallback = new AsyncCallback(this.OnReceivedMessage);
        }

        /// <summary>
        /// Open
        /// </summary>
        protected override void OnOpen(TimeSpan timeout)
        {
            // Open listener and begin accept channel
            _listener.Open(timeout);

            _listener.BeginAcceptChannel(_acceptedChannelCallback, _listener);
        }

        protected override TimeSpan DefaultCloseTimeout
        {
            get
            {
                return TimeSpan.FromSeconds(10);
            }
        }

        protected override TimeSpan DefaultOpenTimeout
        {
            get
            {
                return TimeSpan.FromSeconds(10);
            }
        }

        protected override void OnAbort()
        {
            try
            {
                _listener.Abort();
            }
            catch { }

            // The list is copied under the lock and aborted outside it, because receive callbacks
            // remove channels under the same lock while aborts may fire them.
            IReplyChannel[] channels;
            lock (_channels)
            {
                channels = _channels.ToArray();
            }
            foreach (IReplyChannel channel in channels)
            {
                try
                {
                    channel.Abort();
                }
                catch { }
            }
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void OnClose(TimeSpan timeout)
        {
            try
            {
                _listener.Close();
            }
            catch { }

            IReplyChannel[] channels;
            lock (_channels)
            {
                channels = _channels.ToArray();
            }
            foreach (IReplyChannel channel in channels)
            {
                try
                {
                    channel.Close();
                }
                catch { }
            }
        }

        protected override void OnEndClose(IAsyncResult result)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// OnAcceptedChannel accept channel and open channel, then receive request message.
        /// </summary>
        private void OnAcceptedChannel(IAsyncResult result)
        {
            try
            {
                IReplyChannel channel = _listener.EndAcceptChannel(result);
                try
                {
                    if (channel != null)
                    {
                        lock (_channels)
                        {
                            // add new channel
                            _channels.Add(channel);
                        }

                        // The next accept is started before this channel is opened, so a slow or
                        // failing Open does not hold up other connections; a null channel starts
                        // no further accept, which ends the accept loop.
                        _listener.BeginAcceptChannel(_acceptedChannelCallback, _listener);

                        channel.Open();

                        channel.BeginReceiveRequest(_receivedMessageCallback, channel);
                    }
                }
                catch (Exception e)
                {
                    // Open or BeginReceiveRequest failed: the channel is dropped from tracking and
                    // aborted, while the accept already issued keeps the listener serving.
                    lock (_channels)
                    {
                        // remove new channel
                        _channels.Remove(channel);
                    }

                    try
                    {
                        channel.Abort();
                    }
                    catch { }

                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
            catch (Exception e)
            {
                // EndAcceptChannel itself failed, so no accept is pending yet; one is re-issued
                // only while the listener is Opened.
                System.Diagnostics.Trace.WriteLine(e.Message, "Error");

                try
                {
                    // Keep accepting while the listener is still open.
                    if (_listener.State == CommunicationState.Opened)
                        _listener.BeginAcceptChannel(_acceptedChannelCallback, _listener);
                }
                catch { }
            }
        }

        /// <summary>
        /// OnReceivedMessage dispatches message and send reply, then receive request again.
        /// </summary>
        private void OnReceivedMessage(IAsyncResult result)
        {
            // The channel comes back as the state object passed to BeginReceiveRequest.
            SoapTcpReplyChannel channel = result.AsyncState as SoapTcpReplyChannel;

            try
            {
                using (RequestContext context = channel.EndReceiveRequest(result))
                {
                    // A null context or request message means the session ended, so the channel is
                    // untracked and closed, and no receive is re-armed.
                    if ((context == null) || (context.RequestMessage == null))
                    {
                        lock (_channels)
                        {
                            // remove channel
                            _channels.Remove(channel);
                        }

                        try
                        {
                            channel.Close();
                        }
                        catch { }
                        return;
                    }

                    Message message = DispatchMessage(context.RequestMessage);

                    // The reply is sent inside the using block, so the request context is disposed
                    // only after replying.
                    context.Reply(message);
                }

                // The next receive starts only after the reply, so each channel handles its
                // requests one at a time and in order.
                channel.BeginReceiveRequest(_receivedMessageCallback, channel);
            }
            catch (Exception e)
            {
                // Any failure, including an unknown operation name from DispatchMessage, untracks
                // and aborts only this channel.
                System.Diagnostics.Trace.WriteLine(e.Message, "Error");

                lock (_channels)
                {
                    // remove channel
                    _channels.Remove(channel);
                }
                channel.Abort();
            }
        }

        /// <summary>
        /// DispatchMessage dispatch message through the body element name, and pass TCP session.
        /// </summary>
        private Message DispatchMessage(Message message)
        {
            // The reader is positioned on the first body element, whose local name is the dispatch
            // key.
            XmlDictionaryReader reader = message.GetReaderAtBodyContents();

            // This lookup sits outside the try, so an unregistered name throws
            // KeyNotFoundException to OnReceivedMessage, which aborts the channel rather than
            // replying with a fault.
            IMessageInvoker invoker = _dispatchTable[reader.LocalName];

            // The session context is passed to the invoker as its untyped state and reaches the
            // handler as its TContext argument.
            SoapTcpChannelContext context = SoapTcpChannelContext.GetFromIncommingMessage(message);

            try
            {
                return invoker.Dispatch(reader, context);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message, "Error");

                // A FaultException<ServiceChannelException> is answered with a fault carrying its
                // detail; every other exception yields a fault with null detail.
                FaultException<ServiceChannelException> inner = e as FaultException<ServiceChannelException>;
                FaultMessage<ServiceChannelException> fault;
                if (inner != null)
                {
                    fault = new FaultMessage<ServiceChannelException>(inner.Detail);

                    return fault.CreateFaultMessage();
                }
                FaultMessage<object> error = new FaultMessage<object>(null);

                return error.CreateFaultMessage();
            }
        }

        /// <summary>
        /// For example, AddHandler&lt;Req, Resp&gt;("Ping", h) makes requests whose body element is
        /// named Ping deserialize into Req and call h.
        /// </summary>
        protected void AddHandler<TInput, TOutput>(string operation, POXInvokerDelegate<TInput, TOutput, SoapTcpChannelContext> callback)
        {
            _dispatchTable.Add(operation, new POXMessageInvoker<TInput, TOutput, SoapTcpChannelContext>(callback));
        }

        /// <summary>
        /// Binds one handler to XML serializers for its input and output types, both created with
        /// the same default namespace; one instance serves every channel that sends its operation.
        /// </summary>
        protected class POXMessageInvoker<TInput, TOutput, TContext> : IMessageInvoker
        {
            XmlSerializer _inputSerializer = null;

            XmlSerializer _outputSerializer = null;

            POXInvokerDelegate<TInput, TOutput, TContext> _handler = null;

            public POXMessageInvoker(POXInvokerDelegate<TInput, TOutput, TContext> handler)
            {
                _inputSerializer = new XmlSerializer(typeof(TInput), "http://servicechannel.tcp.transport.ws.xml.sun.com/");
                if (typeof(TOutput) != typeof(void))
                    _outputSerializer = new XmlSerializer(typeof(TOutput), "http://servicechannel.tcp.transport.ws.xml.sun.com/");
                _handler = handler;
            }

            #region IMessageInvoker Members

            Message IMessageInvoker.Dispatch(XmlDictionaryReader reader, object state)
            {
                TInput input;

                // The serializer is shared by all channels sending this operation, so
                // deserialization is serialized with a lock.
                lock (_inputSerializer)
                {
                    input = (TInput)_inputSerializer.Deserialize(reader);
                }

                if (_outputSerializer != null)
                {
                    TOutput output = _handler((TInput)input, (TContext)state);

                    BodyWriter body = new OutputWriter(_outputSerializer, output);

                    // The reply carries no action header; the body is written later by
                    // OutputWriter.
                    return Message.CreateMessage(MessageVersion.Soap11, null, body);
                }
                _handler((TInput)input, (TContext)state);

                return null;
            }

            #endregion

            /// <summary>
            /// Defers serializing the handler result until the message body is written; base(true)
            /// marks the body buffered, so it may be written more than once.
            /// </summary>
            internal sealed class OutputWriter : BodyWriter
            {
                private XmlSerializer _outputSerializer;
                private object _output;

                public OutputWriter(XmlSerializer outputSerializer, object output) : base(true) 
                {
                    _outputSerializer = outputSerializer;
                    _output = output;
                }

                protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
                {
                    // Takes the same per-serializer lock as the other writers of this operation,
                    // because output serializers are shared across channels.
                    lock (_outputSerializer)
                    {
                        _outputSerializer.Serialize(writer, _output);
                    }
                }
            }

        }

        /// <summary>
        /// Turns a reader positioned at a request body into a reply message, with the state
        /// carrying the channel context.
        /// </summary>
        protected interface IMessageInvoker
        {
            Message Dispatch(XmlDictionaryReader reader, object state);
        }

        /// <summary>
        /// Handler signature for an operation: receives the deserialized request and the session
        /// context and returns the reply object.
        /// </summary>
        protected delegate TOutput POXInvokerDelegate<TInput, TOutput, TContext>(TInput message, TContext context);
    }
}
