namespace Telbezo.Palplus.PalPlusApi
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;

    #endregion

    /// <summary>
    /// Defines the combination of the necessary functions to control 
    /// the machine status (status of device and activities, enabling
    /// actions and so on)
    /// </summary>
    public interface IMachineStatusService : IService
    {
        /// <summary>
        /// Occurs when a status message changed.
        /// </summary>
        event EventHandler<StatusEventArgs> StatusMessageChanged;

        /// <summary>
        /// Occurs when notification occurs.
        /// </summary>
        event EventHandler<NotificationEventArgs> NotificationReceived;

        /// <summary>
        /// Adds the data logging subscription.
        /// </summary>
        /// <param name="client">The identifier of the client to which the status information should be provided</param>
        /// <param name="subscription">Describes what the clients wants to follow.</param>
        /// <returns>Assigned logging-id</returns>
        int AddDataLoggingSubscription(Guid client, StatusSubscriptionData subscription);

        /// <summary>
        /// Removes the data logging subscription.
        /// </summary>
        /// <param name="subscriptionId">The subscription id.</param>
        void RemoveDataLoggingSubscription(int subscriptionId);

        /// <summary>
        /// Emits the status message.
        /// </summary>
        /// <param name="activitySessionId">The activity session identifier. Zero if the message is not related to an activity session.</param>
        /// <param name="statusMessage">The status message.</param>
        void EmitStatusMessage(uint activitySessionId, StatusMessage statusMessage);

        /// <summary>
        /// Gets the supported status endpoints.
        /// </summary>
        /// <param name="subscription">The requested subscription definition.</param>
        /// <returns>List of send destinations</returns>
        IEnumerable<Uri> GetSupportedStatusEndpoints(StatusSubscriptionData subscription);

        /// <summary>
        /// Notifies Listeners that an important event occurs.
        /// </summary>
        /// <param name="notificationEvent">the notification event</param>
        void Notify(Notification notificationEvent);
    }
}
