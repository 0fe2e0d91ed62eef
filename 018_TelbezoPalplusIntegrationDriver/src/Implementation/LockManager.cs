namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    using System;
    using System.ServiceModel;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Scheduler;
    using Telbezo.Palplus.SampleLibrary;

    using NLog;

    /// <summary>
    /// The Lock Manager
    /// </summary>
    internal class LockManager
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(LockManager).FullName);

        /// <summary>
        /// The machine control service
        /// </summary>
        private IMachineControlService machineControlService;

        /// <summary>
        /// The scheduler administration service
        /// </summary>
        private ISchedulerAdministrationService schedulerAdministrationService;

        /// <summary>
        /// Indicates the maintenance lock assurance
        /// </summary>
        private bool maintenanceLock;

        /// <summary>
        /// Indicates the operation lock assurance
        /// </summary>
        private bool operationLock;

        /// <summary>
        /// Indicates if a maintenance lock was acquired
        /// </summary>
        internal bool HasMaintenanceLock { get; private set; }

        /// <summary>
        /// Indicates if a operation lock was acquired 
        /// </summary>
        internal bool HasOperationLock { get; private set; }

        /// <summary>
        /// Attaches the "live" dependencies.
        /// </summary>
        /// <param name="machineControlService">The machine control service.</param>
        /// <param name="schedulerAdministrationService">The scheduler administration service.</param>
        internal void Attach(IMachineControlService machineControlService, ISchedulerAdministrationService schedulerAdministrationService)
        {
            this.machineControlService = machineControlService;
            this.schedulerAdministrationService = schedulerAdministrationService;
        }

        /// <summary>
        /// Detaches the "live" services.
        /// </summary>
        internal void Detach()
        {
            // While no services are attached, both release helpers return false, and the lock
            // flags then stay set.
            this.machineControlService = null;
            this.schedulerAdministrationService = null;
        }

        /// <summary>
        /// Determines whether the specified lock can be obtained.
        /// </summary>
        /// <param name="lockType">Type of the lock.</param>
        /// <returns>
        ///   <c>True</c> if it is lockable; otherwise <c>false</c>.
        /// </returns>
        public bool CanLock(PalPlusLockType lockType)
        {
            // conditions that indicate a lock has already been acquired
            if (this.IsLocked)
            {
                // Any lock already held blocks every further lock; lockType is not considered.
                return false;
            }

            // no block scenario identified yet or not implemented
            return true;
        }

        /// <summary>
        /// Acquires the specified lock.
        /// </summary>
        /// <param name="lockType">Type of the lock.</param>
        /// <returns><c>True</c> if the lock has been acquired; otherwise <c>false</c></returns>
        /// <exception cref="DriverCommunicationException">Communication error.</exception>
        public bool AcquireLock(PalPlusLockType lockType)
        {
            if (this.IsLocked)
            {
                if ((lockType == PalPlusLockType.Maintenance && this.operationLock) ||
                    (lockType == PalPlusLockType.Operation && this.maintenanceLock))
                {
                    return false;
                }
            }

            try
            {
                if (lockType == PalPlusLockType.Maintenance)
                {
                    // The result is stored both in the private flag and, inside the helper, in the
                    // matching Has property, so a failed call also clears a flag that was set
                    // before. A lock type other than these two returns false.
                    return this.maintenanceLock = this.AcquireMaintenanceLock();
                }

                if (lockType == PalPlusLockType.Operation)
                {
                    return this.operationLock = this.AcquireOperationLock();
                }
            }
            catch (PalException ex)
            {
                // Driver errors are only logged and give false, while communication and timeout
                // errors are raised as DriverCommunicationException.
                logger.ErrorException("Cannot acquire lock", ex);
            }
            catch (CommunicationException ex)
            {
                throw new DriverCommunicationException("Communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                throw new DriverCommunicationException("Communication error.", ex);
            }

            return false;
        }

        /// <summary>
        /// Assures the specified lock.
        /// </summary>
        /// <param name="lockType">Type of the lock.</param>
        /// <returns>Indication whether the lock could be acquired or not</returns>
        /// <exception cref="DriverCommunicationException">Communication error.</exception>
        public bool AssureLock(PalPlusLockType lockType)
        {
            try
            {
                if (lockType == PalPlusLockType.Maintenance)
                {
                    // Unlike AcquireLock, this sets only the Has property and leaves IsLocked
                    // unchanged. Driver errors return false without logging.
                    return this.HasMaintenanceLock = this.LockMaintenance();
                }

                if (lockType == PalPlusLockType.Operation)
                {
                    return this.HasOperationLock = this.LockScheduler();
                }
            }
            catch (PalException)
            {
            }
            catch (CommunicationException ex)
            {
                throw new DriverCommunicationException("Communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                throw new DriverCommunicationException("Communication error.", ex);
            }

            return false;
        }

        /// <summary>
        /// Releases the specified lock.
        /// </summary>
        /// <param name="lockObject">The lock.</param>
        /// <returns>Indication whether the lock could be released or not</returns>
        public bool ReleaseLock(PalPlusLockType lockObject)
        {
            if (lockObject == PalPlusLockType.Maintenance)
            {
                // The flag is cleared only when the robot confirms the unlock; after a failed
                // release IsLocked stays true.
                if (this.ReleaseMaintenanceLock())
                {
                    this.maintenanceLock = false;
                    this.HasMaintenanceLock = false;
                    return true;
                }
            }
            else if (lockObject == PalPlusLockType.Operation && this.ReleaseOperationLock())
            {
                this.operationLock = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Releases all obtained lock.
        /// </summary>
        public void ReleaseLocks()
        {
            // Maintenance is released before operation. ReleaseMaintenanceLock catches only driver
            // errors, so a communication or timeout error from it propagates and the operation
            // lock is then not released.
            this.ReleaseLock(PalPlusLockType.Maintenance);
            this.ReleaseLock(PalPlusLockType.Operation);
        }

        /// <summary>
        /// Limits the number of client id's allowed to schedule CD's.
        /// </summary>
        /// <param name="newLimit">The new limit.</param>
        /// <returns>Indication whether the limitation could be set or not</returns>
        /// <exception cref="ArgumentOutOfRangeException">If newLimit is smaller than 1.</exception>
        public bool LimitNumberOfAllowedCds(int newLimit)
        {
            if (newLimit < 1)
            {
                throw new ArgumentOutOfRangeException("newLimit");
            }

            try
            {
                // A limit of 1 makes scheduler access exclusive to this client, and any larger
                // limit makes it shared. For example, 1 gives Exclusive and 3 gives Shared. The
                // count itself is not passed on.
                this.schedulerAdministrationService.SetAccessMode(this.ClientId.ToString(), newLimit <= 1 ? SchedulerAccessMode.Exclusive : SchedulerAccessMode.Shared);
                return true;
            }
            catch (PalException)
            {
            }

            return false;
        }

        /// <summary>Tries to acquire a maintenance lock.</summary>
        /// <returns>True if can acquire lock, else false</returns>
        private bool AcquireMaintenanceLock()
        {
            try
            {
                return this.HasMaintenanceLock = this.LockMaintenance();
            }
            catch (PalException ex)
            {
                logger.ErrorException("Internal error while acquiring a maintenance lock.", ex);
            }

            return false;
        }

        /// <summary>Tries to acquire a operation lock.</summary>
        /// <returns>True if can acquire lock, else false</returns>
        private bool AcquireOperationLock()
        {
            try
            {
                return this.HasOperationLock = this.LockScheduler();
            }
            catch (PalException)
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the maintenance lock.
        /// </summary>
        /// <returns>True if can release lock, else false</returns>
        private bool ReleaseMaintenanceLock()
        {
            if (this.machineControlService == null)
            {
                return false;
            }

            try
            {
                // This uses the same resource and client id as LockMaintenance, so a release only
                // matches a lock taken under the current ClientId.
                return this.machineControlService.UnlockResource(this.ClientId, RobotResources.ApiMaintenanceLock);
            }
            catch (PalException)
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the operation lock.
        /// </summary>
        /// <returns>True if can release lock, else false</returns>
        private bool ReleaseOperationLock()
        {
            if (this.schedulerAdministrationService == null)
            {
                return false;
            }

            try
            {
                this.UnlockScheduler();
                this.HasOperationLock = false;
            }
            catch (PalException)
            {
                logger.Error("Unlock operation failed.");
            }

            // UnlockScheduler logs and rethrows its driver errors, so the flag is cleared and true
            // is returned only when the unlock succeeds; other exceptions propagate.
            return !this.HasOperationLock;
        }

        #region implementation

        /// <summary>
        /// Gets a value indicating whether the driver has a lock.
        /// </summary>
        /// <value>
        ///   <c>True</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked
        {
            get
            {
                // Only the private flags count here. AssureLock sets HasMaintenanceLock and
                // HasOperationLock but never these flags, so a lock taken through AssureLock alone
                // leaves IsLocked false.
                return this.operationLock || this.maintenanceLock;
            }
        }

        /// <summary>
        /// Gets or sets the client id.
        /// </summary>
        /// <value>
        /// The client id.
        /// </value>
        public Guid ClientId { get; set; }

        /// <summary>
        /// field for GC name
        /// </summary>
        private string gcName;

        /// <summary>
        /// Gets or sets the name of the GC
        /// </summary>
        /// <value>
        /// The name of the GC.
        /// </value>
        internal string GCName
        {
            get { return this.gcName; }
            set { this.gcName = value; }
        }

        #endregion

        #region Internal Methods

        /// <summary>Assures that it are the only client accessing the robot's resources.</summary>
        /// <returns>True if lock was successful, else false</returns>
        private bool LockScheduler()
        {
            try
            {
                // The client id string identifies the lock owner. The same string is used for
                // Unlock and SetAccessMode, so ClientId must stay the same while a lock is held.
                return this.schedulerAdministrationService.Lock(this.ClientId.ToString(), "PALplus Driver " + this.GCName);
            }
            catch (CommunicationException ex)
            {
                logger.ErrorException("Cannot acquire lock due to communication error.", ex);
            }
            catch (TimeoutException ex)
            {
                logger.ErrorException("Cannot acquire lock due to communication error.", ex);
            }
            catch (PalException ex)
            {
                logger.ErrorException("Lock operation failed.", ex);
            }

            return false;
        }

        /// <summary>Assures that it's the only client accessing the robot's resources.</summary>
        /// <returns>True if lock was successful, else false</returns>
        private bool LockMaintenance()
        {
            try
            {
                // The maintenance lock is taken on the robot resource under the client id. Every
                // timeout, communication or driver error is swallowed and reported as false.
                return this.machineControlService.LockResource(this.ClientId, RobotResources.ApiMaintenanceLock);
            }
            catch (TimeoutException)
            {
            }
            catch (CommunicationException)
            {
            }
            catch (PalException)
            {
            }

            return false;
        }

        /// <summary>Unlocks the scheduler.</summary>
        private void UnlockScheduler()
        {
            try
            {
                this.schedulerAdministrationService.Unlock(this.ClientId.ToString());
            }
            catch (PalException ex)
            {
                logger.ErrorException("Unlock operation failed.", ex);
                throw;
            }
        }

        #endregion
    }
}
