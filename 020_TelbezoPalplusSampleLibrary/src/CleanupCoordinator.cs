using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.PalPlusObjects.Activities;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// This class coordinates the cleanup process within the sampling program.
    /// It provides own methods if a robotArm in the Sampling machine needs to move.
    /// The cleanup process reacts on:
    /// - the robotArm has moved to the home position
    /// - after the sampling, the robot arms must be reset
    /// - or the occurrence of any errors, that need to be cleared
    /// - or for an emergency stop
    /// </summary>
public class CleanupCoordinator : MachineAccessHelper
{
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// A controlling variable for the cleanup process
    /// </summary>
    public static volatile bool isCleaning = false;

    /// <summary>
    /// Later used for calling activities that were found and were valid
    /// </summary>
    private readonly ActivityFactory activityFactory;

    /// <summary>
    /// All messages for the user and in the machine login are send to
    /// be handled in the Status message box within the main window very bottom
    /// </summary>
    private readonly StatusMessenger statusMessenger;

    /// <summary>
    /// Initializes a new instance of the <see cref="CleanupCoordinator"/> class.
    /// </summary>
    /// <param name="dataService">Needed here as input to created the activity factory.</param>
    /// <param name="executionService">The execution service.</param>
    /// <param name="statusMessenger">The status messenger.</param>
    /// <exception cref="System.ArgumentNullException">
    /// dataService
    /// or
    /// statusMessenger
    /// </exception>
    public CleanupCoordinator(IMachineDataService dataService, IMachineExecutionService executionService, StatusMessenger statusMessenger)
        : base(dataService, executionService)
    {
        // The base constructor already checks dataService; this check is run after it.
        if (dataService == null)
        {
            throw new ArgumentNullException(nameof(dataService));
        }

        if (statusMessenger == null)
        {
            throw new ArgumentNullException(nameof(statusMessenger));
        }

        // The factory is built from the same data service, so the activities it creates match this
        // machine.
        this.activityFactory = new ActivityFactory(dataService);
        this.statusMessenger = statusMessenger;
    }

    /// <summary>
    /// Gets a value indicating whether the cleanup process is running.
    /// </summary>
    /// <value>
    /// <c>true</c> while cleaning; otherwise, <c>false</c>.
    /// </value>
    public static bool IsCleaning
    {
        get
        {
            return isCleaning;
        }
    }

    /// <summary>
    /// This method sets the robotArm back to its home position.
    /// Home position is needed by Robanimat as well. So every machine can contain home-positions.
    /// </summary>
    /// <param name="activitySession">The activity session.</param>
    /// <param name="executionLogger">The execution logger.</param>
    public void MoveRobotArmsToHomePosition(IActivitySession activitySession, ILogger executionLogger)
    {
        // Only PalException is caught; other exceptions reach the caller.
        try
        {
            var moveToHome = this.activityFactory.Create<MoveToHome>();
            this.CallActivity(activitySession, moveToHome, executionLogger);
        }
        catch (PalException exception)
        {
            HandleException(exception, "Cleanup", nameof(MoveToHome), executionLogger);
        }
    }

    /// <summary>
    /// Calls the ResetAfterSample
    /// </summary>
    /// <param name="activitySession">The activity call context.</param>
    /// <param name="executionLogger">The execution logger.</param>
    public void ResetAfterSample(IActivitySession activitySession, ILogger executionLogger)
    {
        try
        {
            // The flag is set before the null check and cleared in finally, so it is always
            // cleared, even when no activity runs or an exception is thrown.
            isCleaning = true;
            if (activitySession != null)
            {
                // The status message goes out before the activity call, so the user sees it while
                // the reset runs.
                this.statusMessenger.EmitStatusMessageAndWriteToExecutionLog(MessagesKeys.Cleanup_ResetRobotArm, executionLogger, new List<object>(), Guid.Empty.ToString());

                var resetAfterActivity = this.activityFactory.Create<ResetAfterSample>();
                logger.Info("Calling ResetAfterSample activity.");
                this.CallActivity(activitySession, resetAfterActivity, executionLogger);
                logger.Info("Calling ResetAfterSample activity finished.");
            }
            else
            {
                logger.Error("Cannot call ResetAfterSample since Activity Session is null.");
            }
        }
        catch (PalException exception)
        {
            HandleException(exception, "Cleanup", nameof(ResetAfterSample), executionLogger);
        }
        finally
        {
            isCleaning = false;
        }
    }

    /// <summary>
    /// Calls the activity Reset to reset everything else
    /// </summary>
    public void ResetRobot()
    {
        try
        {
            isCleaning = true;
            this.statusMessenger.EmitStatusMessage(MessagesKeys.Cleanup_Reset, Guid.Empty.ToString());

            var resetActivity = this.activityFactory.Create<Reset>();
            // Reset opens its own session on RobotArm1 and disposes it afterwards, so it can run
            // without a caller session, for example after an error.
            using (var activitySession = this.executionService.BeginActivitySession(SchedulerClientId, RobotResources.RobotArm1, "Cleanup"))
            {
                logger.Info("Calling Reset activity.");
                // No execution logger is passed, so failures only reach the local log.
                this.CallActivity(activitySession, resetActivity, null);
                logger.Info("Calling Reset activity finished.");
            }
        }
        catch (PalException exception)
        {
            HandleException(exception, "Cleanup", nameof(Reset), null);
        }
        finally
        {
            isCleaning = false;
        }
    }
}
}
