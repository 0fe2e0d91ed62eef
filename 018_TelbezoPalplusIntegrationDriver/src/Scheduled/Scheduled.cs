/*
 * Contracts for running methods through the scheduler: method scripts are added or loaded,
 * described by IMethodDefinition and validated. Samples are then queued with parameter collections
 * and started as a run. Jobs from the run are followed through IPalPlusJobInfo, an
 * IPalPlusJobObserver or the JobUpdated event. The obsolete ParameterCollection overload of
 * SetConfiguration sits beside the SchedulerConfiguration one. The service also exposes driver
 * status, locking and signal waiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Telbezo.Palplus.Integration.Driver.Scheduled
{
    public static class ConfigurationParameters
    {
        /// <summary>
        /// Each key's text equals its constant name, e.g. BufferTime is "BufferTime".
        /// </summary>
        public const string AutomaticResetOnAbort = "AutomaticResetOnAbort";
        public const string AutomaticResetOnError = "AutomaticResetOnError";
        public const string BufferTime = "BufferTime";
        public const string ErrorReactionMode = "ErrorReactionMode";
        public const string ResetRobotWhenGoingIdle = "ResetRobotWhenGoingIdle";
        public const string DisableTerminalStopDuringRun = "DisableTerminalStopDuringRun";
    }

    /// <summary>
    /// Every string here equals the name of an ErrorReactionMode member, so
    /// Enum.Parse(typeof(ErrorReactionMode), "OnErrorContinue") yields OnErrorContinue, value 1.
    /// </summary>
    [Obsolete("Use Telbezo.Palplus.Integration.Driver.Scheduled.ErrorReactionMode instead!")]
    public static class ConfigurationValues
    {
        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnErrorAbortAllSamples = "OnErrorAbortAllSamples";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnErrorContinue = "OnErrorContinue";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnErrorDoFakeInjectionAndContinue = "OnErrorDoFakeInjectionAndContinue";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnMissingVialContinue = "OnMissingVialContinue";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnMissingVialContinueAndSkipBarcodeError = "OnMissingVialContinueAndSkipBarcodeError";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnMissingVialDoFakeInjectionAndContinue = "OnMissingVialDoFakeInjectionAndContinue";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionSkipBarcodeError = "SkipBarcodeError";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnBarcodeErrorAbortSampleAndContinueSequence = "OnBarcodeErrorAbortSampleAndContinueSequence";

        [Obsolete("Use SchedulerConfiguration.ErrorReactionMode instead!")]
        public const string ErrorReactionOnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence = "OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence";
    }

    /// <summary>
    /// Declaration order differs from value order: OnMissingVialContinueAndSkipBarcodeError is 5
    /// but precedes OnMissingVialDoFakeInjectionAndContinue at 4, so casts and comparisons must go
    /// by value. OnErrorAbortAllSamples is 0, the default.
    /// </summary>
    public enum ErrorReactionMode
    {
        OnErrorAbortAllSamples = 0,
        OnErrorContinue = 1,
        OnErrorDoFakeInjectionAndContinue = 2,
        OnMissingVialContinue = 3,
        OnMissingVialContinueAndSkipBarcodeError = 5,
        OnMissingVialDoFakeInjectionAndContinue = 4,
        SkipBarcodeError = 6,
        OnBarcodeErrorAbortSampleAndContinueSequence = 7,
        OnBarcodeAndMissingVialErrorAbortSampleAndContinueSequence = 8,
    }

    /// <summary>
    /// Read-only description of a method script; parameter lookups are split into sample and method
    /// parameters, and each kind is also available as a full sequence.
    /// </summary>
    public interface IMethodDefinition
    {
        string CycleName { get; }

        string EntryPoint { get; }

        string ReturnType { get; }

        bool HasReturnValue { get; }

        string Description { get; }

        string ScriptVersion { get; }

        IParameterDefinition GetSampleParameter(string name);
        IParameterDefinition GetMethodParameter(string name);
        IMethodCategoryGroup GetMethodGroup(string name);
        ParameterCollection GetDefaultConfiguration();

        /// <summary>
        /// Metadata and GetDefaultConfiguration both use ParameterCollection, the same type the
        /// scheduler takes for sample and method parameters.
        /// </summary>
        ParameterCollection Metadata { get; }

        IEnumerable<IParameterDefinition> MethodParameters { get; }

        IEnumerable<IParameterDefinition> SampleParameters { get; }

        IEnumerable<IMethodCategoryGroup> MethodParameterCategoryGroups { get; }
    }

    /// <summary>
    /// ErrorMessage, ProcessingError, ValidationError and RuntimeError are four separate strings,
    /// and HasError is its own property beside them.
    /// </summary>
    public interface IPalPlusJobInfo
    {
        string JobId { get; }

        PalPlusSampleState JobState { get; }

        PalPlusSampleResult JobResult { get; }

        bool SkippedSample { get; }

        bool SequenceAborted { get; }

        bool SequenceTerminated { get; }

        ISamplePosition SampleLocation { get; }

        /// <summary>
        /// Returns object, so callers cast to the type they expect.
        /// </summary>
        object RetrieveResult();
        string GetExecutionLog();

        string ErrorMessage { get; }

        string ProcessingError { get; }

        string ValidationError { get; }

        string RuntimeError { get; }

        bool HasCompleted { get; }

        bool HasError { get; }
    }

    /// <summary>
    /// Enumerating the observer with foreach yields strings, while Jobs gives IPalPlusJobInfo
    /// objects; Wait takes no timeout argument.
    /// </summary>
    public interface IPalPlusJobObserver : IEnumerable<string>, IEnumerable
    {
        IEnumerable<IPalPlusJobInfo> Jobs { get; }

        IEnumerable<string> JobIDs { get; }

        bool HasCompleted { get; }

        event EventHandler<JobEventArgs> JobUpdated;

        void Wait();
    }

    public interface IPalPlusSchedulerService
    {
        SchedulerConfiguration GetConfiguration();

        /// <summary>
        /// The compiler warns on calls to this overload; the SchedulerConfiguration overload takes
        /// its place.
        /// </summary>
        [Obsolete("Use the SchedulerConfiguration instead of the ParameterCollection")]
        void SetConfiguration(ParameterCollection configuration);

        void SetConfiguration(SchedulerConfiguration schedulerConfiguration);
        /// <summary>
        /// Two forms: one takes the method name explicitly and returns nothing, the other takes
        /// only the script and returns a string.
        /// </summary>
        void AddMethodScript(string methodName, string script);
        string AddMethodScript(string methodScript);
        void RemoveMethodScript(string methodName);
        bool IsBuiltInMethodScript(string methodName);
        bool HasMethod(string methodName);
        void SaveMethod(string methodName, Stream xmlStream);
        string LoadMethod(Stream xmlStream);
        string LoadMethod(Stream xmlStream, IPalPlusConfigurationService targetConfiguration);
        IEnumerable<string> GetMethodNames();
        void SetMethodParameters(string methodName, ParameterCollection methodParameters);
        ParameterCollection GetMethodParameters(string methodName);
        IMethodDefinition GetMethodDefinition(string methodName);
        IMethodDefinition GetMethodDefinition(string methodName, string script);
        IEnumerable<IValidationMessage> ValidateMethod(string methodName);
        IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName, ParameterCollection validationParameters);
        string QueueForRun(string methodName, string displayName, ParameterCollection sampleParameters);
        string QueueForRun(string methodName, ParameterCollection sampleParameters);
        /// <summary>
        /// StartRun returns plain strings, while StartRunWithObserver returns an
        /// IPalPlusJobObserver, which also enumerates as strings and raises JobUpdated.
        /// </summary>
        IEnumerable<string> StartRun();
        IPalPlusJobObserver StartRunWithObserver();
        void AbortRun();
        void AbortRun(bool clearLocallyQueuedForRunSamples);
        void StopRun();
        void StopRun(bool clearLocallyQueuedForRunSamples);

        PalPlusDriverState DriverStatus { get; }

        event EventHandler<DriverStatusEventArgs> DriverStatusChanged;

        string GetStatusMessage();

        event EventHandler<StatusMessageEventArgs> StatusMessageUpdated;

        IPalPlusJobInfo GetJobInfo(string jobId);

        event EventHandler<JobEventArgs> JobUpdated;
        event EventHandler<JobSequenceEventArgs> JobSequenceUpdated;

        SchedulerSequenceStatus GetJobSequenceStatus();

        event EventHandler<NotificationEventArgs> NotificationReceived;

        /// <summary>
        /// Takes PalPlusLockType, a plain enum of None, Maintenance and Operation, not the flags
        /// enum the direct service's Lock uses, so values cannot be combined.
        /// </summary>
        bool Lock(PalPlusLockType lockType);
        bool Unlock();
        bool CanLock(PalPlusLockType lockType);

        bool IsLocked { get; }

        void SetSignal(IModuleReference inputSignal, bool state);
        /// <summary>
        /// One overload takes a TimeSpan timeout; the other takes none.
        /// </summary>
        void WaitForSignal(IModuleReference signal, TimeSpan timeout);
        void WaitForSignal(IModuleReference signal);
    }

    /// <summary>
    /// Unknown is 0 here and in PalPlusSampleState, so an unset value reads as Unknown.
    /// </summary>
    public enum PalPlusSampleResult
    {
        Unknown = 0,
        Success = 1,
        Failed = 2,
        FakeInjected = 3,
    }

    public enum PalPlusSampleState
    {
        Unknown = 0,
        Created = 1,
        Queued = 2,
        Running = 3,
        Done = 4,
        Refused = 5,
        Aborted = 6,
    }
}
