namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using NLog;

    /// <summary>
    /// Provides type-safe base-class for <see cref="IStatusReceiver"/> implementations.
    /// </summary>
    internal abstract class StatusReceiverBase : IStatusReceiver
    {
        /// <summary>
        /// Logger is declared but not used in the methods here.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keyed by subscription id and used as the lock object; every access except Start's count
        /// check and the Dispose clear takes that lock.
        /// </summary>
        private readonly Dictionary<int, StatusSubscriptionHandler> subscriptionHandlers =
            new Dictionary<int, StatusSubscriptionHandler>();

        private readonly IConnectionContext connectionContext;
        private bool running;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusReceiverBase"/> class.
        /// </summary>
        /// <param name="connectionContext">The hub connection context.</param>
        protected StatusReceiverBase(IConnectionContext connectionContext)
        {
            if (connectionContext == null)
            {
                throw new ArgumentNullException("connectionContext");
            }

            this.connectionContext = connectionContext;
        }

        /// <summary>
        /// Gets the IP address of the corresponding PAL+ hub.
        /// </summary>
        /// <value>The receiver URI.</value>
        public string RemoteHost { get; protected internal set; }

        /// <summary>
        /// Gets the hub connection context.
        /// </summary>
        protected IConnectionContext ConnectionContext
        {
            get
            {
                return this.connectionContext;
            }
        }

        /// <summary>
        /// Queries whether a subscription with the specified identifier exists.
        /// </summary>
        /// <param name="subscriptionId">The subscription identifier.</param>
        /// <returns>A value indicating whether the subscription exists.</returns>
        public bool HasSubscription(int subscriptionId)
        {
            lock (this.subscriptionHandlers)
            {
                return this.subscriptionHandlers.ContainsKey(subscriptionId);
            }
        }

        /// <summary>
        /// Starts status update reception. Server connections must be established
        /// via <see cref="Connect()"/> before calling this method.
        /// </summary>
        public void Start()
        {
            if (!this.running)
            {
                this.running = true;

                // With no subscriptions the receiver is not started now; AddSubscriptionHandler
                // starts it when the first one arrives.
                if (this.subscriptionHandlers.Count > 0)
                {
                    this.StartReceiver();
                }
            }
        }

        /// <summary>
        /// Stops status updates and stops the service. This function shall be idempotent:
        /// any number of calls of Stop shall only have one resulting stop action or none
        /// if the receiver is already stopped.
        /// </summary>
        public void Stop()
        {
            if (this.running)
            {
                // The flag is cleared before StopReceiver so repeated calls perform the stop only
                // once.
                this.running = false;

                lock (this.subscriptionHandlers)
                {
                    // Stopping drops all subscriptions, so after Start they must be added again
                    // before updates flow.
                    this.subscriptionHandlers.Clear();
                }

                this.StopReceiver();
            }
        }

        /// <summary>
        /// Adds a subscription handler.
        /// </summary>
        /// <param name="statusSubscription">The handler.</param>
        protected internal void AddSubscriptionHandler(StatusSubscriptionHandler statusSubscription)
        {
            lock (this.subscriptionHandlers)
            {
                // Put is used so a repeated id replaces the existing handler instead of throwing.
                this.subscriptionHandlers.Put(
                    statusSubscription.SubscriptionId,
                    statusSubscription);
            }

            // Start receiver if we are started, and the number of
            // subscription handlers is 1 (do not create duplicate
            // download threads)
            if (this.running & this.subscriptionHandlers.Count == 1)
            {
                this.StartReceiver();
            }
        }

        /// <summary>
        /// Removes a subscription handler.
        /// </summary>
        /// <param name="subscriptionId">The subscription identifier.</param>
        protected internal void RemoveSubscriptionHandler(int subscriptionId)
        {
            lock (this.subscriptionHandlers)
            {
                this.subscriptionHandlers.Remove(subscriptionId);
            }

            // The receiver is stopped when the last subscription goes, mirroring the start on the
            // first one.
            if (this.running && this.subscriptionHandlers.Count == 0)
            {
                this.StopReceiver();
            }
        }

        /// <summary>
        /// Gets the subscription handlers.
        /// </summary>
        /// <value>The subscription handlers.</value>
        public IEnumerable<StatusSubscriptionHandler> SubscriptionHandlers
        {
            get
            {
                lock (this.subscriptionHandlers)
                {
                    // Returns a snapshot array so callers can enumerate while handlers are added
                    // or removed.
                    return this.subscriptionHandlers.Values.ToArray();
                }
            }
        }

        /// <see cref="IStatusReceiver.Connect"/>
        public abstract void Connect();

        /// <see cref="IStatusReceiver.Disconnect"/>
        public abstract void Disconnect();

        /// <see cref="IStatusReceiver.Supports"/>
        public abstract bool Supports(Uri address);

        /// <summary>
        /// Initializes and starts to receive status updates.
        /// </summary>
        protected abstract void StartReceiver();

        /// <summary>
        /// Stops receiving status updates and frees all associated resources.
        /// </summary>
        protected abstract void StopReceiver();

        /// <summary>
        /// Gets a value indicating whether the object has been disposed of.
        /// </summary>
        /// <value><see langword="true" /> if disposed.</value>
        protected bool Disposed
        {
            get
            {
                return this.disposed;
            }
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to release
        /// both managed and unmanaged resources; <see langword="false " />
        /// to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // ensure we are stopped
                    this.Stop();

                    // we are checking for null because another class can
                    // call this Dispose() method when appropriate.
                    if (this.subscriptionHandlers != null)
                    {
                        this.subscriptionHandlers.Clear();
                    }
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Frees all resources associated with this instance.
        /// </summary>
        ~StatusReceiverBase()
        {
            // Finalizer passes false, so Stop and the clear are skipped; only the disposed flag is
            // set.
            this.Dispose(false);
        }
    }
}
