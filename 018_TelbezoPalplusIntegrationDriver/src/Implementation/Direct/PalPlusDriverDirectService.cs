/*
 * Gives callers direct, activity-by-activity control of the machine through the driver: it opens
 * execution sessions, supplies activity definitions, keeps resource locks and sets up notification
 * subscriptions. Sessions made by CreateExecutionSession are kept in a list that RemoveSession,
 * Disconnect, InvalidateSessions and the abort request work on. The lock state is recorded in
 * currentLockedResources under lockingSync, so IsLocked, HasLock and Unlock answer from the last
 * successful LockResource call without asking the machine. Reset combines the parts: it drops any
 * held lock, locks the heads, runs a Reset activity in a short-lived session per head, invalidates
 * the open sessions and unlocks in finally. Status members and events are forwarded to the
 * DirectDriver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    // internal as we have a public service interface
    internal class PalPlusDriverDirectService : ServiceBase, IPalPlusDirectService
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(PalPlusDriverDirectService).FullName);
        /// <summary>
        /// Settable after construction and not null-checked like the three machine services, yet
        /// every definition lookup and ApplyActivityDefinitionDefaults read it.
        /// </summary>
        internal DefinitionsManager DefinitionsManager { get; set; }
        private readonly IMachineDataService machineDataService;
        private readonly IMachineControlService machineControlService;
        private readonly IMachineExecutionService machineExecuteService;
        /// <summary>
        /// Open sessions in creation order; entries are added by CreateExecutionSession and taken
        /// out by RemoveSession or by Disconnect clearing the list.
        /// </summary>
        private readonly List<DirectExecutionSession> sessions = new List<DirectExecutionSession>();
        /// <summary>
        /// Flags of the resources this instance locked with its last successful Lock;
        /// RobotResources.None means nothing is held, and IsLocked tests for any non-zero value.
        /// </summary>
        private RobotResources currentLockedResources;
        /// <summary>
        /// Guards currentLockedResources and serialises the Lock, Unlock and CanLock calls to the
        /// control service so the record matches the machine's answer.
        /// </summary>
        private object lockingSync = new object();

        internal PalPlusDriverDirectService(PalPlusDriver driver, DefinitionsManager definitionsManager, IMachineRemoteService machineRemoteService,
            IMachineDataService machineDataService, IMachineExecutionService machineExecuteService, IMachineControlService machineControlService)
            : base(driver, machineRemoteService)
        {
            // The three machine services are required up front; each one is used later without
            // further null checks.
            if (machineDataService == null)
                throw new ArgumentNullException("machineDataService");
            if (machineControlService == null)
                throw new ArgumentNullException("machineControlService");
            if (machineExecuteService == null)
                throw new ArgumentNullException("machineExecuteService");

            this.machineDataService = machineDataService;
            this.machineControlService = machineControlService;
            this.machineExecuteService = machineExecuteService;
            DefinitionsManager = definitionsManager;

        }

        /// <summary>
        /// The driver handed to the base constructor must be a DirectDriver, otherwise any member
        /// that goes through this property throws InvalidCastException.
        /// </summary>
        internal DirectDriver Driver { get { return (DirectDriver)base.Driver; } }

        
        
        public PalPlusDriverState DriverStatus
        {
            get { return Driver.DriverStatus; }
        }

        internal void RemoveSession(DirectExecutionSession session)
        {
            sessions.Remove(session);
        }

        /// <summary>
        /// True as soon as any open session reports that it is executing; with no sessions in the
        /// list the answer is false.
        /// </summary>
        public bool IsExecutingActivities
        {
            get
            {
                foreach (DirectExecutionSession s in sessions)
                {
                    if (s.IsExecutingActivities)
                        return true;
                }
                return false;
            }
        }

        public string StatusMessage
        {
            get 
            {
                // Returns an empty string when the driver has no status message or the message
                // text is null, and the localized text otherwise.
                try
                {
                    StatusMessage statusMsg = Driver.StatusMessage;
                    if ((statusMsg != null) && (statusMsg.Message != null))
                        return statusMsg.GetLocalizedMessage();
                    return string.Empty;
                }
                catch (PalException exc)
                {
                    // The Raise helpers return the exception object that is thrown here, so
                    // machine-side PalExceptions and timeouts reach callers as driver errors.
                    throw RaiseInternalDriverError(exc);
                }
                catch (TimeoutException exc)
                {
                    throw RaiseDriverCommunicationError(exc);
                }
            }
        }
        
        /// <summary>
        /// The add and remove accessors attach handlers straight to the driver's event, so this
        /// service stores no handlers and the sender is whatever the driver passes.
        /// </summary>
        public event EventHandler<StatusMessageEventArgs> StatusMessageUpdated
        {
            add { Driver.StatusMessageChanged += value; }
            remove { Driver.StatusMessageChanged -= value; }
        }

        public event EventHandler<NotificationEventArgs> NotificationReceived
        {
            add { Driver.NotificationProcessor.NotificationReceived += value; }
            remove { Driver.NotificationProcessor.NotificationReceived -= value; }
        }

        public event EventHandler<DriverStatusEventArgs> DriverStatusChanged
        {
            add { Driver.DriverStatusChanged += value; }
            remove { Driver.DriverStatusChanged -= value; }
        }

        /// <summary>
        /// Requires a connection, then asks the control service to enter activity execution mode
        /// for this client before any session object exists; a PalException there becomes
        /// DriverOperationFailed and no session is added.
        /// </summary>
        public virtual IDirectExecutionSession CreateExecutionSession(string sessionName, PalPlusResourceType resources, bool throwErrorOnExecuteActivity)
        {
            CheckConnected();
            try
            {
                machineControlService.EnterActivityExecutionMode(Driver.ClientId);
            }
            catch (PalException exc)
            {
                throw RaiseDriverOperationFailed("Cannot Enter Activity Execution Mode! " + exc.Message, exc);
            }

            // The session gets this service as its owner and the requested resource type as
            // RobotResources; it is tracked in sessions until removed or disposed.
            DirectExecutionSession session = new DirectExecutionSession(Driver, this, machineExecuteService, machineDataService, sessionName, ToRobotResources(resources));
            session.ThrowRuntimeErrorOnExecuteActivity = throwErrorOnExecuteActivity;
            sessions.Add(session);
            return session;
        }

        internal static RobotResources ToRobotResources(PalPlusResourceType resources)
        {
            // A plain numeric cast, so the result is right only while the two enums share their
            // bit values; LeftHead combined with RightHead keeps the same bit pattern.
            return (RobotResources)resources;
        }

        internal static RobotResources ToRobotResources(PalPlusResourceLockType lockResources)
        {
            return (RobotResources)lockResources;
        }

        public IEnumerable<IActivityDefinition> GetActivityDefinitions()
        {
            // Because this method is an iterator, CheckConnected runs when enumeration starts, not
            // when the method is called.
            CheckConnected();
            foreach(var activityDefinition in DefinitionsManager.Activities.ClientDefinitions)
            {
                yield return activityDefinition;
            }
        }

        public IActivityDefinition GetActivityDefinition(string activitaName)
        {
            CheckConnected();
            return DefinitionsManager.Activities.GetClientDefinition(activitaName);
        }

        /// <summary>
        /// Attaches this service's DefinitionsManager to an Activity instance that has none, then
        /// copies defaults from the definition found by the activity name.
        /// </summary>
        public void ApplyActivityDefinitionDefaults(IActivity activity)
        {
            Activity actDefs = activity as Activity;
            if( (actDefs != null) && (actDefs.DefinitionsManager == null) )
            {
                actDefs.DefinitionsManager = DefinitionsManager;
            }
            
            // GetActivityDefinition checks the connection, so with no connection this throws after
            // the manager was already attached; an unknown name gives null and no parameter is
            // touched.
            IActivityDefinition actDef = GetActivityDefinition(activity.Name);
            if (actDef != null)
            {
                foreach (var param in actDef)
                {
                    // Every parameter with a default that is not an options enumeration is
                    // written, overwriting any value the activity already holds.
                    if (param.HasDefault && (!param.IsOptionsEnumeration))
                    {
                        activity[param.Name] = param.DefaultValue;
                    }
                }
            }
        }

        public IDirectExecutionSession CreateExecutionSession(string sessionName)
        {
            // Shorthand for a session on the left head that throws runtime errors on
            // ExecuteActivity.
            return CreateExecutionSession(sessionName, PalPlusResourceType.LeftHead, true);
        }

        public void Dispose()
        {
            Disconnect();
        }

        #region Disconnect

        /// <summary>
        /// Forgets the recorded lock without contacting the machine, then disposes every session.
        /// </summary>
        internal void Disconnect()
        {
            lock (lockingSync)
            {
                currentLockedResources = RobotResources.None;
            }

            if (sessions != null)
            {
                // Schleife auf Kopie, da sich sessions.Remove innerhalb des Loops ändern kann ...
                foreach (DirectExecutionSession session in sessions.ToList())
                {
                    session.Dispose();
                }
                // Clear removes whatever the disposed sessions did not already remove through
                // RemoveSession.
                sessions.Clear();
            }
        }

        #endregion Disconnect

        #region RequestActivityExecutionAbortForAllOpenSessions

        /// <summary>
        /// Error, Disconnected and Undefined states are rejected with an exception before any
        /// session is touched.
        /// </summary>
        public void RequestActivityExecutionAbortForAllOpenSessions()
        {
            // If the Driver state is Disconnected or in Error, we should not send anything the the PalPlus Machine.
            if ((DriverStatus == PalPlusDriverState.Error)
                || (DriverStatus == PalPlusDriverState.Disconnected) || (DriverStatus == PalPlusDriverState.Undefined))
                throw new DriverOperationFailedException(string.Format("The Driver is in an invalide state [{0}] !", DriverStatus));

            if (sessions != null)
            {
                foreach (DirectExecutionSession session in sessions)
                {
                    try
                    {
                        // A failure of one session's abort request is only logged at trace level,
                        // and the loop goes on to the remaining sessions.
                        session.RequestAbort(false);
                    }
                    catch (Exception exc)
                    {
                        logger.TraceException("RequestActivityExecutionAbortForAllOpenSessions", exc);
                    }
                }
            }

        }
        #endregion

        #region InvalidateSessions

        /// <summary>
        /// Has to be called from top level session for iinvalidation
        /// </summary>
        internal void InvalidateSessions()
        {
            // Takes the lock on the list object itself while each session is invalidated.
            lock (sessions)
            {
                foreach (DirectExecutionSession s in sessions)
                    s.Invalidate();
            }
        }

        #region Reset command

        /// <summary>
        /// SendReset will do a isolated reset on the machine in an own execution
        /// session.
        /// </summary>
        /// <remarks>This method should only be used for the load board handler. On 
        /// winmac there is running also the script engines and this will interrupt 
        /// possible running sessions. The funtionaliy is providing only a minimal
        /// support.</remarks>
        /// <returns>True if it reset successful.</returns>
        [Obsolete("use Reset() instead")]
        public bool SendReset()
        {
            return Reset();
        }

        /// <summary>
        /// Reset will do a isolated reset on the machine in an own execution
        /// session.
        /// </summary>
        /// <remarks>This method should only be used for the load board handler. On 
        /// winmac there is running also the script engines and this will interrupt 
        /// possible running sessions. The funtionaliy is providing only a minimal
        /// support.</remarks>
        /// <returns>True if it reset successful.</returns>
        /// <exception cref="DriverOperationFailedException">Driver not ready.</exception>
        public bool Reset()
        {
            // The state check sits outside the try, so a driver that is not Ready throws instead
            // of returning false.
            if (DriverStatus != PalPlusDriverState.Ready)
                throw new DriverOperationFailedException("The Driver is not Ready!" + DriverStatus);
            try
            {
                // Any earlier lock is released first so the lock below replaces it with the head
                // set needed for the reset.
                if (IsLocked)
                    Unlock();

                // A CogScidor robot type is treated as having a right head; then both heads are
                // locked and a second reset session runs.
                bool hasRightHead = Driver.Services.GetConfigurationService().GetSystemInformation().RobotType == PALRobotType.CogScidor;
                if (hasRightHead)
                    Lock(PalPlusResourceLockType.LeftHead | PalPlusResourceLockType.RightHead);
                else
                    Lock(PalPlusResourceLockType.LeftHead);

                // Each session is disposed by its using block before the next starts; the sessions
                // are made with throwErrorOnExecuteActivity true, so a failing Reset activity
                // throws and ends in the catch.
                using (IDirectExecutionSession session = CreateExecutionSession("Isolated Driver Reset Left Head Session", PalPlusResourceType.LeftHead, true))
                {
                    IActivity activity = session.CreateActivity(typeof(PalPlusObjects.Activities.Reset).Name);
                    session.Execute(activity);
                }
                if (hasRightHead)
                {
                    using (IDirectExecutionSession session = CreateExecutionSession("Isolated Driver Reset Right Head Session", PalPlusResourceType.RightHead, true))
                    {
                        IActivity activity = session.CreateActivity(typeof(PalPlusObjects.Activities.Reset).Name);
                        session.Execute(activity); 
                    }
                }
                // Open sessions are invalidated only after every reset activity has run; any
                // exception on the way returns false and skips this.
                InvalidateSessions();
                return true;
            }
            catch (Exception exc)
            {
                logger.TraceException("SendReset", exc);
                return false;
            }
            finally
            {
                // Runs on success and failure; Unlock returns true at once when nothing is
                // recorded as locked.
                Unlock();
            }
        }
       
        #endregion
        
        #endregion InvalidateSessions

        #region Locking Functions

        /// <summary>
        /// Any exception from the control service is logged at debug level and gives false with the
        /// record unchanged.
        /// </summary>
        public bool Lock(PalPlusResourceLockType lockType)
        {
            lock (lockingSync)
            {
                RobotResources resources = ToRobotResources(lockType);
                bool lockedResources = false;
                try
                {
                    lockedResources = machineControlService.LockResource(Driver.ClientId, resources);
                }
                catch (Exception exc)
                {
                    logger.DebugException("Lock " + lockType, exc);
                    return false;
                }
                if (lockedResources)
                    currentLockedResources = resources;
                return lockedResources;
            }
        }

        /// <summary>
        /// Lock again with the resources currently held by this driver instance.
        /// Used in case the previous attempt to lock a resource has failed.
        /// </summary>
        internal bool LockAgainWithCurrentResources()
        {
            // Casts the record back to the lock enum; with nothing recorded this passes None to
            // the control service.
            return Lock((PalPlusResourceLockType)currentLockedResources);
        }


        private bool _automaticallyAcquireLockInDebugSession = false;
        public bool EnableAutomaticAcquireLockOfTimedOutActivityInDebugSession
        {
            get
            {
                return this._automaticallyAcquireLockInDebugSession;
            }
            set
            {
                // The flag is cleared first, so a rejected attempt to enable it leaves it false.
                this._automaticallyAcquireLockInDebugSession = false;
                if(value)
                {
                    // Enabling is allowed only while a debugger is attached; otherwise a
                    // DriverException is thrown.
                    if (!System.Diagnostics.Debugger.IsAttached)
                        throw new DriverException("Automatic Acquire Lock on Timeout function can only be used in a Debug Session!");
                    this._automaticallyAcquireLockInDebugSession = true;
                }
            }
        }

        /// <summary>
        /// Releases exactly the recorded resources; with nothing recorded it returns true without
        /// calling the machine.
        /// </summary>
        public bool Unlock()
        {
            lock (lockingSync)
            {
                if (!IsLocked)
                    return true;

                bool unlocked = false;
                try
                {
                    unlocked = machineControlService.UnlockResource(Driver.ClientId, currentLockedResources);
                }
                catch (Exception ex)
                {
                    // On an exception the record is kept, so IsLocked stays true and a later
                    // Unlock retries the same resources.
                    logger.Debug("Unlock Exception: {0}", ex);
                    return false;
                }
                if (unlocked)
                    currentLockedResources = RobotResources.None;
                return unlocked;
            }

        }

        public bool CanLock(PalPlusResourceLockType lockType)
        {
            lock (lockingSync)
            {
                // Asks the machine every time; unlike Lock, exceptions from this call reach the
                // caller.
                bool hasLock = machineControlService.CanLockResource(Driver.ClientId, ToRobotResources(lockType));
                return hasLock;
            }

        }

        internal bool HasLock(PalPlusResourceLockType lockType)
        {
            lock (lockingSync)
            {
                // True only when every requested bit is in the record: with LeftHead and RightHead
                // held, asking for LeftHead gives true, while holding only LeftHead and asking for
                // both gives false.
                bool status = ((currentLockedResources & (RobotResources)lockType) == (RobotResources)lockType);
                return status;
            }
        }

        public bool IsLocked
        {
            get
            {
                lock (lockingSync)
                {
                    bool lockStatus = currentLockedResources > 0;
                    return lockStatus;
                }
            }
        }

        #endregion Locking Functions

        #region Notification Functions

        /// <summary>
        /// Resolves the module reference to a signal address to subscribe to: signal descriptions
        /// use their own address, a GC uses its Injected parameter and an LC its Injected1
        /// parameter.
        /// </summary>
        public void EnableNotification(IModuleReference injectSignalOrGC, PalPlusNotificationEvent eventType)
        {
            if (injectSignalOrGC == null)
                throw new ArgumentNullException("injectSignalOrGC");

            string type = injectSignalOrGC.ModuleTypeName;

            MachineObjectReference mod = null;
            switch (type)
            {
                case "InputSignalDescription":
                case "OutputSignalDescription":
                    mod = MachineObjectReference.FromAddress(injectSignalOrGC.Address);
                    break;

                case "GCDescription":
                    IModule gc = injectSignalOrGC as IModule;
                    // A GC or LC reference that is not an IModule leaves mod null, which ends in
                    // the DriverException below, as does any other module type name.
                    if (gc == null)
                        break;
                    IModuleReference injectParam = gc.Parameters["Injected"] as IModuleReference;

                    if (injectParam == null)
                        throw new DriverResourceException("Cannot enabled Notification for " + injectSignalOrGC + " the Injected Signal is not defined.");
                    mod = MachineObjectReference.FromAddress(injectParam.Address);
                    break;

                case "LCDescription":
                    IModule lc = injectSignalOrGC as IModule;
                    if (lc == null)
                        break;
                    IModuleReference injectParam1 = lc.Parameters["Injected1"] as IModuleReference;
                    if (injectParam1 == null)
                        throw new DriverResourceException("Cannot enabled Notification for " + injectSignalOrGC + " the Injected1 Signal is not defined.");
                    mod = MachineObjectReference.FromAddress(injectParam1.Address);
                    break;
            }
            if (mod != null)
            {
                // The subscription is registered for the SignalInjected event on the resolved
                // address.
                Driver.NotificationProcessor.EnableNotifications(mod,  PalPlusNotificationEvent.SignalInjected);
                logger.Info("Injected signal subscription set up for Module {0}.", mod);
            }
            else
                throw new DriverException("Cannot enabled Notification for " + injectSignalOrGC);
        }

        #endregion Notification Functions
    }
}
