/*
 * Serves SOAP request/reply over a custom HTTP connection layer. ReadRequestMessage parses each
 * incoming request into a Message, answers auth challenges, 100-continue, WSDL GETs and bad
 * requests itself, and hands everything else to a receiver. Requests and receivers meet through
 * two queues guarded by one lock on _messageQueue: a request with no waiting receiver is parked in
 * _messageQueue, and a receiver with no parked request waits in _waitersQueue until
 * ReadRequestMessage completes it. Replies come back through HttpRequestContext to SendResponse,
 * which picks status, headers, encoder and compression and writes the HTTP response. WSDL GETs
 * without cached metadata are forwarded to the service as WS-Transfer Get messages, whose replies
 * MexWSDLReplyInterceptor caches and writes out as metadata.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Xml;
using System.ServiceModel.Description;
using Sysalin.WCFX.Behaviors;
using Sysalin.Utils;
using System.Diagnostics;

#endregion

namespace Sysalin.WCFX.Channels {
	/// <summary>
	/// Implements the WCF IReplyChannel surface for the dispatcher and ILiteHttpReplyChannel for
	/// request contexts, and validates HTTP username/password credentials on behalf of
	/// HttpAuthentication.
	/// </summary>
	internal sealed class HttpReplyChannel : HttpChannelBase, IReplyChannel, ILiteHttpReplyChannel, IHttpUsernamePasswordValidator {
		#region Class vars
		/// <summary>
		/// Requests read while no receiver was waiting, in arrival order; together with
		/// _waitersQueue it is guarded by lock(_messageQueue).
		/// </summary>
		Queue<HttpRequestContext>	_messageQueue;
		/// <summary>
		/// Receive calls still waiting for a request; ReadRequestMessage completes the oldest one
		/// first.
		/// </summary>
		Queue<HttpRequestContext>	_waitersQueue;
		EndpointAddress				_localAddress;
		/// <summary>
		/// Lets BeginSendResponse run SendResponse asynchronously through the delegate's
		/// BeginInvoke.
		/// </summary>
		private delegate void		SendResponseDeleage(HttpRequestContext context, Message message, TimeSpan timeout);
		SendResponseDeleage			_sendResponseDelegate;
		private delegate bool		WaitForRequestDelegate(TimeSpan timeout);
		private delegate RequestContext ReceiveRequestDeleage(TimeSpan timeout);
		/// <summary>
		/// Channel-wide switch; a response keeps its connection open only if this and the
		/// connection's own _keepAlive are both true.
		/// </summary>
		bool						_keepAliveEnabled;
		SmartCompressionMode		_compressionMode;
		Uri							_listenUri;
		bool						_enableGetWsdl;
		Stack<HttpRequestContext>	_requestContextPool;
		/// <summary>
		/// When true, a request without a To header is addressed to the actual request URI, query
		/// included, instead of the listener's local address.
		/// </summary>
		bool						_manualAddressing;
		ServiceCredentials			_serviceCredentials;
		/// <summary>
		/// Reply channel given to contexts of forwarded WSDL GETs, so the service's reply is
		/// written as metadata rather than as a SOAP response.
		/// </summary>
		MexWSDLReplyInterceptor		_wsdlReplyInterceptor;
		AuthenticationSchemes		_wwwAuthScheme;
		/// <summary>
		/// Created only when an auth scheme is configured; while it is null, requests are not
		/// challenged.
		/// </summary>
		HttpAuthentication			_wwwAuthentication;
		#endregion

		#region Constructor(s)
		/// <summary>
		/// Copies transport settings from the listener; the base class receives the encoder and the
		/// size and compression limits used to read and write message content.
		/// </summary>
		public HttpReplyChannel(HttpChannelListener listener)
				: base(listener, listener._transferMode, listener._bufferManager, listener._messageEncoderFactory.Encoder,
					listener._messageEncodingSet, listener._encodingContext, listener._maxReceivedMessageSize, listener._compressionThreshold) {
			_wsdlReplyInterceptor = new MexWSDLReplyInterceptor(this);
			_enableGetWsdl = listener._enableGetWsdl;
			_listenUri = listener._uri;
			_compressionMode = listener._compressionMode;
			_keepAliveEnabled = listener._keepAliveEnabled;
			// Bound through the interface cast because SendResponse is only reachable as an
			// explicit ILiteHttpReplyChannel member.
			_sendResponseDelegate = new SendResponseDeleage(((ILiteHttpReplyChannel)this).SendResponse);
			_messageQueue = new Queue<HttpRequestContext>();
			_waitersQueue = new Queue<HttpRequestContext>();
			_localAddress = listener._localAddress;
			_requestContextPool = new Stack<HttpRequestContext>(25);
			_manualAddressing = listener._manualAddressing;
			_serviceCredentials = listener._serviceCredentials;
			_wwwAuthScheme = listener._wwwAuthScheme;
			if (_wwwAuthScheme != AuthenticationSchemes.None) {
				_wwwAuthentication = new HttpAuthentication(false);
			}
		}
		#endregion

		#region Private(s)
		private HttpRequestContext CreateRequestContext(ILiteHttpReplyChannel replyChannel, AsyncCallback callback, object state) {
			return new HttpRequestContext(replyChannel, callback, state);
		}

		/// <summary>
		/// Interim response telling a client that sent Expect: 100-continue to transmit the body;
		/// it has no body, and the final response follows later on the same connection.
		/// </summary>
		private void Send100Continue(HttpConnectionContext connectionContext) {
			HttpResponseWriter writer = connectionContext.TakeResponseWriter();
			writer.WriteStatusLine(100, "Continue");
			writer.WriteEndHeader();
			writer.Close();
		}

		/// <summary>
		/// Writes a 401 carrying each header from the challenge; Content-Length 0 keeps the
		/// connection framed so the client can retry with credentials.
		/// </summary>
		private void SendAuthChallange(HttpConnectionContext connectionContext, WebHeaderCollection challenge) {
			HttpResponseWriter writer = connectionContext.TakeResponseWriter();
			writer.WriteStatusLine(401, "Unauhorized");
			writer.WriteHeaderLine("Server", "WCFX");
			for (int i = 0; i < challenge.Count; i++) {
				writer.WriteHeaderLine(challenge.Keys[i], challenge[i]);
			}
			writer.WriteHeaderLine("Content-Length", "0");
			writer.WriteEndHeader();
			writer.Flush();
		}

		#endregion

		#region ReadRequestMessage
		/// <summary>
		/// Called for each parsed request: reads its headers, then either answers directly (error,
		/// challenge, metadata) or completes a request context for a receiver.
		/// </summary>
		internal void ReadRequestMessage(HttpRequestReader reader) {
			Message message;
			HttpRequestMessageProperty property = ReadRequestMessageHeader(reader);
			HttpConnectionContext connectionContext = reader.Context;
			string connection = property.Headers["Connection"];
			// Only the exact lowercase value turns keep-alive off for this connection.
			if (connection == "close") reader.Context._keepAlive = false;
			// The SOAPAction header arrives quoted, e.g. "urn:Op" becomes urn:Op; it is used as
			// the action when the message carries none.
			string action = StringUtils.TrimQuotedString(property.Headers["SOAPAction"]);
			bool getWsdl = false;
			bool ignoreContent = false;

			try {
				property.Method = reader.Method;
				// Methods other than POST and PUT carry no body; they become an empty
				// MessageVersion.None message with the SOAPAction as its action.
				if (reader.Method != "POST" &&
					reader.Method != "PUT") {
					message = Message.CreateMessage(MessageVersion.None, action);
					if (reader.Method == "GET" && _enableGetWsdl) {
						getWsdl = true;
					} else if (_messageEncoder.MessageVersion != MessageVersion.None) {
						connectionContext.SendError(400);
						connectionContext.Close();
						return;
					} else if (_wwwAuthentication != null) {
						WebHeaderCollection challenge = _wwwAuthentication.Authorize(connectionContext, this, property);
						if (challenge != null) {
							SendAuthChallange(connectionContext, challenge);
							return;
						}
					}
					// Marks that no body was read, so the reader is closed once the request has
					// been handed to a waiting receiver.
					ignoreContent = true;
				} else {
					string expect = property.Headers["Expect"];
					// Must be answered before the content is read, otherwise a client waiting for
					// the interim response would not send the body.
					if (expect != null && expect.ToLower() == "100-continue") {
						Send100Continue(reader.Context);
					}

					if (_wwwAuthentication != null) {
						WebHeaderCollection challenge = _wwwAuthentication.Authorize(connectionContext, this, property);
						if (challenge != null) {
							// The body is consumed before the 401 so that the next request on this
							// connection starts at a request line.
							SkipMessageContent(reader, property.Headers);
							SendAuthChallange(connectionContext, challenge);
							return;
						}
					}
					message = ReadMessageContent(reader, property.Headers);
				}
				message.Properties[HttpRequestMessageProperty.Name] = property;
				RemoteEndpointMessageProperty remoteEndpointProperty;
				if (connectionContext.RemoteEndpoint != null) {
					remoteEndpointProperty = new RemoteEndpointMessageProperty(connectionContext.RemoteEndpoint.Address.ToString(), connectionContext.RemoteEndpoint.Port);
					message.Properties[RemoteEndpointMessageProperty.Name] = remoteEndpointProperty;
				}

				Uri requestUri;
				if (property.QueryString == _listenUri.AbsolutePath) {
					requestUri = _listenUri;
					property.QueryString = string.Empty;
				} else {
					requestUri = new Uri(_listenUri, property.QueryString);
					property.QueryString = requestUri.Query;
				}
				message.Properties.Via = requestUri;

				HttpRequestContext rc;
				ILiteHttpReplyChannel replyChannel = this;
				// A null result means the metadata was already written; otherwise the request has
				// become a Get message whose reply goes to the interceptor.
				if (getWsdl) {
					message = HandleGetWSDL(message, connectionContext);
					//If message is null, response was sent via HandleGetWsdl method
					if (message == null) {
						reader.Close();
						return;
					}
					replyChannel = _wsdlReplyInterceptor;
				}

				if (message.Headers.Action == null) message.Headers.Action = action;
				//Manual addressing MUST be enabled for this work correctly
				if (message.Headers.To == null) {
					if (_manualAddressing) message.Headers.To = requestUri; else message.Headers.To = _localAddress.Uri;
				}
				// One lock covers both queues, so a request and a receiver arriving at the same
				// time cannot miss each other.
				lock (_messageQueue) {
					if (_waitersQueue.Count > 0) {
						rc = _waitersQueue.Dequeue();
					} else {
						// No receiver is waiting: the request is parked already completed and with
						// no callback, so the next receive takes it at once.
						rc = CreateRequestContext(replyChannel, null, null);
						_messageQueue.Enqueue(rc);
						rc.Complete(replyChannel, message, property, connectionContext, true);
						return;
					}
				}

				// Completed outside the lock because the waiter's callback runs here, on this
				// thread.
				rc.Complete(replyChannel, message, property, connectionContext, false);
				if (ignoreContent) reader.Close();
			} catch (Exception e) {
				Trace.WriteLine(e.Message, "Error");
				if (connectionContext.State == CommunicationState.Opened) {
					connectionContext.SendError(400);
					connectionContext.Close();
				}
				message = null;
				property = null;
			}
		}
		#endregion

		#region HandleGetWSDL
		/// <summary>
		/// Returns null when it answered the request itself from metadata cached for the listen
		/// URI; an empty query defaults to ?wsdl and any other is lowercased, so ?WSDL and ?wsdl
		/// match. Without cached metadata it returns a WS-Transfer Get request, keeping Via and the
		/// HTTP request property, for the service to answer.
		/// </summary>
		private Message HandleGetWSDL(Message message, HttpConnectionContext connectionContext) {
			ServiceMetadataInfo info = MetadataCollection.LocateMetadata(_listenUri.ToString());
			if (info != null) {
				string query = message.Properties.Via.Query;
				if (string.IsNullOrEmpty(query)) query = "?wsdl"; else query = query.ToLower();
				WriteMetadata(query, info, connectionContext);
				return null;
			} else {
				Message result = Message.CreateMessage(MessageVersion.Soap12WSAddressing10, "http://schemas.xmlsoap.org/ws/2004/09/transfer/Get");
				result.Properties.Via = message.Properties.Via;
				result.Properties[HttpRequestMessageProperty.Name] = message.Properties[HttpRequestMessageProperty.Name];
				message.Close();
				return result;
			}
		}
		#endregion

		#region WriteMetadata
		/// <summary>
		/// The whole document is rendered into memory first, so a 404 can still be sent, before any
		/// status line, when info cannot produce the requested item.
		/// </summary>
		private void WriteMetadata(string queryString, ServiceMetadataInfo info, HttpConnectionContext connectionContext) {
			if (queryString.StartsWith("?", StringComparison.OrdinalIgnoreCase)) queryString = queryString.Substring(1);
			MemoryStream ms = new MemoryStream();
			using(XmlWriter writer = XmlWriter.Create(ms)) {
				if (!info.WriteMetadata(queryString, writer)) {
					connectionContext.SendError(404);
					connectionContext.Close();
					return;
				}
			}
			// The write is bracketed by a write timeout started here and ended once the writer is
			// closed.
			connectionContext.BeginWriteTimeout(DefaultSendTimeout);
			HttpResponseWriter responseWriter = connectionContext.TakeResponseWriter();
			responseWriter.WriteStatusLine(200, "OK");
			responseWriter.WriteHeaderLine("Server", "WCFX");
			responseWriter.WriteHeaderLine("Content-Type", "text/xml; charset=utf-8");
			// Keep-alive is turned off for this connection, so it ends after the metadata.
			responseWriter.WriteHeaderLine("Connection", "close");
			responseWriter.Context._keepAlive = false;
			// GetBuffer returns the underlying array, which may be longer than the data, so
			// ms.Length bounds what is written.
			responseWriter.WriteContent(ms.GetBuffer(), 0, (int)ms.Length);
			responseWriter.Close();
			connectionContext.EndWriteTimeout();
		}
		#endregion

		#region IHttpUsernamePasswordValidator Members

		/// <summary>
		/// Called by HttpAuthentication with the credentials from a request. Only Custom mode is
		/// handled: the configured validator decides, and the exception it throws rejects the
		/// credentials; any other mode throws NotSupportedException.
		/// </summary>
		void IHttpUsernamePasswordValidator.Validate(string username, string password) {
			switch (_serviceCredentials.UserNameAuthentication.UserNamePasswordValidationMode) {
				case UserNamePasswordValidationMode.Custom:
					System.IdentityModel.Selectors.UserNamePasswordValidator validator = _serviceCredentials.UserNameAuthentication.CustomUserNamePasswordValidator;
					if (validator == null) throw new CommunicationException("Username and password authentication is enabled but custom username and password validator is not provided.");
					validator.Validate(username, password);
					break;
				default:
					throw new NotSupportedException("UserNamePasswordValidationMode '" + _serviceCredentials.UserNameAuthentication.UserNamePasswordValidationMode + "' is not supported.");
			}
		}

		#endregion

		#region ILiteHttpReplyChannel Members

		/// <summary>
		/// Runs SendResponse through BeginInvoke; EndSendResponse must be called with the returned
		/// result to finish the call.
		/// </summary>
		IAsyncResult ILiteHttpReplyChannel.BeginSendResponse(HttpRequestContext context, Message message, TimeSpan timeout, AsyncCallback callback, object state) {
			return _sendResponseDelegate.BeginInvoke(context, message, timeout, callback, state);
		}

		IAsyncResult ILiteHttpReplyChannel.BeginSendResponse(HttpRequestContext context, Message message, AsyncCallback callback, object state) {
			return ((ILiteHttpReplyChannel)this).BeginSendResponse(context, message, DefaultSendTimeout, callback, state);
		}

		void ILiteHttpReplyChannel.EndSendResponse(IAsyncResult result) {
			_sendResponseDelegate.EndInvoke(result);
		}

		/// <summary>
		/// Writes the HTTP response for one request; a null reply means a one-way operation and
		/// yields 202 Accepted with no body. Exceptions are not rethrown: the connection is closed
		/// and the error traced, so Reply callers do not see write failures.
		/// </summary>
		void ILiteHttpReplyChannel.SendResponse(HttpRequestContext context, Message message, TimeSpan timeout) {
			try {
				// Started before the writer is taken and ended after it is closed, or in the
				// catch.
				context._connection.BeginWriteTimeout(timeout);
				HttpResponseWriter writer = context._connection.TakeResponseWriter();
				writer.Init(context._connection);
				
				if (message != null) {
					writer.WriteStatusLine(200, "OK");
					writer.WriteHeaderLine("Server", "WCFX");
					// A message without WS-Addressing gets Action, ReplyTo and FaultTo cleared
					// before it is encoded.
					if (message.Version.Addressing == AddressingVersion.None) {
						message.Headers.Action = null;
						message.Headers.ReplyTo = null;
						message.Headers.FaultTo = null;
					}
					// An empty plain-HTTP reply needs no encoder: only headers with Content-Length
					// 0 are written.
					if (message.IsEmpty && message.Version == MessageVersion.None) {
						writer.WriteHeaderLine("Content-Length", "0");
						if (!_keepAliveEnabled || !context._connection._keepAlive) {
							writer.WriteHeaderLine("Connection", "close");
							writer.Context._keepAlive = false;
						}
						writer.WriteEndHeader();
					} else {
						ContentEncoding contentEncoding = null;
						HttpResponseMessageProperty property;
						MessageEncoder messageEncoder = _messageEncoder;
						string contentType = null;
						// Headers the service set on HttpResponseMessageProperty are written as
						// given; their Content-Type, when present, also picks the encoder and
						// suppresses the generated Content-Type header.
						if (TryGetHttpResponseMessageProperty(message, out property)) {
							contentType = property.Headers["Content-Type"];
							WriteWebHeaders(writer, property.Headers);
						}

						if (!string.IsNullOrEmpty(contentType)) {
							messageEncoder = GetMessageEncoder(contentType);
						} else {
							// Otherwise the encoder comes from the client's Accept header when a
							// selector exists; if that leaves the default, the encoder that
							// decoded the request is used, so the reply matches the request's
							// format.
							string accept = context._property.Headers["Accept"];
							if (_messageEncoderSelector != null && !string.IsNullOrEmpty(accept)) {
								messageEncoder = GetMessageEncoder(accept);
							}
							if (messageEncoder == _messageEncoder && context._requestMessageEncoder != null) {
								messageEncoder = context._requestMessageEncoder;
							}
							writer.WriteHeaderLine("Content-Type", messageEncoder.ContentType);
						}

						// Compression applies only when it is enabled and the client sent
						// Accept-Encoding; SelectContentEncoding chooses among the encodings
						// listed there.
						if (_compressionMode != SmartCompressionMode.None) {
							string acceptEncoding = context._property.Headers["Accept-Encoding"];
							if (acceptEncoding != null) contentEncoding = EncodingContext.SelectContentEncoding(acceptEncoding);
						}

						// The connection closes unless the channel allows keep-alive and the
						// connection still has it, e.g. a request that sent Connection: close
						// turns it off.
						if (!_keepAliveEnabled || !context._connection._keepAlive) {
							writer.WriteHeaderLine("Connection", "close");
							writer.Context._keepAlive = false;
						}
						WriteMessageContent(writer, message, messageEncoder, null, contentEncoding, false);
					}
				} else {
					writer.WriteStatusLine(202, "Accepted");
					writer.WriteHeaderLine("Server", "WCFX");
					writer.WriteHeaderLine("Content-Length", "0");
					if (!_keepAliveEnabled || !context._connection._keepAlive) {
						writer.WriteHeaderLine("Connection", "close");
						writer.Context._keepAlive = false;
					}
					writer.WriteEndHeader();
				}
				writer.Close();
				context._connection.EndWriteTimeout();
			} catch (Exception e) {
				if (context._connection != null) {
					context._connection.EndWriteTimeout();
					context._connection.Close();
				}
				Trace.WriteLine(e.Message, "Error");
			}
		}

		/// <summary>
		/// Returns true whenever the property key exists; property is then null if the stored value
		/// is of another type.
		/// </summary>
		private bool TryGetHttpResponseMessageProperty(Message message, out HttpResponseMessageProperty property) {
			object o;
			if (message.Properties.TryGetValue(HttpResponseMessageProperty.Name, out o)) {
				property = o as HttpResponseMessageProperty;
				return true;
			} else {
				property = null;
				return false;
			}
		}

		void ILiteHttpReplyChannel.SendResponse(HttpRequestContext context, Message message) {
			((ILiteHttpReplyChannel)this).SendResponse(context, message, DefaultSendTimeout);
		}

		void ILiteHttpReplyChannel.Abort() {
			Abort();
		}

		void ILiteHttpReplyChannel.ReturnRequestContext(HttpRequestContext requestContext) {
		}

		#endregion

		#region ReadRequestMessageHeader
		/// <summary>
		/// Reads header lines until the reader reaches the body state; a repeated header name is
		/// merged by WebHeaderCollection.Add into one comma-separated value.
		/// </summary>
		private HttpRequestMessageProperty ReadRequestMessageHeader(HttpRequestReader reader) {
			HttpRequestMessageProperty property = new HttpRequestMessageProperty();
			property.Method = reader.Method;
			property.QueryString = reader.RequestUri;
			while (reader.State != HttpMessageReaderState.Body) {
				string name, value;
				reader.ReadHeaderLine(out name, out value);
				property.Headers.Add(name, value);
			}
			return property;
		}
		#endregion

		#region BeginReceiveRequest & Friends
		public IAsyncResult BeginReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state) {
			return BeginTryReceiveRequest(timeout, callback, state);
		}

		public IAsyncResult BeginReceiveRequest(AsyncCallback callback, object state) {
			return BeginTryReceiveRequest(DefaultReceiveTimeout, callback, state);
		}

		/// <summary>
		/// If a request is already parked, its context is reused, bound to this caller's callback
		/// and state, and the callback runs synchronously on this thread. Otherwise a new context
		/// waits in _waitersQueue until ReadRequestMessage completes it.
		/// </summary>
		public IAsyncResult BeginTryReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state) {
			ThrowIfDisposedOrNotOpen();
			HttpRequestContext rc;
			lock (_messageQueue) {
				if (_messageQueue.Count > 0) {
					rc = _messageQueue.Dequeue();
					rc.Init(this, callback, state);
				} else {
					rc = CreateRequestContext(this, callback, state);
					_waitersQueue.Enqueue(rc);
					return rc;
				}
			}
			if (callback != null) callback(rc);
			return rc;
		}

		public IAsyncResult BeginWaitForRequest(TimeSpan timeout, AsyncCallback callback, object state) {
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// A false result from EndTryReceiveRequest becomes a TimeoutException.
		/// </summary>
		public RequestContext EndReceiveRequest(IAsyncResult result) {
			RequestContext context;
			bool value = EndTryReceiveRequest(result, out context);
			if (!value) throw new TimeoutException("Timed out while trying to receive the message.");
			return context;
		}

		/// <summary>
		/// Waits without limit for the context; a completed context with no request message, as
		/// when closing completes the waiters, yields true with a null context.
		/// </summary>
		public bool EndTryReceiveRequest(IAsyncResult result, out RequestContext context) {
			HttpRequestContext requestContext = result as HttpRequestContext;
			if (requestContext == null) throw new ArgumentException();
			bool completed = requestContext.End(-1);
			if (completed && requestContext.RequestMessage != null) {
				context = requestContext;
			} else context = null;
			return completed;
		}

		public bool EndWaitForRequest(IAsyncResult result) {
			throw new Exception("The method or operation is not implemented.");
		}

		public EndpointAddress LocalAddress {
			get { return _localAddress; }
		}

		public RequestContext ReceiveRequest(TimeSpan timeout) {
			RequestContext rc;
			if (!TryReceiveRequest(timeout, out rc)) throw new TimeoutException();
			return rc;
		}

		public RequestContext ReceiveRequest() {
			return ReceiveRequest(DefaultReceiveTimeout);
		}

		/// <summary>
		/// Blocking variant: takes a parked request or enqueues itself as a waiter, then waits for
		/// the remaining time. A true result with a null context means the channel closed while
		/// waiting.
		/// </summary>
		public bool TryReceiveRequest(TimeSpan timeout, out RequestContext result) {
			ThrowIfDisposedOrNotOpen();
			TimeoutHelper helper = new TimeoutHelper(timeout);				
			HttpRequestContext rc;
			lock (_messageQueue) {
				if (_messageQueue.Count > 0) {
					rc = _messageQueue.Dequeue();
				} else {
					rc = CreateRequestContext(this, null, null);
					_waitersQueue.Enqueue(rc);
				}
			}
			// A parked request is already completed, so End returns at once.
			if (rc.End((int)helper.MillisecondsRemaining)) {
				if (rc.RequestMessage != null) result = rc; else result = null;
				return true;
			} else {
				lock (_messageQueue) {
					// A timed-out waiter is taken out of the queue so ReadRequestMessage does not
					// hand a later request to a caller that has given up.
					RemoveWaiter(rc);
				}
				result = null;
				return false;
			}
		}

		/// <summary>
		/// Rotates the queue once, re-enqueuing all but rc so the other waiters keep their order,
		/// e.g. [A, rc, B] becomes [A, B]; callers must hold lock(_messageQueue).
		/// </summary>
		private void RemoveWaiter(HttpRequestContext rc) {
			int count = _waitersQueue.Count;
			for (int i = 0; i < count; i++) {
				HttpRequestContext waiter = _waitersQueue.Dequeue();
				if (waiter != rc) _waitersQueue.Enqueue(waiter);
			}
		}

		/// <summary>
		/// Reports only whether a request is already parked, without blocking.
		/// </summary>
		public bool WaitForRequest(TimeSpan timeout) {
			ThrowIfDisposedOrNotOpen();
			lock (_messageQueue) {
				if (_messageQueue.Count > 0) return true;
				return false;
			}
		}
		#endregion
		#region OnClose
		/// <summary>
		/// Aborting is handled as a close.
		/// </summary>
		protected override void OnAbort() {
			OnClose(DefaultCloseTimeout);
		}

		/// <summary>
		/// Closing runs synchronously before this returns; an exception is recorded with OnFault
		/// and the result is already complete.
		/// </summary>
		protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) {
			SyncAsyncResult result = new SyncAsyncResult();
			result.Init(callback, state, (int)timeout.TotalMilliseconds);
			try {
				OnClose(timeout);
			} catch (Exception e) {
				result.OnFault(e);
			}
			result.OnCompleted(true);
			return result;
		}

		protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) {
			SyncAsyncResult result = new SyncAsyncResult();
			result.Init(callback, state, (int)timeout.TotalMilliseconds);
			try {
				OnOpen(timeout);
			} catch (Exception e) {
				result.OnFault(e);
			}
			result.OnCompleted(true);
			return result;
		}

		/// <summary>
		/// Waiters are completed with no message, so pending receives end with a null context;
		/// parked requests are closed, which closes their request messages.
		/// </summary>
		protected override void OnClose(TimeSpan timeout) {
			lock (_messageQueue) {
				// The queues are emptied before the waiters are completed: a waiter's callback may
				// close this channel again on the same thread.
				HttpRequestContext[] waiters = _waitersQueue.ToArray();
				HttpRequestContext[] messages = _messageQueue.ToArray();
				_waitersQueue.Clear();
				_messageQueue.Clear();
				foreach (HttpRequestContext context in waiters) {
					context.Complete(null, null, null, null, false);
					context.Close();
				}
				foreach (HttpRequestContext context in messages) {
					context.Close();
				}
			}
		}

		protected override void OnEndClose(IAsyncResult result) {
			SyncAsyncResult sar = result as SyncAsyncResult;
			sar.End();
		}

		protected override void OnEndOpen(IAsyncResult result) {
			SyncAsyncResult sar = result as SyncAsyncResult;
			sar.End();
		}

		protected override void OnOpen(TimeSpan timeout) {
		}
		#endregion

		#region Class MexWSDLReplyInterceptor
		/// <summary>
		/// Reply channel for forwarded WSDL GETs: the service's reply body is parsed as metadata,
		/// cached for the listen URI so later GETs are served directly by HandleGetWSDL, and
		/// written to the client as an HTTP metadata response.
		/// </summary>
		private sealed class MexWSDLReplyInterceptor : ILiteHttpReplyChannel {
			private HttpReplyChannel _replyChannel;
			private SendResponseDeleage _sendResponseDelegate;

			public MexWSDLReplyInterceptor(HttpReplyChannel replyChannel) {
				_replyChannel = replyChannel;
				_sendResponseDelegate = new SendResponseDeleage(SendResponse);
			}

			#region ILiteHttpReplyChannel Members

			public IAsyncResult BeginSendResponse(HttpRequestContext context, Message message, TimeSpan timeout, AsyncCallback callback, object state) {
				return _sendResponseDelegate.BeginInvoke(context, message, timeout, callback, state);
			}

			public IAsyncResult BeginSendResponse(HttpRequestContext context, Message message, AsyncCallback callback, object state) {
				return _sendResponseDelegate.BeginInvoke(context, message, _replyChannel.DefaultSendTimeout, callback, state);
			}

			public void EndSendResponse(IAsyncResult result) {
				_sendResponseDelegate.EndInvoke(result);
			}

			public void SendResponse(HttpRequestContext context, Message message, TimeSpan timeout) {
				//Try to locate a matching metadata info
				ServiceMetadataInfo info = MetadataCollection.LocateMetadata(_replyChannel._listenUri.ToString());
				// Only the first reply for a listen URI is parsed and registered; once metadata is
				// registered, the reply body is not read.
				if (info == null) {
					info = new ServiceMetadataInfo(_replyChannel._listenUri.ToString());
					info.Init(message.GetReaderAtBodyContents());
					MetadataCollection.RegisterMetadata(_replyChannel._listenUri.ToString(), info);
				}
				// The query comes from the Via of the forwarded Get message, which HandleGetWSDL
				// copied from the original request.
				_replyChannel.WriteMetadata(context.RequestMessage.Properties.Via.Query, info, context._connection);
			}

			public void SendResponse(HttpRequestContext context, Message message) {
				SendResponse(context, message, _replyChannel.DefaultSendTimeout);
			}

			public void Abort() {
				_replyChannel.Abort();
			}

			public void ReturnRequestContext(HttpRequestContext requestContext) {
				((ILiteHttpReplyChannel)_replyChannel).ReturnRequestContext(requestContext);
			}

			#endregion
		}
		#endregion
	}
}
