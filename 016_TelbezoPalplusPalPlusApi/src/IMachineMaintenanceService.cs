namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Messaging;

    #endregion

    /// <summary>
    /// Defines functionality needed for maintenance purposes.
    /// </summary>
    public interface IMachineMaintenanceService : IService
    {
        /// <summary>
        /// Checks whether this service is read only or not.
        /// Read Only means the machine cannot be controlled by the machine adapter.
        /// </summary>
        /// <remarks>
        /// <c>true</c> if readonly; otherwise, <c>false</c>.
        /// </remarks>
        bool IsReadOnly { get; }

        #region File System

        /// <summary>
        /// Reset configuration
        /// </summary>
        /// <remarks>
        /// Only allowed if _IsReadOnly == false_.
        /// </remarks>
        /// <param name="configuration">configuration to reset</param>
        void ResetConfiguration(string configuration);

        /// <summary>
        /// Gets the configurations.
        /// </summary>
        /// <returns>the configurations</returns>
        IEnumerable<string> GetConfigurations();

        #endregion

        #region Help Functions
        
        /// <summary>
        /// Emits the system message.
        /// </summary>
        /// <param name="systemMessage">The system message.</param>
        void EmitSystemMessage(ISystemMessage systemMessage);

        /// <summary>
        /// Gets a list with all available bus devices of a virtual machine.
        /// </summary>
        /// <returns>List of Devices</returns>
        IEnumerable<PalBusDeviceData> GetPalBusDevices();

        #endregion Help Functions

        #region Replacement Functions

        /// <summary>
        /// Resolves the incomplete composites on the machine level.
        /// </summary>
        /// <returns>Incomplete composites</returns>
        IEnumerable<MachineObjectReference> GetIncompleteComposites();

        /// <summary>
        /// Gets the incomplete device functions.
        /// </summary>
        /// <param name="composite">The composite.</param>
        /// <returns>List of missing DeviceFunctions</returns>
        IEnumerable<string> GetIncompleteDeviceFunctions(MachineObjectReference composite);

        /// <summary>
        /// Gets list of candidates to add to given incomplete device functions
        /// </summary>
        /// <param name="composite">incomplete composites</param>
        /// <param name="deviceFunction">the device function</param>
        /// <returns>candidates to fill device functions of incomplete composite</returns>
        IEnumerable<MachineObjectReference> GetCandidatesForDeviceFunction(MachineObjectReference composite, string deviceFunction);

        /// <summary>
        /// Adds the machine object to the composite.
        /// </summary>
        /// <param name="compositeMachineObject">the composite machine object.</param>
        /// <param name="child">The machine object to add.</param>
        void AddToComposite(MachineObjectReference compositeMachineObject, MachineObjectReference child);

        /// <summary>
        /// Removes the machine object from the composite.
        /// </summary>
        /// <param name="child">The machine object to remove.</param>
        void RemoveFromComposite(MachineObjectReference child);

        /// <summary>
        /// Purges the machine object and all it's dependent objects.
        /// </summary>
        /// <param name="oldMachineObject">The machineobject to purge.</param>
        void PurgeMachineObject(MachineObjectReference oldMachineObject);

        /// <summary>
        /// Returns the list of missing devices (e.g. for repairing PAL).
        /// </summary>
        /// <returns>List of missing devices</returns>
        IEnumerable<MachineObjectReference> GetMissingDevices();

        /// <summary>
        /// Gets the list of candidates for missing one device.
        /// </summary>
        /// <param name="missingDevice">The missing device.</param>
        /// <returns>list of candidates</returns>
        IEnumerable<MachineObjectReference> GetCandidatesForMissingDevice(MachineObjectReference missingDevice);

        /// <summary>
        /// Replaces the missing device.
        /// </summary>
        /// <param name="oldMachineObject">The machine object to replace.</param>
        /// <param name="newMachineObject">The new machine object.</param>
        void ReplaceMissingDevice(MachineObjectReference oldMachineObject, MachineObjectReference newMachineObject);

        /// <summary>
        /// Switches type of robot arm.
        /// </summary>
        /// <param name="oldRobotArm">identifies the robot-arm</param>
        void ChangeRobotType(MachineObjectReference oldRobotArm);

        #endregion

        #region Backup Functions

        /// <summary>
        /// Creates a backup from the current configuration and saves it on the
        /// external storage device.
        /// </summary>
        /// <remarks>
        /// Backup file and comment file are saved.
        /// </remarks>
        /// <param name="clientId">The identifier of the client to which the usb containing the backup should be mounted.</param>
        void CreateDiagnosticsBackup(Guid clientId);

        /// <summary>
        /// Creates a user backup from the current configuration and saves it on the
        /// external storage device.
        /// </summary>
        /// <remarks>
        /// Encrypted Backup file and comment file are saved.
        /// </remarks>
        /// <param name="clientId">The identifier of the client to which the usb containing the backup should be mounted.</param>
        /// <param name="comment">Comment attached to this backup.</param>
        void CreateUserBackup(Guid clientId, string comment);

        /// <summary>
        /// Gets generically decrypted backups and miscellaneous infos.
        /// </summary>
        /// <remarks>
        /// List is sorted by date.
        /// First archive is the latest archive. The rest of the archives are historically sorted.
        /// </remarks>
        /// <returns>The backup archives.</returns>
        IEnumerable<BackupArchiveData> GetBackupArchives();

        /// <summary>
        /// Import the particular backup (encoded PalPlus archive file) from the external storage device into the
        /// PAL.
        /// </summary>
        /// <remarks>
        /// The PAL _must_ be restarted after import.
        /// </remarks>
        /// <param name="clientId">The identifier of the client to which the usb containing the backup should be mounted.</param>
        /// <param name="backup">Archive</param>
        void RestoreBackup(Guid clientId, BackupArchiveData backup);

        /// <summary>
        /// Copies a backup form the pal to the usb drive
        /// </summary>
        /// <param name="clientId">The identifier of the client to which the usb containing the backup should be mounted.</param>
        /// <param name="backup">The backup to be copied.</param>
        void CopyBackup(Guid clientId, BackupArchiveData backup);

        /// <summary>
        /// Returns the number of chunks for a backup archive.
        /// </summary>
        /// <param name="clientId">The identifier of the client.</param>
        /// <param name="backup">The backup archive data to retrieve the number of chunks for.</param>
        /// <returns>Nr. of chunks of given backup archive.</returns>
        int GetNumberOfChunksForBackup(Guid clientId, BackupArchiveData backup);

        /// <summary>
        /// Gets a chunck of the tension to get a full backup.
        /// </summary>
        /// <param name="clientId">The identifier of the client for which the backup chunk is to be delivered.</param>
        /// <param name="backup">Requested backup.</param>
        /// <param name="requestedChunk">Chunk number 0..(n-1) chunk.</param>
        /// <returns>Chunk of requested backup archive.</returns>
        byte[] GetBackup(Guid clientId, BackupArchiveData backup, int requestedChunk);

        #endregion Backup Functions

        #region System Settings

        /// <summary>
        /// Gets the current (local) date and time.
        /// </summary>
        /// <returns>current date and time</returns>
        DateTime GetDateTime();

        /// <summary>
        /// Sets the local date and time.
        /// </summary>
        /// <param name="newDateTime">the new date and time</param>
        void SetDateTime(DateTime newDateTime);

        /// <summary>
        /// Gets list of supported time zones (identifier, name)
        /// </summary>
        /// <returns>List of supported time zones</returns>
        IEnumerable<string[]> GetSupportedTimeZones();

        /// <summary>
        /// Gets the supported cultures (full names like 'de-CH')
        /// </summary>
        /// <returns>Supported cultures</returns>
        IEnumerable<string> GetSupportedCultures();

        /// <summary>
        /// Gets the supported UI cultures (same as GetSupportedCultures but may differ)
        /// </summary>
        /// <returns>Supported UI cultures</returns>
        IEnumerable<string> GetSupportedUICultures();

        /// <summary>
        /// Returns information's about location specific settings.
        /// </summary>
        /// <returns>System settings.</returns>
        SystemSettings GetSystemSettings();

        /// <summary>
        /// Set location specific settings.
        /// </summary>
        /// <param name="settings">New System settings.</param>
        void SetSystemSettings(SystemSettings settings);

        /// <summary>
        /// Restarts the system.
        /// </summary>
        /// <param name="clientId">The identifier of the client.</param>
        void RestartSystem(Guid clientId);

        /// <summary>
        /// Shutdowns the system..
        /// </summary>
        /// <param name="clientId">The identifier of the client.</param>
        void ShutdownSystem(Guid clientId);

        /// <summary>
        /// Gets information whether a usb device is connected to the queryed system (true) or not (false)
        /// </summary>
        /// <returns>true if usb-drice is connected, false if not</returns>
        bool GetStorageDeviceState();

        #endregion System Settings
    }
}
