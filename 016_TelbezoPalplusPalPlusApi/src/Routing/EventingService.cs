using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using NLog;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi.Remote;
using CommunicationException = System.ServiceModel.CommunicationException;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// Service that receives incoming event messages and forwards them to
	/// subscribers.
	/// </summary>
    [ServiceBehavior(Namespace = "http://telbezo.ch/pal3/api/v1/", UseSynchronizationContext = false,
        ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.Single)]
	public class EventingService : IEventingService, IDisposable
	{
		private ServiceHost serviceHost;
		private bool running;
		private bool disposed;
		private readonly ITransportFactory transportFactory;
		private readonly Dictionary<string, IEventingCallback> subscriptions = new Dictionary<string, IEventingCallback>();
		/// <summary>
		/// Ring buffer that holds only the 1000 most recent messages; a message id maps to slot id
		/// mod 1000.
		/// </summary>
		private readonly EventMessageType[] messages = new EventMessageType[1000];
		/// <summary>
		/// -1 means no message has been received yet.
		/// </summary>
		private long currentIndex = -1;
		private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.PalPlusApi.EventingService");

		/// <summary>
		/// Initializes a new instance of the <see cref="EventingService"/> class.
		/// </summary>
		/// <param name="transportFactory">The transport factory.</param>
		public EventingService(ITransportFactory transportFactory)
		{
			if (transportFactory == null)
			{
				throw new ArgumentNullException("transportFactory");
			}
			this.transportFactory = transportFactory;
		}

		/// <summary>
		/// Starts listening for incoming service calls.
		/// </summary>
		/// <param name="listeningEndpoint">The listening endpoint.</param>
		public void Start(IPEndPoint listeningEndpoint)
		{
			// A second Start while running is ignored, so only one host is ever opened.
			if (!running)
			{
				running = true;
				var binding = transportFactory.CreateBinding();
				var identifierAddresses = new[] { transportFactory.GetEndpointUri(listeningEndpoint.Address.ToString(), listeningEndpoint.Port, string.Empty) };
				serviceHost = new ServiceHost(this, identifierAddresses);
				serviceHost.AddServiceEndpoint(typeof(IEventingService), binding, "/EventingService");
				var metadataBehavior = serviceHost.Description.Behaviors.Find<ServiceMetadataBehavior>();
				if (metadataBehavior == null)
				{
					metadataBehavior = new ServiceMetadataBehavior();
					serviceHost.Description.Behaviors.Add(metadataBehavior);
				}
				serviceHost.Open();
			}
		}

		/// <summary>
		/// Stops listening for incoming service calls.
		/// </summary>
		public void Stop()
		{
			if (running)
			{
				running = false;
				// A faulted host is not closed, because Close on a faulted communication object
				// throws.
				if (serviceHost.State != CommunicationState.Faulted)
				{
					serviceHost.Close();
				}
			}
		}

		/// <summary>
		/// Triggered when an event message has arrived from the coordinator.
		/// </summary>
		/// <param name="eventMessage">The event message.</param>
		public void OnEventAvailable(EventMessageType eventMessage)
		{
			// store event message in buffer
			QueueEventMessage(eventMessage);

			// iterate over a copy because we might have to remove an item
			// while doing the iteration
			KeyValuePair<string, IEventingCallback>[] copy;
			lock (subscriptions)
			{
				copy = subscriptions.ToArray();
			}
			// Subscriptions removed during the loop do not affect the copy. A callback that fails
			// is dropped only when its channel is aborted or faulted.
			foreach (var subscription in copy)
			{
				try
				{
					subscription.Value.OnEventAvailable(eventMessage.id);
				}
				catch (CommunicationObjectAbortedException)
				{
					// we can safely ignore this because the channel is already closed
					logger.Trace("Removing aborted subscription.");
					TerminateSubscription(subscription.Key);
				}
				catch (CommunicationObjectFaultedException)
				{
					// this should not happen
					logger.Error("Removing faulted subscription.");
					TerminateSubscription(subscription.Key);
				}
				catch (CommunicationException ex)
				{
					// there was a problem transferring the message to the client
					logger.ErrorException("Error while transporting message to client.", ex);
				}
				catch (PalException ex)
				{
					// there was a problem transferring the message to the client
					logger.ErrorException("Error while transporting message to client.", ex);
				}
			}
		}

		/// <summary>
		/// Terminates the specified subscription.
		/// </summary>
		/// <param name="subscriptionId">The subscription id.</param>
		private void TerminateSubscription(string subscriptionId)
		{
			lock (subscriptions)
			{
				subscriptions.Remove(subscriptionId);
			}
		}

		/// <summary>
		/// Queues the event message.
		/// </summary>
		/// <param name="message">The message.</param>
		private void QueueEventMessage(EventMessageType message)
		{
			lock (messages)
			{
				// The latest id becomes the newest position. This assumes ids arrive in increasing
				// order; a lower id would shrink the range that ReceiveMessages returns.
				currentIndex = message.id;
				messages[GetBufferIndex(message.id)] = message;
			}
		}

		/// <summary>
		/// Gets the position of the given message id in the ring buffer.
		/// </summary>
		/// <param name="messageId">The message id.</param>
		/// <returns>Index into the message buffer.</returns>
		private int GetBufferIndex(long messageId)
		{
			// C# % keeps the sign of the dividend, so negative ids are shifted into range. For
			// example, id -3 maps to 997 and id 2005 to 5.
			long index = messageId % messages.Length;
			if (index < 0)
			{
				index += messages.Length;
			}
			return (int)index;
		}

		/// <summary>
		/// Gets the current event message id.
		/// </summary>
		/// <returns>Current message id.</returns>
		public long GetEventMessageId()
		{
			long messageId;
			lock (messages)
			{
				messageId = currentIndex;
			}
			return messageId;
		}


		internal GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request)
		{
			var eventMessages = ReceiveMessages(request.currentId);
			return new GetEventMessagesResponse(eventMessages);
		}

		/// <summary>
		/// Receives events which are newer than the given <paramref name="lastReceivedId"/>.
		/// </summary>
		/// <param name="lastReceivedId">The last received id.</param>
		/// <returns>Events that had not been collected at the time, the function was called.</returns>
		private EventMessageType[] ReceiveMessages(long lastReceivedId)
		{
			lock (messages)
			{
				// the buffer only holds the most recent messages
				long oldestAvailableId = currentIndex - messages.Length;
				if (lastReceivedId < oldestAvailableId)
				{
					lastReceivedId = oldestAvailableId;
				}

				// Zero or negative when the caller is up to date or ahead; an empty array is
				// returned then.
				long missedItems = currentIndex - lastReceivedId;

				if (missedItems > 0)
				{
					EventMessageType[] missedMessages = new EventMessageType[missedItems];

					// For each missing message copy its reference to the result array
					for (long i = lastReceivedId + 1; i <= currentIndex; i++)
					{
						missedMessages[(i - lastReceivedId) - 1] = messages[GetBufferIndex(i)];
					}

					return missedMessages;
				}

				return new EventMessageType[0];
			}
		}


		/// <summary>
		/// Subscribes to event messages for the current session.
		/// </summary>
		public void Subscribe()
		{
			OperationContext context = OperationContext.Current;
			string sessionId = context.SessionId;
			IEventingCallback eventingCallback = context.GetCallbackChannel<IEventingCallback>();
			if (sessionId != null && eventingCallback != null)
			{
				// Put stores under the session id, so subscribing again from the same session
				// replaces its callback instead of adding a second one.
				lock (subscriptions)
				{
					subscriptions.Put(context.SessionId, eventingCallback);
				}
			}
		}

		/// <summary>
		/// Unsubscribes from event messages for the current session.
		/// </summary>
		public void Unsubscribe()
		{
			OperationContext context = OperationContext.Current;
			lock (subscriptions)
			{
				subscriptions.Remove(context.SessionId);
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// managed resources
					Stop();
				}

				disposed = true;
			}
		}

		/// <summary>
		/// Finalizer for the <see cref="EventingService"/> class.
		/// </summary>
		~EventingService()
		{
			// Only marks the instance disposed; Stop is never called from the finalizer.
			Dispose(false);
		}

		/// <summary>
		/// Releases unmanaged and managed resources held by this instance.
		/// </summary>
		public void Dispose()
		{
			// Dispose managed and unmanaged resources
			Dispose(true);

			// remove this object from the finalization queue and prevent finalization code
			// from executing a second time
			GC.SuppressFinalize(this);
		}
	}
}
