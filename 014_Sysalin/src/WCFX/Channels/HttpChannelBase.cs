/*
 * Common base for HTTP channels that turns HTTP bodies into WCF messages and back, sharing one
 * BufferManager, two pools of reader streams and one encoding context. On the read side,
 * Content-Type picks the message encoder. Transfer-Encoding, Content-Length or reading until the
 * connection is drained decides how the body is framed, and an optional Content-Encoding layer
 * decodes it. Transfer mode then chooses buffered or streamed deserialization. On the write side,
 * GetContentStream stacks transfer and content encoding and WriteMessageContent serializes through
 * it. In buffered mode a written body can be kept so TryWriteSavedMessageContent can send the same
 * bytes again.
 */
using Sysalin.Lzf;
using Sysalin.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml.Serialization;

namespace Sysalin.WCFX.Channels
{
    abstract class HttpChannelBase : ChannelBase
    {
        TransferModeX _transferMode;
        HttpEncodingContext _encodingContext;
        BufferManager _bufferManager;
        /// <summary>
        /// Created on first use by GetDefaultTransferEncoding and reused for every later write that
        /// needs it.
        /// </summary>
        HttpChunkedTransferEncoding _defaultTransferEncoding = null;
        MessageEncodingBindingElementCollection _messageEncodingSet;
        long _maxReceivedMessageSize;
        int _maxHeaderSize;
        /// <summary>
        /// Reader streams are reused: a pooled one is re-initialized with Init, and a new one is
        /// given the pool in its constructor.
        /// </summary>
        SynchronizedObjectPool<HttpKnownLengthReaderStream> _klStreamPool;
        SynchronizedObjectPool<HttpDrainConnectionReaderStream> _drcStreamPool;
        /// <summary>
        /// Above zero, content encoding goes through HttpThresholdStream with this value; at zero
        /// or below every body is encoded and Content-Encoding is written at once.
        /// </summary>
        int _thrashold;
        /// <summary>
        /// Bytes of the last message written with save set, held in a BufferManager buffer until
        /// the next save replaces it; the default value has Count 0, meaning nothing saved.
        /// </summary>
        ArraySegment<byte> _savedMessageContent;
        Message _savedMessage;

        protected MessageEncoder _messageEncoder;
        protected MessageEncoderSelector _messageEncoderSelector;

        public HttpChannelBase(
            ChannelManagerBase channelManager,
            TransferModeX transferMode,
            BufferManager bufferManager,
            MessageEncoder messageEncoder,
            MessageEncodingBindingElementCollection messageEncodingSet,
            HttpEncodingContext context,
            long maxReceivedMessageSize,
            int compressionThreshold)
            : base(channelManager)
        {
            _thrashold = compressionThreshold;
            _encodingContext = context;
            _transferMode = transferMode;
            _bufferManager = bufferManager;
            _messageEncoder = messageEncoder;
            _maxReceivedMessageSize = maxReceivedMessageSize;
            // Clamps the limit into int range for WriteMessage: 65536 stays 65536, while a limit
            // of 5000000000 becomes Int32.MaxValue.
            _maxHeaderSize = (int)(Int32.MaxValue > maxReceivedMessageSize ? maxReceivedMessageSize : Int32.MaxValue);
            _savedMessage = null;
            _klStreamPool = new SynchronizedObjectPool<HttpKnownLengthReaderStream>();
            _drcStreamPool = new SynchronizedObjectPool<HttpDrainConnectionReaderStream>();

            // Runs last because the selector built there includes _messageEncoder as its fallback.
            SetContentNegotiation(messageEncodingSet);
        }

        protected Message SavedMessage
        {
            get { return _savedMessage; }
        }

        /// <summary>
        /// Reads and discards a body, choosing the body stream as ReadMessageContent does but with
        /// no size limit, no empty-body shortcut and no content decoding. It still records the
        /// chosen encoder on the reader context.
        /// </summary>
        protected void SkipMessageContent(HttpMessageReader reader, WebHeaderCollection headers)
        {
            string transferEncodingName = headers["Transfer-Encoding"];

            string contentEncodingName = headers["Content-Encoding"];

            string contentLengthString = headers["Content-Length"];

            string contentType = headers["Content-Type"];

            TransferEncoding transferEncoding = null;
            Stream contentStream = null;

            MessageEncoder messageEncoder = GetMessageEncoder(contentType);
            reader.Context._usedMessageEncoding = messageEncoder;

            // Precedence: Transfer-Encoding wins over Content-Length, and with neither header the
            // body is read until the connection is drained.
            if (transferEncodingName != null)
            {
                transferEncoding = _encodingContext.GetTransferEncoding(transferEncodingName);

                if (transferEncoding == null)
                {
                    throw new CommunicationException(String.Format("The '{0}' trasnfer encoding is not supported.", transferEncodingName));
                }

                contentStream = transferEncoding.CreateIntputStream(reader);
            }
            else if (contentLengthString != null)
            {
                int contentLength;

                // TryParse rejects non-numeric text and values past Int32.MaxValue, such as a
                // Content-Length of 3000000000.
                if (!int.TryParse(contentLengthString, out contentLength))
                {
                    throw new CommunicationException("The Content-Length header of the incoming messages is not a valid numerical value");
                }

                HttpKnownLengthReaderStream klStream;

                if (_klStreamPool.TakeFromInstance(out klStream))
                {
                    klStream.Init(reader, contentLength);
                    contentStream = klStream;
                }
                else contentStream = new HttpKnownLengthReaderStream(_klStreamPool, reader, contentLength);
            }
            else // Connection drained
            {
                HttpDrainConnectionReaderStream drcStream;

                if (_drcStreamPool.TakeFromInstance(out drcStream))
                {
                    drcStream.Init(reader);
                    contentStream = drcStream;
                }
                else contentStream = new HttpDrainConnectionReaderStream(_drcStreamPool, reader);
            }

            // Drains in 16384-byte reads until Read returns 0; the finally hands the buffer back
            // even if a read throws.
            byte[] skipBuffer = _bufferManager.TakeBuffer(16384);

            try
            {
                int read;
                do
                {
                    read = contentStream.Read(skipBuffer, 0, skipBuffer.Length);
                }
                while (read > 0);

                contentStream.Close();
            }
            finally
            {
                _bufferManager.ReturnBuffer(skipBuffer);
            }
        }

        protected Message CreateEmptyMessage()
        {
            return Message.CreateMessage(MessageVersion.None, null);
        }

        /// <summary>
        /// Builds the incoming message from the body. A Content-Length of 0 yields an empty
        /// message, and a declared length over the limit fails before any body byte is read.
        /// </summary>
        protected Message ReadMessageContent(HttpMessageReader reader, WebHeaderCollection headers)
        {
            string transferEncodingName = headers["Transfer-Encoding"];

            string contentEncodingName = headers["Content-Encoding"];

            string contentLengthString = headers["Content-Length"];
            string contentType = headers["Content-Type"];

            TransferEncoding transferEncoding = null;
            Stream contentStream = null;

            MessageEncoder messageEncoder = GetMessageEncoder(contentType);
            reader.Context._usedMessageEncoding = messageEncoder;

            if (transferEncodingName != null)
            {
                transferEncoding = _encodingContext.GetTransferEncoding(transferEncodingName);

                if (transferEncoding == null)
                {
                    throw new CommunicationException(String.Format("The '{0}' trasnfer encoding is not supported.", transferEncodingName));
                }

                contentStream = transferEncoding.CreateIntputStream(reader);
            }
            else if (contentLengthString != null)
            {
                int contentLength;

                if (!int.TryParse(contentLengthString, out contentLength))
                {
                    throw new CommunicationException("The Content-Length header of the incoming messages is not a valid numerical value");
                }

                // Returns before any stream is made, so nothing is read from the reader for a
                // zero-length body.
                if (contentLength == 0)
                {
                    return CreateEmptyMessage();
                }

                if (contentLength > _maxReceivedMessageSize)
                {
                    throw new ProtocolException("Received message exceeds the maximum received message size limit.");
                }

                // Path for an uncompressed body in buffered mode: the bytes go into one pooled
                // buffer of exactly contentLength, with no reader stream and no joining of chunks.
                if (contentEncodingName == null && _transferMode == TransferModeX.Buffered)
                {
                    return DeserializeKnownLength(messageEncoder, reader, contentLength, contentType);
                }

                HttpKnownLengthReaderStream klStream;

                if (_klStreamPool.TakeFromInstance(out klStream))
                {
                    klStream.Init(reader, contentLength);
                    contentStream = klStream;
                }
                else contentStream = new HttpKnownLengthReaderStream(_klStreamPool, reader, contentLength);
            }
            else // Connection drained
            {
                HttpDrainConnectionReaderStream drcStream;

                if (_drcStreamPool.TakeFromInstance(out drcStream))
                {
                    drcStream.Init(reader);
                    contentStream = drcStream;
                }
                else contentStream = new HttpDrainConnectionReaderStream(_drcStreamPool, reader);
            }

            // Content decoding wraps the framing stream, so bytes are unframed first and decoded
            // second; the chosen encoding is also recorded on the reader context.
            if (contentStream != null)
            {
                if (contentEncodingName != null)
                {
                    ContentEncoding decodingContentFactory = _encodingContext.GetContentEncoding(contentEncodingName);
                    reader.Context._usedContentEncoding = decodingContentFactory;
                    contentStream = decodingContentFactory.CreateDecodingStream(contentStream, false);
                }
            }

            Message message;
            switch (_transferMode)
            {
                // Streamed modes hand the encoder a stream that enforces _maxReceivedMessageSize
                // while the message is read; this method does not close it.
                case TransferModeX.Streamed:
                case TransferModeX.StreamedRequest:
                    message = DeserializeStream(messageEncoder,
                        new MaxReceivedMessageSizeStream(contentStream, _maxReceivedMessageSize), contentType);

                    break;
                default:
                    ArraySegment<byte> messageContent;

                    // BufferMessage checks the limit again on the decoded bytes, so a compressed
                    // body whose Content-Length passed can still fail once expanded. The stream is
                    // closed even when buffering throws.
                    try
                    {
                        messageContent = BufferMessage(contentStream);
                    }
                    finally
                    {
                        contentStream.Close();
                    }

                    message = DeserializeBuffer(messageEncoder, messageContent, contentType);
                    break;
            }

            return message;
        }

        /// <summary>
        /// Reads the stream to its end into pooled buffers that double in size, then joins them
        /// into one buffer of total bytes. For a 10000-byte body and a first buffer of 4096, that
        /// buffer fills and is queued, the next of 8192 gets 5904 and is queued after Read returns
        /// 0, and a 10000-byte buffer receives 4096 then 5904 bytes. The result's array comes from
        /// the BufferManager.
        /// </summary>
        private ArraySegment<byte> BufferMessage(Stream stream)
        {
            int total = 0;

            Queue<byte[]> queue = new Queue<byte[]>();

            int bufferSize = 4096;
            byte[] buffer = _bufferManager.TakeBuffer(bufferSize);
            int offset = 0;

            int read;

            do
            {
                read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read > 0)
                {
                    total += read;
                    offset += read;

                    // Checked on the running total after each read, so an oversized body stops as
                    // soon as it crosses the limit.
                    if (total > _maxReceivedMessageSize)
                    {
                        throw new ProtocolException("Received message exceeds the maximum received message size limit.");
                    }
                }
                // A new buffer is taken only when the current one is full and the last read
                // returned data.
                if (offset >= buffer.Length && read > 0)
                {
                    queue.Enqueue(buffer);
                    bufferSize = buffer.Length * 2;
                    buffer = _bufferManager.TakeBuffer(bufferSize);
                    offset = 0;
                }
            } while (read > 0);

            byte[] messageContent;

            // A body that fits in the first buffer is returned in it without a copy; an empty
            // stream gives a segment of length 0.
            if (queue.Count == 0)
            {
                messageContent = buffer;
            }
            else
            {
                // The last buffer is kept only if it holds bytes; an empty one goes straight back
                // to the pool.
                if (offset > 0)
                    queue.Enqueue(buffer);
                else _bufferManager.ReturnBuffer(buffer);

                messageContent = _bufferManager.TakeBuffer(total);
                int remainder = total;
                int contentOffset = 0;
                while (queue.Count > 0)
                {
                    buffer = queue.Dequeue();
                    // Clamps each copy to the bytes still owed, because the last buffer is longer
                    // than the data in it.
                    int length = buffer.Length < remainder ? buffer.Length : remainder;
                    Buffer.BlockCopy(buffer, 0, messageContent, contentOffset, length);
                    _bufferManager.ReturnBuffer(buffer);
                    contentOffset += length;
                    remainder -= length;
                }
            }

            return new ArraySegment<byte>(messageContent, 0, total);
        }

        /// <summary>
        /// Builds a selector over one encoder per binding element in collection order, with
        /// _messageEncoder added last; a null collection turns selection off, so every read uses
        /// _messageEncoder.
        /// </summary>
        protected void SetContentNegotiation(MessageEncodingBindingElementCollection messageEncodingSet)
        {
            if (messageEncodingSet != null)
            {
                _messageEncodingSet = messageEncodingSet;
                MessageEncoder[] encoders = new MessageEncoder[_messageEncodingSet.Count + 1];
                for (int i = 0; i < _messageEncodingSet.Count; i++)
                {
                    MessageEncoderFactory encoderFactory = _messageEncodingSet[i].CreateMessageEncoderFactory();
                    encoders[i] = encoderFactory.Encoder;
                }

                encoders[messageEncodingSet.Count] = _messageEncoder;
                _messageEncoderSelector = new MessageEncoderSelector();
                _messageEncoderSelector.Init(encoders);
            }
            else
            {
                _messageEncodingSet = null;
                _messageEncoderSelector = null;
            }
        }

        /// <summary>
        /// Falls back to _messageEncoder when selection is off, the Content-Type header is missing
        /// or the selector finds no match.
        /// </summary>
        protected MessageEncoder GetMessageEncoder(string contentType)
        {
            if (_messageEncoderSelector == null)
                return _messageEncoder;

            if (contentType == null)
                return _messageEncoder;

            MessageEncoder encoder = _messageEncoderSelector.SelectEncoder(contentType);
            if (encoder != null) return encoder;
            return _messageEncoder;
        }

        protected ContentEncoding GetDefaultContentEncoding()
        {
            return _encodingContext.DefaultContentEncoding;
        }

        /// <summary>
        /// Reads exactly length raw bytes and closes the reader before decoding; the buffer goes to
        /// the encoder together with _bufferManager.
        /// </summary>
        private Message DeserializeKnownLength(MessageEncoder messageEncoder, HttpMessageReader reader, int length, string contentType)
        {
            byte[] buffer = _bufferManager.TakeBuffer(length);
            reader.ReadRaw(buffer, 0, length);
            reader.Close();

            Message msg = DeserializeBuffer(messageEncoder, new ArraySegment<byte>(buffer, 0, length), contentType);

            return msg;
        }

        private Message DeserializeBuffer(MessageEncoder messageEncoder, ArraySegment<byte> buffer, string contentType)
        {
            Message message = messageEncoder.ReadMessage(buffer, _bufferManager, contentType);
            return message;
        }

        /// <summary>
        /// The encoder gets Int32.MaxValue as its header limit; the body limit comes from the
        /// stream passed in.
        /// </summary>
        private Message DeserializeStream(MessageEncoder messageEncoder, Stream content, string contentType)
        {
            Message message = messageEncoder.ReadMessage(content, Int32.MaxValue, contentType);
            return message;
        }

        /// <summary>
        /// Writes one header line per entry, in the collection's order.
        /// </summary>
        protected void WriteWebHeaders(HttpMessageWriter writer, WebHeaderCollection headers)
        {
            for (int i = 0; i < headers.Count; ++i)
            {
                writer.WriteHeaderLine(headers.Keys[i], headers[i]);
            }
        }

        /// <summary>
        /// Returns null when neither encoding is given, and the caller then writes raw content. A
        /// content encoding without a transfer encoding gets the default transfer encoding beneath
        /// it.
        /// </summary>
        private Stream GetContentStream(TransferEncoding transferEncoding, ContentEncoding contentEncoding, HttpMessageWriter writer)
        {
            Stream contentStream = null;
            if (transferEncoding != null) contentStream = transferEncoding.CreateOutputStream(writer);

            if (contentEncoding != null)
            {
                if (contentStream == null)
                {
                    transferEncoding = GetDefaultTransferEncoding();
                    contentStream = transferEncoding.CreateOutputStream(writer);
                }

                // With a threshold the Content-Encoding header is not written here;
                // HttpThresholdStream receives the writer, the encoding and the threshold instead.
                // Without one the header goes out before the encoding stream writes any body byte.
                if (_thrashold > 0)
                {
                    contentStream = new HttpThresholdStream(writer, contentEncoding, contentStream, _bufferManager, _thrashold);
                }
                else
                {
                    writer.WriteHeaderLine("Content-Encoding", contentEncoding.MediaType);
                    contentStream = contentEncoding.CreateEncodingStream(contentStream, false);
                }
            }
            return contentStream;
        }

        /// <summary>
        /// In buffered mode the message is serialized into one pooled buffer first and then written
        /// raw or through the content stream, which is then closed. With save set that buffer is
        /// kept for TryWriteSavedMessageContent instead of being returned. Streamed modes always
        /// write through a stream and create the default transfer encoding when none was given.
        /// </summary>
        protected void WriteMessageContent(HttpMessageWriter writer, Message message, MessageEncoder messageEncoder, TransferEncoding transferEncoding, ContentEncoding contentEncoding, bool save)
        {
            Stream contentStream = GetContentStream(transferEncoding, contentEncoding, writer);

            if (_transferMode == TransferModeX.Buffered)
            {
                ArraySegment<byte> messageContent;

                if (save == true)
                {
                    // Only a previously saved message has a buffer to give back; the first save
                    // has none.
                    if (_savedMessage != null)
                        _bufferManager.ReturnBuffer(_savedMessageContent.Array);

                    messageContent = messageEncoder.WriteMessage(message, _maxHeaderSize, _bufferManager);
                    _savedMessageContent = messageContent;
                    _savedMessage = message;

                    if (contentStream == null)
                        writer.WriteContent(messageContent.Array, messageContent.Offset, messageContent.Count);
                    else
                    {
                        contentStream.Write(messageContent.Array, messageContent.Offset, messageContent.Count);
                        contentStream.Close();
                    }
                }
                else
                {
                    messageContent = messageEncoder.WriteMessage(message, _maxHeaderSize, _bufferManager);
                    if (contentStream == null)
                        writer.WriteContent(messageContent.Array, messageContent.Offset, messageContent.Count);
                    else
                    {
                        contentStream.Write(messageContent.Array, messageContent.Offset, messageContent.Count);
                        contentStream.Close();
                    }

                    // The unsaved buffer goes back to the pool only after it has been fully
                    // written.
                    _bufferManager.ReturnBuffer(messageContent.Array);
                }
            }
            else
            {
                if (contentStream == null)
                {
                    transferEncoding = GetDefaultTransferEncoding();
                    contentStream = transferEncoding.CreateOutputStream(writer);
                }

                messageEncoder.WriteMessage(message, contentStream);
                contentStream.Close();
            }
        }

        protected bool TryWriteSavedMessageContent(HttpMessageWriter writer, MessageEncoder messageEncoder, TransferEncoding transferEncoding, ContentEncoding contentEncoding)
        {
            // Count 0 means nothing has been saved yet, so the caller gets false.
            if (_savedMessageContent.Count == 0) return false;

            // The saved buffer is not released here, so the same bytes can be sent again on a
            // later call.
            Stream contentStream = GetContentStream(transferEncoding, contentEncoding, writer);

            if (contentStream == null)
            {
                writer.WriteContent(_savedMessageContent.Array, _savedMessageContent.Offset, _savedMessageContent.Count);
            }
            else
            {
                contentStream.Write(_savedMessageContent.Array, _savedMessageContent.Offset, _savedMessageContent.Count);
                contentStream.Close();
            }

            return true;
        }

        /// <summary>
        /// Lazily creates one chunked transfer encoding and reuses it for the rest of the channel's
        /// life.
        /// </summary>
        protected TransferEncoding GetDefaultTransferEncoding()
        {
            if (_defaultTransferEncoding == null)
            {
                _defaultTransferEncoding = new HttpChunkedTransferEncoding();
            }

            return _defaultTransferEncoding;
        }

        protected HttpEncodingContext EncodingContext
        {
            get { return _encodingContext; }
        }
    }
}
