// Stand-in for the robot controller (a device, not rebuilt): the machine web service answered from the
// project's own offline simulated machine (016's OfflinePalPlusMachineService) loaded from a configuration
// file. What the simulated machine does not keep (client sessions, resource locks, operation mode, system
// messages, settings, clock, backups, events, data logging) the controller keeps here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Cryptography;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusApi.Routing;
using BaseFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment;
using BaseResources = Telbezo.Palplus.Base.RobotResources;
using MachineObjectReference = Telbezo.Palplus.Base.MachineObjectReference;
using RobotResources = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.RobotResources;
using Notification = Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Notification;

namespace PalPlusController
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        UseSynchronizationContext = false, AddressFilterMode = AddressFilterMode.Any, Namespace = "http://telbezo.ch/pal3/api/v1/")]
    internal class MachineController : IMachineWebservice
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>The offline machine runs activities in its one session scope.</summary>
        private const uint OfflineScope = 777;
        /// <summary>Backups are handed out in chunks of this many bytes.</summary>
        internal const int BackupChunkSize = 256;

        private readonly object sync = new object();
        private readonly IServiceFactory machine;
        private readonly IMachineDataService data;
        private readonly IMachineExecutionService execution;
        private readonly string runtimeId = Guid.NewGuid().ToString();
        private readonly int configurationDigest;
        private readonly Dictionary<Guid, string> sessions = new Dictionary<Guid, string>();
        private readonly Dictionary<RobotResources, Guid> locks = new Dictionary<RobotResources, Guid>();
        private readonly Dictionary<uint, Guid> activitySessions = new Dictionary<uint, Guid>();
        private readonly HashSet<uint> abortedSessions = new HashSet<uint>();
        /// <summary>The volatile vials of each activity session, by rack and position.</summary>
        private readonly Dictionary<uint, Dictionary<string, MachineObjectReference>> volatileVials = new Dictionary<uint, Dictionary<string, MachineObjectReference>>();
        private readonly Dictionary<RobotResources, List<ActivityType>> running = new Dictionary<RobotResources, List<ActivityType>>();
        private readonly List<SystemMessageType> systemMessages = new List<SystemMessageType>();
        private readonly List<KeyValuePair<BackupArchiveType, byte[]>> backups = new List<KeyValuePair<BackupArchiveType, byte[]>>();
        private readonly Dictionary<int, StatusSubscriptionType> subscriptions = new Dictionary<int, StatusSubscriptionType>();
        private readonly Dictionary<int, List<StatusTypePacket>> polledPackets = new Dictionary<int, List<StatusTypePacket>>();
        private StateDescriptionTypeMachineOperationState operationState = StateDescriptionTypeMachineOperationState.OperationSetup;
        private StateDescriptionTypeReservationMode reservationMode = StateDescriptionTypeReservationMode.Shared;
        private SystemSettingsType settings;
        private TimeSpan clockOffset;
        private uint lastActivitySession;
        private int lastSubscription;
        private long lastEventId = -1;

        public MachineController(IServiceFactory machine, string configurationFile, string hostAddress)
        {
            this.machine = machine;
            machine.GetService<IMachineOfflineService>().ReadConfiguration(new FilePalPlusDataProvider(configurationFile));
            using (var md5 = System.Security.Cryptography.MD5.Create())
                configurationDigest = BitConverter.ToInt32(md5.ComputeHash(File.ReadAllBytes(configurationFile)), 0) & int.MaxValue;
            data = machine.GetService<IMachineDataService>();
            execution = machine.GetService<IMachineExecutionService>();
            Events = new EventingService(RemoteMachineServiceFactory.CreateTransport(TransportProtocol.NetTcp));
            settings = new SystemSettingsType
            {
                deviceName = data.GetSystemInformation().Name,
                timeZone = TimeZoneInfo.Local.Id,
                culture = "en-US",
                uiCulture = "en-US",
                NetworkSettings = new SystemSettingsTypeNetworkSettings
                {
                    ipAddress = hostAddress, subnetMask = "255.0.0.0", defaultGateway = "0.0.0.0",
                    nameServer1 = "0.0.0.0", nameServer2 = "0.0.0.0", macAddress = string.Empty
                }
            };
        }

        /// <summary>The event buffer clients poll (GetEventMessages) and the eventing service's subscribers are told of.</summary>
        internal EventingService Events { get; private set; }

        /// <summary>Where packets of "tcp" subscriptions go; null where the status stream could not be opened.</summary>
        internal StatusStream StatusStream { get; set; }

        #region Sessions

        public string CanOpenClientSession(Guid clientId, Guid clientAuthenticationToken, string role)
        {
            return IsAuthentic(clientId, clientAuthenticationToken) ? "OK" : "The client's authentication token is not valid.";
        }

        public Guid OpenClientSession(Guid clientId, Guid clientAuthenticationToken, string role, string description)
        {
            if (!IsAuthentic(clientId, clientAuthenticationToken))
                throw Fault(new PalAccessDeniedException("The client's authentication token is not valid."));
            lock (sync)
                sessions[clientId] = role;
            // The simulated machine keeps the sessions too and tells the scheduler of each client and its role.
            machine.GetService<IMachineLocalService>().OpenClientSession(clientId, ClientLocation.Remote, role, description);
            logger.Info("Client {0} ({1}, {2}) opened a session.", clientId, role, description);
            return clientId;
        }

        public void CloseClientSession(Guid clientId)
        {
            lock (sync)
            {
                sessions.Remove(clientId);
                foreach (var resource in locks.Where(l => l.Value == clientId).Select(l => l.Key).ToList())
                    locks.Remove(resource);
            }
            machine.GetService<IMachineLocalService>().CloseClientSession(clientId);
            logger.Info("Client {0} closed its session.", clientId);
        }

        public bool KeepAlive(Guid clientId)
        {
            lock (sync)
                return sessions.ContainsKey(clientId);
        }

        private static bool IsAuthentic(Guid clientId, Guid token)
        {
            return MD5Helper.CalculateMD5HashAsGuid(clientId, EditionHelper.GetClientIdentityToken()) == token;
        }

        private void CheckSession(Guid clientId)
        {
            lock (sync)
                if (!sessions.ContainsKey(clientId))
                    throw Fault(new PalAccessDeniedException("The client has no open session."));
        }

        public string[] GetProtocolInformation()
        {
            return new[] { "StatusPolling", "EventPolling" };
        }

        /// <summary>
        /// Clients keep the descriptions in a cache named by these versions, so they tell configurations apart: the
        /// simulated machine's (0.0.0 for every file) with the configuration file's digest as revision.
        /// </summary>
        public DataVersionType GetDataVersion()
        {
            return new DataVersionType
            {
                activities = WithRevision(data.GetActivityDataVersion()),
                machineObjects = WithRevision(data.GetMachineObjectDataVersion()),
                runtimeId = runtimeId
            };
        }

        private string WithRevision(Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), configurationDigest).ToString();
        }

        public SystemInformationType GetSystemInformation()
        {
            var information = data.GetSystemInformation();
            return new SystemInformationType
            {
                name = information.Name, productId = information.ProductId, serialNumber = information.SerialNumber,
                protocolVersion = ProtocolVersions.PalPlusMachineWebserviceStub_Version.ToString(),
                productVersion = information.ProductVersion, changeSet = information.ChangeSet,
                softwareVersion = information.SoftwareVersion.ToString()
            };
        }

        #endregion

        #region Descriptions and machine objects

        public GetActivityDescriptionsResponse GetActivityDescriptions(GetActivityDescriptionsRequest request)
        {
            return new GetActivityDescriptionsResponse(data.GetActivityDescriptions(request.includeUnavailable).Select(d => WireConverter.ToWire(d, data)).ToArray());
        }

        public GetMachineObjectDescriptionsResponse GetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request)
        {
            return new GetMachineObjectDescriptionsResponse(data.GetMachineObjectDescriptions().Select(d => WireConverter.ToWire(d, data)).ToArray());
        }

        public GetCapabilityDescriptionsResponse GetCapabilityDescriptions(GetCapabilityDescriptionsRequest request)
        {
            return new GetCapabilityDescriptionsResponse(data.GetCapabilityDescriptions().Select(d => WireConverter.ToWire(d, data)).ToArray());
        }

        public MachineObjectDescriptionType GetMachineObjectDescriptionByInstance(ReferenceType reference)
        {
            return Run(() => WireConverter.ToWire(data.GetMachineObject(DataObjectFactory.CreateMachineObjectReference(reference)).MachineObjectDescription, data));
        }

        public GetMachineObjectsResponse GetMachineObjects(GetMachineObjectsRequest request)
        {
            return new GetMachineObjectsResponse(data.GetMachineObjects(Fragment(request.parameterFragment)).Select(XmlObjectFactory.CreateMachineObject).ToArray());
        }

        /// <summary>The names of an object's ancestors and its own (a sample's rack goes into its script by them).</summary>
        public string[] GetMachineObjectPath(ReferenceType reference)
        {
            return Run(() => data.GetMachineObjectPath(DataObjectFactory.CreateMachineObjectReference(reference)).ToArray());
        }

        /// <summary>One object, or nothing where the reference names none.</summary>
        public MachineObjectType GetMachineObject(ReferenceType reference, ParameterFragment parameterFragment)
        {
            var machineObject = Run(() => data.GetMachineObject(DataObjectFactory.CreateMachineObjectReference(reference), Fragment(parameterFragment)));
            return machineObject == null ? null : XmlObjectFactory.CreateMachineObject(machineObject);
        }

        /// <summary>Every object, children included.</summary>
        public GetMachineObjectsRecursiveResponse GetMachineObjectsRecursive(GetMachineObjectsRecursiveRequest request)
        {
            return new GetMachineObjectsRecursiveResponse(data.GetMachineObjects(Fragment(request.parameterFragment), true).Select(XmlObjectFactory.CreateMachineObject).ToArray());
        }

        /// <summary>The objects of a description or a capability (the driver asks for its robot arms so).</summary>
        public GetMachineObjectsOfTypeResponse GetMachineObjectsOfType(GetMachineObjectsOfTypeRequest request)
        {
            return new GetMachineObjectsOfTypeResponse(Run(() => data.GetMachineObjects(DataObjectFactory.CreateMachineObjectReference(request.reference),
                Fragment(request.parameterFragment), request.recurse).Select(XmlObjectFactory.CreateMachineObject).ToArray()));
        }

        private static BaseFragment Fragment(ParameterFragment wire)
        {
            var fragment = BaseFragment.None;
            if ((wire & ParameterFragment.MemoryRead) != 0) fragment |= BaseFragment.MemoryRead;
            if ((wire & ParameterFragment.HardwareRead) != 0) fragment |= BaseFragment.HardwareRead;
            return fragment;
        }

        public GetMachineObjectByNameResponse GetMachineObjectByName(GetMachineObjectByNameRequest request)
        {
            return new GetMachineObjectByNameResponse(Run(() => data.GetMachineObjectByName(request.name).Select(XmlObjectFactory.CreateMachineObject).ToArray()));
        }

        public GetMachineObjectTreeResponse GetMachineObjectTree(GetMachineObjectTreeRequest request)
        {
            return Run(() => new GetMachineObjectTreeResponse(request.machineObject == null
                ? data.GetMachineObjectTrees().Select(WireConverter.ToWire).ToArray()
                : new[] { WireConverter.ToWire(data.GetMachineObjectTree(DataObjectFactory.CreateMachineObjectReference(request.machineObject))) }));
        }

        public MachineObjectType CreateMachineObject(ReferenceType referenceObject)
        {
            return Run(() => Changed(data.CreateMachineObject(DataObjectFactory.CreateMachineObjectReference(referenceObject)), MachineObjectChangedType.Created));
        }

        public MachineObjectType CreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference)
        {
            return Run(() => Changed(data.CreateMachineObject(DataObjectFactory.CreateMachineObjectReference(referenceObject),
                DataObjectFactory.CreateMachineObjectReference(parentReference)), MachineObjectChangedType.Created));
        }

        public void SaveMachineObject(MachineObjectType machineObjectData)
        {
            Run(() =>
            {
                var description = data.GetMachineObjectDescription(machineObjectData.descriptionName);
                if (description == null)
                    throw new PalResourceNotAvailableException("The type of the MachineObject does not exist.");
                data.SaveMachineObject(DataObjectFactory.CreateMachineObject(description, machineObjectData));
                var saved = data.GetMachineObject(MachineObjectReference.FromObject(machineObjectData.descriptionName, machineObjectData.name, new Guid(machineObjectData.objectId)));
                Changed(saved, MachineObjectChangedType.Modified);
                LogParameters(saved);
                return true;
            });
        }

        public void DeleteMachineObject(ReferenceType objectReference)
        {
            Run(() =>
            {
                var reference = DataObjectFactory.CreateMachineObjectReference(objectReference);
                var deleted = data.GetMachineObject(reference)
                    ?? throw new PalResourceNotAvailableException("The specified MachineObject does not exist or was already deleted.");
                var parent = ParentOf(deleted);
                data.DeleteMachineObject(reference);
                return Changed(deleted, MachineObjectChangedType.Deleted, parent);
            });
        }

        private ReferenceType ParentOf(IMachineObjectData machineObject)
        {
            var parent = machine.GetService<IMachineDataService>().GetMachineObjects(BaseFragment.None)
                .FirstOrDefault(o => o.Children.Any(c => c.ObjectId == machineObject.ObjectId));
            return parent == null ? new ReferenceType() : XmlObjectFactory.CreateMachineObjectReference(parent.GetReference());
        }

        /// <summary>Tells the clients of a created, changed or deleted object (event MachineObjectChanged).</summary>
        private MachineObjectType Changed(IMachineObjectData machineObject, MachineObjectChangedType change, ReferenceType parent = null)
        {
            var wire = XmlObjectFactory.CreateMachineObject(machineObject);
            Publish("MachineObjectChanged", new MachineObjectEventArgsType
            {
                ModifiedMachineObject = wire,
                Parent = parent ?? ParentOf(machineObject),
                changedType = change.ToString()
            });
            return wire;
        }

        /// <summary>
        /// A volatile vial at a position of a rack that takes them, in the client's activity session: the simulated machine
        /// makes it, and the session keeps it for that position until an activity brings it home (TransportVialHome) or
        /// the session closes.
        /// </summary>
        public RegisterVolatileObject1 RegisterVolatileObject(RegisterVolatileObject request)
        {
            return new RegisterVolatileObject1(XmlObjectFactory.CreateMachineObjectReference(Run(() =>
            {
                var rack = data.GetMachineObject(DataObjectFactory.CreateMachineObjectReference(request.target))
                    ?? throw new PalResourceNotAvailableException("The specified MachineObject does not exist.");
                if (!rack.MachineObjectDescription.HasCapability("IVolatileVialFactory") && !rack.MachineObjectDescription.HasCapability("IVolatileObjectFactory"))
                    throw new PalInvalidResourceException("The " + rack.Name + " does not take volatile objects.");
                string position = rack.ObjectId + ":" + request.index;
                lock (sync)
                {
                    Dictionary<string, MachineObjectReference> vials;
                    MachineObjectReference vial;
                    if (!activitySessions.ContainsKey(request.sampleScopeId))
                        throw new PalInvalidOperationException("No open activity session " + request.sampleScopeId);
                    if (!volatileVials.TryGetValue(request.sampleScopeId, out vials))
                        volatileVials[request.sampleScopeId] = vials = new Dictionary<string, MachineObjectReference>();
                    if (!vials.TryGetValue(position, out vial))
                        vials[position] = vial = data.CreateVial(rack.GetReference(), request.index, OfflineScope);
                    logger.Info("Volatile vial {0} at {1}[{2}] in activity session {3}.", vial.ObjectName, rack.Name, request.index, request.sampleScopeId);
                    return vial;
                }
            })));
        }

        #endregion

        #region Machine control

        public SetActivityExecutionMode1 EnterActivityExecutionMode(SetActivityExecutionMode request)
        {
            CheckSession(request.clientId);
            SetOperationState(StateDescriptionTypeMachineOperationState.ActivityExecution);
            return new SetActivityExecutionMode1();
        }

        public SetOperationSetupMode1 EnterOperationSetupMode(SetOperationSetupMode request)
        {
            CheckSession(request.clientId);
            lock (sync)
                if (running.Values.Any(list => list.Count > 0))
                    throw Fault(new PalInvalidOperationException("Activities are running."));
            SetOperationState(StateDescriptionTypeMachineOperationState.OperationSetup);
            return new SetOperationSetupMode1();
        }

        public void SetExclusiveAccess(Guid clientId)
        {
            CheckSession(clientId);
            lock (sync)
                reservationMode = StateDescriptionTypeReservationMode.Exclusive;
            PublishState();
        }

        public void SetSharedAccess(Guid clientId)
        {
            CheckSession(clientId);
            lock (sync)
                reservationMode = StateDescriptionTypeReservationMode.Shared;
            PublishState();
        }

        private void SetOperationState(StateDescriptionTypeMachineOperationState state)
        {
            lock (sync)
                operationState = state;
            PublishState();
        }

        private void PublishState()
        {
            Publish("OperationModeChanged", new StateDescriptionEventArgsType { StateDescription = GetStateDescription() });
        }

        public StateDescriptionType GetStateDescription()
        {
            lock (sync)
            {
                return new StateDescriptionType
                {
                    machineOperationState = operationState,
                    reservationMode = reservationMode,
                    lockedResources = locks.Keys.Aggregate((RobotResources)0, (all, r) => all | r),
                    ActivityExecutorStates = new[] { RobotResources.LeftHead, RobotResources.RightHead }.Select(r => new StateDescriptionTypeActivityExecutorState
                    {
                        resourceName = r.ToString(),
                        state = running.ContainsKey(r) && running[r].Count > 0 ? StateDescriptionTypeActivityExecutorStateState.ActivityRunning : StateDescriptionTypeActivityExecutorStateState.Idle
                    }).ToArray()
                };
            }
        }

        /// <summary>Each resource flag is held by one client at a time; a request that any other client holds is refused whole.</summary>
        public bool LockResource(Guid clientId, RobotResources resource)
        {
            CheckSession(clientId);
            lock (sync)
            {
                var flags = Flags(resource);
                if (flags.Any(f => locks.ContainsKey(f) && locks[f] != clientId))
                    return false;
                foreach (var f in flags)
                    locks[f] = clientId;
            }
            Publish("NotificationReceived", new NotificationEventArgsType { @event = Notification.LockingUpdated.ToString() });
            return true;
        }

        public bool UnlockResource(Guid clientId, RobotResources resource)
        {
            CheckSession(clientId);
            lock (sync)
            {
                var flags = Flags(resource);
                if (flags.Any(f => locks.ContainsKey(f) && locks[f] != clientId))
                    return false;
                foreach (var f in flags)
                    locks.Remove(f);
            }
            Publish("NotificationReceived", new NotificationEventArgsType { @event = Notification.LockingUpdated.ToString() });
            return true;
        }

        public bool CanLockResource(Guid clientId, RobotResources resource)
        {
            lock (sync)
                return !Flags(resource).Any(f => locks.ContainsKey(f) && locks[f] != clientId);
        }

        private static List<RobotResources> Flags(RobotResources resource)
        {
            return Enum.GetValues(typeof(RobotResources)).Cast<RobotResources>().Where(f => (resource & f) == f).ToList();
        }

        public GetSystemMessagesResponse GetSystemMessages(GetSystemMessagesRequest request)
        {
            lock (sync)
                return new GetSystemMessagesResponse(systemMessages.ToArray());
        }

        /// <summary>The configuration check a client runs before it reads the system messages, on the simulated machine.</summary>
        public void ExecutePlausibilityChecks()
        {
            execution.ExecutePlausibilityChecks();
        }

        public GetIncompleteCompositesResponse GetIncompleteComposites(GetIncompleteCompositesRequest request)
        {
            return new GetIncompleteCompositesResponse(machine.GetService<IMachineMaintenanceService>().GetIncompleteComposites().Select(XmlObjectFactory.CreateMachineObjectReference).ToArray());
        }

        public GetMissingDevicesResponse GetMissingDevices(GetMissingDevicesRequest request)
        {
            return new GetMissingDevicesResponse(machine.GetService<IMachineMaintenanceService>().GetMissingDevices().Select(XmlObjectFactory.CreateMachineObjectReference).ToArray());
        }

        /// <summary>A message a client raises stays until a client resolves it with one of its actions.</summary>
        public void EmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity)
        {
            lock (sync)
                systemMessages.Add(new SystemMessageType
                {
                    id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id,
                    localizationKey = localizationKey,
                    messageType = (MessageSeverity)Enum.Parse(typeof(MessageSeverity), severity.ToString()),
                    displayMode = "Dialog",
                    errorCode = PalError.None.ToString(),
                    Actions = new[] { new SystemMessageTypeAction { action = "Acknowledge", localizedAction = "Acknowledge" } },
                    Arguments = new ArgumentsType { Items = new object[0] }
                });
            Publish("SystemAlarmsChanged", new EventArgsType());
        }

        public void ResolveAlarm(string messageId, int actionId)
        {
            lock (sync)
            {
                var message = systemMessages.FirstOrDefault(m => m.id == messageId);
                if (message == null)
                    throw Fault(new PalResourceNotAvailableException("No system message " + messageId));
                if (actionId < 0 || actionId >= message.Actions.Length)
                    throw Fault(new PalInvalidResourceException("invalid alarmAction specified"));
                systemMessages.Remove(message);
            }
            Publish("SystemAlarmsChanged", new EventArgsType());
        }

        public void NotifyTopic(Notification notificationEvent)
        {
            Publish("NotificationReceived", new NotificationEventArgsType { @event = notificationEvent.ToString() });
        }

        public void EmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage)
        {
            Publish("StatusMessageChanged", new StatusMessageEventArgsType
            {
                context = statusMessage.context, key = statusMessage.key, message = statusMessage.message, Items = statusMessage.Items
            });
        }

        #endregion

        #region Activity execution

        public uint CreateActivitySession(Guid clientId, string sessionName)
        {
            CheckSession(clientId);
            lock (sync)
            {
                activitySessions[++lastActivitySession] = clientId;
                return lastActivitySession;
            }
        }

        public void CloseActivitySession(uint scopeId)
        {
            lock (sync)
            {
                activitySessions.Remove(scopeId);
                abortedSessions.Remove(scopeId);
                volatileVials.Remove(scopeId);
            }
        }

        public void AbortActivity(Guid clientId)
        {
            lock (sync)
                foreach (var session in activitySessions.Where(s => s.Value == clientId))
                    abortedSessions.Add(session.Key);
        }

        public void AbortActivitySession(Guid clientId, uint sessionId)
        {
            lock (sync)
                if (activitySessions.ContainsKey(sessionId) && activitySessions[sessionId] == clientId)
                    abortedSessions.Add(sessionId);
        }

        public GetRunningActivitiesResponse GetRunningActivities(GetRunningActivitiesRequest request)
        {
            lock (sync)
                return new GetRunningActivitiesResponse(running.Where(r => (request.resource & r.Key) != 0).SelectMany(r => r.Value).ToArray());
        }

        public void ExecuteActivity(Guid clientId, ActivityType activityData)
        {
            uint session = CreateActivitySession(clientId, "ExecuteActivity");
            try
            {
                var result = Execute(clientId, RobotResources.LeftHead, session, new[] { activityData }).Single();
                if (result.RuntimeError != null)
                    throw new FaultException("PalOperationFailedException: " + result.RuntimeError.message);
            }
            finally
            {
                CloseActivitySession(session);
            }
        }

        public ExecuteActivityAsyncResponse ExecuteActivityAsync(ExecuteActivityAsyncRequest request)
        {
            var transfer = request.transferObject;
            var resource = XmlObjectFactory.ToRobotResources((BaseResources)transfer.resource);
            return new ExecuteActivityAsyncResponse(Execute(new Guid(transfer.clientId), resource, transfer.sessionId, transfer.Activity ?? new ActivityType[0]));
        }

        /// <summary>
        /// Runs the activities one after the other on the simulated machine: only in activity execution mode, in an open
        /// session of the client, on resources no other client holds. Once the session is aborted, the activities still
        /// waiting end with a user-abort error.
        /// </summary>
        private ActivityResultType[] Execute(Guid clientId, RobotResources resource, uint session, ActivityType[] activities)
        {
            CheckSession(clientId);
            lock (sync)
            {
                if (operationState != StateDescriptionTypeMachineOperationState.ActivityExecution)
                    throw Fault(new PalInvalidOperationException("The machine is not in activity execution mode."));
                if (!activitySessions.ContainsKey(session) || activitySessions[session] != clientId)
                    throw Fault(new PalInvalidOperationException("No open activity session " + session));
                if (Flags(resource).Any(f => locks.ContainsKey(f) && locks[f] != clientId))
                    throw Fault(new PalAccessDeniedException("The resource is locked by another client."));
            }

            var domainActivities = Run(() => activities.Select(a => DataObjectFactory.CreateActivity(data.GetActivityDescription(a.activityName, true)
                ?? throw new PalResourceNotAvailableException("Unknown activity " + a.activityName), a)).ToList());
            var results = new List<ActivityResultType>();
            var pending = new Queue<ActivityType>(activities);
            lock (sync)
            {
                if (!running.ContainsKey(resource))
                    running[resource] = new List<ActivityType>();
                running[resource].AddRange(activities);
            }
            try
            {
                var token = execution.BeginExecuteActivities(clientId, (BaseResources)0, domainActivities, OfflineScope, null);
                using (var machineResults = execution.EndExecuteActivities(token, false).GetEnumerator())
                {
                    foreach (var activity in domainActivities)
                    {
                        var wire = pending.Dequeue();
                        bool aborted;
                        lock (sync)
                            aborted = abortedSessions.Contains(session);
                        if (aborted)
                        {
                            var error = new PalActivityRuntimeError("The activity was aborted.", PalError.General_ActivityExecution_UserAbort, "ActivityAborted", new object[0]);
                            results.Add(WireConverter.ToWire(new ActivityResultData(activity.ActivityDescription, error), activity.ActivityName));
                        }
                        else
                        {
                            machineResults.MoveNext();
                            results.Add(WireConverter.ToWire(machineResults.Current, activity.ActivityName));
                            if (activity.ActivityName == "TransportVialHome" && !machineResults.Current.HasFailed)
                                Recycle(session, activity);
                        }
                        lock (sync)
                            running[resource].Remove(wire);
                    }
                }
            }
            finally
            {
                lock (sync)
                {
                    foreach (var activity in pending)
                        running[resource].Remove(activity);
                    abortedSessions.Remove(session);
                }
            }
            return results.ToArray();
        }

        /// <summary>A vial brought home leaves its session: its position takes a new volatile vial next time.</summary>
        private void Recycle(uint session, IActivityData activity)
        {
            lock (sync)
            {
                Dictionary<string, MachineObjectReference> vials;
                if (volatileVials.TryGetValue(session, out vials))
                    foreach (var position in vials.Where(v => activity.Parameters.Any(p => v.Value.Equals(p.Value))).Select(v => v.Key).ToList())
                        vials.Remove(position);
            }
        }

        #endregion

        #region Data logging

        /// <summary>
        /// "tcp" subscriptions get their packets over the status stream (refused where it is not open), "soap" ones keep
        /// them until GetDataLoggingUpdate fetches them; other schemes are refused (-1).
        /// </summary>
        public int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionType subscription)
        {
            var scheme = subscription.address == null ? string.Empty : new Uri(subscription.address).Scheme;
            if (scheme != "soap" && (scheme != "tcp" || StatusStream == null))
                return -1;
            lock (sync)
            {
                subscriptions[++lastSubscription] = subscription;
                if (scheme == "soap")
                    polledPackets[lastSubscription] = new List<StatusTypePacket>();
                return lastSubscription;
            }
        }

        public void RemoveDataLoggingSubscription(int subscriptionId)
        {
            lock (sync)
            {
                subscriptions.Remove(subscriptionId);
                polledPackets.Remove(subscriptionId);
            }
        }

        public StatusType GetDataLoggingUpdate(int subscriptionId)
        {
            lock (sync)
            {
                List<StatusTypePacket> packets;
                if (!polledPackets.TryGetValue(subscriptionId, out packets))
                    throw Fault(new PalResourceNotAvailableException("No data logging subscription " + subscriptionId));
                polledPackets[subscriptionId] = new List<StatusTypePacket>();
                return new StatusType { Packet = packets.ToArray() };
            }
        }

        /// <summary>A saved object's parameter values go out on the States topic.</summary>
        private void LogParameters(IMachineObjectData machineObject)
        {
            var now = DateTime.Now + clockOffset;
            foreach (var parameter in machineObject.Parameters.Where(p => p.Value is bool || p.Value is int || p.Value is float || p.Value is double || p.Value is string || p.Value is DateTime))
            {
                var packet = new DataLoggingPacket
                {
                    ObjectId = machineObject.ObjectId, ParameterName = parameter.Name, Data = parameter.Value,
                    Topic = SubscriptionTopics.States, TimeStamp = now
                };
                lock (sync)
                {
                    foreach (var subscription in subscriptions.Where(s => s.Value.topicId == (int)packet.Topic))
                    {
                        if (polledPackets.ContainsKey(subscription.Key))
                            polledPackets[subscription.Key].Add(new StatusTypePacket
                            {
                                name = packet.ParameterName, objectId = packet.ObjectId.ToString(), timestamp = now.Ticks,
                                topicId = (int)packet.Topic, Items = new[] { packet.Data }
                            });
                    }
                    if (StatusStream != null && subscriptions.Values.Any(s => s.topicId == (int)packet.Topic && s.address.StartsWith("tcp")))
                        StatusStream.Send(packet);
                }
            }
        }

        #endregion

        #region Maintenance

        public SystemSettingsType GetSystemSettings()
        {
            lock (sync)
                return settings;
        }

        public void SetSystemSettings(SystemSettingsType newSettings)
        {
            // The settings must read as the client's SystemSettings, addresses included.
            Run(() => DataObjectFactory.CreateSystemSettings(newSettings));
            lock (sync)
                settings = newSettings;
        }

        public DateTime GetDateTime()
        {
            return DateTime.Now + clockOffset;
        }

        public void SetDateTime(DateTime newDateTime)
        {
            clockOffset = newDateTime - DateTime.Now;
        }

        /// <summary>A user backup is the machine configuration as it stands, written gzip-compressed.</summary>
        public void CreateUserBackup(Guid clientId, string comment)
        {
            CheckSession(clientId);
            var stream = new MemoryStream();
            machine.GetService<IMachineOfflineService>().WriteConfiguration(new GZipOfflineDataProvider(stream));
            lock (sync)
            {
                var created = GetDateTime();
                backups.Add(new KeyValuePair<BackupArchiveType, byte[]>(new BackupArchiveType
                {
                    backupType = BackupArchiveTypeBackupType.User,
                    filename = string.Format("UserBackup_{0:yyyyMMdd_HHmmss}_{1}.gz", created, backups.Count + 1),
                    created = created,
                    comment = comment,
                    version = data.GetSystemInformation().SoftwareVersion.ToString()
                }, stream.ToArray()));
            }
        }

        public GetBackupArchivesResponse GetBackupArchives(GetBackupArchivesRequest request)
        {
            lock (sync)
                return new GetBackupArchivesResponse(backups.Select(b => b.Key).ToArray());
        }

        public int GetNumberOfChunksForBackup(Guid clientId, string backupFilePath)
        {
            return (Backup(backupFilePath).Length + BackupChunkSize - 1) / BackupChunkSize;
        }

        public GetBackupResponse GetBackup(GetBackupRequest request)
        {
            var bytes = Backup(request.backupFilePath);
            int start = request.requestedChunk * BackupChunkSize;
            if (request.requestedChunk < 0 || start >= bytes.Length)
                throw Fault(new ArgumentException("No chunk " + request.requestedChunk));
            return new GetBackupResponse(bytes.Skip(start).Take(BackupChunkSize).ToArray());
        }

        private byte[] Backup(string fileName)
        {
            lock (sync)
            {
                var backup = backups.FirstOrDefault(b => b.Key.filename == fileName);
                if (backup.Value == null)
                    throw Fault(new PalResourceNotAvailableException("No backup " + fileName));
                return backup.Value;
            }
        }

        #endregion

        #region Events

        public long GetEventMessageId()
        {
            return Events.GetEventMessageId();
        }

        /// <summary>
        /// Holds the call until a newer event is there or a tenth of a second has passed: Mono's WCF serves one HTTP
        /// request at a time, so every other client call waits behind a held poll.
        /// </summary>
        public GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request)
        {
            lock (sync)
                if (lastEventId <= request.currentId)
                    Monitor.Wait(sync, TimeSpan.FromMilliseconds(100));
            return Events.GetEventMessages(request);
        }

        private void Publish(string type, EventArgsType args)
        {
            lock (sync)
            {
                Events.OnEventAvailable(new EventMessageType { id = ++lastEventId, type = type, Detail = new EventMessageTypeDetail { Args = args } });
                Monitor.PulseAll(sync);
            }
        }

        #endregion

        /// <summary>Runs an operation on the simulated machine; its errors go to the client as faults it converts back.</summary>
        private static T Run<T>(Func<T> operation)
        {
            try
            {
                return operation();
            }
            catch (PalException e)
            {
                throw Fault(e);
            }
            catch (ArgumentException e)
            {
                throw Fault(e);
            }
        }

        private static FaultException Fault(Exception e)
        {
            return new FaultException(e.GetType().Name + ": " + e.Message);
        }
    }
}
