using System;
namespace Telbezo.Palplus.Integration.Driver
{
	/// <summary>
	/// Event argument for PalPlusDriver.Notification event.
	/// </summary>
	public class NotificationEventArgs : System.EventArgs
	{
		/// <summary>
		/// None of the arguments is validated: origin and value may be null. The timestamp is taken
		/// from the caller as it stands, so its kind and clock are whatever the raiser supplied.
		/// </summary>
		internal NotificationEventArgs( Uri origin, PalPlusNotificationEvent eventType, object value, DateTime timestamp)
		{
			this.Origin = origin;
			this.Event = eventType;
			this.Value = value;
			this.Timestamp = timestamp;
		}

		/// <summary>
		/// Gets the time-stamp of the event.
		/// </summary>
		/// <value>Time-stamp of the event.</value>
		public DateTime Timestamp { get; private set; }

		/// <summary>
		/// Gets the originating object of this notification.
		/// </summary>
		/// <value>Originating object of this notification.</value>
		public Uri Origin { get; private set; }

		/// <summary>
		/// Gets the event type that occurred.
		/// </summary>
		/// <value>Event type that occurred.</value>
		public PalPlusNotificationEvent Event { get; private set; }

		/// <summary>
		/// Gets the value of the event that occurred.
		/// </summary>
		/// <value>Value of the event that occurred.</value>
		public object Value { get; private set; }
	}
}
