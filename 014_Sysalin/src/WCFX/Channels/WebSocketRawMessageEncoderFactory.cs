/*
 * Supplies a message encoder for raw WebSocket traffic that does not parse bytes. Reading any
 * buffer or stream yields a fresh, empty WebSocketChannelEvent, and writing always throws
 * NotSupportedException. WebSocketChannelEvent is a Message with no addressing version, a fixed
 * Action and an empty body. Its text and binary payloads are read lazily from an attached
 * WebSocketInboundMessage and then cached, or are set directly.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

using WebSocketSecurityException = Sysalin.WebSockets.WebSocketSecurityException;
using WebSocketInboundMessage = Sysalin.WebSockets.WebSocketInboundMessage;
 

namespace Sysalin.WCFX.Channels
{    
    class WebSocketRawMessageEncoderFactory : MessageEncoderFactory
    {
        public const string ContentType = "application/x-raw-websocket-message";
        /// <summary>
        /// One encoder instance is shared by every caller of Encoder.
        /// </summary>
        readonly MessageEncoder _messageEncoder = new WebSocketMessageEncoder();

        public override MessageEncoder Encoder
        {
            get { return _messageEncoder; }
        }
        
        public override MessageVersion MessageVersion
        {
            get { return MessageVersion.None; }
        }


        class WebSocketMessageEncoder : MessageEncoder
        {
            public override string ContentType
            {
                get
                {
                    return WebSocketRawMessageEncoderFactory.ContentType;
                }
            }
           
            public override string MediaType
            {
                get
                {
                    return WebSocketRawMessageEncoderFactory.ContentType;
                }
            }
          
            public override MessageVersion MessageVersion
            {
                get
                {
                    return MessageVersion.None;
                }
            }
            
            /// <summary>
            /// Neither the buffer nor the content type is examined. The returned event's data never
            /// comes from these bytes.
            /// </summary>
            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                return new WebSocketChannelEvent();
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                return new WebSocketChannelEvent();
            }
            
            /// <summary>
            /// Outbound messages cannot be encoded through this class; both WriteMessage overloads
            /// throw.
            /// </summary>
            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                throw new NotSupportedException();                
            }
            
            public override void WriteMessage(Message message, Stream stream)
            {
                throw new NotSupportedException();                
            }    
        }
    }        
    
    #region WebSocketChannelEvent

    public class WebSocketChannelEvent : Message
    {        
        /// <summary>
        /// Every event carries this Action in its headers, set in the constructor.
        /// </summary>
        internal const string Action = "Message";
        readonly MessageHeaders _messageHeaders = new MessageHeaders(MessageVersion.None);
        readonly MessageProperties _messageProperties = new MessageProperties();
        /// <summary>
        /// Byte limit passed to both payload reads. It is int.MaxValue by default, so there is no
        /// cap unless it is lowered.
        /// </summary>
        internal int MaxReceivedMessageSize = int.MaxValue;
        ArraySegment<byte> _binaryPayload;
        string _text;
        public Sysalin.WebSockets.WebSocketChannel Channel;

        public WebSocketChannelEvent()
        {
            Headers.Action = Action;
        } 

        public override MessageHeaders Headers
        {
            get { return _messageHeaders; }
        }

        /// <summary>
        /// No body is ever written; the data lives in BinaryPayload and TextPayload instead.
        /// </summary>
        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            // empty body
        }

        public override MessageProperties Properties
        {
            get { return _messageProperties; }
        }

        public override MessageVersion Version
        {
            get { return MessageVersion.None; }
        }


        /// <summary>
        /// Gets or sets the type of event received in the <see cref="WebSocketChannelEvent" />.
        /// </summary>
        public WebSocketEventType EventType { get; set; }

        /// <summary>
        /// Contains the error, if any.
        /// </summary>
        public Exception Error { get; set; }


        /// <summary>
        /// Contains the close code.
        /// </summary>
        public short CloseCode { get; set; }

        /// <summary>
        /// If the message is binary, this contains the binary payload.
        /// </summary>
        public ArraySegment<byte> BinaryPayload
        {
            get
            {
                // The inbound message is read only while the cached segment is still the default,
                // so the first access reads and later ones reuse the result. If the read itself
                // returns a default segment, each access reads again. A non-default value set
                // through the setter replaces the lazy read.
                if (_binaryPayload == default(ArraySegment<byte>) && InboundMessage != null)
                {
                    _binaryPayload = InboundMessage.ReadAsBytes(null, MaxReceivedMessageSize);
                }                
                return _binaryPayload;
            }
            set
            {
                _binaryPayload = value;
            }
        }

        /// <summary>
        /// If the message is text, this contains the text payload.
        /// </summary>
        public string TextPayload 
        {
            get 
            {
                // Same lazy pattern as BinaryPayload, keyed on null. Assigning null makes the next
                // access read from InboundMessage again.
                if (_text == null && InboundMessage != null)
                {
                    _text = InboundMessage.ReadAsString(MaxReceivedMessageSize);
                }                
                return _text;
            }
            set 
            {
                _text = value;
            }
        }

       
        /// <summary>
        /// Source for both payload getters. When it is null, they return only what was set
        /// directly.
        /// </summary>
        public Sysalin.WebSockets.WebSocketInboundMessage InboundMessage { get; set; }
    }

    #endregion
}
