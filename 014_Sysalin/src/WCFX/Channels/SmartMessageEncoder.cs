namespace Sysalin.WCFX.Channels
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel.Channels;
    using System.IO;


    /// <summary>
    /// Represents a smart (dynamic) message encoder that can dynamically send and receive messages.
    /// This enables a service to handle clients that send messages using multiple encoders.
    /// </summary>
    internal class SmartMessageEncoder : MessageEncoder, IMessageEncoderSelector
    {
        #region Privates
        /// <summary>
        /// Contained factories are scanned in list order by both lookups, so earlier factories win
        /// ties.
        /// </summary>
        SmartMessageEncoderFactory _factory;

        /// <summary>
        /// Represents the default message encoder that is used for sending client messages.
        /// </summary>
        MessageEncoder _defaultEncoder;

        /// <summary>
        /// Caches encoder lookups. This is thread safe.
        /// </summary>
        Dictionary<string, MessageEncoder> _encoderLookupCache = new Dictionary<string, MessageEncoder>();

        /// <summary>
        /// Caches accept header lookups. Guarded by the lock on _encoderLookupCache.
        /// </summary>
        Dictionary<string, MessageEncoder> _acceptLookupCache = new Dictionary<string, MessageEncoder>();
        #endregion

        #region Construct
        /// <summary>
        /// Creates the encoder from the factory that holds the contained encoders.
        /// </summary>
        public SmartMessageEncoder(SmartMessageEncoderFactory factory)
        {
            _factory = factory;
            // This copies the factory's default, so later assignments to DefaultEncoder change
            // only this instance.
            _defaultEncoder = factory._defaultEncoder;
        }
        #endregion

        #region The content types supported by the SmartMessageFormatEncoder
        /// <summary>
        /// The content types supported by the SmartMessageFormatEncoder.
        /// </summary>
        public override bool IsContentTypeSupported(string contentType)
        {
            // Only contained encoders count here; unlike ReadMessage, the default encoder is not a
            // fallback, so this can return false.
            MessageEncoder encoder = this.ContentTypeToEncoder(contentType);
            return (encoder != null);
        }

        /// <summary>
        /// ContentType - Gets the content type for the encoder.
        /// </summary>
        public override string ContentType
        {
            get
            {
                // Always reports the default encoder's type, even when a message is written by
                // another encoder taken from its properties.
                return _defaultEncoder.ContentType;
            }
        }

        /// <summary>
        /// MediaType - Gets the media type of the default encoder.
        /// </summary>
        public override string MediaType
        {
            get
            {
                return _defaultEncoder.MediaType;
            }
        }

        /// <summary>
        /// Gets the message version that is used to encode messages.
        /// </summary>
        public override MessageVersion MessageVersion
        {
            get
            {
                return _defaultEncoder.MessageVersion;
            }
        }

        /// <summary>
        /// DefaultEncoder - Gets and sets the default message encoder to be used.
        /// </summary>
        public MessageEncoder DefaultEncoder
        {
            get
            {
                return _defaultEncoder;
            }
            set
            {
                _defaultEncoder = value;
            }
        }
        #endregion

        #region Read/Write a Message
        /// <summary>
        /// Reads a Message from an ArraySegment of byte using a specific buffer manager and a specific content type.
        /// </summary>
        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            MessageEncoder encoder = this.ContentTypeToEncoder(contentType);
            // Unknown content types fall back to the default instead of failing.
            if (encoder == null)
                encoder = this._defaultEncoder;
            Message message = encoder.ReadMessage(buffer, bufferManager, contentType);
            // Recording the encoder that read the message lets a reply be written in the same
            // format.
            message.Properties.Encoder = encoder;
            return message;
        }

        /// <summary>
        /// Reads a message from a stream with a specific content type.
        /// </summary>
        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            MessageEncoder encoder = this.ContentTypeToEncoder(contentType);
            if (encoder == null)
                encoder = this._defaultEncoder;
            Message message = encoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            message.Properties.Encoder = encoder;
            return message;
        }

        /// <summary>
        /// Writes a Message to an ArraySegment of byte starting at a particular offset using a buffer manager.
        /// </summary>
        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            MessageEncoder encoder = message.Properties.Encoder;
            // Messages with no recorded encoder, such as ones created locally, are written with
            // the default.
            if (encoder == null)
                encoder = this._defaultEncoder;
            return encoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
        }

        /// <summary>
        /// Writes a Message to a Stream.
        /// </summary>
        public override void WriteMessage(Message message, Stream stream)
        {
            MessageEncoder encoder = message.Properties.Encoder;
            if (encoder == null)
                encoder = this._defaultEncoder;
            encoder.WriteMessage(message, stream);
        }
        #endregion

        #region Select Format with contentType
        /// <summary>
        /// Selects an appropriate encoder based on the accept header.
        /// This allows switching to different encoders based on client capabilities.
        /// </summary>
        public MessageEncoder SelectEncoder(string accept)
        {
            // One lock guards the caches for both lookups because Dictionary does not support
            // concurrent writes.
            lock (_encoderLookupCache)
            {
                MessageEncoder encoder;
                // Keys are the raw header strings, so "a, b" and "a,b" are cached as separate
                // entries.
                if (_acceptLookupCache.TryGetValue(accept, out encoder))
                    return encoder;

                // For example, "application/json, text/xml" gives two items, tried after trimming.
                // Factories form the outer loop, so the first factory accepting any item wins, not
                // the client's first item.
                string[] acceptITems = accept.Split(new char[] { ',' });
                foreach (MessageEncoderFactory factory in _factory._containedFactories)
                {
                    for (int i = 0; i < acceptITems.Length; i++)
                    {
                        string str = acceptITems[i].Trim();
                        if (factory.Encoder.ContentType == str)
                        {
                            encoder = factory.Encoder;
                            _acceptLookupCache[accept] = encoder;
                            return encoder;
                        }

                        // A looser match on the same item is tried before moving on to the next
                        // accept item.
                        if (factory.Encoder.IsContentTypeSupported(str))
                        {
                            encoder = factory.Encoder;
                            _acceptLookupCache[accept] = encoder;
                            return encoder;
                        }
                    }
                }
                // A miss is not cached, so the same header is scanned again on every call.
                return null;
            }
        }

        #region Determin which Message Encoder will used.
        /// <summary>
        /// Finds the contained encoder for a content type, preferring an exact content type match,
        /// and caches the result.
        /// </summary>
        public MessageEncoder ContentTypeToEncoder(string contentType)
        {
            MessageEncoder encoder = null;
            lock (_encoderLookupCache)
            {
                // This shares the lock with SelectEncoder. A null content type throws here from
                // the dictionary lookup.
                if (_encoderLookupCache.TryGetValue(contentType, out encoder))
                    return encoder;

                // This first pass takes exact equality across all factories, so an exact match in
                // a later factory beats a loose match in an earlier one.
                for (int i = 0; i < _factory._containedFactories.Count; i++)
                {
                    encoder = _factory._containedFactories[i].Encoder;
                    if (encoder.ContentType == contentType)
                    {
                        _encoderLookupCache[contentType] = encoder;
                        return encoder;
                    }
                }
                // This second pass accepts types that an encoder reports as supported without
                // being equal to its own.
                for (int i = 0; i < _factory._containedFactories.Count; i++)
                {
                    encoder = _factory._containedFactories[i].Encoder;
                    if (encoder.IsContentTypeSupported(contentType))
                    {
                        _encoderLookupCache[contentType] = encoder;
                        return encoder;
                    }
                }

                // Not cached; callers such as ReadMessage then fall back to the default.
                return null;
            }
        }
        #endregion
        #endregion
    }
}
