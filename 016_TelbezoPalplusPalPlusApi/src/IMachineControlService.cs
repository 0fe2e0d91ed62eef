/*
 * Declares the service that activities use for machine control: read-only and access-level checks,
 * a client identity with keep-alive, operation-mode and alarm events with system messages,
 * resource locking, switching of mode and exclusive or shared access, teaching, collision
 * avoidance, and tool EEPROM access for a robot arm reference. Most switching and locking calls
 * take a client Guid, next to the ClientId property exposed here.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Messaging;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface for services that activities can use for machine control access.
    /// </summary>
    public interface IMachineControlService: IService
    {
        #region Props

        /// <summary>
        /// Returns true when the current context is granted only read-only access.
        /// </summary>
        bool IsReadOnly { get; }

        #endregion

        AccessLevels CheckAccessLevels();

        /// <summary>
        /// Gets the unique client ID number.
        /// </summary>
        Guid ClientId { get; }

        bool KeepAlive(Guid clientId);

        event EventHandler<StateDescriptionEventArgs> OperationModeChanged;
        event EventHandler SystemAlarmsChanged;
        IEnumerable<ISystemMessage> GetSystemMessages();
        void ResolveAlarm(ISystemMessage message, MessageAction alarmAction);

        /// <summary>
        /// LockResource, UnlockResource and CanLockResource each take a client Guid and a
        /// RobotResources value, and report the outcome as a bool.
        /// </summary>
        bool LockResource(Guid clientId, RobotResources resource);
        bool UnlockResource(Guid clientId, RobotResources resource);
        bool CanLockResource(Guid clientId, RobotResources resources);

        StateDescription GetStateDescription();

		void EnterOperationSetupMode(Guid clientId);
		void EnterActivityExecutionMode(Guid clientId);
		void EnterBackupRestoreMode(Guid clientId);
		void SetExclusiveAccess(Guid clientId);
		void SetSharedAccess(Guid clientId);

		void DisableTeaching(Guid clientId, MachineObjectReference reference);
		void EnableTeaching(Guid clientId, TeachingMode mode, MachineObjectReference reference);
        /// <summary>
        /// Set-only, so callers can write this flag through the interface but cannot read it back.
        /// </summary>
        bool IsTerminalOperation { set; }

        void EnableCollisionAvoidance();
        void DisableCollisionAvoidance();

        bool IsToolEepromAccessEnabled(MachineObjectReference robotArm);
		void EnableToolEepromAccess(MachineObjectReference robotArm);
		void DisableToolEepromAccess(MachineObjectReference robotArm);
    }
}
