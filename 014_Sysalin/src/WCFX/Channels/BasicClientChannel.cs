/*
 * Sends typed SOAP 1.1 request-reply calls over a WCF request channel and serializes both bodies
 * with XmlSerializer. Request holds a lock on the instance to get cached serializers, take a
 * pooled operation object and get the channel. It releases the lock for the network call, then
 * locks again to put the operation back. Serializers are cached per type, and idle operation
 * objects are kept on a stack so that each concurrent call has its own. The channel is either
 * passed in directly or created lazily from a factory that the constructor builds and opens.
 */
namespace Sysalin.WCFX.Channels
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml;
    using System.Xml.Serialization;
    using Sysalin.Utils;

    public class BasicClientChannel
    {
        /// <summary>
        /// One serializer per CLR type, built on first use and reused afterwards; it is only
        /// touched under the lock on this instance.
        /// </summary>
        private Dictionary<Type, XmlSerializer> _serializerCache;
        /// <summary>
        /// Idle operations; the stack grows to the highest number of calls that were in flight at
        /// once, and it never shrinks.
        /// </summary>
        private Stack<XmlSerializerOperation> _operationCache;
        
        private IRequestChannel _requestChannel;
        private IChannelFactory<IRequestChannel> _channelFactory;
        private EndpointAddress _remoteAddress;

        /// <summary>
        /// With this constructor there is no factory, so the given channel is used as is and is
        /// never replaced.
        /// </summary>
        public BasicClientChannel(IRequestChannel requestChannel)
        {
            _operationCache = new Stack<XmlSerializerOperation>();
            _serializerCache = new Dictionary<Type, XmlSerializer>();
            _requestChannel = requestChannel;
            _channelFactory = null;
        }

        public BasicClientChannel(EndpointAddress address, Binding binding, BindingParameterCollection bindingParameters)
            : this((IRequestChannel)null)
        {
            _remoteAddress = address;
            // The factory is built and opened once here; the channel itself is only created by
            // GetChannel on the first Request.
            _channelFactory = binding.BuildChannelFactory<IRequestChannel>(bindingParameters);
            _channelFactory.Open();
        }

        public BasicClientChannel(EndpointAddress address, Binding binding)
            : this(address, binding, new BindingParameterCollection())
        {
        }

        public BasicClientChannel(string uri, Binding binding, BindingParameterCollection bindingParameters)
            : this(new EndpointAddress(uri), binding, bindingParameters)
        {
        }

        public BasicClientChannel(string uri, Binding binding)
            : this(new EndpointAddress(uri), binding, new BindingParameterCollection())
        {
        }

        public TResponse Request<TRequest, TResponse>(string action, TRequest request)
        {
            XmlSerializerOperation serialization;
            IRequestChannel requestChannel;
            XmlSerializer requestSerializer, responseSerializer;
            lock (this)
            {
                requestSerializer = GetSerializer<TRequest>();
                responseSerializer = GetSerializer<TResponse>();
                serialization = TakeOperation(action, requestSerializer, responseSerializer);
                requestChannel = GetChannel();
            }

            // Runs outside the lock, so several calls can share the channel at once while each
            // uses its own operation object.
            var response = (TResponse)serialization.Do(request, requestChannel, null);

            lock (this)
            {
                // Only reached when Do succeeds; if Do throws, the operation is not pushed back,
                // and a later call creates a new one.
                ReturnOperation(serialization);
            }

            return response;
        }

        /// <summary>
        /// Creates and opens the channel on first use or after it faults; must be called under the lock.
        /// </summary>
        private IRequestChannel GetChannel()
        {
            // A faulted channel is only aborted and replaced when a factory exists; a channel
            // passed to the first constructor is returned even when it has faulted.
            if (_requestChannel != null && _channelFactory != null && _requestChannel.State == CommunicationState.Faulted)
            {
                _requestChannel.Abort();
                _requestChannel = null;
            }
            if (_requestChannel == null)
            {
                _requestChannel = _channelFactory.CreateChannel(_remoteAddress);
                _requestChannel.Open();
            }
            return _requestChannel;
        }

        private XmlSerializerOperation TakeOperation(string action, XmlSerializer requestSerializer, XmlSerializer responseSerializer)
        {
            // A reused operation is rebound to this call's action and serializers; Do overwrites
            // its previous request object.
            if (_operationCache.Count > 0)
            {
                var serialization = _operationCache.Pop();
                serialization.Init(action, requestSerializer, responseSerializer);
                return serialization;
            }
            else
            {
                return new XmlSerializerOperation(action, requestSerializer, responseSerializer);
            }
        }

        private void ReturnOperation(XmlSerializerOperation serialization)
        {
            _operationCache.Push(serialization);
        }

        private XmlSerializer GetSerializer<T>()
        {
            var type = typeof(T);
            XmlSerializer serializer;
            // On a miss, the serializer is built once and stored, so later calls with the same
            // type skip the costly construction.
            if (_serializerCache.TryGetValue(type, out serializer)) return serializer;
            serializer = new XmlSerializer(type);
            _serializerCache[type] = serializer;
            return serializer;
        }


        /// <summary>
        /// Serves as the request body writer for one call at a time; passing true to BodyWriter
        /// marks the body as buffered, so it may be written more than once.
        /// </summary>
        private sealed class XmlSerializerOperation : BodyWriter
        {
            private XmlSerializer _requestSerializer;
            private XmlSerializer _responseSerializer;
            private string _action;
            private object _request;

            public XmlSerializerOperation(string action, XmlSerializer requestSerializer, XmlSerializer responseSerializer)
                : base(true)
            {
                _action = action;
                _requestSerializer = requestSerializer;
                _responseSerializer = responseSerializer;
            }

            public void Init(string action, XmlSerializer requestSerializer, XmlSerializer responseSerializer)
            {
                _action = action;
                _requestSerializer = requestSerializer;
                _responseSerializer = responseSerializer;
            }

            public object Do(object request, IRequestChannel channel, TimeoutHelper timeoutHelper)
            {
                _request = request;
                // The operation itself is the body, so OnWriteBodyContents serializes _request
                // when the channel writes the message.
                var requestMessage = Message.CreateMessage(MessageVersion.Soap11, _action, this);
                // Request always passes null, so the channel's own default timeout applies; a
                // helper would cap the call at its remaining time.
                if (timeoutHelper == null)
                {
                    requestMessage = channel.Request(requestMessage);
                }
                else
                {
                    requestMessage = channel.Request(requestMessage, timeoutHelper.TimeRemaining);
                }
                if (!(requestMessage.IsFault))
                {
                    return ReadBody(requestMessage);
                }
                else
                {
                    // Reads the fault with a buffer limit of 16384 bytes and throws it as a
                    // FaultException instead of returning a body.
                    var fault = MessageFault.CreateFault(requestMessage, 16384);
                    throw new FaultException(fault);
                }
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                _requestSerializer.Serialize(writer, _request);
            }

            public object ReadBody(Message message)
            {
                // The body reader is disposed once deserialization finishes, so the message body
                // is consumed once here.
                using (var reader = message.GetReaderAtBodyContents())
                {
                    return _responseSerializer.Deserialize(reader);
                }
            }
        }
    }
}
