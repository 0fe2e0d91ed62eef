/*
 * Keeps the last 1000 published event messages in a ring buffer and numbers them 0, 1, 2 and so
 * on. Subscribers are also notified through Published. ReceiveMessages long-polls: when no message
 * is newer than the caller's last id, it waits in one-second slices for a publish, then copies
 * every retained message after that id.
 */
using System;
using System.Threading;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi {
    /// <summary>
    /// An instance of message-broker for events of a pl.
    /// </summary>
    public class EventBroker {

        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(EventBroker).FullName);

        /// <summary>
        /// The slot is Id % 1000, so message 1003 overwrites message 3 in slot 3.
        /// </summary>
        private readonly EventMessage[] messages = new EventMessage[1000];
        /// <summary>
        /// -1 means nothing has been published yet, so the first message gets Id 0.
        /// </summary>
        private long currentIndex = -1;

        private readonly ManualResetEvent newMessages = new ManualResetEvent(false);

        public event EventHandler<EventMessageArgs> Published;

        public void PublishMessage(EventMessage message) {
            lock (messages) {
                currentIndex++;
                message.Id = currentIndex;
                messages[message.Id % messages.Length] = message;
                newMessages.Set();
            }

            // Copying the delegate avoids a race if a handler is removed between the null check
            // and the call; handlers run outside the lock.
            var publish = Published;
            if (publish != null) {
                publish.Invoke(this, new EventMessageArgs(message));
            }
        }

        public long GetMessageId() {
            return currentIndex;
        }

        public EventMessage[] ReceiveMessages(Func<bool> checkAbort, long lastReceivedId) {
            if (lastReceivedId >= currentIndex) {
                newMessages.Reset();
                // The abort callback is checked after each second. When i == 7 fails, eight waits
                // have timed out (about eight seconds) and an empty array is returned.
                for (var i = 0; !newMessages.WaitOne(1000, false); i++) {
                    if (i == 7 || checkAbort()) {
                        return new EventMessage[0];
                    }
                }
            }
            lock (messages) {
                // Messages that were overwritten are skipped. For example, with currentIndex 1500,
                // oldestRetained is 500, so a caller whose last id is 100 gets ids 501 to 1500,
                // which is 1000 messages.
                var oldestRetained = Math.Max(-1L, currentIndex - messages.Length);
                var firstId = Math.Max(lastReceivedId, oldestRetained);
                if (firstId >= currentIndex) {
                    return new EventMessage[0];
                }
                var messagesToRetrieve = new EventMessage[(currentIndex - firstId)];
                for (var i = firstId + 1; i <= currentIndex; i++) {
                    messagesToRetrieve[i - (firstId + 1)] = messages[i % messages.Length];
                }

                return messagesToRetrieve;
            }
        }
    }

    public class EventMessageArgs : EventArgs {

        public EventMessageArgs(EventMessage message) {
            EventMessage = message;
        }

        public EventMessage EventMessage { get; private set; }
    }
}
