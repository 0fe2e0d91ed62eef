/*
 * Inserts buffering between a binding's message encoder and the transport stream. When the channel
 * stack is built or probed, this element swaps the first remaining message encoding binding
 * element for a surrogate that wraps it. The surrogate puts itself into the binding parameters for
 * the transport to pick up, and its encoder factory hands out encoders that forward everything to
 * the wrapped encoder, except that stream reads go through a 64000-byte BufferedInputStream and
 * stream writes through a BufferedOutputStream that is force-flushed afterwards. The PlugIn
 * overloads place this element at the front of a binding's elements so that it runs before the
 * encoding element during the build.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels {
    public class StreamEnhancerBindingElement :
                        BindingElement, IPluggableBindingElement {

        int _chunkSize = 65535;

        public StreamEnhancerBindingElement() {
        }

        protected StreamEnhancerBindingElement( StreamEnhancerBindingElement source ) {
            _chunkSize = source._chunkSize;
        }

        /// <summary>
        /// Every Build and CanBuild call runs this, so the surrogate check stops a second call from
        /// wrapping the surrogate again. The swap keeps the same index, so the order of the
        /// remaining elements is unchanged. If no encoding element remains, nothing is replaced.
        /// </summary>
        internal void PlugMessageEncodingSurrogate( BindingContext context ) {
            MessageEncodingBindingElement mbe = context.RemainingBindingElements.Find<MessageEncodingBindingElement>();
            if( mbe != null && !(mbe is SurrogateMessageEncodingBindingElement) ) {
                int indx = context.RemainingBindingElements.IndexOf( mbe );
                context.RemainingBindingElements.RemoveAt( indx );
                context.RemainingBindingElements.Insert( indx, new SurrogateMessageEncodingBindingElement( this, mbe ) );
            }
        }

        /// <summary>
        /// The element is put first only when the binding has a message encoding element; otherwise
        /// the returned CustomBinding holds the binding's own elements without it.
        /// </summary>
        public CustomBinding PlugIn( Binding targetBinding ) {
            BindingElementCollection bindingElements = targetBinding.CreateBindingElements();
            MessageEncodingBindingElement mbe = bindingElements.Find<MessageEncodingBindingElement>();
            if( mbe != null ) {
                int indx = bindingElements.IndexOf( mbe );
                bindingElements.Insert( 0, this );
            }
            return new CustomBinding( bindingElements );
        }

        /// <summary>
        /// Insert at 0 and Add give the same result on an empty collection; either way this element
        /// ends up first.
        /// </summary>
        public BindingElementCollection PlugIn( BindingElementCollection bindingElementCollection ) {
            if( bindingElementCollection.Count > 0 )
                bindingElementCollection.Insert( 0, this );
            else
                bindingElementCollection.Add( this );
            return bindingElementCollection;
        }

        /// <summary>
        /// The swap must come before the inner build so that the elements below see the surrogate,
        /// not the original encoder element.
        /// </summary>
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>( BindingContext context ) {
            PlugMessageEncodingSurrogate( context );
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>( BindingContext context ) {
            PlugMessageEncodingSurrogate( context );
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>( BindingContext context ) {
            PlugMessageEncodingSurrogate( context );
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>( BindingContext context ) {
            PlugMessageEncodingSurrogate( context );
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        public override BindingElement Clone() {
            return new StreamEnhancerBindingElement( this );
        }

        /// <summary>
        /// This element adds no properties of its own; every query goes to the elements below it.
        /// </summary>
        public override T GetProperty<T>( BindingContext context ) {
            return context.GetInnerProperty<T>();
        }

        /// <summary>
        /// Stands in for the original encoding element. It forwards MessageVersion and CanBuild to
        /// the wrapped element and supplies a wrapping encoder factory.
        /// </summary>
        internal sealed class SurrogateMessageEncodingBindingElement :
                                MessageEncodingBindingElement {

            internal MessageEncodingBindingElement _innerMessageEncodingBindingElement;

            public SurrogateMessageEncodingBindingElement( StreamEnhancerBindingElement compressionBindingElement, MessageEncodingBindingElement innerMessageEncodingBindingElement ) {
                _innerMessageEncodingBindingElement = innerMessageEncodingBindingElement;
            }

            internal SurrogateMessageEncodingBindingElement( SurrogateMessageEncodingBindingElement source ) {
                _innerMessageEncodingBindingElement = source._innerMessageEncodingBindingElement;
            }

            /// <summary>
            /// Adding itself to BindingParameters lets a transport find a
            /// MessageEncodingBindingElement there; WebSocketRequestChannelFactory, for example,
            /// removes it from the parameters and builds its encoders from it.
            /// </summary>
            public override bool CanBuildChannelFactory<TChannel>( BindingContext context ) {
                context.BindingParameters.Add( this );
                return _innerMessageEncodingBindingElement.CanBuildChannelFactory<TChannel>( context );
            }

            public override bool CanBuildChannelListener<TChannel>( BindingContext context ) {
                context.BindingParameters.Add( this );
                return _innerMessageEncodingBindingElement.CanBuildChannelListener<TChannel>( context );
            }

            /// <summary>
            /// The wrapped element's own build method is not called here; after the surrogate is
            /// registered in the parameters, the rest of the chain is built directly.
            /// </summary>
            public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>( BindingContext context ) {
                context.BindingParameters.Add( this );
                return context.BuildInnerChannelFactory<TChannel>();
            }

            public override IChannelListener<TChannel> BuildChannelListener<TChannel>( BindingContext context ) {
                context.BindingParameters.Add( this );
                return context.BuildInnerChannelListener<TChannel>();
            }

            /// <summary>
            /// Each call wraps a new factory from the wrapped element, so encoders come from the
            /// original encoder but pass through the surrogate.
            /// </summary>
            public override MessageEncoderFactory CreateMessageEncoderFactory() {
                return new SurrogateMessageEncoderFactory( _innerMessageEncodingBindingElement.CreateMessageEncoderFactory() );
            }

            public override MessageVersion MessageVersion {
                get {
                    return _innerMessageEncodingBindingElement.MessageVersion;

                }
                // Setting the version here changes the wrapped element, so the surrogate and the
                // original always report the same version.
                set {
                    _innerMessageEncodingBindingElement.MessageVersion = value;
                }
            }

            /// <summary>
            /// The clone shares the same wrapped element instance with the source, so a
            /// MessageVersion set through either one affects both.
            /// </summary>
            public override BindingElement Clone() {
                return new SurrogateMessageEncodingBindingElement( this );
            }

            internal sealed class SurrogateMessageEncoderFactory :
                                MessageEncoderFactory {

                private SurrogateMessageEncoder _messageEncoder;
                private MessageEncoderFactory _innerFactory;

                public SurrogateMessageEncoderFactory( MessageEncoderFactory innerFactory ) {
                    _innerFactory = innerFactory;
                }

                /// <summary>
                /// One wrapper is created around the inner factory's Encoder on first access and
                /// reused after that.
                /// </summary>
                public override MessageEncoder Encoder {
                    get {
                        if( _messageEncoder == null )
                            _messageEncoder = new SurrogateMessageEncoder( _innerFactory.Encoder );
                        return _messageEncoder;
                    }
                }

                public override MessageVersion MessageVersion {
                    get {
                        return _innerFactory.MessageVersion;
                    }
                }

                /// <summary>
                /// Unlike Encoder, each session encoder gets its own new wrapper around the inner
                /// factory's session encoder.
                /// </summary>
                public override MessageEncoder CreateSessionEncoder() {
                    return new SurrogateMessageEncoder( _innerFactory.CreateSessionEncoder() );
                }

                internal sealed class SurrogateMessageEncoder :
                                   MessageEncoder {

                    private MessageEncoder _messageEncoder;

                    public SurrogateMessageEncoder( MessageEncoder messageEncoder ) {
                        _messageEncoder = messageEncoder;
                    }

                    public override string ContentType {
                        get { return _messageEncoder.ContentType; }
                    }

                    public override string MediaType {
                        get { return _messageEncoder.MediaType; }
                    }

                    public override MessageVersion MessageVersion {
                        get { return _messageEncoder.MessageVersion; }
                    }

                    public override T GetProperty<T>() {
                        return _messageEncoder.GetProperty<T>();
                    }

                    /// <summary>
                    /// Buffered reads and writes pass straight through; only the two stream
                    /// overloads add buffering.
                    /// </summary>
                    public override Message ReadMessage( ArraySegment<byte> buffer, System.ServiceModel.Channels.BufferManager bufferManager, string contentType ) {
                        return _messageEncoder.ReadMessage( buffer, bufferManager, contentType );
                    }

                    /// <summary>
                    /// The transport stream is wrapped in a 64000-byte BufferedInputStream for each
                    /// message, and the inner encoder reads from the wrapper instead of from the
                    /// transport stream.
                    /// </summary>
                    public override Message ReadMessage( System.IO.Stream stream, int maxSizeOfHeaders, string contentType ) {
                        var bs = new BufferedInputStream( 64000 );
                        bs.Init( stream );
                        return _messageEncoder.ReadMessage( bs, maxSizeOfHeaders, contentType );
                    }

                    public override ArraySegment<byte> WriteMessage( Message message, int maxMessageSize, System.ServiceModel.Channels.BufferManager bufferManager, int messageOffset ) {
                        return _messageEncoder.WriteMessage( message, maxMessageSize, bufferManager, messageOffset );
                    }

                    /// <summary>
                    /// ForceFlush runs after the inner encoder has finished, so any bytes the
                    /// 64000-byte wrapper is still holding are pushed to the transport stream
                    /// before the method returns.
                    /// </summary>
                    public override void WriteMessage( Message message, System.IO.Stream stream ) {
                        BufferedOutputStream bs = new BufferedOutputStream( stream, 64000 );
                        _messageEncoder.WriteMessage( message, bs );
                        bs.ForceFlush();
                    }
                }
            }
        }
    }
}
