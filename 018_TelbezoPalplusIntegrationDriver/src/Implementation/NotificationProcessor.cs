/*
 * Keeps a list of per-publisher subscriptions on a machine status service and turns incoming
 * status packets into NotificationReceived events. EnableNotifications registers a local
 * data-logging endpoint whose callback is HandleStatusUpdate, and it records a subject only when
 * the service returns a non-negative id. The Disable methods take subjects off the list and then
 * cancel them on the service. HandleStatusUpdate matches each packet to a subject by object id,
 * drops repeated timestamps and raises the event. Abort requests from the service's own
 * notification event are forwarded separately, and the subjects list is both the shared state and
 * the lock that guards it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using NLog;
using System.ServiceModel;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class NotificationProcessor
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public event EventHandler<NotificationEventArgs> NotificationReceived;

        /// <summary>
        /// Every read and write of this list happens inside lock (subjects), and the list itself
        /// serves as the lock object.
        /// </summary>
        private readonly List<NotificationSubject> subjects = new List<NotificationSubject>();
        private readonly IMachineStatusService machineStatusService;
        private readonly IClientContext clientContext;

        /// <summary>
        /// One active subscription: the publisher object it watches, the id the service returned
        /// for it, and the event type the caller asked for.
        /// </summary>
        class NotificationSubject
        {
            public readonly MachineObjectReference publisher;
            public readonly int subscriptionId;
            public readonly PalPlusNotificationEvent eventType;
            /// <summary>
            /// Read once from publisher.Address in the constructor and put into every notification
            /// this subject creates.
            /// </summary>
            private readonly Uri publisherAddress;

            /// <summary>
            /// The last packet raised for this subject, null until the first one arrives.
            /// HandleStatusUpdate compares its TimeStamp with each new packet to drop repeats.
            /// </summary>
            public DataLoggingPacket LastReading { get; set; }

            public NotificationSubject(PalPlusNotificationEvent eventType, int subscriptionId, MachineObjectReference publisher)
            {
                this.eventType = eventType;
                this.publisher = publisher;
                this.subscriptionId = subscriptionId;
                this.publisherAddress = publisher.Address;
            }

            public NotificationEventArgs CreateNotification(Object value, DateTime timestamp)
            {
                return new NotificationEventArgs(this.publisherAddress, eventType, value, timestamp);
            }
        }

        public NotificationProcessor(IClientContext clientContext, IMachineStatusService machineStatusService)
        {
            if (clientContext == null)
            {
                throw new ArgumentNullException("clientContext");
            }
            if (machineStatusService == null)
            {
                throw new ArgumentNullException("machineStatusService");
            }
            this.clientContext = clientContext;
            this.machineStatusService = machineStatusService;
            // Hooked for the whole life of the object, so abort requests are forwarded even while
            // no subscription exists.
            this.machineStatusService.NotificationReceived += machineStatusService_NotificationReceived;
        }

        /// <summary>
        /// Only AbortRequested is forwarded and other service notifications are ignored. The
        /// forwarded event has no publisher address, the value true and the local time.
        /// </summary>
        private void machineStatusService_NotificationReceived(object sender, Telbezo.Palplus.Base.NotificationEventArgs e)
        {
            if (NotificationReceived != null)
            {
                if (e.NotificationEvent == Notification.AbortRequested)
                {
                    NotificationEventArgs args = new NotificationEventArgs(null, PalPlusNotificationEvent.AbortRequested, true, DateTime.Now);

                    OnNotificationReceived(this, args);
                }
            }
        }

        private void LogSubscriptions(String operation)
        {
            logger.Info("Active subscriptions after {0}: {1}", operation, subjects.Count);
        }

        public void EnableNotifications(MachineObjectReference dataPublisher, PalPlusNotificationEvent eventType)
        {
            if (dataPublisher == null)
            {
                throw new ArgumentNullException("dataPublisher");
            }
            // A duplicate is a subject with the same publisher ObjectId and the same event type. A
            // match returns without subscribing again and without logging.
            lock (subjects)
            {
                foreach (NotificationSubject subject in subjects)
                {
                    if (subject.publisher.ObjectId == dataPublisher.ObjectId && subject.eventType == eventType)
                    {
                        return;
                    }
                }
            }

            AddSubscription(dataPublisher, eventType);
            LogSubscriptions("EnableNotification");
        }

        /// <summary>
        /// Each call creates its own local endpoint and service subscription, all on the
        /// StatusAndErrorPublish topic, so packets for every subject enter through the same
        /// HandleStatusUpdate.
        /// </summary>
        private void AddSubscription(MachineObjectReference dataPublisher, PalPlusNotificationEvent eventType)
        {
            // CreateLocal wants a delegate accepting an object.
            DataLoggerEndpoint endpoint = DataLoggerEndpoint.CreateLocal(HandleStatusUpdate);
            StatusSubscriptionData data = new StatusSubscriptionData(endpoint, SubscriptionTopics.StatusAndErrorPublish);
            int subscriptionId = machineStatusService.AddDataLoggingSubscription(clientContext.ClientId, data);
            // A negative id counts as failure: the error is logged and no subject is stored, so
            // later packets for this publisher are ignored.
            if (subscriptionId >= 0)
            {
                NotificationSubject subject = new NotificationSubject(eventType, subscriptionId, dataPublisher);
                lock (subjects)
                {
                    subjects.Add(subject);
                }
            }
            else
            {
                logger.Error("Unable to enable subscription.");
            }
        }

        public void DisableNotifications(MachineObjectReference dataPublisher)
        {
            if (dataPublisher == null)
            {
                throw new ArgumentNullException("dataPublisher");
            }
            NotificationSubject subject;
            lock (subjects)
            {
                // Matches on ObjectId only, whatever the event type, and removes just the first
                // match. A publisher subscribed for several event types needs one call per
                // subject. The count is logged even when nothing matched.
                subject = subjects.FirstOrDefault(candidate => candidate.publisher.ObjectId == dataPublisher.ObjectId);
            }
            if (subject != null)
            {
                RemoveSubscription(subject);
            }
            LogSubscriptions("DisableNotification");
        }

        public void DisableNotifications()
        {
            NotificationSubject[] subjectsToRemove;
            lock (subjects)
            {
                // The snapshot is taken under the lock so that RemoveSubscription, which locks and
                // edits the list, can run during the loop without breaking the enumeration.
                subjectsToRemove = subjects.ToArray();
            }
            foreach (NotificationSubject subject in subjectsToRemove)
            {
                RemoveSubscription(subject);
            }
            LogSubscriptions("DisableNotifications");
        }

        private void RemoveSubscription(NotificationSubject subject)
        {
            try
            {
                // The subject leaves the local list before the service call. If that call fails
                // with one of the caught exceptions, the error is only logged and the subject
                // stays removed locally. Other exception types propagate.
                lock (subjects) { subjects.Remove(subject); }
                machineStatusService.RemoveDataLoggingSubscription(subject.subscriptionId);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Unable to remove subscription.", ex);
            }
            catch (CommunicationException ex)
            {
                logger.ErrorException("Unable to remove subscription.", ex);
            }
            catch (TimeoutException ex)
            {
                logger.ErrorException("Unable to remove subscription.", ex);
            }
        }

        private void HandleStatusUpdate(Object packetObject)
        {
            // A direct cast, so any object that is not a DataLoggingPacket throws
            // InvalidCastException here.
            DataLoggingPacket packet = (DataLoggingPacket)packetObject;
            // Only SignalOn packets are acted on, and only for subjects registered with
            // SignalInjected. Other parameters are dropped without logging.
            if (packet.ParameterName == "SignalOn")
            {
                NotificationSubject subject = null;

                lock (subjects)
                {
                    subject = subjects.Find(candidate => candidate.eventType == PalPlusNotificationEvent.SignalInjected && candidate.publisher.ObjectId == packet.ObjectId);
                    if (subject == null)
                    {
                        logger.Info("Ignoring notification for publisher with no subscription: {0}.", packet.ObjectId);
                    }
                }

                if (subject!= null)
                {
                    // Repeats are dropped by timestamp. Packets stamped T1, T1, T2 raise events
                    // for T1 and T2, and the second T1 only logs an error.
                    if (subject.LastReading == null || subject.LastReading.TimeStamp != packet.TimeStamp)
                    {
                        try
                        {
                            // LastReading is updated before any handler runs, so the packet counts
                            // as seen even if a handler throws.
                            subject.LastReading = packet;
                            NotificationEventArgs args = subject.CreateNotification(packet.Data, packet.TimeStamp);
                            OnNotificationReceived(this, args);
                        } 
                        catch (Exception ex)
                        {
                            logger.FatalException("Error while processing reading.", ex);
                            // A handler exception is logged as fatal and rethrown to the caller,
                            // and the finally block still logs the packet.
                            throw;
                        }
                        finally
                        {
                            logger.Info("Notification received: name={0}, value={1}, timestamp={2}, objectId={3}.", 
                                packet.ParameterName,
                                packet.Data,
                                packet.TimeStamp,
                                packet.ObjectId);
                        }
                    }
                    else
                    {
                        logger.Error("Received more than one reading for a subject with the same timestamp.");
                    }
                }
            }
        }

        /// <summary>
        /// Raises the event with the given sender and does nothing when no handler is attached.
        /// </summary>
        private void OnNotificationReceived(object sender, NotificationEventArgs args)
        {
            if (NotificationReceived != null)
            {
                NotificationReceived(sender, args);
            }
        }
    }
}
