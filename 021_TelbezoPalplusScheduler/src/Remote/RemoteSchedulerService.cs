using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Scheduler.DtoImplementation;
using Telbezo.Palplus.Scheduler.Implementation;
using Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.DtoImplementation;
using Telbezo.Palplus.SampleLibrary.TimingInformation;
using SchedulerAccessMode = Telbezo.Palplus.SampleLibrary.SchedulerAccessMode;

namespace Telbezo.Palplus.Scheduler.Remote
{
	/// <summary>
	/// Remote Implementation of the <see cref="ISampleExecutionService"/>
	/// </summary>
	internal class RemoteSchedulerService : RemoteServiceBase, ISampleExecutionService, ISampleCreationService, ISchedulerTestingService, ISchedulerAdministrationService, IService, IDisposable
	{
		#region Constructors & Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RemoteSchedulerService" /> class.
		/// </summary>
		/// <param name="palPlusRemoteService">The remote service.</param>
		/// <param name="dataService">The data service.</param>
		/// <param name="controlService">The control service</param>
		/// <exception cref="ArgumentNullException"><paramref name="dataService"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="controlService"/> is <see langword="null"/>.</exception>
		internal RemoteSchedulerService(IMachineRemoteService palPlusRemoteService, IMachineDataService dataService, IMachineControlService controlService)
		{
			// The arguments are checked in the order dataService, controlService,
			// palPlusRemoteService, so with several nulls the first of these is the one reported.
			if (dataService == null)
			{
				throw new ArgumentNullException("dataService");
			}
			if (controlService == null)
			{
				throw new ArgumentNullException("controlService");
			}
			if (palPlusRemoteService == null)
			{
				throw new ArgumentNullException("palPlusRemoteService");
			}

			transportFactory = palPlusRemoteService.TransportFactory;

			this.dataService = dataService;
			this.controlService = controlService;
			this.palPlusRemoteService = palPlusRemoteService;
			// The binding is created once here and reused for every proxy OpenProxy builds after a
			// reconnect.
			binding = transportFactory.CreateBinding();

			// The scheduler channel is opened only from this handler. Until the remote service
			// reports a connection, IsConnected stays false.
			this.palPlusRemoteService.ConnectionStateChanged += HandleConnectionStateChanged;
			scriptValidatorHelper = new ScriptValidatorHelper(this.dataService, SchedulerSettings.Instance(), new MachineObjectDataCache());
			// Grammar loading happens at construction time, so script creation and validation
			// below do not pay for it on first use.
			ScriptFactory.LoadGrammar();
		}

		#endregion

		#region Properties

		private PalPlusSchedulerWebserviceSoapClient ClientProxy
		{
			get;
			set;
		}

		/// <summary>
		/// Handles the connection state changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Telbezo.Palplus.PalPlusApi.Remote.ConnectionStateEventArgs" /> instance containing the event data.</param>
		private void HandleConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			// Only the Disconnected to Connected transition opens the scheduler channel. Any other
			// move into Connected leaves the current state unchanged.
			if (e.State == ConnectionState.Connected && e.PreviousState == ConnectionState.Disconnected)
			{
				ConnectSchedulerService(palPlusRemoteService.ConnectedEndpoint);
			}
			else if (e.State == ConnectionState.Disconnected)
			{
				// Only the local flag is reset. The proxy is left as it is and is replaced on the
				// next connect.
				connected = false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is connected; otherwise, <c>false</c>.
		/// </value>
		public override bool IsConnected
		{
			get
			{
				// Both the underlying remote service and this scheduler channel must be up. Either
				// one alone reports false.
				return palPlusRemoteService.IsConnected && connected;
			}
		}

		/// <summary>
		/// Opens the proxy, reads the script size limit and subscribes to the push events. If the
		/// service is already connected, nothing happens.
		/// </summary>
		private void ConnectSchedulerService(Uri endPoint)
		{
			if (!IsConnected)
			{
				var baseUri = palPlusRemoteService.TransportFactory.GetEndpointUri(endPoint.Host, endPoint.Port, "PalPlusSchedulerWebservice");
				// The proxy must exist before GetMaximumScriptSize, which is the first call made
				// through it.
				OpenProxy(baseUri);
				
				maximumScriptSize = ClientProxy.GetMaximumScriptSize();
				// Shared with SampleValidator, so local validation uses the same limit the
				// scheduler reports.
				SampleValidator.MaximumScriptSize = maximumScriptSize;

				//register events
				palPlusRemoteService.RegisterEventConsumer("StoppedAtNextActivity", ConsumeStoppedAtNextActivityEvent);
				palPlusRemoteService.RegisterEventConsumer("SampleStateChanged", ConsumeSampleStateChangedEvent);
				palPlusRemoteService.RegisterEventConsumer("ScheduleUpdated", ConsumeScheduleUpdatedEvent);
				palPlusRemoteService.RegisterEventConsumer("ScheduleExecutionEvent", ConsumeScheduleExecutionEvent);
				palPlusRemoteService.RegisterEventConsumer("SequenceAborted", ConsumeSequenceAbortedEvent);

				// Set only after every step above has succeeded. If a step throws, the flag stays
				// false and a later Disconnected to Connected transition runs the whole sequence
				// again.
				connected = true;
			}
		}

		/// <summary>
		/// Gets the connected endpoint.
		/// </summary>
		/// <value>The connected endpoint.</value>
		public override Uri ConnectedEndpoint
		{
			get { return connectedEndpoint; }
		}

		/// <summary>
		/// Concrete implementation for obtaining a proxy.
		/// </summary>
		/// <param name="endpoint">The endpoint for the scheduler service. </param> 
		protected override void OpenProxy(Uri endpoint)
		{
			// Each call replaces the proxy, and the endpoint reported by ConnectedEndpoint is
			// updated with it.
			ClientProxy = new PalPlusSchedulerWebserviceSoapClient(binding, new EndpointAddress(endpoint));
			connectedEndpoint = endpoint;
		}

		/// <summary>
		/// Concrete implementation for closing a proxy.
		/// </summary>
		protected override void CloseProxy()
		{
			var theProxy = ClientProxy;
			try
			{
				if (theProxy != null)
				{
					theProxy.Close();
				}
			}
			catch (CommunicationObjectAbortedException)
			{
			}
			catch (CommunicationObjectFaultedException)
			{
			}
		}

		#endregion

		#region Fields

		private readonly IMachineDataService dataService;
		private readonly IMachineControlService controlService;
		private readonly IMachineRemoteService palPlusRemoteService;
		private readonly ITransportFactory transportFactory;
        private readonly MethodCache methodCacheShadow = new MethodCache();
		private Uri connectedEndpoint;
		private long maximumScriptSize;

		private bool disposed;
		private bool connected;

		private readonly Binding binding;

		private readonly ScriptValidatorHelper scriptValidatorHelper;

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a sample state was changed.
		/// </summary>
		public event EventHandler<SampleStateChangedEventArgs> SampleStateChanged;

		/// <summary>
		/// Occurs when the sequence has been aborted.
		/// </summary>
		public event EventHandler SequenceAborted;

		/// <summary>
		/// Occurs when the robot has stopped at the scheduled position.
		/// </summary>
		public event EventHandler<StoppedAtNextActivityEventArgs> StoppedAtNextActivity;

		/// <summary>
		/// Occurs when the schedule has been updated.
		/// </summary>
		public event EventHandler ScheduleUpdated;

		/// <summary>
		/// Occurs when the scheduler has sent a event notification like previewing start of a task or starting execution of a task
		/// </summary>
		public event EventHandler<ScheduleEventArgs> ScheduleExecutionEvent;

		#endregion

		#region ISchedulerAdministrationService Members

		/// <summary>
		/// Gets a list with client ids of clients that have currently open connections to the CDS.
		/// </summary>
		/// <returns>A list with client ids.</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IEnumerable<string> GetConnectedCds()
		{
			CheckConnected();
			return Call(() => ClientProxy.GetConnectedCds());
		}

		/// <summary>
		/// Gets the per-connection client id.
		/// </summary>
		public string ClientId
		{
			get 
			{
				return controlService.ClientId.ToString();
			}
		}

		/// <summary>
		/// All Execute* calls on ISchedulerService may throw an exception of type <see cref="CdsLockedException"/>
		/// if the internal CDS has been locked.
		/// </summary>
		/// <param name="cdsDescription">The cds description.</param>
		/// <returns>
		/// 	<see langword="true"/> if locked successfully; otherwise, <see langword="false"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool Lock(string cdsDescription)
		{
			CheckConnected();
			var clientId = GetClientId();
			return Call(() => ClientProxy.Lock(clientId.ToString(), cdsDescription));
		}

		/// <summary>
		/// Locks the specified clientId.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="cdsDescription">The cds description.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool Lock(string clientId, string cdsDescription)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			// The inner Lock is also Synchronized; Monitor reentrancy lets it run on the same
			// thread.
			return Call(() => Lock(cdsDescription));
		}

		/// <summary>
		/// Unlocks the internal CDS 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Unlock()
		{
			CheckConnected();
			var clientId = GetClientId();
			Call(() => ClientProxy.Unlock(clientId.ToString()));
		}

		private Guid GetClientId()
		{
			return controlService.ClientId;
		}

		/// <summary>
		/// Unlocks the specified client id.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Unlock(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			Call(Unlock);
		}

		/// <summary>
		/// Checks if the current client can lock the CDS.
		/// If another client has locked the CDS already, this method will return always false.
		/// If no other client has locked the CDS, then this method will return true.
		/// Even though this method returns true it may be possible that another client locks the
		/// CDS in the mean time.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool CanLock()
		{
			CheckConnected();
			var clientId = GetClientId();
			return Call(() => ClientProxy.CanLock(clientId.ToString()));
		}

		/// <summary>
		/// Checks if the current client can lock the CDS.
		/// If another client has locked the CDS already, this method will return always false.
		/// If no other client has locked the CDS, then this method will return true.
		/// Even though this method returns true it may be possible that another client locks the
		/// CDS in the mean time.
		/// </summary>
		/// <param name="clientId">The calling client id.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool CanLock(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return Call(() => CanLock());
		}

		/// <summary>
		/// Writes the scheduler settings.
		/// </summary>
		/// <param name="newSettings">The new settnigs, which will override the old settings.</param>
		/// <returns>The new settings (same as most likely passed by parameter)</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ISchedulerSettings WriteSchedulerSettings(ISchedulerSettings newSettings)
		{
			CheckConnected();
			var clientId = GetClientId();

			// Enum values are sent by name, so both sides must use the same member names.
			var newSettingsType = new SchedulerSettingsType
			{
				bufferTime = newSettings.BufferTime,
				accessMode = newSettings.AccessMode.ToString(),
				resetRobotWhenGoingIdle = newSettings.ResetRobotWhenGoingIdle,
				automaticResetOnAbort = newSettings.AutomaticResetOnAbort,
				automaticResetOnError = newSettings.AutomaticResetOnError,
				errorReactionMode = newSettings.ErrorReactionMode.ToString(),
				scriptSyntaxVersion = newSettings.ScriptSyntaxVersion,
				maximumScriptSize = newSettings.MaximumScriptSize,
				enableDebugInExecutionLog = newSettings.EnableDebugInExecutionLog,
				enableDebugInExecutionLogSpecified = true,
				disableTerminalStopDuringRun = newSettings.DisableTerminalStopDuringRun,
				disableTerminalStopDuringRunSpecified = true
			};

			// The scheduler's answer, not newSettings, is returned, so callers see the values
			// actually stored.
			var newSettingsTypeAnswer = Call(() => ClientProxy.WriteSchedulerSettings(clientId.ToString(), newSettingsType));
			ISchedulerSettings ret =
				new SchedulerSettingsData(newSettingsTypeAnswer);
			return ret;
		}

		/// <summary>
		/// Gets a string that provides basic information about cds version and scheduler version.
		/// </summary>
		/// <returns>Whatever the according cds implementation returns.</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public string GetSystemConfigurationInformation()
		{
			CheckConnected();
			return Call(() => ClientProxy.GetSystemConfigurationInformation());
		}

		/// <summary>
		/// Provides the possibility to set different write/read access modes to a shared or an exclusive mode.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="newMode">The new <see cref="SchedulerAccessMode"/>.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetAccessMode(string clientId, SchedulerAccessMode newMode)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			Call(() => SetAccessMode(newMode));
		}

		/// <summary>
		/// Provides the possibility to set different write/read access modes to a shared or an exclusive mode.
		/// </summary>
		/// <param name="newMode">The new <see cref="SchedulerAccessMode"/>.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetAccessMode(SchedulerAccessMode newMode)
		{
			CheckConnected();
			var clientId = GetClientId();
			// Any mode other than Exclusive is sent as Shared.
			var webserviceMode = newMode == SchedulerAccessMode.Exclusive
				? Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode.Exclusive
				: Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode.Shared;
			Call(() => ClientProxy.SetAccessMode(clientId.ToString(), webserviceMode));
		}

		/// <summary>
		/// Retrieves the current access mode.
		/// </summary>
		/// <returns>The current <see cref="SchedulerAccessMode"/></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SchedulerAccessMode GetAccessMode()
		{
			CheckConnected();
			var retWebservice = Call(() => ClientProxy.GetAccessMode());
			// Any value other than Exclusive from the scheduler is reported as Shared.
			return retWebservice == Telbezo.Palplus.Scheduler.PalPlusSchedulerWebservice.SchedulerAccessMode.Exclusive ? SchedulerAccessMode.Exclusive : SchedulerAccessMode.Shared;
		}

		#endregion

		#region ISampleExecutionService Members

		#region Sample creation

		/// <summary>
		/// Creates the sample.
		/// </summary>
		/// <param name="builder">The builder.</param>
		/// <param name="jobId">The job id.</param>
		/// <param name="displayName">The display name for the sample.</param>
		/// <returns>
		/// A <see cref="ISample"/> object.
		/// </returns>
		public ISample CreateSample(IJobBuilder builder, string jobId, string displayName)
		{
			return builder.Create(jobId, displayName);
		}

		/// <summary>
		/// Create a <paramref name="sample"/> from another <paramref name="sample"/>
		/// </summary>
		/// <param name="sampleId">The sample id of the <paramref name="sample"/> to create.</param>
		/// <param name="sampleDescription">The sample describtion.</param>
		/// <returns>The created <paramref name="sample"/></returns>
		/// 
		/// <remarks>
		/// <note type="warning">This method will return <see langword="null"/> if 
		/// there is not enough memory to create a <paramref name="sample"/> from another <paramref name="sample"/>.</note>
		/// </remarks>
		public ISample CreateSample(string sampleId, SampleDescription sampleDescription)
		{
			return sampleDescription.Create(sampleId, sampleDescription.ScriptDefinition.DisplayName);
		}

		/// <summary>
		/// Creates a method from a given script.
		/// </summary>
		/// <param name="methodEntryPoint">The method entry point.</param>
		/// <param name="methodScript">The method script.</param>
		/// <returns>The created method object.</returns>
		public IMethod CreateMethod(string methodEntryPoint, string methodScript)
		{
			return ScriptFactory.CreateMethodFromScript(methodEntryPoint, methodScript);
		}

		/// <summary>
		/// Creates a method from a procedure description.
		/// </summary>
		/// <param name="methodEntryPoint">The method entry point to use within the script.</param>
		/// <param name="sampleListParameters">List of parameter descriptions which shall be mapped to the script method.</param>
		/// <param name="methodParameterValues">Dictionary of method parameter names and which shall be set when executing the sample.</param>
		/// <param name="returnValueType">The return value type.</param>
		/// <param name="procedure">The procedure which was used for generating the method script.</param>
		/// <returns>The created method object.</returns>
		public IMethod CreateMethod(
			string methodEntryPoint,
			IEnumerable<IParameterDescription> sampleListParameters,
			IDictionary<string, object> methodParameterValues,
			ScriptReturnValueType returnValueType,
			IProcedure procedure)
		{
			return ScriptFactory.CreateMethodFromProcedure(methodEntryPoint, sampleListParameters, methodParameterValues, returnValueType, procedure);
		}

		/// <summary>
		/// Creates a procedure from a given script.
		/// </summary>
		/// <param name="procedureEntryPoint">The procedure entry point.</param>
		/// <param name="procedureScript">The procedure script.</param>
		/// <returns>The created method object.</returns>
		public IProcedure CreateProcedure(string procedureEntryPoint, string procedureScript)
		{
			return ScriptFactory.CreateProcedureFromScript(procedureEntryPoint, procedureScript);
		}

		/// <summary>
		/// Creates a procedure from subprocedures which will be encapsuled within the generated procedure.
		/// </summary>
		/// <param name="enclosingProcedureName">The name of the procedure to be generated.</param>
		/// <param name="enclosingProcedureParameters">The parameters of the procedure to be generated.</param>
		/// <param name="subProceduresParameterValues">Dictionary of subprocedures parameter names and values which shall be set when executing the sample.</param>
		/// <param name="returnValueTypes">The return value type.</param>
		/// <param name="subProcedures">The subprocedures.</param>
		/// <returns>The created procedure object which will contain subprocedures.</returns>
		public IProcedure CreateProcedureFromSubprocedures(
			string enclosingProcedureName,
			IEnumerable<IParameterDescription> enclosingProcedureParameters,
			IEnumerable<IDictionary<string, object>> subProceduresParameterValues,
			IEnumerable<ScriptReturnValueType> returnValueTypes,
			IEnumerable<IProcedure> subProcedures)
		{
			return ScriptFactory.CreateProcedureFromSubprocedures(
				enclosingProcedureName, enclosingProcedureParameters, subProceduresParameterValues,
				returnValueTypes, subProcedures);
		}

		#endregion

		#region Sample validation

		/// <summary>
		/// All of the Execute* operations on ISchedulerService validate the script with this.
		/// This means that you can avoid validation errors when validating before and executing after
		/// that your script won't fail validation when executing.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="sampleToValidate">Sample to verify</param>
		/// <param name="errorLogger">Detailed error log</param>
		/// <returns>
		/// 	<see langword="true"/> when all samples passed the validation; otherwise, <see langword="false"/> indicates that 
		/// at least one sample failed validation</returns>
		public bool ValidateSample(string clientId, ISample sampleToValidate, out ErrorLogger errorLogger)
		{
			// The client-id overload always throws in this implementation. Callers must use the
			// overload below, which takes the id from the control service.
			throw new InvalidOperationException("Use overload without Client ID for remote execution");
		}

		/// <summary>
		/// All of the Execute* operations on ISchedulerService validate the script with this.
		/// This means that you can avoid validation errors when validating before and executing after
		/// that your script won't fail validation when executing.
		/// </summary>
		/// <param name="sampleToValidate">Sample to verify</param>
		/// <param name="errorLogger">Detailed error log</param>
		/// <returns>
		/// 	<see langword="true"/> when all samples passed the validation; otherwise, <see langword="false"/> indicates that 
		/// at least one sample failed validation</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool ValidateSample(ISample sampleToValidate, out ErrorLogger errorLogger)
		{
			sampleToValidate.AssignedClientId = GetClientId().ToString();
			return scriptValidatorHelper.ValidateScript(sampleToValidate, out errorLogger);
		}

		/// <summary>
		/// Validates the method.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="methodToValidate">The method to validate.</param>
		/// <param name="errorLogger">The error logger.</param>
		/// <returns></returns>
		public bool ValidateMethod(string clientId, IMethod methodToValidate, out ErrorLogger errorLogger)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return ValidateMethod(methodToValidate, out errorLogger);
		}

		/// <summary>
		/// Validates the method.
		/// </summary>
		/// <param name="methodToValidate">The method to validate.</param>
		/// <param name="errorLogger">The error logger.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool ValidateMethod(IMethod methodToValidate, out ErrorLogger errorLogger)
		{
			return scriptValidatorHelper.ValidateScript(methodToValidate, out errorLogger);
		}

		/// <summary>
		/// Validates the procedure.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="procedureToValidate">The procedure to validate.</param>
		/// <param name="errorLogger">The error logger.</param>
		/// <returns></returns>
		public bool ValidateProcedure(string clientId, IProcedure procedureToValidate, out ErrorLogger errorLogger)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return ValidateProcedure(procedureToValidate, out errorLogger);
		}

		/// <summary>
		/// Validates the procedure.
		/// </summary>
		/// <param name="procedureToValidate">The procedure to validate.</param>
		/// <param name="errorLogger">The error logger.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool ValidateProcedure(IProcedure procedureToValidate, out ErrorLogger errorLogger)
		{
			return scriptValidatorHelper.ValidateScript(procedureToValidate, out errorLogger);
		}

		/// <summary>
		/// Gets a sorted list with all parameter descriptions of a procedure.
		/// </summary>
		/// <param name="procedure">The procedure for with the parameters are desired.</param>
		/// <returns>A sorted list with all parameter descriptions of a procedure.</returns>
		public List<IParameterDescription> GetProcedureParameterDescriptions(IProcedure procedure)
		{
			return scriptValidatorHelper.GetProcedureParameterDescriptions(procedure);
		}

		/// <summary>
		/// Checks if the current client can execute a sample.
		/// If another client has an exclusive lock already, this method will return always false.
		/// If no other client has an exclusive lock, then this method will return true.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <returns>
		/// 	<see langword="true"/> if current client can execute sample; otherwise, <see langword="false"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool CanExecuteSample(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return CanExecuteSample();
		}

		/// <summary>
		/// Checks if the current client can execute a sample.
		/// If another client has an exclusive lock already, this method will return always false.
		/// If no other client has an exclusive lock, then this method will return true.
		/// </summary>
		/// <returns>
		/// 	<see langword="true"/> if current client can execute sample; otherwise, <see langword="false"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool CanExecuteSample()
		{
			// No connection check is made here. The call goes straight to the proxy.
			var clientId = GetClientId();
			return Call(() => ClientProxy.CanExecuteSample(clientId.ToString()));
		}

		#endregion

		/// <summary>
		/// Enqueues the samples for execution.
		/// This method will <b>Validate</b> the passed samples before execution.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="samples">The samples that shall be executed.</param>
		/// <param name="useOverlappableScheduler">if set to <see langword="true"/> the samples will be executed with the new overlappable scheduler, otherwise with the old high-level action stop&amp;go scheduler.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ExecuteSamples(string clientId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			ExecuteSamples(samples, useOverlappableScheduler);
		}

		/// <summary>
		/// Every client-id overload goes through this check. A null or empty id throws
		/// ArgumentNullException, and any id other than the stored one throws
		/// PalOperationFailedException.
		/// </summary>
		private void CheckClientIdAndThrowExceptionOtherwise(string clientId)
		{
			if (string.IsNullOrEmpty(clientId))
			{
				throw new ArgumentNullException("clientId");
			}
			// The comparison is ordinal against Guid.ToString(), which gives lowercase hyphenated
			// digits. The same Guid written in uppercase or without hyphens is therefore rejected.
			if (clientId != GetClientId().ToString())
			{
				throw new PalOperationFailedException("Passed clientId != stored clientId");
			}
		}

		/// <summary>
		/// Enqueues the samples for execution.
		/// This method will <b>Validate</b> the passed samples before execution.
		/// </summary>
		/// <param name="samples">The samples that shall be executed.</param>
		/// <param name="useOverlappableScheduler">if set to <see langword="true"/> the samples will be executed with the new overlappable scheduler, otherwise with the old high-level action stop&amp;go scheduler.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ExecuteSamples(IEnumerable<ISample> samples, bool useOverlappableScheduler)
		{
			if (samples == null)
			{
				throw new ArgumentNullException("samples");
			}
		    var cdsId = GetClientId();
            try
            {
                ExecuteSamplesInternal(cdsId.ToString(), samples, useOverlappableScheduler);
            }
            catch (PalSchedulerMissedCacheHitException)
            {
                // Expansion must happen before the retry. Otherwise the same hash-only scripts
                // would be sent again and fail the same way.
                ExpandSamplesAndCleanCache(samples);
                ExecuteSamples(cdsId.ToString(), samples, useOverlappableScheduler);
            }
		}

        /// <summary>
        /// Streams the samples to the robot in packages whose total size is driven by
        /// maximumScriptSize. That limit is fetched from the scheduler on connect, so the service
        /// must have connected at least once before this runs. Cache flags are set on every sample
        /// before any package is sent.
        /// </summary>
        private void ExecuteSamplesInternal(string cdsId, IEnumerable<ISample> samples, bool useOverlappableScheduler)
        {
            CheckConnected();
            IList<ISample> samplesForExecution = new List<ISample>();
            long currentPackageSize = 0;
            // This cache lives only for one call. The first sample with a given method hash
            // carries the full script, and later samples in the same call with that hash are
            // flagged as cached.
            var tempCacheForFullSizeTransfer = new MethodCache();
            
            foreach (var sample in samples)
            {
                // A single sample larger than the whole limit can never be sent in any package, so
                // the call fails before anything in this sample is transmitted. The message
                // reports sizes in thousands of lines with integer division. For example, 12500
                // against 10000 is shown as 12 against 10.
                if (sample.Size > maximumScriptSize)
                {
                    throw new PalOperationFailedException(string.Format(
                                                              CultureInfo.InvariantCulture,
                                                              "Size of Sample {0} ({1} kLines) size exceeds scheduler's script size limit of {2} kLines",
                                                              sample.Name, sample.Size / 1000, maximumScriptSize / 1000));
                }
                // Must run before the sample is added to a package, because XmlObjectFactory
                // builds the request from the IsCached flag set here.
                CheckScriptCache(sample, tempCacheForFullSizeTransfer);
                // A sample that would take the package past the limit goes into the next one: the
                // package so far is sent first.
                if (currentPackageSize + sample.Size > maximumScriptSize)
                {
                    SendSamplesToRobot(cdsId, samplesForExecution, useOverlappableScheduler);
                    // The sent list is cleared inside SendSamplesToRobot, so only the running size
                    // needs resetting here.
                    currentPackageSize = 0;
                }
                samplesForExecution.Add(sample);
                currentPackageSize = currentPackageSize + sample.Size;
            }
            // Sends whatever is left after the loop. An empty remainder, for example from an empty
            // sample sequence, is skipped by SendSamplesToRobot without a web service call.
            SendSamplesToRobot(cdsId, samplesForExecution, useOverlappableScheduler);
        }

        /// <summary>
        /// Marks a sample as cached when an earlier sample in the same call already registered its
        /// method hash. Only plain-text and encrypted sources are registered. A script with another
        /// source type is never added, so every sample with that hash stays uncached.
        /// </summary>
        public void CheckScriptCache(ISample sample, MethodCache cache)
        {
            // A hash that is already present wins, so of several samples sharing a hash, only the
            // first one seen stays uncached.
            if (cache.Contains(sample.Script.MethodHash))
            {
                sample.IsCached = true;
            }
            else
            {
                sample.IsCached = false;

                if (sample.Script.Source is PlainTextScriptSource)
                {
                    cache.Add(sample.Script.MethodHash, ((PlainTextScriptSource)sample.Script.Source).Data);
                }
                else if (sample.Script.Source is EncryptedScriptSource)
                {
                    cache.Add(sample.Script.MethodHash, ((EncryptedScriptSource)sample.Script.Source).Data);
                }
            }
        }

        /// <summary>
		/// Executes a <paramref name="sample"/> in testing mode.
		/// This mode allows to control the scheduler stepwise and allows to
		/// create special script code to trigger specific events.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="sample">The sample to execute.</param>
		/// <param name="executeStepwise">if set to true, the schedule is executed always to the next action which does not belong to the current action type.</param>
		/// <param name="suppressAnyCleanupAndReset">if set to true, any cleanup and reset will not happen after executing a sample.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ExecuteSampleForTesting(string clientId, ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			ExecuteSampleForTesting(sample, executeStepwise, suppressAnyCleanupAndReset);
		}

		/// <summary>
		/// Executes a <paramref name="sample"/> in testing mode.
		/// This mode allows to control the scheduler stepwise and allows to
		/// create special script code to trigger specific events.
		/// </summary>
		/// <param name="sample">The sample to execute.</param>
		/// <param name="executeStepwise">if set to true, the schedule is executed always to the next action which does not belong to the current action type.</param>
		/// <param name="suppressAnyCleanupAndReset">if set to true, any cleanup and reset will not happen after executing a sample.</param>
		/// <exception cref="ArgumentNullException"><paramref name="sample"/> is <see langword="null" />.</exception>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ExecuteSampleForTesting(ISample sample, bool executeStepwise, bool suppressAnyCleanupAndReset)
		{
			if (sample == null)
			{
				throw new ArgumentNullException("sample");
			}
			CheckConnected();
		    var clientId = GetClientId();
            try
            {
                var scriptType = XmlObjectFactory.CreateScript(sample);
                Call(() => ClientProxy.ExecuteSamplesForTesting(clientId.ToString(), scriptType, executeStepwise, suppressAnyCleanupAndReset));
            }
            catch (PalSchedulerMissedCacheHitException)
            {
                // ExpandSamplesAndCleanCache takes a sequence, so the single sample is wrapped in
                // a list.
                IList<ISample> sampleForExecution = new List<ISample>();
                sampleForExecution.Add(sample);
                ExpandSamplesAndCleanCache(sampleForExecution);
                ExecuteSampleForTesting(clientId.ToString(), sample, executeStepwise, suppressAnyCleanupAndReset);
            }
			
		}

		/// <summary>
		/// Strips the method text from a sample only when the sample contains just a method and the
		/// shadow cache already knows its hash. Other samples are sent unchanged.
		/// </summary>
		private void ReduceScriptIfCached(ISample sample)
		{
            if (sample.ContainsOnlyMethod && methodCacheShadow.Contains(sample.Script.MethodHash))
			{
				sample.RemoveMethodScript();
			}
		}

		/// <summary>
		/// Sends one package and then empties the caller's list, so the same list can be reused for
		/// the next package. An empty collection returns before any web service call.
		/// </summary>
		private void SendSamplesToRobot(string cdsId, ICollection<ISample> samplesForExecution, bool useOverlappableScheduler)
		{
			CheckConnected();
			if (samplesForExecution.Count == 0)
			{
				return;
			}
			var scriptEntries = XmlObjectFactory.CreateScriptArray(samplesForExecution);
			Call(() => ClientProxy.ExecuteSamples(cdsId, scriptEntries, useOverlappableScheduler));
			// Cleared only after the call returns. If the call throws, the samples stay in the
			// list.
			samplesForExecution.Clear();
		}

		/// <summary>
		/// Gets the execution report of a sample as descibed in the interface <see cref="ExecutionLogData"/>
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="sampleId">The <paramref name="sampleId"/> of the sample to be resolved.</param>
		/// <returns>
		/// An <see cref="ExecutionLogData"/> describing the execution flow and possibly captured messages during the sample execution.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IExecutionLogData GetExecutionLogAsDto(string clientId, string sampleId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return GetExecutionLogAsDto(sampleId);
		}

		/// <summary>
		/// Gets the execution report of a sample as descibed in the interface <see cref="ExecutionLogData"/>
		/// </summary>
		/// <param name="sampleId">The <paramref name="sampleId"/> of the sample to be resolved.</param>
		/// <returns>
		/// An <see cref="ExecutionLogData"/> describing the execution flow and possibly captured messages during the sample execution.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public IExecutionLogData GetExecutionLogAsDto(string sampleId)
		{
			if (string.IsNullOrEmpty(sampleId))
			{
				throw new ArgumentException("is null or empty", "sampleId");
			}
			CheckConnected();
		    var cdsId = GetClientId();
            using (var strm = GetExecutionLog(cdsId.ToString(), sampleId))
			{
				XmlReader xmlReader = new XmlTextReader(strm);
				return ExecutionLogData.ReadFromXmlDocument(xmlReader);
			}
		}

		/// <summary>
		/// The whole log is loaded into memory, and the returned MemoryStream wraps the received
		/// bytes. The caller owns and disposes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Stream GetExecutionLog(string cdsId, string sampleId)
		{
			var bytes = Call(() => ClientProxy.GetExecutionLog(cdsId, sampleId));
			return new MemoryStream(bytes);
		}

		/// <summary>
		/// Stops all non-finished samples that belong to the client.
		/// This operations leaves all samples that do not belong to the current client untouched. The execution
		/// of the samples cannot be resumed after it has been stopped.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be stopped. The operations are executed internally
		/// using a special client id.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void StopMySamples(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			StopMySamples();
		}

		/// <summary>
		/// Stops all non-finished samples that belong to the client.
		/// This operations leaves all samples that do not belong to the current client untouched. The execution
		/// of the samples cannot be resumed after it has been stopped.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be stopped. The operations are executed internally
		/// using a special client id.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void StopMySamples()
		{
			CheckConnected();
			var clientId = GetClientId();
			Call(() => ClientProxy.StopMySamples(clientId.ToString()));
		}

		/// <summary>
		/// Aborts execution of all non-finished samples that belong to the client.
		/// This operations leaves all samples that do not belong to the current client untouched. To resume
		/// execution, call HalRestart.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be aborted. The operations are executed internally
		/// using a special client id.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AbortMySamples(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			AbortMySamples();
		}

		/// <summary>
		/// Aborts execution of all non-finished samples that belong to the client.
		/// This operations leaves all samples that do not belong to the current client untouched. To resume
		/// execution, call HalRestart.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be aborted. The operations are executed internally
		/// using a special client id.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AbortMySamples()
		{
			CheckConnected();
			var clientId = GetClientId();
			Call(() => ClientProxy.AbortMySamples(clientId.ToString()));
		}

		/// <summary>
		/// Aborts execution of all non-finished samples that do not belong to the client.
		/// This operations leaves all samples that belong to the current client untouched. To resume
		/// execution, call HalRestart.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be aborted. The operations are executed internally
		/// using a special client id.
		/// </summary>
		/// <param name="roleName">The role name of the users in the CRC.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AbortTheirSamples(string roleName)
		{
			CheckConnected();
			Call(() => ClientProxy.AbortTheirSamples(roleName));
		}

		/// <summary>
		/// Aborts execution of all non-finished samples.
		/// The operation aborts all samples that belong to any client.
		/// To distinguish the behavior of this operation compared to other operations:
		/// <list type="bullet">
		/// <item><description>StopMySamples: Stop execution of my own samples.</description></item>
		/// <item><description>AbortMySamples: Abort execution of my own samples.</description></item>
		/// <item><description>AbortTheirSamples: Abort execution of samples that do not belong to me.</description></item>
		/// <item><description>AbortAllSamples: Abort all samples.</description></item>
		/// </list>
		/// This method works on a per-connection level. This means that calling this operation on one machine
		/// object will not have any effect on other machine objects owned by the same client.
		/// This operation uses the client id returned by the <see cref="ClientId"/> parameter.
		/// In remote scenarios, only the remote client will be aborted. The operations are executed internally
		/// using a special client id.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AbortAllSamples()
		{
			CheckConnected();
			Call(() => ClientProxy.AbortAllSamples());
		}

		/// <summary>
		/// Returns whether the scheduler is ready to start processing jobs.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <returns>
		/// 	<see langword="true"/> if scheduler is ready; otherwise, <see langword="false"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool IsCdsReady(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return IsCdsReady();
		}

		/// <summary>
		/// Returns whether the scheduler is ready to start processing jobs.
		/// </summary>
		/// <returns>
		/// 	<see langword="true"/> if scheduler is ready; otherwise, <see langword="false"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool IsCdsReady()
		{
			CheckConnected();
			var clientId = GetClientId();
			return Call(() => ClientProxy.IsCdsReady(clientId.ToString()));
		}

		/// <summary>
		/// Sets the ready information for the current client application.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="state">new state of the scheduler</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetCdsReady(string clientId, bool state)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			SetCdsReady(state);
		}

		/// <summary>
		/// Sets the ready information for the current client application.
		/// </summary>
		/// <param name="state">new state of the scheduler</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetCdsReady(bool state)
		{
			CheckConnected();
			var clientId = GetClientId();
			Call(() => ClientProxy.SetCdsReady(clientId.ToString(), state));
		}
		#region testing only

		/// <summary>
		/// Performs a stepwise continue with the current execution.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DisableStepwiseExecution()
		{
			CheckConnected();
			Call(() => ClientProxy.DisableStepwiseExecution());
		}

		/// <summary>
		/// This call is used for stepwise execution of a sample.
		/// It kicks off the execution of an action block and jumps over all pass blocks that follows it.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void StepToNextActivity()
		{
			CheckConnected();
			Call(() => ClientProxy.StepToNextActivity());
		}

		/// <summary>
		/// Cleans the job queue and aborts all non-finished samples.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DeleteSchedule()
		{
			CheckConnected();
			Call(() => ClientProxy.DeleteSchedule());
		}

		#endregion

		/// <summary>
		/// Calculates the schedule. The schedule will be stored in the scheduler for later usage when
		/// executing the same sample set.
		/// <warning>
		/// This method will not delete any other calculated schedules that are already available in
		/// the scheduler. Use DeleteSchedule to delete all calculated schedules.
		/// </warning>
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="samples">The samples to calculate the schedule for.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void CalculateSchedule(string clientId, IEnumerable<ISample> samples)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			CalculateSchedule(samples);
		}

		/// <summary>
		/// Calculates the schedule. The schedule will be stored in the scheduler for later usage when
		/// executing the same sample set.
		/// <warning>
		/// This method will not delete any other calculated schedules that are already available in
		/// the scheduler. Use DeleteSchedule to delete all calculated schedules.
		/// </warning>
		/// </summary>
		/// <param name="samples">The samples to calculate the schedule for.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void CalculateSchedule(IEnumerable<ISample> samples)
		{
			CheckConnected();
			// samples is enumerated here, again by CreateScriptArray, and again on a retry. It
			// must therefore yield the same sample objects each time, or the reduced scripts will
			// not be the ones sent.
			foreach (var sample in samples)
			{
				ReduceScriptIfCached(sample);
			}
			var clientId = GetClientId();
			try
			{
				var scripts = XmlObjectFactory.CreateScriptArray(samples);
				Call(() => ClientProxy.CalculateSchedule(clientId.ToString(), scripts));
			}
			catch (PalSchedulerMissedCacheHitException)
			{
				ExpandSamplesAndCleanCache(samples);
				CalculateSchedule(clientId.ToString(), samples);
			}
		}

        /// <summary>
        /// Puts the shadow cache on every sample and restores the full method script for samples
        /// that carry only a hash. The shadow cache is then emptied, so ReduceScriptIfCached strips
        /// nothing until entries are added again.
        /// </summary>
        private void ExpandSamplesAndCleanCache(IEnumerable<ISample> samples)
        {
            foreach (var sample in samples)
            {
                // Assigned to every sample, not only the hash-only ones, so each sample refers to
                // the same cache instance.
                sample.AssignedMethodCache = methodCacheShadow;
				if (sample.ContainsOnlyMethodHash)
				{
					sample.RestoreMethodScript(methodCacheShadow);
				}
            }
            // Clearing must come after the restore loop, because RestoreMethodScript reads from
            // this cache.
            methodCacheShadow.Clear();
        }

        /// <summary>
		/// Reads the calculated schedule (for overlappable scheduler) or schedule resulting from an execution.
		/// <remarks>Method works only in remote mode! For local mode don't use this method but read the interface <see cref="ISourceContext"/> for information that is provided by the local. </remarks>
		/// </summary>
		/// <param name="sampleIds">The sample ids that shall be checked or null to return information for all samples in the queue.</param>
		/// <param name="includeResources">flag to include resources</param>
		/// <returns>
		/// The schedule or execution log, depending on the selected execution mode.
		/// null if no schedule was calculated yet.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ITimingInformation ReadSchedule(IList<string> sampleIds, bool includeResources)
		{
			CheckConnected();
			var arrayOfIds = sampleIds == null ? null : sampleIds.ToArray();
			TimingInformationDataType wsCalculatedTiming = Call(() => ClientProxy.ReadSchedule(arrayOfIds, includeResources));
			if (wsCalculatedTiming == null) return null;
			if (wsCalculatedTiming.SampleTimings == null) return null;

			if (wsCalculatedTiming.SampleTimings.SampleTimingInformation == null) return null;

			var resources = new List<IResourceDescription>();
            if (wsCalculatedTiming.AllocatedResources != null)
            {
                foreach (var resource in wsCalculatedTiming.AllocatedResources)
                {
                    // Enum.Parse throws if the scheduler sends a type name this client does not
                    // define.
                    resources.Add(new ResourceDescription(resource.id, (ResourceType)Enum.Parse(typeof(ResourceType), resource.type.ToString()), resource.positionCount));
                }
            }
			
			var sampleTiming = new List<ISampleTimingInformation>();

			var actionBlocks = new List<IActionBlockTimingInformation>();
            if (wsCalculatedTiming.SampleTimings != null)
			foreach (var actionBlock in wsCalculatedTiming.SampleTimings.ActionBlocks)
			{
				actionBlocks.Add(new ActionBlockTimingInformation(actionBlock.id, (ActionBlockType)Enum.Parse(typeof(ActionBlockType), actionBlock.type), (ResourceType)Enum.Parse(typeof(ResourceType), actionBlock.assignedResourceType), actionBlock.assignedResourceName, actionBlock.assignedResourceIndex, actionBlock.startTime, actionBlock.duration));
			}

            List<IActionBlockTimingInformation> AbBlocks;

			if (wsCalculatedTiming.SampleTimings != null)
				if (wsCalculatedTiming.SampleTimings.SampleTimingInformation != null)
					foreach (var sampleTimingDataType in wsCalculatedTiming.SampleTimings.SampleTimingInformation)
					{
						AbBlocks = new List<IActionBlockTimingInformation>();

							foreach (var actionblockRef in sampleTimingDataType.ActionBlockRefs)
							{
								// References are resolved by id against the blocks built above. A
								// reference with no matching block is dropped, so a sample can end
								// up with fewer blocks than references. Find is a linear search
								// per reference.
								var found = actionBlocks.Find(x => x.Id == actionblockRef.referenceId);

								if (found != null)
									AbBlocks.Add(new ActionBlockTimingInformationReference(actionblockRef.id, found));
							}


						sampleTiming.Add(new SampleTimingInformation(sampleTimingDataType.sampleId,
						                                             sampleTimingDataType.startTime,
						                                             AbBlocks));
					}

			return new TimingInformation(resources, sampleTiming, actionBlocks);
		}

		/// <summary>
		/// Reads the entire schedule from cds.
		/// </summary>
		/// <returns>Returns the whole merged schedule of all currently calculated/executed samples.</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ITimingInformation ReadEntireSchedule()
		{
			var wsCalculatedTiming = Call(() => ClientProxy.ReadEntireSchedule());
			if (wsCalculatedTiming == null) return null;
			if (wsCalculatedTiming.SampleTimings == null) return null;
			if (wsCalculatedTiming.SampleTimings.SampleTimingInformation == null) return null;

			var resources = new List<IResourceDescription>();
            if (wsCalculatedTiming.AllocatedResources != null)
            {
                foreach (var resource in wsCalculatedTiming.AllocatedResources)
                {
                    resources.Add(new ResourceDescription(resource.id, (ResourceType)Enum.Parse(typeof(ResourceType), resource.type), resource.positionCount));
                }
            }

			var sampleTiming = new List<ISampleTimingInformation>();

			var actionBlocks = new List<IActionBlockTimingInformation>();
			if (wsCalculatedTiming.SampleTimings != null)
			{
				foreach (var actionBlock in wsCalculatedTiming.SampleTimings.ActionBlocks)
				{
					actionBlocks.Add(new ActionBlockTimingInformation(actionBlock.id, (ActionBlockType)Enum.Parse(typeof(ActionBlockType), actionBlock.type),
					                                                  (ResourceType)
					                                                  Enum.Parse(typeof(ResourceType), actionBlock.assignedResourceType), actionBlock.assignedResourceName,
					                                                  actionBlock.assignedResourceIndex, actionBlock.startTime, actionBlock.duration));
				}

				if (wsCalculatedTiming.SampleTimings.SampleTimingInformation != null)
					foreach (var sampleTimingDataType in wsCalculatedTiming.SampleTimings.SampleTimingInformation)
					{
						List<IActionBlockTimingInformation> emptiedActionBlockIdsForSameMethods = new List<IActionBlockTimingInformation>();

						foreach (var actionblockRef in sampleTimingDataType.ActionBlockRefs)
						{
							var found = actionBlocks.Find(x => x.Id == actionblockRef.referenceId);

							if (found != null)
								emptiedActionBlockIdsForSameMethods.Add(new ActionBlockTimingInformationReference(actionblockRef.id, found));
						}

						sampleTiming.Add(new SampleTimingInformation(sampleTimingDataType.sampleId,
						                                             sampleTimingDataType.startTime,
						                                             emptiedActionBlockIdsForSameMethods));
					}
			}

			return new TimingInformation(resources, sampleTiming, actionBlocks);
		}


		/// <summary>
		/// Gets the sample execution status.
		/// </summary>
		/// <returns>
		/// An <see cref="ISampleStatus"/> instance representing the sample execution status.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SampleExecutionStatus GetSampleExecutionStatus()
		{
			return GetSampleExecutionStatus(null);
		}

		/// <summary>
		/// Gets the sample execution status.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <returns>
		/// An <see cref="ISampleStatus"/> instance representing the sample execution status.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SampleExecutionStatus GetSampleExecutionStatus(string clientId)
		{
			var wsSEM = Call(() => ClientProxy.GetSampleExecutionStatus(clientId));
			if (wsSEM == null)
			{
				return null;
			}
			
			var result = new SampleExecutionStatus
			{
				IsRunning = wsSEM.isRunning,
				ExecutionStartTime = wsSEM.executionStartTime
			};

			var wsJitteringAbs = new List<int>();
			// A missing list from the scheduler becomes an empty list, so callers never see a null
			// JitteringActionBlocks.
			if (wsSEM.JitteringActionBlocks != null)
			{
				wsJitteringAbs.AddRange(wsSEM.JitteringActionBlocks);
			}
			result.JitteringActionBlocks = wsJitteringAbs;

			var wsSSI = new List<SampleStateInfo>();
			if (wsSEM.SampleStates != null)
			{
				foreach (var wsSampleState in wsSEM.SampleStates)
				{
					var sampleState = new SampleStateInfo
					                  	{
					                  		ClientId = wsSampleState.clientId,
					                  		SampleId = wsSampleState.sampleId,
					                  		State = (SampleState) Enum.Parse(typeof (SampleState), wsSampleState.state),
					                  	};
					wsSSI.Add(sampleState);
				}
			}
			result.SampleStates = wsSSI;
			return result;
		}

        /// <summary>
        /// Gets the sequence status.
        /// </summary>
        /// <returns></returns>
        public SequenceStatus GetSequenceStatus()
        {
            // An empty string, not the connection's id, is sent as the client id.
            return GetSequenceStatus(string.Empty);
        }

        /// <summary>
        /// Gets the sequence status.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public SequenceStatus GetSequenceStatus(string clientId)
        {
            var wsSS = Call(() => ClientProxy.GetSequenceStatus(clientId));
            if (wsSS == null)
            {
                return null;
            }

            var result = new SequenceStatus
                             {
                                 StartTime = wsSS.startTime,
                                 EndTime = wsSS.endTime,
                                 CurrentSample = wsSS.CurrentSample == null ? null : new SampleStateInfo
                                                     {
                                                         ClientId = wsSS.CurrentSample.clientId,
                                                         SampleId = wsSS.CurrentSample.sampleId,
                                                         State = (SampleState) Enum.Parse(typeof (SampleState), wsSS.CurrentSample.state),
                                                         StartTime = wsSS.CurrentSample.startTime,
                                                         EndTime = wsSS.CurrentSample.endTime
                                                     }
                             };

            result.NextSample = wsSS.NextSample == null ? null : new SampleStateInfo
                                    {
                                        ClientId = wsSS.NextSample.clientId,
                                        SampleId = wsSS.NextSample.sampleId,
                                        State = (SampleState)Enum.Parse(typeof(SampleState), wsSS.NextSample.state),
                                        StartTime = wsSS.NextSample.startTime,
                                        EndTime = wsSS.NextSample.endTime
                                    };

            return result;
        }


		/// <summary>
		/// Disables the executor thread of the scheduler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DisableExecutor()
		{
			CheckConnected();
			Call(() => ClientProxy.DisableExecutor());
		}

		/// <summary>
		/// Enables the executor thread of the scheduler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void EnableExecutor()
		{
			CheckConnected();
			Call(() => ClientProxy.EnableExecutor());
		}

		/// <summary>
		/// Retrieves the total number of queued samples. This method returns the
		/// total number of queued samples of all client applications.
		/// </summary>
		/// <returns>
		/// The total number of queued samples.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetTotalNumberOfQueuedSamples()
		{
			CheckConnected();
			return Call(() => ClientProxy.GetTotalNumberOfQueuedSamples());
		}

		/// <summary>
		/// Retrieves the number of queued samples. This method returns only the
		/// number of queued samples of the current client application.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <returns>
		/// The number of queued samples.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetNumberOfQueuedSamples(string clientId)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return GetNumberOfQueuedSamples();
		}

		/// <summary>
		/// Retrieves the number of queued samples. This method returns only the
		/// number of queued samples of the current client application.
		/// </summary>
		/// <returns>
		/// The number of queued samples.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetNumberOfQueuedSamples()
		{
			CheckConnected();
			var clientId = GetClientId();
			return Call(() => ClientProxy.GetNumberOfQueuedSamples(clientId.ToString()));
		}

		/// <summary>
		/// Retrieves the total number of running samples. This method returns the
		/// total number of running samples of all client applications.
		/// </summary>
		/// <returns>The total number of running samples.</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetTotalNumberOfRunningSamples()
		{
			CheckConnected();
			return Call(() => ClientProxy.GetTotalNumberOfRunningSamples());
		}

		/// <summary>
		/// Returns timingInformation data that has been stored for the specified method name and last hash.
		/// If no timingInformation data can be found, the result will be null.
		/// </summary>
		/// <param name="methodName">The method name.</param>
		/// <param name="methodHash">The method hash.</param>
		/// <returns>
		/// TimingInformation if found;
		/// otherwise null.
		/// </returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ISampleTimingInformation ReadTimingInformationData(string methodName, string methodHash)
		{
			if (methodName == null)
			{
				throw new ArgumentNullException("methodName");
			}
			if (methodHash == null)
			{
				throw new ArgumentNullException("methodHash");
			}
			CheckConnected();

			var startOfMethod = Call(() => ClientProxy.ReadTimingInformationData(methodName, methodHash));

			var actionBlocks = new List<IActionBlockTimingInformation>();
			var sampleId = string.Empty;
			var sampleStartTime = 0;

			if (startOfMethod != null && startOfMethod.ActionBlocks != null)
			{
				foreach (var actionBlock in startOfMethod.ActionBlocks)
				{
					actionBlocks.Add(new ActionBlockTimingInformation(actionBlock.id,
					                                                  (ActionBlockType) Enum.Parse(typeof (ActionBlockType), actionBlock.type),
					                                                  (ResourceType) Enum.Parse(typeof (ResourceType), actionBlock.assignedResourceType),
																	  actionBlock.assignedResourceName, 
																	  actionBlock.assignedResourceIndex, 
																	  actionBlock.startTime, actionBlock.duration));
				}
				sampleId = startOfMethod.sampleId;
				sampleStartTime = startOfMethod.startTime;
			}
			return new SampleTimingInformation(sampleId, sampleStartTime, actionBlocks);
		}

		/// <summary>
		/// Stores the timing information data for the specified method name and last hash.
		/// </summary>
		/// <param name="methodName">The method name.</param>
		/// <param name="methodHash">The method hash.</param>
		/// <param name="sampleTimingInformationData">The timing information data.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void WriteTimingInformationData(string methodName, string methodHash, ISampleTimingInformation sampleTimingInformationData)
		{
			CheckConnected();
			var timingDataType = new MethodTimingInformationDataType
			{
				sampleId = sampleTimingInformationData.SampleId,
				startTime = sampleTimingInformationData.StartTime
			};
			// ActionBlocks is enumerated twice, once to count and once to fill. It must yield the
			// same number of items both times, or the index goes out of range or slots are left
			// null.
			timingDataType.ActionBlocks = new ActionBlockTimingInformationDataType[sampleTimingInformationData.ActionBlocks.Count()];
			var counter = 0;
			foreach (var actionBlock in sampleTimingInformationData.ActionBlocks)
			{
				timingDataType.ActionBlocks[counter] = new ActionBlockTimingInformationDataType
				                                       	{
				                                       		assignedResourceName = actionBlock.AssignedResourceId,
				                                       		assignedResourceIndex = actionBlock.AssignedResourceIndex,
				                                       		duration = actionBlock.Duration,
				                                       		id = actionBlock.Id,
				                                       		startTime = actionBlock.StartTime,
				                                       		type = actionBlock.Type.ToString()
				                                       	};
				++counter;
			}
			Call(() => ClientProxy.WriteTimingInformationData(methodName, methodHash, timingDataType));
		}

		/// <summary>
		/// Deletes the timing information data for the specified method name and last hash.
		/// </summary>
		/// <param name="methodName">The method name.</param>
		/// <param name="methodHash">The method hash.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DeleteTimingInformationData(string methodName, string methodHash)
		{
			CheckConnected();
			Call(() => ClientProxy.DeleteTimingInformationData(methodName, methodHash));
		}

		/// <summary>
		/// Deletes the all timing information data.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void DeleteAllTimingInformationData()
		{
			CheckConnected();
			Call(() => ClientProxy.DeleteAllTimingInformationData());
		}

		/// <summary>
		/// Method returns the number of scheduling entry patterns that are already learned.
		/// </summary>
		/// <returns>Number of stored/known data patterns</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int GetNumberOfStoredTimingInfos()
		{
			CheckConnected();
			return Call(() => ClientProxy.GetNumberOfStoredTimingInfos());
		}

		/// <summary>
		/// Retrieves the sample id and the line number which is currently executed for a specific client (machine object).
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <returns>The Id of the Sample and the current executed line</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public SampleExecutionInformation CurrentlyRunningSample(string clientId)
		{
			if (string.IsNullOrEmpty(clientId))
			{
				throw new ArgumentException("is null or empty", "clientId");
			}
			CheckConnected();
			try
			{
				var seitWS =
					Call(() => ClientProxy.CurrentlyRunningSample(clientId));
				return new SampleExecutionInformation(seitWS.clientId, seitWS.sampleId, seitWS.Value);
			}
			catch (CommunicationException e)
			{
				throw new PalOperationFailedException("Delta loginfo is too large. Call this operation again to get a smaller delta loginfo", e);
			}
		}

		#endregion

		#region Additional methods

		/// <summary>
		/// Reads the scheduler settings from the remote machine.
		/// </summary>
		/// <returns>The current settings</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ISchedulerSettings ReadSchedulerSettings()
		{
			CheckConnected();
			var settingsType = Call(() => ClientProxy.ReadSchedulerSettings());
			ISchedulerSettings ret =
				new SchedulerSettingsData(settingsType);
			return ret;
		}

		/// <summary>
		/// Writes the scheduler setting to the remote machine.
		/// </summary>
		/// <param name="clientId">The client id.</param>
		/// <param name="newSettings">The new settings.</param>
		/// <returns>The new settings</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public ISchedulerSettings WriteSchedulerSettings(string clientId, ISchedulerSettings newSettings)
		{
			CheckClientIdAndThrowExceptionOtherwise(clientId);
			return WriteSchedulerSettings(newSettings);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; 
		/// <c>false</c> to release only unmanaged resources.
		/// </param>
		private void Dispose(bool disposing)
		{
			// There is no finalizer in this class, so in practice only the disposing path with
			// true reaches this method.
			if (!disposed)
			{
				if (disposing)
				{
					CloseProxy();
				}
				disposed = true;
			}
		}

		#endregion

		#region events handling

		/// <summary>
		/// Translates the StoppedAtNextActivity push event into StoppedAtNextActivityEventArgs.
		/// Messages of another type, or with no NextActivity, are dropped silently.
		/// NextActivityBounds is read without a null check, so a message that carries NextActivity
		/// must also carry its bounds.
		/// </summary>
		private void ConsumeStoppedAtNextActivityEvent(object message, object args)
		{
			var myArgs = args as StoppedAtNextActivityEventArgsType;
			if (myArgs != null && myArgs.NextActivity != null)
			{
				var activityDescription = dataService.GetActivityDescription(myArgs.NextActivity.activityName);
				var activity = PalPlusApi.Remote.DataObjectFactory.CreateActivity(activityDescription, myArgs.NextActivity);
				ISourceBounds bounds =
					new SourceBoundsData(myArgs.NextActivityBounds.startLine,
										  myArgs.NextActivityBounds.startColumn,
										  myArgs.NextActivityBounds.endLine,
										  myArgs.NextActivityBounds.endColumn);
				var eventArgs = new StoppedAtNextActivityEventArgs(myArgs.clientId, myArgs.sampleId, activity, bounds);
				OnStoppedAtNextActivity(eventArgs);
			}
		}

		/// <summary>
		/// The handler is copied first, so a subscriber removed between the null check and the
		/// invocation cannot cause a null reference.
		/// </summary>
		private void OnStoppedAtNextActivity(StoppedAtNextActivityEventArgs args)
		{
			var snapshot = StoppedAtNextActivity;
			if (snapshot != null)
			{
				snapshot(this, args);
			}
		}

		/// <summary>
		/// Translates the SampleStateChanged push event. If the state name sent by the scheduler is
		/// not a SampleState member, it falls back to Created instead of throwing, so an unknown
		/// state never breaks the event path.
		/// </summary>
		private void ConsumeSampleStateChangedEvent(object message, object args)
		{
			var myArgs = args as SampleStateChangedEventArgsType;
			if (myArgs != null)
			{
				SampleState state;
			    // Enum.IsDefined with a string compares names exactly and is case sensitive, so a
			    // differently cased name takes the Created fallback.
			    if (Enum.IsDefined(typeof(SampleState), myArgs.newState))
			    {
                    state = (SampleState)Enum.Parse(typeof(SampleState), myArgs.newState);
			    }
			    else
			    {
			        state = SampleState.Created;
			    }
				var eventArgs = new SampleStateChangedEventArgs(
					myArgs.clientId,
					myArgs.sampleId,
					state,
					myArgs.invalidReason,
					myArgs.timestamp
				);
				OnSampleStateChanged(eventArgs);
			}
		}

		private void OnSampleStateChanged(SampleStateChangedEventArgs args)
		{
			var snapshot = SampleStateChanged;
			if (snapshot != null)
			{
				snapshot(this, args);
			}

		}

		private void ConsumeScheduleUpdatedEvent(object message, object args)
		{
			var snapshot = ScheduleUpdated;
			if (snapshot != null)
			{
				// args is passed through as EventArgs. A message of another type reaches
				// subscribers as null.
				snapshot(this, args as EventArgs);
			}
		}

		private void ConsumeSequenceAbortedEvent(object message, object args)
		{
			NotifySequenceAborted();
		}

		private void NotifySequenceAborted()
		{
			var snapshot = SequenceAborted;
			if (snapshot != null)
			{
				snapshot(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Translates the ScheduleExecutionEvent push event. Messages of another type are ignored.
		/// The event type name must match a ScheduleRuntimeEvent member exactly, because Enum.Parse
		/// throws on an unknown name.
		/// </summary>
		private void ConsumeScheduleExecutionEvent(object message, object args)
		{
			var myArgs = args as ScheduleEventArgsType;
			if (myArgs == null)
			{
				return;
			}

			// The event is read twice here without a snapshot. Every other raise in this class
			// copies the handler first.
			if (ScheduleExecutionEvent != null)
			{
				var eventType = (ScheduleRuntimeEvent)Enum.Parse(typeof(ScheduleRuntimeEvent), myArgs.eventType);
				ScheduleExecutionEvent(this, new ScheduleEventArgs(eventType, myArgs.actionblockId, myArgs.timestamp));
			}
		}

		#endregion
	}
}
