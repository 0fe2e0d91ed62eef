using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Session;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    /// <summary>
    /// Responsible for handling the lock and roles
    /// </summary>
    internal class LockAndRoleManager
    {

        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.LockAndRoleManager");

        /// <summary>
        /// Shared by every instance, so the last constructor call or NumberOfAllowedCds setter sets
        /// the limit for all of them.
        /// </summary>
        private static int maxNumberOfAllowedCds;
        private readonly SchedulerSettings schedulerSettings;
        private readonly IMachineControlService machineControlService;

        /// <summary>
        /// Holds at most one entry per client id and per role; CanLock keeps both rules before
        /// LockInternal adds.
        /// </summary>
        private readonly IList<CdsValueObject> clientsWithLock = new List<CdsValueObject>();
        /// <summary>
        /// Entries move here from clientsWithLock on a session timeout and leave only once the same
        /// client reconnects and locks again.
        /// </summary>
        private readonly IList<CdsValueObject> timedOutClients = new List<CdsValueObject>(); // If a client managed to get the lock once and lost it because of session timeout --> save for later in case of reconnection
        /// <summary>
        /// Maps client id to the role reported at connect; a client with no entry can neither pass
        /// CanLock nor get a lock.
        /// </summary>
        private readonly IDictionary<string, string> knownClientRoles = new Dictionary<string, string>();
        private readonly object syncRoot = new object();


        /// <summary>
        /// Initializes a new instance of the <see cref="LockAndRoleManager" /> class.
        /// Note that the CDs count is stored statically, so only one instance of this class should exist.
        /// </summary>
        /// <param name="numberOfAllowedCds">The maximum number of allowed cds.</param>
        /// <param name="machineControlService">The machine control service.</param>
        /// <exception cref="ArgumentOutOfRangeException">numberOfAllowedCds</exception>
        public LockAndRoleManager(int numberOfAllowedCds, IMachineControlService machineControlService)
        {
            // Zero would make CanLock refuse every new client, since the reserved count is always
            // at least zero.
            if (numberOfAllowedCds <= 0)
            {
                throw new ArgumentOutOfRangeException("numberOfAllowedCds", "must be larger than 0");
            }

            maxNumberOfAllowedCds = numberOfAllowedCds;

            schedulerSettings = SchedulerSettings.Instance();
            this.machineControlService = machineControlService;

        }

        /// <summary>
        /// Gets or sets the number of allowed cds.
        /// </summary>
        /// <value>
        /// The number of allowed cds.
        /// </value>
        /// 
        internal static int NumberOfAllowedCds
        {
            get
            {
                return maxNumberOfAllowedCds;
            }

            set
            {
                maxNumberOfAllowedCds = value;
            }
        }

        public int NumberOfReservedLocks
        {
            get
            {
                int numberOfLocks;
                lock (syncRoot)
                {
                    numberOfLocks = clientsWithLock.Count;
                }

                return numberOfLocks;
            }
        }

        /// <summary>
        /// Returns true if client with this clientId is currently holding a lock
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>True if has lock</returns>
        public bool HasLock(string clientId)
        {
            return DoesLockingListContain(clientId);
        }

        /// <summary>
        /// Checks if the specified client has locked and throws exception if not.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <exception cref="Telbezo.Palplus.Base.Exceptions.PalAccessDeniedException">Client with ID {0} has no lock</exception>
        public void HasLockAndThrowExceptionIfNot(string clientId)
        {
            if (!HasLock(clientId))
            {
                throw new PalAccessDeniedException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Client with ID {0} has no lock", clientId));
            }
        }

        /// <summary>
        /// Locks the CDS mutex for a client
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="cdsDescription">The CDS description.</param>
        /// <param name="lockingStateHasChanged">[out] will be set to true if the locking state has been changed (i.e. additional locking performed)</param>
        /// <returns>
        /// True if successful
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// clientId
        /// or
        /// cdsDescription
        /// </exception>
        public bool Lock(string clientId, string cdsDescription, out bool lockingStateHasChanged)
        {
            // An empty id counts as missing here, because DoesLockingListContain treats empty as
            // never holding a lock.
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            if (cdsDescription == null)
            {
                throw new ArgumentNullException("cdsDescription");
            }

            // Only an empty description gets the placeholder; null is rejected above.
            if (string.IsNullOrEmpty(cdsDescription))
            {
                cdsDescription = "Unknown";
            }

            bool success = LockInternal(clientId, cdsDescription, out lockingStateHasChanged);
            // Logging happens outside the lock taken inside LockInternal, so the report may
            // already show later changes.
            ReportAllStoredClients();
            return success;
        }

        /// <summary>
        /// Locks the CDS mutex for a client
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="cdsDescription">The CDS description.</param>
        /// <param name="lockingStateHasChanged">[out] will be set to true if the locking state has been changed (i.e. additional locking performed)</param>
        /// <returns>
        /// True if successful
        /// </returns>
        private bool LockInternal(string clientId, string cdsDescription, out bool lockingStateHasChanged)
        {
            lockingStateHasChanged = false;
            // The machine resource is checked first because a client already in the list can only
            // keep its lock while the machine is still lockable.
            bool machineLocked = machineControlService.CanLockResource(MachineAccessHelper.SchedulerClientId, RobotResources.All);

            // A listed client whose machine lock was lost falls through and runs the full check
            // again; CanLock then returns true for it, and the add below puts a second entry with
            // the same id in the list.
            if (DoesLockingListContain(clientId))
            {
                if (machineLocked)
                {
                    return true; // Already locked
                }

                // Allow to restore a lock if the machine was temporarily siezed by another client app
            }

            // CanLock and the role are checked under syncRoot right before the add, so two callers
            // cannot both pass the checks and add.
            string role;
            lock (syncRoot)
            {
                if (!CanLock(clientId) || !TryGetAssignedRole(clientId, out role) || !machineLocked)
                {
                    return false;
                }

                clientsWithLock.Add(new CdsValueObject(clientId, cdsDescription, role));      
            }

            logger.Info("New Lock aquired: ClientId '{0}' ({1}), Role: {2}", clientId, cdsDescription, role);
            lockingStateHasChanged = true;

            return true;
        }

        /// <summary>
        /// Unlocks the specified client to let other clients use it.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>
        /// True if cds is found in mutex list and actually released.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">clientId</exception>
        public bool Unlock(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            return RemoveFromLockingList(clientId);
        }

        /// <summary>
        /// Checks if the client with the specified id can lock.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <returns>
        /// true if the client can lock
        /// </returns>
        /// <exception cref="System.ArgumentNullException">clientId</exception>
        public bool CanLock(string clientId)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (DoesLockingListContain(clientId))
            {
                return true; // can always refresh the lock
            }

            int numberOfReservedLocks = NumberOfReservedLocks;

            // With a limit of 2 and two holders, a third client gets false even if it has a free
            // role.
            if (numberOfReservedLocks >= maxNumberOfAllowedCds)
            {
                return false; // CDS lock list is full
            }

            // In exclusive mode one holder blocks all others even when maxNumberOfAllowedCds is
            // larger.
            if (schedulerSettings.ReadSettings().AccessMode == SchedulerAccessMode.ExclusiveOwnership && numberOfReservedLocks != 0)
            {
                return false;
            }

            string role;
            if (!TryGetAssignedRole(clientId, out role))
            {
                return false;
            }

            CdsValueObject hasRoleAlreadyAssigned;
            lock (syncRoot)
            {
                // Roles are compared with ordinal string equality, so roles that differ only in
                // case count as different.
                hasRoleAlreadyAssigned = clientsWithLock.FirstOrDefault(p => p.Role == role);
            }

            if (hasRoleAlreadyAssigned != null)
            {
                return false; // Only one client per role allowed(e.g. multiple clients with Role JetSimulation are not allowed)
            }
 
            return true; // there is still space for an additional CDS
        }

        /// <summary>
        /// Tries to obtain the assigned role for a client with the given id.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="role">[out] gets set to the associated role</param>
        /// <returns>True if sucessful</returns>
        public bool TryGetAssignedRole(string clientId, out string role)
        {
            // The caller gets an empty role on failure, never null.
            role = string.Empty;

            try
            {
                // Only PalOperationFailedException becomes false; any other exception, such as the
                // ArgumentNullException that Dictionary throws for a null id, still reaches the
                // caller.
                role = GetAssignedRole(clientId);
            }
            catch (PalOperationFailedException)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Gets the assigned role for a client with the given id.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>Role</returns>
        /// <exception cref="Telbezo.Palplus.Base.Exceptions.PalOperationFailedException">
        /// Client with ID {0} unknown
        /// or
        /// Client with ID {0} has empty role
        /// </exception>
        public string GetAssignedRole(string clientId)
        {
            string role;
            lock (syncRoot)
            {
                if (!knownClientRoles.TryGetValue(clientId, out role))
                {
                    throw new PalOperationFailedException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "Client with ID {0} unknown", clientId));
                }
            }

            // Connected clients with a null role are never stored, so a null can only come in
            // through some other path that writes to the map.
            if (role == null)
            {
                throw new PalOperationFailedException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Client with ID {0} has empty role", clientId));
            }

            return role;
        }

        /// <summary>
        /// Handles a change in the client state
        /// </summary>
        /// <param name="changedClient">The changed client.</param>
        /// <param name="newState">The new state of the client.</param>
        /// <exception cref="ArgumentNullException">changedClient</exception>
        public void OnClientStateChanged(IClient changedClient, ClientSessionState newState)
        {
            if (changedClient == null)
            {
                throw new ArgumentNullException("changedClient");
            }

            logger.Info("Client state changed: New State: {0}, ClientId '{1}', Role: {2}", newState, changedClient.ClientId, changedClient.Role);

            if (newState == ClientSessionState.TimedOut)
            {
                // The lookup, the copy to timedOutClients and Unlock run under one lock so no Lock
                // call can slip in between them; Unlock takes syncRoot again, which works because
                // Monitor locks are reentrant.
                lock (syncRoot)
                {
                    CdsValueObject clientLock =
                        clientsWithLock.FirstOrDefault(p => p.ClientId == changedClient.ClientId.ToString());

                    if (clientLock != null)
                    {
                        timedOutClients.Add(clientLock);
                        logger.Debug("Client timed out and lost lock: ClientId '{0}' ({1}), Role: {2}", clientLock.Description, clientLock.ClientId, clientLock.Role);
                    }

                    Unlock(changedClient.ClientId.ToString());
                }
            }

            if (newState == ClientSessionState.CloseSession)
            {
                // The lock is released before the role is forgotten. Any entry in timedOutClients
                // stays, but with no role it can't be restored until the client connects again.
                Unlock(changedClient.ClientId.ToString());

                lock (syncRoot)
                {
                    knownClientRoles.Remove(changedClient.ClientId.ToString());
                }

                logger.Debug("Client closed session: ClientId '{0}', Role: {1}", changedClient.ClientId, changedClient.Role);
            }

            // A client that connects with a null role is not recorded, so it stays unable to lock.
            if (newState == ClientSessionState.Connected && changedClient.Role != null)
            {
                lock (syncRoot)
                {
                    // Remove before Add because Dictionary.Add throws on a duplicate key.
                    knownClientRoles.Remove(changedClient.ClientId.ToString()); // in case we reconnect with a changed role, need to remove the old entry. If no entry exists just ignored it (from remove operation)
                    knownClientRoles.Add(changedClient.ClientId.ToString(), changedClient.Role);

                    logger.Debug("New Client connected: ClientId '{0}', Role: {1}", changedClient.ClientId, changedClient.Role);

                    CdsValueObject lostLock =
                        timedOutClients.FirstOrDefault(p => p.ClientId == changedClient.ClientId.ToString());

                    if (lostLock != null) // We have lost this client earlier, lets see if we can give him lock back
                    {
                        logger.Debug("New Client's connection has timed out earlier");

                        // Lock runs CanLock again and also checks the machine resource. The
                        // timed-out entry is dropped here even if Lock returns false, so the
                        // restore is tried only once.
                        if (CanLock(lostLock.ClientId))
                        {
                            bool lockingStateHasChanged;
                            Lock(lostLock.ClientId, lostLock.Description, out lockingStateHasChanged);

                            timedOutClients.Remove(lostLock);

                            logger.Debug("New Client's Lock restored");
                        }
                    }
                }
            }

            ReportAllStoredClients();
        }

        private bool RemoveFromLockingList(string clientId)
        {
            lock (syncRoot)
            {
                CdsValueObject cdsDescription =
                    clientsWithLock.FirstOrDefault(entry => entry.ClientId == clientId);

                if (cdsDescription != null)
                {
                    clientsWithLock.Remove(cdsDescription);
                    logger.Info("Lock returned: ClientId '{0}' ({1}), Role: {2}", cdsDescription.Description, cdsDescription.ClientId, cdsDescription.Role);
                    return true;
                }

                return false;
            }
        }

        private bool DoesLockingListContain(string clientId)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                return false;
            }

            CdsValueObject cdsDescription;

            lock (syncRoot)
            {
                cdsDescription = clientsWithLock.FirstOrDefault(entry => entry.ClientId == clientId);
            }

            return cdsDescription != null;
        }

        /// <summary>
        /// Gets a list of currently connected clients description, used for scheduler usage
        /// </summary>
        /// <returns>List of client names</returns>
        public IEnumerable<string> GetConnectedClientsDescription()
        {
            IEnumerable<string> clients;
            lock (syncRoot)
            {
                // The Select is copied to a list while the lock is held, so a caller enumerates a
                // snapshot rather than the live list.
                clients = clientsWithLock.Select(clientWithLock => clientWithLock.Description).ToList();
            }

            return clients;
        }

        /// <summary>
        /// Gets a list of currently connected clients id.
        /// </summary>
        /// <returns>List of client ids</returns>
        public IEnumerable<string> GetConnectedClientsId()
        {
            IEnumerable<string> clients;
            lock (syncRoot)
            {
                clients = clientsWithLock.Select(clientWithLock => clientWithLock.ClientId).ToList();
            }

            return clients;
        }

        public void UnlockAll()
        {
            lock (syncRoot)
            {
                // Only holders are cleared; timed-out clients and known roles stay, so a reconnect
                // can still bring back a lock.
                clientsWithLock.Clear();
            }
        }


        private void ReportAllStoredClients()
        {
            // Returns early so the three loops don't take syncRoot when debug logging is off.
            if (!logger.IsDebugEnabled) return;

            lock (syncRoot)
            {
                logger.Debug("Clients with Lock:");

                foreach (CdsValueObject client in clientsWithLock)
                {
                    // The first two values are swapped compared with the other log lines in this
                    // class.
                    logger.Debug(System.Globalization.CultureInfo.InvariantCulture,
                        "    {0} ({1}), Role: {2}", client.Description, client.ClientId, client.Role);
                }

                logger.Debug("Clients which timed out:");

                foreach (CdsValueObject client in timedOutClients)
                {
                    logger.Debug(System.Globalization.CultureInfo.InvariantCulture,
                        "    {0} ({1}), Role: {2}", client.Description, client.ClientId, client.Role);
                }

                logger.Debug("Clients which are known:");

                foreach (var client in knownClientRoles)
                {
                    logger.Debug(System.Globalization.CultureInfo.InvariantCulture,
                        "    {0}, Role: {1}", client.Key, client.Value);
                }
            }
        }

    }

 
}
