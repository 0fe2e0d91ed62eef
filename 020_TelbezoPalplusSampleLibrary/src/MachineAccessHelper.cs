using System;
using System.Collections.Generic;
using System.Globalization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using NLog;

namespace Telbezo.Palplus.SampleLibrary
{

/// <summary>
/// Base class for access to the machine.
/// </summary>
public abstract class MachineAccessHelper
{
    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The constant guid used for actitivity session call.
    /// </summary>
    private static readonly Guid schedulerClientId = new Guid("1FA19550-7F03-4d8c-8D8E-11A2A956CA5B");

    /// <summary>
    /// The machine data service
    /// </summary>
    protected readonly IMachineDataService dataService;

    /// <summary>
    /// The execution service
    /// </summary>
    protected readonly IMachineExecutionService executionService;

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineAccessHelper"/> class.
    /// </summary>
    /// <param name="dataService">The data service.</param>
    /// <param name="executionService">The execution service.</param>
    /// <exception cref="System.ArgumentNullException">
    /// dataService
    /// or
    /// executionService
    /// </exception>
    protected MachineAccessHelper(IMachineDataService dataService, IMachineExecutionService executionService)
    {
        if (dataService == null)
        {
            throw new ArgumentNullException(nameof(dataService));
        }
        if (executionService == null)
        {
            throw new ArgumentNullException(nameof(executionService));
        }

        this.dataService = dataService;
        this.executionService = executionService;
    }

    /// <summary>
    /// Gets the scheduler client identifier.
    /// </summary>
    /// <value>
    /// The scheduler client identifier.
    /// </value>
    public static Guid SchedulerClientId
    {
        get
        {
            return schedulerClientId;
        }
    }

    /// <summary>
    /// Uses the execution log when there is one; otherwise formats the message and writes it to the
    /// local log as a warning.
    /// </summary>
    protected static void LogError(ILogger executionLogger, string localizationKey, IEnumerable<object> arguments)
    {
        // Prio 500 is bigger than user application programs.
        if (executionLogger != null)
        {
            // Priority 500 ranks these errors above messages from user application programs.
            executionLogger.Error(500, localizationKey, arguments);
            return;
        }

        var errorMessage = ModelTranslations.FormatMessage(localizationKey, arguments);
        logger.Warn(errorMessage);
    }

    /// <summary>
    /// Calls the specified activity an all its parameters.
    /// </summary>
    /// <param name="activitySession">The activity session.</param>
    /// <param name="activityData">The activity data.</param>
    /// <param name="executionLogger">The execution logger.</param>
    /// <exception cref="System.ArgumentNullException">
    /// activitySession
    /// or
    /// activityData
    /// </exception>
    protected void CallActivity(IActivitySession activitySession, IActivityData activityData, ILogger executionLogger)
    {
        if (activitySession == null)
        {
            throw new ArgumentNullException(nameof(activitySession));
        }

        if (activityData == null)
        {
            throw new ArgumentNullException(nameof(activityData));
        }

        // Begin followed at once by End makes the call synchronous: it blocks until the activity
        // finishes and raises its errors here. The logger argument is not used.
        var asyncResult = activitySession.BeginExecuteActivity(activityData, null);
        activitySession.EndExecuteActivity(asyncResult);
    }

    /// <summary>
    /// Handles the exception.
    /// </summary>
    /// <param name="palException">The pal exception.</param>
    /// <param name="scopeName">Name of the scope.</param>
    /// <param name="activityName">Name of the activity.</param>
    /// <param name="executionLogger">The execution logger.</param>
    protected static void HandleException(PalException palException, string scopeName, string activityName, ILogger executionLogger)
    {
        string message;
        // An unavailable resource is only a warning, because the activity may not exist on this
        // machine.
        if (palException is PalInvalidResourceException)
        {
            message = string.Format(CultureInfo.InvariantCulture, "{0}: Activity '{1}' unavailable.", scopeName, activityName);
            if (executionLogger != null)
            {
                executionLogger.Warn(message);
            }
            else
            {
                logger.Warn(message);
            }
        }
        else if (palException is PalAbortActivityException)
        {
            // user decision yields that activity is aborted "terminated".
            message = string.Format(CultureInfo.InvariantCulture, "{0}: Activity '{1}' aborted by user", scopeName, activityName);
            // An abort is always written to the local log and also to the execution log when one
            // is given.
            logger.ErrorException(message, palException);
            if (executionLogger != null)
            {
                executionLogger.Error(message, palException);
            }
        }
        else
        {
            message = string.Format(CultureInfo.InvariantCulture, "{0}: Unexpected PalException while executing activity '{1}'", scopeName, activityName);
            logger.ErrorException(message, palException);
            if (executionLogger != null)
            {
                executionLogger.Error(message, palException);
            }
        }
    }
}
}
