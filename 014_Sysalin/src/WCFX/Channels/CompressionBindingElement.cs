using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Message compression: wraps the binding's message encoder so that an encoded message of at
    /// least CompressionThreshold bytes is compressed with CompressionMethod. The first byte of the
    /// encoded message says how the rest is stored (0: as the inner encoder wrote it, else the
    /// compression method + 1), so a receiver decodes both.
    /// </summary>
    public class CompressionBindingElement : MessageEncodingBindingElement, IPluggableBindingElement
    {
        private MessageEncodingBindingElement _innerBindingElement;

        public CompressionBindingElement()
        {
            CompressionMethod = CompressionMethod.GZip;
            CompressionLevel = 3;
            CompressionThreshold = 0;
        }

        protected CompressionBindingElement(CompressionBindingElement source)
        {
            CompressionMethod = source.CompressionMethod;
            CompressionLevel = source.CompressionLevel;
            CompressionThreshold = source.CompressionThreshold;
            _innerBindingElement = source._innerBindingElement;
        }

        public CompressionMethod CompressionMethod { get; set; }

        public int CompressionLevel { get; set; }

        /// <summary>
        /// Encoded messages smaller than this are sent uncompressed.
        /// </summary>
        public int CompressionThreshold { get; set; }

        public override MessageVersion MessageVersion
        {
            get { return _innerBindingElement != null ? _innerBindingElement.MessageVersion : MessageVersion.Default; }
            set { if (_innerBindingElement != null) _innerBindingElement.MessageVersion = value; }
        }

        public override BindingElement Clone()
        {
            return new CompressionBindingElement(this);
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            MessageEncodingBindingElement inner = _innerBindingElement ?? new TextMessageEncodingBindingElement();
            return new CompressionMessageEncoderFactory(this, inner.CreateMessageEncoderFactory());
        }

        /// <summary>
        /// Takes the next message encoding element of the binding as the inner encoding (text where
        /// there is none) and stands in its place.
        /// </summary>
        private void TakeInnerEncoding(BindingContext context)
        {
            MessageEncodingBindingElement inner = context.RemainingBindingElements.Find<MessageEncodingBindingElement>();
            if (inner != null) context.RemainingBindingElements.Remove(inner);
            if (_innerBindingElement == null) _innerBindingElement = inner ?? new TextMessageEncodingBindingElement();
            context.BindingParameters.Remove<MessageEncodingBindingElement>();
            context.BindingParameters.Add(this);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            TakeInnerEncoding(context);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            TakeInnerEncoding(context);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        public override T GetProperty<T>(BindingContext context)
        {
            if (_innerBindingElement != null)
            {
                T property = _innerBindingElement.GetProperty<T>(context);
                if (property != null) return property;
            }
            return context.GetInnerProperty<T>();
        }

        /// <summary>
        /// Puts the element in front of the binding's message encoding, which becomes its inner
        /// encoding.
        /// </summary>
        public CustomBinding PlugIn(Binding binding)
        {
            return new CustomBinding(PlugIn(binding.CreateBindingElements()));
        }

        public BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection)
        {
            MessageEncodingBindingElement encoding = bindingElementCollection.Find<MessageEncodingBindingElement>();
            int index;
            if (encoding != null) index = bindingElementCollection.IndexOf(encoding);
            else
            {
                TransportBindingElement transport = bindingElementCollection.Find<TransportBindingElement>();
                index = transport != null ? bindingElementCollection.IndexOf(transport) : bindingElementCollection.Count;
            }
            bindingElementCollection.Insert(index, this);
            return bindingElementCollection;
        }

        internal static ContentEncoding GetContentEncoding(CompressionMethod method, int compressionLevel)
        {
            switch (method)
            {
                case CompressionMethod.Deflate: return new DeflateCompressionFactory(compressionLevel);
                case CompressionMethod.Lzma: return new LzmaCompressionFactory(compressionLevel);
                case CompressionMethod.BZip2: return new BZip2CompressionFactory(compressionLevel);
                case CompressionMethod.Lzf: return new LzfCompressionFactory();
                case CompressionMethod.Lzf3: return new Lzf3CompressionFactory();
                case CompressionMethod.Lzf4: return new Lzf4CompressionFactory();
                case CompressionMethod.GZip:
                default: return new GzipCompressionFactory(compressionLevel);
            }
        }

        private sealed class CompressionMessageEncoderFactory : MessageEncoderFactory
        {
            private readonly CompressionMessageEncoder _encoder;
            private readonly MessageEncoderFactory _inner;
            private readonly CompressionBindingElement _settings;

            public CompressionMessageEncoderFactory(CompressionBindingElement settings, MessageEncoderFactory inner)
            {
                _settings = settings;
                _inner = inner;
                _encoder = new CompressionMessageEncoder(settings, inner.Encoder);
            }

            public override MessageEncoder Encoder { get { return _encoder; } }

            public override MessageVersion MessageVersion { get { return _inner.MessageVersion; } }

            public override MessageEncoder CreateSessionEncoder()
            {
                return new CompressionMessageEncoder(_settings, _inner.CreateSessionEncoder());
            }
        }

        private sealed class CompressionMessageEncoder : MessageEncoder
        {
            private readonly MessageEncoder _inner;
            private readonly CompressionMethod _method;
            private readonly int _level;
            private readonly int _threshold;

            public CompressionMessageEncoder(CompressionBindingElement settings, MessageEncoder inner)
            {
                _inner = inner;
                _method = settings.CompressionMethod;
                _level = settings.CompressionLevel;
                _threshold = settings.CompressionThreshold;
            }

            public override string ContentType { get { return _inner.ContentType; } }

            public override string MediaType { get { return _inner.MediaType; } }

            public override MessageVersion MessageVersion { get { return _inner.MessageVersion; } }

            public override bool IsContentTypeSupported(string contentType)
            {
                return _inner.IsContentTypeSupported(contentType);
            }

            public override T GetProperty<T>()
            {
                return _inner.GetProperty<T>();
            }

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                byte flag = buffer.Array[buffer.Offset];
                if (flag == 0)
                {
                    byte[] plain = bufferManager.TakeBuffer(buffer.Count - 1);
                    Buffer.BlockCopy(buffer.Array, buffer.Offset + 1, plain, 0, buffer.Count - 1);
                    bufferManager.ReturnBuffer(buffer.Array);
                    return _inner.ReadMessage(new ArraySegment<byte>(plain, 0, buffer.Count - 1), bufferManager, contentType);
                }

                MemoryStream decoded = new MemoryStream();
                using (Stream input = GetContentEncoding((CompressionMethod)(flag - 1), _level).CreateDecodingStream(new MemoryStream(buffer.Array, buffer.Offset + 1, buffer.Count - 1), false))
                {
                    input.CopyTo(decoded);
                }
                bufferManager.ReturnBuffer(buffer.Array);

                int length = (int)decoded.Length;
                byte[] bytes = bufferManager.TakeBuffer(length);
                Buffer.BlockCopy(decoded.GetBuffer(), 0, bytes, 0, length);
                return _inner.ReadMessage(new ArraySegment<byte>(bytes, 0, length), bufferManager, contentType);
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                int flag = stream.ReadByte();
                if (flag < 0) throw new ProtocolException("The compressed message is empty.");
                if (flag == 0) return _inner.ReadMessage(stream, maxSizeOfHeaders, contentType);
                return _inner.ReadMessage(GetContentEncoding((CompressionMethod)(flag - 1), _level).CreateDecodingStream(stream, false), maxSizeOfHeaders, contentType);
            }

            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                ArraySegment<byte> encoded = _inner.WriteMessage(message, maxMessageSize, bufferManager, 0);
                byte[] result;
                int length;

                if (encoded.Count < _threshold)
                {
                    length = encoded.Count + 1;
                    result = bufferManager.TakeBuffer(messageOffset + length);
                    result[messageOffset] = 0;
                    Buffer.BlockCopy(encoded.Array, encoded.Offset, result, messageOffset + 1, encoded.Count);
                }
                else
                {
                    MemoryStream compressed = new MemoryStream();
                    compressed.WriteByte((byte)(_method + 1));
                    using (Stream output = GetContentEncoding(_method, _level).CreateEncodingStream(compressed, true))
                    {
                        output.Write(encoded.Array, encoded.Offset, encoded.Count);
                    }
                    length = (int)compressed.Length;
                    result = bufferManager.TakeBuffer(messageOffset + length);
                    Buffer.BlockCopy(compressed.GetBuffer(), 0, result, messageOffset, length);
                }
                bufferManager.ReturnBuffer(encoded.Array);

                if (length > maxMessageSize)
                    throw new QuotaExceededException(String.Format("The message size {0} exceeds the maximum message size {1}.", length, maxMessageSize));
                return new ArraySegment<byte>(result, messageOffset, length);
            }

            public override void WriteMessage(Message message, Stream stream)
            {
                stream.WriteByte((byte)(_method + 1));
                using (Stream output = GetContentEncoding(_method, _level).CreateEncodingStream(stream, true))
                {
                    _inner.WriteMessage(message, output);
                }
                stream.Flush();
            }
        }
    }
}
