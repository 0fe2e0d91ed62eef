// Stand-in for the robot controller (a device, not rebuilt): its scheduler web service (021's contract
// PalPlusSchedulerWebserviceSoap), answered by the project's own Local scheduler (021's SimulationSchedulerServiceFactory)
// on the simulated machine the machine web service serves. Scripts arrive as ScriptType and become samples; a script
// sent without its text (a later sample of one call with the same method hash) takes the text the controller keeps
// for that hash, and an unknown hash is a missed cache hit, which the client answers by sending the text again.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
using AccessMode = Telbezo.Palplus.SampleLibrary.SchedulerAccessMode;
using SchedulerAccessMode = Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode;

namespace PalPlusController
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        UseSynchronizationContext = false, AddressFilterMode = AddressFilterMode.Any, Namespace = "http://telbezo.ch/pal3/api/v1/")]
    internal class SchedulerWebservice : PalPlusSchedulerWebserviceSoap
    {
        private readonly ISampleCreationService creation;
        private readonly ISampleExecutionService execution;
        private readonly ISchedulerAdministrationService administration;
        private readonly ISchedulerTestingService testing;
        private readonly MethodCache methods = new MethodCache();

        public SchedulerWebservice(IServiceFactory scheduler)
        {
            creation = scheduler.GetService<ISampleCreationService>();
            execution = scheduler.GetService<ISampleExecutionService>();
            administration = scheduler.GetService<ISchedulerAdministrationService>();
            testing = scheduler.GetService<ISchedulerTestingService>();
        }

        #region Administration

        public string[] GetConnectedCds() { return Run(() => administration.GetConnectedCds().ToArray()); }

        public SchedulerSettingsType ReadSchedulerSettings() { return ToWire(administration.ReadSchedulerSettings()); }

        public SchedulerSettingsType WriteSchedulerSettings(string clientId, SchedulerSettingsType newSettings)
        {
            return Run(() => ToWire(administration.WriteSchedulerSettings(clientId, new SchedulerSettingsData(newSettings))));
        }

        public bool Lock(string clientId, string cdsDescription) { return Run(() => administration.Lock(clientId, cdsDescription)); }

        public void Unlock(string clientId) { Run(() => administration.Unlock(clientId)); }

        public bool CanLock(string clientId) { return Run(() => administration.CanLock(clientId)); }

        public string GetSystemConfigurationInformation() { return Run(() => administration.GetSystemConfigurationInformation()); }

        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            Run(() => administration.SetAccessMode(clientId, newMode == SchedulerAccessMode.Exclusive ? AccessMode.Exclusive : AccessMode.Shared));
        }

        public SchedulerAccessMode GetAccessMode()
        {
            return administration.GetAccessMode() == AccessMode.Exclusive ? SchedulerAccessMode.Exclusive : SchedulerAccessMode.Shared;
        }

        public long GetMaximumScriptSize() { return administration.ReadSchedulerSettings().MaximumScriptSize; }

        private static SchedulerSettingsType ToWire(ISchedulerSettings settings)
        {
            return new SchedulerSettingsType
            {
                bufferTime = settings.BufferTime, accessMode = settings.AccessMode.ToString(),
                resetRobotWhenGoingIdle = settings.ResetRobotWhenGoingIdle, automaticResetOnAbort = settings.AutomaticResetOnAbort,
                automaticResetOnError = settings.AutomaticResetOnError, errorReactionMode = settings.ErrorReactionMode.ToString(),
                scriptSyntaxVersion = settings.ScriptSyntaxVersion, maximumScriptSize = settings.MaximumScriptSize,
                enableDebugInExecutionLog = settings.EnableDebugInExecutionLog, enableDebugInExecutionLogSpecified = true,
                disableTerminalStopDuringRun = settings.DisableTerminalStopDuringRun, disableTerminalStopDuringRunSpecified = true
            };
        }

        #endregion

        #region Schedule and execution

        public void DeleteSchedule() { Run(() => execution.DeleteSchedule()); }

        public void CalculateSchedule(string clientId, ScriptType[] samplesToCalculate)
        {
            Run(() => execution.CalculateSchedule(clientId, samplesToCalculate.Select(ToSample).ToList()));
        }

        public TimingInformationDataType ReadSchedule(string[] sampleIds, bool includeResources)
        {
            return Run(() => ToWire(execution.ReadSchedule(sampleIds, includeResources)));
        }

        public TimingInformationDataType ReadEntireSchedule() { return Run(() => ToWire(execution.ReadEntireSchedule())); }

        public bool CanExecuteSample(string clientId) { return Run(() => execution.CanExecuteSample(clientId)); }

        public void ExecuteSamples(string clientId, ScriptType[] samplesToExecute, bool useOverlappingScheduler)
        {
            Run(() => execution.ExecuteSamples(clientId, samplesToExecute.Select(ToSample).ToList(), useOverlappingScheduler));
        }

        public ExecuteSamplesStepwise1 ExecuteSamplesForTesting(ExecuteSamplesStepwise request)
        {
            Run(() => creation.ExecuteSampleForTesting(request.clientId, ToSample(request.sampleToExecute), request.executeStepwise, request.suppressAnyCleanupAndReset));
            return new ExecuteSamplesStepwise1();
        }

        public SampleExecutionStatusDataType GetSampleExecutionStatus(string clientId)
        {
            var status = execution.GetSampleExecutionStatus(clientId);
            return new SampleExecutionStatusDataType
            {
                isRunning = status.IsRunning, executionStartTime = status.ExecutionStartTime,
                JitteringActionBlocks = status.JitteringActionBlocks.ToArray(), SampleStates = status.SampleStates.Select(ToWire).ToArray()
            };
        }

        public SequenceStatusDataType GetSequenceStatus(string clientId)
        {
            var status = execution.GetSequenceStatus(clientId);
            return status == null ? null : new SequenceStatusDataType
            {
                startTime = status.StartTime, endTime = status.EndTime,
                CurrentSample = ToWire(status.CurrentSample ?? SampleStateInfo.Empty), NextSample = ToWire(status.NextSample ?? SampleStateInfo.Empty)
            };
        }

        public GetExecutionLogResponse GetExecutionLog(GetExecutionLogRequest request)
        {
            return Run(() =>
            {
                using (var log = execution.GetExecutionLog(request.clientId, request.sampleId))
                using (var bytes = new MemoryStream())
                {
                    log.CopyTo(bytes);
                    return new GetExecutionLogResponse { GetExecutionLogResult = bytes.ToArray() };
                }
            });
        }

        public void StopMySamples(string clientId) { Run(() => execution.StopMySamples(clientId)); }

        public void AbortMySamples(string clientId) { Run(() => execution.AbortMySamples(clientId)); }

        public void AbortTheirSamples(string roleName) { Run(() => execution.AbortTheirSamples(roleName)); }

        public void AbortAllSamples() { Run(() => execution.AbortAllSamples()); }

        public bool IsCdsReady(string clientId) { return Run(() => execution.IsCdsReady(clientId)); }

        public void SetCdsReady(string clientId, bool state) { Run(() => execution.SetCdsReady(clientId, state)); }

        public void DisableStepwiseExecution() { Run(() => creation.DisableStepwiseExecution()); }

        public void StepToNextActivity() { Run(() => creation.StepToNextActivity()); }

        public SampleExecutionInformationType CurrentlyRunningSample(string clientId)
        {
            var information = Run(() => creation.CurrentlyRunningSample(clientId));
            return new SampleExecutionInformationType { clientId = information.ClientId, sampleId = information.SampleId, Value = information.DeltaExecutionLog };
        }

        /// <summary>A sample from its wire form, its script text from the method cache where it was sent without.</summary>
        private ISample ToSample(ScriptType script)
        {
            IScriptSource source;
            bool onlyMethod = script.containsOnlyMethod, onlyHash = script.containsOnlyMethodHash;
            var plain = script.ScriptSource as PlainTextSourceCodeType;
            if (plain != null)
            {
                if (!string.IsNullOrEmpty(plain.Data) && !onlyHash)
                    methods.Add(script.methodHash, plain.Data);
                else if (!methods.Contains(script.methodHash))
                    throw new PalSchedulerMissedCacheHitException(script.methodHash);
                else
                {
                    plain.Data = (string)methods.GetMethodScript(script.methodHash);
                    onlyMethod = true;
                    onlyHash = false;
                }
                source = new PlainTextScriptSource(plain.Data, plain.entryPoint);
            }
            else
            {
                var e = (EncryptedSourceCodeType)script.ScriptSource;
                source = new EncryptedScriptSource(e.keyId, e.encryptionKeyType, e.encryptionKeyVersion, e.signatureKeyVersion, e.Data,
                    e.DataSignature, e.Hash, e.HashSignature, e.SessionKey, e.SessionKeySignature, e.entryPoint);
            }
            return new Sample(script.scriptName, script.displayName, source, script.methodName, script.methodHash,
                Parameters(script.MethodParameters == null ? null : script.MethodParameters.Items),
                Parameters(script.SampleParameters == null ? null : script.SampleParameters.Items),
                ScriptReturnValueType.Create(script.returnValueTypeName), onlyMethod, onlyHash,
                script.hasToWaitForChromatographBeforeStart, script.hasToWaitForCdsBeforeStart);
        }

        private static IScriptParameter[] Parameters(ParameterType[] parameters)
        {
            return (parameters ?? new ParameterType[0]).Select(p =>
            {
                if (p is IntParameterType) return new ScriptParameter<int>(p.name, ((IntParameterType)p).value);
                if (p is FloatParameterType) return new ScriptParameter<float>(p.name, ((FloatParameterType)p).value);
                if (p is DoubleParameterType) return new ScriptParameter<double>(p.name, ((DoubleParameterType)p).value);
                if (p is DoubleUnitParameterType) return new ScriptParameter<double>(p.name, ((DoubleUnitParameterType)p).value, ((DoubleUnitParameterType)p).unit);
                if (p is BooleanParameterType) return new ScriptParameter<bool>(p.name, ((BooleanParameterType)p).value);
                if (p is StringParameterType) return new ScriptParameter<string>(p.name, ((StringParameterType)p).value);
                if (p is MachineObjectPathParameterType)
                {
                    var path = ((MachineObjectPathParameterType)p).value;
                    return new ScriptParameter<MachineObjectPath>(p.name, path == null ? MachineObjectPath.None : MachineObjectPath.FromPath(path.Replace("%20", " ")));
                }
                var reference = ((ReferenceParameterType)p).Reference;
                return (IScriptParameter)new ScriptParameter<MachineObjectReference>(p.name, reference == null ? null
                    : MachineObjectReference.FromObject(reference.descriptionName, reference.name, new Guid(reference.objectId)));
            }).ToArray();
        }

        private static SampleStateDataType ToWire(SampleStateInfo state)
        {
            return new SampleStateDataType
            {
                clientId = state.ClientId, sampleId = state.SampleId, state = state.State.ToString(),
                startTime = state.StartTime, endTime = state.EndTime
            };
        }

        /// <summary>The timing as the client reads it: every sample's blocks in one list, each sample referring to its own.</summary>
        private static TimingInformationDataType ToWire(ITimingInformation timing)
        {
            if (timing == null)
                return null;
            var blocks = timing.SampleTimings.SelectMany(s => s.ActionBlocks).ToList();
            return new TimingInformationDataType
            {
                AllocatedResources = timing.AllocatedResources.Select(r => new ResourceDataType { id = r.ResourceId, type = r.ResourceType.ToString(), positionCount = r.PositionCount }).ToArray(),
                SampleTimings = new SampleTimingsDataType
                {
                    ActionBlocks = blocks.Select((b, i) => ToWire(b, i)).ToArray(),
                    SampleTimingInformation = timing.SampleTimings.Select(s => new SampleTimingInformationDataType
                    {
                        sampleId = s.SampleId, startTime = s.StartTime,
                        ActionBlockRefs = s.ActionBlocks.Select(b => new ActionBlockRefDataType { id = b.Id, referenceId = blocks.IndexOf(b) }).ToArray()
                    }).ToArray()
                }
            };
        }

        private static ActionBlockTimingInformationDataType ToWire(IActionBlockTimingInformation block, int id)
        {
            return new ActionBlockTimingInformationDataType
            {
                id = id, type = block.Type.ToString(), assignedResourceType = block.AssignedResourceType.ToString(),
                assignedResourceName = block.AssignedResourceId, assignedResourceIndex = block.AssignedResourceIndex,
                startTime = block.StartTime, duration = block.Duration
            };
        }

        #endregion

        #region Testing

        public void DisableExecutor() { Run(() => testing.DisableExecutor()); }

        public void EnableExecutor() { Run(() => testing.EnableExecutor()); }

        public int GetTotalNumberOfQueuedSamples() { return testing.GetTotalNumberOfQueuedSamples(); }

        public int GetNumberOfQueuedSamples(string clientId) { return Run(() => testing.GetNumberOfQueuedSamples(clientId)); }

        public int GetTotalNumberOfRunningSamples() { return testing.GetTotalNumberOfRunningSamples(); }

        public MethodTimingInformationDataType ReadTimingInformationData(string methodName, string methodHash)
        {
            var timing = Run(() => testing.ReadTimingInformationData(methodName, methodHash));
            return timing == null ? null : new MethodTimingInformationDataType
            {
                sampleId = timing.SampleId, startTime = timing.StartTime, ActionBlocks = timing.ActionBlocks.Select(b => ToWire(b, b.Id)).ToArray()
            };
        }

        public void WriteTimingInformationData(string methodName, string methodHash, MethodTimingInformationDataType timing)
        {
            // The client sends no resource type; the block keeps the first one.
            Run(() => testing.WriteTimingInformationData(methodName, methodHash, new SampleTimingInformation(timing.sampleId, timing.startTime,
                timing.ActionBlocks.Select(b => (IActionBlockTimingInformation)new ActionBlockTimingInformation(b.id, (ActionBlockType)Enum.Parse(typeof(ActionBlockType), b.type),
                    b.assignedResourceType == null ? default(ResourceType) : (ResourceType)Enum.Parse(typeof(ResourceType), b.assignedResourceType),
                    b.assignedResourceName, b.assignedResourceIndex, b.startTime, b.duration)))));
        }

        public void DeleteTimingInformationData(string methodName, string methodHash) { Run(() => testing.DeleteTimingInformationData(methodName, methodHash)); }

        public void DeleteAllTimingInformationData() { Run(() => testing.DeleteAllTimingInformationData()); }

        public int GetNumberOfStoredTimingInfos() { return testing.GetNumberOfStoredTimingInfos(); }

        #endregion

        #region Faults

        private static void Run(Action operation)
        {
            Run(() => { operation(); return true; });
        }

        /// <summary>Hands the scheduler's errors to the client as "ExceptionName: message", which it turns back into its exception.</summary>
        private static T Run<T>(Func<T> operation)
        {
            try
            {
                return operation();
            }
            catch (PalException e)
            {
                throw new FaultException(e.GetType().Name + ": " + e.Message);
            }
            catch (ArgumentException e)
            {
                throw new FaultException(e.GetType().Name + ": " + e.Message);
            }
        }

        #endregion
    }
}
