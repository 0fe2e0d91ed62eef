namespace Telbezo.Palplus.PalPlusApi.PalPlusWebservice {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RegisterVolatileObjectResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class RegisterVolatileObject1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType RegisterVolatileObjectResult;
        
        /// <remarks/>
        public RegisterVolatileObject1() {
        }
        
        /// <remarks/>
        public RegisterVolatileObject1(ReferenceType RegisterVolatileObjectResult) {
            this.RegisterVolatileObjectResult = RegisterVolatileObjectResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsReferences", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsReferencesRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType reference;
        
        /// <remarks/>
        public GetMachineObjectsReferencesRequest() {
        }
        
        /// <remarks/>
        public GetMachineObjectsReferencesRequest(ReferenceType reference) {
            this.reference = reference;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsReferencesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsReferencesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType[] GetMachineObjectsReferencesResult;
        
        /// <remarks/>
        public GetMachineObjectsReferencesResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectsReferencesResponse(ReferenceType[] GetMachineObjectsReferencesResult) {
            this.GetMachineObjectsReferencesResult = GetMachineObjectsReferencesResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMatchingMachineObjects", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMatchingMachineObjectsRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType objectReference;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public string parameterName;
        
        /// <remarks/>
        public GetMatchingMachineObjectsRequest() {
        }
        
        /// <remarks/>
        public GetMatchingMachineObjectsRequest(ReferenceType objectReference, string parameterName) {
            this.objectReference = objectReference;
            this.parameterName = parameterName;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMatchingMachineObjectsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMatchingMachineObjectsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType[] GetMatchingMachineObjectsResult;
        
        /// <remarks/>
        public GetMatchingMachineObjectsResponse() {
        }
        
        /// <remarks/>
        public GetMatchingMachineObjectsResponse(ReferenceType[] GetMatchingMachineObjectsResult) {
            this.GetMatchingMachineObjectsResult = GetMatchingMachineObjectsResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjects", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ParameterFragment parameterFragment;
        
        /// <remarks/>
        public GetMachineObjectsRequest() {
        }
        
        /// <remarks/>
        public GetMachineObjectsRequest(ParameterFragment parameterFragment) {
            this.parameterFragment = parameterFragment;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public MachineObjectType[] GetMachineObjectsResult;
        
        /// <remarks/>
        public GetMachineObjectsResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectsResponse(MachineObjectType[] GetMachineObjectsResult) {
            this.GetMachineObjectsResult = GetMachineObjectsResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsRecursive", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsRecursiveRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ParameterFragment parameterFragment;
        
        /// <remarks/>
        public GetMachineObjectsRecursiveRequest() {
        }
        
        /// <remarks/>
        public GetMachineObjectsRecursiveRequest(ParameterFragment parameterFragment) {
            this.parameterFragment = parameterFragment;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsRecursiveResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsRecursiveResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public MachineObjectType[] GetMachineObjectsRecursiveResult;
        
        /// <remarks/>
        public GetMachineObjectsRecursiveResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectsRecursiveResponse(MachineObjectType[] GetMachineObjectsRecursiveResult) {
            this.GetMachineObjectsRecursiveResult = GetMachineObjectsRecursiveResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsOfType", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsOfTypeRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType reference;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public ParameterFragment parameterFragment;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)]
        public bool recurse;
        
        /// <remarks/>
        public GetMachineObjectsOfTypeRequest() {
        }
        
        /// <remarks/>
        public GetMachineObjectsOfTypeRequest(ReferenceType reference, ParameterFragment parameterFragment, bool recurse) {
            this.reference = reference;
            this.parameterFragment = parameterFragment;
            this.recurse = recurse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectsOfTypeResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectsOfTypeResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObject", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public MachineObjectType[] GetMachineObjectsOfTypeResult;
        
        /// <remarks/>
        public GetMachineObjectsOfTypeResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectsOfTypeResponse(MachineObjectType[] GetMachineObjectsOfTypeResult) {
            this.GetMachineObjectsOfTypeResult = GetMachineObjectsOfTypeResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectTree", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectTreeRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType machineObject;
        
        /// <remarks/>
        public GetMachineObjectTreeRequest() {
        }
        
        /// <remarks/>
        public GetMachineObjectTreeRequest(ReferenceType machineObject) {
            this.machineObject = machineObject;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectTreeResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectTreeResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObjectTree", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public MachineObjectTreeType[] GetMachineObjectTreeResult;
        
        /// <remarks/>
        public GetMachineObjectTreeResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectTreeResponse(MachineObjectTreeType[] GetMachineObjectTreeResult) {
            this.GetMachineObjectTreeResult = GetMachineObjectTreeResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMachineObjectDescriptionsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetMachineObjectDescriptionsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MachineObjectDescription", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public MachineObjectDescriptionType[] GetMachineObjectDescriptionsResult;
        
        /// <remarks/>
        public GetMachineObjectDescriptionsResponse() {
        }
        
        /// <remarks/>
        public GetMachineObjectDescriptionsResponse(MachineObjectDescriptionType[] GetMachineObjectDescriptionsResult) {
            this.GetMachineObjectDescriptionsResult = GetMachineObjectDescriptionsResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportedMachineObjectChildren", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetSupportedMachineObjectChildrenRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType reference;
        
        /// <remarks/>
        public GetSupportedMachineObjectChildrenRequest() {
        }
        
        /// <remarks/>
        public GetSupportedMachineObjectChildrenRequest(ReferenceType reference) {
            this.reference = reference;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSupportedMachineObjectChildrenResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetSupportedMachineObjectChildrenResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Reference", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ReferenceType[] GetSupportedMachineObjectChildrenResult;
        
        /// <remarks/>
        public GetSupportedMachineObjectChildrenResponse() {
        }
        
        /// <remarks/>
        public GetSupportedMachineObjectChildrenResponse(ReferenceType[] GetSupportedMachineObjectChildrenResult) {
            this.GetSupportedMachineObjectChildrenResult = GetSupportedMachineObjectChildrenResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCapabilityDescriptions", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetCapabilityDescriptionsRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCapabilityDescriptionsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetCapabilityDescriptionsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("CapabilityDescription", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public CapabilityDescriptionType[] GetCapabilityDescriptionsResult;
        
        /// <remarks/>
        public GetCapabilityDescriptionsResponse() {
        }
        
        /// <remarks/>
        public GetCapabilityDescriptionsResponse(CapabilityDescriptionType[] GetCapabilityDescriptionsResult) {
            this.GetCapabilityDescriptionsResult = GetCapabilityDescriptionsResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityDescriptions", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetActivityDescriptionsRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public bool includeUnavailable;
        
        /// <remarks/>
        public GetActivityDescriptionsRequest() {
        }
        
        /// <remarks/>
        public GetActivityDescriptionsRequest(bool includeUnavailable) {
            this.includeUnavailable = includeUnavailable;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityDescriptionsResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetActivityDescriptionsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActivityDescription", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ActivityDescriptionType[] GetActivityDescriptionsResult;
        
        /// <remarks/>
        public GetActivityDescriptionsResponse() {
        }
        
        /// <remarks/>
        public GetActivityDescriptionsResponse(ActivityDescriptionType[] GetActivityDescriptionsResult) {
            this.GetActivityDescriptionsResult = GetActivityDescriptionsResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityDescription", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetActivityDescription {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string activityName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)]
        public bool includeUnavailable;
        
        /// <remarks/>
        public GetActivityDescription() {
        }
        
        /// <remarks/>
        public GetActivityDescription(string activityName, bool includeUnavailable) {
            this.activityName = activityName;
            this.includeUnavailable = includeUnavailable;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActivityDescriptionResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetActivityDescription1 {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ActivityDescriptionType GetActivityDescriptionResult;
        
        /// <remarks/>
        public GetActivityDescription1() {
        }
        
        /// <remarks/>
        public GetActivityDescription1(ActivityDescriptionType GetActivityDescriptionResult) {
            this.GetActivityDescriptionResult = GetActivityDescriptionResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUtilityActivities", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetUtilityActivitiesRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public string descriptionName;
        
        /// <remarks/>
        public GetUtilityActivitiesRequest() {
        }
        
        /// <remarks/>
        public GetUtilityActivitiesRequest(string descriptionName) {
            this.descriptionName = descriptionName;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUtilityActivitiesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetUtilityActivitiesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActivityDescription", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ActivityDescriptionType[] GetUtilityActivitiesResult;
        
        /// <remarks/>
        public GetUtilityActivitiesResponse() {
        }
        
        /// <remarks/>
        public GetUtilityActivitiesResponse(ActivityDescriptionType[] GetUtilityActivitiesResult) {
            this.GetUtilityActivitiesResult = GetUtilityActivitiesResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetActivityExecutionMode", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class SetActivityExecutionMode {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public System.Guid clientId;
        
        /// <remarks/>
        public SetActivityExecutionMode() {
        }
        
        /// <remarks/>
        public SetActivityExecutionMode(System.Guid clientId) {
            this.clientId = clientId;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRunningActivities", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetRunningActivitiesRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public RobotResources resource;
        
        /// <remarks/>
        public GetRunningActivitiesRequest() {
        }
        
        /// <remarks/>
        public GetRunningActivitiesRequest(RobotResources resource) {
            this.resource = resource;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetRunningActivitiesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetRunningActivitiesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActivityData", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ActivityType[] GetRunningActivitiesResult;
        
        /// <remarks/>
        public GetRunningActivitiesResponse() {
        }
        
        /// <remarks/>
        public GetRunningActivitiesResponse(ActivityType[] GetRunningActivitiesResult) {
            this.GetRunningActivitiesResult = GetRunningActivitiesResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperationSetupMode", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class SetOperationSetupMode {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public System.Guid clientId;
        
        /// <remarks/>
        public SetOperationSetupMode() {
        }
        
        /// <remarks/>
        public SetOperationSetupMode(System.Guid clientId) {
            this.clientId = clientId;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperationSetupModeResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class SetOperationSetupMode1 {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemMessages", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetSystemMessagesRequest {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystemMessagesResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class GetSystemMessagesResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SystemMessage", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public SystemMessageType[] GetSystemMessagesResult;
        
        /// <remarks/>
        public GetSystemMessagesResponse() {
        }
        
        /// <remarks/>
        public GetSystemMessagesResponse(SystemMessageType[] GetSystemMessagesResult) {
            this.GetSystemMessagesResult = GetSystemMessagesResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteActivityAsync", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class ExecuteActivityAsyncRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public AsyncActivityExecutionDataType transferObject;
        
        /// <remarks/>
        public ExecuteActivityAsyncRequest() {
        }
        
        /// <remarks/>
        public ExecuteActivityAsyncRequest(AsyncActivityExecutionDataType transferObject) {
            this.transferObject = transferObject;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ExecuteActivityAsyncResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    internal partial class ExecuteActivityAsyncResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ActivityResult", IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)]
        public ActivityResultType[] ExecuteActivityAsyncResult;
        
        /// <remarks/>
        public ExecuteActivityAsyncResponse() {
        }
        
        /// <remarks/>
        public ExecuteActivityAsyncResponse(ActivityResultType[] ExecuteActivityAsyncResult) {
            this.ExecuteActivityAsyncResult = ExecuteActivityAsyncResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class CheckAccessLevelsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <remarks/>
        public CheckAccessLevelsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AccessLevels Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AccessLevels)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class GetIncompleteCompositesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <remarks/>
        public GetIncompleteCompositesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ReferenceType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ReferenceType[])(this.results[0]));
            }
        }
    }
}
