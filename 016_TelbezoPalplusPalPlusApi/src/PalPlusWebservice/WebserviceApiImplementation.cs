namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncompleteComposites", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetIncompleteCompositesRequest {
        
        public GetIncompleteCompositesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIncompleteCompositesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetIncompleteCompositesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetIncompleteCompositesResult;
        
        public GetIncompleteCompositesResponse() {
        }
        
        public GetIncompleteCompositesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetIncompleteCompositesResult) {
            this.GetIncompleteCompositesResult = GetIncompleteCompositesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPalBusDevices", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetPalBusDevicesRequest {
        
        public GetPalBusDevicesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPalBusDevicesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetPalBusDevicesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PalBusDevice")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalBusDeviceType[] GetPalBusDevicesResult;
        
        public GetPalBusDevicesResponse() {
        }
        
        public GetPalBusDevicesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.PalBusDeviceType[] GetPalBusDevicesResult) {
            this.GetPalBusDevicesResult = GetPalBusDevicesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCandidatesForDeviceFunction", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetCandidatesForDeviceFunctionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public string deviceFunction;
        
        public GetCandidatesForDeviceFunctionRequest() {
        }
        
        public GetCandidatesForDeviceFunctionRequest(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType composite, string deviceFunction) {
            this.composite = composite;
            this.deviceFunction = deviceFunction;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCandidatesForDeviceFunctionResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetCandidatesForDeviceFunctionResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetCandidatesForDeviceFunctionResult;
        
        public GetCandidatesForDeviceFunctionResponse() {
        }
        
        public GetCandidatesForDeviceFunctionResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetCandidatesForDeviceFunctionResult) {
            this.GetCandidatesForDeviceFunctionResult = GetCandidatesForDeviceFunctionResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMissingDevices", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMissingDevicesRequest {
        
        public GetMissingDevicesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMissingDevicesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMissingDevicesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetMissingDevicesResult;
        
        public GetMissingDevicesResponse() {
        }
        
        public GetMissingDevicesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetMissingDevicesResult) {
            this.GetMissingDevicesResult = GetMissingDevicesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCandidatesForMissingDevice", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetCandidatesForMissingDeviceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType missingDevice;
        
        public GetCandidatesForMissingDeviceRequest() {
        }
        
        public GetCandidatesForMissingDeviceRequest(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType missingDevice) {
            this.missingDevice = missingDevice;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCandidatesForMissingDeviceResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetCandidatesForMissingDeviceResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetCandidatesForMissingDeviceResult;
        
        public GetCandidatesForMissingDeviceResponse() {
        }
        
        public GetCandidatesForMissingDeviceResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType[] GetCandidatesForMissingDeviceResult) {
            this.GetCandidatesForMissingDeviceResult = GetCandidatesForMissingDeviceResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBackup", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetBackupRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public System.Guid clientId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public string backupFilePath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)]
        public int requestedChunk;
        
        public GetBackupRequest() {
        }
        
        public GetBackupRequest(System.Guid clientId, string backupFilePath, int requestedChunk) {
            this.clientId = clientId;
            this.backupFilePath = backupFilePath;
            this.requestedChunk = requestedChunk;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBackupResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetBackupResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public byte[] GetBackupResult;
        
        public GetBackupResponse() {
        }
        
        public GetBackupResponse(byte[] GetBackupResult) {
            this.GetBackupResult = GetBackupResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBackupArchives", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetBackupArchivesRequest {
        
        public GetBackupArchivesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBackupArchivesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetBackupArchivesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BackupArchive")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.BackupArchiveType[] GetBackupArchivesResult;
        
        public GetBackupArchivesResponse() {
        }
        
        public GetBackupArchivesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.BackupArchiveType[] GetBackupArchivesResult) {
            this.GetBackupArchivesResult = GetBackupArchivesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestRoundtrip", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class TestRoundtrip {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public float input1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public float input2;
        
        public TestRoundtrip() {
        }
        
        public TestRoundtrip(float input1, float input2) {
            this.input1 = input1;
            this.input2 = input2;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TestRoundtripResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class TestRoundtrip1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public float TestRoundtripResult;
        
        public TestRoundtrip1() {
        }
        
        public TestRoundtrip1(float TestRoundtripResult) {
            this.TestRoundtripResult = TestRoundtripResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ImportTemplates", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class ImportTemplatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string pathToTemplateDirectory;
        
        public ImportTemplatesRequest() {
        }
        
        public ImportTemplatesRequest(string pathToTemplateDirectory) {
            this.pathToTemplateDirectory = pathToTemplateDirectory;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ImportTemplatesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class ImportTemplatesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] ImportTemplatesResult;
        
        public ImportTemplatesResponse() {
        }
        
        public ImportTemplatesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] ImportTemplatesResult) {
            this.ImportTemplatesResult = ImportTemplatesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Teach", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class TeachRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.RobotResources robotResource;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType machineObjectReference;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Vector[] teachPoints;
        
        public TeachRequest() {
        }
        
        public TeachRequest(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.RobotResources robotResource, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType machineObjectReference, Telbezo.Palplus.PalPlusApi.PalPlusWebservice.Vector[] teachPoints) {
            this.robotResource = robotResource;
            this.machineObjectReference = machineObjectReference;
            this.teachPoints = teachPoints;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="TeachResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class TeachResponse {
        
        public TeachResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEventMessages", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetEventMessagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public long currentId;
        
        public GetEventMessagesRequest() {
        }
        
        public GetEventMessagesRequest(long currentId) {
            this.currentId = currentId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEventMessagesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetEventMessagesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EventMessage")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.EventMessageType[] GetEventMessagesResult;
        
        public GetEventMessagesResponse() {
        }
        
        public GetEventMessagesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.EventMessageType[] GetEventMessagesResult) {
            this.GetEventMessagesResult = GetEventMessagesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectByName", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMachineObjectByNameRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string name;
        
        public GetMachineObjectByNameRequest() {
        }
        
        public GetMachineObjectByNameRequest(string name) {
            this.name = name;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectByNameResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMachineObjectByNameResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectByNameResult;
        
        public GetMachineObjectByNameResponse() {
        }
        
        public GetMachineObjectByNameResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectByNameResult) {
            this.GetMachineObjectByNameResult = GetMachineObjectByNameResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectByNamePath", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMachineObjectByNamePathRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string[] pathNames;
        
        public GetMachineObjectByNamePathRequest() {
        }
        
        public GetMachineObjectByNamePathRequest(string[] pathNames) {
            this.pathNames = pathNames;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectByNamePathResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetMachineObjectByNamePathResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectByNamePathResult;
        
        public GetMachineObjectByNamePathResponse() {
        }
        
        public GetMachineObjectByNamePathResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.MachineObjectType[] GetMachineObjectByNamePathResult) {
            this.GetMachineObjectByNamePathResult = GetMachineObjectByNamePathResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetObstacles", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetObstaclesRequest {
        
        public GetObstaclesRequest() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetObstaclesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class GetObstaclesResponse {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("InaccessibleSpace")]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.InaccessibleSpaceType[] GetObstaclesResult;
        
        public GetObstaclesResponse() {
        }
        
        public GetObstaclesResponse(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.InaccessibleSpaceType[] GetObstaclesResult) {
            this.GetObstaclesResult = GetObstaclesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterVolatileObject", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal class RegisterVolatileObject {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType target;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public int index;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)]
        public uint sampleScopeId;
        
        public RegisterVolatileObject() {
        }
        
        public RegisterVolatileObject(Telbezo.Palplus.PalPlusApi.PalPlusWebservice.ReferenceType target, int index, uint sampleScopeId) {
            this.target = target;
            this.index = index;
            this.sampleScopeId = sampleScopeId;
        }
    }
}
