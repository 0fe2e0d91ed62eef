/*
 * Buffers outbound WebSocket messages in FIFO order, keeps a running total of their sizes and
 * refuses any enqueue that would exceed MaxQueueSize. Producers call Enqueue. The sender calls
 * Dequeue, gets the same result back while it still has messages, then calls Return to recycle it
 * into a small pool. A ManualResetEvent is reset on every enqueue and set by Abort or when Dequeue
 * finds nothing left, and WaitForQueue waits on it. The queue, size total, current result and pool
 * are changed only under _lock.
 */
#region WebSocketMessageQueue

#region using

#region using

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using System.Threading;
using Sysalin.Xml;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using Sysalin.WCFX.Channels;

#endregion

namespace Sysalin.WebSockets
{
    sealed class WebSocketMessageQueue
    {
        Queue<WebSocketOutboundMessageResult> _queue = new Queue<WebSocketOutboundMessageResult>();
        /// <summary>
        /// The result currently being sent. Dequeue keeps returning it while HasMoreMessages is
        /// true, and Return clears it.
        /// </summary>
        WebSocketOutboundMessageResult _messageResult;       
        ManualResetEvent _outputQueueWaitHandle = new ManualResetEvent(true);
        /// <summary>
        /// Sum of Size over queued results. A result stops counting when it is dequeued, not when
        /// it finishes sending.
        /// </summary>
        int _outputQueueSize = 0;
        object _lock = new object();
        Stack<WebSocketOutboundMessageResult> _pool = new Stack<WebSocketOutboundMessageResult>();


        public WebSocketMessageQueue()
        {
            // 0x0100000 is 1,048,576, in the same units as message Count and result Size.
            MaxQueueSize = 0x0100000;
        }

        public WebSocketOutboundMessageResult Enqueue(WebSocketOutboundMessage message, TimeSpan timeout, AsyncCallback callback, object state)
        {
            lock (_lock)
            {
                // Example: with 1,000,000 queued and a message of 100,000, the total of 1,100,000
                // exceeds 1,048,576, so the call throws and nothing is queued.
                if (_outputQueueSize + message.Count > MaxQueueSize)
                {
                    throw new WebSocketQueueSizeException(MaxQueueSize, _outputQueueSize + message.Count);
                }
                WebSocketOutboundMessageResult result;
                if (_pool.Count > 0)
                {
                    result = _pool.Pop();
                    result.Init(message, null, timeout, callback, state);
                }
                else
                    result = new WebSocketOutboundMessageResult(message, timeout, callback, state);
                Enqueue(result);
                return result;
            }
        }

        public WebSocketOutboundMessageResult Enqueue(WebSocketOutboundMessage[] messages, TimeSpan timeout, AsyncCallback callback, object state)
        {
            lock (_lock)
            {
                WebSocketOutboundMessageResult result;
                if (_pool.Count > 0)
                {
                    result = _pool.Pop();
                    result.Init(default(WebSocketOutboundMessage), messages, timeout, callback, state);
                }
                else
                    result = new WebSocketOutboundMessageResult(messages, timeout, callback, state);
                // A batch's total is known only once the result is built from the array, so this
                // check comes after the result is taken or created.
                if (_outputQueueSize + result.Size > MaxQueueSize)
                {
                    throw new WebSocketQueueSizeException(MaxQueueSize, _outputQueueSize + result.Size);
                }
                Enqueue(result);
                return result;
            }
        }
        
        WebSocketOutboundMessageResult Enqueue(WebSocketOutboundMessageResult result)
        {           
            _outputQueueSize += result.Size;            
            // Resetting here makes WaitForQueue block until a later Dequeue finds the queue empty.
            _outputQueueWaitHandle.Reset();
            _queue.Enqueue(result);
          
            return result;
        }

        public WebSocketOutboundMessageResult Dequeue()
        {            
            lock (_lock)
            {
                if (_messageResult != null)
                {
                    if (_messageResult.HasMoreMessages)
                    {
                        return _messageResult;
                    }
                }                
                lock (_queue)
                {
                    while (_queue.Count > 0)
                    {
                        _messageResult = _queue.Dequeue();
                        _outputQueueSize -= _messageResult.Size;
                        // Results that were already completed while waiting are skipped here, but
                        // their size has still been subtracted.
                        if (!_messageResult._isCompleted)
                            return _messageResult;
                    }
                    _messageResult = null;
                    // The handle is set only by a Dequeue that returns null, so taking the last
                    // item does not by itself release WaitForQueue.
                    _outputQueueWaitHandle.Set();
                }
            }
            return null;
        }

        public void Return(WebSocketOutboundMessageResult result)
        {
            lock (_lock)
            {
                if (_messageResult == result)
                    _messageResult = null;
                // At most 16 results are kept, and any others are left to the garbage collector.
                // Reset runs before the push so Enqueue can call Init on the result again.
                if (_pool.Count < MAX_POOL_SIZE)
                {
                    result.Reset();
                    _pool.Push(result);
                }
            }
        }        

        const int MAX_POOL_SIZE = 16;

        public void Abort()
        {
            IEnumerable<WebSocketOutboundMessageResult> results;
            WebSocketException ex;
            lock (_lock)
            {
                // The snapshot is taken before clearing. Only queued results are failed, so a
                // result already handed out by Dequeue is not completed here.
                results = GetEnumerable();
                _queue.Clear();
                _outputQueueSize = 0;
                _outputQueueWaitHandle.Set();
                ex = new WebSocketException("WebSocket outbound message queue was aborted.");
                foreach (WebSocketOutboundMessageResult result in results)
                {
                    if (!result._isCompleted)
                        result.Complete(ex, false);
                }
            }
        }

        public IEnumerable<WebSocketOutboundMessageResult> GetEnumerable()
        {
            lock (_lock)
            {
                // Returns an array copy, so callers can enumerate without holding the lock.
                // Monitor locks are reentrant, which lets Abort call this while it already holds
                // _lock.
                return _queue.ToArray();
            }           
        }

        public bool WaitForQueue(TimeSpan timeout)
        {
            return WaitHandleHelper.WaitOne(_outputQueueWaitHandle, timeout);
        }
                
        public long Size
        {
            get 
            {
                lock (_lock)
                {
                    return _outputQueueSize;
                }
            }
        }

        public long MaxQueueSize
        {
            get;
            set;
        }
    }
}

#endregion

#endregion
