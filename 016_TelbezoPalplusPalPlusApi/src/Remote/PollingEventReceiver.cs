using System;
using System.ServiceModel;
using System.Threading;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote {
    /// <summary>
    /// Receives events where the transport has no duplex callback: a background thread asks the
    /// server for the messages after the last processed id (the server holds the call until there are
    /// new ones or a few seconds have passed) and hands them to the dispatcher.
    /// </summary>
    internal class PollingEventReceiver : EventReceiverBase {

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.PalPlusApi.Remote.PollingEventReceiver");

        private readonly IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory;
        private PalPlusMachineWebserviceSoapClient eventChannel;
        private Thread pollingThread;
        private volatile bool polling;

        /// <summary>
        /// Id of the last message handed to the dispatcher; Start sets it to the server's current id.
        /// </summary>
        private long currentId = -1;

        public PollingEventReceiver(IConnectionContext connectionContext, IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory)
            : base(connectionContext) {
            if (proxyFactory == null) {
                throw new ArgumentNullException("proxyFactory");
            }
            this.proxyFactory = proxyFactory;
        }

        public override void Start() {
            try {
                eventChannel = proxyFactory.CreateProxy();
                // Events published before Start are not fetched.
                currentId = eventChannel.GetEventMessageId();
                polling = true;
                pollingThread = new Thread(Poll) { IsBackground = true, Name = "PollingEventReceiver" };
                pollingThread.Start();
            }
            catch (CommunicationException ex) {
                logger.ErrorException("Error while starting the event polling.", ex);
            }
            catch (TimeoutException ex) {
                logger.ErrorException("Error while starting the event polling.", ex);
            }
        }

        public override void Stop() {
            polling = false;
            if (eventChannel != null) {
                eventChannel.Abort();
            }
        }

        private void Poll() {
            while (polling) {
                try {
                    var dispatcher = Dispatcher;
                    if (dispatcher == null || !ConnectionContext.CheckOrWait()) {
                        Thread.Sleep(1000);
                        continue;
                    }

                    var messages = eventChannel.GetEventMessages(currentId);
                    if (messages != null) {
                        foreach (var msg in messages) {
                            if (msg != null && polling) {
                                currentId = msg.id;
                                dispatcher.DispatchEvent(msg);
                            }
                        }
                    }
                }
                catch (Exception ex) when (ex is PalException || ex is CommunicationException || ex is TimeoutException || ex is ObjectDisposedException || ex is System.Net.WebException) {
                    if (polling) {
                        logger.ErrorException("Error while retrieving event messages.", ex);
                        Thread.Sleep(1000);
                        if (eventChannel.State == CommunicationState.Faulted) {
                            eventChannel.Abort();
                            eventChannel = proxyFactory.CreateProxy();
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            Stop();
        }
    }
}
