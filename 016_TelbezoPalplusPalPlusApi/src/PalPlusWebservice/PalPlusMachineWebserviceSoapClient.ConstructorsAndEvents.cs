namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute()]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    internal partial class PalPlusMachineWebserviceSoapClient : System.ServiceModel.ClientBase<PalPlusMachineWebserviceSoap>, PalPlusMachineWebserviceSoap {
        
        public PalPlusMachineWebserviceSoapClient() {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusMachineWebserviceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusMachineWebserviceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public event System.EventHandler<AddDataLoggingSubscriptionCompletedEventArgs> AddDataLoggingSubscriptionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> NotifyTopicCompleted;
        
        /// <remarks/>
        public event System.EventHandler<CheckAccessLevelsCompletedEventArgs> CheckAccessLevelsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveDataLoggingSubscriptionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetStorageDeviceStateCompletedEventArgs> GetStorageDeviceStateCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetDataLoggingUpdateCompletedEventArgs> GetDataLoggingUpdateCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetIncompleteCompositesCompletedEventArgs> GetIncompleteCompositesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetIncompleteDeviceFunctionsCompletedEventArgs> GetIncompleteDeviceFunctionsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetPalBusDevicesCompletedEventArgs> GetPalBusDevicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetCandidatesForDeviceFunctionCompletedEventArgs> GetCandidatesForDeviceFunctionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> AddToCompositeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveFromCompositeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMissingDevicesCompletedEventArgs> GetMissingDevicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetCandidatesForMissingDeviceCompletedEventArgs> GetCandidatesForMissingDeviceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ReplaceMissingDeviceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ChangeRobotTypeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PurgeMachineObjectCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> EmitSystemMessageCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetDateTimeCompletedEventArgs> GetDateTimeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDateTimeCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSystemSettingsCompletedEventArgs> GetSystemSettingsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSupportedTimeZonesCompletedEventArgs> GetSupportedTimeZonesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSupportedCulturesCompletedEventArgs> GetSupportedCulturesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSupportedUICulturesCompletedEventArgs> GetSupportedUICulturesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetSystemSettingsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetNumberOfChunksForBackupCompletedEventArgs> GetNumberOfChunksForBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetBackupCompletedEventArgs> GetBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateDiagnosticsBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CreateUserBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<IsBackupRunningCompletedEventArgs> IsBackupRunningCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetBackupArchivesCompletedEventArgs> GetBackupArchivesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CopyBackupCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetConfigurationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetConfigurationsCompletedEventArgs> GetConfigurationsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestartSystemCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ShutdownSystemCompleted;
        
        /// <remarks/>
        public event System.EventHandler<TestRountripCompletedEventArgs> TestRountripCompleted;
        
        /// <remarks/>
        public event System.EventHandler<TestExpensiveOperationCompletedEventArgs> TestExpensiveOperationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetAllMachineObjectParametersCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetMachineObjectParametersCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ImportTemplatesCompletedEventArgs> ImportTemplatesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterTemplatesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ExportTemplatesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ImportDeviceConfigCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ExportDeviceConfigCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PersistDeviceConfigCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetTeachPointsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetTeachingAndCalibrationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetStackDrawerMagnetPlateLocationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> TeachCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> EnableToolEepromAccessCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DisableToolEepromAccessCompleted;
        
        /// <remarks/>
        public event System.EventHandler<IsToolEepromAccessEnabledCompletedEventArgs> IsToolEepromAccessEnabledCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> EnableCollisionAvoidanceCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetIsTerminalOperationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetEventMessagesCompletedEventArgs> GetEventMessagesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetEventMessageIdCompletedEventArgs> GetEventMessageIdCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetDataVersionCompletedEventArgs> GetDataVersionCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetProtocolInformationCompletedEventArgs> GetProtocolInformationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSystemInformationCompletedEventArgs> GetSystemInformationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMachineObjectByNameCompletedEventArgs> GetMachineObjectByNameCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMachineObjectByNamePathCompletedEventArgs> GetMachineObjectByNamePathCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMachineObjectPathCompletedEventArgs> GetMachineObjectPathCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetMachineObjectCompletedEventArgs> GetMachineObjectCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetObstaclesCompletedEventArgs> GetObstaclesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveMachineObjectCompleted;
    }
}
