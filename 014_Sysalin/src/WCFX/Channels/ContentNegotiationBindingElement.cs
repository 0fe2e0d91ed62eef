using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Lists the message encodings a transport may negotiate with its peer besides the binding's
    /// own (for example Fast Infoset beside text) and the compression it may apply. The element
    /// places itself in the binding parameters, where a negotiating transport (soap.tcp, lite HTTP)
    /// takes it; the message encoding element of the binding stays the default.
    /// </summary>
    public class ContentNegotiationBindingElement : BindingElement, IPluggableBindingElement
    {
        private MessageEncodingBindingElementCollection _messageEncodings;

        public ContentNegotiationBindingElement()
        {
            _messageEncodings = new MessageEncodingBindingElementCollection();
            MessageEncodingMode = SmartMessageEncodingMode.Pessimistic;
            CompressionMode = SmartCompressionMode.None;
            CompressionAlgorithms = CompressionAlgorithms.DeflateGZip;
            CompressionLevel = 3;
        }

        protected ContentNegotiationBindingElement(ContentNegotiationBindingElement source)
        {
            _messageEncodings = (MessageEncodingBindingElementCollection)source._messageEncodings.Clone();
            MessageEncodingMode = source.MessageEncodingMode;
            CompressionMode = source.CompressionMode;
            CompressionThreshold = source.CompressionThreshold;
            CompressionAlgorithms = source.CompressionAlgorithms;
            CompressionLevel = source.CompressionLevel;
            ZlibFormat = source.ZlibFormat;
            ForceStreamedCompression = source.ForceStreamedCompression;
        }

        public MessageEncodingBindingElementCollection MessageEncodings
        {
            get { return _messageEncodings; }
        }

        public SmartMessageEncodingMode MessageEncodingMode { get; set; }

        public SmartCompressionMode CompressionMode { get; set; }

        public int CompressionThreshold { get; set; }

        public CompressionAlgorithms CompressionAlgorithms { get; set; }

        public int CompressionLevel { get; set; }

        public bool ZlibFormat { get; set; }

        public bool ForceStreamedCompression { get; set; }

        /// <summary>
        /// The content encoding an optimistic sender applies before it knows what the peer accepts.
        /// </summary>
        internal ContentEncoding GetDefaultContentEncoding()
        {
            return ContentNegotiationContextFactory.GetContentEncoding(CompressionAlgorithms, CompressionLevel, ZlibFormat);
        }

        public override BindingElement Clone()
        {
            return new ContentNegotiationBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return context.GetInnerProperty<T>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        /// <summary>
        /// Puts the element in front of the binding's message encoding (or its transport).
        /// </summary>
        public CustomBinding PlugIn(Binding binding)
        {
            return new CustomBinding(PlugIn(binding.CreateBindingElements()));
        }

        public BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection)
        {
            BindingElement anchor = bindingElementCollection.Find<MessageEncodingBindingElement>();
            if (anchor == null) anchor = bindingElementCollection.Find<TransportBindingElement>();
            int index = anchor != null ? bindingElementCollection.IndexOf(anchor) : bindingElementCollection.Count;
            bindingElementCollection.Insert(index, this);
            return bindingElementCollection;
        }
    }
}
