using System;
using System.IO;
using System.Threading;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;
using Sysalin.Utils;
using System.Net;

namespace Sysalin.WCFX.Channels {
	// Token: 0x02000009 RID: 9
	internal class HttpChannelListener : ChannelListenerBase<IReplyChannel>, IHttpListener {
		// Token: 0x04000047 RID: 71
		internal BufferManager _bufferManager;

		internal EndpointAddress _localAddress;

		internal HttpReplyChannel _replyChannel;

		// Token: 0x04000048 RID: 72
		internal int _maxBufferSize;

		// Token: 0x04000049 RID: 73
		internal long _maxReceivedMessageSize;

		// Token: 0x0400004A RID: 74
		internal long _maxBufferPoolSize;

		// Token: 0x0400004B RID: 75
		internal TransferModeX _transferMode;

		// Token: 0x0400004C RID: 76
		internal MessageEncoderFactory _messageEncoderFactory;

		internal HttpEncodingContext _encodingContext;

		internal Uri _uri;

		internal string _uriString;

		// Token: 0x04000050 RID: 80
		internal bool _keepAliveEnabled;

		// Token: 0x04000051 RID: 81
		internal int _compressionThreshold;

		// Token: 0x04000052 RID: 82
		internal int _compressionLevel;

		// Token: 0x04000053 RID: 83
		internal CompressionAlgorithms _compressionAlgorithms;

		// Token: 0x04000054 RID: 84
		internal SmartCompressionMode _compressionMode;

		// Token: 0x04000055 RID: 85
		private HttpChannelListener.AcceptChannelResult _onAcceptChannelResult;

		internal TransportSecurityProvider _securityProvider;

		internal MessageEncodingBindingElementCollection _messageEncodingSet;

		// Token: 0x0400005B RID: 91
		internal bool _enableGetWsdl = true;

		// Token: 0x0400005C RID: 92
		internal ServiceCredentials _serviceCredentials;

		internal bool _manualAddressing = false;

		private int MaxInactivityMinutes;

		internal ISecurityCapabilities _securityCapabilities;

		internal AuthenticationSchemes _wwwAuthScheme;

		internal AuthenticationSchemes _proxyAuthScheme;
		// Token: 0x06000089 RID: 137
		public HttpChannelListener(LiteHttpTransportBindingElement element, BindingContext context) : base(context.Binding) {
			MaxInactivityMinutes = element.InactivityTimeoutMinutes;
			this._compressionAlgorithms = CompressionAlgorithms.DeflateGZip;
			this._compressionMode = SmartCompressionMode.None;
			this._compressionThreshold = 0;
			this._compressionLevel = 3;
			this._keepAliveEnabled = element.KeepAliveEnabled;

			// The relative listen address is resolved against the base address by the usual Uri
			// rules. The result is kept both as a Uri and as a cached string.
			this._uri = new Uri(context.ListenUriBaseAddress, context.ListenUriRelativeAddress);
			this._uriString = this._uri.ToString();

			this._localAddress = new EndpointAddress(this._uri);
			this._manualAddressing = element.ManualAddressing;
			this._enableGetWsdl = element.EnableGetWSDL;
			this._transferMode = element._transferMode;

			// The pool is bounded by MaxBufferPoolSize in total and by MaxBufferSize per pooled
			// buffer. The same limits are also kept as fields.
			this._bufferManager = BufferManager.CreateBufferManager(element.MaxBufferPoolSize, element.MaxBufferSize);
			this._maxBufferPoolSize = element.MaxBufferPoolSize;
			this._maxBufferSize = element.MaxBufferSize;
			this._maxReceivedMessageSize = element.MaxReceivedMessageSize;

			// Remove, unlike the Find further down, takes the encoding element out of the shared
			// binding parameters. With no element present, text encoding with SOAP 1.2 and
			// WS-Addressing 1.0 is used.
			MessageEncodingBindingElement messageEncodingBindingElement = context.BindingParameters.Remove<MessageEncodingBindingElement>();
			if (messageEncodingBindingElement == null) {
				messageEncodingBindingElement = new TextMessageEncodingBindingElement();
				messageEncodingBindingElement.MessageVersion = MessageVersion.Soap12WSAddressing10;
			}
			this._messageEncoderFactory = messageEncodingBindingElement.CreateMessageEncoderFactory();

			TransportSecurity security = (element.GetTransportSecurity());
			if (security != null) {
				this._securityProvider = security.BuildServerSecurityProvider(context);
			}
			if (security != null) {
				this._securityCapabilities = security.GetSecurityCapabilities(context);
			}
			// Content negotiation is optional. Without it the alternative encodings stay null and
			// the compression defaults set above apply: DeflateGZip, mode None, threshold 0, level
			// 3.
			ContentNegotiationBindingElement contentNegotiation = context.BindingParameters.Remove<ContentNegotiationBindingElement>();
			if(contentNegotiation != null) {
				// The encodings are cloned before their message version is overwritten, so the
				// element's own collection is left as configured.
				this._messageEncodingSet = (MessageEncodingBindingElementCollection) contentNegotiation.MessageEncodings.Clone();
				if (messageEncodingBindingElement != null)
					this._messageEncodingSet.SetMessageVersion(messageEncodingBindingElement.MessageVersion);
				this._compressionMode = contentNegotiation.CompressionMode;
				this._compressionThreshold = contentNegotiation.CompressionThreshold;
				this._compressionLevel = contentNegotiation.CompressionLevel;
				this._compressionAlgorithms = contentNegotiation.CompressionAlgorithms;
			} else {
				this._messageEncodingSet = null;
			}

			// Now create decode formats
			_encodingContext = new HttpEncodingContext();
			// All decoders are registered whether or not negotiation is configured, so compressed
			// request bodies can always be read. Only these four take the compression level.
			_encodingContext.AddContentEncoding(new GzipCompressionFactory(_compressionLevel));
			_encodingContext.AddContentEncoding(new DeflateCompressionFactory(_compressionLevel));
			_encodingContext.AddContentEncoding(new LzmaCompressionFactory(_compressionLevel));
			_encodingContext.AddContentEncoding(new BZip2CompressionFactory(_compressionLevel));

			_encodingContext.AddContentEncoding(new LzfCompressionFactory());
			_encodingContext.AddContentEncoding(new Lzf3CompressionFactory());
			_encodingContext.AddContentEncoding(new Lzf4CompressionFactory());

			// Chunked transfer is the only transfer encoding registered.
			_encodingContext.AddTransferEncoding(new HttpChunkedTransferEncoding());

			// Default authentication setting
			this._serviceCredentials = context.BindingParameters.Find<ServiceCredentials>();
			this._wwwAuthScheme = element.AuthenticationScheme;
			// Both the WWW and the proxy challenge start from the single scheme configured on the
			// element.
			this._proxyAuthScheme = element.AuthenticationScheme;

			// By default we create no channel right away, we wait for incomming messages
			this._replyChannel = null;
		}

		// Token: 0x0600008A RID: 138 RVA: 0x00005244 File Offset: 0x00003444
		public override T GetProperty<T>() {
			// The capabilities exist only when the element had transport security. Otherwise the
			// base lookup answers.
			if (typeof(T) == typeof(ISecurityCapabilities) && this._securityCapabilities != null) {
				return (this._securityCapabilities as T);
			}
			return base.GetProperty<T>();
		}

		/// <summary>
		/// Every request context gets the inactivity limit, a read timer based on the default
		/// receive timeout, and this listener's via and endpoint address before the shared channel
		/// reads it. This method always returns true.
		/// </summary>
		bool IHttpListener.DispatchRequest(HttpRequestReader reader) {
			reader.Context.MaxInactivityMinutes = MaxInactivityMinutes;
			reader.Context.BeginReadTimeout(this.DefaultReceiveTimeout);
			reader.Context._via = _uri;
			reader.Context._endpointAddress = _localAddress;
			HttpReplyChannel channel = (HttpReplyChannel) this.OnAcceptChannel(this.DefaultReceiveTimeout);
			channel.ReadRequestMessage(reader);
			return true;
		}

		TransportSecurityProvider IHttpListener.SecurityProvider {
			get {
				return _securityProvider;
			}
		}

		StreamUpgradeProvider IHttpListener.StreamUpgradeProvider {
			get { return null; }
		}

		// Token: 0x06000093 RID: 147 RVA: 0x00005308 File Offset: 0x00003508
		protected override IReplyChannel OnAcceptChannel(TimeSpan timeout) {
			// The lock makes repeated accepts return the one shared channel instead of creating a
			// second.
			lock (this) {
				if (this._replyChannel == null) {
					this._replyChannel = new HttpReplyChannel(this);
					this._replyChannel.Closed += new EventHandler(this.OnChannelClosed);
				}
				return this._replyChannel;
			}
		}

		// Token: 0x06000094 RID: 148 RVA: 0x0000536C File Offset: 0x0000356C
		protected void OnChannelClosed(object seder, EventArgs args) {
			// The field is always cleared. A replacement is made only while the listener is still
			// Opened, so closing the listener leaves no channel behind.
			lock (this) {
				this._replyChannel = null;
				if (this.State == CommunicationState.Opened) {
					this._replyChannel = new HttpReplyChannel(this);
					this._replyChannel.Closed += new EventHandler(this.OnChannelClosed);
					// A pending asynchronous accept is completed with the new channel.
					// CompletedAsync queues the callback through BeginInvoke, so it does not run
					// while this lock is held.
					if (this._onAcceptChannelResult != null) {
						this._onAcceptChannelResult._channel = this._replyChannel;
						this._onAcceptChannelResult.CompletedAsync();
					}
				}
			}
			return;
		}

		// Token: 0x06000095 RID: 149 RVA: 0x00005400 File Offset: 0x00003600
		protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state) {
			this.ThrowIfDisposedOrNotOpen();
			// When no channel exists, the result is created already complete and its callback runs
			// before this method returns. Otherwise the result waits until the current channel
			// closes, or until the listener closes or aborts.
			if (this._replyChannel == null) {
				this._replyChannel = new HttpReplyChannel(this);
				this._replyChannel.Closed += new EventHandler(this.OnChannelClosed);
				return new HttpChannelListener.AcceptChannelResult(callback, state, this._replyChannel, true);
			}
			// Only one pending accept is tracked. A later call replaces the stored result.
			this._onAcceptChannelResult = new HttpChannelListener.AcceptChannelResult(callback, state, null, false);
			return this._onAcceptChannelResult;
		}

		// Token: 0x06000096 RID: 150 RVA: 0x00005498 File Offset: 0x00003698
		protected override IReplyChannel OnEndAcceptChannel(IAsyncResult result) {
			HttpChannelListener.AcceptChannelResult acceptChannelResult	= result as HttpChannelListener.AcceptChannelResult;
			if (acceptChannelResult == null) {
				throw new ArgumentException("Provided IAsyncResult object is not valid for this asynchronous operation.", "result");
			}
			// A result completed by OnClose or OnAbort carries no channel, so in that case this
			// returns null.
			return acceptChannelResult._channel;
		}

		// Token: 0x06000097 RID: 151 RVA: 0x000054C4 File Offset: 0x000036C4
		protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state) {
			this.ThrowIfDisposedOrNotOpen();
			// A missing channel is created here and reported as available at once. Otherwise the
			// pending result is stored for OnChannelClosed to complete.
			if (this._replyChannel == null) {
				this._replyChannel = new HttpReplyChannel(this);
				this._replyChannel.Closed += new EventHandler(this.OnChannelClosed);
				return new HttpChannelListener.AcceptChannelResult(callback, state, this._replyChannel, true);
			}
			this._onAcceptChannelResult = new HttpChannelListener.AcceptChannelResult(callback, state, null, false);
			return this._onAcceptChannelResult;
		}

		// Token: 0x06000098 RID: 152 RVA: 0x0000552C File Offset: 0x0000372C
		protected override bool OnEndWaitForChannel(IAsyncResult result) {
			HttpChannelListener.AcceptChannelResult acceptChannelResult	= result as HttpChannelListener.AcceptChannelResult;
			if (acceptChannelResult == null) {
				throw new ArgumentException("Provided IAsyncResult object is not valid for this asynchronous operation.", "result");
			}
			return true;
		}

		// Token: 0x06000099 RID: 153 RVA: 0x00002DB4 File Offset: 0x00000FB4
		protected override bool OnWaitForChannel(TimeSpan timeout) {
			// This always reports a channel as available without waiting.
			return true;
		}

		// Token: 0x17000030 RID: 48
		// (get) Token: 0x0600009A RID: 154 RVA: 0x00005558 File Offset: 0x00003758
		public override Uri Uri {
			get {
				return this._uri;
			}
		}

		// Token: 0x0600009B RID: 155 RVA: 0x00005560 File Offset: 0x00003760
		protected override void OnAbort() {
			// Any waiter on a pending accept is released before the endpoint is closed.
			if (this._onAcceptChannelResult != null)
				this._onAcceptChannelResult.Completed();
			HttpPortBase<HttpExclusivePortManager>.CloseEndpoint(this);
		}

		// Token: 0x0600009C RID: 156 RVA: 0x00005588 File Offset: 0x00003788
		protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) {
			SyncAsyncResult syncAsyncResult	= new SyncAsyncResult();
			// Closing runs synchronously inside Begin. A failure is recorded on the result through
			// OnFault instead of escaping, and the result is always marked complete.
			syncAsyncResult.Init(callback, state, (int) timeout.TotalMilliseconds);
			try {
				this.OnClose(timeout);
			} catch (Exception thrownException) {
				syncAsyncResult.OnFault(thrownException);
			}
			syncAsyncResult.OnCompleted(true);
			return syncAsyncResult;
		}

		// Token: 0x0600009D RID: 157 RVA: 0x000055E0 File Offset: 0x000037E0
		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) {
			SyncAsyncResult syncAsyncResult	= new SyncAsyncResult();
			// Opening follows the same synchronous pattern as closing.
			syncAsyncResult.Init(callback, state, (int) timeout.TotalMilliseconds);
			try {
				this.OnOpen(timeout);
			} catch (Exception thrownException) {
				syncAsyncResult.OnFault(thrownException);
			}
			syncAsyncResult.OnCompleted(true);
			return syncAsyncResult;
		}

		// Token: 0x0600009E RID: 158 RVA: 0x0000561C File Offset: 0x0000381C
		protected override void OnClose(TimeSpan timeout) {
			if (this._onAcceptChannelResult != null)
				this._onAcceptChannelResult.Completed();
			HttpPortBase<HttpExclusivePortManager>.CloseEndpoint(this);
		}

		// Token: 0x0600009F RID: 159 RVA: 0x00005644 File Offset: 0x00003844
		protected override void OnEndClose(IAsyncResult result) {
			SyncAsyncResult syncwebSocketAsyncResult	= result as SyncAsyncResult;
			syncwebSocketAsyncResult.End();
		}

		// Token: 0x060000A0 RID: 160 RVA: 0x00005660 File Offset: 0x00003860
		protected override void OnEndOpen(IAsyncResult result) {
			SyncAsyncResult syncwebSocketAsyncResult	= result as SyncAsyncResult;
			syncwebSocketAsyncResult.End();
		}

		// Token: 0x060000A1 RID: 161 RVA: 0x0000567B File Offset: 0x0000387B
		protected override void OnOpen(TimeSpan timeout) {
			// Opening hands this listener to HttpPortBase. OnClose and OnAbort undo this with
			// CloseEndpoint.
			HttpPortBase<HttpExclusivePortManager>.OpenEndpoint(this);
		}
		// Token: 0x02000017 RID: 23
		private sealed class AcceptChannelResult : IAsyncResult {
			// Token: 0x04000075 RID: 117
			private object _state;

			// Token: 0x04000076 RID: 118
			private AsyncCallback _callback;

			// Token: 0x04000077 RID: 119
			private ManualResetEvent _event;

			// Token: 0x04000078 RID: 120
			private bool _isComplete;

			// Token: 0x04000079 RID: 121
			private bool _isCompletedSync;

			// Token: 0x0400007A RID: 122
			internal HttpReplyChannel _channel;

			// Token: 0x060000CC RID: 204 RVA: 0x00005EE8 File Offset: 0x000040E8
			public AcceptChannelResult(AsyncCallback callback, object state, HttpReplyChannel channel, bool isComplete) {
				// The event starts signalled when the result is created already complete, so
				// waiters never block on it.
				this._event = new ManualResetEvent(isComplete);
				this._callback = callback;
				this._state = state;
				this._isComplete = isComplete;
				this._channel = channel;
				// For an immediate result the callback runs inside the constructor. Because
				// _isCompletedSync is only ever assigned false, CompletedSynchronously always
				// reports false.
				if (callback != null && isComplete) {
					callback(this);
				}
			}

			// Token: 0x060000CD RID: 205 RVA: 0x00005F44 File Offset: 0x00004144
			public void Completed() {
				this._isComplete = true;
				// Here the callback runs on the calling thread before the event is set.
				if (this._callback != null)
					this._callback(this);
				this._event.Set();
			}

			// Token: 0x060000CE RID: 206 RVA: 0x00005F84 File Offset: 0x00004184
			public void CompletedAsync() {
				this._isComplete = true;
				this._isCompletedSync = false;
				if (this._callback != null)
					this._callback.BeginInvoke(this, null, null);
				this._event.Set();
			}

			// Token: 0x170000FC RID: 252
			// (get) Token: 0x060000D0 RID: 208 RVA: 0x00005FE8 File Offset: 0x000041E8
			public object AsyncState {
				get {
					return this._state;
				}
			}

			// Token: 0x170000FD RID: 253
			// (get) Token: 0x060000D1 RID: 209 RVA: 0x00005FF0 File Offset: 0x000041F0
			public WaitHandle AsyncWaitHandle {
				get {
					return this._event;
				}
			}

			// Token: 0x170000FE RID: 254
			// (get) Token: 0x060000D2 RID: 210 RVA: 0x00005FF8 File Offset: 0x000041F8
			public bool CompletedSynchronously {
				get {
					return this._isCompletedSync;
				}
			}

			// Token: 0x170000FF RID: 255
			// (get) Token: 0x060000D3 RID: 211 RVA: 0x00006000 File Offset: 0x00004200
			public bool IsCompleted {
				get {
					return this._isComplete;
				}
			}
		}
	}
}
