using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Behaviors
{
    /// <summary>
    /// Operation behaviour that envelopes (Fast Infoset, compressed) the messages of one operation:
    /// outgoing messages are enveloped when ProcessOutgoing is set, incoming ones de-enveloped when
    /// ProcessIncomming is set. It wraps the operation's formatter on the client or the dispatcher.
    /// </summary>
    public class EnvelopeBehavior : IOperationBehavior
    {
        private readonly bool _dispatcher;
        private readonly EnvelopeFormatter _formatter = new EnvelopeFormatter();

        protected EnvelopeBehavior(bool dispatcher)
        {
            _dispatcher = dispatcher;
            _formatter.XmlEncoding = new XmlFastInfosetEncoding();
            ProcessIncomming = true;
            ProcessOutgoing = true;
        }

        public static EnvelopeBehavior Create(OperationDescription description, bool dispatcher)
        {
            return new EnvelopeBehavior(dispatcher);
        }

        public EncodingCompressionMethod CompressionMethod
        {
            get { return _formatter.CompressionMethod; }
            set { _formatter.CompressionMethod = value; }
        }

        public int CompressionLevel
        {
            get { return _formatter.CompressionLevel; }
            set { _formatter.CompressionLevel = value; }
        }

        public int CompressionThreshold
        {
            get { return _formatter.CompressionThreshold; }
            set { _formatter.CompressionThreshold = value; }
        }

        public bool ProcessIncomming { get; set; }

        public bool ProcessOutgoing { get; set; }

        void IOperationBehavior.AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        {
        }

        void IOperationBehavior.ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        {
            if (!_dispatcher) clientOperation.Formatter = new ClientFormatter(this, clientOperation.Formatter);
        }

        void IOperationBehavior.ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        {
            if (_dispatcher) dispatchOperation.Formatter = new DispatchFormatter(this, dispatchOperation.Formatter);
        }

        void IOperationBehavior.Validate(OperationDescription operationDescription)
        {
        }

        Message Outgoing(Message message)
        {
            return ProcessOutgoing ? _formatter.Envelope(message) : message;
        }

        Message Incoming(Message message)
        {
            return ProcessIncomming ? _formatter.DeEnvelope(message) : message;
        }

        sealed class ClientFormatter : IClientMessageFormatter
        {
            readonly EnvelopeBehavior _owner;
            readonly IClientMessageFormatter _inner;

            public ClientFormatter(EnvelopeBehavior owner, IClientMessageFormatter inner)
            {
                _owner = owner;
                _inner = inner;
            }

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return _owner.Outgoing(_inner.SerializeRequest(messageVersion, parameters));
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                return _inner.DeserializeReply(_owner.Incoming(message), parameters);
            }
        }

        sealed class DispatchFormatter : IDispatchMessageFormatter
        {
            readonly EnvelopeBehavior _owner;
            readonly IDispatchMessageFormatter _inner;

            public DispatchFormatter(EnvelopeBehavior owner, IDispatchMessageFormatter inner)
            {
                _owner = owner;
                _inner = inner;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                _inner.DeserializeRequest(_owner.Incoming(message), parameters);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return _owner.Outgoing(_inner.SerializeReply(messageVersion, parameters, result));
            }
        }
    }
}
