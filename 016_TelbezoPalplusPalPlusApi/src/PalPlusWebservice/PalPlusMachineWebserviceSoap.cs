namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", ConfigurationName="PalPlusWebservice.PalPlusMachineWebserviceSoap")]
    internal interface PalPlusMachineWebserviceSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AddDataLoggingSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        int AddDataLoggingSubscription(System.Guid clientId, StatusSubscriptionType subscription);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/AddDataLoggingSubscription", ReplyAction="*")]
        System.IAsyncResult BeginAddDataLoggingSubscription(System.Guid clientId, StatusSubscriptionType subscription, System.AsyncCallback callback, object asyncState);
        
        int EndAddDataLoggingSubscription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/NotifyTopic", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void NotifyTopic(Notification notificationEvent);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/NotifyTopic", ReplyAction="*")]
        System.IAsyncResult BeginNotifyTopic(Notification notificationEvent, System.AsyncCallback callback, object asyncState);
        
        void EndNotifyTopic(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CheckAccessLevels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        AccessLevels CheckAccessLevels();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CheckAccessLevels", ReplyAction="*")]
        System.IAsyncResult BeginCheckAccessLevels(System.AsyncCallback callback, object asyncState);
        
        AccessLevels EndCheckAccessLevels(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RemoveDataLoggingSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void RemoveDataLoggingSubscription(int subscriptionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RemoveDataLoggingSubscription", ReplyAction="*")]
        System.IAsyncResult BeginRemoveDataLoggingSubscription(int subscriptionId, System.AsyncCallback callback, object asyncState);
        
        void EndRemoveDataLoggingSubscription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetStorageDeviceState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool GetStorageDeviceState();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetStorageDeviceState", ReplyAction="*")]
        System.IAsyncResult BeginGetStorageDeviceState(System.AsyncCallback callback, object asyncState);
        
        bool EndGetStorageDeviceState(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetDataLoggingUpdate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        StatusType GetDataLoggingUpdate(int subscriptionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetDataLoggingUpdate", ReplyAction="*")]
        System.IAsyncResult BeginGetDataLoggingUpdate(int subscriptionId, System.AsyncCallback callback, object asyncState);
        
        StatusType EndGetDataLoggingUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetIncompleteComposites", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetIncompleteCompositesResponse GetIncompleteComposites(GetIncompleteCompositesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetIncompleteComposites", ReplyAction="*")]
        System.IAsyncResult BeginGetIncompleteComposites(GetIncompleteCompositesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetIncompleteCompositesResponse EndGetIncompleteComposites(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetIncompleteDeviceFunctions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetIncompleteDeviceFunctions(ReferenceType composite);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetIncompleteDeviceFunctions", ReplyAction="*")]
        System.IAsyncResult BeginGetIncompleteDeviceFunctions(ReferenceType composite, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetIncompleteDeviceFunctions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetPalBusDevices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetPalBusDevicesResponse GetPalBusDevices(GetPalBusDevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetPalBusDevices", ReplyAction="*")]
        System.IAsyncResult BeginGetPalBusDevices(GetPalBusDevicesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetPalBusDevicesResponse EndGetPalBusDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForDeviceFunction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetCandidatesForDeviceFunctionResponse GetCandidatesForDeviceFunction(GetCandidatesForDeviceFunctionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForDeviceFunction", ReplyAction="*")]
        System.IAsyncResult BeginGetCandidatesForDeviceFunction(GetCandidatesForDeviceFunctionRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCandidatesForDeviceFunctionResponse EndGetCandidatesForDeviceFunction(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AddToComposite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void AddToComposite(ReferenceType compositeMachineObject, ReferenceType child);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/AddToComposite", ReplyAction="*")]
        System.IAsyncResult BeginAddToComposite(ReferenceType compositeMachineObject, ReferenceType child, System.AsyncCallback callback, object asyncState);
        
        void EndAddToComposite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RemoveFromComposite", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void RemoveFromComposite(ReferenceType child);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RemoveFromComposite", ReplyAction="*")]
        System.IAsyncResult BeginRemoveFromComposite(ReferenceType child, System.AsyncCallback callback, object asyncState);
        
        void EndRemoveFromComposite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMissingDevices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMissingDevicesResponse GetMissingDevices(GetMissingDevicesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMissingDevices", ReplyAction="*")]
        System.IAsyncResult BeginGetMissingDevices(GetMissingDevicesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMissingDevicesResponse EndGetMissingDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForMissingDevice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetCandidatesForMissingDeviceResponse GetCandidatesForMissingDevice(GetCandidatesForMissingDeviceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetCandidatesForMissingDevice", ReplyAction="*")]
        System.IAsyncResult BeginGetCandidatesForMissingDevice(GetCandidatesForMissingDeviceRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCandidatesForMissingDeviceResponse EndGetCandidatesForMissingDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReplaceMissingDevice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ReplaceMissingDevice(ReferenceType oldMachineObject, ReferenceType newMachineObject);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ReplaceMissingDevice", ReplyAction="*")]
        System.IAsyncResult BeginReplaceMissingDevice(ReferenceType oldMachineObject, ReferenceType newMachineObject, System.AsyncCallback callback, object asyncState);
        
        void EndReplaceMissingDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ChangeRobotType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ChangeRobotType(ReferenceType oldRobotArm);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ChangeRobotType", ReplyAction="*")]
        System.IAsyncResult BeginChangeRobotType(ReferenceType oldRobotArm, System.AsyncCallback callback, object asyncState);
        
        void EndChangeRobotType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PurgeMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void PurgeMachineObject(ReferenceType oldMachineObject);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/PurgeMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginPurgeMachineObject(ReferenceType oldMachineObject, System.AsyncCallback callback, object asyncState);
        
        void EndPurgeMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitSystemMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EmitSystemMessage", ReplyAction="*")]
        System.IAsyncResult BeginEmitSystemMessage(string id, string localizationKey, SystemMessageSeverity severity, System.AsyncCallback callback, object asyncState);
        
        void EndEmitSystemMessage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetDateTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        System.DateTime GetDateTime();

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetDateTime", ReplyAction="*")]
        System.IAsyncResult BeginGetDateTime(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndGetDateTime(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetDateTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetDateTime(System.DateTime newDateTime);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetDateTime", ReplyAction="*")]
        System.IAsyncResult BeginSetDateTime(System.DateTime newDateTime, System.AsyncCallback callback, object asyncState);
        
        void EndSetDateTime(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        SystemSettingsType GetSystemSettings();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSystemSettings", ReplyAction="*")]
        System.IAsyncResult BeginGetSystemSettings(System.AsyncCallback callback, object asyncState);
        
        SystemSettingsType EndGetSystemSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedTimeZones", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetSupportedTimeZones();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSupportedTimeZones", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedTimeZones(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedTimeZones(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedCultures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetSupportedCultures();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSupportedCultures", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedCultures(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedCultures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedUICultures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetSupportedUICultures();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSupportedUICultures", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedUICultures(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedUICultures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSystemSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetSystemSettings(SystemSettingsType settings);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetSystemSettings", ReplyAction="*")]
        System.IAsyncResult BeginSetSystemSettings(SystemSettingsType settings, System.AsyncCallback callback, object asyncState);
        
        void EndSetSystemSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetNumberOfChunksForBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        int GetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetNumberOfChunksForBackup", ReplyAction="*")]
        System.IAsyncResult BeginGetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState);
        
        int EndGetNumberOfChunksForBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetBackupResponse GetBackup(GetBackupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetBackup", ReplyAction="*")]
        System.IAsyncResult BeginGetBackup(GetBackupRequest request, System.AsyncCallback callback, object asyncState);
        
        GetBackupResponse EndGetBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateDiagnosticsBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CreateDiagnosticsBackup(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CreateDiagnosticsBackup", ReplyAction="*")]
        System.IAsyncResult BeginCreateDiagnosticsBackup(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndCreateDiagnosticsBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateUserBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CreateUserBackup(System.Guid clientId, string comment);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CreateUserBackup", ReplyAction="*")]
        System.IAsyncResult BeginCreateUserBackup(System.Guid clientId, string comment, System.AsyncCallback callback, object asyncState);
        
        void EndCreateUserBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/IsBackupRunning", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool IsBackupRunning();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/IsBackupRunning", ReplyAction="*")]
        System.IAsyncResult BeginIsBackupRunning(System.AsyncCallback callback, object asyncState);
        
        bool EndIsBackupRunning(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetBackupArchives", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetBackupArchivesResponse GetBackupArchives(GetBackupArchivesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetBackupArchives", ReplyAction="*")]
        System.IAsyncResult BeginGetBackupArchives(GetBackupArchivesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetBackupArchivesResponse EndGetBackupArchives(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RestoreBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void RestoreBackup(System.Guid clientId, string backupFilePath);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RestoreBackup", ReplyAction="*")]
        System.IAsyncResult BeginRestoreBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState);
        
        void EndRestoreBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyBackup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CopyBackup(System.Guid clientId, string backupFilePath);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CopyBackup", ReplyAction="*")]
        System.IAsyncResult BeginCopyBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState);
        
        void EndCopyBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResetConfiguration(string configurationName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginResetConfiguration(string configurationName, System.AsyncCallback callback, object asyncState);
        
        void EndResetConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetConfigurations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetConfigurations();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetConfigurations", ReplyAction="*")]
        System.IAsyncResult BeginGetConfigurations(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetConfigurations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RestartSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void RestartSystem(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RestartSystem", ReplyAction="*")]
        System.IAsyncResult BeginRestartSystem(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndRestartSystem(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ShutdownSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ShutdownSystem(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ShutdownSystem", ReplyAction="*")]
        System.IAsyncResult BeginShutdownSystem(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndShutdownSystem(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/TestRoundtrip", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        TestRoundtrip1 TestRountrip(TestRoundtrip request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/TestRoundtrip", ReplyAction="*")]
        System.IAsyncResult BeginTestRountrip(TestRoundtrip request, System.AsyncCallback callback, object asyncState);
        
        TestRoundtrip1 EndTestRountrip(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/TestExpensiveOperation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        float TestExpensiveOperation(float input1, float input2);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/TestExpensiveOperation", ReplyAction="*")]
        System.IAsyncResult BeginTestExpensiveOperation(float input1, float input2, System.AsyncCallback callback, object asyncState);
        
        float EndTestExpensiveOperation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetAllMachineObjectParameters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResetAllMachineObjectParameters(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetAllMachineObjectParameters", ReplyAction="*")]
        System.IAsyncResult BeginResetAllMachineObjectParameters(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        void EndResetAllMachineObjectParameters(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetMachineObjectParameters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResetMachineObjectParameters(ReferenceType reference, string[] parameterNames);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetMachineObjectParameters", ReplyAction="*")]
        System.IAsyncResult BeginResetMachineObjectParameters(ReferenceType reference, string[] parameterNames, System.AsyncCallback callback, object asyncState);
        
        void EndResetMachineObjectParameters(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        ImportTemplatesResponse ImportTemplates(ImportTemplatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ImportTemplates", ReplyAction="*")]
        System.IAsyncResult BeginImportTemplates(ImportTemplatesRequest request, System.AsyncCallback callback, object asyncState);
        
        ImportTemplatesResponse EndImportTemplates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RegisterTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void RegisterTemplates(ReferenceType[] machineObjects);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RegisterTemplates", ReplyAction="*")]
        System.IAsyncResult BeginRegisterTemplates(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterTemplates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExportTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ExportTemplates(ReferenceType[] machineObjects);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExportTemplates", ReplyAction="*")]
        System.IAsyncResult BeginExportTemplates(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState);
        
        void EndExportTemplates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ImportDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ImportDeviceConfig(ReferenceType[] machineObjects);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ImportDeviceConfig", ReplyAction="*")]
        System.IAsyncResult BeginImportDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState);
        
        void EndImportDeviceConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExportDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ExportDeviceConfig(ReferenceType[] machineObjects);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExportDeviceConfig", ReplyAction="*")]
        System.IAsyncResult BeginExportDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState);
        
        void EndExportDeviceConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PersistDeviceConfig", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void PersistDeviceConfig(ReferenceType[] machineObjects);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/PersistDeviceConfig", ReplyAction="*")]
        System.IAsyncResult BeginPersistDeviceConfig(ReferenceType[] machineObjects, System.AsyncCallback callback, object asyncState);
        
        void EndPersistDeviceConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetTeachPoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResetTeachPoints();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetTeachPoints", ReplyAction="*")]
        System.IAsyncResult BeginResetTeachPoints(System.AsyncCallback callback, object asyncState);
        
        void EndResetTeachPoints(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResetTeachingAndCalibration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResetTeachingAndCalibration(string robotArmModuleIdentification);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResetTeachingAndCalibration", ReplyAction="*")]
        System.IAsyncResult BeginResetTeachingAndCalibration(string robotArmModuleIdentification, System.AsyncCallback callback, object asyncState);
        
        void EndResetTeachingAndCalibration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetStackDrawerMagnetPlateLocation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetStackDrawerMagnetPlateLocation(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetStackDrawerMagnetPlateLocation", ReplyAction="*")]
        System.IAsyncResult BeginSetStackDrawerMagnetPlateLocation(ReferenceType stackDrawer, StackDrawerMagnetPlateLocation location, System.AsyncCallback callback, object asyncState);
        
        void EndSetStackDrawerMagnetPlateLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/Teach", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        TeachResponse Teach(TeachRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/Teach", ReplyAction="*")]
        System.IAsyncResult BeginTeach(TeachRequest request, System.AsyncCallback callback, object asyncState);
        
        TeachResponse EndTeach(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableToolEepromAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EnableToolEepromAccess(ReferenceType robotArm);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EnableToolEepromAccess", ReplyAction="*")]
        System.IAsyncResult BeginEnableToolEepromAccess(ReferenceType robotArm, System.AsyncCallback callback, object asyncState);
        
        void EndEnableToolEepromAccess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableToolEepromAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void DisableToolEepromAccess(ReferenceType robotArm);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/DisableToolEepromAccess", ReplyAction="*")]
        System.IAsyncResult BeginDisableToolEepromAccess(ReferenceType robotArm, System.AsyncCallback callback, object asyncState);
        
        void EndDisableToolEepromAccess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/IsToolEepromAccessEnabled", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool IsToolEepromAccessEnabled(ReferenceType robotArm);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/IsToolEepromAccessEnabled", ReplyAction="*")]
        System.IAsyncResult BeginIsToolEepromAccessEnabled(ReferenceType robotArm, System.AsyncCallback callback, object asyncState);
        
        bool EndIsToolEepromAccessEnabled(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableCollisionAvoidance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EnableCollisionAvoidance(bool enable);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EnableCollisionAvoidance", ReplyAction="*")]
        System.IAsyncResult BeginEnableCollisionAvoidance(bool enable, System.AsyncCallback callback, object asyncState);
        
        void EndEnableCollisionAvoidance(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetIsTerminalOperation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetIsTerminalOperation(bool isTerminalOperation);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetIsTerminalOperation", ReplyAction="*")]
        System.IAsyncResult BeginSetIsTerminalOperation(bool isTerminalOperation, System.AsyncCallback callback, object asyncState);
        
        void EndSetIsTerminalOperation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetEventMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetEventMessages", ReplyAction="*")]
        System.IAsyncResult BeginGetEventMessages(GetEventMessagesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetEventMessagesResponse EndGetEventMessages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetEventMessageId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        long GetEventMessageId();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetEventMessageId", ReplyAction="*")]
        System.IAsyncResult BeginGetEventMessageId(System.AsyncCallback callback, object asyncState);
        
        long EndGetEventMessageId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetDataVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        DataVersionType GetDataVersion();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetDataVersion", ReplyAction="*")]
        System.IAsyncResult BeginGetDataVersion(System.AsyncCallback callback, object asyncState);
        
        DataVersionType EndGetDataVersion(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetProtocolInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetProtocolInformation();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetProtocolInformation", ReplyAction="*")]
        System.IAsyncResult BeginGetProtocolInformation(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetProtocolInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        SystemInformationType GetSystemInformation();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSystemInformation", ReplyAction="*")]
        System.IAsyncResult BeginGetSystemInformation(System.AsyncCallback callback, object asyncState);
        
        SystemInformationType EndGetSystemInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectByNameResponse GetMachineObjectByName(GetMachineObjectByNameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByName", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectByName(GetMachineObjectByNameRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectByNameResponse EndGetMachineObjectByName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByNamePath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectByNamePathResponse GetMachineObjectByNamePath(GetMachineObjectByNamePathRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectByNamePath", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectByNamePath(GetMachineObjectByNamePathRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectByNamePathResponse EndGetMachineObjectByNamePath(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetMachineObjectPath(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectPath", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectPath(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetMachineObjectPath(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectType GetMachineObject(ReferenceType reference, ParameterFragment parameterFragment);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObject(ReferenceType reference, ParameterFragment parameterFragment, System.AsyncCallback callback, object asyncState);
        
        MachineObjectType EndGetMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetObstacles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetObstaclesResponse GetObstacles(GetObstaclesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetObstacles", ReplyAction="*")]
        System.IAsyncResult BeginGetObstacles(GetObstaclesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetObstaclesResponse EndGetObstacles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SaveMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SaveMachineObject(MachineObjectType machineObjectData);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SaveMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginSaveMachineObject(MachineObjectType machineObjectData, System.AsyncCallback callback, object asyncState);
        
        void EndSaveMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSignal", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetSignal(ReferenceType inputSignal, bool signalOn);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetSignal", ReplyAction="*")]
        System.IAsyncResult BeginSetSignal(ReferenceType inputSignal, bool signalOn, System.AsyncCallback callback, object asyncState);
        
        void EndSetSignal(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PersistMachineConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void PersistMachineConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/PersistMachineConfiguration", ReplyAction="*")]
        System.IAsyncResult BeginPersistMachineConfiguration(System.AsyncCallback callback, object asyncState);
        
        void EndPersistMachineConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectType CreateMachineObject(ReferenceType referenceObject);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CreateMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginCreateMachineObject(ReferenceType referenceObject, System.AsyncCallback callback, object asyncState);
        
        MachineObjectType EndCreateMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateMachineObjectChild", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectType CreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CreateMachineObjectChild", ReplyAction="*")]
        System.IAsyncResult BeginCreateMachineObjectChild(ReferenceType referenceObject, ReferenceType parentReference, System.AsyncCallback callback, object asyncState);
        
        MachineObjectType EndCreateMachineObjectChild(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CopyMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectType CopyMachineObject(ReferenceType machineObjectSource, string targetName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CopyMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginCopyMachineObject(ReferenceType machineObjectSource, string targetName, System.AsyncCallback callback, object asyncState);
        
        MachineObjectType EndCopyMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/RegisterVolatileObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        RegisterVolatileObject1 CreateVial(RegisterVolatileObject request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/RegisterVolatileObject", ReplyAction="*")]
        System.IAsyncResult BeginCreateVial(RegisterVolatileObject request, System.AsyncCallback callback, object asyncState);
        
        RegisterVolatileObject1 EndCreateVial(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteMachineObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void DeleteMachineObject(ReferenceType objectReference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/DeleteMachineObject", ReplyAction="*")]
        System.IAsyncResult BeginDeleteMachineObject(ReferenceType objectReference, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteMachineObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsReferences", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectsReferencesResponse GetMachineObjectsReferences(GetMachineObjectsReferencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsReferences", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectsReferences(GetMachineObjectsReferencesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectsReferencesResponse EndGetMachineObjectsReferences(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMatchingMachineObjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMatchingMachineObjectsResponse GetMatchingMachineObjects(GetMatchingMachineObjectsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMatchingMachineObjects", ReplyAction="*")]
        System.IAsyncResult BeginGetMatchingMachineObjects(GetMatchingMachineObjectsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMatchingMachineObjectsResponse EndGetMatchingMachineObjects(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectsResponse GetMachineObjects(GetMachineObjectsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjects", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjects(GetMachineObjectsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectsResponse EndGetMachineObjects(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/HasMachineObjects", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool HasMachineObjects(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/HasMachineObjects", ReplyAction="*")]
        System.IAsyncResult BeginHasMachineObjects(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        bool EndHasMachineObjects(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsRecursive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectsRecursiveResponse GetMachineObjectsRecursive(GetMachineObjectsRecursiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsRecursive", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectsRecursive(GetMachineObjectsRecursiveRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectsRecursiveResponse EndGetMachineObjectsRecursive(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsOfType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectsOfTypeResponse GetMachineObjectsOfType(GetMachineObjectsOfTypeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectsOfType", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectsOfType(GetMachineObjectsOfTypeRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectsOfTypeResponse EndGetMachineObjectsOfType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectTree", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectTreeResponse GetMachineObjectTree(GetMachineObjectTreeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectTree", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectTree(GetMachineObjectTreeRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectTreeResponse EndGetMachineObjectTree(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetMachineObjectDescriptionsResponse GetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptions", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectDescriptions(GetMachineObjectDescriptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMachineObjectDescriptionsResponse EndGetMachineObjectDescriptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptionByInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectDescriptionType GetMachineObjectDescriptionByInstance(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescriptionByInstance", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectDescriptionByInstance(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        MachineObjectDescriptionType EndGetMachineObjectDescriptionByInstance(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedMachineObjectChildren", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetSupportedMachineObjectChildrenResponse GetSupportedMachineObjectChildren(GetSupportedMachineObjectChildrenRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSupportedMachineObjectChildren", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedMachineObjectChildren(GetSupportedMachineObjectChildrenRequest request, System.AsyncCallback callback, object asyncState);
        
        GetSupportedMachineObjectChildrenResponse EndGetSupportedMachineObjectChildren(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        MachineObjectDescriptionType GetMachineObjectDescription(string descriptionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetMachineObjectDescription", ReplyAction="*")]
        System.IAsyncResult BeginGetMachineObjectDescription(string descriptionName, System.AsyncCallback callback, object asyncState);
        
        MachineObjectDescriptionType EndGetMachineObjectDescription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetCapabilityDescriptionsResponse GetCapabilityDescriptions(GetCapabilityDescriptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescriptions", ReplyAction="*")]
        System.IAsyncResult BeginGetCapabilityDescriptions(GetCapabilityDescriptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCapabilityDescriptionsResponse EndGetCapabilityDescriptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        CapabilityDescriptionType GetCapabilityDescription(string capabilityName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetCapabilityDescription", ReplyAction="*")]
        System.IAsyncResult BeginGetCapabilityDescription(string capabilityName, System.AsyncCallback callback, object asyncState);
        
        CapabilityDescriptionType EndGetCapabilityDescription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetActivityDescriptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetActivityDescriptionsResponse GetActivityDescriptions(GetActivityDescriptionsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetActivityDescriptions", ReplyAction="*")]
        System.IAsyncResult BeginGetActivityDescriptions(GetActivityDescriptionsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetActivityDescriptionsResponse EndGetActivityDescriptions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetActivityDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetActivityDescription1 GetActivityDescrtiption(GetActivityDescription request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetActivityDescription", ReplyAction="*")]
        System.IAsyncResult BeginGetActivityDescrtiption(GetActivityDescription request, System.AsyncCallback callback, object asyncState);
        
        GetActivityDescription1 EndGetActivityDescrtiption(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetUtilityActivities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetUtilityActivitiesResponse GetUtilityActivities(GetUtilityActivitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetUtilityActivities", ReplyAction="*")]
        System.IAsyncResult BeginGetUtilityActivities(GetUtilityActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetUtilityActivitiesResponse EndGetUtilityActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/LockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool LockResource(System.Guid clientId, RobotResources resource);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/LockResource", ReplyAction="*")]
        System.IAsyncResult BeginLockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState);
        
        bool EndLockResource(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/UnlockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool UnlockResource(System.Guid clientId, RobotResources resource);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/UnlockResource", ReplyAction="*")]
        System.IAsyncResult BeginUnlockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState);
        
        bool EndUnlockResource(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanLockResource", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool CanLockResource(System.Guid clientId, RobotResources resource);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CanLockResource", ReplyAction="*")]
        System.IAsyncResult BeginCanLockResource(System.Guid clientId, RobotResources resource, System.AsyncCallback callback, object asyncState);
        
        bool EndCanLockResource(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/KeepAlive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        bool KeepAlive(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/KeepAlive", ReplyAction="*")]
        System.IAsyncResult BeginKeepAlive(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        bool EndKeepAlive(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanOpenClientSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string CanOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CanOpenClientSession", ReplyAction="*")]
        System.IAsyncResult BeginCanOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, System.AsyncCallback callback, object asyncState);
        
        string EndCanOpenClientSession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/OpenClientSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        System.Guid OpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/OpenClientSession", ReplyAction="*")]
        System.IAsyncResult BeginOpenClientSession(System.Guid clientId, System.Guid clientAuthenticationToken, string role, string description, System.AsyncCallback callback, object asyncState);
        
        System.Guid EndOpenClientSession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CloseClientSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CloseClientSession(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CloseClientSession", ReplyAction="*")]
        System.IAsyncResult BeginCloseClientSession(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndCloseClientSession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetActivityExecutionMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        SetActivityExecutionMode1 EnterActivityExecutionMode(SetActivityExecutionMode request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetActivityExecutionMode", ReplyAction="*")]
        System.IAsyncResult BeginEnterActivityExecutionMode(SetActivityExecutionMode request, System.AsyncCallback callback, object asyncState);
        
        SetActivityExecutionMode1 EndEnterActivityExecutionMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetStateDescription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        StateDescriptionType GetStateDescription();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetStateDescription", ReplyAction="*")]
        System.IAsyncResult BeginGetStateDescription(System.AsyncCallback callback, object asyncState);
        
        StateDescriptionType EndGetStateDescription(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetRunningActivities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetRunningActivitiesResponse GetRunningActivities(GetRunningActivitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetRunningActivities", ReplyAction="*")]
        System.IAsyncResult BeginGetRunningActivities(GetRunningActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetRunningActivitiesResponse EndGetRunningActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveToPositionSynchronized", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void MoveToPositionSynchronized(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/MoveToPositionSynchronized", ReplyAction="*")]
        System.IAsyncResult BeginMoveToPositionSynchronized(System.Guid clientId, ReferenceType objectReference, RobotAxis firstAxis, RobotAxis secondAxis, RobotPart robotPart, double position, System.AsyncCallback callback, object asyncState);
        
        void EndMoveToPositionSynchronized(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveToPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void MoveToPosition(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/MoveToPosition", ReplyAction="*")]
        System.IAsyncResult BeginMoveToPosition(System.Guid clientId, ReferenceType objectReference, RobotAxis robotAxis, RobotPart robotPart, double position, bool waitForTermination, System.AsyncCallback callback, object asyncState);
        
        void EndMoveToPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveToolToPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void MoveToolToPosition(System.Guid clientId, ReferenceType objectReference, Vector position);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/MoveToolToPosition", ReplyAction="*")]
        System.IAsyncResult BeginMoveToolToPosition(System.Guid clientId, ReferenceType objectReference, Vector position, System.AsyncCallback callback, object asyncState);
        
        void EndMoveToolToPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/MoveHeadToPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void MoveHeadToPosition(System.Guid clientId, ReferenceType objectReference, Vector position);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/MoveHeadToPosition", ReplyAction="*")]
        System.IAsyncResult BeginMoveHeadToPosition(System.Guid clientId, ReferenceType objectReference, Vector position, System.AsyncCallback callback, object asyncState);
        
        void EndMoveHeadToPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        double GetPosition(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetPosition", ReplyAction="*")]
        System.IAsyncResult BeginGetPosition(ReferenceType reference, RobotAxis robotAxis, RobotPart robotPart, System.AsyncCallback callback, object asyncState);
        
        double EndGetPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetToolPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        Vector GetToolPosition(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetToolPosition", ReplyAction="*")]
        System.IAsyncResult BeginGetToolPosition(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        Vector EndGetToolPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetHeadPosition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        Vector GetHeadPosition(ReferenceType reference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetHeadPosition", ReplyAction="*")]
        System.IAsyncResult BeginGetHeadPosition(ReferenceType reference, System.AsyncCallback callback, object asyncState);
        
        Vector EndGetHeadPosition(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableTeaching", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void DisableTeaching(System.Guid clientId, ReferenceType objectReference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/DisableTeaching", ReplyAction="*")]
        System.IAsyncResult BeginDisableTeaching(System.Guid clientId, ReferenceType objectReference, System.AsyncCallback callback, object asyncState);
        
        void EndDisableTeaching(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableTeaching", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EnableTeaching(System.Guid clientId, TeachingMode mode, ReferenceType objectReference);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EnableTeaching", ReplyAction="*")]
        System.IAsyncResult BeginEnableTeaching(System.Guid clientId, TeachingMode mode, ReferenceType objectReference, System.AsyncCallback callback, object asyncState);
        
        void EndEnableTeaching(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecuteActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ExecuteActivity(System.Guid clientId, ActivityType activityData);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExecuteActivity", ReplyAction="*")]
        System.IAsyncResult BeginExecuteActivity(System.Guid clientId, ActivityType activityData, System.AsyncCallback callback, object asyncState);
        
        void EndExecuteActivity(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/PauseActivityExecution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void PauseActivityExecution(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/PauseActivityExecution", ReplyAction="*")]
        System.IAsyncResult BeginPauseActivityExecution(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndPauseActivityExecution(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResumeActivityExecution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResumeActivityExecution(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResumeActivityExecution", ReplyAction="*")]
        System.IAsyncResult BeginResumeActivityExecution(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndResumeActivityExecution(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AbortActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void AbortActivity(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/AbortActivity", ReplyAction="*")]
        System.IAsyncResult BeginAbortActivity(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndAbortActivity(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AbortActivitySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void AbortActivitySession(System.Guid clientId, uint sessionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/AbortActivitySession", ReplyAction="*")]
        System.IAsyncResult BeginAbortActivitySession(System.Guid clientId, uint sessionId, System.AsyncCallback callback, object asyncState);
        
        void EndAbortActivitySession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetOperationSetupMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        SetOperationSetupMode1 EnterOperationSetupMode(SetOperationSetupMode request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetOperationSetupMode", ReplyAction="*")]
        System.IAsyncResult BeginEnterOperationSetupMode(SetOperationSetupMode request, System.AsyncCallback callback, object asyncState);
        
        SetOperationSetupMode1 EndEnterOperationSetupMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnterBackupRestoreMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EnterBackupRestoreMode(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EnterBackupRestoreMode", ReplyAction="*")]
        System.IAsyncResult BeginEnterBackupRestoreMode(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndEnterBackupRestoreMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetExclusiveAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetExclusiveAccess(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetExclusiveAccess", ReplyAction="*")]
        System.IAsyncResult BeginSetExclusiveAccess(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndSetExclusiveAccess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetSharedAccess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void SetSharedAccess(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/SetSharedAccess", ReplyAction="*")]
        System.IAsyncResult BeginSetSharedAccess(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndSetSharedAccess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemMessages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        GetSystemMessagesResponse GetSystemMessages(GetSystemMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSystemMessages", ReplyAction="*")]
        System.IAsyncResult BeginGetSystemMessages(GetSystemMessagesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetSystemMessagesResponse EndGetSystemMessages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ResolveAlarm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ResolveAlarm(string messageId, int actionId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ResolveAlarm", ReplyAction="*")]
        System.IAsyncResult BeginResolveAlarm(string messageId, int actionId, System.AsyncCallback callback, object asyncState);
        
        void EndResolveAlarm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GenerateObjectName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string GenerateObjectName(string machineObjectDescription);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GenerateObjectName", ReplyAction="*")]
        System.IAsyncResult BeginGenerateObjectName(string machineObjectDescription, System.AsyncCallback callback, object asyncState);
        
        string EndGenerateObjectName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CreateActivitySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        uint CreateActivitySession(System.Guid clientId, string sessionName);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CreateActivitySession", ReplyAction="*")]
        System.IAsyncResult BeginCreateActivitySession(System.Guid clientId, string sessionName, System.AsyncCallback callback, object asyncState);
        
        uint EndCreateActivitySession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CloseActivitySession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CloseActivitySession(uint scopeId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CloseActivitySession", ReplyAction="*")]
        System.IAsyncResult BeginCloseActivitySession(uint scopeId, System.AsyncCallback callback, object asyncState);
        
        void EndCloseActivitySession(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/OpenSampleScope", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        uint OpenSampleScope();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/OpenSampleScope", ReplyAction="*")]
        System.IAsyncResult BeginOpenSampleScope(System.AsyncCallback callback, object asyncState);
        
        uint EndOpenSampleScope(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CloseSampleScope", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void CloseSampleScope(uint scopeId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/CloseSampleScope", ReplyAction="*")]
        System.IAsyncResult BeginCloseSampleScope(uint scopeId, System.AsyncCallback callback, object asyncState);
        
        void EndCloseSampleScope(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecutePlausibilityChecks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void ExecutePlausibilityChecks();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExecutePlausibilityChecks", ReplyAction="*")]
        System.IAsyncResult BeginExecutePlausibilityChecks(System.AsyncCallback callback, object asyncState);
        
        void EndExecutePlausibilityChecks(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitActivityEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EmitActivityEvent(uint scopeId, ActivityEventDataType activityEventData);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EmitActivityEvent", ReplyAction="*")]
        System.IAsyncResult BeginEmitActivityEvent(uint scopeId, ActivityEventDataType activityEventData, System.AsyncCallback callback, object asyncState);
        
        void EndEmitActivityEvent(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EmitStatusMessage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        void EmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/EmitStatusMessage", ReplyAction="*")]
        System.IAsyncResult BeginEmitStatusMessage(uint activitySessionId, StatusMessageType statusMessage, System.AsyncCallback callback, object asyncState);
        
        void EndEmitStatusMessage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetActivityEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        ActivityEventDataType[] GetActivityEvents(uint scopeId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetActivityEvents", ReplyAction="*")]
        System.IAsyncResult BeginGetActivityEvents(uint scopeId, System.AsyncCallback callback, object asyncState);
        
        ActivityEventDataType[] EndGetActivityEvents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSupportedStatusEndpoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        string[] GetSupportedStatusEndpoints(StatusSubscriptionType subscription);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/GetSupportedStatusEndpoints", ReplyAction="*")]
        System.IAsyncResult BeginGetSupportedStatusEndpoints(StatusSubscriptionType subscription, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedStatusEndpoints(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecuteActivityAsync", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Vector[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterDescriptionType))]
        ExecuteActivityAsyncResponse ExecuteActivityAsync(ExecuteActivityAsyncRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://telbezo.ch/pal3/api/v1/ExecuteActivityAsync", ReplyAction="*")]
        System.IAsyncResult BeginExecuteActivityAsync(ExecuteActivityAsyncRequest request, System.AsyncCallback callback, object asyncState);
        
        ExecuteActivityAsyncResponse EndExecuteActivityAsync(System.IAsyncResult result);
    }
}
