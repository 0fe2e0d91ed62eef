#pragma warning disable 1591

namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice {
    using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5485")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://telbezo.ch/pal3/api/v1/")]
    public enum SchedulerAccessMode {
        Shared,
        
        Exclusive,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://telbezo.ch/pal3/api/v1/", ConfigurationName="PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap")]
    public interface PalPlusSchedulerWebserviceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetConnectedCds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] GetConnectedCds();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReadSchedulerSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SchedulerSettingsType ReadSchedulerSettings();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/WriteSchedulerSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SchedulerSettingsType WriteSchedulerSettings(string clientId, SchedulerSettingsType newSettings);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/Lock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool Lock(string clientId, string cdsDescription);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/Unlock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void Unlock(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanLock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CanLock(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSystemConfigurationInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string GetSystemConfigurationInformation();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetAccessMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetAccessMode(string clientId, SchedulerAccessMode newMode);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetAccessMode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SchedulerAccessMode GetAccessMode();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReadTimingInformationData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        MethodTimingInformationDataType ReadTimingInformationData(string methodName, string methodHash);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/WriteTimingInformationData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void WriteTimingInformationData(string methodName, string methodHash, MethodTimingInformationDataType sampleTimingInformationData);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteTimingInformationData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteTimingInformationData(string methodName, string methodHash);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteAllTimingInformationData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteAllTimingInformationData();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetNumberOfStoredTimingInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetNumberOfStoredTimingInfos();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DeleteSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteSchedule();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CalculateSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CalculateSchedule(string clientId, ScriptType[] samplesToCalculate);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReadSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        TimingInformationDataType ReadSchedule(string[] sampleIds, bool includeResources);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ReadEntireSchedule", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        TimingInformationDataType ReadEntireSchedule();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSampleExecutionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SampleExecutionStatusDataType GetSampleExecutionStatus(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetSequenceStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SequenceStatusDataType GetSequenceStatus(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CanExecuteSample", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CanExecuteSample(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecuteSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void ExecuteSamples(string clientId, ScriptType[] samplesToExecute, bool useOverlappingScheduler);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/ExecuteSamplesStepwise", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ExecuteSamplesStepwise1 ExecuteSamplesForTesting(ExecuteSamplesStepwise request);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetExecutionLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetExecutionLogResponse GetExecutionLog(GetExecutionLogRequest request);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/StopMySamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void StopMySamples(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AbortMySamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void AbortMySamples(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AbortTheirSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void AbortTheirSamples(string roleName);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/AbortAllSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void AbortAllSamples();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/IsCdsReady", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool IsCdsReady(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/SetCdsReady", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void SetCdsReady(string clientId, bool state);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableStepwiseExecution", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisableStepwiseExecution();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/StepToNextActivity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void StepToNextActivity();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/DisableExecutor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DisableExecutor();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/EnableExecutor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void EnableExecutor();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetTotalNumberOfQueuedSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetTotalNumberOfQueuedSamples();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetTotalNumberOfRunningSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetTotalNumberOfRunningSamples();
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetNumberOfQueuedSamples", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int GetNumberOfQueuedSamples(string clientId);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/CurrentlyRunningSample", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SampleExecutionInformationType CurrentlyRunningSample(string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://telbezo.ch/pal3/api/v1/GetMaximumScriptSize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterType))]
        long GetMaximumScriptSize();
    }
}

#pragma warning restore 1591
