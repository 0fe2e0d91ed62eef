/*
 * Accepts channels for a soap.tcp listener by pairing channels produced elsewhere with pending
 * accept requests. Channels arrive through EnqueueAcceptedChannel and accept calls arrive through
 * OnBeginAcceptChannel. Both meet under a lock on the listener, where whichever side comes first
 * waits in its own queue until the other side shows up. Each accept is an AcceptChannelResult
 * whose event and callback fire when a channel is handed to it or when close or abort cancels it.
 * The synchronous accept, wait and close paths are built on the asynchronous ones, and the
 * constructor fixes the listen URI and the encoder set derived classes use.
 */
using System;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Collections.Generic;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// TChannel must be a reference type so an accept can yield null when it times out or is
    /// cancelled.
    /// </summary>
    internal abstract class SoapTcpChannelListenerBase<TChannel> : ChannelListenerBase<TChannel> where TChannel : class, IChannel
    {
        /// <summary>
        /// Listen address built by resolving the relative address from the binding context against
        /// its base address.
        /// </summary>
        private Uri _uri;

        /// <summary>
        /// Primary encoder factory: the one from the binding, or a text encoder when the binding
        /// supplies none.
        /// </summary>
        protected MessageEncoderFactory _messageEncoderFactory;
        /// <summary>
        /// Every encoder the listener may use, with the negotiated alternatives first and the
        /// primary last. Example: a negotiation element listing two encodings gives three entries,
        /// with the primary at index 2.
        /// </summary>
        protected MessageEncoderFactory[] _messageEncodingSet;

        /// <summary>
        /// Bound to OnClose once, so OnBeginClose and OnEndClose start and end the close through
        /// the same delegate instance.
        /// </summary>
        private CloseDelegate _closeDelegate;

        public SoapTcpChannelListenerBase(BindingElement bindingElement, BindingContext context)
            : base(context.Binding)
        {

            //get the address info from binding context
            _uri = new Uri(context.ListenUriBaseAddress, context.ListenUriRelativeAddress);

            //establish the message encoding

            MessageEncodingBindingElement encodingElement = context.BindingParameters.Remove<MessageEncodingBindingElement>();
            // Removing the element from the binding parameters consumes it here, so it is not
            // passed further down the stack. With none present, text encoding with SOAP 1.2 and
            // WS-Addressing 1.0 is used.
            if (encodingElement == null)
            {
                encodingElement = new TextMessageEncodingBindingElement();
                encodingElement.MessageVersion = MessageVersion.Soap12WSAddressing10;
            }

            _messageEncoderFactory = encodingElement.CreateMessageEncoderFactory();

            List<MessageEncoderFactory> alternativeMessageEncoders = new List<MessageEncoderFactory>();
            // The content negotiation element is consumed the same way; when it is absent, the set
            // holds only the primary encoder.
            ContentNegotiationBindingElement negotiation = context.BindingParameters.Remove<ContentNegotiationBindingElement>();
            if (negotiation != null)
            {
                foreach (MessageEncodingBindingElement element in negotiation.MessageEncodings)
                {
                    alternativeMessageEncoders.Add(element.CreateMessageEncoderFactory());
                }
            }

            alternativeMessageEncoders.Add(_messageEncoderFactory);
            _messageEncodingSet = alternativeMessageEncoders.ToArray();
            
            _closeDelegate = new CloseDelegate(OnClose);

        }

        #region Accept

        /// <summary>
        /// Pending accept requests and unclaimed channels, both guarded by lock(this);
        /// EnqueueAcceptedChannel and OnBeginAcceptChannel each add to one queue only when the
        /// other is empty.
        /// </summary>
        private Queue<AcceptChannelResult> _acceptQueue = new Queue<AcceptChannelResult>(3);
        private Queue<TChannel> _acceptedChannelQueue = new Queue<TChannel>(3);

        /// <summary>
        /// Hands a new channel to the oldest pending accept, or parks it for the next accept.
        /// Returns false and leaves the channel untouched when the listener is neither opening nor
        /// opened; otherwise it returns true.
        /// </summary>
        internal bool EnqueueAcceptedChannel(TChannel channel)
        {
            if (State != CommunicationState.Opened && State != CommunicationState.Opening)
                return false;

            AcceptChannelResult result = null;
            lock (this)
            {
                if (_acceptQueue.Count > 0)
                    result = _acceptQueue.Dequeue();
                else
                    _acceptedChannelQueue.Enqueue(channel);
            }

            // Completion runs outside the lock, so the accept callback runs without holding the
            // listener's lock.
            if (result != null)
                result.Complete(channel, false);

            return true;
        }
        
        /// <summary>
        /// Queues an accept like the asynchronous path and blocks for up to timeout; returns null
        /// if no channel arrives in time.
        /// </summary>
        protected override TChannel OnAcceptChannel(TimeSpan timeout)
        {
            AcceptChannelResult result = (AcceptChannelResult)BeginAcceptChannel(null, null);
            return result.End(timeout);

        }

        protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            AcceptChannelResult result = new AcceptChannelResult();
            // Started before the lock, so the result is ready when a channel is already queued;
            // that case reports CompletedSynchronously as true.
            result.Start(timeout, callback, state);

            lock (this)
            {
                if (_acceptedChannelQueue.Count > 0)
                    result.Complete(_acceptedChannelQueue.Dequeue(), true);
                else
                    _acceptQueue.Enqueue(result);
            }

            return result;
        }

        protected override TChannel OnEndAcceptChannel(IAsyncResult result)
        {
            // A result of another type makes this cast throw; the null check below covers only a
            // null argument.
            AcceptChannelResult acceptResult = (AcceptChannelResult)result;

            if (acceptResult == null)
                throw new ArgumentException("Provided IAsyncResult object is not valid for this asynchronous operation.");

            // Waits with the timeout stored when the accept was started.
            return acceptResult.End();
        }
        
        /// <summary>
        /// A wait is an accept whose channel is put back afterwards.
        /// </summary>
        protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return OnBeginAcceptChannel(timeout, callback, state);
        }

        protected override bool OnEndWaitForChannel(IAsyncResult result)
        {
            // A claimed channel goes back to the queue so the next accept receives it; the wait
            // itself reports only whether a channel arrived.
            TChannel channel = this.OnEndAcceptChannel(result);
            if (channel != null)
            {
                lock (this)
                {
                    _acceptedChannelQueue.Enqueue(channel);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        protected override bool OnWaitForChannel(TimeSpan timeout)
        {
            IAsyncResult result = OnBeginWaitForChannel(timeout, null, this);
            return OnEndWaitForChannel(result);
        }

        #endregion

        #region Stub

        public override Uri Uri
        {
            get
            {
                return _uri;
            }
        }

        /// <summary>
        /// Closes channels nobody claimed and cancels every pending accept, which wakes their
        /// waiters with no channel; OnClose does the same work.
        /// </summary>
        protected override void OnAbort()
        {
            lock (this)
            {
                while (_acceptedChannelQueue.Count > 0)
                {
                    TChannel channel = _acceptedChannelQueue.Dequeue();
                    channel.Close();
                }

                while (_acceptQueue.Count > 0)
                {
                    AcceptChannelResult result = _acceptQueue.Dequeue();
                    result.Cancelled();
                }
            }
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            // Runs OnClose through the delegate's asynchronous invocation; OnEndClose must receive
            // this same result.
            return _closeDelegate.BeginInvoke(timeout, callback, state);
        }

        protected override void OnClose(TimeSpan timeout)
        {
            lock (this)
            {
                while (_acceptedChannelQueue.Count > 0)
                {
                    TChannel channel = _acceptedChannelQueue.Dequeue();
                    channel.Close();
                }

                while (_acceptQueue.Count > 0)
                {
                    AcceptChannelResult result = _acceptQueue.Dequeue();
                    result.Cancelled();
                }
            }
        }

        protected override void OnEndClose(IAsyncResult result)
        {
            _closeDelegate.EndInvoke(result);
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {

                throw new Exception("The method or operation is not implemented.");
    
        }

        protected override void OnEndOpen(IAsyncResult result)
        {

                throw new Exception("The method or operation is not implemented.");
        }

        
        /// <summary>
        /// Completion record for one accept: a manual-reset event and a flag that stay set once
        /// completed, the channel handed over, and an optional callback invoked on the completing
        /// thread.
        /// </summary>
        protected sealed class AcceptChannelResult : IAsyncResult
        {
            private AsyncCallback _callback;
            private object _state;
            private TChannel _acceptedChannel;
            private bool _completedSynchronously;
            private TimeSpan _timeout;
            private ManualResetEvent _event = new ManualResetEvent(false);
            private bool _complete = false;

            public AcceptChannelResult()
            { }

            /// <summary>
            /// Resets all state, so the object starts incomplete and holds no channel.
            /// </summary>
            public void Start(TimeSpan timeout, AsyncCallback callback, object state)
            {
                this._timeout = timeout;
                this._acceptedChannel = null;
                _event.Reset();
                this._state = state;
                this._callback = callback;
                this._complete = false;
            }

            /// <summary>
            /// The flag and event are set before the callback, so a callback that calls End finds
            /// the result complete and does not block.
            /// </summary>
            public void Complete(TChannel channel, bool completedSynchrously)
            {
                this._completedSynchronously = completedSynchrously;
                this._acceptedChannel = channel;
                _complete = true;
                _event.Set();

                if (_callback != null)
                {
                    _callback(this);
                }
            }

            public void Cancelled()
            {
                this._completedSynchronously = false;

                if (_acceptedChannel != null)
                {
                    _acceptedChannel = null;
                    _acceptedChannel.Close();
                }
                //we're bailing, but completing the result is set to indicate the listener should exit.
                this._complete = true;
                // Completing with no channel makes End return null.
                this._acceptedChannel = null;
                _event.Set();

                if (_callback != null)
                {
                    _callback(this);
                }
            }

            public TChannel End()
            {
                return End(_timeout);
            }

            /// <summary>
            /// A completed result skips the wait; when the wait fails, null is returned.
            /// </summary>
            public TChannel End(TimeSpan timeout)
            {
                if (!_complete && !WaitHandleHelper.WaitOne(_event, timeout))
                {
                    return null;
                }

                // Clearing the field after reading it means only the first End after completion
                // gets the channel, and later calls return null.
                try
                {
                    return _acceptedChannel;
                }
                finally
                {
                    _acceptedChannel = null;
                }
            }

            #region IAsyncResult Members

            public object AsyncState
            {
                get { return _state; }
            }

            public System.Threading.WaitHandle AsyncWaitHandle
            {
                get { return _event; }
            }

            public bool CompletedSynchronously
            {
                get { return _completedSynchronously; }
            }

            public bool IsCompleted
            {
                get { return _complete; }
            }

            #endregion
        }

        private delegate void CloseDelegate(TimeSpan timeout);

        #endregion
    }
}
