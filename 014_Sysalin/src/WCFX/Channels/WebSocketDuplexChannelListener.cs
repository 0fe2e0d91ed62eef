/*
 * Accepts WebSocket connections for a WCF service and turns each one into a duplex session
 * channel. The constructor reads the binding element and binding context to set up a
 * WebSocketListener with a message size cap, buffer pool, compression, authentication, transport
 * security and stream upgrade. It also picks the message encoder factory that every channel uses.
 * Opening and closing this listener opens and closes that socket listener. Waiting for a channel
 * accepts a socket and queues the channel built from it; a later accept that finds the queue
 * non-empty completes at once and dequeues that channel, otherwise it accepts a new socket
 * directly.
 */
using System;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Net;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using Sysalin.Utils;
using Sysalin.WCFX.Channels.WebSockets;
using Sysalin.WebSockets;
using System.Diagnostics;

namespace Sysalin.WCFX.Channels
{
    class WebSocketDuplexChannelListener : ChannelListenerBase, IChannelListener<IDuplexSessionChannel>,
        IHttpUsernamePasswordValidator
    {
        WebSocketListener _socketListener;
        /// <summary>
        /// Channels built during a wait-for-channel call, held until an accept call dequeues them;
        /// reads and writes in the End methods lock the queue itself.
        /// </summary>
        Queue<IDuplexSessionChannel> _acceptedChannels = new Queue<IDuplexSessionChannel>();
        Uri _listenUri;
        BufferManager _bufferManager;
        MessageEncoderFactory _messageEncoderFactory;
        /// <summary>
        /// MaxReceivedMessageSize clamped to the int range; it caps both received messages and the
        /// buffer manager's largest buffer.
        /// </summary>
        int _maxMessageSize;
        TransferModeX _transferMode;
        ServiceCredentials _serviceCredentials;
        ServiceCredentialsSecurityTokenManager _securityTokenManager;
        /// <summary>
        /// Created, together with the resolver, only when the authentication scheme is not None;
        /// Validate uses this authenticator.
        /// </summary>
        SecurityTokenAuthenticator _securityTokenAuthenticator;
        SecurityTokenResolver _securityTokenResolver;
        /// <summary>
        /// Reported through GetProperty; taken from transport security, or from the stream upgrade
        /// when transport security gives none.
        /// </summary>
        ISecurityCapabilities _securityCapabilities;

        public WebSocketDuplexChannelListener(WebSocketTransportBindingElement bindingElement, BindingContext context)
            : base(context.Binding)
        {
            this._listenUri = new Uri(context.ListenUriBaseAddress, context.ListenUriRelativeAddress);
            // MaxReceivedMessageSize is a long, so larger values are capped: for example,
            // 5,000,000,000 becomes 2,147,483,647.
            if (bindingElement.MaxReceivedMessageSize > Int32.MaxValue)
                this._maxMessageSize = Int32.MaxValue;
            else
                this._maxMessageSize = (int)bindingElement.MaxReceivedMessageSize;

            this._bufferManager = BufferManager.CreateBufferManager(bindingElement.MaxBufferPoolSize, this._maxMessageSize);
            this._transferMode = bindingElement._transferMode;

            this._socketListener = new WebSocketListener(this._listenUri);
            this._socketListener.CompressionScheme = bindingElement.CompressionScheme;
            this._socketListener.CompressionLevel = bindingElement.CompressionLevel;
            this._socketListener.AuthenticationScheme = bindingElement.AuthenticationScheme;
            // The socket listener hands username/password checks back to this class through
            // IHttpUsernamePasswordValidator.Validate.
            this._socketListener.UserNamePasswordValidator = this;

            if (bindingElement.AuthenticationScheme != AuthenticationSchemes.None)
            {
                if (context.BindingParameters.Contains(typeof(ServiceCredentials)))
                {
                    this._serviceCredentials = (ServiceCredentials)context.BindingParameters[typeof(ServiceCredentials)];
                }

                // A scheme other than None needs ServiceCredentials in the binding parameters, so
                // construction fails here without them.
                if (this._serviceCredentials == null)
                    throw new ArgumentNullException(String.Format("AuthenticationScheme is set to '{0}', but ServiceCredentials are not found in the by the binding context.",
                        bindingElement.AuthenticationScheme));

                this._securityTokenManager = new ServiceCredentialsSecurityTokenManager(this._serviceCredentials);
                // Asks for a username-token authenticator, which matches the UserNameSecurityToken
                // that Validate builds.
                RecipientServiceModelSecurityTokenRequirement sctr = new RecipientServiceModelSecurityTokenRequirement
                {
                    TokenType = System.IdentityModel.Tokens.SecurityTokenTypes.UserName
                };
                this._securityTokenAuthenticator = this._securityTokenManager.CreateSecurityTokenAuthenticator(sctr, out this._securityTokenResolver);
            }

            // The encoding element is looked up first in the binding parameters and then in the
            // binding's elements, and the match is removed from that collection. If neither holds
            // one, the raw WebSocket encoder is used.
            MessageEncodingBindingElement encoding = context.BindingParameters.Remove<MessageEncodingBindingElement>();
            if (encoding == null)
            {
                encoding = context.Binding.Elements.Remove<MessageEncodingBindingElement>();
            }

            if (encoding != null)
            {
                this._messageEncoderFactory = encoding.CreateMessageEncoderFactory();
            }
            else
            {
                this._messageEncoderFactory = new WebSocketRawMessageEncoderFactory();
            }

            TransportSecurity transport = bindingElement.Security.GetTransportSecurity();
            // Transport security supplies both the server security provider and the security
            // capabilities.
            if (transport != null) this._socketListener.SecurityProvider = transport.BuildServerSecurityProvider(context);
            if (transport != null) this._securityCapabilities = transport.GetSecurityCapabilities(context);

            StreamUpgradeBindingElement upgrade = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if (upgrade != null)
            {
                this._socketListener.StreamUpgradeProvider = upgrade.BuildServerStreamUpgradeProvider(context);
                // The upgrade's capabilities are used only when transport security gave none.
                if (this._securityCapabilities == null)
                    this._securityCapabilities = upgrade.GetProperty<ISecurityCapabilities>(context);
            }
            else
                this._socketListener.StreamUpgradeProvider = null;

            this._socketListener.TraceSource = WCFXTrace.Source;
        }

        public override T GetProperty<T>()
        {
            // Returns the stored capabilities only when they exist; every other request goes to
            // the base class.
            if (typeof(T) == typeof(ISecurityCapabilities) && this._securityCapabilities != null)
            {
                return (T) (object)this._securityCapabilities;
            }
            return base.GetProperty<T>();
        }

        protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // A queued channel lets the wait complete synchronously. The callback runs inline, and
            // any exception it throws is swallowed so it does not reach the caller.
            if (this._acceptedChannels.Count > 0)
            {
                var result = new SyncCompleteResult(state, true);
                if (callback != null)
                {
                    try { callback(result); }
                    catch { }
                }
                return result;
            }
            return this._socketListener.BeginAccept(callback, state);
        }

        protected override bool OnEndWaitForChannel(IAsyncResult result)
        {
            // On a synchronous completion, the result is true only if the queue still holds a
            // channel.
            if (result is SyncAsyncResult)
            {
                lock (this._acceptedChannels)
                {
                    if (this._acceptedChannels.Count > 0) return true;
                }
                return false;
            }

            // A non-null socket is wrapped and queued for the next accept call; the method returns
            // true even when the socket is null.
            var socket = this._socketListener.EndAccept(result);
            lock (this._acceptedChannels)
            {
                if (socket != null) this._acceptedChannels.Enqueue(this.ChannelFromSocket(socket));
                return true;
            }
        }

        IDuplexSessionChannel ChannelFromSocket(WebSocketImpl socket)
        {
            // Each channel gets its own session encoder from the shared factory, together with the
            // shared buffer manager, transfer mode and size cap.
            var connection = new WebSocketConnection(_messageEncoderFactory.CreateSessionEncoder(), _bufferManager, _transferMode, _maxMessageSize);
            connection.Init(socket);

            // The channel's local address is the listen URI, and its remote address is the
            // anonymous URI.
            var channel = new WebSocketDuplexChannel(this, connection, new EndpointAddress(this.Uri), new EndpointAddress(EndpointAddress.AnonymousUri), this.Uri);
            return channel;
        }

        protected override bool OnWaitForChannel(TimeSpan timeout)
        {
            // The synchronous wait runs the asynchronous pair back to back.
            return OnEndWaitForChannel(BeginWaitForChannel(timeout, null, this));
        }

        public override Uri Uri { get { return this._listenUri; } }
        protected override void OnAbort() { this._socketListener.Close(); }
        protected override void OnClose(TimeSpan timeout) { this._socketListener.Close(); }
        protected override void OnOpen(TimeSpan timeout)
        {
            this._socketListener.Open();
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            try
            {
                // Close runs synchronously inside Begin. A TimeoutException becomes a completed
                // result that carries false instead of propagating, and OnEndClose does nothing
                // with it.
                this.OnClose(timeout);
                return new SyncCompleteResult(state, true);
            }
            catch (TimeoutException)
            {
                return new SyncCompleteResult(state, false);
            }
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            try
            {
                // Open runs synchronously inside Begin, and a TimeoutException is turned into a
                // completed false result in the same way as close.
                this.OnOpen(timeout);
                return new SyncCompleteResult(state, true);
            }
            catch (TimeoutException)
            {
                return new SyncCompleteResult(state, false);
            }
        }

        protected override void OnEndClose(IAsyncResult result)
        {
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
        }

        public IDuplexSessionChannel AcceptChannel(TimeSpan timeout)
        {
            return EndAcceptChannel(BeginAcceptChannel(timeout, null, this));
        }

        public IDuplexSessionChannel AcceptChannel()
        {
            // The overload without a timeout passes TimeSpan.MaxValue.
            return EndAcceptChannel(BeginAcceptChannel(TimeSpan.MaxValue, null, this));
        }

        public IAsyncResult BeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // Same shortcut as OnBeginWaitForChannel: a queued channel completes the accept
            // synchronously.
            if (this._acceptedChannels.Count > 0)
            {
                var result = new SyncCompleteResult(state, true);
                if (callback != null)
                {
                    try { callback(result); }
                    catch { }
                }
                return result;
            }
            return this._socketListener.BeginAccept(callback, state);
        }

        public IAsyncResult BeginAcceptChannel(AsyncCallback callback, object state)
        {
            return this.BeginAcceptChannel(TimeSpan.MinValue, callback, state);
        }

        public IDuplexSessionChannel EndAcceptChannel(IAsyncResult result)
        {
            // A synchronous completion dequeues a channel queued by an earlier wait, or yields
            // null if the queue has been emptied since.
            if (result is SyncAsyncResult)
            {
                lock (this._acceptedChannels)
                {
                    if (this._acceptedChannels.Count > 0) return this._acceptedChannels.Dequeue();
                }
                return null;
            }

            // A socket accepted here becomes a channel directly, without passing through the
            // queue; a null socket gives a null channel.
            var socket = this._socketListener.EndAccept(result);
            if (socket != null) return this.ChannelFromSocket(socket);
            return null;
        }

        void IHttpUsernamePasswordValidator.Validate(string userName, string password)
        {
            // Wraps the credentials in a UserNameSecurityToken for the authenticator built from
            // ServiceCredentials, which signals a rejection by throwing.
            _securityTokenAuthenticator.ValidateToken(new UserNameSecurityToken(userName, password));
        }
    }
}
