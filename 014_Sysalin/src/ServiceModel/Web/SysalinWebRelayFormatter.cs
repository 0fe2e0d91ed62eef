/*
 * Wraps a web dispatch formatter so requests and replies can use more than one message encoding
 * and HTTP content compression. For raw-body requests it decompresses according to
 * Content-Encoding, picks a message encoder from the content type, rebuilds the message and hands
 * it to the inner formatter. Replies are formatted by the inner formatter. When the
 * Accept-Encoding or Accept headers call for it, a background task writes the reply into a
 * Thread2ThreadStream, and the stream formatter returns the reading end of that stream as the
 * reply body. Stream results are compressed the same way before the inner formatter sees them. All
 * instances share the encoding binding elements and the Get and Post operation descriptions
 * statically.
 */
namespace Sysalin.ServiceModel.Web
{
    using System;
    using System.Threading;
    using System.ServiceModel.Dispatcher;
    using System.ServiceModel.Channels;
    using Sysalin.WCFX;
    using Sysalin.WCFX.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Web;
    using System.IO;
    using Sysalin.Utils;

    internal class SysalinWebRelayFormatter : IDispatchMessageFormatter
    {
        #region Static Members

        private static OperationDescription __getOperation;
        private static OperationDescription __postOperation;

        private static WebMessageEncodingBindingElement _webMessageEncoding;
        private static FiMessageEncodingBindingElement _fiMessageEncoding;

        static SysalinWebRelayFormatter()
        {
            _webMessageEncoding = new WebMessageEncodingBindingElement();
            _fiMessageEncoding = new FiMessageEncodingBindingElement(MessageVersion.None);

            // The operation at index 0 of IContentContract is taken as Post and the one at index 1
            // as Get, so both properties depend on that order.
            ContractDescription webContractDescription = ContractDescription.GetContract(typeof(IContentContract));
            __postOperation = webContractDescription.Operations[0];
            __getOperation = webContractDescription.Operations[1];
        }

        public static OperationDescription Get
        {
            get
            {
                return __getOperation;
            }
        }

        public static OperationDescription Post
        {
            get
            {
                return __postOperation;
            }
        }

        #endregion

        #region Members

        private MessageEncoder _webMessageEncoder;
        private MessageEncoder _fiMessageEncoder;

        private IDispatchMessageFormatter _innerFormatter;
        private IDispatchMessageFormatter _streamFormatter;

        private HttpEncodingContext _encodingContext;
        private MessageEncoderSelector _messageEncoderSelector;

        #endregion
        public SysalinWebRelayFormatter(IDispatchMessageFormatter streamFormatter, IDispatchMessageFormatter innerFormatter)
        {
            _streamFormatter = streamFormatter;

            _innerFormatter = innerFormatter;

            // Each instance creates its own encoders from the shared binding elements.
            _webMessageEncoder = _webMessageEncoding.CreateMessageEncoderFactory().Encoder;
            _fiMessageEncoder = _fiMessageEncoding.CreateMessageEncoderFactory().Encoder;

            // The selector lists the plain web encoder before the Fast Infoset encoder.
            _messageEncoderSelector = new MessageEncoderSelector(new MessageEncoder[] { _webMessageEncoder, _fiMessageEncoder });

            _encodingContext = new HttpEncodingContext();
            // These six content encodings serve two purposes: decoding request bodies by the name
            // in Content-Encoding, and choosing an encoding from a client's Accept-Encoding list.
            _encodingContext.AddContentEncoding(new GzipCompressionFactory(3));
            _encodingContext.AddContentEncoding(new DeflateCompressionFactory(3));
            _encodingContext.AddContentEncoding(new LzmaCompressionFactory(3));
            _encodingContext.AddContentEncoding(new BZip2CompressionFactory(3));
            _encodingContext.AddContentEncoding(new LzfCompressionFactory());
            _encodingContext.AddContentEncoding(new Lzf3CompressionFactory());
        }

        #region IDispatchMessageFormatter Members

        void IDispatchMessageFormatter.DeserializeRequest(Message message, object[] parameters)
        {
            // An empty message has no body to re-read and goes straight to the inner formatter.
            if (message.IsEmpty)
            {
                _innerFormatter.DeserializeRequest(message, parameters);
            }
            else
            {
                object value;
                // Only raw-format bodies are re-read; messages in any other format reach the inner
                // formatter unchanged below.
                if (message.Properties.TryGetValue("WebBodyFormatMessageProperty", out value)
                    && ((WebBodyFormatMessageProperty)value).Format == WebContentFormat.Raw)
                {
                    try
                    {
                        // The stream formatter is expected to place the request body Stream in
                        // parameters[0], which the next line reads.
                        _streamFormatter.DeserializeRequest(message, parameters);

                        Stream stream = (Stream)parameters[0];

                        string encoding = WebOperationContext.Current.IncomingRequest.Headers["Content-Encoding"];
                        if (!string.IsNullOrEmpty(encoding))
                        {
                            // An unknown Content-Encoding leaves the stream as it is rather than
                            // failing.
                            ContentEncoding contentEncoding = _encodingContext.GetContentEncoding(encoding);
                            if (contentEncoding != null)
                                stream = contentEncoding.CreateDecodingStream(stream, true);
                        }

                        string contentType = WebOperationContext.Current.IncomingRequest.ContentType;
                        // Without a Content-Type the plain web encoder is used.
                        MessageEncoder encoder = _webMessageEncoder;
                        if (!string.IsNullOrEmpty(contentType))
                        {
                            encoder = _messageEncoderSelector.SelectEncoder(contentType);
                        }

                        // The rebuilt message is handed to the inner formatter, which fills
                        // parameters in the usual way.
                        message = encoder.ReadMessage(stream, int.MaxValue, _webMessageEncoder.ContentType);
                        _innerFormatter.DeserializeRequest(message, parameters);
                        return;
                    }
                    catch
                    {
                    }
                }

                // Reached for non-raw bodies, and also whenever any step of the raw path throws,
                // because the empty catch discards the exception.
                _innerFormatter.DeserializeRequest(message, parameters);
            }
        }

        Message IDispatchMessageFormatter.SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            // A Stream result is only compressed. Any other result is first serialized by the
            // inner formatter and may then be re-encoded and compressed.
            if (result != null && typeof(Stream).IsAssignableFrom(result.GetType()))
                return SerializeStreamMessage(messageVersion, parameters, result);
            else
                return SerializeBodyWriterMessage(messageVersion, parameters, result);
        }

        private Message SerializeBodyWriterMessage(MessageVersion messageVersion, object[] parameters, object result)
        {
            Message message = _innerFormatter.SerializeReply(messageVersion, parameters, result);
            if (message.IsEmpty)
                return message;

            // Both request headers are read on the calling thread, where
            // WebOperationContext.Current is set.
            string encoding = WebOperationContext.Current.IncomingRequest.Headers["Accept-Encoding"];
            string contentType = WebOperationContext.Current.IncomingRequest.Headers["Accept"];

            // Without Accept-Encoding the inner formatter's message is returned unchanged, even
            // when Accept names another encoder.
            if (string.IsNullOrEmpty(encoding))
                return message;

            HttpResponseMessageProperty httpResponse;
            object obj;
            message.Properties.TryGetValue(HttpResponseMessageProperty.Name, out obj);
            httpResponse = (HttpResponseMessageProperty)obj;

            // The Accept header selects the encoder, falling back to the plain web encoder when
            // the header is absent.
            MessageEncoder encoder;
            if (string.IsNullOrEmpty(contentType))
                encoder = _webMessageEncoder;
            else
                encoder = _messageEncoderSelector.SelectEncoder(contentType);

            ContentEncoding contentEncoding = _encodingContext.SelectContentEncoding(encoding);

            // With a content encoding, a background task writes the message through the
            // compressing stream into the pipe, while the stream formatter wraps the pipe as the
            // reply. The Content-Encoding header and the content type are set on this thread
            // before the task starts.
            if (contentEncoding != null)
            {
                // The pipe connects the background writer to whoever reads the reply body.
                Thread2ThreadStream pipeStream = new Thread2ThreadStream(65536);
                Stream encodingStream = contentEncoding.CreateEncodingStream(pipeStream, false);

                SerializeBodyWriterMessageTask task = new SerializeBodyWriterMessageTask(encoder, message, encodingStream);

                WebOperationContext.Current.OutgoingResponse.Headers.Add("Content-Encoding", contentEncoding.MediaType);

                SetContentTypeFromTheMessage(message, encoder);

                task.Start();
                message = _streamFormatter.SerializeReply(messageVersion, parameters, pipeStream);
            }
            else if (encoder != _webMessageEncoder)
            {
                // Without compression the reply is still re-encoded through a pipe when the
                // selected encoder is not the plain web encoder. If it is the plain web encoder,
                // the inner formatter's message is returned as it is.
                Thread2ThreadStream pipeStream = new Thread2ThreadStream(65536);

                SerializeBodyWriterMessageTask task = new SerializeBodyWriterMessageTask(encoder, message, pipeStream);

                SetContentTypeFromTheMessage(message, encoder);

                task.Start();
                message = _streamFormatter.SerializeReply(messageVersion, parameters, pipeStream);
            }

            return message;
        }

        private static void SetContentTypeFromTheMessage(Message message, MessageEncoder messageEncoder)
        {
            object value;
            // The content type is set when the message carries no body format property, or when
            // that property is Xml or Default. Json and Raw replies keep their existing content
            // type.
            if (message.Properties.TryGetValue("WebBodyFormatMessageProperty", out value))
            {
                WebBodyFormatMessageProperty bodyFormat = (WebBodyFormatMessageProperty)value;
                if (bodyFormat != null)
                {
                    if (bodyFormat.Format == WebContentFormat.Xml || bodyFormat.Format == WebContentFormat.Default)
                    {
                        WebOperationContext.Current.OutgoingResponse.ContentType = messageEncoder.ContentType;
                    }
                }
            }
            else
            {
                WebOperationContext.Current.OutgoingResponse.ContentType = messageEncoder.ContentType;
            }
        }

        private Message SerializeStreamMessage(MessageVersion messageVersion, object[] parameters, object result)
        {
            string acceptEncoding = WebOperationContext.Current.IncomingRequest.Headers["Accept-Encoding"];
            // Compression is skipped when the response already has a Content-Encoding, so a body
            // the operation encoded itself is not encoded twice.
            if (!string.IsNullOrEmpty(acceptEncoding) && string.IsNullOrEmpty(WebOperationContext.Current.OutgoingResponse.Headers["Content-Encoding"]))
            {
                ContentEncoding contentEncoding = _encodingContext.SelectContentEncoding(acceptEncoding);

                if (contentEncoding != null)
                {
                    Stream inputStream = (Stream)result;
                    Thread2ThreadStream pipeStream = new Thread2ThreadStream(65536);
                    Stream outputStream = contentEncoding.CreateEncodingStream(pipeStream, false); ;

                    // The task copies the operation's stream into the compressor. The pipe then
                    // replaces result, so the inner formatter serializes the compressed bytes.
                    SerializeStreamMessageTask task = new SerializeStreamMessageTask(inputStream, outputStream);

                    WebOperationContext.Current.OutgoingResponse.Headers.Add("Content-Encoding", contentEncoding.MediaType);

                    task.Start();

                    result = pipeStream;
                }
            }
            // When no content encoding matches, the original stream is passed through unchanged.
            Message message = _innerFormatter.SerializeReply(messageVersion, parameters, result);
            return message;
        }

        #endregion

        #region Nested Type SerializeTask

        private abstract class SerializeTask
        {
            public void Start()
            {
                // QueueUserWorkItem returns false when the work item cannot be queued; the task
                // then runs on a new ExtendedThread instead.
                if (!ThreadPool.QueueUserWorkItem(Run))
                {
                    ExtendedThread task = new ExtendedThread(Run);
                    task.Start(null);
                }
            }

            public abstract void Run(object state);
        }

        #endregion

        #region Nested Type SerializeStreamMessageTask

        private class SerializeStreamMessageTask : SerializeTask
        {
            private Stream _inputStream;
            private Stream _outputStream;

            public SerializeStreamMessageTask(Stream input, Stream output)
            {
                _inputStream = input;
                _outputStream = output;
            }

            public override void Run(object state)
            {
                try
                {
                    // Both streams are disposed when the copy ends or fails. The catch swallows
                    // any exception, so a failure only ends the copy.
                    using (_inputStream)
                    using (var outputStream = _outputStream)
                    {
                        // Data moves in 4096-byte chunks until Read returns 0.
                        byte[] buffer = new byte[4096];

                        int count;
                        while ((count = _inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            _outputStream.Write(buffer, 0, count);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Nested Class SerializeBodyWriterMessageTask

        private class SerializeBodyWriterMessageTask : SerializeTask
        {
            private Stream _outputStream;
            private MessageEncoder _messageEncoder;
            private Message _message;

            public SerializeBodyWriterMessageTask(MessageEncoder messageEncoder, Message message, Stream output)
            {
                _messageEncoder = messageEncoder;
                _message = message;
                _outputStream = output;
            }

            public override void Run(object state)
            {
                try
                {
                    // The output, either a compressing stream or the pipe itself, is disposed
                    // after WriteMessage returns or throws, and any exception is swallowed.
                    using (_outputStream)
                    {
                        _messageEncoder.WriteMessage(_message, _outputStream);
                    }
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
