/*
 * Builds a WCF message encoder that negotiates the response encoder and HTTP content-coding
 * compression on top of inner encoders. The factory copies its settings from its binding element
 * and creates one HttpMessageEncoder, which it exposes through Encoder. On read, that encoder
 * wraps the incoming bytes or stream in an HttpMessage that defers parsing until headers, body or
 * version are first requested. At that point the message reads the HTTP request or response
 * headers from its properties, records the chosen encoder and compression in a
 * ContentNegotiationContextProperty, decompresses if needed and deserializes with the inner
 * encoder. On write, the encoder reads that property back from the outgoing message to pick the
 * response encoder and decide whether to compress.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Xml;
using Sysalin.Utils;
using System.IO;

namespace Sysalin.WCFX.Channels {
    /// <summary>
    /// A message encoding factory for the Http media type encoding.
    /// </summary>
    internal sealed class SmartHttpMessageEncoderFactory : SmartMessageEncoderFactory, ICompressionSelector {
        /// <summary>
        /// The single encoder instance built in the constructor and returned by Encoder;
        /// HttpMessage also stores it as the encoder selector in each negotiation property.
        /// </summary>
        private HttpMessageEncoder _messageEncoder;
        /// <summary>
        /// Copied from the binding element. When true, compressed writes stream the inner encoder's
        /// output straight into the compressor, and buffered reads keep the buffer manager and
        /// original segment.
        /// </summary>
        private bool _forceStreamedCompression;
        /// <summary>
        /// Shared negotiation settings: compression mode, encoding mode, default compression and
        /// the header-to-ContentEncoding lookup, read by both nested classes.
        /// </summary>
        private ContentNegotiationContextFactory _contentNegotiation;
        /// <summary>
        /// Upper bound passed to BufferHelper.GetBuffered when a compressed buffered request is
        /// decompressed into a new buffer.
        /// </summary>
        private long _maxReceivedMessageSize;
        
        /// <summary>
        /// The negotiation context and both settings must be assigned before HttpMessageEncoder is
        /// constructed, because its constructor copies _forceStreamedCompression and the
        /// compression mode from this factory.
        /// </summary>
        public SmartHttpMessageEncoderFactory (MessageEncodingBindingElementCollection bindingElements, SmartHttpMessageEncodingBindingElement parent) :
            base(bindingElements, parent.MessageVersion) {
            _contentNegotiation = new ContentNegotiationContextFactory(bindingElements, parent);
            _forceStreamedCompression = parent._forceStreamedCompression;
            _maxReceivedMessageSize = parent._maxReceivedMessageSize;
            _messageEncoder = new HttpMessageEncoder(this);
        }


        public override MessageEncoder Encoder {
            get {
                return _messageEncoder;
            }
        }

        #region ICompressionSelector Members

        /// <summary>
        /// Delegates to the negotiation context; callers in this file treat a null result as no
        /// matching scheme.
        /// </summary>
        ContentEncoding ICompressionSelector.SelectCompression(string acceptEncodingHeader) {
            return _contentNegotiation.LookupCompression(acceptEncodingHeader);
        }

        /// <summary>
        /// Stored on the shared negotiation context rather than on this factory, so reads and
        /// writes go to the same object the messages use.
        /// </summary>
        ContentEncoding ICompressionSelector.DefaultCompression {
            get {
                return _contentNegotiation._defaultCompression;
            }
            set {
                _contentNegotiation._defaultCompression = value;
            }
        }

        #endregion

        /// <summary>
        /// Encodes messages using the HttpMessageEncoding object over top of the TextMessageEncoding.
        /// </summary>
        internal sealed class HttpMessageEncoder : SmartMessageEncoder {
            /// <summary>
            /// Back reference used to reach the negotiation context and to hand the factory to each
            /// HttpMessage it creates.
            /// </summary>
            private SmartHttpMessageEncoderFactory _factory;
            private SmartCompressionMode _compressionMode;
            private bool _forceStreamedCompression;

            public HttpMessageEncoder(SmartHttpMessageEncoderFactory factory) :
                base(factory) {
                _factory = factory;
                _forceStreamedCompression = factory._forceStreamedCompression;
                _compressionMode = factory._contentNegotiation._compressionMode;
            }

            #region Reading messages


            /// <summary>
            /// Wraps the received segment in a reader stream and returns a lazy HttpMessage without
            /// parsing anything. The inner encoder comes from the Content-Type, falling back to the
            /// default encoder when no encoder matches.
            /// </summary>
            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType) {
                BufferedMessageReaderStream bufferedStream = new BufferedMessageReaderStream();
                bufferedStream.Init(buffer, bufferManager);
                MessageEncoder messageEncoder = ContentTypeToEncoder(contentType);
                if (messageEncoder == null) messageEncoder = base.DefaultEncoder;
                Message message;
                // With forced streamed compression the buffer manager and original segment are
                // passed on, so DeserializeMessage uses the buffered ReadMessage overload;
                // otherwise the message reads through the stream overload with int.MaxValue as its
                // header limit.
                if (_forceStreamedCompression) message = new HttpMessage(bufferedStream, int.MaxValue, messageEncoder, _factory, contentType, bufferManager, buffer);
                else message = new HttpMessage(bufferedStream, int.MaxValue, messageEncoder, _factory, contentType);
                message.Properties.Encoder = messageEncoder; // The message will use its encoder when reading.
                return message;
            }

            /// <summary>
            /// Same encoder selection as the buffered overload, but the header limit comes from the
            /// caller and the message always deserializes through the stream overload.
            /// </summary>
            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType) {
                MessageEncoder messageEncoder = ContentTypeToEncoder(contentType);
                if (messageEncoder == null) messageEncoder = base.DefaultEncoder;
                Message message = new HttpMessage(stream, maxSizeOfHeaders, messageEncoder, _factory, contentType);
                message.Properties.Encoder = messageEncoder; // The message will use its encoder when reading.
                return message;
            }

            #endregion

            #region Writing messages

            /// <summary>
            /// Compression is chosen first, then EnsureEncoder may replace
            /// message.Properties.Encoder with the encoder for the negotiated response content type
            /// before any base write runs.
            /// </summary>
            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset) {
                ContentNegotiationContextProperty cnc = ContentNegotiationContextProperty.ExtractFromMessage(message);
                ContentEncoding contentEncoding = GetWriteCompression(message, cnc);
                EnsureEncoder(message, cnc);
                // Without a negotiated compression the base encoder writes straight into a pooled
                // buffer.
                if (contentEncoding == null) return base.WriteMessage(message, maxMessageSize, bufferManager, messageOffset); else {
                    BufferedMessageWriterStream bufferedStream = new BufferedMessageWriterStream();
                    bufferedStream.Init(bufferManager, maxMessageSize, 1024, messageOffset);
                    try {
                        Stream encodingStream = contentEncoding.CreateEncodingStream(bufferedStream, true);
                        // The streamed path feeds the inner encoder's output directly into the
                        // compressor. The buffered path first encodes into a separate pooled
                        // buffer, copies those bytes into the compressor, then returns that
                        // intermediate buffer to the manager.
                        if (_forceStreamedCompression) {
                            base.WriteMessage(message, encodingStream);
                        }
                        else {
                            ArraySegment<byte> buffered = base.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
                            encodingStream.Write(buffered.Array, buffered.Offset, buffered.Count);
                            bufferManager.ReturnBuffer(buffered.Array);
                        }
                        // Flushing and closing the compressor pushes its remaining bytes into
                        // bufferedStream before GetBuffer reads them.
                        encodingStream.Flush();
                        encodingStream.Close();
                        return bufferedStream.GetBuffer();
                    }
                    finally {
                        // Runs after GetBuffer on success and also when encoding or compression
                        // throws.
                        bufferedStream.Clear();
                    }
                }
            }


            /// <summary>
            /// Stream variant of the same logic: when compression applies, the compressor wraps the
            /// caller's stream, and flush and close finish the compressed output.
            /// </summary>
            public override void WriteMessage(Message message, System.IO.Stream stream) {
                ContentNegotiationContextProperty cnc = ContentNegotiationContextProperty.ExtractFromMessage(message);
                ContentEncoding contentEncoding = GetWriteCompression(message, cnc);
                EnsureEncoder(message, cnc);
                if (contentEncoding == null) {
                    base.WriteMessage(message, stream);
                }
                else {
                    Stream encodingStream = contentEncoding.CreateEncodingStream(stream, true);
                    base.WriteMessage(message, encodingStream);
                    encodingStream.Flush();
                    encodingStream.Close();
                }
            }

            /// <summary>
            /// Returns the recorded compression only when one exists and the mode is not Selective.
            /// For example, a property with a recorded scheme but mode Selective yields null, so
            /// the response is written uncompressed.
            /// </summary>
            internal ContentEncoding GetWriteCompression(Message message, ContentNegotiationContextProperty properties) {
                if (properties != null && properties._compression != null) {
                    if (properties._compressionMode == SmartCompressionMode.Selective) return null;
                    return properties._compression;
                }
                else
                    return null;
            }

            /// <summary>
            /// Fills in an encoder only when the property has none yet but does have a selected
            /// response content type. The result is cached in the property, so later writes skip
            /// the lookup.
            /// </summary>
            internal void EnsureEncoder(Message message, ContentNegotiationContextProperty properties) {
                if (properties != null && properties._messageEncoder == null && !string.IsNullOrEmpty(properties._selectedResponseContentType)) {
                    message.Properties.Encoder = properties._messageEncoder = ContentTypeToEncoder(properties._selectedResponseContentType);
                }
            }

            #endregion
        }

        /// <summary>
        /// A message implementation that delays parsing the Http media type encoded headers until necessary.
        /// </summary>
        internal sealed class HttpMessage : Message {
            /// <summary>
            /// Null until EnsureInnerMessage parses; OnClose uses this to decide whether to close
            /// the parsed message or only the raw stream.
            /// </summary>
            private Message _innerMessage;
            private MessageEncoder _innerEncoder;
            private Stream _innerStream;
            private int _maxHeaderSize;
            private string _contentType;
            private SmartHttpMessageEncoderFactory _factory;
            /// <summary>
            /// Non-null only on the forced-streamed buffered read path; its presence makes
            /// DeserializeMessage use the buffered ReadMessage overload.
            /// </summary>
            private BufferManager _bufferManager;
            private ArraySegment<byte> _bufferedMessage;
            /// <summary>
            /// Own property bag, returned by Properties without parsing, so the channel can attach
            /// HTTP request or response properties that EnsureInnerMessage later reads.
            /// </summary>
            private MessageProperties _messageProperties = new MessageProperties();
            /// <summary>
            /// Guards the lazy parse so concurrent first accesses parse only once.
            /// </summary>
            object _lock = new object();

            /// <summary>
            /// Leaves every field unset; Init must run before any member that parses.
            /// </summary>
            public HttpMessage() {
            }

            public HttpMessage(Stream innerStream, int maxHeaderSize, MessageEncoder innerEncoder, 
                SmartHttpMessageEncoderFactory factory, string contentType) :
                this(innerStream, maxHeaderSize, innerEncoder, factory, contentType, null, new ArraySegment<byte>()) {
            }

            public HttpMessage (Stream innerStream, int maxHeaderSize, MessageEncoder innerEncoder,
                SmartHttpMessageEncoderFactory factory, string contentType, BufferManager bufferManager, ArraySegment<byte> bufferedMessage)  {
                Init(innerStream, maxHeaderSize, innerEncoder, factory, contentType, bufferManager, bufferedMessage);
            }

            /// <summary>
            /// Together with Clear, lets an instance be reset and reused; Init does not touch the
            /// property bag.
            /// </summary>
            public void Init(Stream innerStream, int maxHeaderSize, MessageEncoder innerEncoder,
                SmartHttpMessageEncoderFactory factory, string contentType, BufferManager bufferManager, ArraySegment<byte> bufferedMessage) {

                _innerStream = innerStream;
                _innerMessage = null;
                _innerEncoder = innerEncoder;
                _maxHeaderSize = maxHeaderSize;
                _contentType = contentType;
                _factory = factory;
                _bufferManager = bufferManager;
                _bufferedMessage = bufferedMessage;
            }

            public void Clear() {
                _innerStream = null;
                _innerMessage = null;
                _innerEncoder = null;
                _maxHeaderSize = 0;
                _contentType = null;
                _bufferManager = null;
                _bufferedMessage = new ArraySegment<byte>();
                _messageProperties.Clear();
                _factory = null;
            }

            /// <summary>
            /// Runs once per message, on the first access to headers, body, version or flags. It
            /// builds the negotiation context from the HTTP headers, swaps in a decoding stream
            /// when needed, deserializes, and then merges the inner message's properties into this
            /// message's bag.
            /// </summary>
            private void EnsureInnerMessage() {
                lock (_lock) {
                    if (_innerMessage == null) {
                        //Then we need to determine and parse the headers, create an appropriate
                        //inner message.

                        object obj = null;
                        string contentCoding = null;
                        string reqAcceptEncoding = null;
                        string reqAccept = null;
                        Stream messageStream = _innerStream;
                        //Create the content negotiation context property
                        ContentNegotiationContextProperty cnc = new ContentNegotiationContextProperty(_factory._contentNegotiation);
                        cnc._compressionMode = _factory._contentNegotiation._compressionMode;
                        cnc._encodingMode = _factory._contentNegotiation._encodingMode;

                        // A request property takes precedence. Accept and Accept-Encoding are read
                        // only from requests, so a response contributes only its Content-Encoding.
                        if (_messageProperties.TryGetValue(HttpRequestMessageProperty.Name, out obj)) {
                            HttpRequestMessageProperty requestProperty = obj as HttpRequestMessageProperty;
                            contentCoding = requestProperty.Headers["Content-Encoding"];
                            reqAcceptEncoding = requestProperty.Headers["Accept-Encoding"];
                            reqAccept = requestProperty.Headers["Accept"];
                            cnc._acceptEncoding = reqAcceptEncoding;
                            cnc._accept = reqAccept;
                        }
                        else if (_messageProperties.TryGetValue(HttpResponseMessageProperty.Name, out obj)) {
                            //Then this is definitely a response and such we cannot do content negotiation...
                            HttpResponseMessageProperty responseProperty = obj as HttpResponseMessageProperty;
                            contentCoding = responseProperty.Headers["Content-Encoding"];
                        }

                        //reader cnc:
                        cnc._messageEncoderSelector = _factory._messageEncoder;
                        // The Accept header picks the response encoder; without it, the encoder
                        // that read this message is reused. When SelectEncoder returns null, no
                        // response content type is recorded and EnsureEncoder later does nothing.
                        if (reqAccept != null) cnc._messageEncoder = _factory._messageEncoder.SelectEncoder(reqAccept);
                        else cnc._messageEncoder = _innerEncoder;
                        //writer cnc:
                        if (cnc._messageEncoder != null) 
                            cnc._selectedResponseContentType = cnc._messageEncoder.ContentType;
                        // Mode None skips both choosing response compression and decompressing, so
                        // a compressed body would reach the inner encoder still encoded.
                        if (_factory._contentNegotiation._compressionMode != SmartCompressionMode.None) {
                            if (reqAcceptEncoding != null) {
                                cnc._compression = _factory._contentNegotiation.LookupCompression(reqAcceptEncoding);
                            }
                            // For example, a request with a recognised Content-Encoding and no
                            // Accept-Encoding is decompressed, and the same scheme is recorded as
                            // the response compression.
                            if (contentCoding != null) {
                                ContentEncoding compressionScheme = _factory._contentNegotiation.LookupCompression(contentCoding);
                                if (compressionScheme != null) {
                                    messageStream = compressionScheme.CreateDecodingStream(_innerStream, false);
                                    cnc._decompression = compressionScheme;
                                    if (cnc._compression == null) cnc._compression = compressionScheme;
                                }
                            }
                        }
                        // Added before deserializing. Afterwards, each non-null inner property
                        // overwrites any entry with the same key, and null values are skipped.
                        _messageProperties["ContentNegotiationContextProperty"] = cnc;

                        _innerMessage = DeserializeMessage(messageStream);
                        if (_innerMessage.Properties != null) {
                            foreach (KeyValuePair<string, object> messageProperty in _innerMessage.Properties)
                                if (messageProperty.Value != null) {
                                    _messageProperties[messageProperty.Key] = messageProperty.Value;
                                }
                        }
                    }
                }
            }

            /// <summary>
            /// On the buffered path, when a decoding stream replaced the raw one, the decompressed
            /// bytes are read into a new pooled buffer capped by the factory's maximum size. The
            /// decoding stream is then closed and that buffer is parsed; otherwise the original
            /// segment is parsed directly.
            /// </summary>
            private Message DeserializeMessage(Stream messageStream) {
                if (_bufferManager != null) { //Then it is a byte buffer we've been given to read from, use the "buffered" ReadMessage
                    if (!object.ReferenceEquals(_innerStream, messageStream)) {
                        ArraySegment<byte> buffered = BufferHelper.GetBuffered(messageStream, _factory._maxReceivedMessageSize, _bufferManager);
                        messageStream.Close();
                        _bufferedMessage = buffered;
                    }
                    return _innerEncoder.ReadMessage(_bufferedMessage, _bufferManager, _contentType);
                }
                else {
                    return _innerEncoder.ReadMessage(messageStream, _maxHeaderSize, _contentType);
                }
            }

            /// <summary>
            /// Every override below, except Properties and OnBodyToString, forces the lazy parse
            /// before delegating to the inner message.
            /// </summary>
            public override MessageHeaders Headers {
                get {
                    EnsureInnerMessage();
                    return _innerMessage.Headers;
                }
            }

            protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer) {
                EnsureInnerMessage();
                _innerMessage.WriteBodyContents(writer);
            }

            public override bool IsEmpty {
                get {
                    EnsureInnerMessage();
                    return _innerMessage.IsEmpty;
                }
            }

            public override bool IsFault {
                get {
                    EnsureInnerMessage();
                    return _innerMessage.IsFault;
                }
            }

            protected override MessageBuffer OnCreateBufferedCopy(int maxBufferSize) {
                EnsureInnerMessage();
                return _innerMessage.CreateBufferedCopy(maxBufferSize);
            }

            protected override string OnGetBodyAttribute(string localName, string ns) {
                EnsureInnerMessage();
                return _innerMessage.GetBodyAttribute(localName, ns);
            }

            protected override void OnWriteMessage(System.Xml.XmlDictionaryWriter writer) {
                EnsureInnerMessage();
                _innerMessage.WriteMessage(writer);
            }

            protected override void OnWriteStartBody(System.Xml.XmlDictionaryWriter writer) {
                EnsureInnerMessage();
                _innerMessage.WriteStartBody(writer);
            }

            protected override void OnWriteStartEnvelope(System.Xml.XmlDictionaryWriter writer) {
                EnsureInnerMessage();
                _innerMessage.WriteStartEnvelope(writer);
            }

            /// <summary>
            /// Does not parse, so properties can be set and read before the body is touched.
            /// </summary>
            public override MessageProperties Properties {
                get {
                    return _messageProperties;
                }
            }

            public override MessageVersion Version {
                get {
                    EnsureInnerMessage();
                    return _innerMessage.Version;
                }
            }

            protected override void OnBodyToString(System.Xml.XmlDictionaryWriter writer) {
                base.OnBodyToString(writer);
            }

            protected override XmlDictionaryReader OnGetReaderAtBodyContents() {
                EnsureInnerMessage();
                if (_innerMessage == null) throw new InvalidOperationException();
                return _innerMessage.GetReaderAtBodyContents();
            }

            /// <summary>
            /// Closes the parsed message if one exists, otherwise the unread stream. Clear then
            /// drops every reference and empties the property bag.
            /// </summary>
            protected override void OnClose() {
                if (_innerMessage != null) _innerMessage.Close();
                else if (_innerStream != null) _innerStream.Close();
                base.OnClose();
                Clear();
            }

        }
    }
}
