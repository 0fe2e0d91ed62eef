namespace Telbezo.Palplus.PalPlusApi
{
using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Base;

/// <summary>
/// Activity session, where activities can be executed in a non-blocking way.
/// </summary>
public class ActivitySession : IActivitySession, IDisposable
{
    private readonly IMachineStatusService statusService;
    private readonly IMachineExecutionService executionService;
    private readonly IMachineDataService dataService;
    /// <summary>
    /// Scope id issued by the execution service in the constructor; every call in this session
    /// passes it so the host can tie work to this session.
    /// </summary>
    private readonly uint sessionScope;
    private readonly string scopeName;
    private readonly Guid clientId;
    private readonly RobotResources resource;
    private bool closed;

    /// <summary>
    /// Initializes a new instance of the ActivitySession class.
    /// </summary>
    /// <param name="executionService">The execution service</param>
    /// <param name="dataService">The data service.</param>
    /// <param name="statusService">The status service.</param>
    /// <param name="clientId">The id of the client which opened the session.</param>
    /// <param name="resource">The robot resources used by the session.</param>
    /// <param name="scopeName">A symbolic name of the scope, useful for debugging.</param>
    public ActivitySession(IMachineExecutionService executionService, IMachineDataService dataService, IMachineStatusService statusService, Guid clientId, RobotResources resource, string scopeName)
    {
        if (executionService == null)
        {
            throw new ArgumentNullException("executionService");
        }

        if (dataService == null)
        {
            throw new ArgumentNullException("dataService");
        }

        this.scopeName = scopeName;
        this.executionService = executionService;
        this.dataService = dataService;
        this.statusService = statusService;
        this.clientId = clientId;
        this.resource = resource;

        // Opens the session on the host at construction, so each instance must be closed or
        // disposed to release it.
        this.sessionScope = this.executionService.CreateActivitySession(clientId, scopeName);
    }

    /// <summary>
    /// Gets the scope name.
    /// </summary>
    public string ScopeName
    {
        get { return this.scopeName; }
    }

    /// <summary>
    /// Asynchronously executes a single activity.
    /// Call <see cref="EndExecuteActivity(IAsyncResult)"/> to cleanup when the operation completes.
    /// </summary>
    /// <param name="activityData">The activity.</param>
    /// <param name="callback">Callback to be invocated when operation completes.</param>
    /// <returns>An instance of IAsyncResult representing the asynchronous operation.</returns>
    public IAsyncResult BeginExecuteActivity(IActivityData activityData, AsyncCallback callback)
    {
        if (activityData == null)
        {
            throw new ArgumentNullException("activityData");
        }

        // A single activity is sent as a one-element batch in this session's scope.
        return this.executionService.BeginExecuteActivities(this.clientId, this.resource, new[] { activityData }, this.sessionScope, callback);
    }

    /// <summary>
    /// Gets the result from an activity execution, throwing on error.
    /// </summary>
    /// <param name="result">The result of the asynchronous call to <see cref="BeginExecuteActivity(IActivityData, AsyncCallback)"/>.</param>
    /// <returns>The activity result.</returns>
    public IActivityResultData EndExecuteActivity(IAsyncResult result)
    {
        if (result == null)
        {
            throw new ArgumentNullException("result");
        }

        // Throws on error; FirstOrDefault returns null if the host returns no results.
        return this.executionService.EndExecuteActivities(result, true).FirstOrDefault();
    }

    /// <summary>
    /// Gets the results from an activity execution.
    /// </summary>
    /// <param name="result">The result of the asynchronous call to <see cref="BeginExecuteActivity(IActivityData, AsyncCallback)"/>.</param>
    /// <param name="throwOnError">if set to <c>true</c> an exception will be immediately thrown, otherwise the error is reported to the returned activity result.</param>
    public IActivityResultData EndExecuteActivity(IAsyncResult result, bool throwOnError)
    {
        if (result == null)
        {
            throw new ArgumentNullException("result");
        }

        return this.executionService.EndExecuteActivities(result, throwOnError).FirstOrDefault();
    }

    /// <summary>
    /// Asynchronously executes multiple activities.
    /// Call <see cref="EndExecuteActivities"/> to cleanup when the operation completes.
    /// </summary>
    /// <param name="activities">The activities to be executed.</param>
    /// <param name="callback">Callback to be invocated when operation completes.</param>
    public IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback)
    {
        // No null check here; activities is passed straight to the execution service.
        return this.executionService.BeginExecuteActivities(this.clientId, this.resource, activities, this.ScopeId, callback);
    }

    /// <summary>
    /// Gets the results from an activity execution.
    /// </summary>
    /// <param name="result">The result of the asynchronous call to <see cref="BeginExecuteActivities"/>.</param>
    /// <param name="throwOnError">if set to <c>true</c> an exception will be immediately thrown, otherwise the error is reported to the returned</param>
    /// <returns>The activity results.</returns>
    public IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult result, bool throwOnError)
    {
        return this.executionService.EndExecuteActivities(result, throwOnError);
    }

    /// <summary>
    /// Create a new vial on the given carousel.
    /// </summary>
    /// <param name="target">A reference to the target carousel.</param>
    /// <param name="index">The position inside the carousel to create the vial at.</param>
    /// <returns></returns>
    public MachineObjectReference CreateVial(MachineObjectReference target, int index)
    {
        if (target == null)
        {
            throw new ArgumentNullException("target");
        }

        // Carousel positions are 1-based: index 1 is the first slot, 0 is rejected.
        if (index < 1)
        {
            throw new ArgumentOutOfRangeException("index", "Must be > 0");
        }

        return this.dataService.CreateVial(target, index, this.sessionScope);
    }

    /// <summary>
    /// Aborts the currently running activities on all opened channels.
    /// </summary>
    public void RequestAbort()
    {
        // The parameterless overload aborts all of this client's sessions, not just this one.
        this.RequestAbort(true);
    }

    /// <summary>
    /// Aborts the currently running activity either on this channel or all opened channels.
    /// </summary>
    public void RequestAbort(bool includeAllSessions)
    {
        if (includeAllSessions)
        {
            // Keyed by client id only, so it reaches every session opened by this client.
            this.executionService.AbortActivity(this.clientId);
        }
        else
        {
            this.executionService.AbortActivitySession(this.clientId, this.sessionScope);
        }
    }

    /// <summary>
    /// Sends a status message to the host.
    /// </summary>
    /// <param name="statusMessage">The status message.</param>
    public void EmitStatusMessage(StatusMessage statusMessage)
    {
        // statusService may be null from the constructor, in which case this call throws.
        this.statusService.EmitStatusMessage(this.sessionScope, statusMessage);
    }

    /// <summary>
    /// Emits an activity event.
    /// </summary>
    /// <param name="activityEvent">The activity event.</param>
    public void EmitActivityEvent(ActivityEventData activityEvent)
    {
        this.executionService.EmitActivityEvent(this.sessionScope, activityEvent);
    }

    /// <summary>
    /// Returns all activity events of this activity session.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ActivityEventData> GetActivityEvents()
    {
        return this.executionService.GetActivityEvents(this.sessionScope);
    }

    /// <summary>
    /// Returns a session scope ID usable for calling host interfaces, which support the optional AcitityScope parameter. 
    /// </summary>
    /// <remarks>
    /// You must use the scope ID provided by this property, as a callers-supplied value might be overridden by the server. 
    /// </remarks>
    public uint ScopeId
    {
        get { return this.sessionScope; }
    }

    /// <summary>
    /// Closes the session.
    /// </summary>
    public void Close()
    {
        // Guard makes Close and Dispose idempotent; the host is told only once.
        if (!this.closed)
        {
            this.executionService.CloseActivitySession(this.sessionScope);
            // Set only after the host call returns, so a failing close can be retried.
            this.closed = true;
        }
    }

    /// <summary>
    /// Closes the session.
    /// </summary>
    public void Dispose()
    {
        this.Close();
    }
}
}
