/*
 * Exposes a scheduler-style service over a scheduled driver. It covers scheduler settings, method
 * scripts held in the driver's method store, queuing and running samples, locking, and signals.
 * Most public members check their arguments, often require a connection and sometimes an operation
 * lock, and then delegate to the injected services or to driver components. They turn library,
 * communication and timeout exceptions into driver errors through base-class helpers. Samples
 * collect in a local queue through QueueForRun until StartRun hands the whole batch to the job
 * processor. Scheduler settings are kept in a local copy that is pushed to the instrument whenever
 * this client holds an operation lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Validation;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Serialization;
using Telbezo.Palplus.Scheduler;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    /// <summary>
    /// This is an internal class that should no longer be used, which is why it is internal and therefore not accessable outside the scope of Telbezo.Palplus.Integration.Driver.
    /// The functionality of this class has been replaced by the PalPlusDriver class, which is externally accessable.
    ///
    /// The basic implementation of the WCF interface IPalPlusSchedulerService. This service implementation
    /// basically provides a wrapper around the existing Driver components.
    /// </summary>
    internal class PalPlusDriverScheduledService : ServiceBase, IPalPlusSchedulerService
    {
        /// <summary>
        /// Task of the Job
        /// </summary>
        public event EventHandler<JobEventArgs> JobUpdated
        {
            // Subscribing here attaches the handler directly to the driver's job processor, so
            // this class stores no handlers of its own and removal must go through the same path.
            add { this.Driver.JobProcessor.JobUpdated += value; }
            remove { this.Driver.JobProcessor.JobUpdated -= value; }
        }

        /// <summary>
        /// Task of the SampleSequence
        /// </summary>
        public event EventHandler<JobSequenceEventArgs> JobSequenceUpdated
        {
            // Sequence updates come from the same job processor as job updates, so both kinds of
            // handler see events raised by one component.
            add { this.Driver.JobProcessor.JobSequenceUpdated += value; }
            remove { this.Driver.JobProcessor.JobSequenceUpdated -= value; }
        }

        /// <summary>
        /// Task of the System Report
        /// </summary>
        public event EventHandler<NotificationEventArgs> NotificationReceived
        {
            // Notification handlers are attached to the driver's notification processor, not to
            // the job processor.
            add { this.Driver.NotificationProcessor.NotificationReceived += value; }
            remove { this.Driver.NotificationProcessor.NotificationReceived -= value; }
        }

        /// <summary>
        /// Task of PalPlusDriver, used in this STILL OBSOLETE class
        /// </summary>
        public event EventHandler<StatusMessageEventArgs> StatusMessageUpdated
        {
            // Status message handlers are attached to the driver itself, the same source
            // GetStatusMessage reads from.
            add { this.Driver.StatusMessageChanged += value; }
            remove { this.Driver.StatusMessageChanged -= value; }
        }

        /// <summary>
        /// Task of PalPlusDriver, used in this STILL OBSOLETE class
        /// </summary>
        public event EventHandler<DriverStatusEventArgs> DriverStatusChanged
        {
            // Driver status handlers are attached to the driver itself, matching the DriverStatus
            // property, which also reads from the driver.
            add { this.Driver.DriverStatusChanged += value; }
            remove { this.Driver.DriverStatusChanged -= value; }
        }

        /// <summary>
        /// Gets the Driver.
        /// </summary>
        internal new ScheduledDriver Driver
        {
            // The explicit cast throws InvalidCastException if the driver passed to the
            // constructor is not a ScheduledDriver, so every member that touches Driver depends on
            // that runtime type.
            get { return (ScheduledDriver)base.Driver; }
        }

        /// <summary>
        /// Global logger for this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof (PalPlusDriverScheduledService).FullName);

        /// <summary>
        /// Service to read and write the scheduler settings.
        /// </summary>
        private readonly ISchedulerAdministrationService schedulerAdministrationService;

        /// <summary>
        /// Service to execute samples.
        /// </summary>
        private readonly ISampleExecutionService sampleExecutionService;

        /// <summary>
        /// Service to create and validate samples.
        /// </summary>
        private readonly ISampleCreationService sampleCreationService;

        /// <summary>
        /// Service to access the machine objects.
        /// </summary>
        private readonly IMachineDataService machineDataService;

        /// <summary>
        /// Service to control the machine.
        /// </summary>
        private readonly IMachineControlService machineControlService;

        /// <summary>
        /// Holds local data to represent the SchedulerConfiguration when Driver is not connected.
        /// </summary>
        private readonly SchedulerConfiguration configuration = new SchedulerConfiguration();

        /// <summary>
        /// Holds jobs that are queued for (native) simultaneous execution (mixed mode).
        /// </summary>
        private readonly List<SampleEntry> queuedSamples = new List<SampleEntry>();

        /// <summary>
        /// Gets a value indicating whether any queued samples need to be started with overlapping.
        /// </summary>
        private bool queueNeedsOverlapping;

        /// <summary>
        /// Counter to make sampleIds unique.
        /// </summary>
        private int sampleCounter = 0;

        /// <summary>
        /// Initializes a new instance of the PalPlusDriverScheduledService class.
        /// </summary>
        internal PalPlusDriverScheduledService(PalPlusDriver driver,
                                               Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService machineRemoteService,
                                               ISchedulerAdministrationService schedulerAdministrationService,
                                               ISampleCreationService sampleCreationService,
                                               ISampleExecutionService sampleExecutionService,
                                               ISchedulerTestingService schedulerTestingService,
                                               IMachineDataService machineDataService,
                                               IMachineControlService machineControlService,
                                               IMachineStatusService machineStatusService)
            : base(driver, machineRemoteService)
        {
            // All dependencies are checked before any field is assigned, so a failed check stops
            // construction before InitializeMethods runs. schedulerTestingService and
            // machineStatusService are only checked, never stored.
            if (schedulerAdministrationService == null)
            {
                throw new ArgumentNullException("schedulerAdministrationService");
            }
            if (sampleCreationService == null)
            {
                throw new ArgumentNullException("sampleCreationService");
            }
            if (sampleExecutionService == null)
            {
                throw new ArgumentNullException("sampleExecutionService");
            }
            if (schedulerTestingService == null)
            {
                throw new ArgumentNullException("schedulerTestingService");
            }
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }
            if (machineControlService == null)
            {
                throw new ArgumentNullException("machineControlService");
            }
            if (machineStatusService == null)
            {
                throw new ArgumentNullException("machineStatusService");
            }

            this.schedulerAdministrationService = schedulerAdministrationService;
            this.sampleExecutionService = sampleExecutionService;
            this.sampleCreationService = sampleCreationService;
            this.machineDataService = machineDataService;
            this.machineControlService = machineControlService;

            // This runs last because it needs the driver from the base constructor. If a built-in
            // script fails to parse, the DriverException from AddMethodScriptInternal aborts
            // construction.
            InitializeMethods();
        }

        /// <summary>
        /// Loads the resources and built-in scripts of all script extensions.
        /// </summary>
        private void InitializeMethods()
        {
            // For each script extension, its text resources are loaded before its scripts. Every
            // script is registered as a built-in cycle under its resource name, which later stops
            // AddMethodScript and LoadMethod from replacing it.
            foreach (IScriptExtensionProvider extensionProvider in this.Driver.ScriptExtensions)
            {
                TextResources.Load(extensionProvider.GetResources());
                foreach (ScriptResource scriptResource in extensionProvider.GetScripts())
                {
                    AddMethodScriptInternal(scriptResource.Name, scriptResource.Script, true);
                }
            }
        }

        /// <summary>
        /// Sets the driver specific parameters (the GC) in the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        private void ApplyDriverParameters(ParameterCollection parameters)
        {
            // Only collections that already declare the parameter are touched. The machine object
            // is looked up by the locking component's GCName, and the first match's address
            // becomes the parameter value.
            if (parameters.HasParameter("gasChromatograph"))
            {
                var gcObject = this.machineDataService.GetMachineObjectByName(this.Driver.Locking.GCName).FirstOrDefault();
                if (gcObject != null)
                {
                    parameters.SetValue("gasChromatograph", gcObject.GetReference().Address);
                    return;
                }

                // Reached only when no machine object has that name. The value is set explicitly
                // to a null Uri instead of being left alone, so Level1ValidateDriverParameters
                // then reports the missing object.
                parameters.SetValue("gasChromatograph", (Uri)null);
            }
        }

        /// <summary>
        /// Unlike most members, this works while disconnected: it answers from the local copy
        /// instead of the instrument.
        /// </summary>
        public SchedulerConfiguration GetConfiguration()
        {
            try
            {
                // When connected, the live settings are read from the scheduler administration
                // service. Otherwise a new configuration built from the local copy is returned
                // rather than the field itself.
                if (IsConnected)
                {
                    return ReadConfiguration();
                }
                return new SchedulerConfiguration(configuration);
            }
            catch (PalException ex)
            {
                // The helper returns the exception to throw. The explicit throw ends this path
                // here, and every public member in this class repeats the pattern.
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Only fetches and converts the settings. It does not update the local copy, so a read
        /// while connected leaves the disconnected view unchanged.
        /// </summary>
        private SchedulerConfiguration ReadConfiguration()
        {
            // read the configuration
            var cfg = this.schedulerAdministrationService.ReadSchedulerSettings();
            // Each flag and the buffer time are copied from the service's settings object into a
            // fresh configuration.
            var result = new SchedulerConfiguration();
            result.AutomaticResetOnAbort = cfg.AutomaticResetOnAbort;
            result.AutomaticResetOnError = cfg.AutomaticResetOnError;
            result.ResetRobotWhenGoingIdle = cfg.ResetRobotWhenGoingIdle;
            result.DisableTerminalStopDuringRun = cfg.DisableTerminalStopDuringRun;
            result.BufferTime = cfg.BufferTime;
            try
            {
                // The two enum types are converted by casting through their underlying values. If
                // that fails, the error is logged and the result keeps the new configuration's
                // default mode instead of failing the whole read.
                result.ErrorReactionMode = (Scheduled.ErrorReactionMode)cfg.ErrorReactionMode;
            }
            catch (Exception ex)
            {
                logger.Error("ReadConfiguration Error:" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Works as read, modify, write: the current instrument settings are loaded first, so any
        /// field left null in theConfiguration keeps its instrument value.
        /// </summary>
        private void WriteConfiguration(string cdsId, SchedulerConfiguration theConfiguration)
        {
            // read the configuration
            var cfg = this.schedulerAdministrationService.ReadSchedulerSettings();
            // A missing settings object stops the write before anything is changed or sent.
            if (cfg == null)
            {
                throw new PalOperationFailedException("Unable to read scheduler settings.");
            }

            // make changes
            if (theConfiguration.AutomaticResetOnAbort != null)
                cfg.AutomaticResetOnAbort = theConfiguration.AutomaticResetOnAbort.Value;
            // The nullable flags overwrite only when set. For example, if ResetRobotWhenGoingIdle
            // is true and AutomaticResetOnError is null, only the robot flag changes on the
            // instrument.
            if (theConfiguration.AutomaticResetOnError != null)
                cfg.AutomaticResetOnError = theConfiguration.AutomaticResetOnError.Value;
            if (theConfiguration.ResetRobotWhenGoingIdle != null)
                cfg.ResetRobotWhenGoingIdle = theConfiguration.ResetRobotWhenGoingIdle.Value;
            if (theConfiguration.DisableTerminalStopDuringRun != null)
                cfg.DisableTerminalStopDuringRun = theConfiguration.DisableTerminalStopDuringRun.Value;
            // Unlike the nullable flags, the buffer time is always copied, so the instrument
            // always receives the value held in theConfiguration.
            cfg.BufferTime = theConfiguration.BufferTime;
            try
            {
                // Same underlying-value enum cast as in ReadConfiguration, in the other direction.
                cfg.ErrorReactionMode = (SampleLibrary.ErrorReaction)theConfiguration.ErrorReactionMode;
            }
            catch (Exception ex)
            {
                logger.Error("ReadConfiguration Error:" + ex.Message);
                RaiseInternalDriverError(ex);
            }

            // write back
            this.schedulerAdministrationService.WriteSchedulerSettings(cdsId, cfg);
        }

        /// <summary>
        /// Obsolete, this method should no longer be used because SchedulerConfiguration should be a different type and not only a ParameterCollection.
        /// </summary>
        /// <param name="newConfiguration">The new configuration.</param>
        [Obsolete("Use the SchedulerConfiguration instead of the ParameterCollection")]
        public void SetConfiguration(ParameterCollection newConfiguration)
        {
            // A collection that already is a SchedulerConfiguration is used as it is. Any other
            // collection is wrapped in a new SchedulerConfiguration before the typed overload does
            // the work.
            var schedulerConfiguration = newConfiguration as SchedulerConfiguration;
            if (schedulerConfiguration == null)
            {
                schedulerConfiguration = new SchedulerConfiguration(newConfiguration);
            }
            SetConfiguration(schedulerConfiguration);
        }

        /// <summary>
        /// Sets the scheduler configuration.
        /// </summary>
        /// <param name="schedulerConfiguration">The new configuration.</param>
        public void SetConfiguration(SchedulerConfiguration schedulerConfiguration)
        {
            if (schedulerConfiguration == null)
            {
                throw new ArgumentNullException("schedulerConfiguration");
            }

            try
            {
                // The instrument is written only when connected and this client holds the
                // operation lock. Otherwise only the local copy changes, and Lock pushes that copy
                // once an operation lock is first acquired.
                if (IsConnected && this.Driver.Locking.HasOperationLock)
                {
                    try
                    {
                        WriteConfiguration(this.Driver.ClientId.ToString(), schedulerConfiguration);
                    }
                    catch (PalAccessDeniedException)
                    {
                        // An operation lock that has expired on the server comes back as access
                        // denied. The failure is only logged, and the local copy below is still
                        // updated so the values go out with the next operation lock.
                        logger.Warn("Lock seems to have timed out, unable to write settings.");
                    }
                }

                // The local copy is updated on every path that does not throw, including while
                // disconnected, so a later GetConfiguration without a connection returns these
                // values.
                configuration.SetValues(schedulerConfiguration);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// The configuration returned by the store is used without a null check. Callers run
        /// HasCycle first, so an unknown name does not get this far.
        /// </summary>
        private void SetMethodParametersInternal(string methodName, ParameterCollection parameters)
        {
            MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
            methodConfiguration.UpdateParameters(parameters);
        }

        /// <summary>
        /// Changes the stored parameters of any known method, built-in ones included. It requires a
        /// connection but no lock, and the values are only pushed to the builder when a sample is
        /// queued for a dirty configuration.
        /// </summary>
        public void SetMethodParameters(string methodName, ParameterCollection methodParameters)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (methodParameters == null)
            {
                throw new ArgumentNullException("methodParameters");
            }

            CheckConnected();

            try
            {
                // The HasCycle gate turns an unknown name into a DriverException carrying a clear
                // message.
                if (Driver.MethodStore.HasCycle(methodName) == false)
                {
                    throw new DriverException("The specified method name is not known.");
                }

                SetMethodParametersInternal(methodName, methodParameters);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Validates the stored parameters with nothing overlaid: the empty collection means only
        /// the stored values and the driver's GC parameter are checked.
        /// </summary>
        public IEnumerable<IValidationMessage> ValidateMethod(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            CheckConnected();

            try
            {
                return ValidateMethodInternal(methodName, new ParameterCollection());
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        public IEnumerable<IValidationMessage> ValidateMethodParameters(string methodName,
                                                                               ParameterCollection validationParameters)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            if (validationParameters == null)
            {
                throw new ArgumentNullException("validationParameters");
            }

            CheckConnected();

            // This check sits outside the try block, so its DriverException reaches the caller
            // directly and is not translated.
            if (Driver.MethodStore.HasCycle(methodName) == false)
            {
                throw new DriverException("The specified method name is not known.");
            }
            try
            {
                IEnumerable<IValidationMessage> validateMethodInternal = ValidateMethodInternal(methodName,
                                                                                                   validationParameters);
                return validateMethodInternal;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Looks up the stored configuration by name and hands it to the overload that does the
        /// actual validation.
        /// </summary>
        private IEnumerable<IValidationMessage> ValidateMethodInternal(string methodName,
                                                                              ParameterCollection validationParameters)
        {
            MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
            return (ValidateMethodInternal(methodConfiguration, validationParameters));
        }

        /// <summary>
        /// Validation works only on copies, so the stored method configuration is never changed by
        /// validating.
        /// </summary>
        private IEnumerable<IValidationMessage> ValidateMethodInternal(MethodConfiguration methodConfiguration,
                                                                              ParameterCollection validationParameters)
        {
            // The order matters: the stored values are copied first, then the looked-up GC is
            // applied, then the caller's values are laid on top. A caller-supplied
            // gasChromatograph therefore wins over the looked-up one.
            ParameterCollection parameters = new ParameterCollection(methodConfiguration.Parameters);
            ApplyDriverParameters(parameters);
            parameters.SetValues(validationParameters);
            MethodConfiguration methodConfigurationToValidate = new MethodConfiguration(methodConfiguration);
            methodConfigurationToValidate.Parameters = parameters;

            List<IValidationMessage> validationResult = new List<IValidationMessage>();
            // Both levels append to the same list, and both add only Info-severity messages. An
            // empty list means nothing was found.
            Level1ValidateDriverParameters(validationResult, methodConfigurationToValidate);
            Level2ValidateMethodParameters(validationResult, methodConfigurationToValidate);

            return validationResult;
        }

        /// <summary>
        /// Checks only the driver-supplied GC parameter, and only when the method definition
        /// declares it.
        /// </summary>
        private void Level1ValidateDriverParameters(ICollection<IValidationMessage> validationResult,
                                                           MethodConfiguration configuration)
        {
            // validate GC
            if (configuration.Definition.GetMethodParameter("gasChromatograph") != null)
            {
                // A finding is added when the parameter is absent or null, for example when no
                // machine object carries the GCName that ApplyDriverParameters looked up.
                if (configuration.Parameters.HasParameter("gasChromatograph") == false
                    || configuration.Parameters.GetValue("gasChromatograph") == null)
                {
                    validationResult.Add(new ValidationMessage(null, null,
                                                               string.Format(
                                                                   "The configuration does not contain a GC object with the name '{0}'.",
                                                                   this.Driver.Locking.GCName),
                                                               MessageSeverity.Info));
                }
            }
        }

        /// <summary>
        /// Runs the script parameter validator over the method parameters and turns its errors into
        /// validation messages.
        /// </summary>
        private void Level2ValidateMethodParameters(ICollection<IValidationMessage> validationResult,
                                                           MethodConfiguration configuration)
        {
            // The validator gets the method parameter definitions, the merged values and the
            // machine data service, so references to machine objects can be resolved at full
            // depth.
            ScriptParameterValidator validator = new ScriptParameterValidator(
                configuration.Definition.MethodParameters,
                configuration.Parameters, this.machineDataService,
                MethodValidationDepth.Full);

            var messages = validator.Validate();
            // Only errors are converted; any other findings are dropped. Each topic is looked up
            // among the method parameters first and then among the sample parameters to get a
            // display name, falling back to the raw topic. Every message is given Info severity,
            // whatever its source severity.
            if (messages != null && messages.HasErrors)
            {
                MethodDefinition definition = configuration.Definition;
                foreach (ValidationFinding msg in messages.Errors)
                {
                    // find the corresponding definition
                    IParameterDefinition param = definition.GetMethodParameter(msg.Topic) ??
                                                 definition.GetSampleParameter(msg.Topic);

                    string displayName = param != null ? param.DisplayName : msg.Topic;
                    validationResult.Add(
                        new ValidationMessage(msg.Topic, displayName,
                                              msg.UnformattedMessage, MessageSeverity.Info));
                }
            }
        }

        /// <summary>
        /// Runs validation on the server side under this client's id. It returns the reason of the
        /// last error when at least one error was logged, and null otherwise.
        /// </summary>
        private string Level3ParseAndValidateMethod(ICollection<IValidationMessage> validationResult, IMethod method)
        {
            ErrorLogger errorLogger;
            sampleCreationService.ValidateMethod(Driver.ClientId.ToString(), method, out errorLogger);
            if (errorLogger.ErrorCount > 0)
            {
                return errorLogger.LastErrorReason;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the stored parameters of a method and requires a connection.
        /// </summary>
        public ParameterCollection GetMethodParameters(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            CheckConnected();
            try
            {
                MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
                // An unknown name gives a null configuration here, which becomes a
                // DriverException. A new collection is returned so that callers do not hold the
                // stored object.
                if (methodConfiguration == null)
                {
                    throw new DriverException("The specified method does not exist.");
                }
                return new ParameterCollection(methodConfiguration.Parameters);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Registers a user script under the name declared inside the script and returns that name
        /// to the caller.
        /// </summary>
        public string AddMethodScript(string methodScript)
        {
            if (methodScript == null) throw new ArgumentNullException("methodScript");

            try
            {
                MethodDefinition definition;
                try
                {
                    // The script is parsed as not built-in. Any parse failure is wrapped in a
                    // DriverException that keeps the original as its inner exception.
                    definition = CreateCycle(methodScript, false);
                }
                catch (Exception ex)
                {
                    throw new DriverException("Error while reading the MethodDefinition.", ex);
                }

                string methodName = definition.CycleName;

                // The built-in check has to follow parsing, because the name comes from the script
                // itself. A user script declaring the same name as a built-in cycle is rejected.
                if (Driver.MethodStore.HasBuiltInCycle(methodName))
                {
                    throw new InvalidOperationException("Build-in methods scripts may not be modified.");
                }

                Driver.MethodStore.AddCycle(methodName, definition);

                return methodName;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Registers a script under a name the caller chooses; any name declared in the script is
        /// ignored.
        /// </summary>
        public void AddMethodScript(string methodName, string methodScript)
        {
            if (methodName == null) throw new ArgumentNullException("methodName");
            if (methodScript == null) throw new ArgumentNullException("methodScript");

            try
            {
                // Here the name is known before parsing, so built-in cycles are protected before
                // any parsing work is done.
                if (Driver.MethodStore.HasBuiltInCycle(methodName))
                {
                    throw new InvalidOperationException("Build-in methods scripts may not be modified.");
                }

                AddMethodScriptInternal(methodName, methodScript, false);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Writes a method to the stream. It needs no connection and does not close the stream.
        /// </summary>
        public void SaveMethod(string methodName, Stream xmlStream)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            try
            {
                // The persisted entry holds the method name and the parameter values as a
                // dictionary. The script document is included only when it has a root element.
                MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
                MethodPersistance methodPersistance = new MethodPersistance(methodName);

                methodPersistance.MethodValues = methodConfiguration.Parameters.ToPalPlusDictionaryValues();
                if (methodConfiguration.Definition.Document != null &&
                    methodConfiguration.Definition.Document.Root != null)
                {
                    methodPersistance.ScriptDocument = methodConfiguration.Definition.Document;
                }

                // The serializer is named "PAL3Method", and LoadMethod must use the same name to
                // read the data back.
                PalPlusDataContractSerializer serializer = new PalPlusDataContractSerializer("PAL3Method");
                serializer.WriteObject(xmlStream, methodPersistance);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Loads into the driver's own configuration service, so module references in the file are
        /// remapped to modules of the current instrument.
        /// </summary>
        public String LoadMethod(Stream xmlStream)
        {
            IPalPlusConfigurationService targetConfiguration = Driver.Services.GetConfigurationService();
            return LoadMethod(xmlStream, targetConfiguration);
        }

        public String LoadMethod(Stream xmlStream, IPalPlusConfigurationService targetConfiguration)
        {
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            try
            {
                // Uses the same serializer name as SaveMethod, so files written there can be read
                // here.
                PalPlusDataContractSerializer serializer = new PalPlusDataContractSerializer("PAL3Method");
                MethodPersistance methodPersistance = serializer.ReadObject<MethodPersistance>(xmlStream);

                string scriptDocumentXml = string.Empty;
                // Only the first Cycle element found anywhere below the root is kept as the
                // script. With no root, the string stays empty, no script is registered, and only
                // the values are applied to an existing method.
                if (methodPersistance.ScriptDocument.Root != null)
                {
                    var cycles = from p in methodPersistance.ScriptDocument.Root.Descendants()
                                 where p.Name.LocalName == ("Cycle")
                                 select p;
                    scriptDocumentXml = cycles.ElementAt(0).ToString();
                }

                // if cycle information was added to the persistence entry
                // -> load the cycle info, if it does not exist already!
                if (string.IsNullOrEmpty(scriptDocumentXml) == false)
                {
                    // A script from the file is registered when the method is unknown, or when it
                    // is known but not built-in, in which case it replaces the user method. Both
                    // branches call AddMethodScriptInternal in the same way.
                    if (Driver.MethodStore.HasCycle(methodPersistance.MethodName) == false)
                    {
                        AddMethodScriptInternal( methodPersistance.MethodName, scriptDocumentXml, false);
                    }
                    else if (Driver.MethodStore.HasBuiltInCycle(methodPersistance.MethodName) == false)
                    {
                        AddMethodScriptInternal( methodPersistance.MethodName, scriptDocumentXml, false);
                    }
                    // in all other cases the MethodScript will not be read!
                    // built-in cycles may never be changed by the user!
                }

                // The stored configuration is fetched after any script registration, so a method
                // that is new from this file is found under its name.
                MethodConfiguration methodConfiguration =
                    this.Driver.MethodStore.GetMethodConfiguration(methodPersistance.MethodName);
                ParameterCollection methodParameterCollection =
                    ParameterCollection.FromPalPlusDictionaryValues(methodPersistance.MethodValues);

                // Passing a null targetConfiguration skips remapping, so the saved addresses are
                // applied exactly as stored.
                if (targetConfiguration != null)
                {
                    AdjustMethodParameters(methodParameterCollection, targetConfiguration);
                }

                // The loaded values are merged into the stored parameters through
                // UpdateParameters, just as SetMethodParameters does.
                methodConfiguration.UpdateParameters(methodParameterCollection);

                return methodPersistance.MethodName;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Remaps module addresses in place so that saved values point at modules that exist in the
        /// given configuration.
        /// </summary>
        private static void AdjustMethodParameters(ParameterCollection methodParameterCollection,
                                                          IPalPlusConfigurationService configurationService)
        {
            // The names are copied to an array first because SetValue changes the collection while
            // the loop runs.
            String[] parameterNames = methodParameterCollection.ParameterNames.ToArray();
            foreach (var parameterName in parameterNames)
            {
                // Only Uri values are examined; every other parameter is left untouched.
                var moduleUri = methodParameterCollection.GetValue(parameterName) as Uri;
                if (moduleUri != null)
                {
                    IModule module = configurationService.GetModule(moduleUri);

                    // An address that still resolves is kept. Otherwise a module is sought by the
                    // same type name and a case-insensitive name match: a saved address for module
                    // "a" of type T is replaced by the address of "A" of type T. With no match,
                    // the parameter becomes null.
                    if (module == null)
                    {
                        // The old method definition references a different module, look for a module with same type and name
                        ModuleReference reference = ModuleReference.FromAddress(moduleUri);
                        module = configurationService.QueryModules(reference.ModuleTypeName).FirstOrDefault(p => p.Name.Equals(reference.Name, StringComparison.OrdinalIgnoreCase));

                        moduleUri = null;
                        if (module != null)
                        {
                            moduleUri = module.Address;
                        }

                        methodParameterCollection.SetValue(parameterName, moduleUri);
                    }
                }
            }
        }

        /// <summary>
        /// Parses a script and stores it under the given name, passing through the built-in flag.
        /// </summary>
        private void AddMethodScriptInternal(string methodName, string cycleDefinitionSource, bool builtIn)
        {
            MethodDefinition definition;
            try
            {
                // Every exception from parsing becomes a DriverException, whatever its type, with
                // the original kept as the inner exception.
                definition = CreateCycle(cycleDefinitionSource, builtIn);
            }
            catch (Exception ex)
            {
                throw new DriverException("Error while reading the MethodDefinition.", ex);
            }
            Driver.MethodStore.AddCycle(methodName, definition);
        }

        private static MethodDefinition CreateCycle(string cycleDefinitionSource, bool builtIn)
        {
            MethodDefinition method = MethodDefinition.From(cycleDefinitionSource, builtIn);
            return method;
        }

        /// <summary>
        /// Removes a method from the store. It needs no connection, and errors from the store are
        /// not translated.
        /// </summary>
        public void RemoveMethodScript(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            this.Driver.MethodStore.RemoveCycle(methodName);
        }

        /// <summary>
        /// Like HasMethod and GetMethodNames, this queries the method store directly, without a
        /// connection check or exception translation.
        /// </summary>
        public bool IsBuiltInMethodScript(string methodName)
        {
            return this.Driver.MethodStore.HasBuiltInCycle(methodName);
        }

        public bool HasMethod(string methodName)
        {
            return this.Driver.MethodStore.HasCycle(methodName);
        }

        public IEnumerable<string> GetMethodNames()
        {
            return this.Driver.MethodStore.MethodNames;
        }

        /// <summary>
        /// Returns the stored definition for a known method.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Scheduled.IMethodDefinition GetMethodDefinition(string methodName)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            try
            {
                // read method information
                if (Driver.MethodStore.HasCycle(methodName) == false)
                {
                    throw new DriverException("The specified method name is not known.");
                }

                // read cycle builder and stuff
                MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
                // The stored definition object itself is returned, not a copy.
                return methodConfiguration.Definition;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Parses the script into a definition without storing it, so the store does not change.
        /// methodName is only checked for null.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Scheduled.IMethodDefinition GetMethodDefinition(string methodName, string script)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }
            if (script == null)
            {
                throw new ArgumentNullException("script");
            }

            try
            {
                // read cycle builder and stuff
                return CreateCycle(script, false);
            }
            catch (XmlException ex)
            {
                // Only XML errors are wrapped here. Other parse exceptions pass to the remaining
                // handlers or reach the caller unchanged.
                throw new DriverException("Error while reading the CycleDefinition.", ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Uses the sample location's Location string as the display name. The display name is
        /// empty when no location can be resolved.
        /// </summary>
        public String QueueForRun(string methodName, ParameterCollection sampleParameters)
        {
            string locationString = string.Empty;
            var location = GetLocation(sampleParameters);
            if (location != null)
            {
                locationString = location.Location;
            }

            return this.QueueForRun(methodName, locationString, sampleParameters);
        }

        /// <summary>
        /// Finds where a sample sits, either from the collection or from its rack and index.
        /// </summary>
        internal ISamplePosition GetLocation(ParameterCollection sampleParameters)
        {
            // An explicit SampleLocation wins. Otherwise the location is looked up in the tray
            // system from the "sampleRack" Uri and the "sampleIndex" integer, then stored back in
            // the collection. That way the second call from QueueForRunInternal returns the cached
            // value without another lookup.
            if (sampleParameters.SampleLocation != null)
            {
                return sampleParameters.SampleLocation;
            }

            Uri sampleRack = sampleParameters.GetValue<Uri>("sampleRack");
            if (sampleRack != null)
            {
                // YES, these are hard coded parameter names ...
                Int32 sampleIndex = sampleParameters.GetValue<Int32>("sampleIndex");
                ISamplePosition location = Driver.TrayConfiguration.TraySystem.GetVialLocation(sampleRack, sampleIndex);
                sampleParameters.SampleLocation = location;
                return location;
            }

            return null;
        }

        public String QueueForRun(String methodName, String displayName, ParameterCollection sampleParameters)
        {
            if (methodName == null)
            {
                throw new ArgumentNullException("methodName");
            }

            // The method must exist before the connection and lock are checked.
            // CheckOperationAccess(false) tests only the local lock state and makes no server
            // round trip.
            if (!Driver.MethodStore.HasCycle(methodName))
            {
                throw new DriverException("The specified method is not known.");
            }

            CheckConnected();
            CheckOperationAccess(false);

            if (Driver.MethodStore.HasCycle(methodName) == false)
            {
                throw new DriverException("The specified method name is not known.");
            }

            MethodConfiguration methodConfiguration = Driver.MethodStore.GetMethodConfiguration(methodName);
            return QueueForRunInternal(methodConfiguration, displayName, sampleParameters);
        }

        /// <summary>
        /// Builds a sample and adds it to the local queue; nothing reaches the instrument until
        /// StartRun.
        /// </summary>
        private String QueueForRunInternal(MethodConfiguration methodConfiguration, string displayName,
                                               ParameterCollection jobParameters)
        {
            try
            {
                // The location is resolved from the caller's collection before the copy is made,
                // so the lookup result is cached on the caller's object.
                var sampleLocation = this.GetLocation(jobParameters);

                MethodDefinition methodDefinition = methodConfiguration.Definition;
                ParameterCollection sampleParameterValues = new ParameterCollection(jobParameters);

                // A configuration marked dirty first has its method parameters pushed into the
                // builder's method definition, so the sample is built from the current values.
                if (methodConfiguration.IsDirty)
                {
                    CreateMethodInternal(methodConfiguration);
                }

                // The flag is sticky across the batch. Once any queued method's metadata marks it
                // Overlappable, the whole run uses overlapping until StartRunInternal resets the
                // flag.
                queueNeedsOverlapping = queueNeedsOverlapping || methodDefinition.Metadata.GetValue<bool>("Overlappable");

                // The id is generated before the sample is built and is the id the job processor
                // registers in StartRunInternal.
                string sampleId = GenerateSampleId();
                ISample sample = CreateSampleInternal(methodConfiguration,
                                                         sampleId, displayName, sampleParameterValues);
                this.queuedSamples.Add(new SampleEntry(sample, sampleLocation));

                return sampleId;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Needs a fresh operation lock check against the server before the local queue is run.
        /// </summary>
        public IEnumerable<String> StartRun()
        {
            CheckConnected();
            // Passing true also asks the locking component to confirm the lock is still held, not
            // only the local state.
            CheckOperationAccess(true);

            try
            {
                // StartRunInternal returns a list it has already built, so this deferred
                // projection still works after the queue has been cleared.
                IEnumerable<string> runningJobIds = StartRunInternal(this.queuedSamples).Select(j => j.JobId);
                return runningJobIds;
            }
            catch (PalException ex)
            {
                // Library failures here are wrapped in a DriverException with a run-specific
                // message, unlike the other members, which use the internal-error helper.
                throw new DriverException("Error while running sample(s).", ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Runs the queue like StartRun but returns an observer built from this service and the new
        /// job infos.
        /// </summary>
        public IPalPlusJobObserver StartRunWithObserver()
        {
            CheckConnected();
            CheckOperationAccess(true);

            try
            {
                return new JobObserver(this, StartRunInternal(this.queuedSamples));
            }
            catch (PalException ex)
            {
                throw new DriverException("Error while running sample(s).", ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Adds every queued sample to the job processor, then runs them all as one batch.
        /// </summary>
        private IEnumerable<IPalPlusJobInfo> StartRunInternal(IEnumerable<SampleEntry> samples)
        {
            try
            {
                // Each sample is registered under its own id together with its location, and its
                // job info is collected. The runtime configuration is then refreshed and all
                // samples are run in one call with the overlapping flag.
                List<IPalPlusJobInfo> addedJobs = new List<IPalPlusJobInfo>();
                foreach (var entry in samples)
                {
                    var sample = entry.Sample;
                    string sampleId = sample.SampleId;
                    IPalPlusJobInfo job = this.Driver.JobProcessor.AddSample(sampleId, sample, entry.Location);
                    addedJobs.Add(job);
                }

                try
                {
                    this.Driver.UpdateRuntimeConfiguration();
                    this.Driver.JobProcessor.RunSamples( samples.Select(s => s.Sample),
                                                            this.queueNeedsOverlapping);

                }
                catch (PalAccessDeniedException)
                {
                    // Losing the lock partway through is reported as a DriverException; the
                    // samples may already be registered with the job processor by then.
                    throw new DriverException("The OperationLock is no longer valid.");
                }

                return addedJobs;
            }
            finally
            {
                // This runs whether the run succeeded or threw. After a failed StartRun, the queue
                // is empty and the samples must be queued again.
                this.queuedSamples.Clear();
                this.queueNeedsOverlapping = false;
            }
        }

        /// <summary>
        /// A container tuple to store a sample with its location temporarily.
        /// </summary>
        internal struct SampleEntry
        {
            /// <summary>
            /// Gets the sample.
            /// </summary>
            internal ISample Sample;

            /// <summary>
            /// Gets the position of the sample.
            /// </summary>
            internal ISamplePosition Location;

            /// <summary>
            /// Initializes a new instance of the SampleEntry entry.
            /// </summary>
            /// <param name="sample">The sample.</param>
            /// <param name="location">The location.</param>
            internal SampleEntry(ISample sample, ISamplePosition location)
            {
                // Stores the sample and its resolved location so StartRunInternal can pass both to
                // the job processor.
                this.Sample = sample;
                this.Location = location;
            }
        }

        /// <summary>
        /// The default keeps the local queue intact.
        /// </summary>
        public void AbortRun()
        {
            AbortRun(false);
        }

        public void AbortRun(bool clearLocallyQueuedForRunSamples)
        {
            CheckConnected();
            try
            {
                // Aborts every job the job processor holds. No lock is checked. By default,
                // samples queued but not yet started stay queued for the next StartRun.
                this.Driver.JobProcessor.AbortAll();

                if (clearLocallyQueuedForRunSamples)
                {
                    this.queuedSamples.Clear();
                }
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// The default keeps the local queue intact.
        /// </summary>
        public void StopRun()
        {
            StopRun(false);
        }

        public void StopRun(bool clearLocallyQueuedForRunSamples)
        {
            CheckConnected();
            try
            {
                // Stops every job in the same way AbortRun aborts them, and clears the local queue
                // only on request.
                this.Driver.JobProcessor.StopAll();
                if (clearLocallyQueuedForRunSamples)
                {
                    this.queuedSamples.Clear();
                }
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        /// <summary>
        /// Pushes the stored method parameters into the builder's method definition before a sample
        /// is created.
        /// </summary>
        private void CreateMethodInternal(MethodConfiguration methodConfiguration)
        {
            // Quantities go through SetQuantity and all other values through SetValue. The GC
            // reference is then set from the machine object named GCName; when no object matches,
            // it is left as it was.
            Telbezo.Palplus.SampleLibrary.IMethodDefinition methodDefinition = methodConfiguration.Builder.MethodDefinition;

            // set method parameters
            foreach (KeyValuePair<string, object> keyValuePair in ToScriptParameters(methodConfiguration.Definition.MethodParameters, methodConfiguration.Parameters))
            {
                if (keyValuePair.Value is Quantity)
                {
                    methodDefinition.SetQuantity(keyValuePair.Key, (Quantity) keyValuePair.Value);
                }
                else
                {
                    methodDefinition.SetValue(keyValuePair.Key, keyValuePair.Value);
                }
            }

            // set driver specific method parameters
            if (methodConfiguration.Builder.MethodDefinition.HasParameter("gasChromatograph"))
            {
                var gcObject = this.machineDataService.GetMachineObjectByName(this.Driver.Locking.GCName).FirstOrDefault();

                if (gcObject != null)
                {
                    methodDefinition.SetValue<MachineObjectReference>( "gasChromatograph", gcObject.GetReference());
                }
            }
        }

        /// <summary>
        /// Turns stored parameter values into values a script can use, keyed by parameter name.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> ToScriptParameters(
            IEnumerable<IParameterDefinition> parameterDefinitions, ParameterCollection parameters)
        {
            Dictionary<string, object> scriptParameters = new Dictionary<string, object>();

            foreach (IParameterDefinition parameterDefinition in parameterDefinitions)
            {
                // Only parameters that are both defined and present with a non-null value are
                // emitted. Module, Guid and Uri values become machine object references. Two
                // definitions with the same name make Dictionary.Add throw ArgumentException.
                string fullName = parameterDefinition.Name;
                if (parameters.HasParameter(fullName))
                {
                    object value = parameters.GetValueObjectInternal(fullName);
                    if (value != null)
                    {
                        // uri's and moduleIDs must be converted to machine object references

                        if (value is Guid || value is Module || value is Uri)
                        {
                            Uri uri;
                            if (value is Module)
                            {
                                uri = ((Module) value).Address;
                            }
                            else if (value is Guid)
                            {
                                // The Guid is matched against the ObjectId of every machine
                                // object. First throws InvalidOperationException when none
                                // matches.
                                uri = this.machineDataService.GetMachineObjects(ParameterFragment.None, true).First(o => o.ObjectId == (Guid) value).GetReference().Address;
                            }
                            else
                            {
                                uri = (Uri) value;
                            }

                            scriptParameters.Add(fullName, MachineObjectReference.FromAddress(uri));
                        }
                        else
                        {
                            scriptParameters.Add(fullName, value);
                        }
                    }
                }
            }

            return scriptParameters;
        }

        /// <summary>
        /// Writes the sample parameters into the builder's sample definition and then creates the
        /// sample.
        /// </summary>
        private ISample CreateSampleInternal(MethodConfiguration methodConfiguration, String sampleId, String displayName,
                                                ParameterCollection sampleParameterValues)
        {
            // Uses the same conversion and Quantity split as CreateMethodInternal, but for the
            // sample parameters and into the sample definition.
            ISampleDefinition sampleDefinition = methodConfiguration.Builder.SampleDefinition;
            foreach (KeyValuePair<string, object> keyValuePair in ToScriptParameters(methodConfiguration.Definition.SampleParameters, sampleParameterValues))
            {
                if (keyValuePair.Value is Quantity)
                {
                    sampleDefinition.SetQuantity(keyValuePair.Key, (Quantity) keyValuePair.Value);
                }
                else
                {
                    sampleDefinition.SetValue(keyValuePair.Key, keyValuePair.Value);
                }
            }

            // The builder creates the sample from its current method and sample definitions, so
            // the order of the writes above matters.
            ISample sample = methodConfiguration.Builder.Create(sampleId, displayName);

            return sample;
        }

        /// <summary>
        /// Builds a sample id no existing job uses.
        /// </summary>
        private string GenerateSampleId()
        {
            string sampleId;
            do
            {
                // The increment is atomic, so concurrent callers never draw the same count. The
                // format pads the count to five digits: GCName "X" and count 7 give "X_00007", and
                // a null GCName gives "_00007". Ids the job processor already holds are skipped by
                // looping.
                int sampleCount = Interlocked.Increment(ref this.sampleCounter);
                string prefix = Driver.Locking.GCName ?? string.Empty;
                sampleId = String.Format("{0}_{1:00000}", prefix, sampleCount);
            } while (this.Driver.JobProcessor.HasSample(sampleId));

            return sampleId;
        }

        /// <summary>
        /// Gets the driver's current status.
        /// </summary>
        public PalPlusDriverState DriverStatus
        {
            // Read directly from the driver, with no connection check.
            get { return Driver.DriverStatus; }
        }

        /// <summary>
        /// Gets the actual status message.
        /// </summary>
        /// <returns>The current status message at the driver level.</returns>
        public string GetStatusMessage()
        {
            try
            {
                // A localized text is returned only when a message exists; otherwise the result is
                // an empty string, never null.
                StatusMessage statusMessage = Driver.StatusMessage;

                if (statusMessage != null && statusMessage.Message != null)
                {
                    return statusMessage.GetLocalizedMessage();
                }
                return string.Empty;

            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Needs a connection and reads the sequence status straight from the job processor.
        /// </summary>
        public SchedulerSequenceStatus GetJobSequenceStatus()
        {
            CheckConnected();

            try
            {
                return this.Driver.JobProcessor.GetJobSequenceStatus();
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Needs a connection and a non-null id; the job processor does the lookup.
        /// </summary>
        public IPalPlusJobInfo GetJobInfo(string jobId)
        {
            if (jobId == null)
            {
                throw new ArgumentNullException("jobId");
            }

            CheckConnected();

            try
            {
                return this.Driver.JobProcessor.GetJobInfo(jobId);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Holds the lock type this instance believes it holds, with None meaning no lock. It is
        /// set only when AcquireLock succeeds and cleared only when Unlock's release succeeds.
        /// </summary>
        private PalPlusLockType clientLock = PalPlusLockType.None;

        /// <summary>
        /// Acquires a lock through the locking component and records it locally.
        /// </summary>
        public bool Lock(PalPlusLockType lockType)
        {
            CheckConnected();

            try
            {
                var oldLockType = clientLock;
                // Asking for a type other than the one already held is refused without calling the
                // server. Asking again for the same type calls AcquireLock again.
                if (clientLock != PalPlusLockType.None && clientLock != lockType)
                {
                    return false;
                }

                // On failure, clientLock keeps its old value. If Operation is held and a repeat
                // request fails, the method still returns true because the earlier lock is still
                // recorded.
                if (this.Driver.Locking.AcquireLock(lockType))
                {
                    clientLock = lockType;
                }

                // Only a move into Operation pushes the local settings copy to the instrument, so
                // changes made while unlocked take effect. A write failure propagates even though
                // the lock is already recorded.
                if (clientLock == PalPlusLockType.Operation && oldLockType != PalPlusLockType.Operation)
                {
                    WriteConfiguration(this.Driver.ClientId.ToString(), this.configuration);
                }

                return clientLock != PalPlusLockType.None;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Releases the lock this instance recorded and resets the local state.
        /// </summary>
        public bool Unlock()
        {
            CheckConnected();
            // Returns true at once when no lock is held, without calling the server.
            if (clientLock == PalPlusLockType.None)
            {
                return true;
            }

            try
            {
                // Recorded before the release, because clientLock is reset once the release
                // succeeds.
                bool wasMaintenanceLock = clientLock == PalPlusLockType.Maintenance;

                bool unlocked = this.Driver.Locking.ReleaseLock(clientLock);

                if (unlocked)
                {
                    clientLock = PalPlusLockType.None;

                    if (wasMaintenanceLock)
                    {
                        // Releasing a maintenance lock reloads the tray system, passing true.
                        this.Driver.TrayConfiguration.ReloadTraySystem(true);
                    }

                    return true;
                }
                return false;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Asks the locking component only; clientLock does not change.
        /// </summary>
        public bool CanLock(PalPlusLockType lockType)
        {
            CheckConnected();

            try
            {
                return this.Driver.Locking.CanLock(lockType);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
        }

        public bool IsLocked
        {
            // Reflects local state only. It can stay true after the lock has expired on the
            // server, which CheckOperationAccess(true) would detect.
            get { return clientLock != PalPlusLockType.None; }
        }

        /// <summary>
        /// Sets a software input signal on the instrument.
        /// </summary>
        public void SetSignal(IModuleReference inputSignal, bool state)
        {
            // A null signal gives an ArgumentException whose message is the parameter name.
            if (inputSignal == null)
            {
                throw new ArgumentException("inputSignal");
            }

            CheckConnected();

            // Only modules whose type name is exactly "InputSignalDescription" pass.
            if (("InputSignalDescription".Equals(inputSignal.ModuleTypeName) == false))
            {
                throw new ArgumentException("Signal must be an InputSignal");
            }

            // check that this is a manual (aka software) input signal
            // Signals which are controlled by real sensors may not be set!
            MachineObjectReference reference = MachineObjectReference.FromAddress(inputSignal.Address);
            try
            {
                // The signal's Source must reference a software input. Library errors while
                // reading it are only logged and the set goes ahead. The ArgumentException raised
                // in the try is not a library exception, so it propagates.
                IMachineObjectData inputSignalObject = machineDataService.GetMachineObject(reference, ParameterFragment.AttributesOnly);
                MachineObjectReference source = inputSignalObject.GetValue<MachineObjectReference>("Source");
                if (source == null || source.DescriptionName != "SoftwareInputEventDescription")
                {
                    throw new ArgumentException("Signal must be an SoftwareInputSignal");
                }
            }
            catch(PalException palEx)
            {
                // could not check described object, but this is only for uesr comfort
                logger.Debug("error while determine Source of input signal. Exception: {0}", palEx.Message);
            }

            // This call is outside the try block, so its exceptions reach the caller without
            // translation.
            machineDataService.SetSignal(reference, state);
        }

        public void WaitForSignal(IModuleReference signal)
        {
            // Timeout.Infinite is -1, so this passes a TimeSpan of -1 milliseconds, the usual
            // marker for an unbounded wait.
            WaitForSignal(signal, TimeSpan.FromMilliseconds(Timeout.Infinite));
        }

        /// <summary>
        /// Waits through the driver's signal processor for an input or output signal.
        /// </summary>
        public void WaitForSignal(IModuleReference signal, TimeSpan timeout)
        {
            if (signal == null)
            {
                throw new ArgumentException("signal");
            }

            CheckConnected();

            // Both input and output signals may be waited on. Unlike SetSignal, no software-source
            // check is made.
            bool isValidSignal = "OutputSignalDescription".Equals(signal.ModuleTypeName)
                                 ||
                                 "InputSignalDescription".Equals(signal.ModuleTypeName);

            if (!isValidSignal)
            {
                throw new ArgumentException("Signal must be an Output or Input Signal");
            }

            MachineObjectReference reference = MachineObjectReference.FromAddress(signal.Address);
            this.Driver.SignalProcessor.WaitForSignal(reference, timeout);
        }

        /// <summary>
        /// Gets a value indicating whether the client has a connection to the server.
        /// WARNING: This method is not Thread-reliable (There is no check for a loss of connection during its run)!
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Both Connected and InitialConnect count as connected.
                return this.Driver.ConnectionState == Telbezo.Palplus.PalPlusApi.Remote.ConnectionState.Connected ||
                       this.Driver.ConnectionState == Telbezo.Palplus.PalPlusApi.Remote.ConnectionState.InitialConnect;
            }
        }

        /// <summary>
        /// Requires this instance to hold an operation lock, and optionally confirms it with the
        /// server.
        /// </summary>
        protected internal void CheckOperationAccess(bool validateLocks)
        {
            // The local lock type is checked first. With validateLocks set, AssureLock must also
            // confirm the lock with the server. QueueForRun passes false to avoid that round trip;
            // StartRun and StartRunWithObserver pass true.
            if (clientLock != PalPlusLockType.Operation)
            {
                throw new DriverAccessDeniedException("An Operation Lock is required for this operation.");
            }

            if (validateLocks)
            {
                if (this.Driver.Locking.AssureLock(PalPlusLockType.Operation) == false)
                    throw new DriverAccessDeniedException(
                        "The Operation Lock has timed out and is no longer available.");
            }
        }

        public ISystemInformation GetSystemInformation()
        {
            // Reads the system information through the configuration service from the driver's
            // service locator, with no connection check or exception translation.
            return this.Driver.ServiceLocator.GetConfigurationService().GetSystemInformation();
        }
    }
}
