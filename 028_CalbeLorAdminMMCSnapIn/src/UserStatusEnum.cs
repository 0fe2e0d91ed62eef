namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Enumeration that identifies the status of the user within the Snap-In
	/// </summary>
	internal enum UserStatusEnum
	{
		/// <summary>
		/// Represents a linked user, who could be active or a disabled
		/// user in the service
		/// </summary>
		Linked,
		/// <summary>
		/// Represents a new user within the Snap-In, who has not been persisted to
		/// the service
		/// </summary>
		New,
		/// <summary>
		/// Represents a disabled user
		/// </summary>
		Disabled
	}
}
