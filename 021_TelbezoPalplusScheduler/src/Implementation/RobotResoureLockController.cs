/*
 * Guards the machine's robot resource lock for one scheduler kind at a time, remembering whether a
 * lock is held and which kind took it. AcquireLock locks the robot, plus NRlService when the
 * settings set DisableTerminalStopDuringRun, and then enters activity execution mode, undoing the
 * lock if that step fails. ReturnLock must be called by the same kind that acquired the lock; it
 * releases the resources and raises RobotLockFree so a waiting scheduler can try again.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.Implementation;
using NLog;

namespace Telbezo.Palplus.Scheduler.Implementation
{
    public class RobotResoureLockController
    {
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Scheduler.RobotResoureLockController");

        private readonly IMachineControlService controlService;

        /// <summary>
        /// Set from AcquireLock's outcome and cleared by ReturnLock; whoHasLock only matters while
        /// this is true.
        /// </summary>
        private bool hasLock;
        private SchedulerKind whoHasLock;

        public RobotResoureLockController(IMachineControlService controlService)
        {
            if (controlService == null)
            {
                throw new ArgumentNullException("controlService");
            }
            
            this.controlService = controlService;

            this.hasLock = false;
            this.whoHasLock = SchedulerKind.StandardScheduler;
        }

        /// <summary>
        /// Raised after the lock flag is cleared, so a handler may call AcquireLock again from
        /// inside the event.
        /// </summary>
        public event Action RobotLockFree;

        public bool AcquireLock(SchedulerKind schedulerKind)
        {
            if (hasLock)
            {
                throw new InvalidOperationException("Has already robot resource lock!");
            }
            
            // The incubator resource handler is reset on every attempt, before the lock outcome is
            // known.
            var incubatorResourceHandler = IncubatorResourceHandler.Instance();
            incubatorResourceHandler.Reset();

            bool executeDisabledTerminalStop = SchedulerSettings.Instance().ReadSettings().DisableTerminalStopDuringRun;
            var lockResources = RobotResources.Robot;

            // Settings are read fresh on each acquire, so a change to DisableTerminalStopDuringRun
            // applies from the next lock onward.
            if (executeDisabledTerminalStop)
            {
                lockResources |= RobotResources.NRlService;
            }

            bool lockAcquired = controlService.LockResource(MachineAccessHelper.SchedulerClientId, lockResources);
            if (!lockAcquired)
            {
                logger.Error("Could not acquire robot resource lock");
            }
            else
            {
                logger.Info($"Acquired robot resource lock successfully for {schedulerKind}");
                
                // A lock without activity execution mode counts as a failure: the resources are
                // unlocked again and false is returned.
                try
                {
                    controlService.EnterActivityExecutionMode(MachineAccessHelper.SchedulerClientId);
                }
                catch (Base.Exceptions.PalException ex)
                {
                    logger.ErrorException("Unable to enter Activity execution mode.", ex);
                    controlService.UnlockResource(MachineAccessHelper.SchedulerClientId, lockResources);
                    lockAcquired = false;
                }
            }

            hasLock = lockAcquired;
            // The kind is recorded even on failure; HasRobotLock checks hasLock first, so it has
            // no effect then.
            whoHasLock = schedulerKind;

            return lockAcquired;
        }

        public void ReturnLock(SchedulerKind schedulerKind)
        {
            if (!hasLock)
            {
                throw new InvalidOperationException("Has no robot resource lock, cannot return lock!");
            }
            
            if (whoHasLock != schedulerKind)
            {
                throw new InvalidOperationException("Other scheduler returns robot resource lock than has lock");
            }

            logger.Info($"Returning robot resource lock for {schedulerKind}");
            // Both resources are released whatever AcquireLock locked, so NRlService is unlocked
            // even if the setting changed between acquire and return.
            var unlockResources = RobotResources.Robot | RobotResources.NRlService;
            controlService.UnlockResource(MachineAccessHelper.SchedulerClientId, unlockResources);
            hasLock = false;

            if (RobotLockFree != null)
            {
                RobotLockFree();
            }
        }

        public bool HasRobotLock(SchedulerKind schedulerKind)
        {
            if (!hasLock)
            {
                return false;
            }

            if (whoHasLock != schedulerKind)
            {
                return false;
            }

            return true;
        }

        public bool HasAnyLock()
        {
            // True when either the standard or the overlapping scheduler holds the lock.
            return HasRobotLock(SchedulerKind.StandardScheduler) || HasRobotLock(SchedulerKind.OverlappingScheduler);
        }
    }
}
