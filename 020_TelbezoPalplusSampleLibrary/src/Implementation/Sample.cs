/*
 * Models one sample job through its lifecycle: it holds a script source and its parameters, turns
 * them into a runnable script, parses, validates and times it, and then runs it through an
 * execution strategy. State changes pass through CheckStateTransition, and subscribers hear of
 * each one. Reaching a final state closes the execution log and collects the sorted activity
 * events before listeners are notified. A method-only script can be swapped out for a hash-only
 * placeholder and restored from a MethodCache. Failures at most steps go through Refuse, which
 * logs the reason and hands the sample to the context's error reaction strategy. Abort requests
 * are shared with parsing and timing through the parser environment's RequestAbort flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Implementation.ErrorReactionStrategies;
using Telbezo.Palplus.SampleLibrary.SampleStatus;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using NLog;
using ErrorLogger = Telbezo.Palplus.SampleLibrary.ErrorLogger;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Default implementation of ISample. 
    /// </summary>
    internal class Sample : ParserValidator, ISample
    {
        #region Private variables

        /// <summary>
        /// Starts at Created, so a sample built by any constructor begins there. It is changed only
        /// through the State setter, which checks each transition.
        /// </summary>
        private SampleState state = SampleState.Created;
        private string displayName = String.Empty;
        /// <summary>
        /// Backing delegate for SampleStateChanged. NotifySampleStateChanged invokes it with the
        /// old state, the new state and a local timestamp.
        /// </summary>
        private SampleStateChangedEventHandler sampleStateChanged;
        private string assignedClientId;
        private SampleExecutionStrategy executionStrategy;
        private List<ActivityEventData> activityEvents;
        /// <summary>
        /// Set only by RequestAbort and read through IsAbortRequested. It is separate from the
        /// parser environment's RequestAbort flag that Abort sets.
        /// </summary>
        private bool abortRequested;
        /// <summary>
        /// Guards Dispose(bool) so Script and Context are disposed at most once.
        /// </summary>
        private bool disposed = false;
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.Sample");

        #endregion

        public event SampleStateChangedEventHandler SampleStateChanged
        {
            // MethodImplOptions.Synchronized locks the instance, so subscribing and unsubscribing
            // from several threads cannot lose a handler when the delegate is combined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { sampleStateChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { sampleStateChanged -= value; }
        }

        #region Constructor

        /// <summary>
        /// This is the real constructor.
        /// Sets the sample into the state Created.
        /// </summary>
        /// <param name="sampleId">The sample Id</param>
        /// <param name="displayName">The sample display name</param>
        /// <param name="scriptSource">The script source</param>
        /// <param name="methodName">The script's method name</param>
        /// <param name="methodHash">The script's method hash</param>
        /// <param name="methodParameterValues">The method parameter values</param>
        /// <param name="sampleListParameterValues">The sampl elist parameter values</param>
        /// <param name="returnValueType">The expected return value type</param>
        /// <param name="containsOnlyMethod">true if the sample file contains only the transferMethod</param>
        /// <param name="containsOnlyMethodHash">true if the sample file contains only the hash value of the transferMethod.</param>
        /// <param name="waitForChromatograph"></param>
        /// <param name="waitForCds"></param>
        public Sample(string sampleId, string displayName, IScriptSource scriptSource,
            string methodName, string methodHash, IEnumerable<IScriptParameter> methodParameterValues, IEnumerable<IScriptParameter> sampleListParameterValues,
            ScriptReturnValueType returnValueType, bool containsOnlyMethod, bool containsOnlyMethodHash, bool waitForChromatograph, bool waitForCds) : base(sampleId)
        {
            // An empty id is rejected here with ArgumentNullException, not ArgumentException,
            // because IsNullOrEmpty covers both cases.
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentNullException("sampleId");
            }
            if (scriptSource == null)
            {
                throw new ArgumentNullException("scriptSource");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }
            // Null parameter collections become empty lists, so DoScriptExpansions can enumerate
            // them without null checks.
            if (methodParameterValues == null)
            {
                methodParameterValues = new List<IScriptParameter>();
            }
            if (sampleListParameterValues == null)
            {
                sampleListParameterValues = new List<IScriptParameter>();
            }

            // Each sample gets its own ErrorLogger and SampleContext, and the context keeps a back
            // reference to this sample.
            var errorLogger = new ErrorLogger();
            Context = new SampleContext(this) {ErrorLogger = errorLogger};
            Script = new SampleScript
            {                                
                Source = scriptSource,
                ReturnValueType = returnValueType,                              
                MethodParameters = new List<IScriptParameter>(methodParameterValues),
                SampleListParameters = new List<IScriptParameter>(sampleListParameterValues),
                MethodName = methodName,
                MethodHash = methodHash
            };
            // A null display name leaves the field empty, and the DisplayName getter then falls
            // back to SampleId.
            if (displayName != null)
            {
                DisplayName = displayName;
            }
            ContainsOnlyMethod = containsOnlyMethod;
            ContainsOnlyMethodHash = containsOnlyMethodHash;
            HasToWaitForChromatographBeforeStart = waitForChromatograph;
            HasToWaitForCdsBeforeStart = waitForCds;

            // Only plain-text sources are stored as script text right away. An
            // EncryptedScriptSource is decrypted later, in Parse.
            if (Script.Source is PlainTextScriptSource)
            {
                SetScript(((PlainTextScriptSource) Script.Source).Data);
            }
            // Status starts as SampleCreated. Stop and Refuse later delegate to this status
            // object.
            ChangeState(new SampleCreated(this));
        }

        
        /// <summary>
        /// DO NOT USE THIS CONSTRUCTOR !!
        /// This constructor is obsolete.
        /// </summary>
        /// <param name="sampleId">obsolete</param>
        /// <param name="scriptFile">obsolete</param>
        [Obsolete]
        public Sample(string sampleId, FileInfo scriptFile) : base(sampleId, scriptFile)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }
            // Unlike the main constructor, this one assigns neither Script nor Status, and the
            // state stays at its field default of Created.
            var errorLogger = new ErrorLogger();
            Context = new SampleContext(this) { ErrorLogger = errorLogger };
            ContainsOnlyMethod = false;
            ContainsOnlyMethodHash = false;
            HasToWaitForChromatographBeforeStart = false;
            HasToWaitForCdsBeforeStart = false;
            DisplayName = string.Empty;
        }       
        
        
        
        /// <summary>
        /// DO NOT USE THIS CONSTRUCTOR!!
        /// This constructor is obsolete.
        /// </summary>
        /// 
        /// <param name="sampleId">obsolete</param>
        /// <param name="methodName">obsolete</param>
        /// <param name="methodVersion">obsolete</param>
        /// <param name="methodHash">obsolete</param>
        /// <param name="scriptHash">obsolete</param>
        /// <param name="sampleListParameters">obsolete</param>
        /// <param name="returnValueType">obsolete</param>
        /// <param name="containsOnlyMethod">obsolete</param>
        /// <param name="scriptFile">obsolete</param>
        [Obsolete]
        public Sample(string sampleId, string methodName, string methodVersion, string methodHash, string scriptHash,  IEnumerable<IScriptParameter> sampleListParameters, ScriptReturnValueType returnValueType, bool containsOnlyMethod, FileInfo scriptFile) : base(sampleId, scriptFile)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentException("is null or empty", "sampleId");
            }
            if (string.IsNullOrEmpty(methodName))
            {
                throw new ArgumentException("is null or empty", "methodName");
            }
            if (string.IsNullOrEmpty(methodVersion))
            {
                throw new ArgumentException("is null or empty", "methodVersion");
            }
            if (string.IsNullOrEmpty(methodHash))
            {
                throw new ArgumentException("is null or empty", "methodHash");
            }
            if (sampleListParameters == null)
            {
                throw new ArgumentNullException("sampleListParameters");
            }
            if (returnValueType == null)
            {
                throw new ArgumentNullException("returnValueType");
            }           
            // Script gets no Source here, so any later step that reads Script.Source finds it
            // unset.
            var errorLogger = new ErrorLogger();
            Context = new SampleContext(this) { ErrorLogger = errorLogger };                       
            Script = new SampleScript
            {
                ReturnValueType = returnValueType,                
                SampleListParameters = new List<IScriptParameter>(sampleListParameters),
                MethodName = methodName,
                MethodHash = methodHash
            };            
            ContainsOnlyMethod = containsOnlyMethod;
            ContainsOnlyMethodHash = false;
            HasToWaitForChromatographBeforeStart = false;
            HasToWaitForCdsBeforeStart = false;
            DisplayName = string.Empty;
            ChangeState(new SampleCreated(this));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// ToString Methode.
        /// </summary>
        public override string ToString()
        {
            // Uses the invariant culture, so the boolean flags and ids print the same way on every
            // locale.
            return String.Format(CultureInfo.InvariantCulture,  "Sample AssignedClientId={0}, SampleId={1}, containsOnlyMethod={2}, containsOnlyMethodHash={3}", AssignedClientId, SampleId, ContainsOnlyMethod, ContainsOnlyMethodHash);            
        }

        public void Dispose()
        {
            // The finalizer is suppressed because the managed resources are released in
            // Dispose(true).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The base class is disposed before the guard runs, so it sees every call. The
            // disposed flag protects only the Script and Context disposal below.
            base.Dispose(disposing);
            if (disposed)
            {
                return;
            }
            // Managed members are touched only on the explicit path. Either way, disposed is set
            // so a later call skips them.
            if (disposing)
            {
                if (Script != null)
                {
                    Script.Dispose();
                }
                if (Context != null)
                {
                    Context.Dispose();
                }
                logger.Info("Sample.{0} unused data disposed.", SampleId);
            }
            disposed = true;
        }

        #endregion

        #region ISample Members

        /// <summary>
        /// The SampleId of the Sample.
        /// </summary>
        public string SampleId
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        public string DisplayName
        {
            get 
            {
                // An empty stored name counts as unset. For example, with displayName "" and
                // SampleId "S1", the getter returns "S1".
                if (!String.IsNullOrEmpty(displayName))
                {
                    return displayName;
                }
                return SampleId;
            }
            set 
            {
                // Null is rejected here, but an empty string is allowed and makes the getter fall
                // back to SampleId.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                displayName = value 
;            }
        }

        /// <summary>
        /// Reset a sample to a clean state, as it was just before it was finished.
        /// This resets State (to Created) and Validation (anything associated with parsing and validation 
        /// is removed, e.g. ParsedScript).
        /// Apart from that, it only acts an an "exchange partner" for any information to preserve for a reset, 
        /// e.g. a SampleId.
        /// </summary>
        public void Reset()
        {
            // The explicit check gives a clear error for Running. Other states still go through
            // the State setter, and from Done or Aborted that setter throws before IsValid and
            // ParsedScript are cleared.
            if (State == SampleState.Running)
            {
                throw new Base.Exceptions.PalInvalidOperationException("Cannot reset state if running.");
            }
            // From Parsed, Refused or Deleted this is an accepted transition back to Created, and
            // from Created it does nothing. Clearing IsValid afterwards lets Parse pass its
            // IsValid == null check again.
            this.State = SampleState.Created;
            this.IsValid = null;
            this.ParsedScript = null;
        }

        public bool SuppressAnyCleanupAndReset { get; set; }

         /// <summary>
        /// Gets or sets the state of the sample (readonly, if it is a final state).        
        /// </summary>
        /// <exception cref="Telbezo.Palplus.Base.Exceptions.PalException">
        ///     Calling set: Forbidden as we are dealing with an FinalState.
        ///     Calling set: IForbidden state change requested. 
        /// </exception>
        public SampleState State
        {
            get
            {
                return state;
            }
            set
            {
                SampleState clientStateOld = state;

                // Assigning the current state does nothing: no transition check, no logging and no
                // event.
                if (state != value)
                {
                    // Throws PalOperationFailedException before the field changes, so a rejected
                    // transition leaves the state and all listeners untouched.
                    CheckStateTransition(value);
                    state = value;
                    if (HasExecutionLogger())
                    {
                        ExecutionLogger.Debug(String.Format("Sample State: {0}", state));
                    }
                    // Final-state handling runs before the event fires, so handlers can already
                    // read ExecutionLog and ActivityEvents.
                    if (SampleHelperMethods.IsFinalState(state))
                    {
                        if (Context != null && Context.ExecutionLogger != null)
                        {
                            Context.ExecutionLogger.FinalState(state);
                            // Only the Error state is reported as a skipped sample. The
                            // sequence-aborted flag is copied from the context.
                            Context.ExecutionLogger.ReportSampleSkipped(state == SampleState.Error);
                            Context.ExecutionLogger.ReportSequenceAborted(Context.SequenceAborted);
                           
                            // CloseLog ends the log for this sample. The file it returns becomes
                            // ExecutionLog.
                            ExecutionLog = Context.ExecutionLogger.CloseLog();
                        }
                        // Activity events are collected even when no execution logger exists, as
                        // long as a context is present.
                        if (Context != null)
                        {
                            RetrieveActivityEvents();
                        }
                    }
                    NotifySampleStateChanged(clientStateOld, state);
                }
            }
        }

        private void NotifySampleStateChanged(SampleState oldState, SampleState newState)
        {
            if (sampleStateChanged != null)
            {
                // Uses local time, taken only when at least one handler is subscribed.
                var timeStamp = DateTime.Now;
                sampleStateChanged(this, oldState, newState, timeStamp);
            }
        }

        private void RetrieveActivityEvents()
        {
            // Without an activity session the list is empty, not null. Before the first final
            // state, activityEvents stays null.
            activityEvents = Context.ActivitySession != null ? Context.ActivitySession.GetActivityEvents().ToList() : new List<ActivityEventData>();
            activityEvents.Sort(CompareActivityEventByTimeStamp);
        }

        private static int CompareActivityEventByTimeStamp(ActivityEventData event1, ActivityEventData event2)
        {
            // Ascending order. For example, events stamped 10:02 and 10:01 end up with the 10:01
            // event first.
            return event1.TimeStamp.CompareTo(event2.TimeStamp);
        }

        /// <summary>
        /// Returns 'true' when the sample is in final state.
        /// Otherwise returns 'false'.
        /// </summary>
        public bool IsFinished
        {
            get { return SampleHelperMethods.IsFinalState(this.State); }
        }

        /// <summary>
        /// Set only by EndExecution. It stays true after that, even if Reset is called later.
        /// </summary>
        public bool IsTerminated { get; private set; }
        
        private static bool IsExecutionLogWriteState(SampleState state)
        {
            if (state == SampleState.Aborted || state == SampleState.Done || state == SampleState.Refused || state == SampleState.Error)
            {
                return true;
            }
            return false;
        }

        public SampleStatusBase Status { get; private set; }

        internal void ChangeState(SampleStatusBase newStatus)
        {
            // Replaces the status object without touching the State field. The status classes use
            // the sample to drive the actual transitions.
            Status = newStatus;
        }

        /// <summary>
        /// Calling refuse will copy the refuse reason to InvalidReason and terminates the sample.
        /// </summary>
        public void Refuse(string reason)
        {
            // A reason is mandatory because it becomes InvalidReason and the error entry in the
            // execution log.
            if (string.IsNullOrEmpty(reason))
            {
                throw new ArgumentException("is null or empty", "reason");
            }           
            InvalidReason = reason;            
            // Entries are turned back on first, because CalculateTimingInformation disables them
            // while visiting and can call Refuse from its catch block.
            Context.ExecutionLogger.EnableLogEntries();
            Context.ExecutionLogger.Error(reason);

            // The context decides how a refused sample is handled. That strategy may already move
            // the sample into a final state.
            ErrorReactionMode errorReactionStrategy = Context.GetErrorReactionStrategy();
            errorReactionStrategy.HandleRefusedSample(this);

            // If the strategy did not finish the sample, the current status object records the
            // validation-time error.
            if (! SampleHelperMethods.IsFinalState(State))
            {
                Status.ValidationTimeError();
            }
        }

        private void CheckStateTransition(SampleState newState)
        {
            // Encodes the allowed transitions. Done and Aborted accept no change at all, Refused
            // accepts any target, and a state not listed in the switch passes unchecked.
            SampleState stateOld = state;
            switch (stateOld)
            {
                case SampleState.Created:
                    if (newState != SampleState.Queued && newState != SampleState.Parsed &&
                        newState != SampleState.Refused)
                    {
                        throw new PalOperationFailedException(
                                                 String.Format(CultureInfo.InvariantCulture, "Transition from Created to {0} invalid", newState.ToString()));
                    }
                    break;
                case SampleState.Queued:
                    if (newState != SampleState.Parsed &&
                        newState != SampleState.Refused &&
                        newState != SampleState.Aborted &&
                        newState != SampleState.Deleted)
                    {
                        throw new PalOperationFailedException(
                                                 String.Format(CultureInfo.InvariantCulture, "Transition from Queued to {0} invalid", newState.ToString()));
                    }
                    break;
                case SampleState.Parsed:
                    if (newState != SampleState.Created &&
                        newState != SampleState.Running &&
                        newState != SampleState.Aborted &&
                        newState != SampleState.Refused &&
                        newState != SampleState.Deleted)
                    {
                        throw new PalOperationFailedException(
                                                 String.Format(CultureInfo.InvariantCulture, "Transition from Parsed to {0} invalid", newState.ToString()));
                    }
                    break;
                case SampleState.Running:
                    if (newState != SampleState.Done &&
                        newState != SampleState.Error &&
                        newState != SampleState.Aborted)
                    {
                        throw new PalOperationFailedException(
                                                 String.Format(CultureInfo.InvariantCulture, "Transition from Running to {0} invalid", newState.ToString()));
                    }
                    break;
                // Done rejects every target, including Created, which is why Reset cannot reuse a
                // finished Done sample.
                case SampleState.Done:
                    throw new PalOperationFailedException(
                                             String.Format(CultureInfo.InvariantCulture, "Transition from Done to {0} invalid. Done is a final state.", newState.ToString()));
                // Deleted may still go back to Created or Queued, or on to Aborted.
                case SampleState.Deleted:
                    if (newState != SampleState.Created &&
                        newState != SampleState.Queued &&                        
                        newState != SampleState.Aborted)
                    {
                        throw new PalOperationFailedException(
                                                 String.Format(CultureInfo.InvariantCulture, "Transition from Deleted to {0} invalid. Deleted is a final state.", newState.ToString()));
                    }
                    break;
                case SampleState.Aborted:
                    throw new PalOperationFailedException(
                                             String.Format(CultureInfo.InvariantCulture, "Transition from Aborted to {0} invalid. Aborted is a final state.", newState.ToString()));

                // Leaving Refused is not restricted by this method.
                case SampleState.Refused:                    
                    break;
             }
        }

        public ISampleScript Script { get; private set; }

        public ISampleContext Context { get; set; }
        public ISampleBatch Batch { get; set; }

        /// <summary>
        /// Reflects only RequestAbort. Abort works through the parser environment instead and does
        /// not set this flag.
        /// </summary>
        public bool IsAbortRequested
        {
            get { return abortRequested; }            
        }
        
        public void RequestAbort()
        {
            // Only records the wish. Nothing is stopped and no state changes here.
            abortRequested = true;
        }

        /// <summary>
        /// This method cancels the execution of the sample if sample state is Running.
        /// </summary>
        public void Abort()
        {
            if (Context.ParserEnvironment != null)
            {
                // The parser environment flag makes Abort take effect once: later calls find it
                // set and do nothing. Parse, Validate and CalculateTimingInformation throw
                // PalAbortActivityException once the flag is set.
                if (!Context.ParserEnvironment.RequestAbort)
                {
                    Context.ParserEnvironment.RequestAbort = true;

                    // A strategy exists only while Execute or BeginExecute is in progress.
                    // Otherwise only the flag and the notifications below apply.
                    if (executionStrategy != null)
                    {
                        executionStrategy.Abort();
                    }

                    // The machine-layer abort is skipped while cleanup is running, so cleanup
                    // steps are not cancelled.
                    if (!parserEnvironment.CleaningUp && !CleanupCoordinator.IsCleaning)
                    {
                        logger.Trace("Calling AbortActivity from Sample {0}", SampleId);

                        // notify HW service provider that execution should be aborted immediately
                        Context.MachineLayerAccess.AbortActivity(MachineAccessHelper.SchedulerClientId);
                    }

                    //unblock waiting methods.
                    CdsReadyController cdsReadyController = CdsReadyController.Instance();
                    // Wakes any waits for a CDS-ready change on this sample's client, so a sample
                    // blocked on its trigger can see the abort.
                    cdsReadyController.AbortWaitForChangeOfCdsReady(Context.ClientId);
                }
            }
        }

        public void Stop()
        {
            // Delegates to the current status object, which decides what aborting means in the
            // present state.
            Status.Abort();
        }

        public void EndExecution()
        {
            // Raises the event with Terminated as the new state but leaves the State field
            // unchanged, so no transition check runs.
            IsTerminated = true;
            NotifySampleStateChanged(State, SampleState.Terminated);
        }

        /// <summary>
        /// Is the sample consists only of method or scripts which contains only method.
        /// </summary>
        public bool ContainsOnlyMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates if the sample script contains only the method hash .
        /// </summary>
        /// <returns>Returns true if script contains only the method hash.</returns>
        public bool ContainsOnlyMethodHash
        {
            get;
            set;
        }

        public bool IsCached
        {
            get;
            set;
        }

        public void RemoveMethodScript()
        {
            // Both a hash and the method-only flag are needed. Otherwise the script could not be
            // restored from the cache later.
            if (string.IsNullOrEmpty(Script.MethodHash))
            {
                throw new PalIllegalStateException(
                    "Sample has no MethodHash assigned");
            }
            if (!ContainsOnlyMethod)
            {
                throw new PalIllegalStateException(
                    "Sample must contain only method");
            }

            // remove script which only contains method
            SetScript("No Script: Cached with Method Hash");

            // For example, a sample with ContainsOnlyMethod true and a hash becomes hash-only.
            // RestoreMethodScript reverses both flags.
            ContainsOnlyMethodHash = true;
            ContainsOnlyMethod = false;
        }

        public void RestoreMethodScript(MethodCache cache)
        {
            if (cache == null)
            {
                throw new ArgumentNullException("cache");
            }
            if (String.IsNullOrEmpty(Script.MethodHash))
            {
                throw new PalIllegalStateException(
                    "Sample has no MethodHash assigned");
            }

            if (!ContainsOnlyMethodHash)
            {
                throw new PalIllegalStateException(
                    "ContainsOnlyMethodHash() must be true");
            }
            // A hash missing from the cache raises PalSchedulerMissedCacheHitException, while an
            // entry that yields no text raises PalIllegalStateException below.
            if (!cache.Contains(Script.MethodHash))
            {
                throw new PalSchedulerMissedCacheHitException(Script.MethodHash);
            }

            // The cache entry is cast with as, so an entry that is not a string counts as empty.
            var method = cache.GetMethodScript(Script.MethodHash) as string;
            if (String.IsNullOrEmpty(method))
            {
                throw new PalIllegalStateException("Sample script is null or empty.");
            }
            SetScript(method);
            ContainsOnlyMethodHash = false;
            ContainsOnlyMethod = true;
        }
        
        public string GetMethod()
        {
            // The method text is available only in the method-only state. Once DoScriptExpansions
            // wraps the script, ContainsOnlyMethod is false and this throws.
            if (!ContainsOnlyMethod)
            {
                throw new InvalidOperationException(
                    "Call Sample.GetMethod() only when ContainsOnlyMethod() == true");
            }

            if (ContainsOnlyMethodHash)
            {
                throw new InvalidOperationException(
                    "Call Sample.GetMethod() only when ContainsOnlyMethodHash() == false");
            }

            var script = GetScript();

            return script;
        }        

        /// <summary>
        /// Returns the exception that has occurred during execution.
        /// </summary>
        public PalException GetOccurredException()
        {
            return parserEnvironment.OccurredException;
        }

        public string AssignedClientId
        {
            get { return assignedClientId; }
            set { assignedClientId = value; }
        }

        public IMachineLocalService AssignedMachineLocalService { get; set; }

        public IMachineExecutionService AssignedMachineExecutionService { get; set; }

        public IMachineStatusService AssignedMachineStatusService { get; set; }

        public IMachineControlService AssignedMachineControlService { get; set; }

        public TimingInformation.Job TimingInformation
        {
            // Proxies the parser environment's timing data, so Context and its ParserEnvironment
            // must exist before this is used.
            get { return Context.ParserEnvironment.TimingInformation; }
            set { Context.ParserEnvironment.TimingInformation = value; }
        }

        public ILogger AssignedExecutionLogger
        {
            get
            {
                // Unlike the setter, the getter guards against a missing Context. The setter
                // dereferences Context directly.
                if (Context == null)
                    throw new InvalidOperationException("Execution Logger is not yet initialized");
                return Context.ExecutionLogger;
            }
            set { Context.ExecutionLogger = value; }
        }

        public MethodCache AssignedMethodCache { get; set; }

        public SampleTimingInfoEntity CalculateTimingInformation(ErrorLogger errorLogger)
        {
            if (AssignedExecutionLogger == null)
            {
                throw new InvalidOperationException("ExecutionLogger is not assigned");
            }

            // A requested abort stops the work before any parsing starts.
            if (ParserEnvironment.RequestAbort)
            {
                throw new PalAbortActivityException();
            }

            // Parsing and validation are redone unless the sample is both validated and in the
            // Parsed state. For example, IsValid true in Created still re-parses.
            if (IsValid != true || State != SampleState.Parsed)
            {
                var success = Parse(errorLogger);
                if (!success)
                {
                    // Parse and Validate have already refused the sample on failure, so a null
                    // result only tells the caller that no timing exists.
                    return null;
                }

                success = Validate(errorLogger);
                if (!success)
                {
                    return null;
                }
            }

            var stopWatch = Stopwatch.StartNew();

            var visitor = new TimingCalculationVisitor(Context, Script);
            try
            {
                // Log entries are off while the visitor simulates the script, so timing
                // calculation does not write execution entries. Success turns them back on, and on
                // a PalException Refuse does.
                ExecutionLogger.DisableLogEntries();
                visitor.Start();
                ParsedScript.Visit(visitor, null);
                visitor.End();
                ExecutionLogger.EnableLogEntries();
            }             
            catch (PalException ex)
            {
                // The error text goes into the logger, and that logger's text becomes part of the
                // refusal reason.
                errorLogger.AddErrorFromException(ex, "calculating timing information");
                Refuse(String.Format(CultureInfo.InvariantCulture, "Timing for sample {0} could not be calculated due to {1}", SampleId, errorLogger));
                return null;
            }
            stopWatch.Stop();

            logger.Info(String.Format(CultureInfo.InvariantCulture, "Sample {0} timing info calculated in {1} ms.", SampleId, stopWatch.ElapsedMilliseconds));
            // The timing comes from the visitor's accumulated result after End().
            return visitor.CalculatedTimingInformation();
        }

        public void Execute()
        {
            // Overlappable scripts use the asynchronous strategy, and others the synchronous one.
            // A strategy left over from BeginExecute is reused as it is.
            if (executionStrategy == null)
            {
                if (this.ParserEnvironment.IsOverlappable)
                {
                    executionStrategy = new SampleExecutionStrategyAsynchronous();
                }
                else
                {
                    executionStrategy = new SampleExecutionStrategySynchronous();
                }
            }
           
            executionStrategy.Run(this);

            // The parsed tree and the strategy are dropped after the run, so a later Execute picks
            // a strategy again, and Abort no longer reaches a finished run.
            ParsedScript = null;
            executionStrategy = null;

            // The Terminated notification goes out only after Run returns.
            this.EndExecution();
        }

        public void BeginExecute(AsyncCallback onActionBlockFinishedCallback)
        {
            if (executionStrategy == null)
            {
                // BeginExecute always uses the asynchronous strategy and, unlike Execute, does not
                // clear it or call EndExecution.
                executionStrategy = new SampleExecutionStrategyAsynchronous();
            }

            executionStrategy.RunAsync(this, onActionBlockFinishedCallback);
        }

        public bool HasExecutionLogger()
        {
            // Lets callers test for a logger without the exception that the ExecutionLogger getter
            // throws.
            return Context != null && Context.ExecutionLogger != null;
        }

        public ILogger ExecutionLogger
        {
            get
            {
                if (Context == null || Context.ExecutionLogger == null)
                    throw new InvalidOperationException("Execution Logger is not yet initialized");

                return Context.ExecutionLogger;
            }
        }

        public FileInfo ExecutionLog { get; set; }

        public IList<ActivityEventData> ActivityEvents
        {
            // Null until the sample first reaches a final state with a Context. After that it
            // holds the timestamp-sorted list.
            get { return activityEvents; }
        }
                
        #region ParserValidator implementation

        /// <summary>
        /// This function generates the PalScript.
        /// The runnable script is generated unless the script starts with 'program'.
        /// </summary>
        protected override string DoScriptExpansions(string script)
        {            
            string expandedScript = script;
                        
            // A hash-only sample takes its text from the assigned cache, and the flags switch back
            // to method-only so the wrapping step below can apply.
            if (ContainsOnlyMethodHash)
            {
                if (AssignedMethodCache == null)
                {
                    throw new PalIllegalStateException("No Method Cache assigned");
                }
                if (string.IsNullOrEmpty(Script.MethodHash))
                {
                    throw new PalIllegalStateException("No valid hash for cached method");
                }
                if (!AssignedMethodCache.Contains(Script.MethodHash))
                {
                    Refuse(String.Format(CultureInfo.InvariantCulture, "No cache entry for cached method {0}", Script.MethodName));
                    // A cache miss refuses the sample and returns the input unchanged instead of
                    // throwing.
                    return script;
                }
                expandedScript = AssignedMethodCache.GetMethodScript(Script.MethodHash) as String;
                if (String.IsNullOrEmpty(expandedScript))
                {
                    throw new PalIllegalStateException(string.Format("No script found for specified method hash {0})", Script.MethodHash));
                }
                
                ContainsOnlyMethodHash = false;
                ContainsOnlyMethod = true;
            }


            // When the stored script does not begin with "program", it is wrapped into a runnable
            // script using the collected arguments, the entry point and the return type.
            if (!HasProgram())
            {
                var args = new Dictionary<string, Object>();
                foreach (IScriptParameter parameter in Script.MethodParameters)
                {
                    string key = parameter.Name;
                    object value = GetValue(parameter);
                    // Dictionary.Add throws ArgumentException if two method parameters share a
                    // name.
                    args.Add(key, value);
                }
                
                foreach (IScriptParameter parameter in Script.SampleListParameters)
                {
                    string key = parameter.Name;
                    object value = GetValue(parameter);
                    // Sample-list values override method values with the same name. For example,
                    // method Volume=5 and sample-list Volume=10 produce Volume=10.
                    if (args.ContainsKey(key))
                    {
                        args[key] = value;
                    }
                    else
                    {
                        args.Add(key, value);
                    }
                }                
                expandedScript = ScriptFactory.GenerateRunnableScript(SampleId, expandedScript, Script.Source.EntryPoint, args, Script.ReturnValueType);
                // After wrapping, the script no longer holds only the method, so GetMethod and
                // RemoveMethodScript refuse to act on it.
                ContainsOnlyMethod = false;
            }
            return expandedScript;
        }

        public override bool Parse(ErrorLogger errorLogger)
        {
            if (AssignedExecutionLogger == null)
            {
                throw new InvalidOperationException("ExecutionLogger is not assigned");
            }

            // Client id and sample id are needed before parsing. The id is passed to script
            // generation and appears in logs.
            if (string.IsNullOrEmpty(AssignedClientId))
            {
                throw new InvalidOperationException("Client ID must be assigned before parsing");
            }

            if (string.IsNullOrEmpty(SampleId))
            {
                throw new InvalidOperationException("Sample Id must be assigned before parsing");
            }

            if (ParserEnvironment.RequestAbort)
            {
                throw new PalAbortActivityException();
            }

            // Parsing is skipped only when the state is Parsed and the base class reports a parse
            // tree. This is also the path Validate takes when it calls Parse again.
            if (State == SampleState.Parsed && IsParsed())
            {
                return true;
            }

            // The caller's logger is cleared, so after Parse it holds only errors from this parse.
            errorLogger.Clear();
            
            if (Script.Source is EncryptedScriptSource)
            {
                try
                {
                    EncryptedScriptSource encryptedSource = (EncryptedScriptSource) Script.Source;
                    logger.Info(String.Format(CultureInfo.InvariantCulture, "Decrypting encrypted sample: {0}",
                                              encryptedSource.Data.EncryptionInfo));
                    Stopwatch decryptSampleStopWatch = Stopwatch.StartNew();
                    // Decryption goes through the assigned machine local service, and the clear
                    // bytes are decoded as UTF-8.
                    byte[] clearScript = AssignedMachineLocalService.DecryptData(encryptedSource.Data);
                    logger.Info(String.Format(CultureInfo.InvariantCulture, "Sample decrypted in {0} ms.",
                                               decryptSampleStopWatch.ElapsedMilliseconds));
                    String scriptString = Encoding.UTF8.GetString(clearScript, 0, clearScript.Length);
                    SetScript(scriptString);
                }
                catch (Exception ex)
                {
                    // Any exception during decryption, not only PalException, refuses the sample
                    // and makes Parse return false.
                    Refuse(String.Format("Sample could not be decrypted: {0}", ex.Message));
                    return false;
                }
            }
            
            // Expansion runs on every full parse, after any decryption, so a hash-only or
            // method-only script is resolved and wrapped before parsing.
            ExpandScript();
            // The sample script parses, checks and times this same expanded text.
            Script.PlainTextScript = GetScript();

            // A sample that was already validated must go through Reset, which clears IsValid,
            // before it can be fully parsed again.
            if (IsValid != null)
            {
                throw new PalOperationFailedException(
                        "IsValid != null: The state of this sample is not proper!");
            }
            var stopWatch = Stopwatch.StartNew();            
            // Only the base parse is timed. Decryption and expansion are not included in the
            // logged milliseconds.
            var result = base.Parse(errorLogger);
            stopWatch.Stop();
            if (result)
            {
                ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample parsed successfully in {0}ms", 
                    stopWatch.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Sample.Parse", "Sample.Id=" + SampleId, stopWatch.Elapsed);
            }
            else
            {
                // The refusal reason embeds the error logger's text, so the collected parse errors
                // reach InvalidReason.
                Refuse(String.Format(CultureInfo.InvariantCulture, "Sample {0} could not be parsed due to {1}", SampleId, errorLogger));
            }
            return result;
        }
        
        private bool HasProgram()
        {
            // A prefix test on the stored script text, so leading whitespace before "program"
            // makes it count as not a program.
            return GetScript().StartsWith("program");
        }

        private object GetValue(IScriptParameter parameter)
        {
            var value = parameter.Value;
            // Values with a unit are wrapped in a Quantity, which requires Value to be a boxed
            // double. Any other type makes this cast throw InvalidCastException.
            if (parameter.HasUnit)
            {
                value = new Quantity((double) parameter.Value, parameter.Unit);
            }
            else if (parameter.Value is MachineObjectReference)
            {
                try
                {
                    var mobR = value as MachineObjectReference;
                    IEnumerable<string> machineObjectPath = Context.MachineLayerAccess.GetMachineObjectPath(mobR);

                    var machineObjectDescription = Context.MachineLayerAccess.GetMachineObjectDescription(mobR.DescriptionName);
                    // Tools keep only the last path segment. For example, a path [A, B] becomes
                    // [B].
                    if (machineObjectDescription.HasCapability("ITool"))
                    {
                        //Special handling for tools, we omit the injection port parent
                        machineObjectPath = new List<string> { machineObjectPath.Last() };
                    }
                    var machineObjectPathConstant = Telbezo.Palplus.Base.MachineObjectPath.FromPath(machineObjectPath);

                    value = machineObjectPathConstant;
                }

                catch (PalException ex)
                {
                    // On a PalException the sample is refused, and the original reference is still
                    // returned as the argument value.
                    Refuse(string.Format(CultureInfo.InvariantCulture, "Invalid script parameter '{0}': {1}", parameter.Name, ex.Message));
                }
            }
            return value;
        }

        public override bool Validate(ErrorLogger errorLogger)
        {
            if (AssignedExecutionLogger == null)
            {
                throw new InvalidOperationException("ExecutionLogger is not assigned");
            }

            if (ParserEnvironment.RequestAbort)
            {
                throw new PalAbortActivityException();
            }

            // A sample that is already valid returns at once, without parsing or logging again.
            if (IsValid == true)
            {
                return true;
            }            
            // Validation always works on a parsed script, so Parse runs first and may refuse the
            // sample itself.
            if (!Parse(errorLogger))
            {                
                return false;
            }
            var stopwatch = Stopwatch.StartNew();
            var result = base.Validate(errorLogger);
            stopwatch.Stop();
            if (result)
            {
                ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Sample validated successfully in {0}ms", stopwatch.ElapsedMilliseconds));
                PerformanceLogger.LogTimeSpan("Sample.Validate", "Sample.Id=" + SampleId, stopwatch.Elapsed);
            }
            else
            {
                // Like Parse, a failed validation refuses the sample and puts the logger's errors
                // into the reason.
                Refuse(String.Format(CultureInfo.InvariantCulture, "Sample {0} is invalid due to {1}", SampleId, errorLogger));
            }
            return result;
        }

        #endregion

        #region ITriggerable Members

        public bool HasToWaitForChromatographBeforeStart { get; set; }
        public bool HasToWaitForCdsBeforeStart { get; set; }
        
        public bool HasTrigger()
        {
            // A chromatograph wait with no role name disables triggering entirely, even if a CDS
            // wait is also set.
            if (String.IsNullOrEmpty(Context.ClientRoleName) && HasToWaitForChromatographBeforeStart)
            {
                return false;
            }
            // With no wait flag set there is nothing to wait for. IsTriggered then reports the
            // sample as ready.
            if (!HasToWaitForChromatographBeforeStart && !HasToWaitForCdsBeforeStart)
            {
                return false;
            }
            return true;
        }

        public bool IsTriggered()
        {
            // A sample without a trigger is always ready to start.
            if (!HasTrigger())
            {
                logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): Has no trigger,  returns true", assignedClientId, SampleId);
                return true;
            }
            bool result = true;
            bool IsCSReady;
            if (HasToWaitForChromatographBeforeStart)
            {
                // An unknown chromatograph role refuses the sample and reports not ready, instead
                // of waiting forever.
                if (!ParserEnvironment.CSObjectCoordinator.IsAccordingObjectAvailable(Context.ClientRoleName))
                {
                    Refuse(string.Format(CultureInfo.InvariantCulture, "Chromatograph Object named '{0}' is unknown. Maybe you set the wrong role.", Context.ClientRoleName));
                    return false;
                }
                try
                {
                    IsCSReady = ParserEnvironment.CSObjectCoordinator.IsCSReady(Context.ClientRoleName);
                    result &= IsCSReady;
                    logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): IsCSReady() returns {2}", assignedClientId, SampleId, IsCSReady);
                }
                catch( PalOperationFailedException e )
                {
                    logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): Exception in IsCSReady() returns true", assignedClientId, SampleId);
                    logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): Exception: {2}", assignedClientId, SampleId, e.Message);
                    // A PalOperationFailedException from the readiness query counts as ready and
                    // returns at once, so any CDS check is skipped.
                    return true;
                }
            }
            if (HasToWaitForCdsBeforeStart)
            {
                var cdsReadyController = CdsReadyController.Instance();
                var cdsReady = cdsReadyController.IsCdsReady(AssignedClientId);
                // The conditions are combined with AND. For example, chromatograph ready true and
                // CDS ready false give false.
                result &= cdsReady;
                logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): IsCdsReady() returns {2}", assignedClientId, SampleId, cdsReady);
            }            
            logger.Info("IsTriggered(Client ID {0}, Sample ID {1}): returns {2}", assignedClientId, SampleId, result);
            return result;
        }

        #endregion

        #endregion
    }
}
