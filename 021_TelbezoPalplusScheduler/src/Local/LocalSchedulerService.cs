namespace Telbezo.Palplus.Scheduler.Local
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.SampleLibrary;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    using Telbezo.Palplus.Scheduler.Implementation;
    using NLog;

    /// <summary>
    /// Class for local services.
    /// </summary>
    internal class LocalSchedulerService : ISchedulerAdministrationService, ISampleCreationService, ISampleExecutionService, ISchedulerTestingService, Telbezo.Palplus.PalPlusApi.IService        
    {
        /// <summary>
        /// The logger instance to be used in this class
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.LocalSchedulerService");

        /// <summary>
        /// Reference to the controller object
        /// </summary>
        private readonly SchedulerController schedulerController;

        /// <summary>
        /// The client ID to be used for local services (as opposed to remote services)
        /// </summary>
        private readonly Guid clientIdForLocalServices = Guid.NewGuid();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSchedulerService"/> class.
        /// </summary>
        /// <param name="schedulerController">The scheduler controller.</param>
        public LocalSchedulerService(SchedulerController schedulerController)
        {
            // Every public member dereferences the controller, so it is rejected here rather than
            // failing on the first call.
            if (schedulerController == null)
            {
                throw new ArgumentNullException("schedulerController");
            }

            this.schedulerController = schedulerController;
            // The service subscribes to the controller's events and re-raises them as its own. The
            // controller holds these handlers for as long as it lives, and nothing shown
            // unsubscribes them, so this service stays reachable through the controller.
            this.schedulerController.SampleStateChanged += this.OnSampleStateChanged;
            this.schedulerController.SequenceAborted += this.OnSequenceAborted;
            this.schedulerController.ScheduleUpdated += this.OnScheduleUpdated;
            this.schedulerController.ScheduleExecutionEvent += this.OnScheduleExecutionEvent;
            this.schedulerController.StoppedAtNextActivity += this.OnStoppedAtNextActivity;
        }

        /// <summary>
        /// Gets Scheduler Settings
        /// </summary>
        /// <returns>Scheduler Settings</returns>
        public ISchedulerSettings ReadSchedulerSettings()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.ReadSchedulerSettings();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ReadSchedulerSettings");
            }
        }

        /// <summary>
        /// Writes the scheduler settings.
        /// </summary>
        /// <param name="clientId">ClientId of the client that wants to execute settings</param>
        /// <param name="newSettings">New Scheduler Settings</param>
        /// <returns>Actual Scheduler Settings</returns>
        /// <exception cref="PalAccessDeniedException">
        /// Thrown if settings can not be changed
        /// </exception>
        public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
        {
            this.CheckPreconditions(clientId);

            if (newSettings == null)
            {
                throw new ArgumentNullException("newSettings");
            }

            // The settings object is formatted with its own ToString, so the log entry shows
            // whatever that type renders.
            LogMethodCall(
                "WriteSchedulerSettings",
                string.Format(
                    CultureInfo.InvariantCulture, "clientId={0}, new Settings are: {1}", clientId, newSettings));

            try
            {
                return this.schedulerController.WriteSchedulerSettings(clientId, newSettings);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "WriteSchedulerSettings");
            }
        }

        /// <summary>
        /// Writes the scheduler settings.
        /// </summary>
        /// <param name="newSettings">New Scheduler Settings</param>
        /// <returns>Actual Scheduler Settings</returns>
        public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
        {
            // Overloads without a client id always throw, because the local service needs an
            // explicit client id to attribute the call. Use the overload that takes the id.
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Gets the System configuration information as string
        /// </summary>
        /// <returns>the Role information</returns>
        public string GetSystemConfigurationInformation()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetSystemConfigurationInformation();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetSystemConfigurationInformation");
            }
        }

        /// <summary>
        /// Sets the scheduler access mode
        /// </summary>
        public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
        {
            this.CheckPreconditions(clientId);

            LogMethodCall("SetAccessMode", string.Format(CultureInfo.InvariantCulture, "clientId={0}, newMode={1}", clientId, newMode));
            try
            {
                this.schedulerController.SetAccessMode(clientId, newMode);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "SetAccessMode");
            }
        }

        /// <summary>
        /// Sets the scheduler access mode
        /// </summary>
        public void SetAccessMode(SchedulerAccessMode newMode)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Gets the scheduler access mode
        /// </summary>
        /// <returns>the access mode</returns>
        public SchedulerAccessMode GetAccessMode()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetAccessMode();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetAccessMode");
            }
        }

        /// <summary>
        /// Checks if lock (Mutex) can be acquired (only apply to PAL+ CS)
        /// </summary>
        /// <returns>True if the lock can be acquired, else false</returns>
        public bool CanLock(string clientId)
        {
            this.CheckPreconditions(clientId);

            try
            {
                // The result is logged after the controller returns, so a failed CanLock produces
                // only the error log from HandleInternalError and no call entry.
                var result = this.schedulerController.CanLock(clientId);
                LogMethodCall("CanLock", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId), result.ToString());
                return result;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "CanLock");
            }
        }

        /// <summary>
        /// Checks if lock (Mutex) can be acquired (only apply to PAL+ CS)
        /// </summary>
        /// <returns>True if the lock can be acquired, else false</returns>
        public bool CanLock()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Tries to acquire a lock.
        /// </summary>
        /// <returns>True if lock could be acquired, else false</returns>
        public bool Lock(string clientId, string cdsDescription)
        {
            this.CheckPreconditions(clientId);
            // Only null is rejected; an empty description passes this check but then makes the
            // logging helper throw ArgumentNullException for "arguments". That cannot happen here,
            // because the formatted text always contains "clientId=".
            if (cdsDescription == null)
            {
                throw new ArgumentNullException("cdsDescription");
            }

            try
            {
                var result = this.schedulerController.Lock(clientId, cdsDescription);
                LogMethodCall("Lock", string.Format(CultureInfo.InvariantCulture, "clientId={0}, cdsDescription={1}", clientId, cdsDescription), result.ToString());
                return result;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "Lock");
            }
        }

        /// <summary>
        /// Tries to acquire a lock.
        /// </summary>
        /// <returns>True if lock could be acquired, else false</returns>
        public bool Lock(string cdsDescription)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Unlocks the scheduler.
        /// </summary>
        public void Unlock(string clientId)
        {
            this.CheckPreconditions(clientId);

            LogMethodCall("Unlock", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));

            try
            {
                this.schedulerController.Unlock(clientId);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "Unlock");
            }
        }

        /// <summary>
        /// Unlocks the scheduler.
        /// </summary>
        public void Unlock()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Gets client description of all clients who are currently connected.
        /// </summary>
        /// <returns>List of strings; each string represents one CDS.</returns>
        public IEnumerable<string> GetConnectedCds()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetConnectedCds();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetConnectedCds");
            }
        }

        /// <summary>
        /// Gets the current client ID
        /// </summary>
        public string ClientId
        {
            // The id comes from a Guid created once per instance, so it stays stable for this
            // service's lifetime and differs between instances.
            get { return this.clientIdForLocalServices.ToString(); }
        }

        /// <summary>
        /// Creates a PAL+ CS-specific <see cref="ISample"/> implementation.
        /// </summary>
        /// <param name="builder">A <see cref="IJobBuilder"/> that will configure the <see cref="ISample"/> to create.</param>
        /// <param name="jobId">Id of the sample. Must be unique throughout all samples.</param>
        /// <param name="displayName">A short name to be displayed for the sample.</param>
        /// <returns>A new instance of type <see cref="ISample"/>.</returns>
        public ISample CreateSample(IJobBuilder builder, string jobId, string displayName)
        {
            // No preconditions are checked and the builder is not null-checked, so this works even
            // while the service is stopped.
            return builder.Create(jobId, displayName);
        }

        /// <summary>
        /// Creates a <see cref="IProcedure"/> implementation from a script.
        /// This method is meant for internal tests only and does not support the full script grammar.
        /// </summary>
        /// <param name="procedureEntryPoint">Function name of the entry point of this procedure.</param>
        /// <param name="procedureScript">The procedure script.</param>
        /// <returns>A new instance implementing <see cref="IProcedure"/></returns>
        public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
        {
            this.CheckPreconditions();

            CheckStringPrecondition(procedureEntryPoint, "procedureEntryPoint");
            CheckStringPrecondition(procedureScript, "procedureScript");

            // No try block surrounds this call, so exceptions from the script factory reach the
            // caller unwrapped and unlogged.
            return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
        }

        /// <summary>
        /// Creates a <see cref="IProcedure"/> implementation from a set of subprocedures.
        /// </summary>
        /// <param name="enclosingProcedureName">The name of the enclosing procedure</param>
        /// <param name="enclosingProcedureParameters">The called procedure signature</param>
        /// <param name="subProceduresParameterValues">The parameter values of the subprocedures.</param>
        /// <param name="returnValueTypes">The return values.</param>
        /// <param name="subProcedures">The actual list of subprocedures.</param>
        /// <returns>A new instance implementing <see cref="IProcedure"/></returns>
        public IProcedure CreateProcedureFromSubprocedures(
            string enclosingProcedureName,
            IEnumerable<IParameterDescription> enclosingProcedureParameters,
            IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
            IEnumerable<ScriptReturnValueType> returnValueTypes,
            IEnumerable<IProcedure> subProcedures)
        {
            this.CheckPreconditions();
            CheckStringPrecondition(enclosingProcedureName, "enclosingProcedureName");

            if (enclosingProcedureParameters == null)
            {
                throw new ArgumentNullException("enclosingProcedureParameters");
            }

            if (subProceduresParameterValues == null)
            {
                throw new ArgumentNullException("subProceduresParameterValues");
            }

            if (returnValueTypes == null)
            {
                throw new ArgumentNullException("returnValueTypes");
            }

            if (subProcedures == null)
            {
                throw new ArgumentNullException("subProcedures");
            }

            // Only null collections are rejected; empty collections and mismatched lengths between
            // the value list and the subprocedure list are passed on as they are.
            return ScriptFactory.CreateProcedureFromSubprocedures(enclosingProcedureName, enclosingProcedureParameters, subProceduresParameterValues, returnValueTypes, subProcedures);
        }

        /// <summary>
        /// Creates a <see cref="IMethod"/> implementation from a script.
        /// This method is meant for internal tests only and does not support the full script grammar.
        /// </summary>
        /// <param name="methodEntryPoint">Function name of the entry point of this method.</param>
        /// <param name="methodScript">The method script.</param>
        /// <returns>A new instance implementing <see cref="IMethod"/></returns>
        public IMethod CreateMethod(string methodEntryPoint, string methodScript)
        {
            this.CheckPreconditions();

            CheckStringPrecondition(methodEntryPoint, "methodEntryPoint");
            CheckStringPrecondition(methodScript, "methodScript");

            return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
        }

        /// <summary>
        /// Creates a <see cref="IMethod"/> implementation from a method,
        /// setting it parameters with the given procedure.
        /// </summary>
        /// <param name="methodEntryPoint">The method entry point.</param>
        /// <param name="sampleListParameters">The method signature</param>
        /// <param name="methodParameterValues">The method parameter values.</param>
        /// <param name="returnValueType">The return value type.</param>
        /// <param name="procedure">The procedure referenced by this method.</param>
        /// <returns>A new instance implementing <see cref="IMethod"/></returns>
        public IMethod CreateMethod(
            string methodEntryPoint,
            IEnumerable<IParameterDescription> sampleListParameters,
            IDictionary<string, object> methodParameterValues,
            ScriptReturnValueType returnValueType,
            IProcedure procedure)
        {
            this.CheckPreconditions();

            // The second call repeats the same check; the service state is tested twice. Neither
            // call validates the procedure or the parameter values, which are passed on even when
            // null.
            this.CheckPreconditions();
            CheckStringPrecondition(methodEntryPoint, "methodEntryPoint");

            return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
        }

        /// <summary>
        /// Validates the correct syntax of the sample
        /// </summary>
        /// <param name="clientId">Id of the client that wants to validate</param>
        /// <param name="sampleToValidate">Sample to be validated</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if sample execution is possible</returns>
        public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            this.CheckPreconditions(clientId);

            if (sampleToValidate == null)
            {
                throw new ArgumentNullException("sampleToValidate");
            }

            try
            {
                // The out parameter is assigned by the controller call; if that call throws, the
                // exception propagates and the out value is never observed.
                return this.schedulerController.ValidateSample(clientId, sampleToValidate, out errorLogger);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ValidateSample");
            }
        }

        /// <summary>
        /// Validates the correct syntax of the sample
        /// </summary>
        /// <param name="sampleToValidate">Sample to be validated</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if sample execution is possible</returns>
        public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Validates that the contained method is part of the script.
        /// </summary>
        /// <param name="clientId">Id of the client that wants to validate</param>
        /// <param name="methodToValidate">The method to validate.</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if method execution is possible</returns>
        public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            this.CheckPreconditions(clientId);

            if (methodToValidate == null)
            {
                throw new ArgumentNullException("methodToValidate");
            }

            try
            {
                return this.schedulerController.ValidateMethod(clientId, methodToValidate, out errorLogger);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ValidateMethod");
            }
        }

        /// <summary>
        /// Validates that the contained method is part of the script.
        /// </summary>
        /// <param name="methodToValidate">The method to validate.</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if method execution is possible</returns>
        public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Validates a procedure
        /// </summary>
        /// <param name="clientId">Id of the client that wants to validate</param>
        /// <param name="procedureToValidate">The procedure to validate.</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if procedure execution is possible</returns>
        public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            this.CheckPreconditions(clientId);

            if (procedureToValidate == null)
            {
                throw new ArgumentNullException("procedureToValidate");
            }

            try
            {
                return this.schedulerController.ValidateProcedure(clientId, procedureToValidate, out errorLogger);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ValidateProcedure");
            }
        }

        /// <summary>
        /// Validates a procedure
        /// </summary>
        /// <param name="procedureToValidate">The procedure to validate.</param>
        /// <param name="errorLogger">In the case of false it contains the error log; otherwise it will be null.</param>
        /// <returns>True if procedure execution is possible</returns>
        public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Gets the parameter description of a procedure.
        /// </summary>
        /// <param name="procedure">The procedure.</param>
        /// <returns>The procedure parameter descriptions.</returns>
        public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
        {
            this.CheckPreconditions();

            if (procedure == null)
            {
                throw new ArgumentNullException("procedure");
            }

            try
            {
                return this.schedulerController.GetProcedureParameterDescriptions(procedure);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetProcedureParameterDescriptions");
            }
        }

        /// <summary>
        /// Gets the information about the currently running sample.
        /// </summary>
        /// <returns>Information about the currently running sample</returns>
        public SampleExecutionInformation CurrentlyRunningSample(string clientId)
        {
            this.CheckPreconditions(clientId);

            try
            {
                // No log entry is written for this read-only query; only failures are logged
                // through HandleInternalError.
                return this.schedulerController.CurrentlyRunningSample(clientId);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "CurrentlyRunningSample");
            }
        }

        /// <summary>
        /// Executes a sample for testing issues.
        /// </summary>
        /// <param name="clientId">Id of the client executing the sample</param>
        /// <param name="sample">The sample to be executed.</param>
        /// <param name="executeStepwise">if set to <c>true</c> the sample is executed stepwise.</param>
        /// <param name="suppressAnyCleanupAndReset">If set to true the cleanup sequence of the testing framework will not be performed.</param>
        public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            this.CheckPreconditions(clientId);

            if (sample == null)
            {
                throw new ArgumentNullException("sample");
            }

            LogMethodCall(
                "ExecuteSampleForTesting",
                string.Format(
                    CultureInfo.InvariantCulture,
                    "clientId={0}, executeStepwise={1}, suppressAnyCleanupAndReset={2}",
                    clientId,
                    executeStepwise,
                    suppressAnyCleanupAndReset));

            try
            {
                this.schedulerController.ExecuteSampleForTesting(clientId, sample, executeStepwise, suppressAnyCleanupAndReset);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalSchedulerMissedCacheHitException)
            {
                // Do not wrap this exception in a PalOperationFailedException
                // because we need it to handle the restart handling in the ControlMicro
                throw;
            }
            catch (PalResourceNotAvailableException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ExecuteSampleForTesting");
            }
        }

        /// <summary>
        /// Executes a sample for testing issues.
        /// </summary>
        /// <param name="sample">The sample to be executed.</param>
        /// <param name="executeStepwise">if set to <c>true</c> the sample is executed stepwise.</param>
        /// <param name="suppressAnyCleanupAndReset">If set to true the cleanup sequence of the testing framework will not be performed.</param>
        public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Steps to the next activity execution when stepwise execution is enabled
        /// </summary>
        public void StepToNextActivity()
        {
            this.CheckPreconditions();

            try
            {
                this.schedulerController.StepToNextActivity();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "StepToNextActivity");
            }
        }

        /// <summary>
        /// Event which indicates that the executing sequence stopped
        /// at the next new activity (only in step mode)
        /// </summary>
        public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity = delegate { };

        /// <summary>
        /// Event handler for scheduler stopped at next activity.
        /// Will be called if at least the execution of one activity
        /// ended and the sequence stopped before executing the next activity
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event args.</param>
        private void OnStoppedAtNextActivity(object sender, StoppedAtNextActivityEventArgs e)
        {
            // Handlers are initialised to an empty delegate, so this invocation does not need a
            // null check unless every subscriber is removed.
            this.StoppedAtNextActivity(sender, e);
        }

        /// <summary>
        /// Disables stepwise execution
        /// </summary>
        public void DisableStepwiseExecution()
        {
            this.CheckPreconditions();

            try
            {
                this.schedulerController.DisableStepwiseExecution();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "DisableStepwiseExecution");
            }
        }
        
        /// <summary>
        /// Sets the ready status of the client application.
        /// </summary>
        /// <param name="clientId">Id of the client setting the state</param>
        /// <param name="state">Ready state of the client application.</param>
        public void SetCdsReady(string clientId, bool state)
        {
            this.CheckPreconditions(clientId);

            LogMethodCall("SetCdsReady", string.Format(CultureInfo.InvariantCulture, "ClientId={0}, state={1}", clientId, state));

            try
            {
                this.schedulerController.SetCdsReady(clientId, state);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "SetCdsReady");
            }
        }

        /// <summary>
        /// Sets the ready status of the client application.
        /// </summary>
        /// <param name="state">Ready state of the client application.</param>
        public void SetCdsReady(bool state)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Create sample from script for testing purposes
        /// </summary>
        /// <param name="sampleId">Sample identifier</param>
        /// <param name="sampleDescription">Sample object</param>
        /// <returns>ISample</returns>
        public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
        {
            this.CheckPreconditions();
            CheckStringPrecondition(sampleId, "sampleId");

            if (sampleDescription == null)
            {
                throw new ArgumentNullException("sampleDescription");
            }

            // The display name always comes from the description's script definition, so the
            // description's ScriptDefinition must not be null.
            return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
        }

        /// <summary>
        /// Calculates a schedule for a list of - fully defined - samples.
        /// </summary>
        /// <param name="clientId">Id of the client which wants to create a schedule</param>
        /// <param name="samples">The list of samples to calculate a schedule for.</param>
        public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
        {
            this.CheckPreconditions(clientId);

            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            // The log labels this call "CalculateSamples", not the method name, and
            // samples.Count() enumerates the sequence before the controller sees it.
            LogMethodCall("CalculateSamples", string.Format(CultureInfo.InvariantCulture, "ClientId={0}, samples.SampleListCount={1} SampleIds=({2}", clientId, samples.Count(), CreateSampleIdString(samples)));

            try
            {
                this.schedulerController.CalculateSchedule(clientId, samples);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalResourceNotAvailableException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "CalculateSchedule");
            }
        }

        /// <summary>
        /// Calculates a schedule for a list of - fully defined - samples.
        /// </summary>
        /// <param name="samples">The list of samples to calculate a schedule for.</param>
        public void CalculateSchedule(IEnumerable<ISample> samples)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Deletes a schedule which is currently maintained inside the system.
        /// </summary>
        public void DeleteSchedule()
        {
            this.CheckPreconditions();

            LogMethodCall("DeleteSchedule");

            try
            {
                this.schedulerController.DeleteSchedule();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "DeleteSchedule");
            }
        }

        /// <summary>
        /// Reads the entire schedule currently known to the system.
        /// </summary>
        /// <returns>An object holding the schedule.</returns>
        public ITimingInformation ReadEntireSchedule()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.ReadEntireSchedule();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ReadEntireSchedule");
            }
        }

        /// <summary>
        /// Reads the schedule for a subset of activities of a list of Sample Ids.
        /// </summary>
        /// <param name="sampleIds">The sample identifier to read.</param>
        /// <param name="includeResources">Should be set to false for swCNT/swCMT samples</param>
        /// <returns>An object holding the schedule.</returns>
        public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
        {
            this.CheckPreconditions();

            if (sampleIds == null)
            {
                // A null list is refused rather than treated as "all samples"; ReadEntireSchedule
                // serves that case.
                throw new ArgumentNullException("sampleIds", "Use ReadEntireSchedule() instead");
            }

            // An empty list is rejected separately so that the caller gets an ArgumentException
            // rather than an empty schedule.
            if (sampleIds.Count == 0)
            {
                throw new ArgumentException("List may not be empty", "sampleIds");
            }

            try
            {
                return this.schedulerController.ReadSchedule(sampleIds, includeResources);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ReadSchedule");
            }
        }

        /// <summary>
        /// Event that indicates a schedule update. Should be invoked on the Service Side
        /// </summary>
        public event EventHandler ScheduleUpdated = delegate { };

        /// <summary>
        /// Event handler for ScheduleUpdated. Shouldn't be invoked on the client side.
        /// </summary>
        /// <param name="sender">Service object</param>
        /// <param name="eventArgs">EventArgs containing the Schedule</param>
        private void OnScheduleUpdated(object sender, EventArgs eventArgs)
        {
            this.ScheduleUpdated.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// This event is raised when a sequence is (manually or through an error) aborted.
        /// </summary>
        public event EventHandler SequenceAborted = delegate { };

        /// <summary>
        /// Event handler for SequenceAborted. Shouldn't be invoked on the client side.
        /// </summary>
        /// <param name="sender">Service object</param>
        /// <param name="eventArgs">Ignored.</param>
        private void OnSequenceAborted(object sender, EventArgs eventArgs)
        {
            // The original sender and arguments are discarded; subscribers always receive this
            // service as sender and EventArgs.Empty.
            this.NotifySequenceAborted(this);
        }

        /// <summary>
        /// This will only be called by the internal services (e.g., the StoreService),
        /// since they don't have access to the event implementation e.g. to invoke it (must be on client side).
        /// </summary>
        /// <param name="sender">Service object</param>
        private void NotifySequenceAborted(object sender)
        {
            // The event starts as an empty delegate, so it is null only if every handler,
            // including that initial one, has been removed.
            if (this.SequenceAborted != null)
            {
                this.SequenceAborted.Invoke(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event that indicates execution event. Should be invoked on the Service Side
        /// </summary>
        public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent = delegate { };

        /// <summary>
        /// Event handler for ScheduleExecutionEvent. Shouldn't be invoked on the client side.
        /// </summary>
        /// <param name="sender">Service object</param>
        /// <param name="e">EventAargs containing the execution event</param>
        private void OnScheduleExecutionEvent(object sender, ScheduleEventArgs e)
        {
            this.ScheduleExecutionEvent.Invoke(sender, e);
        }
 
        /// <summary>
        /// Returns the current PAL+ CS execution status.
        /// </summary>
        /// <returns>Information about PAL+ CS infrastructure, important variables and execution mode.</returns>
        /// <remarks>Function for Dummy Client purpose.</remarks>
        public SampleExecutionStatus GetSampleExecutionStatus()
        {
            this.CheckPreconditions();
            // Passing the empty string gives anonymous status queries a fixed client id.
            // CheckPreconditions runs twice on this path, once here and again in the overload.
            return this.GetSampleExecutionStatus(string.Empty);
        }

        /// <summary>
        /// Returns the current PAL+ CS execution status.
        /// </summary>
        /// <param name="clientId">ClientId of the requesting CDS.</param>
        /// <returns>Information about PAL+ CS infrastructure, important variables and execution mode.</returns>
        public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
        {
            this.CheckPreconditions();

            // Unlike other client-id methods, a null id is accepted here and replaced by the empty
            // string instead of being denied.
            if (clientId == null)
            {
                clientId = string.Empty;
            }

            LogMethodCall("GetSampleExecutionStatus", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));

            try
            {
                return this.schedulerController.GetSampleExecutionStatus(clientId);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetSampleExecutionStatus");
            }
        }

        /// <summary>
        /// Returns the current execution status of the entire sequence.
        /// </summary>
        /// <returns>SequenceStatus of the currently running sequence</returns>
        public SequenceStatus GetSequenceStatus()
        {
            // No service-running check is made on this path or in the overload, so the status
            // query is forwarded even when the service is stopped.
            return this.GetSequenceStatus(string.Empty);
        }

        /// <summary>
        /// Returns the current execution status of the entire sequence.
        /// </summary>
        /// <param name="clientId">Client id</param>
        /// <returns>SequenceStatus of the currently running sequence</returns>
        public SequenceStatus GetSequenceStatus(string clientId)
        {
            // The client id is not checked here, so a null id is formatted as empty text in the
            // log and passed on to the controller as null.
            LogMethodCall("GetSequenceStatus", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));

            try
            {
                return this.schedulerController.GetSequenceStatus(clientId);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetSequenceStatus");
            }
        }

        /// <summary>
        /// Executes a collection of samples. The sequence is determined by the client CDS.
        /// </summary>
        /// <param name="clientId">Id of the client which wants to execute samples</param>
        /// <param name="samples">The List of samples.</param>
        /// <param name="useOverlappableScheduler">if set to <c>true</c> the overlappable scheduler is used.</param>
        public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            this.CheckPreconditions(clientId);

            if (samples == null)
            {
                throw new ArgumentNullException("samples");
            }

            // The label says useOverlappingScheduler while the parameter is
            // useOverlappableScheduler; search the logs for the label as it is written.
            LogMethodCall(
                "ExecuteSamples",
                string.Format(
                    CultureInfo.InvariantCulture,
                    "clientId={0}, samples.SampleListCount={1}, useOverlappingScheduler={2}, SampleIds={3}",
                    clientId,
                    samples.Count(),
                    useOverlappableScheduler,
                    CreateSampleIdString(samples)));

            try
            {
                this.schedulerController.ExecuteSamples(clientId, samples, useOverlappableScheduler);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalSchedulerMissedCacheHitException)
            {
                // Do not wrap this exception in a PalOperationFailedException
                // because we need it to handle the restart handling in the ControlMicro
                throw;
            }
            catch (PalResourceNotAvailableException)
            {
                throw;
            }
            catch (PalOperationFailedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ExecuteSamples");
            }
        }

        /// <summary>
        /// Executes a collection of samples. The sequence is determined by the client CDS.
        /// </summary>
        /// <param name="samples">The List of samples.</param>
        /// <param name="useOverlappableScheduler">if set to <c>true</c> the overlappable scheduler is used.</param>
        public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Event that indicates a changed state. Should be invoked on the Service Side
        /// </summary>
        public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged = delegate { };

        /// <summary>
        /// Event handler for SampleStateChanged. Shouldn't be invoked on the client side.
        /// </summary>
        /// <param name="sender">Service object</param>
        /// <param name="sampleStateChangedEventArgs">EventArgs containing the new state</param>
        private void OnSampleStateChanged(object sender, SampleStateChangedEventArgs sampleStateChangedEventArgs)
        {
            this.SampleStateChanged.Invoke(sender, sampleStateChangedEventArgs);
        }

        /// <summary>
        /// Determines whether this instance can execute a sample.
        /// </summary>
        /// <param name="clientId">Id of the client that wants to execute a sample</param>
        public bool CanExecuteSample(string clientId)
        {
            this.CheckPreconditions(clientId);

            try
            {
                return this.schedulerController.CanExecuteSample(clientId);
            }
            catch (PalException)
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance can execute a sample.
        /// </summary>
        public bool CanExecuteSample()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Returns the orchestration log as DTO of one specific sequence.
        /// </summary>
        /// <param name="clientId">Id of the client which wants to get the troubleshooting information</param>
        /// <param name="sampleId">Id of the sample for which the orchestration log should be returned.</param>
        /// <returns>A new instance implementing <see cref="IExecutionLogData"/></returns>
        public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
        {
            this.CheckPreconditions(clientId);
            CheckStringPrecondition(sampleId, "sampleId");

            LogMethodCall("GetExecutionLogAsDto", string.Format(CultureInfo.InvariantCulture, "clientId={0}, sampleId={1}", clientId, sampleId));

            try
            {
                return this.schedulerController.GetExecutionLogAsDto(clientId, sampleId);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetExecutionLogAsDto");
            }
        }

        /// <summary>
        /// Returns the orchestration log as DTO of one specific sequence.
        /// </summary>
        /// <param name="sampleId">Id of the sample for which the orchestration log should be returned.</param>
        /// <returns>A new instance implementing <see cref="IExecutionLogData"/></returns>
        public IExecutionLogData GetExecutionLogAsDto(string sampleId)
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Retrieves the orchestration log as a stream.
        /// </summary>
        /// <param name="clientId">Id of the client which wants to get the troubleshooting information</param>
        /// <param name="sampleId">SampleID for which the orchestration log should be returned</param>
        /// <returns>The requested orchestration log as a stream if possible.</returns>
        /// <exception cref="PalResourceNotAvailableException">Thrown if the demanded log does not exist.</exception>
        public Stream GetExecutionLog(string clientId, string sampleId)
        {
            this.CheckPreconditions(clientId);
            CheckStringPrecondition(sampleId, "sampleId"); 

            // Ownership of the returned stream passes to the caller, who must dispose of it.
            try
            {
                return this.schedulerController.GetExecutionLog(clientId, sampleId);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalResourceNotAvailableException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetExecutionLog");
            }
        }

        /// <summary>
        /// Stops all samples that are under the client's control.
        /// </summary>
        /// <param name="clientId">Id of the client owning the samples</param>
        public void StopMySamples(string clientId)
        {
            this.CheckPreconditions(clientId);
            // The call is logged without the client id, but the finished entry below includes it.
            LogMethodCall("StopMySamples");
            try
            {
                this.schedulerController.StopMySamples(clientId);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "StopMySamples");
            }
            finally
            {
                LogMethodFinished("StopMySamples", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));
            }
        }

        /// <summary>
        /// Stops all samples that are under the client's control.
        /// </summary>
        public void StopMySamples()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary> 
        /// Aborts all samples that are under the client's control.
        /// </summary> 
        /// <param name="clientId">Id of the client owning the samples</param> 
        public void AbortMySamples(string clientId)
        {
            this.CheckPreconditions(clientId);
            LogMethodCall("AbortMySamples", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));
            try
            {
                this.schedulerController.AbortMySamples(clientId);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "AbortMySamples");
            }
            finally
            {
                LogMethodFinished("AbortMySamples", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId));
            }
        }

        /// <summary> 
        /// Aborts all samples that are under the client's control.
        /// </summary> 
        public void AbortMySamples()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Aborts all samples that are run by CDSs belonging to a specific role.
        /// </summary>
        /// <param name="roleName">The role name of the clients owning the samples</param>
        public void AbortTheirSamples(string roleName)
        {
            this.CheckPreconditions();
            CheckStringPrecondition(roleName, "roleName");

            LogMethodCall("AbortTheirSamples", string.Format(CultureInfo.InvariantCulture, "roleName=\"{0}\"", roleName));
            try
            {
                this.schedulerController.AbortTheirSamples(roleName);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "AbortTheirSamples");
            }
            finally
            {
                LogMethodFinished("AbortTheirSamples");
            }
        }

        /// <summary>
        /// Aborts all samples that are running or pending for execution. (Independent from user)
        /// </summary>
        public void AbortAllSamples()
        {
            this.CheckPreconditions();
            LogMethodCall("AbortAllSamples");
            try
            {
                // The abort is always attributed to the user origin, whatever the caller is.
                this.schedulerController.AbortAllSamples(AbortOrigin.User);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "AbortAllSamples");
            }
            finally
            {
                LogMethodFinished("AbortAllSamples");
            }
        }

        /// <summary>
        /// Gets the ready status of the client application.
        /// </summary>
        /// <returns>True, if Client ready.</returns>
        public bool IsCdsReady(string clientId)
        {
            this.CheckPreconditions(clientId);

            try
            {
                var result = this.schedulerController.IsCdsReady(clientId);
                // The log entry is written only after a successful query, together with its
                // result.
                LogMethodCall("IsCdsReady", string.Format(CultureInfo.InvariantCulture, "clientId={0}", clientId), result.ToString());
                return result;
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "IsCdsReady");
            }
        }

        /// <summary>
        /// Gets the ready status of the client application.
        /// </summary>
        /// <returns>True, if Client ready.</returns>
        public bool IsCdsReady()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }
 
        /// <summary>
        /// Checks if Scheduler Service is running
        /// </summary>
        private void CheckPreconditions()
        {
            // Every public entry point that calls this fails with PalInvalidOperationException
            // while the controller reports that it is not running. That exception is thrown
            // outside the try blocks, so it is never wrapped.
            if (!this.schedulerController.IsServiceRunning())
            {
                throw new PalInvalidOperationException("Scheduler Service not started");
            }
        }

        /// <summary>
        /// Create ID string for sample list
        /// </summary>
        /// <param name="samples">SampleActualData objects</param>
        /// <returns>SampleIDs as string</returns>
        private static string CreateSampleIdString(IEnumerable<ISample> samples)
        {
            StringBuilder result = new StringBuilder();
            // This enumerates the samples a second time, after the Count() in the caller's log
            // line and before the controller enumerates them again. A lazily evaluated sequence is
            // therefore run several times per call.
            foreach (ISample sample in samples)
            {
                result.Append(sample.SampleId);
                result.Append(", ");
            }

            // The loop appends a trailing ", " after every id, so the last two characters are
            // dropped; for ids "A" and "B" the builder holds "A, B, " and becomes "A, B". An empty
            // sequence leaves length zero, so nothing is removed and the result is "".
            if (result.Length >= 2)
            {
                result.Remove(result.Length - 2, 2);
            }

            return result.ToString();
        }

        /// <summary>
        /// Checks if Scheduler Service is running and the ClientId is available
        /// </summary>
        /// <param name="clientId">clientId to check for</param>
        private void CheckPreconditions(string clientId)
        {
            // A missing client id is reported as access denied rather than as an argument error,
            // so callers that already rethrow PalAccessDeniedException let it pass unchanged. The
            // null check runs before the service-running check, so a null id is rejected even when
            // the service is stopped.
            if (clientId == null)
            {
                // An empty string passes this check; only null is rejected here.
                throw new PalAccessDeniedException("clientId == null");
            }

            this.CheckPreconditions();
        }

        /// <summary>
        /// Checks if a given string parameter is empty or null and raises an argument exception if needed.
        /// </summary>
        /// <param name="stringToCheck">The string to check for emptyness.</param>
        /// <param name="parameterName">The string to use in the exception if the precondition is violated.</param>
        private static void CheckStringPrecondition(string stringToCheck, string parameterName)
        {
            // Both null and "" are rejected, and both produce ArgumentNullException, so callers
            // cannot tell the two cases apart from the exception type.
            if (string.IsNullOrEmpty(stringToCheck))
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Logs that a method that has no return value was called.
        /// </summary>
        /// <param name="methodName">Name of the method that was called.</param>
        private static void LogMethodCall(string methodName)
        {
            // Method names are literals at every call site, so this check only guards against
            // future call sites passing an empty name.
            CheckStringPrecondition(methodName, "methodName");
            logger.Info(string.Format(CultureInfo.InvariantCulture, "{0}() called", methodName));
        }

        /// <summary>
        /// Logs a method call.
        /// </summary>
        /// <param name="methodName">Name of the method that was called.</param>
        /// <param name="arguments">Argument list of the method as string.</param>
        private static void LogMethodCall(string methodName, string arguments)
        {
            // The argument string must be non-empty, so call sites with no arguments use the
            // one-parameter overload.
            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(arguments, "arguments");
            logger.Info(string.Format(CultureInfo.InvariantCulture, "{0}({1}) called", methodName, arguments));
        }

        /// <summary>
        /// Logs a method call.
        /// </summary>
        /// <param name="methodName">Name of the method that was called.</param>
        /// <param name="arguments">Argument list of the method as string.</param>
        /// <param name="returnValue">Return value as string.</param>
        private static void LogMethodCall(string methodName, string arguments, string returnValue)
        {
            // Each part that is logged must be non-empty. A call site that passes an empty
            // argument string or return value gets an ArgumentNullException from the logging
            // helper instead of a log entry.
            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(arguments, "arguments");
            CheckStringPrecondition(returnValue, "returnValue");
            logger.Info(string.Format(CultureInfo.InvariantCulture, "{0}({1}) called, returns {2}", methodName, arguments, returnValue));
        }

        /// <summary>
        /// Logs that a method finished
        /// </summary>
        /// <param name="methodName">The method name to log.</param>
        private static void LogMethodFinished(string methodName)
        {
            // This mirrors the call logging; the matching "called" entry and this "finished" entry
            // bracket one controller operation.
            CheckStringPrecondition(methodName, "methodName");
            logger.Info(string.Format(CultureInfo.InvariantCulture, "{0}() finished", methodName));
        }

        /// <summary>
        /// Logs that a method finished
        /// </summary>
        /// <param name="methodName">The method name to log.</param>
        /// <param name="arguments">Arguments of the method call as string</param>
        private static void LogMethodFinished(string methodName, string arguments)
        {
            // The argument text is repeated here so that the finished entry can be matched to its
            // call entry when several clients act at once.
            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(arguments, "arguments");
            logger.Info(string.Format(CultureInfo.InvariantCulture, "{0}({1}) finished", methodName, arguments));
        }

        /// <summary>
        /// Logs the internal error that occurred on server side
        /// and returns a new exception that can be returned to the caller.
        /// </summary>
        /// <param name="exception">The exception that was caught.</param>
        /// <param name="methodName">The method name.</param>
        /// <returns>A new exception that can be thrown back to the client.</returns>
        private static Exception HandleInternalError(PalException exception, string methodName)
        {
            // Any exception raised here would replace the original PalException at the call site,
            // so the arguments are checked before anything is logged.
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            CheckStringPrecondition(methodName, "methodName");

            // The message embeds both the method name and the inner message, for example "Internal
            // error in Lock(): <inner message>"; the caught exception is kept as the inner
            // exception so callers can still reach the controller's original error.
            string error = string.Format("Internal error in {0}(): {1}", methodName, exception.Message);
            logger.ErrorException(error, exception);
            // The wrapper is returned rather than thrown so that each caller writes "throw
            // HandleInternalError(...)", which lets the compiler see that the catch block never
            // falls through.
            return new PalOperationFailedException(error, exception);
        }

        /// <summary>
        /// Disables the executor.
        /// </summary>
        public void DisableExecutor()
        {
            this.CheckPreconditions();
            LogMethodCall("DisableExecutor");

            try
            {
                // The executor state changes without a client id, so any local caller can disable
                // the executor for everyone.
                this.schedulerController.DisableExecutor();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "DisableExecutor");
            }
        }

        /// <summary>
        /// Enables the executor.
        /// </summary>
        public void EnableExecutor()
        {
            this.CheckPreconditions();

            LogMethodCall("EnableExecutor");

            try
            {
                this.schedulerController.EnableExecutor();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "EnableExecutor");
            }
        }

        /// <summary>
        /// Gets the total number of queued samples that are known by the system.
        /// </summary>
        /// <returns>Number of queued samples.</returns>
        public int GetTotalNumberOfQueuedSamples()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetTotalNumberOfQueuedSamples();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetTotalNumberOfQueuedSamples");
            }
        }

        /// <summary>
        /// Gets the number of queued samples the client owns
        /// </summary>
        /// <param name="clientId">Id of the client which is owning the samples</param>
        /// <returns>Number of queued samples</returns>
        public int GetNumberOfQueuedSamples(string clientId)
        {
            this.CheckPreconditions(clientId);

            try
            {
                return this.schedulerController.GetNumberOfQueuedSamples(clientId);
            }
            catch (PalAccessDeniedException)
            {
                throw;
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetNumberOfQueuedSamples");
            }
        }

        /// <summary>
        /// Gets the number of queued samples the client owns
        /// </summary>
        /// <returns>Number of queued samples</returns>
        public int GetNumberOfQueuedSamples()
        {
            throw new InvalidOperationException("Use overload with Client ID for local execution");
        }

        /// <summary>
        /// Gets the total number of running samples that are known by the system.
        /// </summary>
        /// <returns>Number of running samples.</returns>
        public int GetTotalNumberOfRunningSamples()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetTotalNumberOfRunningSamples();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetTotalNumberOfRunningSamples");
            }
        }

        /// <summary>
        /// Read timing information data caused by calls of a method.
        /// </summary>
        /// <param name="methodName">Name of the sample method.</param>
        /// <param name="methodHash">Hash code of the sample method.</param>
        /// <returns>Timing information of the sample method with corresponding hash code.</returns>
        public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
        {
            this.CheckPreconditions();

            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(methodHash, "methodHash");

            try
            {
                return this.schedulerController.ReadTimingInformationData(methodName, methodHash);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "ReadTimingInformationData");
            }
        }

        /// <summary>
        /// Write timing information data caused by calls of a method.
        /// </summary>
        /// <param name="methodName">Name of the sample method.</param>
        /// <param name="methodHash">Hash code of the sample method.</param>
        /// <param name="sampleTimingInformationData">Timing information data of the sample method.</param>
        public void WriteTimingInformationData(
            string methodName,
            string methodHash,
            ISampleTimingInformation sampleTimingInformationData)
        {
            this.CheckPreconditions();

            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(methodHash, "methodHash");

            if (sampleTimingInformationData == null)
            {
                throw new ArgumentNullException("sampleTimingInformationData");
            }

            // The format call uses the current culture here, while most other log lines use the
            // invariant culture. The hash is not logged.
            LogMethodCall("WriteTimingInformationData", string.Format("methodName={0}", methodName));

            try
            {
                this.schedulerController.WriteTimingInformationData(
                    methodName, methodHash, sampleTimingInformationData);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "WriteTimingInformationData");
            }
        }

        /// <summary>
        /// Delete timing information data caused by calls of a method.
        /// </summary>
        /// <param name="methodName">Name of the sample method.</param>
        /// <param name="methodHash">Hash code of the sample method.</param>
        public void DeleteTimingInformationData(string methodName, string methodHash)
        {
            this.CheckPreconditions();

            CheckStringPrecondition(methodName, "methodName");
            CheckStringPrecondition(methodHash, "methodHash");

            // Only the method name is logged, so entries for different hashes of the same method
            // look the same.
            LogMethodCall("DeleteTimingInformationData", string.Format("methodName={0}", methodName));

            try
            {
                this.schedulerController.DeleteTimingInformationData(methodName, methodHash);
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "DeleteTimingInformationData");
            }
        }

        /// <summary>
        /// Delete all timing information data.
        /// </summary>
        public void DeleteAllTimingInformationData()
        {
            this.CheckPreconditions();

            LogMethodCall("DeleteAllTimingInformationData");

            try
            {
                this.schedulerController.DeleteAllTimingInformationData();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "DeleteAllTimingInformationData");
            }
        }

        /// <summary>
        /// Get number of stored timing information objects
        /// </summary>
        /// <returns>number of stored timing information objects</returns>
        public int GetNumberOfStoredTimingInfos()
        {
            this.CheckPreconditions();

            try
            {
                return this.schedulerController.GetNumberOfStoredTimingInfos();
            }
            catch (PalException e)
            {
                throw HandleInternalError(e, "GetNumberOfStoredTimingInfos");
            }
        }
    }
}
