using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Describes the operation state of the machine and its activity executors.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    public sealed class StateDescription : IXmlSerializable
    {
        #region Properties
        private readonly MachineOperationState machineOperationState;
        private readonly AccessMode reservationMode;
        /// <summary>
        /// Kept sorted by the RobotResources value, not by insertion order. Capacity 2 is only the
        /// initial size.
        /// </summary>
        private readonly SortedList<RobotResources, ActivityState> activityStates;
        private readonly RobotResources lockedResources;
        private readonly MachineStatePendingAction pendingActions;



        /// <summary>
        /// Activity executor states are not part of the constructor and are filled in afterwards
        /// through AddActivityState.
        /// </summary>
        public StateDescription(MachineOperationState machineOperationState, AccessMode reservationMode, RobotResources lockedResources, MachineStatePendingAction pendingActions)
        {
            this.pendingActions = pendingActions;
            this.lockedResources = lockedResources;
            this.machineOperationState = machineOperationState;
            this.reservationMode = reservationMode;
            activityStates = new SortedList<RobotResources, ActivityState>(2);
        }

        // used for deserialization
        internal StateDescription()
        {
        }


        /// <summary>
        /// Adds an activity state to the list.
        /// </summary>
        /// <remarks>
        /// Order of adding activity executor states is important!
        /// The first element is the default activity executor.
        /// </remarks>
        /// <param name="resource"></param>
        /// <param name="state"></param>
        public void AddActivityState(RobotResources resource, ActivityState state)
        {
            // SortedList.Add throws ArgumentException for a resource that already has a state.
            // Entries are ordered by key, whatever the order of adding.
            activityStates.Add(resource, state);
        }


        public bool IsMachineIdleOrWaiting
        {
            // With no activity executors this is true, because All over an empty sequence is true.
            get { return ActivityExecutorStates.All(state => (state == ActivityState.Idle || state == ActivityState.ActivityWaiting)); }
        }

        public bool IsMachineIdle
        {
            get { return ActivityExecutorStates.All(state => (state == ActivityState.Idle)); }
        }

        /// <summary>
        /// Checks run in priority order, and the first match decides: machine error, pending error,
        /// pending teaching, backup/restore, a running activity, then green permanent.
        /// </summary>
        public IndicatorState IndicatorState
        {
            get
            {
                if (machineOperationState == MachineOperationState.Error)
                {
                    return IndicatorState.YellowBlinking;
                }
                // Flag test, so a pending error wins even when other pending actions are set at
                // the same time.
                if ((pendingActions & MachineStatePendingAction.Error) == MachineStatePendingAction.Error)
                {
                    return IndicatorState.YellowPermanent;
                }

                if ((pendingActions & MachineStatePendingAction.Teaching) == MachineStatePendingAction.Teaching)
                {
                    return IndicatorState.BluePermanent;
                }
                // Needs both conditions, the BackupRestore operation state and the BackupRestore
                // pending flag. Either one alone falls through to the checks below.
                if ((machineOperationState == MachineOperationState.BackupRestore) && (pendingActions & MachineStatePendingAction.BackupRestore) == MachineStatePendingAction.BackupRestore)
                {
                    return IndicatorState.BlueBlinking;
                }
                // Blinks green if any executor is running. With no executors the result is
                // permanent green.
                if (machineOperationState == MachineOperationState.ActivityExecution)
                {
                    foreach (var stateEntry in activityStates)
                    {
                        if (stateEntry.Value == ActivityState.ActivityRunning)
                        {
                            return IndicatorState.GreenBlinking;
                        }
                    }

                }
                return IndicatorState.GreenPermanent;
            }
        }

        public MachineOperationState OperationState
        {
            get { return machineOperationState; }
        }

        public AccessMode ReservationMode
        {
            get { return reservationMode; }
        }

        public RobotResources LockedResources
        {
            get { return lockedResources; }
        }

        /// <summary>
        /// Lets you check whether an activity executor exists for the specified resource.
        /// </summary>
        /// <remarks>
        /// Using this method you can also check if there is an secondary activity executor with the corresponding resource defined.
        /// </remarks>
        /// <param name="resource">The resource to check.</param>
        /// <returns></returns>
        public bool ActivityExecutorExists(RobotResources resource)
        {
            return activityStates.ContainsKey(resource);
        }

        /// <summary>
        /// Lets you query a specified activity executor about its state.
        /// </summary>
        /// <param name="resource">The resource you want to get the activity state of.</param>
        /// <exception cref="Exceptions.PalResourceNotAvailableException">If you specified a resource for that there is no activity executor running.</exception>
        public ActivityState GetActivityExecutorState(RobotResources resource)
        {
            // Checked explicitly so a missing resource raises the domain exception and not
            // KeyNotFoundException.
            if (!activityStates.ContainsKey(resource))
            {
                throw new Exceptions.PalResourceNotAvailableException(resource.ToString());
            }
            return activityStates[resource];
        }

        /// <summary>
        /// Number of activity executors.
        /// </summary>
        public int ActivityExecutorCount
        {
            get
            {
                return activityStates.Count;
            }
        }
        
        /// <summary>
        /// Allows the caller to enumerate over all activity executor states.
        /// </summary>
        public IEnumerable<ActivityState> ActivityExecutorStates
        { 
            get 
            { 
                // Values come out in key order, the same order WriteXml uses.
                return activityStates.Values; 
            }
        }

        /// <summary>
        /// Indicates whether the machine is currently in the state
        /// activity execution or not.
        /// </summary>
        public bool IsActivityExecution()
        {
            return OperationState == MachineOperationState.ActivityExecution;
        }
        #endregion

        /// <summary>
        /// Indicates whether an exclusive resource is locked or not.
        /// </summary>
        public bool IsExclusiveAccess()
        {
            return ReservationMode == AccessMode.Exclusive;
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Write-only type, so deserializing it always throws.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            throw new NotSupportedException("StateDescription cannot be read from XML.");
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute("machineOperationState");
            writer.WriteValue(machineOperationState.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("reservationMode");
            writer.WriteValue(reservationMode.ToString());
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("lockedResources");
            // Written as numbers and not names, so combined flag values stay a single integer.
            writer.WriteValue((int)lockedResources);
            writer.WriteEndAttribute();

            writer.WriteStartAttribute("pendingActions");
            writer.WriteValue((int)pendingActions);
            writer.WriteEndAttribute();

            writer.WriteStartElement("ActivityExecutorStates");

            // One child element per executor, in sorted key order.
            foreach (var state in activityStates)
            {
                writer.WriteStartElement("ActivityExecutorState");

                writer.WriteStartAttribute("resourceName");
                writer.WriteValue(state.Key.ToString());
                writer.WriteEndAttribute();

                writer.WriteStartAttribute("state");
                writer.WriteValue(state.Value.ToString());
                writer.WriteEndAttribute();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Adds the base schema only if its namespace is not already in the set, which avoids
        /// adding the schema a second time.
        /// </summary>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            if (schemaSet.Schemas(XmlSerialization.PalBaseSchemaNamespace).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName("StateDescriptionType", XmlSerialization.PalPlusApiSchemaNamespace);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("[StateDescription: ");
            sb.Append("indicatorState=");
            sb.Append(IndicatorState);
            sb.Append(", operationState=");
            sb.Append(OperationState);
            sb.Append(", lockedResources=");
            sb.Append(LockedResources);
            sb.Append(", activityExecutor=");
            sb.Append(String.Join(" / ", (from stateEntry in activityStates select stateEntry.Key + ":" + stateEntry.Value).ToArray()));
            sb.Append("]");
            return sb.ToString();
        }

    }
}
