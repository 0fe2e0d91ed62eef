// Another version's copies from Reference.cs, kept out of the build: the message contracts in
// WebserviceApiImplementation.cs and the service interface in PalPlusMachineWebserviceSoap.cs are built.
namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PalPlusMachineApi.Palplus.Telbezo/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PalPlusMachineApi.Palplus.Telbezo/", IsNullable=false)]
    internal partial class GetBackupRequest {
        
        private System.Guid clientIdField;
        
        private string backupFilePathField;
        
        private int requestedChunkField;
        
        /// <remarks/>
        public System.Guid clientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public string backupFilePath {
            get {
                return this.backupFilePathField;
            }
            set {
                this.backupFilePathField = value;
            }
        }
        
        /// <remarks/>
        public int requestedChunk {
            get {
                return this.requestedChunkField;
            }
            set {
                this.requestedChunkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PalPlusMachineApi.Palplus.Telbezo/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PalPlusMachineApi.Palplus.Telbezo/", IsNullable=false)]
    internal partial class GetBackupResponse {
        
        private byte[] getBackupResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBackupResult {
            get {
                return this.getBackupResultField;
            }
            set {
                this.getBackupResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PalPlusMachineApi.Palplus.Telbezo/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PalPlusMachineApi.Palplus.Telbezo/", IsNullable=false)]
    internal partial class GetBackupArchivesRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PalPlusMachineApi.Palplus.Telbezo/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PalPlusMachineApi.Palplus.Telbezo/", IsNullable=false)]
    internal partial class GetBackupArchivesResponse {
        
        private BackupArchiveType[] getBackupArchivesResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public BackupArchiveType[] GetBackupArchivesResult {
            get {
                return this.getBackupArchivesResultField;
            }
            set {
                this.getBackupArchivesResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ComponentModel.Design", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute("Telbezo.Palplus.PalPlusApi.PalPlusWebserviceMachine.XmlSerializers")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PalPlusWebservice.PalPlusMachineWebserviceSoap")]
    internal interface PalPlusMachineWebserviceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSystemSettings", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSystemSettingsResponse")]
        SystemSettingsType GetSystemSettings();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSystemSettings", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSystemSettingsResponse")]
        System.IAsyncResult BeginGetSystemSettings(System.AsyncCallback callback, object asyncState);
        
        SystemSettingsType EndGetSystemSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedTimeZones", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedTimeZonesResponse")]
        string[] GetSupportedTimeZones();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedTimeZones", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedTimeZonesResponse")]
        System.IAsyncResult BeginGetSupportedTimeZones(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedTimeZones(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedCultures", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedCulturesResponse")]
        string[] GetSupportedCultures();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedCultures", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedCulturesResponse")]
        System.IAsyncResult BeginGetSupportedCultures(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedCultures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedUICultures", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedUICulturesResponse")]
        string[] GetSupportedUICultures();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedUICultures", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetSupportedUICulturesResponse")]
        System.IAsyncResult BeginGetSupportedUICultures(System.AsyncCallback callback, object asyncState);
        
        string[] EndGetSupportedUICultures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/SetSystemSettings", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/SetSystemSettingsResponse")]
        void SetSystemSettings(SystemSettingsType settings);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/SetSystemSettings", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/SetSystemSettingsResponse")]
        System.IAsyncResult BeginSetSystemSettings(SystemSettingsType settings, System.AsyncCallback callback, object asyncState);
        
        void EndSetSystemSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetNumberOfChunksForBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetNumberOfChunksForBackupResponse")]
        int GetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetNumberOfChunksForBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetNumberOfChunksForBackupResponse")]
        System.IAsyncResult BeginGetNumberOfChunksForBackup(System.Guid clientId, string backupFilePath, System.AsyncCallback callback, object asyncState);
        
        int EndGetNumberOfChunksForBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupResponse")]
        GetBackupResponse GetBackup(GetBackupRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupResponse")]
        System.IAsyncResult BeginGetBackup(GetBackupRequest request, System.AsyncCallback callback, object asyncState);
        
        GetBackupResponse EndGetBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/CreateDiagnosticsBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/CreateDiagnosticsBackupResponse")]
        void CreateDiagnosticsBackup(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/CreateDiagnosticsBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/CreateDiagnosticsBackupResponse")]
        System.IAsyncResult BeginCreateDiagnosticsBackup(System.Guid clientId, System.AsyncCallback callback, object asyncState);
        
        void EndCreateDiagnosticsBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/CreateUserBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/CreateUserBackupResponse")]
        void CreateUserBackup(System.Guid clientId, string comment);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/CreateUserBackup", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/CreateUserBackupResponse")]
        System.IAsyncResult BeginCreateUserBackup(System.Guid clientId, string comment, System.AsyncCallback callback, object asyncState);
        
        void EndCreateUserBackup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/IsBackupRunning", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/IsBackupRunningResponse")]
        bool IsBackupRunning();
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/IsBackupRunning", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/IsBackupRunningResponse")]
        System.IAsyncResult BeginIsBackupRunning(System.AsyncCallback callback, object asyncState);
        
        bool EndIsBackupRunning(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupArchives", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupArchivesResponse")]
        GetBackupArchivesResponse GetBackupArchives(GetBackupArchivesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupArchives", ReplyAction="http://PalPlusMachineApi.Palplus.Telbezo/GetBackupArchivesResponse")]
        System.IAsyncResult BeginGetBackupArchives(GetBackupArchivesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetBackupArchivesResponse EndGetBackupArchives(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PalPlusMachineApi.Palplus.Telbezo/RestoreBackup", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(RestoreBackupFault), Action="http://PalPlusMachineApi.Palplus.Telbezo/PalPlusMachineWebserviceSoap/RestoreBackupFaultFault" +
            "", Name="ExceptionFault", Namespace="http://PalPlusMachineApi.Palplus.Telbezo/")]
        void RestoreBackup(System.Guid clientId, string backupFilePath);
    }
}
