/*
 * Queues decoded soap.tcp messages from many channel contexts and hands them to receivers one at a
 * time. ReadMessage runs on the reading side: it decodes each message, tags it with its context
 * and enqueues it. The receive, try-receive and wait methods block on the same queue, using it as
 * both lock and monitor, until a message arrives, the timeout runs out or the reader is closed.
 * CloseInput, Fault and Close all mark the reader closed and wake every waiter. Close also
 * discards queued messages, while the other two let them drain first. Subclasses only choose how
 * the stream is decoded.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Message reader of a reply channel that serves many soap.tcp channels: each message read off
    /// a channel is queued with the channel context it came on, for the next receive.
    /// </summary>
    internal abstract class SoapTcpQueuedMessageReader : SoapTcpMessageReader
    {
        protected readonly BufferManager _bufferManager;
        protected readonly EndpointAddress _localAddress;
        protected readonly long _maxReceivedMessageSize;
        private readonly Queue<KeyValuePair<Message, SoapTcpChannelContext>> _queue = new Queue<KeyValuePair<Message, SoapTcpChannelContext>>();
        private bool _closed;
        private Exception _fault;

        protected SoapTcpQueuedMessageReader(BufferManager bufferManager, EndpointAddress localAddress, long maxReceivedMessageSize)
        {
            _bufferManager = bufferManager;
            _localAddress = localAddress;
            _maxReceivedMessageSize = maxReceivedMessageSize;
        }

        /// <summary>
        /// Decodes the message the stream stands on, in the content type it was sent in.
        /// </summary>
        protected abstract Message Decode(MessageEncoder encoder, SoapTcpMessageInputStream stream, string contentType);

        public override void ReadMessage(SoapTcpChannelContext context, SoapTcpMessageInputStream message, TimeSpan timeout)
        {
            // The content type is rebuilt from the frame's content id and parameters and must be
            // one the context's encoder accepts; anything else ends the read with a
            // ProtocolException before decoding starts.
            string contentType = context.DecodeContentType(message.ContentID, message.Parameters);
            if (!context.MessageEncoder.IsContentTypeSupported(contentType))
                throw new ProtocolException(String.Format("The content type '{0}' was not negotiated for this channel.", contentType));
            Message decoded = Decode(context.MessageEncoder, message, contentType);
            // The context travels in the message properties under
            // SoapTcpChannelContext.PropertyName, so code holding only the message can find the
            // channel it came on.
            decoded.Properties[SoapTcpChannelContext.PropertyName] = context;
            // A message with no addressing has no To header of its own; the reader's local address
            // is put in its place, and nothing is set when no local address was given.
            if (decoded.Version.Addressing == AddressingVersion.None && decoded.Headers.To == null && _localAddress != null)
                decoded.Headers.To = _localAddress.Uri;

            lock (_queue)
            {
                // Checked under the lock so that a message arriving after close is closed here
                // rather than left in a queue nobody drains.
                if (_closed)
                {
                    decoded.Close();
                    return;
                }
                _queue.Enqueue(new KeyValuePair<Message, SoapTcpChannelContext>(decoded, context));
                // PulseAll rather than Pulse, because both TryTake and WaitForMessage wait on this
                // monitor and each must get to recheck the queue.
                System.Threading.Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// The next message and its context; a null message once the reader is closed. False on
        /// timeout.
        /// </summary>
        private bool TryTake(TimeSpan timeout, out KeyValuePair<Message, SoapTcpChannelContext> item)
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
            lock (_queue)
            {
                // The loop rechecks after every wake, since PulseAll wakes all waiters and another
                // taker may already have emptied the queue.
                while (_queue.Count == 0 && !_closed)
                {
                    int remaining = timeoutHelper.MillisecondsRemaining;
                    // With a 5 s timeout and no traffic, Wait returns false after about 5000 ms.
                    // The queue is still empty and the reader open, so the method returns false. A
                    // message or close that came in just as the wait ended is still taken, because
                    // the loop condition then fails.
                    if (remaining == 0 || !System.Threading.Monitor.Wait(_queue, remaining))
                    {
                        if (_queue.Count == 0 && !_closed)
                        {
                            item = default(KeyValuePair<Message, SoapTcpChannelContext>);
                            return false;
                        }
                    }
                }
                if (_queue.Count > 0)
                {
                    item = _queue.Dequeue();
                    return true;
                }
                // Only reached when the queue is empty and the reader closed, so queued messages
                // are handed out before a stored fault is thrown.
                if (_fault != null) throw _fault;
                item = default(KeyValuePair<Message, SoapTcpChannelContext>);
                // True with a null message means the reader is closed, as opposed to false for a
                // timeout.
                return true;
            }
        }

        public override IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return SoapTcpDuplexChannel.Async.Begin(() =>
            {
                KeyValuePair<Message, SoapTcpChannelContext> item;
                if (!TryTake(timeout, out item)) throw new TimeoutException(String.Format("No message arrived within {0}.", timeout));
                return item;
            }, callback, state);
        }

        public override IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return SoapTcpDuplexChannel.Async.Begin(() =>
            {
                KeyValuePair<Message, SoapTcpChannelContext> item;
                // The timeout result is dropped: a timeout and a close both leave a null message,
                // which EndTryReceive turns into false.
                TryTake(timeout, out item);
                return item;
            }, callback, state);
        }

        public override IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return SoapTcpDuplexChannel.Async.Begin(() => WaitForMessage(timeout), callback, state);
        }

        public override Message EndReceive(IAsyncResult result)
        {
            return SoapTcpDuplexChannel.Async.End<KeyValuePair<Message, SoapTcpChannelContext>>(result).Key;
        }

        public override bool EndTryReceive(IAsyncResult result, out Message message)
        {
            message = EndReceive(result);
            return message != null;
        }

        public override bool EndWaitForMessage(IAsyncResult result)
        {
            return SoapTcpDuplexChannel.Async.End<bool>(result);
        }

        public override bool WaitForMessage(TimeSpan timeout)
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper(timeout);
            lock (_queue)
            {
                while (_queue.Count == 0 && !_closed)
                {
                    int remaining = timeoutHelper.MillisecondsRemaining;
                    if (remaining == 0 || !System.Threading.Monitor.Wait(_queue, remaining))
                        return _queue.Count > 0 || _closed;
                }
                return true;
            }
        }

        public override SoapTcpChannelContext ExtractContext(IAsyncResult result)
        {
            // Reads the same completed pair as EndReceive, so it gives the context of the message
            // that receive returned.
            return SoapTcpDuplexChannel.Async.End<KeyValuePair<Message, SoapTcpChannelContext>>(result).Value;
        }

        public override void Fault(Exception error)
        {
            lock (_queue)
            {
                // The fault is kept and thrown by each TryTake that finds the queue empty after
                // closing.
                _fault = error;
                _closed = true;
                System.Threading.Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// No more messages are taken; those queued are still handed out.
        /// </summary>
        public override void CloseInput()
        {
            lock (_queue)
            {
                _closed = true;
                System.Threading.Monitor.PulseAll(_queue);
            }
        }

        public override void Close()
        {
            lock (_queue)
            {
                _closed = true;
                while (_queue.Count > 0) _queue.Dequeue().Key.Close();
                System.Threading.Monitor.PulseAll(_queue);
            }
        }
    }

    /// <summary>
    /// Reads each message whole into a buffer of the buffer manager before decoding it.
    /// </summary>
    internal sealed class SoapTcpBufferedMessageReader : SoapTcpQueuedMessageReader
    {
        public SoapTcpBufferedMessageReader(BufferManager bufferManager, EndpointAddress localAddress, long maxReceivedMessageSize)
            : base(bufferManager, localAddress, maxReceivedMessageSize)
        {
        }

        protected override Message Decode(MessageEncoder encoder, SoapTcpMessageInputStream stream, string contentType)
        {
            // The whole message is copied into a pooled buffer, limited to the maximum received
            // size, before the encoder sees it.
            return encoder.ReadMessage(stream.ReadToEnd(_bufferManager, _maxReceivedMessageSize), _bufferManager, contentType);
        }
    }

    /// <summary>
    /// Decodes each message from the connection as its reader consumes it; the connection goes on
    /// to the next message once this one has been read to its end.
    /// </summary>
    internal sealed class SoapTcpStreamedMessageReader : SoapTcpQueuedMessageReader
    {
        public SoapTcpStreamedMessageReader(BufferManager bufferManager, EndpointAddress localAddress, long maxReceivedMessageSize)
            : base(bufferManager, localAddress, maxReceivedMessageSize)
        {
        }

        protected override Message Decode(MessageEncoder encoder, SoapTcpMessageInputStream stream, string contentType)
        {
            // The encoder reads straight from the connection stream, so the message must be
            // consumed before the connection can go on to the next one.
            return encoder.ReadMessage(stream, Int32.MaxValue, contentType);
        }
    }
}
