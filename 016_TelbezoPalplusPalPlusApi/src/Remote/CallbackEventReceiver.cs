/*
 * Receives remote events through a duplex callback. Start resolves the EventingService endpoint,
 * opens a SOAP proxy, subscribes through EventingServiceClient and records the server's current
 * event id as a baseline. When the server calls OnEventAvailable with a newer id, UpdateMessages
 * fetches every message after currentId through the proxy and hands each one to the Dispatcher. If
 * the eventing session channel faults, it is aborted and the proxy and session are rebuilt, up to
 * three times, followed by a fetch of any messages missed meanwhile. Communication, fault and
 * timeout errors on these paths are logged and not rethrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Routing;

namespace Telbezo.Palplus.PalPlusApi.Remote {
    internal class CallbackEventReceiver : EventReceiverBase {

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.PalPlusApi.Remote.CallbackEventReceiver");

        /// <summary>
        /// The callback is wrapped once in instanceContext, and that same context is reused by
        /// every session opened later.
        /// </summary>
        private readonly EventingCallback callback;
        private readonly InstanceContext instanceContext;

        private EventingServiceClient eventingServiceClient;

        private PalPlusMachineWebserviceSoapClient eventChannel;
        private readonly Binding eventingBinding;
        /// <summary>
        /// Set in Start; OpenSession needs it, so Start must run before any session is opened.
        /// </summary>
        private EndpointAddress eventingEndpoint;

        private readonly IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory;
        private readonly ITransportFactory transportFactory;

        /// <summary>
        /// The id of the last message dispatched, which is also the starting point for the next
        /// fetch; it stays -1 until Start reads it from the server.
        /// </summary>
        private long currentId = -1;
        /// <summary>
        /// Reset to 0 by a successful OpenSession and by CloseSession, so the limit of three counts
        /// consecutive recoveries without a successful subscribe.
        /// </summary>
        private int faultRetries;

        public CallbackEventReceiver(IConnectionContext connectionContext, IClientProxyFactory<PalPlusMachineWebserviceSoapClient> proxyFactory, ITransportFactory transportFactory)
            : base(connectionContext) {
            if (proxyFactory == null) {
                throw new ArgumentNullException("proxyFactory");
            }
            this.proxyFactory = proxyFactory;
            this.transportFactory = transportFactory;
            callback = new EventingCallback(this);
            instanceContext = new InstanceContext(callback);
            eventingBinding = transportFactory.CreateBinding();
        }

        private void OpenSession() {
            logger.Trace("OpenSession  faultRetries=" + faultRetries);
            eventingServiceClient = new EventingServiceClient(instanceContext, eventingBinding, eventingEndpoint);
            // Faulted is hooked before Subscribe is called, so a fault raised by that call also
            // reaches HandleChannelFaulted.
            eventingServiceClient.InnerChannel.Faulted += HandleChannelFaulted;
            eventingServiceClient.Subscribe();
            // Reached only when Subscribe returned without throwing.
            faultRetries = 0;
        }

        private void CloseSession() {
            logger.Trace("CloseSession  faultRetries=" + faultRetries);
            faultRetries = 0;
            // Unsubscribe and Close are attempted only on a client that is still usable; closing a
            // Faulted, Closing or Closed WCF object would throw.
            if (eventingServiceClient != null && eventingServiceClient.State != CommunicationState.Closed && eventingServiceClient.State != CommunicationState.Faulted
                && eventingServiceClient.State != CommunicationState.Closing) {
                eventingServiceClient.Unsubscribe();
                eventingServiceClient.Close();
            }
        }

        private void OpenChannel() {
            eventChannel = proxyFactory.CreateProxy();
            // Gives GetEventMessageId and GetEventMessages a 10-second limit per call.
            eventChannel.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 0, 10);
        }


        public override void Start() {
            try {
                eventingEndpoint = new EndpointAddress(transportFactory.GetEndpointUri(Dispatcher.Host, Dispatcher.Port, "EventingService"));
                OpenChannel();
                OpenSession();
                // Sets the baseline, so only events published after Start are fetched.
                currentId = eventChannel.GetEventMessageId();
            }
            catch (FaultException ex) {
                // Start does not rethrow; after a failure here the receiver runs without a
                // session, and currentId may still be -1.
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
            catch (CommunicationException ex) {
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
            catch (TimeoutException ex) {
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
        }


        public override void Stop() {
            try {
                CloseSession();

                if (eventChannel != null) {
                    eventChannel.Close();
                }
            }
            catch (PalException ex) {
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
            catch (CommunicationException ex) {
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
            catch (TimeoutException ex) {
                logger.ErrorException("Error while stopping event dispatcher.", ex);
            }
        }


        private void HandleChannelFaulted(object sender, EventArgs args) {
            try {
                var faultedChannel = sender as ICommunicationObject;
                if (faultedChannel != null) {
                    logger.Trace("HandleChannelFaulted faultRetries:{0} eventChannel state:{1} obj={2}", faultRetries, eventChannel.State, faultedChannel.ToString());
                    // A faulted WCF channel cannot be closed gracefully, so it is aborted before
                    // both the proxy and the session are rebuilt.
                    faultedChannel.Abort();
                    if (faultRetries < 3) {
                        faultRetries++;
                        OpenChannel();
                        OpenSession();

                        // Fetches events published while the session was down, starting after
                        // currentId.
                        UpdateMessages();
                    }
                }
            }
            catch (FaultException ex) {
                logger.ErrorException("Error while recovering from faulted channel.", ex);
            }
            catch (CommunicationException ex) {
                logger.ErrorException("Error while recovering from faulted channel.", ex);
            }
            catch (TimeoutException ex) {
                logger.ErrorException("Error while recovering from faulted channel.", ex);
            }
        }


        private void UpdateMessages(long newId) {
            // Ignores notifications for ids already dispatched. For example, with currentId 42, a
            // call with 40 or 42 returns without fetching.
            if (currentId >= newId) {
                return;
            }
            UpdateMessages();
        }


        private void UpdateMessages() {
            Exception ex = null;
            var dispatcher = Dispatcher;
            // Without a dispatcher nothing is fetched, and currentId stays unchanged.
            if (dispatcher == null) {
                return;
            }
            try {
                var messages = eventChannel.GetEventMessages(currentId);
                if (messages != null) {
                    foreach (var msg in messages) {
                        if (msg != null) {
                            // currentId advances before the dispatch, so a message whose consumer
                            // throws is not fetched again.
                            currentId = msg.id;
                            logger.Trace("Processing event message with id {0}", msg.id);
                            dispatcher.DispatchEvent(msg);
                        }
                    }
                }
            }
            catch (PalException pe) {
                ex = pe;
            }
            catch (TimeoutException te) {
                ex = te;
            }
            catch (CommunicationException ce) {
                ex = ce;
            }
            catch (ObjectDisposedException oe) {
                ex = oe;
            }
            catch (Exception e) {
                // Any other exception is logged and rethrown to the caller, which is either the
                // callback or the fault handler.
                logger.ErrorException("Unexpected error while retrieving event messages.", e);
                throw;
            }
            if (ex != null) {
                logger.ErrorException("Error while retrieving event messages.", ex);
            }
        }


        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "Ignore failure to stop")]
        protected override void Dispose(bool disposing) {
            // Stop runs after the base disposal, and any error from it is only logged at debug
            // level.
            base.Dispose(disposing);

            try {
                Stop();
            }
            catch (Exception ex) {
                logger.Debug("Disposing Stop :" + ex.Message);
            }
        }

        /// <summary>
        /// Bridges the WCF duplex callback to the owning receiver; every notification is filtered
        /// through UpdateMessages(long).
        /// </summary>
        private class EventingCallback : IEventingCallback {

            private readonly CallbackEventReceiver dispatcher;

            public EventingCallback(CallbackEventReceiver dispatcher) {
                this.dispatcher = dispatcher;
            }

            public void OnEventAvailable(long id) {
                dispatcher.UpdateMessages(id);
            }
        }
    }
}
