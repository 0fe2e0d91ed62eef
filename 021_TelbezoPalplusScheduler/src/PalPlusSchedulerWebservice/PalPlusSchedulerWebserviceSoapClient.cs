namespace Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PalPlusSchedulerWebserviceSoapClient : System.ServiceModel.ClientBase<Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap>, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap {
        
        public PalPlusSchedulerWebserviceSoapClient() {
        }
        
        public PalPlusSchedulerWebserviceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PalPlusSchedulerWebserviceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusSchedulerWebserviceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PalPlusSchedulerWebserviceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[] GetConnectedCds() {
            return base.Channel.GetConnectedCds();
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerSettingsType ReadSchedulerSettings() {
            return base.Channel.ReadSchedulerSettings();
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerSettingsType WriteSchedulerSettings(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerSettingsType newSettings) {
            return base.Channel.WriteSchedulerSettings(clientId, newSettings);
        }
        
        public bool Lock(string clientId, string cdsDescription) {
            return base.Channel.Lock(clientId, cdsDescription);
        }
        
        public void Unlock(string clientId) {
            base.Channel.Unlock(clientId);
        }
        
        public bool CanLock(string clientId) {
            return base.Channel.CanLock(clientId);
        }
        
        public string GetSystemConfigurationInformation() {
            return base.Channel.GetSystemConfigurationInformation();
        }
        
        public void SetAccessMode(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode newMode) {
            base.Channel.SetAccessMode(clientId, newMode);
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode GetAccessMode() {
            return base.Channel.GetAccessMode();
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.MethodTimingInformationDataType ReadTimingInformationData(string methodName, string methodHash) {
            return base.Channel.ReadTimingInformationData(methodName, methodHash);
        }
        
        public void WriteTimingInformationData(string methodName, string methodHash, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.MethodTimingInformationDataType sampleTimingInformationData) {
            base.Channel.WriteTimingInformationData(methodName, methodHash, sampleTimingInformationData);
        }
        
        public void DeleteTimingInformationData(string methodName, string methodHash) {
            base.Channel.DeleteTimingInformationData(methodName, methodHash);
        }
        
        public void DeleteAllTimingInformationData() {
            base.Channel.DeleteAllTimingInformationData();
        }
        
        public int GetNumberOfStoredTimingInfos() {
            return base.Channel.GetNumberOfStoredTimingInfos();
        }
        
        public void DeleteSchedule() {
            base.Channel.DeleteSchedule();
        }
        
        public void CalculateSchedule(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ScriptType[] samplesToCalculate) {
            base.Channel.CalculateSchedule(clientId, samplesToCalculate);
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.TimingInformationDataType ReadSchedule(string[] sampleIds, bool includeResources) {
            return base.Channel.ReadSchedule(sampleIds, includeResources);
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.TimingInformationDataType ReadEntireSchedule() {
            return base.Channel.ReadEntireSchedule();
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SampleExecutionStatusDataType GetSampleExecutionStatus(string clientId) {
            return base.Channel.GetSampleExecutionStatus(clientId);
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SequenceStatusDataType GetSequenceStatus(string clientId) {
            return base.Channel.GetSequenceStatus(clientId);
        }
        
        public bool CanExecuteSample(string clientId) {
            return base.Channel.CanExecuteSample(clientId);
        }
        
        public void ExecuteSamples(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ScriptType[] samplesToExecute, bool useOverlappingScheduler) {
            base.Channel.ExecuteSamples(clientId, samplesToExecute, useOverlappingScheduler);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ExecuteSamplesStepwise1 Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap.ExecuteSamplesForTesting(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ExecuteSamplesStepwise request) {
            return base.Channel.ExecuteSamplesForTesting(request);
        }
        
        public void ExecuteSamplesForTesting(string clientId, Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ScriptType sampleToExecute, bool executeStepwise, bool suppressAnyCleanupAndReset) {
            Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ExecuteSamplesStepwise inValue = new Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ExecuteSamplesStepwise();
            inValue.clientId = clientId;
            inValue.sampleToExecute = sampleToExecute;
            inValue.executeStepwise = executeStepwise;
            inValue.suppressAnyCleanupAndReset = suppressAnyCleanupAndReset;
            Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.ExecuteSamplesStepwise1 retVal = ((Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap)(this)).ExecuteSamplesForTesting(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.GetExecutionLogResponse Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap.GetExecutionLog(Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.GetExecutionLogRequest request) {
            return base.Channel.GetExecutionLog(request);
        }
        
        public byte[] GetExecutionLog(string clientId, string sampleId) {
            Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.GetExecutionLogRequest inValue = new Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.GetExecutionLogRequest();
            inValue.clientId = clientId;
            inValue.sampleId = sampleId;
            Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.GetExecutionLogResponse retVal = ((Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.PalPlusSchedulerWebserviceSoap)(this)).GetExecutionLog(inValue);
            return retVal.GetExecutionLogResult;
        }
        
        public void StopMySamples(string clientId) {
            base.Channel.StopMySamples(clientId);
        }
        
        public void AbortMySamples(string clientId) {
            base.Channel.AbortMySamples(clientId);
        }
        
        public void AbortTheirSamples(string roleName) {
            base.Channel.AbortTheirSamples(roleName);
        }
        
        public void AbortAllSamples() {
            base.Channel.AbortAllSamples();
        }
        
        public bool IsCdsReady(string clientId) {
            return base.Channel.IsCdsReady(clientId);
        }
        
        public void SetCdsReady(string clientId, bool state) {
            base.Channel.SetCdsReady(clientId, state);
        }
        
        public void DisableStepwiseExecution() {
            base.Channel.DisableStepwiseExecution();
        }
        
        public void StepToNextActivity() {
            base.Channel.StepToNextActivity();
        }
        
        public void DisableExecutor() {
            base.Channel.DisableExecutor();
        }
        
        public void EnableExecutor() {
            base.Channel.EnableExecutor();
        }
        
        public int GetTotalNumberOfQueuedSamples() {
            return base.Channel.GetTotalNumberOfQueuedSamples();
        }
        
        public int GetNumberOfQueuedSamples(string clientId) {
            return base.Channel.GetNumberOfQueuedSamples(clientId);
        }
        
        public int GetTotalNumberOfRunningSamples() {
            return base.Channel.GetTotalNumberOfRunningSamples();
        }
        
        public Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SampleExecutionInformationType CurrentlyRunningSample(string clientId) {
            return base.Channel.CurrentlyRunningSample(clientId);
        }
        
        public long GetMaximumScriptSize() {
            return base.Channel.GetMaximumScriptSize();
        }
    }
}
