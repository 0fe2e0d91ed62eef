/*
 * Wraps an inner channel factory so that request channels negotiate compression and message
 * encoding over HTTP. The constructor reads the mode, header and default-compression settings once
 * from the binding element, and each SmartEncodingRequestChannel copies them when it is created.
 * Every request runs through PrepareMessage, then the inner channel, then InspectResponse.
 * Compression or an encoder learned from one response is kept on that channel and used by its next
 * PrepareMessage. Opening and property queries go straight to the inner factory.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    sealed class SmartHttpChannelFactory<TChannel> : ChannelFactoryBase<TChannel>
    {

        IChannelFactory<TChannel> _innerChannelFactory;
        SmartCompressionMode _compressionMode;
        SmartMessageEncodingMode _messageEncodingMode;
        string _acceptHeader;
        string _acceptEncodingHeader;
        ContentEncoding _defaultCompression;

        public SmartHttpChannelFactory(IChannelFactory<TChannel> innerChannelFactory, SmartHttpMessageEncodingBindingElement settings)
        {
            _innerChannelFactory = innerChannelFactory;
            _compressionMode = settings.CompressionMode;
            _messageEncodingMode = settings.MessageEncodingMode;
            _acceptEncodingHeader = settings.GetAcceptEncodingHeader();
            _acceptHeader = settings.GetAcceptHeader();

            // Built from the binding element's algorithm list, level and zlib flag; channels use
            // it only in Optimistic mode.
            _defaultCompression = ContentNegotiationContextFactory.GetContentEncoding(settings._compressionAlgorithms, settings._compressionLevel, settings.ZlibFormat);
        }

        /// <summary>
        /// Only IRequestChannel gets wrapped. The double cast through object is valid because
        /// TChannel has just been checked to be IRequestChannel. Any other channel shape comes from
        /// the inner factory with no wrapping.
        /// </summary>
        protected override TChannel OnCreateChannel(EndpointAddress address, Uri via)
        {
             if (typeof(TChannel) == typeof(IRequestChannel))
            {
                IRequestChannel innerChannel = _innerChannelFactory.CreateChannel(address, via) as IRequestChannel;
                return ((TChannel)(object)new SmartEncodingRequestChannel((SmartHttpChannelFactory<IRequestChannel>)(object)this, innerChannel));
            } else
             {
                 return (TChannel)(object)_innerChannelFactory.CreateChannel(address);
             }

        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return _innerChannelFactory.BeginOpen(timeout, callback, state);
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
            _innerChannelFactory.EndOpen(result);
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            _innerChannelFactory.Open(timeout);
        }

        /// <summary>
        /// This layer adds no properties of its own; every query is answered by the inner factory.
        /// </summary>
        public override T GetProperty<T>()
        {
            return _innerChannelFactory.GetProperty<T>();
        }

      

        /// <summary>
        /// Holds negotiation state for one channel. _compression and _messageEncoder change as
        /// responses arrive, so requests on the same channel see what earlier replies taught.
        /// </summary>
        internal sealed class SmartEncodingRequestChannel : ChannelBase, IRequestChannel
        {
           IRequestChannel _innerChannel;
            SmartCompressionMode _compressionMode;
            SmartMessageEncodingMode _messageEncodingMode;
            string _acceptHeader;
            string _acceptEncodingHeader;
            /// <summary>
            /// Compression applied to outgoing requests. It is null unless the mode is Optimistic,
            /// or until an Adaptive-mode response supplies one.
            /// </summary>
            ContentEncoding _compression = null;
            /// <summary>
            /// Stays null until a response in Adaptive encoding mode supplies an encoder.
            /// </summary>
            MessageEncoder _messageEncoder = null;

            public SmartEncodingRequestChannel(SmartHttpChannelFactory<IRequestChannel> factory, IRequestChannel innerChannel)
                : base(factory)
            {
                _innerChannel = innerChannel;
                _compressionMode = factory._compressionMode;
                _messageEncodingMode = factory._messageEncodingMode;
                _acceptHeader = factory._acceptHeader;
                _acceptEncodingHeader = factory._acceptEncodingHeader;
                // Only Optimistic mode compresses from the very first request; the other modes
                // start with no request compression.
                if (_compressionMode == SmartCompressionMode.Optimistic)
                   _compression = factory._defaultCompression;

            }

            /// <summary>
            /// Makes sure the message has an HTTP request property, reconciles the encoder and
            /// compression choice, and then writes the negotiation headers.
            /// </summary>
            public void PrepareMessage(Message message)
            {
                object httpRequestMessageProperty = null;

                HttpRequestMessageProperty londonResponse;

                // An existing HTTP property is reused so that headers the caller already set are
                // kept; a new one is attached only when none exists.
                if (message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out httpRequestMessageProperty))
                {
                    londonResponse = httpRequestMessageProperty as HttpRequestMessageProperty;
                } else
                {
                    londonResponse = new HttpRequestMessageProperty();
                    message.Properties[HttpRequestMessageProperty.Name] = londonResponse;
                }

                var compressionMode = _compressionMode;
                var encoder = message.Properties.Encoder;

                var compression = _compression;
      


                var cn  = ContentNegotiationContextProperty.ExtractFromMessage(message);

                // When the message already carries a negotiation property, its values win over the
                // channel's. Any value it lacks is filled in from the message or the channel, so
                // later stages see one consistent choice. Example: if the property holds
                // compression A and the channel holds B, A is used and written to
                // Content-Encoding. If the property holds none, B is stored into it.
                if (cn != null)
                {
                    // When the message has no encoder, the property's encoder is used, otherwise
                    // the channel's learned one (possibly null). Whichever is chosen is set on the
                    // message.
                    if (encoder == null)
                    {
                        if (cn._messageEncoder != null) encoder = cn._messageEncoder;
                        else encoder = _messageEncoder;
                        message.Properties.Encoder = encoder;
                    }
                    else cn._messageEncoder = encoder;
                    if (cn._compression != null) compression = cn._compression;
                    else cn._compression = compression;
  
                } else
                {
                    // Without a property, a new one is always attached. It carries the channel's
                    // compression, when there is any, and the chosen encoder, so the rest of the
                    // pipeline can find both.
                    if (compression != null)
                    {
                        cn = new ContentNegotiationContextProperty(null);
                        cn._compression = compression;
                    }
                    if (encoder == null) encoder = _messageEncoder;
                    if (cn == null) cn = new ContentNegotiationContextProperty(null);
                    cn._messageEncoder = encoder;
     
                    message.Properties.Encoder = encoder;
                    message.Properties["ContentNegotiationContextProperty"] = cn;
   
                }


                // Every mode except None advertises the configured encodings, both in the standard
                // header and in a custom copy.
                if (compressionMode != SmartCompressionMode.None)
                {
                    londonResponse.Headers["Accept-Encoding"] = _acceptEncodingHeader;
                    londonResponse.Headers["nx-accept-encoding"] = _acceptEncodingHeader;
                }
					
                // Accept is always written. Content-Type is overwritten only when an encoder is
                // known.
                londonResponse.Headers["Accept"] = _acceptHeader;

                if (null != compression)
                    londonResponse.Headers["Content-Encoding"] = compression.MediaType;

                if (null != encoder)
                   londonResponse.Headers["Content-Type"] = encoder.ContentType;

            }
            /// <summary>
            /// A null response passes through as null. In Adaptive compression mode, the
            /// decompression the response used becomes the channel's request compression. Failing
            /// that, while the channel has none yet, one is chosen from the Nx-Content-Encoding
            /// response header. In Adaptive encoding mode the response's encoder is remembered.
            /// Both choices persist for later requests on this channel.
            /// </summary>
            public Message InspectResponse(Message message)
            {
                ContentNegotiationContextProperty cn = null;
                if (message == null) return null;
                cn = ContentNegotiationContextProperty.ExtractFromMessage(message);
                if (_compressionMode == SmartCompressionMode.Adaptive)
                {
                    cn = ContentNegotiationContextProperty.ExtractFromMessage(message);
                    if (cn != null)
                    {
                        if (cn._decompression != null)
                        {
                            _compression = cn._decompression;
                        }
                    }
                    object httpResponseMessageProperty;
                    // The header fallback runs only while no compression is known and a
                    // negotiation property exists, because SelectContentEncoding is called on that
                    // property.
                    if (_compression == null && cn != null && message.Properties.TryGetValue(HttpResponseMessageProperty.Name, out httpResponseMessageProperty))
                    {
                        var hr = httpResponseMessageProperty as HttpResponseMessageProperty;
                        var decompression = hr.Headers["Nx-Content-Encoding"];
                        if (!String.IsNullOrEmpty(decompression))
                        {
                            _compression = cn.SelectContentEncoding(decompression);
                        }
                    }
                }


                // Encoder adaptation is independent of the compression mode, but it needs a
                // negotiation property on the response.
                if(_messageEncodingMode == SmartMessageEncodingMode.Adaptive && cn != null)
                {
                    if(cn._messageEncoder != null)
                    {
                        _messageEncoder = cn._messageEncoder;
                    }
                }

                return message;
            }

            /// <summary>
            /// The async paths prepare the message before handing it off; the response is inspected
            /// in EndRequest.
            /// </summary>
            IAsyncResult IRequestChannel.BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
            {
               PrepareMessage(message);
                return _innerChannel.BeginRequest(message, timeout, callback, state);
            }

            IAsyncResult IRequestChannel.BeginRequest(Message message, AsyncCallback callback, object state)
            {
               PrepareMessage(message);
                return _innerChannel.BeginRequest(message, callback, state);
            }

            Message IRequestChannel.EndRequest(IAsyncResult result)
            {
                return InspectResponse(_innerChannel.EndRequest(result));

            }

            EndpointAddress IRequestChannel.RemoteAddress {
                get { return _innerChannel.RemoteAddress; }
            }

            /// <summary>
            /// The synchronous paths prepare, send and inspect in one call.
            /// </summary>
            Message IRequestChannel.Request(Message message, TimeSpan timeout)
            {
               PrepareMessage(message);
               return InspectResponse(_innerChannel.Request(message, timeout));
                
            }

            Message IRequestChannel.Request(Message message)
            {
               PrepareMessage(message);
               return InspectResponse(_innerChannel.Request(message));
                
            }

            Uri IRequestChannel.Via {
                get { return _innerChannel.Via; }
            }


            public override T GetProperty<T>()
            {
                return _innerChannel.GetProperty<T>();
            }

           
           

            /// <summary>
            /// Every lifecycle step is forwarded to the inner channel, which owns the transport.
            /// </summary>
            protected override void OnAbort()
            {
               _innerChannel.Abort();
            }

            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
            {
                return _innerChannel.BeginClose(timeout, callback, state);
            }

            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
            {
                return _innerChannel.BeginOpen(timeout, callback, state);
            }

            protected override void OnClose(TimeSpan timeout)
            {
                _innerChannel.Close(timeout);
            }

            protected override void OnEndClose(IAsyncResult result)
            {
               _innerChannel.EndClose(result);
            }

            protected override void OnEndOpen(IAsyncResult result)
            {
                _innerChannel.EndOpen(result);
            }

            protected override void OnOpen(TimeSpan timeout)
            {
                _innerChannel.Open(timeout);
            }
        }


    }
}
