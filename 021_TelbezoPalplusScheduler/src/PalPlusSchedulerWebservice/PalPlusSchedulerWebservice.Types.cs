// The scheduler web service's data contracts (http://telbezo.ch/pal3/api/v1/) that the client proxy and
// RemoteSchedulerService exchange; the parameter types are the machine API's (PalPlusApi.PalPlusWebservice).
namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice {
    using System;
    using System.Xml.Serialization;
    using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScriptType {
        /// <summary>
        /// Parameters and source are child elements and the remaining members are attributes; no
        /// explicit XML names are given, so renaming a property renames its element or attribute on
        /// the wire.
        /// </summary>
        public ScriptTypeSampleParameters SampleParameters { get; set; }
        public ScriptTypeMethodParameters MethodParameters { get; set; }
        /// <summary>
        /// Typed as the abstract SourceCodeType; the XmlInclude attributes on that class let the
        /// serializer write and read either the plain-text or the encrypted form, told apart by an
        /// xsi:type attribute.
        /// </summary>
        public SourceCodeType ScriptSource { get; set; }
        [XmlAttribute] public string scriptName { get; set; }
        [XmlAttribute] public string displayName { get; set; }
        [XmlAttribute] public string scriptType { get; set; }
        [XmlAttribute] public string methodName { get; set; }
        [XmlAttribute] public string methodVersion { get; set; }
        [XmlAttribute] public string methodHash { get; set; }
        [XmlAttribute] public bool containsOnlyMethod { get; set; }
        [XmlAttribute] public bool containsOnlyMethodHash { get; set; }
        [XmlAttribute] public string returnValueTypeName { get; set; }
        /// <summary>
        /// The two waiting flags are independent booleans, each written as an attribute.
        /// </summary>
        [XmlAttribute] public bool hasToWaitForChromatographBeforeStart { get; set; }
        [XmlAttribute] public bool hasToWaitForCdsBeforeStart { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScriptTypeSampleParameters {
        /// <summary>
        /// XmlElement on an array writes each item as a Parameter element directly inside
        /// SampleParameters with no extra wrapper; a null array writes nothing.
        /// </summary>
        [XmlElement("Parameter")] public ParameterType[] Items { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScriptTypeMethodParameters {
        /// <summary>
        /// Same layout as the sample parameters, under MethodParameters.
        /// </summary>
        [XmlElement("Parameter")] public ParameterType[] Items { get; set; }
    }

    [XmlInclude(typeof(PlainTextSourceCodeType))]
    [XmlInclude(typeof(EncryptedSourceCodeType))]
    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public abstract partial class SourceCodeType {
        /// <summary>
        /// Shared by both source forms and written as an attribute on whichever form is serialized.
        /// </summary>
        [XmlAttribute] public string entryPoint { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class PlainTextSourceCodeType : SourceCodeType {
        /// <summary>
        /// The plain source travels as element text.
        /// </summary>
        public string Data { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class EncryptedSourceCodeType : SourceCodeType {
        /// <summary>
        /// The key identifiers and versions are attributes; the byte arrays below are elements,
        /// which XmlSerializer writes as base64 text.
        /// </summary>
        [XmlAttribute] public uint keyId { get; set; }
        [XmlAttribute] public int encryptionKeyType { get; set; }
        [XmlAttribute] public uint encryptionKeyVersion { get; set; }
        [XmlAttribute] public uint signatureKeyVersion { get; set; }
        public byte[] Data { get; set; }
        public byte[] DataSignature { get; set; }
        public byte[] Hash { get; set; }
        public byte[] HashSignature { get; set; }
        public byte[] SessionKey { get; set; }
        public byte[] SessionKeySignature { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class TimingInformationDataType {
        /// <summary>
        /// XmlArrayItem keeps an AllocatedResources wrapper element and names each entry Resource.
        /// </summary>
        [XmlArrayItem("Resource")] public ResourceDataType[] AllocatedResources { get; set; }
        public SampleTimingsDataType SampleTimings { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ResourceDataType {
        /// <summary>
        /// One resource as three attributes: id, type and positionCount.
        /// </summary>
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string type { get; set; }
        [XmlAttribute] public int positionCount { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleTimingsDataType {
        [XmlArrayItem("ActionBlock")] public ActionBlockTimingInformationDataType[] ActionBlocks { get; set; }
        /// <summary>
        /// Unlike ActionBlocks, XmlElement on this array drops the wrapper, so each entry is a
        /// SampleTimingInformation element directly inside SampleTimings.
        /// </summary>
        [XmlElement] public SampleTimingInformationDataType[] SampleTimingInformation { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleTimingInformationDataType {
        [XmlArrayItem("ActionBlockRef")] public ActionBlockRefDataType[] ActionBlockRefs { get; set; }
        [XmlAttribute] public string sampleId { get; set; }
        /// <summary>
        /// An int, unlike the DateTime times of the state and status types.
        /// </summary>
        [XmlAttribute] public int startTime { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActionBlockRefDataType {
        [XmlAttribute] public int id { get; set; }
        [XmlAttribute] public int referenceId { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ActionBlockTimingInformationDataType {
        /// <summary>
        /// One block's timing: the assigned resource by type, name and index, plus start and
        /// duration as ints.
        /// </summary>
        [XmlAttribute] public int id { get; set; }
        [XmlAttribute] public string type { get; set; }
        [XmlAttribute] public string assignedResourceType { get; set; }
        [XmlAttribute] public string assignedResourceName { get; set; }
        [XmlAttribute] public int assignedResourceIndex { get; set; }
        [XmlAttribute] public int startTime { get; set; }
        [XmlAttribute] public int duration { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class MethodTimingInformationDataType {
        /// <summary>
        /// The same ActionBlock layout as SampleTimings, but for one sample, whose id and start sit
        /// on the enclosing element.
        /// </summary>
        [XmlArrayItem("ActionBlock")] public ActionBlockTimingInformationDataType[] ActionBlocks { get; set; }
        [XmlAttribute] public string sampleId { get; set; }
        [XmlAttribute] public int startTime { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleStateDataType {
        [XmlAttribute] public string clientId { get; set; }
        [XmlAttribute] public string sampleId { get; set; }
        [XmlAttribute] public string state { get; set; }
        /// <summary>
        /// Both times are DateTime and are written in XML date-time form.
        /// </summary>
        [XmlAttribute] public DateTime startTime { get; set; }
        [XmlAttribute] public DateTime endTime { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleExecutionStatusDataType {
        /// <summary>
        /// Each int is written as an ActionBlockId element inside a JitteringActionBlocks wrapper,
        /// and each state as a SampleState element.
        /// </summary>
        [XmlArrayItem("ActionBlockId")] public int[] JitteringActionBlocks { get; set; }
        [XmlArrayItem("SampleState")] public SampleStateDataType[] SampleStates { get; set; }
        [XmlAttribute] public bool isRunning { get; set; }
        [XmlAttribute] public DateTime executionStartTime { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SequenceStatusDataType {
        /// <summary>
        /// Child elements; a null one is left out of the XML.
        /// </summary>
        public SampleStateDataType CurrentSample { get; set; }
        public SampleStateDataType NextSample { get; set; }
        [XmlAttribute] public DateTime startTime { get; set; }
        [XmlAttribute] public DateTime endTime { get; set; }
    }

    [System.ServiceModel.MessageContract(WrapperName="ExecuteSamplesStepwise", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class ExecuteSamplesStepwise {
        /// <summary>
        /// The four members are wrapped in an ExecuteSamplesStepwise element and placed in the body
        /// by Order, not by declaration order.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)] public string clientId;
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)] public ScriptType sampleToExecute;
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=2)] public bool executeStepwise;
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=3)] public bool suppressAnyCleanupAndReset;
    }

    [System.ServiceModel.MessageContract(WrapperName="ExecuteSamplesStepwiseResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class ExecuteSamplesStepwise1 {
    }

    [System.ServiceModel.MessageContract(WrapperName="GetExecutionLog", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class GetExecutionLogRequest {
        /// <summary>
        /// Request wrapper for GetExecutionLog, carrying the client id first and the sample id
        /// second.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)] public string clientId;
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=1)] public string sampleId;
    }

    [System.ServiceModel.MessageContract(WrapperName="GetExecutionLogResponse", WrapperNamespace="http://telbezo.ch/pal3/api/v1/", IsWrapped=true)]
    public partial class GetExecutionLogResponse {
        /// <summary>
        /// The log comes back as one byte array in the response wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMember(Namespace="http://telbezo.ch/pal3/api/v1/", Order=0)] public byte[] GetExecutionLogResult;
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SourceBoundsDataType {
        /// <summary>
        /// Start and end of a source span as line and column ints.
        /// </summary>
        [XmlAttribute] public int startLine { get; set; }
        [XmlAttribute] public int startColumn { get; set; }
        [XmlAttribute] public int endLine { get; set; }
        [XmlAttribute] public int endColumn { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class StoppedAtNextActivityEventArgsType : EventArgsType {
        /// <summary>
        /// Adds the next activity, its source span, and the client and sample concerned to the
        /// EventArgsType base.
        /// </summary>
        public ActivityType NextActivity { get; set; }
        public SourceBoundsDataType NextActivityBounds { get; set; }
        [XmlAttribute] public string clientId { get; set; }
        [XmlAttribute] public string sampleId { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class SampleStateChangedEventArgsType : EventArgsType {
        [XmlAttribute] public string clientId { get; set; }
        [XmlAttribute] public string sampleId { get; set; }
        /// <summary>
        /// The new state is a string on the wire, as is state in SampleStateDataType.
        /// </summary>
        [XmlAttribute] public string newState { get; set; }
        [XmlAttribute] public string invalidReason { get; set; }
        [XmlAttribute] public DateTime timestamp { get; set; }
    }

    [XmlType(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public partial class ScheduleEventArgsType : EventArgsType {
        /// <summary>
        /// eventType is a plain string attribute next to the block id and time.
        /// </summary>
        [XmlAttribute] public string eventType { get; set; }
        [XmlAttribute] public int actionblockId { get; set; }
        [XmlAttribute] public DateTime timestamp { get; set; }
    }
}
