namespace Telbezo.Palplus.PalPlusApi.Remote
{
    using System;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using NLog;

    /// <summary>
    /// Base class for binary subscription receivers.
    /// </summary>
    internal abstract class BinarySubscriptionReceiverBase : StatusReceiverBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySubscriptionReceiverBase"/> class.
        /// </summary>
        /// <param name="connectionContext">The connection context for which
        /// this object will provide a service.</param>
        protected BinarySubscriptionReceiverBase(IConnectionContext connectionContext)
            : base(connectionContext)
        {
            // Empty
        }

        /// <summary>
        /// Processes received status updates and notifies subscribers.
        /// </summary>
        /// <param name="statusUpdate">The binary status update.</param>
        protected void ProcessUpdate(byte[] statusUpdate)
        {
            try
            {
                // Decoding failures reported as PalException are logged and swallowed below, so
                // one bad update does not end reception.
                var packet = DataLoggingPacketHelper.ToDataLoggingPacket(statusUpdate);

                if (logger.IsTraceEnabled)
                {
                    logger.Trace("ProcessUpdate " + packet.Topic + ":" + packet);
                }

                this.NotifySubscribers(packet);
            }
            catch (PalException ex)
            {
                // swallow all expected PAL+ exceptions
                logger.ErrorException("Error while notifying subscribers.", ex);
            }
            catch (Exception ex)
            {
                // fatal, can happen when user code throws an exception
                logger.FatalException("Unhandled exception while notifying subscribers.", ex);
                // Any other exception, including one thrown by a subscriber, is logged as fatal
                // and rethrown to the receiving caller.
                throw;
            }
        }

        /// <summary>
        /// Notifies the client side subscribers (i.e. the client logic engines) about the
        /// <see cref="packet"/> status change by calling the
        /// <see cref="LocalDataLoggerEndpoint.NotifyStatusUpdate(object)"/> method of all client
        /// side endpoints.
        /// </summary>
        /// <param name="packet">
        /// The data logging packet which shall be dispatched.
        /// </param>
        protected void NotifySubscribers(DataLoggingPacket packet)
        {
            // We need a copy here, so that we can unsubscribe inside event handlers.
            foreach (var subscription in this.SubscriptionHandlers.ToArray())
            {
                // Only LocalDataLoggerEndpoint subscribers are notified; other endpoint types are
                // skipped.
                var endpoint = subscription.Subscription.SubscriberEndpoint as LocalDataLoggerEndpoint;
                // Dispatch is by exact topic match, so each packet reaches only subscriptions for
                // its own topic.
                if (endpoint != null && subscription.Subscription.Topic == packet.Topic)
                {
                    endpoint.NotifyStatusUpdate(packet);
                }
            }
        }
    }
}
