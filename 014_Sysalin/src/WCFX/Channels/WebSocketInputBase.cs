/*
 * Serves received messages for a web socket channel, first from a local queue of messages already
 * taken from the transport, then from the abstract On* methods a subclass supplies.
 * EndWaitForMessage stores the message it completes in the queue, so the next Receive or
 * BeginReceive/EndReceive pair hands it out. When the queue is not empty, the Begin methods return
 * one shared result object. EndReceive recognizes that object by reference and dequeues instead of
 * calling OnEndReceive.
 */
namespace Sysalin.WCFX.Channels
{
  using System;
  using System.ServiceModel;
  using System.ServiceModel.Channels;
  using Sysalin.Utils;
  using System.Collections.Generic;

  abstract class WebSocketInputBase
  {
    // queue for pending messages
    Queue<Message> _inputQueue = new Queue<Message>(16);

    /// <summary>
    /// One instance is reused for every immediate completion, which is why the End methods compare
    /// results against it by reference.
    /// </summary>
    SyncCompleteResult _syncReceivedResult = new SyncCompleteResult();

    public WebSocketInputBase()
    {
    }

    public abstract Message OnReceive(TimeSpan timeout);
    public abstract IAsyncResult OnBeginReceive(TimeSpan timeout, AsyncCallback callback, object state);
    public abstract Message OnEndReceive(IAsyncResult result);

    public Message Receive(TimeSpan timeout)
    {
      // The lock covers only the queue check; when the queue is empty, the subclass is called
      // without holding it.
      lock (_inputQueue)
      {
        if (_inputQueue.Count > 0)
        {
          return _inputQueue.Dequeue();
        }
      }
      return OnReceive(timeout);
    }

    public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state)
    {
      lock (_inputQueue)
      {
        if (_inputQueue.Count > 0)
        {
          // A message is already waiting, so the shared result is completed at once with the
          // caller's callback and state.
          _syncReceivedResult.Complete(callback, state);
          return _syncReceivedResult;
        }
      }

      return OnBeginReceive(timeout, callback, state);
    }

    public IAsyncResult BeginWaitMessage(TimeSpan timeout, AsyncCallback callback, object state)
    {
      lock (_inputQueue)
      {
        if (_inputQueue.Count > 0)
        {
          _syncReceivedResult.Complete(callback, state);
          return _syncReceivedResult;
        }
      }

      return OnBeginReceive(timeout, callback, state);
    }

    public Message EndReceive(IAsyncResult result)
    {
      if (_syncReceivedResult == result)
      {
        lock (_inputQueue)
        {
          return _inputQueue.Dequeue();
        }
      }
      else
      {
        return OnEndReceive(result);
      }
    }

    public bool EndWaitForMessage(IAsyncResult result)
    {
      if (_syncReceivedResult == result)
      {
        // A message is already queued, so waiting succeeds without touching the transport.
        return true;
      }
      else
      {
        try
        {
          Message message;

          lock (_inputQueue)
          {
            // The received message is queued rather than returned, so waiting consumes nothing.
            message = OnEndReceive(result);
            _inputQueue.Enqueue(message);
          }
          return true;
        }
        catch (TimeoutException ex)
        {
          // A timeout is traced and reported as false; other exceptions from OnEndReceive pass to
          // the caller.
          System.Diagnostics.TraceExtensions.TraceError(ex.Message, new object[0]);
          return false;
        }
      }
    }

    public void Abort()
    {
      // cleanup pending messages
      lock (_inputQueue)
      {
        // Messages still queued are discarded so none is handed out after abort.
        _inputQueue.Clear();
      }
    }
  }
}
