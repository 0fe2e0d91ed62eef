/*
 * Gathers fixed message texts for channel, connection, session, HTTP, content negotiation and
 * encoding errors as internal string constants that are referenced by name. Three of them are
 * composite format strings whose {0} and {1} placeholders a caller fills through String.Format;
 * the rest are complete sentences with no placeholders. Because these are const, their text is
 * copied into each place that uses them at compile time, so edits show only after that code is
 * rebuilt.
 */
namespace Sysalin
{
	using System;
	
	
	internal class MessageStrings {
		
        	/// <summary>
        	/// Same text as message_HTTPAuthDoesNotSupportStreaming further down; the two constants
        	/// are separate, so changing the wording of one leaves the other as it is.
        	/// </summary>
        	internal const string message_AuthNotSupportedWithStreaming = "HTTP Authentication cannon be used with Streamed or StreamedRequest transfer mode.";
        	internal const string message_AuthSchemeNotSupported = "Authentication scheme requested by the server is not supported by the client.";
		/// <summary>
		/// Quotes the MaxBytePerRead limit by name, as message_StringToLong quotes MaxStringLength;
		/// the texts need updating by hand if those names change.
		/// </summary>
		internal const string message_BytePerReadLimit = "Cannot read this content due to MaxBytePerRead limit.";
        	internal const string message_CannotHostManyStreamUpgrade = "Cannot host more than one stream upgrade on the same address and port.";
		internal const string message_ChannelAborted = "Channel was aborted by local side.";
		internal const string message_ConnectFailed = "Failed to connect to remote endpoint.";
		internal const string message_ConnectionClosed = "Connection was closed unexpectedly.";
		internal const string message_CONTENT_NEGOTIATION_FAILED = "The client and server cannot agree on a common set of supported content types.";
		internal const string message_ProtocolViolation = "Protocol Violation. Remote side does not use compatible protocol.";
		internal const string message_DuplicateBindingElement = "You can add only one BindingElement of the same type to the collection.";
		internal const string message_FailedToParseContentTypeString = "Failed to parse content type description.";
		internal const string message_FaultMessageReceived = "Remote side had failed to perform operation and responsed with fault message.";
		internal const string message_HandshakeFailedTimeout = "Channel failed to connect to remote host due to timeout during the handshake";
		internal const string message_HTTPAuthDoesNotSupportStreaming = "HTTP Authentication cannon be used with Streamed or StreamedRequest transfer mode.";
		internal const string message_HttpUnauthorized = "Client authorization request was rejected by the HTTP server. Check the client credentials.";
		internal const string message_InvalidAsyncResult = "Provided IAsyncResult object is not valid for this asynchronous operation.";
		internal const string message_InvalidChannelID = "Invalid channel ID in the frame header.";
		internal const string message_InvalidHttpAuthChallange = "Authentication challange from the server does contain required information.";
		/// <summary>
		/// States the accepted range in words only, an offset above 0 and below the buffer length;
		/// the constant itself enforces nothing.
		/// </summary>
		internal const string message_InvalidOffset = "The offset should be more than 0 and less than the length of the buffer.";
		/// <summary>
		/// {0} receives the scheme that was supplied and {1} the expected one; formatting with
		/// "http" and "https" yields "The provided URI scheme 'http' is invalid; expected 'https'."
		/// </summary>
		internal const string message_InvalidUriScheme = "The provided URI scheme '{0}' is invalid; expected '{1}'.";
		internal const string message_invalidUTF8 = "Invalid octet sequence in UTF8-encoded string?";
		/// <summary>
		/// Names MessageEncodingBindingElementCollection literally, as
		/// message_messageEncodingMustBeSpecified names ContentNegotiationBindingElement; renaming
		/// those types does not update these texts.
		/// </summary>
		internal const string message_mebecIsNotInitialized = "MessageEncodingBindingElementCollection is not initialized";
		internal const string message_MessageBodyReaderInvalidState = "The the message body reader is in invalid state.";
		internal const string message_MessageCannotBeSentChannelIsClosed = "Message cannot be sent because connection has been closed.";
		internal const string message_messageEncodingMustBeSpecified = "The message encoding binding element must be added to a binding element collection before the ContentNegotiationBindingElement.";
		internal const string message_NoDefaultOperationSelector = "Cannot dispatch message. Framework did not provide default operation selector.";
		internal const string message_openChannelFromNonSoapTcp = "Soap/Tcp service called by non Soap/Tcp channel.";
		internal const string message_ProcessingDidNotComplete = "Channel was aborted as the local endpoint did not complete receiving the incomming message.";
		internal const string message_ReadFailed = "Read operation failed.";
		internal const string message_ReceivedMessageTooBig = "Received message exceeds the maximum received message size limit.";
		internal const string message_ReceiveTimeout = "Timed out while trying to receive the message.";
		internal const string message_SendTimeout = "Timed out while trying to send the message.";
		internal const string message_ServerRefusedTheSession = "Server had refused to establish a session.";
		internal const string message_StringToLong = "String is longer that MaxStringLength limit.";
		internal const string message_TOO_MANY_OPEN_CHANNELS = "The Server has reached the limit on the total number of open channels for a session.";
		internal const string message_TOO_MANY_OPEN_SESSIONS = "The server has reached the limit on the total number of open TCP connections..";
        	/// <summary>
        	/// {0} takes the HTTP status code and {1} the reason phrase; with 500 and "Internal
        	/// Server Error" the message ends with "status code '500' with reason 'Internal Server
        	/// Error'."
        	/// </summary>
        	internal const string message_UnexpectedHTTPStatusCode = "Remote side sent unexpeced HTTP status code '{0}' with reason '{1}'.";
		internal const string message_UNKNOWN_CHANNEL_ID = "The Server cannot find an appropriate channel and the context, which should correspond to the requested channel-id.";
        	internal const string message_UNKNOWN_ENDPOINT_ADDRESS = "The Server cannot find an appropriate Web service that corresponds to the requested endpoint address.";		
		internal const string message_UnknownSecurityMode = "Unknown transport security mode specified for the channel.";
		internal const string message_UnsupportedSoapEnvelopeFormat = "The format of incomming message SOAP envelope of invalid or unsupported.";		
		/// <summary>
		/// {0} takes the name of the transfer encoding that was rejected; it is the only
		/// placeholder, so String.Format ignores any second argument.
		/// </summary>
		internal const string message_UnsupportedTransferEncoding = "The '{0}' trasnfer encoding is not supported.";
		internal const string message_ValidNumberInContentLength = "The Content-Length header of the incoming messages is not a valid numerical value";

		#region AshxHttpServer Messages

		/// <summary>
		/// Grouped under the AshxHttpServer region; the text contains no placeholders.
		/// </summary>
		internal const string message_ChannelIsFaulted = "Channel is in a Faulted state and cannot be used.";

		#endregion

        #region Fi - StateMode

        /// <summary>
        /// Names FiMessageEncodingBindingElement and its StateMode property and asks both sides to
        /// use the same value, so renaming either member means editing this text.
        /// </summary>
        internal const string message_StateModeError = "Reference to an externa vocabulary is not supported by local side. Make sure that the StateMode property of FiMessageEncodingBindingElement is set to the same value as on remote side.";

        #endregion
	}
}
