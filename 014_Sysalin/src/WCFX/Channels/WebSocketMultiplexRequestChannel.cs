/*
 * Sends request messages over one shared TransportConnection and matches replies back to their
 * requests, so several requests can be outstanding at once. Each request takes an
 * AsyncRequestResult, pushes it onto a linked list under a lock, posts its own receive and sends
 * the message. Whichever receive completes runs OnResponseReceived. That method compares the
 * reply's RelatesTo header with each pending MessageId, then unlinks and completes the match. A
 * reply may therefore finish a different request than the one whose receive read it. Any receive,
 * send or end failure, and any close or abort, fails every pending request.
 */
#region WCFX WebSocket transport (2014/09/30)

#region using

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Sysalin.WCFX;
using Sysalin.WebSockets;
using System.Xml;
using Sysalin.Utils;
using System.Collections.Generic;

#endregion

namespace Sysalin.WCFX.Channels
{
    class WebSocketMultiplexRequestChannel : WebSocketChannelBase, IRequestChannel
    {
        const int _maxReaderCounter = 1;
        TransportConnection _connection;
        EndpointAddress _localAddress;
        EndpointAddress _remoteAddress;
        Uri _via;
        AsyncRequestResult _pool;
        /// <summary>
        /// Head of the singly linked list, chained through Next, of requests awaiting replies,
        /// newest first. It is read and changed only under _reqeustQueueLock.
        /// </summary>
        AsyncRequestResult _queue;
        /// <summary>
        /// Built once in the constructor, so every BeginReceive reuses the same delegate instance
        /// instead of converting the method group on each call.
        /// </summary>
        AsyncCallback _onResponseReceived;
        object _reqeustQueueLock = new object();

        public WebSocketMultiplexRequestChannel(ChannelManagerBase channelManager, TransportConnection connection, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via)
            : base(channelManager)
        {
            _via = via;
            _connection = connection;
            _localAddress = localAddress;
            _remoteAddress = remoteAddress;
            _onResponseReceived = OnResponseReceived;
        }

        protected override void OnOpened()
        {
            base.OnOpened();
        }
     
        /// <summary>
        /// The result is queued before the receive is posted and the send is started, so a reply
        /// that arrives at once already finds its entry by RelatesTo.
        /// </summary>
        public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            ThrowIfDisposedOrNotOpen();
            PrepareOutputMessage(message);

            AsyncRequestResult result = TakeAsyncRequestResult();
            result.Init(message, timeout, callback, state);
            _connection.BeginReceive(timeout, _onResponseReceived, result);
            result.BeginRequest();
            return result;
        }

        public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
        {
            ThrowIfDisposedOrNotOpen();
            // Gives the whole exchange the sum of the two defaults. For example, if both were one
            // minute, the request gets two minutes.
            return BeginRequest(message, DefaultReceiveTimeout + DefaultSendTimeout, callback, state);
        }

        /// <summary>
        /// The cast has no type check, so only results returned by this channel's BeginRequest may
        /// be passed in.
        /// </summary>
        public Message EndRequest(IAsyncResult result)
        {           
            AsyncRequestResult res = (AsyncRequestResult)result;
            return res.EndRequestAndClear();
        }

        public EndpointAddress RemoteAddress
        {
            get { return _remoteAddress; }
        }

        /// <summary>
        /// Same exchange done synchronously: the send runs inline on this thread, then
        /// EndRequestAndClear waits until the matching reply or a failure completes the result.
        /// </summary>
        public Message Request(Message message, TimeSpan timeout)
        {
            ThrowIfDisposedOrNotOpen();
            PrepareOutputMessage(message);

            AsyncRequestResult result = TakeAsyncRequestResult();
            result.Init(message, timeout, null, this);
            _connection.BeginReceive(timeout, _onResponseReceived, result);
            _connection.Send(message, timeout);
            Message replyMessage = result.EndRequestAndClear();
            return replyMessage;
        }

        public Message Request(Message message)
        {
            return Request(message, DefaultReceiveTimeout + DefaultSendTimeout);
        }

        public Uri Via
        {
            get { return _via; }
        }

        /// <summary>
        /// Pushes the result onto the head of _queue inside the same lock, so OnResponseReceived
        /// can find it before any send or receive starts.
        /// </summary>
        AsyncRequestResult TakeAsyncRequestResult()
        {
            AsyncRequestResult ar = null;
            lock (_reqeustQueueLock)
            {
                if (_pool != null)
                    ar = _pool = _pool.Next;
                else
                    ar = new AsyncRequestResult(this);
                ar.Next = _queue;
                _queue = ar;
            }
            return ar;
        }

        void ReturnAsyncRequestResult()
        {
        }
        
        Message PrepareOutputMessage(Message message)
        {
            // The To header is set only when the message version carries addressing. Messages
            // without addressing are left untouched.
            if (message.Version.Addressing != AddressingVersion.None)
            {
                message.Headers.To = _remoteAddress.Uri;
            }
            return message;
        }
  
        void OnResponseReceived(IAsyncResult result)
        {
            try
            {
                Message message = _connection.EndReceive(result);
                if (message != null)
                {
                    AsyncRequestResult waitArgs = null; 
                    UniqueId id; 
                    lock (_reqeustQueueLock)
                    {                        
                        // A reply without RelatesTo gives null, which matches the newest pending
                        // request whose own MessageId is also null.
                        id = message.Headers.RelatesTo;
                        waitArgs = _queue;
                        AsyncRequestResult prev = null;
                        for (; waitArgs != null; prev = waitArgs, waitArgs = waitArgs.Next)
                        {
                            if (waitArgs.MessageID == id)
                            {
                                if (prev == null)
                                    _queue = waitArgs.Next;
                                else
                                    prev.Next = waitArgs.Next;
                                waitArgs.Next = null;
                                break;
                            }
                        }                        
                    }
                    // No pending request matches, for example a reply arriving after its request
                    // was already failed. The message is closed and dropped.
                    if (waitArgs == null)
                    {
                        message.Close();
                        return;
                    }
                    // Reported as synchronous only when this receive finished synchronously and
                    // was posted for the very request it matched.
                    waitArgs.OnCompleted(message, result.CompletedSynchronously && result.AsyncState == waitArgs);
                }
            }
            catch (Exception ex)
            {
                // A receive failure ends the exchange for every queued request, not just one, and
                // faults the channel.
                AbortRequestQueue(ex);
                Fault();
            }
        }
       
        /// <summary>
        /// Detaches the whole list under the lock and completes the entries outside it, so
        /// completion work never runs while the lock is held. An empty list returns at once.
        /// </summary>
        void AbortRequestQueue(Exception e)
        {
            if (State == CommunicationState.Opened)
                Fault();
            {
                List<AsyncRequestResult> args;
                lock (_reqeustQueueLock)
                {
                    if (_queue == null)
                        return;
                    args = new List<AsyncRequestResult>();
                    while (_queue != null)
                    {
                        args.Add(_queue);
                        _queue = _queue.Next;
                    }
                }
                foreach (AsyncRequestResult arg in args)
                {
                    arg.OnFault(e);
                    arg.OnCompleted(false);
                }
            }
        }

        protected override void OnAbort()
        {
            _connection.Abort();
            AbortRequestQueue(new CommunicationObjectAbortedException("Channel was aborted by local side."));
        }

        /// <summary>
        /// The connection is closed first, and then anything still waiting is failed, since no more
        /// replies can be read.
        /// </summary>
        protected override void OnClose(TimeSpan timeout)
        {
            _connection.Close(timeout);
            AbortRequestQueue(new CommunicationObjectAbortedException("Channel was aborted by local side."));
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            _connection.Open(timeout);
        }

        /// <summary>
        /// Per-request state. It links into the channel's list through Next, holds the MessageId
        /// used for matching, and keeps the reply until EndRequestAndClear hands it out.
        /// </summary>
        class AsyncRequestResult : SyncAsyncResult
        {
            public AsyncRequestResult Next;
            public UniqueId MessageID;
            WebSocketMultiplexRequestChannel _channel;
            public Message _requestMessage;
            Message _responseMessage;

            public AsyncRequestResult(WebSocketMultiplexRequestChannel channel)
            {
                _channel = channel;
            }

            public void Init(Message message, TimeSpan timeout, AsyncCallback callback, object state)
            {
                // The timeout becomes whole milliseconds for the base class, whose _timeoutHelper
                // then bounds the send in BeginRequest.
                base.Init(callback, state, (int)timeout.TotalMilliseconds);
                _requestMessage = message;
                MessageID = message.Headers.MessageId;
            }

            public void BeginRequest()
            {                
                _channel._connection.BeginSend(_requestMessage, _timeoutHelper.TimeRemaining, OnRequestSent, this);
            }
           
            public void OnCompleted(Message message, bool completedSynchronously)
            {
                _responseMessage = message;
                OnCompleted(completedSynchronously);
            }
            
            /// <summary>
            /// Skipped when the result has already completed before the send callback ran, for
            /// example because the reply arrived or the queue was failed. A send failure fails all
            /// pending requests.
            /// </summary>
            void OnRequestSent(IAsyncResult result)
            {
                if (!_isCompleted)
                {
                    _requestMessage = null;
                    try
                    {
                        _channel._connection.EndSend(result);
                    }
                    catch (Exception ex)
                    {                        
                        _channel.AbortRequestQueue(ex);
                    }
                }
            }

            /// <summary>
            /// The finally block drops the message, callback and state references whether End
            /// returned or threw. A failure in End also fails all pending requests before it is
            /// rethrown.
            /// </summary>
            public Message EndRequestAndClear()
            {
                try
                {
                    End();
                    return _responseMessage;
                }
                catch(Exception ex)
                {
                    _channel.AbortRequestQueue(ex);
                    throw;
                }
                finally
                {
                    _requestMessage = null;
                    _responseMessage = null;
                    _callback = null;
                    _state = null;
                }                
            } 
        }       
    }
}

#endregion
