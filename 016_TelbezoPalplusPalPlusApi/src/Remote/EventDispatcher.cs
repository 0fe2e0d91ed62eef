/*
 * Routes incoming event messages from its receivers to consumers registered by event type.
 * SetReceivers links each receiver back to this dispatcher. Start requires SetEndpoint first,
 * because receivers read Host and Port. Start and Stop act on all receivers only when the running
 * state actually changes. DispatchEvent calls the consumer for the message's type and then the
 * consumer registered under the empty string, which acts as a catch-all. Disposing the dispatcher
 * disposes all receivers.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote {
    internal class EventDispatcher : IDisposable {

        private string host;
        private int port;

        /// <summary>
        /// At most one consumer per type; registering the same type again replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, EventProcessorDelegate> eventConsumers = new Dictionary<string, EventProcessorDelegate>();

        private bool running;
        private bool disposed;
        private readonly List<EventReceiverBase> receivers = new List<EventReceiverBase>();

        internal EventDispatcher() {
        }

        internal void SetReceivers(IEnumerable<EventReceiverBase> receivers) {
            if (receivers != null) {
                foreach (var r in receivers) {
                    // The back-reference is set here, so receivers can read Host and Port and call
                    // DispatchEvent once started.
                    r.Dispatcher = this;
                    this.receivers.Add(r);
                }
            }
        }

        public string Host {
            get { return host; }
        }

        public int Port {
            get { return port; }
        }


        public void SetEndpoint(string host, int port) {
            this.host = host;
            this.port = port;
        }

        public bool IsRunning {
            get { return running; }
        }


        public void Start() {
            // Only host is checked; a port of 0 is accepted.
            if (host == null) {
                throw new InvalidOperationException("No endpoint set.");
            }

            if (!IsRunning) {
                running = true;
                // Iterates over a copy of the receiver list rather than the list itself.
                foreach (var receiver in receivers.ToArray()) {
                    receiver.Start();
                }
            }
        }


        public void Stop() {
            if (IsRunning) {
                running = false;
                foreach (var receiver in receivers.ToArray()) {
                    receiver.Stop();
                }
            }
        }


        internal void DispatchEvent(EventMessageType message) {
            if (message != null && message.type != null) {
                EventProcessorDelegate processor;
                if (eventConsumers.TryGetValue(message.type, out processor)) {
                    // Both the type-specific and catch-all consumers run, type-specific first. For
                    // example, type "X" with consumers for "X" and "" calls both; a message whose
                    // type is "" calls the "" consumer twice.
                    processor(message, message.Detail != null ? message.Detail.Args : null);
                }
                if (eventConsumers.TryGetValue(string.Empty, out processor)) {
                    processor(message, message.Detail != null ? message.Detail.Args : null);
                }
            }
        }


        /// <summary>
        /// An empty type is allowed and registers the catch-all, but UnregisterConsumer rejects an
        /// empty type, so the catch-all cannot be removed through it.
        /// </summary>
        public void RegisterConsumer(string type, EventProcessorDelegate consumer) {
            if (consumer == null) {
                throw new ArgumentNullException("consumer");
            }

            if (type == null) {
                throw new ArgumentException("Event type identifier is invalid.");
            }

            if (!eventConsumers.ContainsKey(type)) {
                eventConsumers.Add(type, consumer);
            }
            else {
                eventConsumers[type] = consumer;
            }
        }

        public void UnregisterConsumer(string type) {
            if (string.IsNullOrEmpty(type)) {
                throw new ArgumentException("type is invalid");
            }

            // Unknown types are ignored without error.
            if (eventConsumers.ContainsKey(type)) {
                eventConsumers.Remove(type);
            }
        }


        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // The flag makes repeated Dispose calls no-ops.
            if (!disposed) {
                disposed = true;
                // Receivers are disposed only on the explicit path, not from the finalizer.
                if (disposing) {
                    foreach (var receiver in receivers.ToArray()) {
                        receiver.Dispose();
                    }
                    receivers.Clear();
                }
            }
        }

        ~EventDispatcher() {
            Dispose(false);
        }
    }
}
