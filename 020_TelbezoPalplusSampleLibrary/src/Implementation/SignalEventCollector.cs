/*
 * Gathers signal events from a machine status data-logging subscription and hands each new one to
 * subscribers on a dedicated notifier thread. The subscription callback turns boolean "State" or
 * "SignalOn" packets into events and records them in a history list. Unless an equal event is
 * already pending, it also queues them and sets an auto-reset event. The notifier thread waits on
 * that event with a one-second timeout, dequeues one item per pass and raises SignalEventOccured.
 * Start must run before events arrive. Stop removes the subscription and asks the thread to exit
 * on its next pass, and the history is queried and pruned separately from the queue.
 */
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusApi;
using System;
using Telbezo.Palplus.Base;
using System.Threading;
using Telbezo.Palplus.Base.Exceptions;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Holds which machine object signalled and when; it does not override equality, so comparisons
    /// use comparers.
    /// </summary>
    public class SignalEvent
    {
        #region fields
        private Guid objectId;
        private DateTime timestamp;
        #endregion

        public SignalEvent(Guid objectid, DateTime timestamp)
        {
            this.objectId = objectid;
            this.timestamp = timestamp;
        }

        // Properties
        public Guid ObjectId { get { return objectId; } }
        public DateTime Timestamp { get { return timestamp; } }
    }

    public class SignalEventCollector : ISignalEventCollection
    {
        #region fields
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.SignalEventCollector");
        public const int MaxEventsCount = 100;
        /// <summary>
        /// -1 means not subscribed; Start and Stop treat any value of zero or more as an active
        /// subscription.
        /// </summary>
        private int subscriptionId = -1;
        /// <summary>
        /// History of accepted events; the notifier does not remove from it, and only RemoveEvent
        /// and Clear shrink it.
        /// </summary>
        private readonly IList<SignalEvent> signalEvents = new SafeList<SignalEvent>();
        /// <summary>
        /// Events waiting for notification; access is guarded by locking the queue itself.
        /// </summary>
        private readonly Queue<SignalEvent> signalEventQueue = new Queue<SignalEvent>();
        private readonly AutoResetEvent signalEventsAvailable = new AutoResetEvent(false);
        private readonly SignalEventEqualityComparer equalityComparer = new SignalEventEqualityComparer();
        private EventHandler<SignalEventArgs> signalEventOccuredHandler;
        private readonly IMachineStatusService machineStatusService;
        private readonly Guid client;
        private Thread notificationThread;
        /// <summary>
        /// Read by the notifier loop once per pass, so a stop takes effect after the current wait
        /// of up to one second.
        /// </summary>
        private bool notificationThreadStopRequested;
        #endregion

        public SignalEventCollector(Guid client, IMachineStatusService machineStatusService)
        {
            if (machineStatusService == null)
            {
                throw new ArgumentNullException("machineStatusService");
            }

            this.client = client;
            this.machineStatusService = machineStatusService;
        }
        #region methods
        #region public
        /// <summary>
        /// Returns early if already subscribed. An older notifier thread is stopped and joined
        /// first, unless Start is running on that thread, where joining itself would never return.
        /// A negative subscription id raises an exception that the PalException handler only logs,
        /// so the id stays negative and a later Start tries again.
        /// </summary>
        public void Start()
        {
            try
            {
                if (subscriptionId >= 0)
                {
                    return;
                }

                if (notificationThread != null && notificationThread != Thread.CurrentThread)
                {
                    notificationThreadStopRequested = true;
                    notificationThread.Join();
                }
                notificationThreadStopRequested = false;
                notificationThread = new Thread(DoWork) { Name = "SignalEventNotifier" };
                notificationThread.Start();

                // 1: Subscribe data logging data from the outside to gather the started and ended logs (use the Event Catcher)
                // DataLoggingEndpoint: Addr: access to the toplevel element (e.g. subscribe to everything starting from toplevel).
                // DataLoggingEvents: All the data that it provides (e.g. ErrorEvents, Diagnosis etc). Also the States.
                // DataLoggingState: e.g. currently running sample

                StatusSubscriptionData subscriptionData = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(OnDataLoggingPacketReceived), SubscriptionTopics.States);
                subscriptionId = this.machineStatusService.AddDataLoggingSubscription(client, subscriptionData);
                if (subscriptionId < 0)
                {
                    throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Invalid subscription id {0}.", subscriptionId));
                }
            }
            catch (PalException ex)
            {
                logger.WarnException("Could not start signal event collection.", ex);
            }
        }

        /// <summary>
        /// Does not join the thread; it exits after its current wait or handler call.
        /// </summary>
        public void Stop()
        {
            if (subscriptionId >= 0)
            {
                this.machineStatusService.RemoveDataLoggingSubscription(subscriptionId);
                subscriptionId = -1;
            }

            notificationThreadStopRequested = true;
        }

        public event EventHandler<SignalEventArgs> SignalEventOccured
        {
            // Synchronized accessors lock on this instance, so concurrent add and remove calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                signalEventOccuredHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                signalEventOccuredHandler -= value;
            }
        }

        /// <summary>
        /// Lazily filters the live history over the interval from exclusive to inclusive; with from
        /// 10:00 and to 10:05, an event at 10:00 is left out and one at 10:05 is kept.
        /// </summary>
        public IEnumerable<SignalEvent> GetEvents(DateTime from, DateTime to)
        {
            return from signalEvent in signalEvents
                   where @from < signalEvent.Timestamp && signalEvent.Timestamp <= to
                   select signalEvent;
        }

        public SignalEvent FirstOrDefault(Func<SignalEvent, bool> predicate)
        {
            return signalEvents.FirstOrDefault(predicate);
        }

        public bool Contains(Func<SignalEvent, bool> predicate)
        {
            return signalEvents.Any(predicate);
        }

        public void RemoveEvent(SignalEvent signalEvent)
        {
            signalEvents.Remove(signalEvent);
        }

        public void Clear()
        {
            signalEvents.Clear();
        }
        #endregion

        #region private
        #region only for dequeing non-proccessed events
        /// <summary>
        /// Any exception is logged and rethrown, which ends the notifier thread.
        /// </summary>
        private void DoWork()
        {
            while (!this.notificationThreadStopRequested)
            {
                try
                {
                    SignalEvent item;
                    WaitAndDequeue(1000, out item);
                    if (item != null)
                    {
                        NotifySignalEventOccured(item);
                    }
                }
                catch (ThreadAbortException e)
                {
                    logger.InfoException("Shutting down SignalEventNotifier thread due to ThreadAbortException.", e);
                    throw;
                }
                catch (Exception e)
                {
                    logger.ErrorException("Unhandled exception in SignalEventNotifier worker thread.", e);
                    throw;
                }
            }
        }

        /// <summary>
        /// Tries once without waiting, then waits up to timeout milliseconds and tries again; on a
        /// timeout it returns false with item null.
        /// </summary>
        public bool WaitAndDequeue(int timeout, out SignalEvent item)
        {
            if (this.GetNextSignalEventItem(out item))
            {
                return true;
            }
            return this.signalEventsAvailable.WaitOne(timeout, false) && this.GetNextSignalEventItem(out item);
        }

        /// <summary>
        /// The event is reset on each dequeue, but items still queued are found by the first check
        /// in WaitAndDequeue without waiting.
        /// </summary>
        private bool GetNextSignalEventItem(out SignalEvent item)
        {
            item = null;
            lock (this.signalEventQueue)
            {
                lock (this.signalEventsAvailable)
                {
                    if (this.signalEventQueue.Count > 0)
                    {
                        this.signalEventsAvailable.Reset();
                        item = this.DequeueSignalEvent();
                        return true;
                    }
                }
            }
            return false;
        }

        private SignalEvent DequeueSignalEvent()
        {
            SignalEvent item;
            // Monitor locks are reentrant, so taking the queue lock again inside
            // GetNextSignalEventItem does not block.
            lock (this.signalEventQueue)
            {
                item = this.signalEventQueue.Dequeue();
                return item;
            }
        }
        #endregion

        #region host events in the facade
        /// <summary>
        /// Null data is ignored, and any object other than a DataLoggingPacket fails the cast. Only
        /// boolean State or SignalOn packets become events.
        /// </summary>
        private void OnDataLoggingPacketReceived(object data)
        {
            if (data == null)
            {
                return;
            }

            DataLoggingPacket packet = (DataLoggingPacket)data;

            logger.Trace(string.Format("Data logging packet received: Guid={0} | ParameterName={1} | Data={2} | Timestamp={3}", packet.ObjectId, packet.ParameterName, packet.Data, packet.TimeStamp));

            if (packet.ParameterName == "State" ||
                // States might change too fast for requested frequency. We will use SignalOn for lock release.
                packet.ParameterName == "SignalOn")
            {
                if (packet.Data is Boolean)
                {
                    Guid objectId = packet.ObjectId;
                    DateTime timestamp = packet.TimeStamp;

                    SignalEvent signalEvent = new SignalEvent(objectId, timestamp);

                    lock (this.signalEventQueue)
                    {
                        // Duplicates are checked only against pending items, so once an event has
                        // been dequeued an equal one can be queued and added to the history again.
                        if (!this.signalEventQueue.Contains(signalEvent, this.equalityComparer))
                        {
                            signalEvents.Add(signalEvent);
                            signalEventQueue.Enqueue(signalEvent);
                            signalEventsAvailable.Set();
                        }
                    }
                }
            }
        }

        private void NotifySignalEventOccured(SignalEvent signalEvent)
        {
            // The handler is copied once, so unsubscribing meanwhile cannot make the call null.
            EventHandler<SignalEventArgs> handler = signalEventOccuredHandler;
            if(handler != null)
            {
                // Subscribers run on the notifier thread, and a handler that throws ends that
                // thread through DoWork.
                handler(this, new SignalEventArgs { SignalEvent = signalEvent });
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
