/*
 * Contracts for running activities directly on the robot: the direct service opens execution
 * sessions, a session creates activities by name or type, validates and executes them singly or as
 * a batch, and each execution yields an IActivityResult with output parameter values, a return
 * value and any runtime error. Sessions also allocate vial references on trays. Sessions are
 * IDisposable, so callers dispose them when done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Exceptions;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    /// <summary>
    /// Bit flags combined with |; Default is 14 = 2 | 4 | 8, so it sets all three named behaviors,
    /// and Default &amp; LateResolveVolatileSource is nonzero.
    /// </summary>
    [Flags]
    public enum AllocateVialBehavoir
    {
        None = 0,
        AllowNoneVolatileResources = 2,
        LateResolveVolatileSource = 4,
        ReuseVialsByItsOriginLocation = 8,
        Default = 14,
    }

    /// <summary>
    /// Equals(IActivity) is a separate overload from object.Equals; calls whose argument has static
    /// type IActivity bind to this one.
    /// </summary>
    public interface IActivity : IDriverObject
    {
        IActivityResult Result { get; }

        bool Equals(IActivity other);

        IActivityDefinition Definition { get; }
    }

    /// <summary>
    /// Enumerating a batch with foreach yields its IActivity items.
    /// </summary>
    public interface IActivityBatch : IEnumerable<IActivity>, IEnumerable
    {
        string Name { get; }

        bool IsCompelete { get; }

        IEnumerable<IActivityResult> Results { get; }

        bool Contains(IActivity activity);
    }

    public interface IActivityResult
    {
        string ActivityName { get; }

        IActivity Activity { get; }

        bool HasRuntimeError { get; }

        DriverActivityRuntimeError RuntimeError { get; }

        IEnumerable<string> ParameterNames { get; }

        bool HasOutput { get; }

        object ReturnValue { get; }

        object GetValue(string parameterName);
        /// <summary>
        /// T must implement both IComparable&lt;T&gt; and IEquatable&lt;T&gt;, so int, double or
        /// string satisfy it; a type lacking either must use the object-returning overload.
        /// </summary>
        T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>;

        IParameterDefinitionContainer Definition { get; }

        string GetExecutionLog();
    }

    public interface IActivityValidationMessage : IValidationMessage
    {
        string ParameterName { get; }

        IActivity Activity { get; }
    }

    public interface IDirectExecutionSession : IDisposable
    {
        object this[string name] { get; set; }

        IEnumerable<string> SessionObjectNames { get; }

        IActivity CreateActivity(string name);
        /// <summary>
        /// The new() constraint means TActivity must be a concrete type implementing IActivity with
        /// a public parameterless constructor.
        /// </summary>
        TActivity CreateActivity<TActivity>() where TActivity : IActivity, new();
        bool Validate(IActivity activity, out IEnumerable<IActivityValidationMessage> validationMessages);
        bool Validate(IActivityBatch activity, out IEnumerable<IActivityValidationMessage> validationMessages);

        bool ThrowRuntimeErrorOnExecuteActivity { get; set; }

        bool ExecuteWaitActivitiesLocallyOnClient { get; set; }

        IActivityResult Execute(IActivity activity);
        IEnumerable<IActivityResult> Execute(IActivityBatch activityBatch);
        IVialReference AllocateVial(ISamplePosition position);
        IVialReference AllocateVial(IModuleReference trayReference, int index);
        /// <summary>
        /// Takes AllocateVialBehavoir flags; passing Default sets all three behavior bits at once.
        /// </summary>
        IVialReference AllocateVial(IModuleReference trayReference, int index, AllocateVialBehavoir allocateBehavoir);
        IVialReference GetVial(IModuleReference trayReference, int index);
        void RequestAbort();

        [Obsolete("Use RequestAbort() [no waitAndReset attribute] instead. To Reset the Robot use DirectService.Reset()")]
        void RequestAbort(bool waitAndReset);

        void SendStatusMessageByKey(string key, params object[] arguments);
        void SendStatusMessageByText(string messageText, params object[] arguments);

        string Name { get; }

        PalPlusResourceType ResourceType { get; }
    }

    public interface IPalPlusDirectService
    {
        event EventHandler<StatusMessageEventArgs> StatusMessageUpdated;

        string StatusMessage { get; }

        PalPlusDriverState DriverStatus { get; }

        event EventHandler<DriverStatusEventArgs> DriverStatusChanged;
        event EventHandler<NotificationEventArgs> NotificationReceived;

        void EnableNotification(IModuleReference injectSignalOrGC, PalPlusNotificationEvent eventType);
        IDirectExecutionSession CreateExecutionSession(string sessionName, PalPlusResourceType resourceType, bool throwErrorOnExecuteActivity);
        IDirectExecutionSession CreateExecutionSession(string sessionName);
        IEnumerable<IActivityDefinition> GetActivityDefinitions();
        IActivityDefinition GetActivityDefinition(string activitaName);
        void ApplyActivityDefinitionDefaults(IActivity activity);
        void RequestActivityExecutionAbortForAllOpenSessions();
        bool Reset();

        [Obsolete("use Reset() instead")]
        bool SendReset();

        /// <summary>
        /// Takes PalPlusResourceLockType flags, so several resources can be requested together,
        /// e.g. LeftHead | RightHead = 3.
        /// </summary>
        bool Lock(PalPlusResourceLockType lockType);
        bool Unlock();
        bool CanLock(PalPlusResourceLockType lockType);

        bool IsLocked { get; }

        bool EnableAutomaticAcquireLockOfTimedOutActivityInDebugSession { get; set; }
    }

    public interface IPalPlusOfflineDirectService : IPalPlusDirectService
    {
        /// <summary>
        /// Nullable, so callers may assign null as well as a TimeSpan.
        /// </summary>
        TimeSpan? ActivityExecutionSimulationDelayTime { get; set; }
    }
}
