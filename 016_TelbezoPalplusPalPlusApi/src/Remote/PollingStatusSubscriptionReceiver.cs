/*
 * Polls the web service in rounds for every subscription's pending data-logging updates and
 * forwards each packet to the subscriber's local data logger endpoint. StartReceiver creates the
 * background thread on first use. When there are subscriptions, it also creates a fresh proxy with
 * a ten-second call timeout, sets running and signals the start event. The thread waits on that
 * event and loops while running; after StopReceiver clears running it goes back to waiting.
 * Dispose signals the event so a waiting thread wakes and checks Disposed again.
 */
using System;
using System.Linq;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using NLog;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
    /// <summary>
    /// Receives status data using a polling mechanism.
    /// </summary>
    internal class PollingStatusSubscriptionReceiver : StatusReceiverBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Pause in milliseconds after each full round over the handlers, so a round takes one
        /// second plus the time its calls take.
        /// </summary>
        private const int interval = 1000;
        /// <summary>
        /// Each Set wakes the waiting poll thread once and the event then clears itself.
        /// </summary>
        private readonly AutoResetEvent start = new AutoResetEvent(false);
        private PalPlusMachineWebserviceSoapClient statusChannel;
        IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory;
        private bool running = false;
        private Thread pollThread;

        /// <summary>
        /// Initializes a new instance of the <see cref="PollingStatusSubscriptionReceiver"/> class.
        /// </summary>
        /// <param name="connectionContext">The connection context.</param>
        /// <param name="proxyFactory">The proxy factory.</param>
        public PollingStatusSubscriptionReceiver(IConnectionContext connectionContext,
            IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory)
            : base(connectionContext)
        {
            this.proxyFactory = proxyFactory;
        }

        private void PollStatus(object unused)
        {
            try
            {
                PollStatusInternal();
            }
            catch (Exception ex)
            {
                // Any exception not handled per handler is logged as fatal and rethrown on the
                // poll thread, where nothing above catches it.
                logger.FatalException("Unhandled exception occurred.", ex);
                throw;
            }
        }

        private void PollStatusInternal()
        {
            // Disposed is only checked after a wake-up. Once running is false, a disposed
            // receiver's thread ends on its next signal.
            while (!Disposed && start.WaitOne())
            {
                while (running)
                {
                    //Wait for connection to be available
                    ConnectionContext.CheckOrWait();
                    if (statusChannel != null)
                    {
                        // The loop runs over a snapshot of the handlers, so changes to the handler
                        // collection during a round do not disturb it.
                        foreach (var handler in SubscriptionHandlers.ToArray())
                        {
                            // Pal, communication and timeout errors are dropped per handler, so
                            // one failing subscription does not stop the others; it is polled
                            // again in the next round.
                            try
                            {
                                if (statusChannel == null)
                                    continue;
                                var statusData = statusChannel.GetDataLoggingUpdate(handler.SubscriptionId);
                                // A null result means there is no update for this subscription in
                                // this round.
                                if (statusData == null)
                                    continue;
                                Consume(handler, statusData);
                            }
                            catch (PalException)
                            {
                            }
                            catch (System.ServiceModel.CommunicationException)
                            {
                            }
                            catch (TimeoutException)
                            {
                            }
                        }
                    }
                    Thread.Sleep(interval);
                }
            }
        }

        private void Consume(StatusSubscriptionHandler subscriptionHandler, StatusType statusData)
        {
            // Only subscriptions whose endpoint is a LocalDataLoggerEndpoint receive data; updates
            // for any other endpoint type are dropped.
            var endpoint = subscriptionHandler.Subscription.SubscriberEndpoint as LocalDataLoggerEndpoint;
            if (endpoint != null && statusData.Packet != null)
            {
                foreach (var packet in statusData.Packet)
                {
                    // Packets without items are skipped, and only the first item of each packet is
                    // passed on as the value.
                    if (packet != null && packet.Items.Length > 0)
                    {
                        // The topic id is cast straight to SubscriptionTopics, and the timestamp
                        // is taken as DateTime ticks: 100-nanosecond units counted from the start
                        // of year 1.
                        endpoint.NotifyStatusUpdate(new DataLoggingPacket
                        {
                            ObjectId = new Guid(packet.objectId),
                            ParameterName = packet.name,
                            Data = packet.Items[0],
                            Topic = (SubscriptionTopics)packet.topicId,
                            TimeStamp = new DateTime(packet.timestamp),
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Establish the connection to the receiver.
        /// </summary>
        public override void Connect()
        {
            //Default: do nothing
        }

        /// <summary>
        /// Disconnect from the status receiver.
        /// </summary>
        public override void Disconnect()
        {
            //Default: do nothing
        }

        /// <summary>
        /// Determines whether the specified address is supported.
        /// </summary>
        public override bool Supports(Uri address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            return address.Scheme == "soap";
        }

        /// <summary>
        /// Signals the background thread to start receiving status updates.
        /// </summary>
        protected override void StartReceiver()
        {
            // The thread is created once and reused across start and stop cycles; as a background
            // thread it does not keep the process alive.
            if (pollThread == null)
            {
                pollThread = new Thread(PollStatus);
                pollThread.IsBackground = true;
                pollThread.Start();
            }

            // With no subscriptions the thread is left waiting and no proxy is created.
            if (SubscriptionHandlers.FirstOrDefault() != null)
            {
                statusChannel = proxyFactory.CreateProxy();
                // TimeSpan(0, 0, 0, 10) reads as days, hours, minutes, seconds, which gives ten
                // seconds per web service call.
                statusChannel.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, 10);
                running = true;
                start.Set();
            }
        }

        /// <summary>
        /// Signals the background thread to stop receiving status updates.
        /// </summary>
        protected override void StopReceiver()
        {
            // Clearing running ends the inner loop after the current round, and Reset discards a
            // start signal the thread has not consumed yet.
            running = false;
            start.Reset();
        }

        /// <summary>
        /// Frees, releases, or resets unmanaged resources.
        /// </summary>
        /// <param name="disposing">Indicates whether the call was made from the Dispose method.</param>
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Wakes a thread blocked in WaitOne so it can see Disposed and leave its loop.
                start.Set();
            }
        }
    }
}
