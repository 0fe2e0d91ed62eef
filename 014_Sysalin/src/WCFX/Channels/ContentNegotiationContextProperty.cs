using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Message property (name "ContentNegotiationContextProperty") that carries what a request
    /// negotiated (accepted encodings and media types, chosen compression and encoder) to the
    /// encoding of its reply.
    /// </summary>
    internal sealed class ContentNegotiationContextProperty
    {
        internal const string Name = "ContentNegotiationContextProperty";

        private readonly ICompressionSelector _compressionSelector;

        internal SmartCompressionMode _compressionMode;
        internal SmartMessageEncodingMode _encodingMode;
        internal string _acceptEncoding;
        internal string _accept;
        internal string _selectedResponseContentType;
        internal ContentEncoding _compression;
        internal ContentEncoding _decompression;
        internal MessageEncoder _messageEncoder;
        internal IMessageEncoderSelector _messageEncoderSelector;

        public ContentNegotiationContextProperty(ICompressionSelector compressionSelector)
        {
            _compressionSelector = compressionSelector;
        }

        /// <summary>
        /// The content encoding the selector picks for an Accept-Encoding value; null when there is
        /// no selector or no token is supported.
        /// </summary>
        public ContentEncoding SelectContentEncoding(string acceptEncoding)
        {
            if (_compressionSelector == null || acceptEncoding == null) return null;
            return _compressionSelector.SelectCompression(acceptEncoding);
        }

        public static ContentNegotiationContextProperty ExtractFromMessage(Message message)
        {
            object property;
            if (message != null && message.Properties.TryGetValue(Name, out property))
                return property as ContentNegotiationContextProperty;
            return null;
        }
    }
}
