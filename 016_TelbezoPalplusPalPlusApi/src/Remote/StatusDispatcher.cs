using Telbezo.Palplus.Base.Exceptions;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Routes status information to .net event handlers.
	/// </summary>
    internal class StatusDispatcher : IDisposable
	{
		private string host;

		private bool disposed;

        /// <summary>
        /// Used as the lock object for the members that take a lock; Start, Stop, Connect,
        /// Disconnect, AddReceiver and RemoveReceiver use it without locking.
        /// </summary>
        private readonly List<StatusReceiverBase> receivers = new List<StatusReceiverBase>();

		/// <summary>
		/// Starts this instance.
		/// </summary>
		public void Start()
		{
		    foreach (StatusReceiverBase receiver in receivers)
		    {
				receiver.Start();
			}
		}

		/// <summary>
		/// Stops this instance.
		/// </summary>
		public void Stop()
		{
             foreach (StatusReceiverBase receiver in receivers)
			 {
				receiver.Stop();
			 }
		}

		/// <summary>
		/// Connects this machine.
		/// </summary>
		public void Connect()
		{
            foreach (StatusReceiverBase receiver in receivers)
			{
                receiver.Connect();
			}
		}

		/// <summary>
		/// Disconnects this machine.
		/// </summary>
		public void Disconnect()
		{
            foreach (StatusReceiverBase receiver in receivers)
			{
				receiver.Disconnect();
			}
		}


        /// <summary>
        /// Adds the receiver.
        /// </summary>
        /// <param name="receiver">The receiver.</param>
        public void AddReceiver(StatusReceiverBase receiver)
        {
            receivers.Add(receiver);
        }


        /// <summary>
        /// Removes the receiver.
        /// </summary>
        /// <param name="receiver">The receiver.</param>
        public void RemoveReceiver(StatusReceiverBase receiver)
        {
            receivers.Remove(receiver);
        }

        public IEnumerable<StatusReceiverBase> Receivers
        {
            // Returns a copy, so callers can enumerate it while receivers are being added or
            // removed.
            get { lock(receivers) return receivers.ToArray(); }
        }

		/// <summary>
		/// Gets or sets the remote host.
		/// </summary>
		/// <value>
		/// The remote host.
		/// </value>
		public string RemoteHost
		{
			get { return host; }
			set
			{
				host = value;
				lock(receivers)
				{
					foreach (StatusReceiverBase receiver in receivers)
					{
						// The new host is pushed to every current receiver; receivers added later
						// do not get it here.
						receiver.RemoteHost = value;
					}
				}
			}
		}


		/// <summary>
		/// Adds the subscription handler.
		/// </summary>
		/// <param name="subscriptionId">The subscription id.</param>
		/// <param name="address">The address.</param>
		/// <param name="subscription">The subscription.</param>
		public void AddSubscriptionHandler(int subscriptionId, Uri address, StatusSubscriptionData subscription)
		{
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}

			if (subscription == null)
			{
				throw new ArgumentNullException("subscription");
			}

            // A negative id is ignored without registering anything, after the null checks have
            // already run.
            if (subscriptionId < 0)
			{
				return;
			}

			StatusSubscriptionHandler handler;
            lock(receivers)
            {
            	// Only the first receiver whose Supports accepts the address gets the handler, so
            	// the order of registration decides ties.
            	foreach (StatusReceiverBase receiver in receivers)
				{
					if (receiver.Supports(address))
					{
						handler = new StatusSubscriptionHandler();
						handler.Address = address;
						handler.Subscription = subscription;
						handler.SubscriptionId = subscriptionId;
						receiver.AddSubscriptionHandler(handler);

						return;
					}
				}
			}
			
            // Reached when no receiver accepts the address scheme, including when there are no
            // receivers at all.
            throw new PalInvalidResourceException("The specified subscription type is not supported: " + address + " count=" + receivers.Count);
		}


		/// <summary>
		/// Removes the subscription handler.
		/// </summary>
		/// <param name="subscriptionId">The subscription id.</param>
		public void RemoveSubscriptionHandler(int subscriptionId)
		{
            if (subscriptionId < 0)
			{
				return;
			}

			lock(receivers)
			{
				foreach (StatusReceiverBase receiver in receivers)
				{
					// Every receiver holding this id has it removed, not only the first.
					if (receiver.HasSubscription(subscriptionId))
					{
						receiver.RemoveSubscriptionHandler(subscriptionId);
					}
				}
			}
		}


		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		private void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{
					// Dispose managed resources.
					Stop();

					lock(receivers)
					{
						foreach (StatusReceiverBase receiver in receivers)
						{
							receiver.Dispose();
						}
						receivers.Clear();
					}
				}

				// Note disposing has been done.
				disposed = true;
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="StatusDispatcher"/> class.
		/// </summary>
		~StatusDispatcher() 
		{
			Dispose(false);
		}
	}
}
