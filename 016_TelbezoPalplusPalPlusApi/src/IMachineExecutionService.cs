using System;
namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System.Collections.Generic;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.Units;

    #endregion

    /// <summary>
    /// Defines the combination of the necessary functions to control
    /// various machine activities (move robot, execute activities, ...)
    /// </summary>
    public interface IMachineExecutionService : IService
    {
        /// <summary>
        /// Checks whether this service is read only or not.
        /// Read Only means the machine cannot be controlled by the machine adapter.
        /// </summary>
        /// <remarks>
        /// <c>true</c> if readonly; otherwise, <c>false</c>.
        /// </remarks>
        bool IsReadOnly { get; }

        #region Movement

        /// <summary>
        /// Moves robot arm to a specified position.
        /// </summary>
        /// <remarks>
        /// Only allowed if _IsReadOnly == false_.
        /// </remarks>
        /// <param name="clientId">identifies client initiating robot movement</param>
        /// <param name="reference">reference to robot-arm</param>
        /// <param name="robotAxis">axis of robot to be moved</param>
        /// <param name="robotPart">part of robot to be moved</param>
        /// <param name="position">desired TCP position</param>
        /// <param name="waitForTermination"> indicates if the method should wait
        /// until the movement is finished or not</param>
        void MoveToPosition(
            Guid clientId,
            MachineObjectReference reference,
            RobotAxis robotAxis,
            RobotPart robotPart,
            Quantity position,
            bool waitForTermination);

        /// <summary>
        /// Move robot arm to a specified position.
        /// </summary>
        /// <remarks>
        /// Controls the movement of two axes at a time. Able to reach positions that are not
        /// collision free wile moving the robot axes one by one.
        /// Only allowed if _IsReadOnly == false_.
        /// </remarks>
        /// <param name="clientId">identifies client initiating robot movement</param>
        /// <param name="reference">identifies the robot arm</param>
        /// <param name="firstAxis">first axis of robot to be moved</param>
        /// <param name="secondAxis">second axis of robot to be moved</param>
        /// <param name="robotPart">part of robot to be moved</param>
        /// <param name="position">desired TCP position</param>
        void MoveToPositionSynchronized(
            Guid clientId,
            MachineObjectReference reference,
            RobotAxis firstAxis,
            RobotAxis secondAxis,
            RobotPart robotPart,
            Quantity position);

        /// <summary>
        /// Gets the position of a robot arm.
        /// </summary>
        /// <param name="reference">identifies the robot arm</param>
        /// <param name="robotAxis">axis of robot to be moved</param>
        /// <param name="robotPart">part of robot to be moved</param>
        /// <returns>current position</returns>
        Quantity GetPosition(
            MachineObjectReference reference,
            RobotAxis robotAxis,
            RobotPart robotPart);

        /// <summary>
        /// Moves tool to a specified position.
        /// </summary>
        /// <param name="clientId">identifies client initiating tool movement</param>
        /// <param name="reference">identifies machineobject</param>
        /// <param name="position">desired position</param>
        void MoveToolToPosition(Guid clientId, MachineObjectReference reference, Vector position);

        /// <summary>
        /// Moves head to a specified position.
        /// </summary>
        /// <param name="clientId">identifies client initiating head movement</param>
        /// <param name="reference">identifies machineobject</param>
        /// <param name="position">desired position</param>
        void MoveHeadToPosition(Guid clientId, MachineObjectReference reference, Vector position);

        /// <summary>
        /// Gets the current tool position.
        /// </summary>
        /// <param name="reference">identifies machineobject</param>
        /// <returns>current position</returns>
        Vector GetToolPosition(MachineObjectReference reference);

        /// <summary>
        /// Gets the current head position.
        /// </summary>
        /// <param name="reference">identifies machineobject</param>
        /// <returns>current position</returns>
        Vector GetHeadPosition(MachineObjectReference reference);

        #endregion

        #region Activity Control

        /// <summary>
        /// Pause the current activity execution
        /// </summary>
        /// <param name="clientId">identifies client initiating activity pausing</param>
        [Obsolete("This feature is not required anymore")]
        void PauseActivityExecution(Guid clientId);

        /// <summary>
        /// Resume the current activity execution
        /// </summary>
        /// <param name="clientId">identifies client initiating activity continue</param>
        [Obsolete("This feature is not required anymore")]
        void ResumeActivityExecution(Guid clientId);

        /// <summary>
        /// Abort a client's current activity 
        /// </summary>
        /// <remarks>
        /// The client can only abort its own activities.
        /// </remarks>
        /// <param name="clientId">identifies client initiating activity abort</param>
        void AbortActivity(Guid clientId);

        /// <summary>
        /// Aborts an activity session
        /// 
        /// The client can only abort its own activities. And all activities has to have the same sessionId.
        /// By aborting the activity you also close the session in a clean fashion.
        /// </summary>
        /// <param name="clientId">identifies client initiating activity abort</param>
        /// <param name="sessionId">the session id of the session to be closed</param>
        void AbortActivitySession(Guid clientId, uint sessionId);

        /// <summary>
        /// Begins an activity session
        /// </summary>
        /// <remarks>
        /// Robot resource can't open two ActivitySessions simultaneously.
        /// </remarks>
        /// <param name="clientId">identifies client initiating activity resource claim</param>
        /// <param name="resource">specifies the resource to claim</param>
        /// <param name="scopeName">the scope name to open within the activity session</param>
        /// <returns>the activity session</returns>
        IActivitySession BeginActivitySession(Guid clientId, RobotResources resource, string scopeName);
        #endregion

        #region Activity Execution

        /// <summary>
        /// Executes given activity
        /// </summary>
        /// <remarks>
        /// Only allowed if _IsReadOnly == false_.
        /// </remarks>
        /// <param name="clientId">identifies client initiating activity execution</param>
        /// <param name="activityData">activity to execute</param>
        [Obsolete("Run Activities within an ActivitySession instead.")]
        void ExecuteActivity(Guid clientId, IActivityData activityData);

        /// <summary>
        /// Gets the running activities.
        /// </summary>
        /// <param name="resource">The robot resource..</param>
        /// <returns>Activities which are currently running.</returns>
        IEnumerable<IActivityData> GetRunningActivities(RobotResources resource);

        /// <summary>
        /// Starts the activity execution.
        /// 
        /// </summary>
        /// <remarks>
        /// The lifetime of the provided activities depends on the result context.
        /// Only allowed if _IsReadOnly == false_.
        /// </remarks>
        /// <param name="clientId">The client id.</param>
        /// <param name="resource">The robot resource.</param>
        /// <param name="activities">The activities.</param>
        /// <param name="sampleScopeId">The sample scope id.</param>
        /// <param name="callback">Client receives the result in this callback.</param>
        /// <returns>The async result. Pass this in EndActivityExecution to retrieve your activity result.</returns>
        IAsyncResult BeginExecuteActivities(Guid clientId, RobotResources resource, IEnumerable<IActivityData> activities, uint sampleScopeId, AsyncCallback callback);

        /// <summary>
        /// Ends the execute activity execution.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="throwOnError">throws a <see cref="ActivityExecutionFailedException"/> if the activity failed.</param>
        /// <returns>
        /// A List with IActivityDataResult
        /// Contains status and status message of the executed activities.
        /// </returns>
        IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult result, bool throwOnError);

        #endregion

        #region Uncategorized Functions
        /// <summary>
        /// Execute plausibilty checks defined in command line argument '-plausitests'
        /// </summary>
        void ExecutePlausibilityChecks();

        /// <summary>
        /// Creates a activity session.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="sessionName">The sessions name.</param>
        /// <returns>Scope id of the newly created activity session.</returns>
        uint CreateActivitySession(Guid clientId, string sessionName);

        /// <summary>
        /// Closes a activity session.
        /// </summary>
        /// <param name="scopeId">The sample scope id to close.</param>
        void CloseActivitySession(uint scopeId);

        /// <summary>
        /// Emits a custom activity event.
        /// </summary>
        /// <param name="scopeId">The sample scope id.</param>
        /// <param name="activityEvent">The activity event.</param>
        void EmitActivityEvent(uint scopeId, ActivityEventData activityEvent);

        /// <summary>
        /// Gets the activity events.
        /// </summary>
        /// <param name="scopeId">The sample scope id.</param>
        /// <returns>Activity Events of this scope.</returns>
        IEnumerable<ActivityEventData> GetActivityEvents(uint scopeId);

        #endregion
    }
}
