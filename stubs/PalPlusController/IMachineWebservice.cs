// Stand-in for the robot controller: the operations of the machine web service contract
// (016's PalPlusMachineWebserviceSoap: same namespace, actions and messages) that the client API's jobs call.
using System;
using System.ServiceModel;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace PalPlusController
{
    [ServiceContract(Name = "PalPlusMachineWebserviceSoap", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [ServiceKnownType(typeof(ParameterType))]
    [ServiceKnownType(typeof(Vector[]))]
    [ServiceKnownType(typeof(ParameterDescriptionType))]
    internal interface IMachineWebservice
    {
        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/AddDataLoggingSubscription", ReplyAction="*")]
        [XmlSerializerFormat]
        int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionType subscription);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/NotifyTopic", ReplyAction="*")]
        [XmlSerializerFormat]
        void NotifyTopic(Notification notificationEvent);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/RemoveDataLoggingSubscription", ReplyAction="*")]
        [XmlSerializerFormat]
        void RemoveDataLoggingSubscription(int subscriptionId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetDataLoggingUpdate", ReplyAction="*")]
        [XmlSerializerFormat]
        StatusType GetDataLoggingUpdate(int subscriptionId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/EmitSystemMessage", ReplyAction="*")]
        [XmlSerializerFormat]
        void EmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetDateTime", ReplyAction="*")]
        [XmlSerializerFormat]
        DateTime GetDateTime();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetDateTime", ReplyAction="*")]
        [XmlSerializerFormat]
        void SetDateTime(DateTime newDateTime);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetSystemSettings", ReplyAction="*")]
        [XmlSerializerFormat]
        SystemSettingsType GetSystemSettings();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetSystemSettings", ReplyAction="*")]
        [XmlSerializerFormat]
        void SetSystemSettings(SystemSettingsType settings);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetNumberOfChunksForBackup", ReplyAction="*")]
        [XmlSerializerFormat]
        int GetNumberOfChunksForBackup(Guid clientId, string backupFilePath);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetBackup", ReplyAction="*")]
        [XmlSerializerFormat]
        GetBackupResponse GetBackup(GetBackupRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CreateUserBackup", ReplyAction="*")]
        [XmlSerializerFormat]
        void CreateUserBackup(Guid clientId, string comment);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetBackupArchives", ReplyAction="*")]
        [XmlSerializerFormat]
        GetBackupArchivesResponse GetBackupArchives(GetBackupArchivesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetEventMessages", ReplyAction="*")]
        [XmlSerializerFormat]
        GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetEventMessageId", ReplyAction="*")]
        [XmlSerializerFormat]
        long GetEventMessageId();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetDataVersion", ReplyAction="*")]
        [XmlSerializerFormat]
        DataVersionType GetDataVersion();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetProtocolInformation", ReplyAction="*")]
        [XmlSerializerFormat]
        string[] GetProtocolInformation();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetSystemInformation", ReplyAction="*")]
        [XmlSerializerFormat]
        SystemInformationType GetSystemInformation();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByName", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectByNameResponse GetMachineObjectByName(GetMachineObjectByNameRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SaveMachineObject", ReplyAction="*")]
        [XmlSerializerFormat]
        void SaveMachineObject(MachineObjectType machineObjectData);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CreateMachineObject", ReplyAction="*")]
        [XmlSerializerFormat]
        MachineObjectType CreateMachineObject(ReferenceType referenceObject);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CreateMachineObjectChild", ReplyAction="*")]
        [XmlSerializerFormat]
        MachineObjectType CreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/RegisterVolatileObject", ReplyAction="*")]
        [XmlSerializerFormat]
        RegisterVolatileObject1 RegisterVolatileObject(RegisterVolatileObject request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/DeleteMachineObject", ReplyAction="*")]
        [XmlSerializerFormat]
        void DeleteMachineObject(ReferenceType objectReference);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjects", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectsResponse GetMachineObjects(GetMachineObjectsRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectPath", ReplyAction="*")]
        [XmlSerializerFormat]
        string[] GetMachineObjectPath(ReferenceType reference);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObject", ReplyAction="*")]
        [XmlSerializerFormat]
        MachineObjectType GetMachineObject(ReferenceType reference, ParameterFragment parameterFragment);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsRecursive", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectsRecursiveResponse GetMachineObjectsRecursive(GetMachineObjectsRecursiveRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsOfType", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectsOfTypeResponse GetMachineObjectsOfType(GetMachineObjectsOfTypeRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectTree", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectTreeResponse GetMachineObjectTree(GetMachineObjectTreeRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptions", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMachineObjectDescriptionsResponse GetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptionByInstance", ReplyAction="*")]
        [XmlSerializerFormat]
        MachineObjectDescriptionType GetMachineObjectDescriptionByInstance(ReferenceType reference);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescriptions", ReplyAction="*")]
        [XmlSerializerFormat]
        GetCapabilityDescriptionsResponse GetCapabilityDescriptions(GetCapabilityDescriptionsRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetActivityDescriptions", ReplyAction="*")]
        [XmlSerializerFormat]
        GetActivityDescriptionsResponse GetActivityDescriptions(GetActivityDescriptionsRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/LockResource", ReplyAction="*")]
        [XmlSerializerFormat]
        bool LockResource(Guid clientId, RobotResources resource);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/UnlockResource", ReplyAction="*")]
        [XmlSerializerFormat]
        bool UnlockResource(Guid clientId, RobotResources resource);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CanLockResource", ReplyAction="*")]
        [XmlSerializerFormat]
        bool CanLockResource(Guid clientId, RobotResources resource);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/KeepAlive", ReplyAction="*")]
        [XmlSerializerFormat]
        bool KeepAlive(Guid clientId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CanOpenClientSession", ReplyAction="*")]
        [XmlSerializerFormat]
        string CanOpenClientSession(Guid clientId, Guid clientAuthenticationToken, string role);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/OpenClientSession", ReplyAction="*")]
        [XmlSerializerFormat]
        Guid OpenClientSession(Guid clientId, Guid clientAuthenticationToken, string role, string description);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CloseClientSession", ReplyAction="*")]
        [XmlSerializerFormat]
        void CloseClientSession(Guid clientId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetActivityExecutionMode", ReplyAction="*")]
        [XmlSerializerFormat]
        SetActivityExecutionMode1 EnterActivityExecutionMode(SetActivityExecutionMode request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetStateDescription", ReplyAction="*")]
        [XmlSerializerFormat]
        StateDescriptionType GetStateDescription();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetRunningActivities", ReplyAction="*")]
        [XmlSerializerFormat]
        GetRunningActivitiesResponse GetRunningActivities(GetRunningActivitiesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/ExecuteActivity", ReplyAction="*")]
        [XmlSerializerFormat]
        void ExecuteActivity(Guid clientId, ActivityType activityData);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/AbortActivity", ReplyAction="*")]
        [XmlSerializerFormat]
        void AbortActivity(Guid clientId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/AbortActivitySession", ReplyAction="*")]
        [XmlSerializerFormat]
        void AbortActivitySession(Guid clientId, uint sessionId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetOperationSetupMode", ReplyAction="*")]
        [XmlSerializerFormat]
        SetOperationSetupMode1 EnterOperationSetupMode(SetOperationSetupMode request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetExclusiveAccess", ReplyAction="*")]
        [XmlSerializerFormat]
        void SetExclusiveAccess(Guid clientId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/SetSharedAccess", ReplyAction="*")]
        [XmlSerializerFormat]
        void SetSharedAccess(Guid clientId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetSystemMessages", ReplyAction="*")]
        [XmlSerializerFormat]
        GetSystemMessagesResponse GetSystemMessages(GetSystemMessagesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/ExecutePlausibilityChecks", ReplyAction="*")]
        [XmlSerializerFormat]
        void ExecutePlausibilityChecks();

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetIncompleteComposites", ReplyAction="*")]
        [XmlSerializerFormat]
        GetIncompleteCompositesResponse GetIncompleteComposites(GetIncompleteCompositesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetMissingDevices", ReplyAction="*")]
        [XmlSerializerFormat]
        GetMissingDevicesResponse GetMissingDevices(GetMissingDevicesRequest request);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/ResolveAlarm", ReplyAction="*")]
        [XmlSerializerFormat]
        void ResolveAlarm(string messageId, int actionId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CreateActivitySession", ReplyAction="*")]
        [XmlSerializerFormat]
        uint CreateActivitySession(Guid clientId, string sessionName);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/CloseActivitySession", ReplyAction="*")]
        [XmlSerializerFormat]
        void CloseActivitySession(uint scopeId);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/EmitStatusMessage", ReplyAction="*")]
        [XmlSerializerFormat]
        void EmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage);

        [OperationContract(Action="http://telbezo.ch/pal3/api/v1/ExecuteActivityAsync", ReplyAction="*")]
        [XmlSerializerFormat]
        ExecuteActivityAsyncResponse ExecuteActivityAsync(ExecuteActivityAsyncRequest request);
    }
}
