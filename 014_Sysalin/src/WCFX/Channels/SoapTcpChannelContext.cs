using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// What a soap.tcp channel was opened with: its channel id on the connection, the service
    /// (endpoint) URI it addresses and the content types both sides agreed on, in the order of
    /// preference.
    /// </summary>
    internal sealed class SoapTcpChannelSettings
    {
        public SoapTcpChannelSettings()
        {
            MimeTypes = new List<string>();
        }

        public int ChannelID { get; set; }

        public string TargetWSURI { get; set; }

        public List<string> MimeTypes { get; private set; }
    }

    /// <summary>
    /// Picks the encoder for a content type among the encoders a channel negotiated.
    /// </summary>
    internal sealed class MessageEncoderSelector
    {
        private MessageEncoder[] _encoders;

        public MessageEncoderSelector()
        {
            _encoders = new MessageEncoder[0];
        }

        public MessageEncoderSelector(MessageEncoder[] encoders)
        {
            _encoders = encoders;
        }

        public void Init(MessageEncoderFactory[] factories)
        {
            _encoders = new MessageEncoder[factories.Length];
            for (int i = 0; i < factories.Length; i++) _encoders[i] = factories[i].Encoder;
        }

        public void Init(MessageEncoder[] encoders)
        {
            _encoders = encoders;
        }

        public MessageEncoder[] Encoders
        {
            get { return _encoders; }
        }

        /// <summary>
        /// Null when no encoder takes the content type.
        /// </summary>
        public MessageEncoder SelectEncoder(string contentType)
        {
            foreach (MessageEncoder encoder in _encoders)
                if (encoder.IsContentTypeSupported(contentType)) return encoder;
            return null;
        }
    }

    /// <summary>
    /// One soap.tcp channel on a connection: its id, the channel object its frames go to, the
    /// encoder it sends with and the content types it negotiated (a content type is sent as the
    /// index of the negotiated type plus its parameters). Channel 0 is the connection's service
    /// channel; closing it closes the connection.
    /// </summary>
    internal sealed class SoapTcpChannelContext
    {
        internal const string PropertyName = "SoapTcpChannelContext";

        private readonly SoapTcpConnection _connection;
        private readonly SoapTcpChannelSettings _settings;
        private readonly Dictionary<string, EncodedContentDescription> _descriptions = new Dictionary<string, EncodedContentDescription>();
        private int _channelID;
        private SoapTcpChannelBase _channel;
        private IDuplexSession _session;
        private bool _closed;

        internal MessageEncoder _messageEncoder;
        internal readonly EventWaitHandle _shareChannelWaitEvent = new ManualResetEvent(true);

        public SoapTcpChannelContext(SoapTcpConnection connection, SoapTcpChannelBase channel, MessageEncoder messageEncoder, SoapTcpChannelSettings settings)
        {
            _connection = connection;
            _channel = channel;
            _messageEncoder = messageEncoder;
            _settings = settings;
            _channelID = settings.ChannelID;
            _session = new SoapTcpSession(this);
        }

        public SoapTcpConnection Connection
        {
            get { return _connection; }
        }

        public int ChannelID
        {
            get { return _channelID; }
            set { _channelID = value; _settings.ChannelID = value; }
        }

        public SoapTcpChannelBase Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        public MessageEncoder MessageEncoder
        {
            get { return _messageEncoder; }
        }

        public SoapTcpChannelSettings Settings
        {
            get { return _settings; }
        }

        public IDuplexSession Session
        {
            get { return _session; }
        }

        /// <summary>
        /// The service channel (channel 0 of the connection) a client channel was opened through.
        /// </summary>
        public SoapTcpServiceChannelClientChannel ClientServiceChannel { get; set; }

        public static SoapTcpChannelSettings GenerateChannelSettings(MessageEncoder[] encoders)
        {
            SoapTcpChannelSettings settings = new SoapTcpChannelSettings();
            foreach (MessageEncoder encoder in encoders)
                if (!settings.MimeTypes.Contains(encoder.ContentType)) settings.MimeTypes.Add(encoder.ContentType);
            return settings;
        }

        public static SoapTcpChannelContext GetFromIncommingMessage(Message message)
        {
            object context;
            if (message.Properties.TryGetValue(PropertyName, out context)) return context as SoapTcpChannelContext;
            return null;
        }

        /// <summary>
        /// The encoder to send with when the peer did not accept the channel's own content type:
        /// the first negotiated one the selector has. Null when the channel's encoder stays.
        /// </summary>
        public MessageEncoder SelectDefaultMessageEncoder(MessageEncoderSelector selector)
        {
            if (_messageEncoder != null && _settings.MimeTypes.Contains(_messageEncoder.ContentType)) return null;
            foreach (string mimeType in _settings.MimeTypes)
            {
                MessageEncoder encoder = selector.SelectEncoder(mimeType);
                if (encoder != null) return encoder;
            }
            throw new ProtocolException("The service accepted none of the channel's content types.");
        }

        /// <summary>
        /// The content type as the index of the longest negotiated type it starts with, and the rest
        /// (";SOAPAction=...") as parameter 1; a type that wasn't negotiated goes whole as
        /// parameter 0 with content id -1.
        /// </summary>
        public EncodedContentDescription EncodeContentDescription(string contentType)
        {
            lock (_descriptions)
            {
                EncodedContentDescription description;
                if (_descriptions.TryGetValue(contentType, out description)) return description;

                description = new EncodedContentDescription();
                int best = -1;
                for (int i = 0; i < _settings.MimeTypes.Count; i++)
                {
                    if (contentType.StartsWith(_settings.MimeTypes[i], StringComparison.Ordinal) && (best < 0 || _settings.MimeTypes[i].Length > _settings.MimeTypes[best].Length))
                        best = i;
                }
                if (best >= 0)
                {
                    description.ContentID = best;
                    string rest = contentType.Substring(_settings.MimeTypes[best].Length);
                    description.Parameters = rest.Length > 0 ? new EncodedContentDescrParam[] { new EncodedContentDescrParam(1, rest) } : new EncodedContentDescrParam[0];
                }
                else
                {
                    description.ContentID = -1;
                    description.Parameters = new EncodedContentDescrParam[] { new EncodedContentDescrParam(0, contentType) };
                }
                if (_descriptions.Count < 64) _descriptions[contentType] = description;
                return description;
            }
        }

        public string DecodeContentType(int contentID, EncodedContentDescrParam[] parameters)
        {
            string contentType = contentID >= 0 && contentID < _settings.MimeTypes.Count ? _settings.MimeTypes[contentID] : "";
            if (parameters != null)
            {
                foreach (EncodedContentDescrParam parameter in parameters)
                {
                    if (parameter.ParamID == 0) contentType = parameter.Value;
                    else if (parameter.ParamID == 1) contentType += parameter.Value;
                }
            }
            return contentType;
        }

        public Stream CreateMessageStream(EventWaitHandle channelWaitHandle, int channelID, EncodedContentDescription contentDescription, BufferManager bufferManager, TimeoutHelper timeoutHelper)
        {
            return _connection.CreateMessageStream(channelWaitHandle, channelID, contentDescription, bufferManager, timeoutHelper);
        }

        public void SendCompleteMessage(EventWaitHandle channelWaitHandle, int channelID, EncodedContentDescription contentDescription, BufferManager bufferManager, TimeoutHelper timeoutHelper, ArraySegment<byte> message)
        {
            _connection.SendCompleteMessage(channelWaitHandle, channelID, contentDescription, bufferManager, timeoutHelper, message);
        }

        public void BeginReadMessage()
        {
            _connection.BeginReadMessage();
        }

        /// <summary>
        /// Detaches the channel from the connection; the service channel (id 0) takes the
        /// connection down with it.
        /// </summary>
        public void Close()
        {
            if (_closed) return;
            _closed = true;
            _shareChannelWaitEvent.Reset();
            _connection.UnregisterChannel(this);
            if (_channelID == 0) _connection.Close();
        }

        public void Abort()
        {
            Close();
        }

        /// <summary>
        /// The session of a soap.tcp channel: one channel id on one connection.
        /// </summary>
        private sealed class SoapTcpSession : IDuplexSession
        {
            private readonly string _id = "urn:uuid:" + Guid.NewGuid();
            private readonly SoapTcpChannelContext _context;

            public SoapTcpSession(SoapTcpChannelContext context)
            {
                _context = context;
            }

            public string Id
            {
                get { return _id; }
            }

            public void CloseOutputSession()
            {
                CloseOutputSession(TimeSpan.MaxValue);
            }

            /// <summary>
            /// No more messages go out on this channel.
            /// </summary>
            public void CloseOutputSession(TimeSpan timeout)
            {
                _context._shareChannelWaitEvent.Reset();
            }

            public IAsyncResult BeginCloseOutputSession(AsyncCallback callback, object state)
            {
                return BeginCloseOutputSession(TimeSpan.MaxValue, callback, state);
            }

            public IAsyncResult BeginCloseOutputSession(TimeSpan timeout, AsyncCallback callback, object state)
            {
                CloseOutputSession(timeout);
                SyncCompleteResult result = new SyncCompleteResult(state, true);
                if (callback != null) callback(result);
                return result;
            }

            public void EndCloseOutputSession(IAsyncResult result)
            {
            }
        }
    }
}
