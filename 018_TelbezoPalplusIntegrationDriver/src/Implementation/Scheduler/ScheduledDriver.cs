/*
 * Runs sample execution for one client: it gets the machine services from the factory, wires a job
 * processor and a lock manager to them, and tracks whether a sample can currently run. Connecting
 * passes the role and client id to the locking, method store and job processor, attaches them,
 * then reads the GC or LC configuration to subscribe to its injected signal and polls the robot
 * state. Outside offline simulation, a background thread repeats that poll every 20 seconds until
 * the driver is disposed. GUI-status notifications poll too, and a Reset notification forces a
 * disconnect. Changes to the can-run flag or the job processor's idle state raise
 * DriverStatusChanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.Scheduler;
using NLog;
namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
	/// <summary>
	/// Specialized driver starting and controlling sample execution.
	/// </summary>
	internal class ScheduledDriver : PalPlusDriver
	{
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();
		private readonly ISampleExecutionService sampleExecutionService;
		private readonly ISchedulerAdministrationService schedulerAdministrationService;
		private readonly IMachineDataService machineDataService;
		private readonly IMachineControlService machineControlService;
		private readonly IMachineStatusService machineStatusService;
		private readonly IMachineRemoteService remoteService;
		private readonly LockManager lockManager;
		private readonly JobProcessor jobProcessor;
		private readonly List<IScriptExtensionProvider> scriptExtensions = new List<IScriptExtensionProvider> ();
		private readonly MethodStore methodStore;
		private readonly Thread keepAliveThread;
		/// <summary>
		/// Signal whose SignalInjected notifications are enabled; null when none. EnableSignal
		/// swaps it, and DisconnectInternal disables and clears it.
		/// </summary>
		private MachineObjectReference currentInjectedSignal = null;
		/// <summary>
		/// Cached result of CanExecuteSample. Write it only through CanRunSample so that a change
		/// raises a status event. It starts false, so IsBusy is true until the first successful
		/// poll.
		/// </summary>
		private bool canRunSample;

		#region Construction

		/// <remarks>Ownership of scriptExtensions is an implementation detail and shall not be relied upon.</remarks>
		public ScheduledDriver (string description, IServiceFactory factory, IEnumerable<IScriptExtensionProvider> scriptExtensions)
		: base (description, factory)
		{
			// A null sequence leaves the list empty. Otherwise the items are copied into this
			// list, which Dispose clears.
			if (scriptExtensions != null) {
				this.scriptExtensions.AddRange (scriptExtensions);
			}

			this.remoteService = factory.GetService<IMachineRemoteService> ();
			this.machineDataService = factory.GetService<IMachineDataService> ();
			this.machineStatusService = factory.GetService<IMachineStatusService> ();
			this.machineControlService = factory.GetService<IMachineControlService> ();
			this.schedulerAdministrationService = factory.GetService<ISchedulerAdministrationService> ();
			this.sampleExecutionService = factory.GetService<ISampleExecutionService> ();

			this.methodStore = new MethodStore ();

			this.lockManager = new LockManager ();
			this.jobProcessor = new JobProcessor (this.Features);
			this.jobProcessor.IdleStateChanged += this.HandleIdleStateChanged;

			// Subscribed for the driver's whole life; see HandleNotificationReceived for the
			// events that act.
			this.machineStatusService.NotificationReceived += this.HandleNotificationReceived;

			// In offline simulation no keep-alive thread is created and keepAliveThread stays
			// null. The thread is a background thread, so it does not keep the process running.
			if (!IsOfflineSimulation) {
				this.keepAliveThread = new Thread (this.RunKeepAlive);
				this.keepAliveThread.IsBackground = true;
				this.keepAliveThread.Start ();
			}
		}

		#endregion
		#region PalPlusDriver impl

		/// <inheritdoc/>
		protected override void StartupInternal (System.Net.IPEndPoint driverEndpoint)
		{
			// empty since startup of any services shall happen in driver context
		}

		/// <inheritdoc/>
		protected override void ShutdownInternal ()
		{
			this.lockManager.Detach ();
			this.jobProcessor.Detach ();
		}

		/// <inheritdoc/>
		protected override void ConnectInternal (string host, int port, string role)
		{
			// The role serves as the chromatography system name. UpdateRuntimeConfiguration reads
			// Locking.GCName, so these assignments and the attaches must come before it.
			this.Locking.GCName = role;
			this.MethodStore.GCName = role;

			this.JobProcessor.ClientId = this.ClientId;
			this.jobProcessor.Role = this.Locking.GCName;

			this.Locking.ClientId = this.ClientId;

			this.jobProcessor.Attach (this.sampleExecutionService, PalPlusServices.GetService<IMachineMaintenanceService> ());
			this.lockManager.Attach (machineControlService, schedulerAdministrationService);

			UpdateRuntimeConfiguration ();
			UpdateRobotState ();
		}

		protected override void DisconnectInternal ()
		{
			// Locks are released only while the remote connection is still up.
			if (this.Locking != null && this.remoteService.IsConnected) {
				this.Locking.ReleaseLocks ();
			}

			// The subscription is dropped on disconnect so that the next connect sets it up again
			// through EnableSignal.
			if (this.currentInjectedSignal != null) {
				this.NotificationProcessor.DisableNotifications (currentInjectedSignal);
				this.currentInjectedSignal = null;
			}
		}

		/// <inheritdoc/>
		public override bool AllowMaintenanceAccess (bool verifyLock)
		{
			// Needs the maintenance lock. With verifyLock, AssureLock must also succeed; with
			// verifyLock false, holding the lock is enough and AssureLock is not called.
			return this.Locking.HasMaintenanceLock && (!verifyLock || this.Locking.AssureLock (PalPlusLockType.Maintenance));
		}

		/// <inheritdoc/>
		internal override void Recover (Guid clientId)
		{
			this.JobProcessor.RecoverState (clientId);
			this.OnDriverStatusChanged (new DriverStatusEventArgs (this.DriverStatus));
		}

		/// <inheritdoc/>
		protected override bool IsBusy {
			get {
				// Busy is the inverse of CanRunSample, so a failed or never-run poll reports the
				// driver as busy.
				return !this.CanRunSample;
			}
		}

		/// <inheritdoc/>
		protected override bool IsProcessing {
			get {
				return this.JobProcessor.HasSamplesRunning;
			}
		}
		#endregion

		private void HandleIdleStateChanged (object sender, EventArgs e)
		{
			this.OnDriverStatusChanged (new DriverStatusEventArgs (this.DriverStatus));
		}

		private void RunKeepAlive ()
		{
			try {
				RunKeepAliveInternal ();
			} catch (Exception exception) {
				// The exception is logged as fatal and rethrown, which ends the keep-alive thread.
				exception.ToString ();  // in debugger: view thread (disappeared) exceptions
				logger.FatalException ("Unhandled exception occurred.", exception);
				throw;
			}
		}

		private void RunKeepAliveInternal ()
		{

			{
				// Wraps each poll so that PalException, communication, timeout and argument
				// exceptions do not end the loop. Any other exception type reaches RunKeepAlive.
				var sendKeepAlive = (Action<Action>)((action) => {
					try {
						action.Invoke ();
					} catch (PalException) {
						// ignored
					} catch (System.ServiceModel.CommunicationException) {
						// ignored
					} catch (TimeoutException) {
						// ignored
					} catch (ArgumentException) {
					}
				});

				do {
					this.remoteService.ConnectionContext.CheckOrWait ();
					// Polls only when keep-alive is enabled and a connection state has been set.
					if (this.EnableKeepAlive && this.ConnectionState != ConnectionState.Undefined) {
						sendKeepAlive (this.UpdateRobotState);
					}
					// disposed is checked only after the sleep, so the loop can keep running up to
					// 20 seconds after disposal.
					Thread.Sleep (TimeSpan.FromSeconds (20.0));
				} while (!this.disposed);
			}
			logger.Trace ("Stop KeepAlive the Driver got Disposed");
		}

		private void UpdateRobotState ()
		{
			try {
				var sampleSchedulerService = this.sampleExecutionService;

				// If the service is null or the call throws one of the caught types, CanRunSample
				// keeps its previous value.
				if (sampleSchedulerService != null) {
					this.CanRunSample = sampleSchedulerService.CanExecuteSample (this.ClientId.ToString ());
				}
			} catch (PalException) {
				// ignored
			} catch (System.ServiceModel.CommunicationException) {
				// ignored
			} catch (TimeoutException) {
				// ignored
			}
		}

		/// <summary>
		/// Reads relevant configuration data from the model which might have been
		/// changed after the driver startup.
		/// </summary>
		internal void UpdateRuntimeConfiguration ()
		{
			try {
				// Read GC Configuration

				if (!string.IsNullOrEmpty (this.Locking.GCName)) 	// check for null or blank
				{
					// The name prefix selects the model. For example "GC1" is looked up among
					// GCDescription objects and "LC2" among LCDescription objects. Any other name
					// only logs a warning and subscribes to nothing.
					if (this.Locking.GCName.StartsWith("GC"))
					{
						PalPlusObjects.MachineObjects.GC gcSystem = null;
						var gcDescriptionReference = MachineObjectReference.FromDescription ("GCDescription");
						// Scans every GC object by name; if several match, the last one wins.
						foreach (var data in this.machineDataService.GetMachineObjects (gcDescriptionReference, ParameterFragment.None))
						{
							if (data.Name == this.Locking.GCName)
							{
								gcSystem = data.ToModelObject<PalPlusObjects.MachineObjects.GC>();
							}
						}

						if (gcSystem != null)
						{
							// The listing used ParameterFragment.None, so the match is read again
							// with ParameterFragment.Children before Injected is read.
							gcSystem = this.machineDataService.GetMachineObject (gcSystem.GetReference (), ParameterFragment.Children).ToModelObject<PalPlusObjects.MachineObjects.GC>();

							// Configuration from GC
							var injectedSignalValue = gcSystem.Injected.Value;
							if (injectedSignalValue != null)
							{
								this.EnableSignal(injectedSignalValue);
							}
							else
							{
								logger.Warn ("No signal associated with the Injected parameter of the GC {0}.", gcSystem);
							}
						}
						else
						{
							logger.Warn ("No GC object found with name " + this.Locking.GCName);
						}
					}
					else if (this.Locking.GCName.StartsWith("LC"))
					{
						PalPlusObjects.MachineObjects.LC system = null;
						var lcDescriptionReference = MachineObjectReference.FromDescription ("LCDescription");
						foreach (var data in this.machineDataService.GetMachineObjects (lcDescriptionReference, ParameterFragment.None))
						{
							if (data.Name == this.Locking.GCName)
							{
								system = data.ToModelObject<LC>();
							}
						}

						if (system != null)
						{
							system = this.machineDataService.GetMachineObject (system.GetReference (), ParameterFragment.Children).ToModelObject<LC>();

							// Configuration from LC

							// Note the 1st available input will be chose!
							MachineObjectReference injectedSignalValue = system.Injected1.Value;
							if (injectedSignalValue == null)
							{
								injectedSignalValue = system.Injected2.Value;
							}
							if (injectedSignalValue == null)
							{
								injectedSignalValue = system.Injected3.Value;
							}
							if (injectedSignalValue == null)
							{
								injectedSignalValue = system.Injected4.Value;
							}

							if (injectedSignalValue != null)
							{
								this.EnableSignal(injectedSignalValue);
							}
							else
							{
								logger.Warn ("No signal associated with the Injected parameter of the LC {0}.", system);
							}
						}
						else
						{
							logger.Warn ("No LC object found with name " + this.Locking.GCName);
						}
					}
					else
					{
						logger.Warn ("{0} is not a GC or LC Chromatography system. Notification (InjectSignal) are NOT enabled!", this.Locking.GCName);
					}
				}
			}
			catch (PalException exception) {
				logger.ErrorException ("Unable to update runtime configuration.", exception);
			}
			catch (System.ServiceModel.CommunicationException exception) {
				logger.ErrorException ("Communication error.", exception);
			}
			catch (TimeoutException exception) {
				logger.ErrorException ("Communication error.", exception);
			}
		}

		private void EnableSignal(MachineObjectReference injectedSignal)
		{
			// The previous signal is disabled only if it differs from the new one. The same signal
			// is enabled again and stays current.
			if (injectedSignal != null) {
				// check if new signal differs from the current one
				if (this.currentInjectedSignal != null && !object.Equals (this.currentInjectedSignal, injectedSignal)) {
					// disable notification of the previous signal
					this.NotificationProcessor.DisableNotifications (currentInjectedSignal);
				}
				// enable notification
				this.NotificationProcessor.EnableNotifications (injectedSignal, PalPlusNotificationEvent.SignalInjected);
				// update current signal
				this.currentInjectedSignal = injectedSignal;
				logger.Info ("Injected signal subscription set up for MachineObject {0}.", injectedSignal);
			} else {
				logger.Warn ("No signal associated with the Injected parameter of the GC or LC object");
			}
		}

		private void HandleNotificationReceived (object sender, Base.NotificationEventArgs e)
		{
			// Any other notification event is ignored.
			if (e.NotificationEvent == Notification.NotifyGuiStatus) {
				this.UpdateRobotState ();
			} else if (e.NotificationEvent == Notification.Reset) {
				logger.Info ("A disconnect operation has been requested via notification.");
				this.ForceDisconnect ();
			}
		}

		private void ForceDisconnect ()
		{
			// Disconnect failures are logged and not passed back to whoever raised the
			// notification.
			try {
				this.Disconnect ();
			} catch (Exception exception) {
				logger.ErrorException ("Disconnect request may have been incomplete.", exception);
			}
		}

		internal bool CanRunSample {
			get { return this.canRunSample; }

			private set {
				// The event is raised only on an actual change, so repeated 20-second polls with
				// the same result stay silent.
				if (this.canRunSample != value) {
					this.canRunSample = value;
					this.OnDriverStatusChanged (new DriverStatusEventArgs (this.DriverStatus));
				}
			}
		}

		internal IEnumerable<IScriptExtensionProvider> ScriptExtensions {
			get { return this.scriptExtensions; }
		}

		internal LockManager Locking {
			get { return this.lockManager; }
		}

		/// <inheritdoc/>
		protected internal override Telbezo.Palplus.Base.StatusMessage StatusMessage {
			get {
				// A base message takes precedence. Otherwise the name of the first running job is
				// shown, or else the DriverStatus text.
				var statusMessage = base.StatusMessage;
				if (statusMessage != null) {
					return statusMessage;
				}

				var driverStateMessage = this.DriverStatus.ToString();

				var jobProcessor = this.JobProcessor;
				if (jobProcessor.HasSamplesRunning) {
					foreach (var job in jobProcessor.JobInfos) {
						if (job.JobState == PalPlusSampleState.Running) {
							return new StatusMessage (this.ClientId, null, string.Format ("Running sample {0}", job.DisplayName));
						}
					}
				}

				return new StatusMessage (this.ClientId, null, driverStateMessage);
			}
		}

		internal MethodStore MethodStore {
			get { return this.methodStore; }
		}

		internal JobProcessor JobProcessor {
			get {
				return this.jobProcessor;
			}
		}

		/// <inheritdoc/>
		protected override void Dispose (bool disposing)
		{
			// Clearing runs only while not yet disposed; base.Dispose is called in every case.
			if (!this.disposed) {
				this.jobProcessor.Clear ();
				this.scriptExtensions.Clear ();
				this.methodStore.Clear ();
			}

			base.Dispose (disposing);
		}
	}
}
