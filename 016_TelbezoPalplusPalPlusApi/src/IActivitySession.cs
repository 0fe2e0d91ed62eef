using System;
using System.Collections.Generic;

using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface for accessing the activity execution session.
    /// </summary>
    public interface IActivitySession : IDisposable
    {
        /// <summary>
        /// Initiates the execution of the activity requests with the specified data.
        /// The activity executions beginning with this call will be grouped in a transaction.
        /// All of the activity requests will be aborted in case of an error in any
        /// of the activity executions or in grouping.
        /// If group execution is not wanted use the BeginExecuteActivity method.
        /// Activities are executed sequentially.
        /// Activity execution is asynchronous and uses .NET architecture design pattern.
        /// </summary>
        /// <param name="activities">
        /// The list of activities that are to be executed in the session.
        /// </param>
        /// <param name="callback">
        /// The AsyncCallback structure specified for the .NET architecture
        /// that will be used to notify client on the progress of the session
        /// execution.
        /// </param>
        /// <returns>
        /// The estabslished IASyncResult instance between the execution of the request
        /// and the activity execution.
        /// </returns>
        IAsyncResult BeginExecuteActivities(IEnumerable<IActivityData> activities, AsyncCallback callback);

        /// <summary>
        /// Finalizes the execution of activity when the callback has indicated that
        /// the activity execution has finished.
        ///
        /// If the execution of the activity had errors, an exception will be
        /// thrown when the result is queried, unless the value of
        /// throwOnError is false.
        /// </summary>
        /// <param name="result">
        /// The result returned from the IActivitySession.CallMethod when
        /// the execution had started.
        /// </param>
        /// <param name="throwOnError">
        /// Specifies whether an exception is to be thrown when the activity execution
        /// had an error.
        /// </param>
        /// <returns>
        /// The result data of the activity.
        /// </returns>
        IEnumerable<IActivityResultData> EndExecuteActivities(IAsyncResult result, bool throwOnError);

        /// <summary>
        /// Initiates the execution of the activity request with the specified data.
        /// Activity execution is asynchronous and uses .NET architecture design pattern.
        /// </summary>
        /// <param name="activity">
        /// The activity request.
        /// </param>
        /// <param name="callback">
        /// The AsyncCallback structure specified for the .NET architecture
        /// that will be used to notify client on the completion of the activity
        /// execution.
        /// </param>
        /// <returns>
        /// The estabslished IASyncResult instance between the execution of the request
        /// and the activity execution.
        /// </returns>
        IAsyncResult BeginExecuteActivity(IActivityData activity, AsyncCallback callback);

        /// <summary>
        /// Finalizes the execution of activity when the callback has indicated that
        /// the activity execution has finished.
        ///
        /// If the execution of the activity had errors, an exception will be
        /// thrown when the result is queried, unless the value of
        /// throwOnError is false.
        /// </summary>
        /// <param name="result">
        /// The result returned from the IActivitySession.CallMethod when
        /// the execution had started.
        /// </param>
        /// <returns>
        /// The result data of the activity.
        /// </returns>
        IActivityResultData EndExecuteActivity(IAsyncResult result);

        /// <summary>
        /// Finalizes the execution of activity when the callback has indicated that
        /// the activity execution has finished.
        ///
        /// If the execution of the activity had errors, an exception will be
        /// thrown when the result is queried, unless the value of
        /// throwOnError is false.
        /// </summary>
        /// <param name="result">
        /// The result returned from the IActivitySession.CallMethod when
        /// the execution had started.
        /// </param>
        /// <param name="throwOnError">
        /// Specifies whether an exception is to be thrown when the activity execution
        /// had an error.
        /// </param>
        /// <returns>
        /// The result data of the activity.
        /// </returns>
        IActivityResultData EndExecuteActivity(IAsyncResult result, bool throwOnError);

        /// <summary>
        /// Creates a new vial object at the specified position of the rack inside the
        /// specified rack.
        ///
        /// If the specified index is 0, then vial is added after the last existing
        /// vial in the rack. If the vial is to be inserted before some existing vial,
        /// specify its 1-based index. The index of any vials above with index equal to
        /// or greater than the specified index, will have their indicies increased by
        /// one.
        ///
        /// The specified object must reference a rack object.
        /// </summary>
        /// <param name="target">The object reference of a rack object in which the rotor object is to be located.</param>
        /// <param name="index">The position of the rotor object before or after which the vial is to be added.</param>
        /// <returns>The reference of the newly created vial object.</returns>
        /// <exception cref="OperationRejectedException">The specified object cannot own a rotor object.</exception>
        /// <exception cref="Exception">An unexpected error has occurred.</exception>
        MachineObjectReference CreateVial(MachineObjectReference target, int index);

        /// <summary>
        /// Requests the activity to abort its execution by the next opportunity
        /// it springs.
        /// </summary>
        void RequestAbort();

        /// <summary>
        /// If called in active activity session, an exception is thrown.
        /// Requests the activity to abort its execution by the next oppurtunity
        /// it springs.
        /// This also aborts the sessions.
        /// </summary>
        /// <param name="includeAllSessions">
        /// If true, request is passed to all activities.
        /// </param>
        void RequestAbort(bool includeAllSessions);

        /// <summary>
        /// When called, it will enqueue a diagnostic status message with the
        /// specified message.
        /// </summary>
        /// <param name="statusMessage">The message that the status message is to hold.</param>
        void EmitStatusMessage(StatusMessage statusMessage);

        /// <summary>
        /// Enqueues in the session log the provided <see cref="ActivityEventData"/>.
        /// </summary>
        /// <param name="activityEvent">The <see cref="ActivityEventData"/> to log.</param>
        void EmitActivityEvent(ActivityEventData activityEvent);

        /// <summary>
        /// Returns a collection containing all of the <see cref="ActivityEventData"/> of this session.
        /// </summary>
        /// <returns></returns>
        IEnumerable<ActivityEventData> GetActivityEvents();

        /// <summary>
        /// Gets the identification value for the session.
        /// </summary>
        uint ScopeId { get; }

        /// <summary>
        /// Get the identification name for the session.
        /// </summary>
        string ScopeName { get; }
    }
}
