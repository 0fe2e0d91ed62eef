namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;

    /// <summary>
    /// Provides type-safe base-class for <see cref="IEventReceiver"/> implementations.
    /// </summary>
    internal abstract class EventReceiverBase : IEventReceiver
    {
        private readonly IConnectionContext connectionContext;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventReceiverBase"/> class.
        /// </summary>
        /// <param name="connectionContext">The hub connection context.</param>
        protected EventReceiverBase(IConnectionContext connectionContext)
        {
            if (connectionContext == null)
            {
                throw new ArgumentNullException("connectionContext");
            }

            this.connectionContext = connectionContext;
        }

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
        /// Gets or sets the dispatcher.
        /// </summary>
        protected internal EventDispatcher Dispatcher { get; set; }

        /// <summary>
        /// Gets a value indicating whether the dispatcher is running.
        /// </summary>
        protected bool IsRunning
        {
            get
            {
                // Read once into a local so a concurrent reset to null between the check and the
                // access cannot throw.
                var dispatcher = this.Dispatcher;

                if (dispatcher == null)
                {
                    return false;
                }

                return dispatcher.IsRunning;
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
            // Only marks the object disposed; the base class releases nothing itself, so derived
            // classes must override to stop their dispatcher.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Frees all resources associated with this instance.
        /// </summary>
        ~EventReceiverBase()
        {
            this.Dispose(false);
        }
    }
}
