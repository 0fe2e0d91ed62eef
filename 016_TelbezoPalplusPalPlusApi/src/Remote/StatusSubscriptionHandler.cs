using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Ties a subscription id to the address and data it was registered with; only the assembly can
	/// set the values.
	/// </summary>
	internal class StatusSubscriptionHandler
	{
		/// <summary>
		/// Gets the subscription id.
		/// </summary>
		/// <value>
		/// The subscription id.
		/// </value>
		public int SubscriptionId { get; internal set; }

		/// <summary>
		/// Gets the subscription.
		/// </summary>
		/// <value>
		/// The subscription.
		/// </value>
		public StatusSubscriptionData Subscription { get; internal set; }

		/// <summary>
		/// Gets the address.
		/// </summary>
		/// <value>
		/// The address.
		/// </value>
		public Uri Address { get; internal set; }
	}
}
