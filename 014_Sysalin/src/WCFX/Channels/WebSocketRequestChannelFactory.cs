/*
 * Client-side factory that creates request channels over WebSocket connections. The constructor
 * collects everything the channels need from the transport binding element and the binding
 * context: a buffer pool, the message size cap, the transfer mode, compression settings, a message
 * encoder factory, an optional transport security provider and an optional stream upgrade
 * provider. It also chooses between simple and multiplex channels based on the encoder's
 * addressing version. Each created channel gets a new connection with its own session encoder.
 * Opening and closing the factory opens and closes the two providers, and GetProperty exposes the
 * captured security capabilities.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.ServiceModel;
using System.Diagnostics;
using Microsoft.Win32;
using System.ServiceModel.Security;
using System.ServiceModel.Description;
using Sysalin.WCFX.Channels.WebSockets;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels {
    /// <summary>
    /// ChannelFactory for Web Socket protocol
    /// </summary>
    internal class WebSocketRequestChannelFactory : ChannelFactoryBase<IRequestChannel> {
        private BufferManager _bufferManager;
        private MessageEncoderFactory _messageEncoderFactory;
        private int _maxMessageSize;
        private WebSocketFactory _socketFactory;
        private TransferModeX _transferMode;

        private delegate IRequestChannel OnCreateChannelHandler(WebSocketClientConnection connectoin, EndpointAddress address, Uri via);
        private OnCreateChannelHandler _createChannelAction;
        private TransportSecurityProvider _securityProvider;
        private StreamUpgradeProvider _streamUpgradeProvider;
        private ISecurityCapabilities _securityCapabilities;

        public WebSocketRequestChannelFactory(WebSocketTransportBindingElement bindingElement, BindingContext context)
            : base(context.Binding) {

            _socketFactory = new WebSocketFactory();
            // The pool's largest buffer equals the maximum received message size; a value above
            // Int32.MaxValue is clamped to it.
            _bufferManager = BufferManager.CreateBufferManager(bindingElement.MaxBufferPoolSize,(int)Math.Min(bindingElement.MaxReceivedMessageSize, int.MaxValue));
            // The same clamp as the buffer pool: a MaxReceivedMessageSize of 5,000,000,000 becomes
            // 2,147,483,647. The result is handed to each connection.
            _maxMessageSize = (int)Math.Min(bindingElement.MaxReceivedMessageSize, int.MaxValue);
            _transferMode = bindingElement._transferMode;
            _socketFactory.CompressionScheme = bindingElement.CompressionScheme;
            _socketFactory.CompressionLevel = bindingElement.CompressionLevel;

            // The encoding element is removed from BindingParameters first, which is where a
            // surrogate encoding element registers itself; if none is found there, it is taken out
            // of the binding's own elements. With no encoding element at all, the factory falls
            // back to a raw WebSocket encoder factory.
            MessageEncodingBindingElement meb = context.BindingParameters.Remove<MessageEncodingBindingElement>();
            if( meb == null ) {
                meb = context.Binding.Elements.Remove<MessageEncodingBindingElement>();
            }
            if( meb != null ) {
                _messageEncoderFactory = meb.CreateMessageEncoderFactory();
            } else {
                _messageEncoderFactory = new WebSocketRawMessageEncoderFactory();
            }

            // Security capabilities come from transport security when it is configured; the stream
            // upgrade element is asked for them only when transport security supplied none.
            TransportSecurity transportSecurity = bindingElement.Security.GetTransportSecurity();
            if( transportSecurity != null )
                _securityProvider = transportSecurity.BuildClientSecurityProvider( context );
            if( transportSecurity != null )
                _securityCapabilities = transportSecurity.GetSecurityCapabilities( context );
            // Removing the upgrade element from the parameters takes it out of the context, so
            // only the first consumer gets it.
            StreamUpgradeBindingElement upgradeBindingElement = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if( upgradeBindingElement != null ) {
                _streamUpgradeProvider = upgradeBindingElement.BuildClientStreamUpgradeProvider( context );
                if( _securityCapabilities == null )
                    _securityCapabilities = upgradeBindingElement.GetProperty<ISecurityCapabilities>( context );
            }

            _socketFactory.TraceSource = WCFXTrace.Source;

            // Without an encoding element, or with AddressingVersion.None, channels are simple. An
            // encoder using, for example, WS-Addressing 1.0 gets multiplex channels instead.
            if( meb == null || meb.MessageVersion.Addressing == AddressingVersion.None )
                _createChannelAction = new OnCreateChannelHandler( OnCreateSimpleChannel );
            else
                _createChannelAction = new OnCreateChannelHandler( OnCreateMultiplexChannel );
        }

        /// <summary>
        /// A new connection and a fresh session encoder are created for every channel, so channels
        /// never share connection or encoder state.
        /// </summary>
        protected override IRequestChannel OnCreateChannel(EndpointAddress address, Uri via) {
            WebSocketClientConnection connection =
                new WebSocketClientConnection( address, via, _socketFactory, _messageEncoderFactory.CreateSessionEncoder(),_bufferManager, _transferMode, _maxMessageSize);

                connection.SecurityProvider = _securityProvider;
                connection.StreamUpgradeProvider = _streamUpgradeProvider;

            return _createChannelAction( connection, address, via );
        }

        private IRequestChannel OnCreateSimpleChannel(WebSocketClientConnection connection, EndpointAddress address, Uri via) {
            // The channel's local address is always the anonymous URI; the remote address and via
            // come from the caller.
            return new WebSocketSimpleRequestChannel( this, connection, new EndpointAddress( EndpointAddress.AnonymousUri ), address, via );
        }

        private IRequestChannel OnCreateMultiplexChannel(WebSocketClientConnection connection, EndpointAddress address, Uri via) {
            return new WebSocketMultiplexRequestChannel( this, connection, new EndpointAddress( EndpointAddress.AnonymousUri ), address, via );
        }

        /// <summary>
        /// The open runs synchronously inside BeginOpen. A TimeoutException is caught and reported
        /// through a SyncCompleteResult built with false instead of true; any other exception
        /// escapes from BeginOpen itself. OnEndOpen has nothing left to do.
        /// </summary>
        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) {
            try {
                this.OnOpen( timeout );
                return new Sysalin.Utils.SyncCompleteResult( state, true );
            } catch( TimeoutException ) {
                return new Sysalin.Utils.SyncCompleteResult( state, false );
            }
        }

        protected override void OnEndOpen(IAsyncResult result) { }


        /// <summary>
        /// The security provider is opened before the stream upgrade provider; either may be
        /// absent.
        /// </summary>
        protected override void OnOpen(TimeSpan timeout) {
            if( _securityProvider != null )
                _securityProvider.Open( timeout );
            if( _streamUpgradeProvider != null )
                _streamUpgradeProvider.Open( timeout );
        }

        /// <summary>
        /// The base close runs first. Each provider's close errors are ignored, so a failing
        /// security provider does not stop the upgrade provider from closing.
        /// </summary>
        protected override void OnClose(TimeSpan timeout) {
            base.OnClose( timeout );
            try {
                if( _securityProvider != null ) _securityProvider.Close( timeout );
            } catch {
            }
            try {
                if( _streamUpgradeProvider != null ) _streamUpgradeProvider.Close( timeout );
            } catch {
            }
        }

        /// <summary>
        /// Captured capabilities take precedence; without them, or for any other type, the base
        /// implementation answers.
        /// </summary>
        public override T GetProperty<T>() {
            if( typeof( T ) == typeof( ISecurityCapabilities ) && _securityCapabilities != null )
                return (T)(object)_securityCapabilities;
            return base.GetProperty<T>();
        }
    }
}
