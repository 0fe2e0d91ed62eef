/*
 * Lets callers block until a machine signal fires, keyed by the signal's object id. The first
 * WaitForSignal subscribes to the status service for exported-signal data logging. Each incoming
 * packet marks its signal's SignalInfo as unblocked and wakes one waiter, which then re-arms the
 * signal. Signal state is created on demand, so a packet that arrives before anyone waits is
 * remembered for the next wait. Close removes the subscription, releases all waiters and forgets
 * every signal, so a later wait subscribes again.
 */
using System;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class SignalProcessor
    {
        /// <summary>
        /// Per-signal wait state that also serves as the monitor object; equality and hashing
        /// follow ID.
        /// </summary>
        internal class SignalInfo
        {
#pragma warning disable 414
            private readonly Guid ID;
#pragma warning restore 414
            internal bool Blocked;

            internal SignalInfo(Guid id)
            {
                ID = id;
            }

            internal MachineObjectReference SignalReference { get; set; }

            public override int GetHashCode()
            {
                return ID.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                SignalInfo other = obj as SignalInfo;
                if (other == null)
                    return false;
                return this.ID.Equals(other.ID);
            }
        }

        private readonly IMachineStatusService machineStatusService;

        private readonly PalPlusDriver driver;
        /// <summary>
        /// Int32.MinValue means not subscribed. A failed subscription leaves its negative result
        /// here, which neither triggers a new attempt nor is removed in Close.
        /// </summary>
        private int subscriptionId = int.MinValue;

        private readonly System.Collections.Generic.Dictionary<Guid, SignalInfo> _signals =
            new System.Collections.Generic.Dictionary<Guid, SignalInfo>();

        public SignalProcessor(PalPlusDriver driver, IMachineStatusService machineStatusService)
        {
            if (driver == null)
                throw new ArgumentNullException("driver");
            if (machineStatusService == null)
                throw new ArgumentNullException("machineStatusService");
            this.driver = driver;
            this.machineStatusService = machineStatusService;
        }

        internal void Close()
        {
            // Zero is a valid subscription id; only negative values are skipped.
            if (subscriptionId > -1)
            {
                try
                {
                    machineStatusService.RemoveDataLoggingSubscription(subscriptionId);
                }
                catch (Exception exception)
                {
                    logger.ErrorException("Unable to remove subscription.", exception);
                }
            }
            // Reset so the next WaitForSignal subscribes again.
            subscriptionId = Int32.MinValue;
            foreach (SignalInfo signal in _signals.Values)
            {
                // Waiters wake here and see Blocked as false, so they leave their wait.
                lock (signal)
                {
                    signal.Blocked = false;
                    Monitor.PulseAll(signal);
                }
            }
            _signals.Clear();
        }

        private void SubscribeForSignals()
        {
            StatusSubscriptionData subscriptionData =
                new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(this.HandleSignalUpdate),
                    SubscriptionTopics.ExportedSignals | SubscriptionTopics.FrameworkCommunication);
            if ((this.subscriptionId = this.machineStatusService.AddDataLoggingSubscription(this.driver.ClientId, subscriptionData)) < 0)
                logger.Error("Unable to enable subscription.");
        }

        internal void TestPulseSignal(Guid signalID)
        {
            // Feeds a synthetic packet through the normal handler, releasing one waiter for that
            // id.
            this.HandleSignalUpdate(new DataLoggingPacket { ObjectId = signalID, TimeStamp = DateTime.Now, ParameterName = "SignalTest",
                Topic = SubscriptionTopics.ExportedSignals | SubscriptionTopics.FrameworkCommunication, Data = true });
        }

        private void HandleSignalUpdate(object packetObject)
        {
            if (packetObject == null)
                return;

            // Anything other than a DataLoggingPacket throws InvalidCastException; only the
            // ObjectId is used, not the packet's data.
            DataLoggingPacket dataLoggingPacket = (DataLoggingPacket) packetObject;
            SignalInfo signalInfoFor = this.GetSignalInfoFor(dataLoggingPacket.ObjectId);
            lock (signalInfoFor)
            {
                signalInfoFor.Blocked = false;
                // Pulse wakes one waiter; the others keep waiting because the woken one re-arms
                // Blocked.
                Monitor.Pulse(signalInfoFor);
            }           
        }

        private SignalInfo GetSignalInfoFor(Guid id)
        {
            lock (this._signals)
            {
                SignalInfo info = null;
                if (!this._signals.TryGetValue(id, out info))
                {
                    // New entries start blocked, so the first wait for a signal that has not been
                    // seen yet really waits.
                    info = new SignalInfo(id) {Blocked = true};
                    this._signals[id] = info;
                }
                return info;
            }
        }

        internal void WaitForSignal(MachineObjectReference signalReference, TimeSpan timeout)
        {
            if (signalReference == null)
                throw new ArgumentNullException("signalReference");

            lock (_signals)
            {
                // Checked under the same lock GetSignalInfoFor uses, so concurrent first waits
                // subscribe once.
                if (subscriptionId == Int32.MinValue)
                    SubscribeForSignals();
            }

            SignalInfo signalInfoFor = GetSignalInfoFor(signalReference.ObjectId);
            // The first reference seen for an id is kept; later ones are ignored.
            if (signalInfoFor.SignalReference == null)
                signalInfoFor.SignalReference = signalReference;

            lock (signalInfoFor)
            {
                // The loop waits again only after a wake-up that left the signal blocked; a wait
                // that times out ends the call, so a signal that never fires blocks for timeout.
                while (signalInfoFor.Blocked)
                    if (!Monitor.Wait(signalInfoFor, timeout))
                        break;
                // Re-armed after a signal or a timeout alike, so each signal releases one wait;
                // the caller is not told which case happened.
                signalInfoFor.Blocked = true;
            }
        }

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    }
}
