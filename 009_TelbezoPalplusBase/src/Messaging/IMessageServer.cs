using System;

namespace Telbezo.Palplus.Base.Messaging
{
    /// <summary>
    /// The interface for the message server.
    /// </summary>
    /// <remarks>This interface holds all alarms and errors.</remarks>
    public interface IMessageServer
    {
        /// <summary>
        ///  Occurs when the system alarms changed.
        /// </summary>
        event EventHandler SystemAlarmsChanged;

        /// <summary>
        /// Displays the alarm.
        /// </summary>
        /// <param name="systemMessage">The system message.</param>
        /// <returns>
        /// The chosen <see cref="MessageAction"/> to continue.
        /// </returns>
        MessageAction DisplayAlarm(ISystemMessage systemMessage);

        /// <summary>
        /// Begins to display the alarm.
        /// </summary>
        /// <param name="systemMessage">The system message.</param>
        /// <param name="callback">An asynchronous callback.</param>
        /// <returns>The asynchronous result if an asynchronous operation is in progress.</returns>
        IAsyncResult BeginDisplayAlarm(ISystemMessage systemMessage, AsyncCallback callback);

        /// <summary>
        /// Ends to display the alarm.
        /// </summary>
        /// <param name="asyncResult">The asynchronous result.</param>
        /// <returns>The chosen alarm after alarm is resolved</returns>
        MessageAction EndDisplayAlarm(IAsyncResult asyncResult);

        /// <summary>
        /// Displays the alarm without response.
        /// </summary>
        /// <param name="systemMessage">The system message.</param>
        void DisplayAlarmWithoutResponse(ISystemMessage systemMessage);

        /// <summary>
        /// Resolves the alarm.
        /// </summary>
        /// <param name="message">The system message.</param>
        /// <param name="alarmAction">The alarm action.</param>
        void ResolveAlarm(ISystemMessage message, MessageAction alarmAction);

        /// <summary>
        /// Resolves all alarms.
        /// </summary>
        void ResolveAllAlarms();

        /// <summary>
        /// Get an array of all alarms.
        /// </summary>
        /// <returns>The array of alarms.</returns>
        ISystemMessage[] GetAlarms();

        /// <summary>
        /// Gets the current count of alarms.
        /// </summary>
        /// <returns>The alarms count.</returns>
        int GetAlarmsCount();

        /// <summary>
        /// Gets the error count.
        /// </summary>
        /// <value>The error count.</value>
        int ErrorCount { get; }
    }
}
