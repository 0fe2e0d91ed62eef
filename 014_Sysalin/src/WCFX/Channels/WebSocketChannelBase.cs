/*
 * Base channel that runs open and close synchronously behind the Begin/End pattern. OnBeginOpen
 * and OnBeginClose call OnOpen or OnClose inline and hand back a SyncAsyncResult already marked
 * complete, which OnEndOpen and OnEndClose then End. TryThrowIfDisposedOrNotOpen gives derived
 * Begin methods the same shape for the disposed-or-not-open check.
 */
using System;
using System.Net.WebSockets;
using System.ServiceModel;
using System.ServiceModel.Channels;


using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    internal abstract class WebSocketChannelBase : ChannelBase
    {
        public WebSocketChannelBase(ChannelManagerBase channelManager)
            : base(channelManager)
        {
        }

        /// <summary>
        /// Returns true with a completed, faulted result when the channel is disposed or not open,
        /// so a caller can return that result instead of letting the exception escape its Begin
        /// method. Returns false with a null result when the channel is usable.
        /// </summary>
        protected virtual bool TryThrowIfDisposedOrNotOpen(AsyncCallback callback, object state, out IAsyncResult result)
        {
            SyncAsyncResult asyncResult = new SyncAsyncResult();

            try
            {
                asyncResult.Init(callback, state, 0);
                ThrowIfDisposedOrNotOpen();
            }
            catch (Exception exception)
            {
                asyncResult.OnFault(exception);
                asyncResult.OnCompleted(true);

                result = asyncResult;
                return true;
            }

            result = null;
            return false;
        }

        #region BeginOpen/EndOpen handling

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            SyncAsyncResult asyncResult = new SyncAsyncResult();
            try
            {
                asyncResult.Init(callback, state, (int)timeout.TotalMilliseconds);
                OnClose(timeout);
            }
            catch (System.TimeoutException exception)
            {
                asyncResult.OnFault(exception);
            }
            asyncResult.OnCompleted(true);
            return asyncResult;
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            SyncAsyncResult asyncResult = new SyncAsyncResult();
            try
            {
                asyncResult.Init(callback, state, (int)timeout.TotalMilliseconds);
                OnOpen(timeout);
            }
            catch (System.TimeoutException exception)
            {
                asyncResult.OnFault(exception);
            }
            asyncResult.OnCompleted(true);
            return asyncResult;
        }

        /// <summary>
        /// The cast requires the result returned by OnBeginClose; any other IAsyncResult throws
        /// InvalidCastException.
        /// </summary>
        protected override void OnEndClose(IAsyncResult result)
        {
            SyncAsyncResult asyncResult = (SyncAsyncResult)result;
            asyncResult.End();
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
            SyncAsyncResult asyncResult = (SyncAsyncResult)result;
            asyncResult.End();
        }

        #endregion
    }
}
